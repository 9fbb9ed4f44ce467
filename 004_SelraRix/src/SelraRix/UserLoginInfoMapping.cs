/*
 * Holds saved login details as a list of servers, each with an ordered list of users, built from
 * parallel per-server entries in the global configuration and turned back into delimited strings.
 * mappingUserLoginInfo reads the configuration in the constructor and again on reload after Clear,
 * appending one Server per configured IP. Add, remove and lookup calls match servers by exact IP
 * and users by exact name. The Get...String methods join user fields with '&' inside a server and
 * join servers with '|', so positions line up across the name, password and remember-flag strings.
 */
using System;
using System.Collections.Generic;

namespace SelraRix
{
    public class UserLoginInfoMapping
    {
        #region Server class
        public class Server
        {
            //  Description: Store server ip.
            public string Ip
            {
                get;
                set;
            }
            //  Description: Store server port.
            public int Port
            {
                get;
                set;
            }

            //  Description: Store server user list.
            public List<User> UserList
            {
                get
                {
                    return userList;
                }
                set 
                { 
                    userList = value; 
                }
            }

            /// <summary>
            /// Initialised here so a new Server always has a list; the UserList setter can still
            /// replace it.
            /// </summary>
            private List<User> userList = new List<User>();

            //  Description: Store last user logined on Ip.
            public int lastUserIndex = -1;

            //  Description: Set last id user index.
            public void updateLastUserIndex(User user)
            {
                // IndexOf compares User references here, so the result is -1 unless the very
                // object passed is in the list.
                lastUserIndex = userList.IndexOf(user);
            }

            //  Description: Add a login user.
            //  user- user add
            public void AddUser(User user)
            {
                if (user != null)
                {
                    // An existing entry with the same name is updated in place by copying fields,
                    // so this method never stores two entries with one name.
                    User pUser = GetUser(user.UserName);
                    if (pUser == null)
                    {
                        userList.Add(user);
                    }
                    else
                    {
                        pUser.SetUser(user);
                    }

                    //  Move the current user to the top
                    int i = 0;
                    // Finds the position of the entry with this name; it is present at this point
                    // because it was just added or updated.
                    for (int index = 0; index < userList.Count; index++)
                    {
                        if (user.UserName.Equals(userList[index].UserName))
                        {
                            i = index;
                            break;
                        }
                    }

                    // Swaps field values, not objects, between that entry and index 0. For
                    // example, names [a, b, c] with c added give [c, b, a] by content. When the
                    // user was newly appended, the object at index i is the passed-in object, so
                    // after the swap that object holds the former first entry's values.
                    if (userList.Count > 1) //  Sorting user index
                    {
                        // These values are saved first because userList[i] can be the same object
                        // as user and is overwritten on the next lines.
                        string user1 = user.UserName;
                        string pwd1 = user.Password;
                        bool rem1 = user.IsRememberPassword;
                        userList[i].UserName = userList[0].UserName;
                        userList[i].Password = userList[0].Password;
                        userList[i].IsRememberPassword = userList[0].IsRememberPassword;
                        userList[0].UserName = user1;
                        userList[0].Password = pwd1;
                        userList[0].IsRememberPassword = rem1;
                    }
                }
                UserBubbling(user.UserName);
            }

            public void UserBubbling(string userName)
            {
                User user = GetUser(userName);
            }

            public User GetUser(string userName)
            {
                // The first entry whose name matches exactly, with case, is returned; null if none
                // matches.
                foreach (User user in userList)
                {
                    if (user.UserName.Equals(userName))
                    {
                        return user;
                    }
                }
                return null;
            }

            //  Description; Set server info.
            public void SetServer(string ip, int port)
            {
                this.Ip = ip;
                this.Port = port;
            }

            //  Description: Remove a user and return this user.
            public User RemoveUser(string userName)
            {
                // Removes only the first entry with this name and returns it, or returns null when
                // no name matches.
                for (int i = 0; i < UserList.Count; i++)
                {
                    if (UserList[i].UserName.Equals(userName))
                    {
                        User temp = UserList[i];
                        UserList.RemoveAt(i);
                        return temp;
                    }
                }
                return null;
            }

            //  Description: Mapping user string.
            public string GetUserString()
            {
                // For example, users a and b give "a&b"; the trailing '&' is removed, and an empty
                // list gives "".
                string userString = "";
                foreach (User user in UserList)
                {
                    userString += user.UserName + "&";
                }
                if (userString.EndsWith("&"))
                {
                    userString = userString.Remove(userString.Length - 1);
                }
                return userString;
            }

            //  Description:Mapping Password.
            public string GetPasswordString()
            {
                string passwordString = "";
                foreach (User user in UserList)
                {
                    // Passwords are joined in list order, so position k matches position k of
                    // GetUserString.
                    passwordString += user.Password + "&";
                }
                if (passwordString.EndsWith("&"))
                {
                    passwordString = passwordString.Remove(passwordString.Length - 1);
                }

                return passwordString;
            }

            //  Description: Mapping isRealPwd
            public string GetIsRemPwdString()
            {
                string isRememberPasswordString = "";
                foreach (User user in UserList)
                {
                    // bool.ToString gives "True" or "False", the form bool.Parse reads back in
                    // mappingUserLoginInfo.
                    isRememberPasswordString += user.IsRememberPassword + "&";
                }
                if (isRememberPasswordString.EndsWith("&"))
                {
                    isRememberPasswordString = isRememberPasswordString.Remove(isRememberPasswordString.Length - 1);
                }
                return isRememberPasswordString;
            }
        }
        #endregion

        #region User class
        public class User
        {
            public string UserName { get; set; }
            public string Password { get; set; }
            public bool IsRememberPassword { get; set; }

            //  Description: Set user info.
            public void SetUser(User user)
            {
                // Copies all three fields, the name included.
                this.IsRememberPassword = user.IsRememberPassword;
                this.Password = user.Password;
                this.UserName = user.UserName;
            }

            //  Description: Check whether this user is satisfy.
            public bool isRight 
            {
                // True only when both name and password are non-blank after trimming.
                get { return UserName.Trim().Length > 0 && Password.Trim().Length > 0; }
            }
        }
        #endregion

        /// <summary>
        /// Order matters here: ServerBubblin moves a server to the end, and the string methods emit
        /// servers in this order.
        /// </summary>
        private List<Server> serverList = new List<Server>();
        private GlobalParam m_globalParam;
        public List<Server> ServerList
        {
            get
            {
                return serverList;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="globalParam"></param>
        public UserLoginInfoMapping(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
            mappingUserLoginInfo();
        }

        /// <summary>
        /// Reload configuration file.
        /// </summary>
        public void reload() 
        {
            // Clear must come first because mappingUserLoginInfo appends to the list rather than
            // replacing it; the configuration is reloaded before it is read again.
            Clear(); 
            m_globalParam.config.loadLoginConfig();
            mappingUserLoginInfo();
        }

        /// <summary>
        /// Mapping user login info.
        /// </summary>
        protected void mappingUserLoginInfo()
        {
            Configuration pSettings = m_globalParam.config;

            #region Judgment server info
            // Loads no servers when the IP list is missing or holds a single empty entry.
            if (pSettings.ServerIp == null || (1 == pSettings.ServerIp.Count && pSettings.ServerIp[0].ToString().Length == 0))
            {
                return;
            }
            #endregion

            #region  Judgment user login info
            // The five per-server lists must have equal counts so that index i describes one
            // server; otherwise nothing is loaded.
            if (pSettings.ServerIp.Count != pSettings.ServerPort.Count
                    || pSettings.ServerIp.Count != pSettings.ServerUserName.Count
                    || pSettings.ServerIp.Count != pSettings.ServerPassword.Count
                    || pSettings.ServerIp.Count != pSettings.ServerRememberPassword.Count)
            {
                System.Console.WriteLine("用户登录信息对应出错");
                return;
            }
            #endregion

            for (int i = 0; i < pSettings.ServerIp.Count; i++)
            {
                Server server = new Server();
                // Each entry holds one server's users joined by '&', in the same order for names,
                // passwords and flags, as the Server string methods produce them.
                List<string> userNameList = ConvertHelper.AnalyzeString(pSettings.ServerUserName[i].ToString(), '&');
                List<string> passwordList = ConvertHelper.AnalyzeString(pSettings.ServerPassword[i].ToString(), '&');
                List<string> isRememberNamePasswordList = ConvertHelper.AnalyzeString(pSettings.ServerRememberPassword[i].ToString(), '&');
                #region Judgment user login info
                // A mismatch stops loading here, but servers from earlier indexes stay in the
                // list.
                if (userNameList.Count != passwordList.Count || userNameList.Count != isRememberNamePasswordList.Count)
                {
                    System.Console.WriteLine("用户登录信息对应出错");
                    return;
                }
                #endregion

                for (int j = 0; j < userNameList.Count; j++)
                {
                    User user = new User();
                    user.UserName = userNameList[j];
                    user.Password = passwordList[j];
                    // bool.Parse accepts only true or false, ignoring case and surrounding spaces;
                    // any other text throws and leaves the load unfinished.
                    user.IsRememberPassword = bool.Parse(isRememberNamePasswordList[j]);
                    server.UserList.Add(user);
                }
                server.Ip = pSettings.ServerIp[i].ToString();
                // Convert.ToInt32 throws if the configured port is not a valid integer.
                server.Port = Convert.ToInt32(pSettings.ServerPort[i]);
                serverList.Add(server);
            }
        }

        /// <summary>
        /// Get server string.
        /// </summary>
        /// <returns></returns>
        public string GetServerString()
        {
            string serverString = "";
            for (int i = 0; i < serverList.Count; i++)
            {
                serverString += serverList[i].Ip + '|';
            }
            if (serverString.EndsWith("|"))
            {
                serverString = serverString.Remove(serverString.Length - 1);
            }
            return serverString;
        }

        /// <summary>
        /// Get Port string.
        /// </summary>
        /// <returns></returns>
        public string GetPortString()
        {
            string portString = "";
            for (int i = 0; i < serverList.Count; i++)
            {
                portString += serverList[i].Port + "|";
            }
            if (portString.EndsWith("|"))
            {
                portString = portString.Remove(portString.Length - 1);
            }
            return portString;
        }

        /// <summary>
        /// Get User name list string splited by &.
        /// </summary>
        /// <returns>user name</returns>
        public string GetUserString()
        {
            string userString = "";
            for (int i = 0; i < serverList.Count; i++)
            {
                // Each server's '&'-joined names are followed by '|'. For example, servers with
                // users a, b and with c give "a&b|c". A last server with no users gives "a&b|",
                // because only the final '|' is stripped, so the server count still shows.
                userString += serverList[i].GetUserString();
                userString += "|";
            }
            if (userString.EndsWith("|"))
            {
                userString = userString.Remove(userString.Length - 1);
            }
            return userString;
        }

        /// <summary>
        /// Get password string.
        /// </summary>
        /// <returns></returns>
        public string GetPasswordString()
        {
            string passwordString = "";
            for (int i = 0; i < serverList.Count; i++)
            {
                // Uses the same layout as GetUserString, so the password at each position matches
                // the name at that position.
                passwordString += serverList[i].GetPasswordString();
                passwordString += "|";
            }
            if (passwordString.EndsWith("|"))
            {
                passwordString = passwordString.Remove(passwordString.Length - 1);
            }
            return passwordString;
        }

        /// <summary>
        /// Get whether to remember password string.
        /// </summary>
        /// <returns></returns>
        public string GetIsRemString()
        {
            string isRemString = "";
            for (int i = 0; i < serverList.Count; i++)
            {
                // Uses the same layout again, with "True" or "False" for each user.
                isRemString += serverList[i].GetIsRemPwdString();
                isRemString += "|";
            }
            if (isRemString.EndsWith("|"))
            {
                isRemString = isRemString.Remove(isRemString.Length - 1);
            }
            return isRemString;
        }

        /// <summary>
        /// Get user.
        /// </summary>
        /// <param name="ipAdrress"> IP </param>
        /// <param name="userName"> User name</param>
        /// <returns>User object</returns>
        public User GetUser(string ipAdrress,string userName)
        {
            // Returns null when no server has this IP; otherwise returns that server's user with
            // this exact name, or null.
            Server server = GetServer(ipAdrress);
            if (server == null)
            {
                return null;
            }
            return server.GetUser(userName);
        }

        /// <summary>
        /// Add a user.
        /// </summary>
        /// <param name="ipAddr"> IP</param>
        /// <param name="addUser">User add</param>
        /// <returns>true is success.</returns>
        public bool AddUser(string ipAddr,User addUser)
        {
            if (addUser == null)
            {
                return false;
            }
            #region Judgment user login info whether exists 
            // Only a name not yet stored on an existing server is added. An existing name, an
            // unknown IP or a null user returns false and changes nothing.
            User user = GetUser(ipAddr, addUser.UserName);
            if (user == null)
            {
                Server server = GetServer(ipAddr);
                if (server != null)
                {
                    server.AddUser(addUser);
                    return true;
                }
            }
            #endregion
            return false;
        }

        /// <summary>
        /// Get server object.
        /// </summary>
        /// <param name="ipAdrress">IP</param>
        /// <returns></returns>
        public Server GetServer(string ipAdrress)
        {
            for (int i = 0; i < serverList.Count; i++)
            {
                // The comparison is exact and case-sensitive, and the first match is returned.
                if (serverList[i].Ip.Equals(ipAdrress))
                {
                    return serverList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Add a server.
        /// </summary>
        /// <param name="ipAddr">IP</param>
        /// <param name="port">Port</param>
        /// <returns>Server object</returns>
        public Server AddServer(string ipAddr, int port)
        {
            // A known IP only has its port updated; in either case the server is then moved to the
            // end of the list.
            Server pServer = GetServer(ipAddr);
            if (pServer == null)
            {
                pServer = new Server();
                pServer.Ip = ipAddr;
                pServer.Port = port;
                ServerList.Add(pServer);
            }
            else
            {
                pServer.Port = port;
            }
            ServerBubblin(ipAddr);
            return pServer;
        }

        public Server AddServer(Server server)
        {
            // An existing server is updated in place and keeps its position, unlike the new-server
            // path, which goes through ServerBubblin. The passed server's users are not copied in
            // either path.
            Server pServer = GetServer(server.Ip);
            if (pServer == null)
            {
                return AddServer(server.Ip, server.Port);
            }
            else
            {
                pServer.SetServer(server.Ip, server.Port);
            }
            return pServer;
        }

        /// <summary>
        /// Remove exists server.
        /// </summary>
        /// <param name="ip">IP</param>
        /// <returns>removed server object</returns>
        public Server RemoveServer(string ip)
        {
            // Removes the first server with this IP and returns it, or returns null.
            for (int i = 0; i < ServerList.Count; i++)
            {
                if (ServerList[i].Ip.Equals(ip))
                {                    
                    Server temp = serverList[i];
                    ServerList.RemoveAt(i);
                    return temp;
                }
            }
            return null;
        }

        public void Clear()
        {
            // Drops all servers and their users; the configuration is left untouched.
            ServerList.Clear();
        }

        /// <summary>
        /// Remove user info.
        /// </summary>
        /// <param name="serverIP"> IP </param>
        /// <param name="userName">User name</param>
        /// <returns></returns>
        public User RemoveUser(string serverIP, string userName)
        {
            // Returns null when either the IP or the user name is not found.
            Server server = GetServer(serverIP);
            if (server != null)
            {
                return server.RemoveUser(userName);
            }
            return null;
        }

        /// <summary>
        /// Move ip to the end of the list.
        /// </summary>
        /// <param name="serverString"> IP </param>
        public void ServerBubblin(string serverString)
        {
            // Removing and then adding puts the server last; an unknown IP is ignored.
            Server pServer = GetServer(serverString);
            if (pServer != null)
            {                
                ServerList.Remove(pServer);
                ServerList.Add(pServer);
            }
        }
    }
}
