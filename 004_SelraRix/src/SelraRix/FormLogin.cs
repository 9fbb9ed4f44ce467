/*
 * Runs the login dialog: it collects a server address, port, user name and password, checks them
 * and passes them to the session object's login call. A saved history of servers, each with its
 * own users, fills the two drop-down panels, and saveLoginInfo writes that history back to the
 * config file. Leaving the address field resolves it (directly for a literal IP, through DNS
 * otherwise), and the result is marshalled back to the UI thread, which then starts a reachability
 * probe on the port. Deleting a history entry goes through a shared confirmation panel whose OK
 * callback edits both the drop-down and the in-memory mapping. A native UKEY library reports key
 * insertion and removal through a callback that records the key and then runs a UI update on the
 * main form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// The form does not get the login outcome from the session call itself. The public loginOk and
    /// loginFailed methods end the wait: they hide the loading overlay and re-enable the login
    /// button, and loginOk also closes the dialog.
    /// </summary>
    public class FormLogin : Form
    {
        /// <summary>
        /// Marshalled to the native library as a cdecl function pointer. The delegate instance is
        /// kept in delegateUkeyEvent so the garbage collector cannot reclaim it while native code
        /// still holds the pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate LibUkey.UkeyResult OnUkeyEvent(int iEventType, IntPtr pUkey, IntPtr pParam);
        /// <summary>
        /// Matches pingCompleted so the address-check result can be queued onto the UI thread with
        /// BeginInvoke and handled by PingCompleted.
        /// </summary>
        private delegate void degtPingCompleted(bool isSuccess, string msg);
        /// <summary>
        /// Used with Invoke on the main form so that procUpdate runs on the UI thread after a
        /// native key event.
        /// </summary>
        private delegate void UkeyUpdate(int iEventType);

        /// <summary>
        /// Shared application state: the config, the session used for login, the current user, the
        /// main form and the interface used for message boxes and exiting.
        /// </summary>
        private GlobalParam m_globalParam;
        private LibUkey.UkeyGlobalParam m_UkeyGlobalParam;
        private int iUkeyResult;
        private int iUkeySeccess = -1;
        /// <summary>
        /// Filled by GetUkeyList from the native key list. JudgeAllUkey reads its first iUkeyCounts
        /// entries.
        /// </summary>
        private LibUkey.UkeyBase[] m_UkeyBase;
        private int g_UkeyCount;
        /// <summary>
        /// Set to true by procOnUkeyEvent when an inserted key passes ConnectAndGetInfo. procUpdate
        /// adds the key to the combo box only while this is true.
        /// </summary>
        private bool g_bCheck;

        /// <summary>
        /// Holds UkeyBase structs for formatted keys. procOnUkeyEvent and JudgeAllUkey add to it,
        /// and procUpdate removes the first entry whose name matches a removed key.
        /// </summary>
        private ArrayList g_UkeyList = new ArrayList();

        private LibUkey.UkeyBase[] g_UkeyBase = null;
        private LibUkey.UkeyBase initUkeyBase = new LibUkey.UkeyBase();
        private LibUkey.UkeyBase tmp_UkeyBase = new LibUkey.UkeyBase();
        /// <summary>
        /// The key from the latest insertion event. ConnectAndGetInfo connects by its name, and
        /// procUpdate later shows that name in the combo box.
        /// </summary>
        private LibUkey.UkeyBase InsertUkey;
        /// <summary>
        /// The key from the latest removal event. procUpdate uses its name to drop the combo entry
        /// and the g_UkeyList entry, and to decide whether to exit.
        /// </summary>
        private LibUkey.UkeyBase RemoveUkey;
        /// <summary>
        /// The count returned by UKey_GetUKeyList. It bounds the loops in GetUkeyList and
        /// JudgeAllUkey.
        /// </summary>
        private int iUkeyCounts;

        private UserLoginInfoMapping m_userLogingInfoMap;
        private IntPtr pConnectHandle = IntPtr.Zero;
        private string szConnectUkeyName = "";
        /// <summary>
        /// Field reference that keeps the delegate passed to native code alive for as long as the
        /// form exists.
        /// </summary>
        OnUkeyEvent delegateUkeyEvent;
        UkeyUpdate delegateUpdate = null;
        /// <summary>
        /// Passed to the session login together with g_szUkeyCode. processLogin resets both to
        /// empty strings first.
        /// </summary>
        private string g_szUkeyID = "";
        private string g_szUkeyCode = "";

        /// <summary>
        /// The IP address from the last successful address check, or an empty string after a failed
        /// one. The port probe runs only while this holds a valid IP, and processLogin checks it
        /// first.
        /// </summary>
        private string connServerIP = "";
        /// <summary>
        /// Both callback delegates are created on first use and then reused for every later
        /// marshalled call.
        /// </summary>
        private degtPingCompleted degtFunPingCompleted = null;
        DNSHelper.ThreadParameter.degtCallBack degtFunConncetComplete = null;

        /// <summary>
        /// Images and icons looked up by the keys "loading", "ok", "error" and "find". Nothing here
        /// adds entries. The ResTable getter hands out this same table, so entries must be added
        /// through it; a missing key yields null from the lookup.
        /// </summary>
        private Hashtable resTable = new Hashtable();
        /// <summary>
        /// Overlay shown over panTran while a login is pending. buttonCancel_Click reads its
        /// Visible flag to tell a pending login from an idle form.
        /// </summary>
        CtrlTransparent.CtrlTransparent transparent = new CtrlTransparent.CtrlTransparent();
        /// <summary>
        /// Cleared after the first Shown call, so auto-login can only start once.
        /// </summary>
        private bool bFirstLogin = true;

        /// <summary>
        /// Size of the logo text, measured on the first paint while both dimensions are zero and
        /// reused afterwards.
        /// </summary>
        private SizeF sizefOfData;
        private Font font = new Font("SimSun", 13, FontStyle.Bold);
        /// <summary>
        /// Logo caption taken from config, cut to at most 25 characters by IsAvailableName.
        /// </summary>
        string ptxLogoname;

        private string serverPortTip = "服务器的端口号";
        private string serverAddressTip = "服务器的IP地址(示例：203.0.113.18或www.videoserver.example)";
        /// <summary>
        /// Sentinel item that is always listed last in the address drop-down; selecting it clears
        /// the history. ChangeLanguage may replace it with localized text. Every comparison uses
        /// the current value, so it must be set before the lists are filled, which is why
        /// FormLogin_Load calls ChangeLanguage first.
        /// </summary>
        private string clearRecord = "<清除历史记录>";

        private System.ComponentModel.IContainer components = null;
        private Label labServerAddr;
        private Button btnLogin;
        private Button buttonCancel;
        private Label labPort;
        private Label labUserName;
        private Label labPassword;
        private TextBox tbxPassword;
        private CheckBox cbxIsSavePsd;
        /// <summary>
        /// A LoginPannel drop-down rather than a plain text box. Its Items hold the server IPs
        /// followed by the clearRecord sentinel.
        /// </summary>
        private spLoginControlLib.LoginPannel tbxServerAddress;
        private PictureBox ptxLogo;
        /// <summary>
        /// Numeric port box set up with a default of 9701, a range of 0 to 65535 and at most 5
        /// digits.
        /// </summary>
        private DigitTextBox dtxServerPort;
        private Button btnLoginSetting;
        private CheckBox cbxIsAutoLogin;
        private spLoginControlLib.LoginPannel cbxUserName;
        private ToolTip toolTipTips;
        private ErrorProvider epErrorInputMsg;
        private Panel panTran;
        private ErrorProvider epErrorPort;
        private spLoginDelteEnter.LoginDelteEnter loginDelteEnterPannel;
        private Label label_UKEY;
        private MComboBox comboBoxUkeyList;

        /// <summary>
        /// InitializeComponent must run first because the next lines use the controls it creates.
        /// The panels get a reference to this form before their ItemClick events are wired.
        /// </summary>
        public FormLogin(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();

            m_userLogingInfoMap = new UserLoginInfoMapping(m_globalParam);

            tbxServerAddress.setFormLogin(this);
            cbxUserName.setFormLogin(this);
            cbxUserName.SetInputType();

            tbxServerAddress.ItemClick += ProServerAddressItemClick;
            cbxUserName.ItemClick += ProUserNameItemClick;

            // Reads the logo name from config. A null name would throw at its Length check.
            IsAvailableName(m_globalParam.config.LoginingLogoName);
        }

        /// <summary>
        /// Write-only property that forwards the image to the shared confirmation panel.
        /// </summary>
        public Image LoinDelInfo
        {
            set
            {
                this.loginDelteEnterPannel.ImgInfo = value;
            }
        }

        public Image LoinDelOK
        {
            set
            {
                this.loginDelteEnterPannel.ImgOK = value;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="item"></param>
        private void ServerAddressItemClickCancelCallBack(string item)
        {
            tbxServerAddress.Text = tbxServerAddress.Text;
        }

        /// <summary>
        /// callback
        /// </summary>
        private void ServerAddressItemClickCallBack(string item)
        {
            // Runs after the user confirms a server deletion. The clearRecord sentinel is never
            // removed here.
            if (!item.Equals(this.clearRecord))
            {
                tbxServerAddress.RemoveItem(item);
                List<UserLoginInfoMapping.Server> serverList = m_userLogingInfoMap.ServerList;
                if (serverList != null)
                {
                    // i is declared outside the loop so that, after a removal, it indexes the
                    // entry that followed the deleted one. If nothing matched, it ends equal to
                    // Count.
                    int i = 0;
                    for (i = 0; i < serverList.Count; i++)
                    {
                        if (serverList[i].Ip.Equals(item))
                        {
                            serverList.RemoveAt(i);
                            break;
                        }
                    }

                    if (serverList.Count != 0)
                    {
                        // i % Count picks the next server and wraps at the end. Example: with
                        // [A,B,C], deleting B (i=1) leaves [A,C] and 1%2=1 selects C. Deleting C
                        // (i=2) leaves [A,B] and 2%2=0 selects A.
                        tbxServerAddress.Text = serverList[i % serverList.Count].Ip;
                        List<UserLoginInfoMapping.User> list = serverList[i % serverList.Count].UserList;
                        if (list != null && list.Count != 0)
                        {
                            // The first user of the newly selected server fills both the name and
                            // the password, and the user list is rebuilt from that server.
                            cbxUserName.Text = list[0].UserName;
                            tbxPassword.Text = list[0].Password;
                            cbxUserName.Items.Clear();
                            foreach (UserLoginInfoMapping.User obj in list)
                            {
                                cbxUserName.Items.Add(obj.UserName);
                            }
                        }
                        else
                        {
                            cbxUserName.Text = "";
                            tbxPassword.Text = "";
                        }
                    }
                    else
                    {
                        // The last server was removed, so the address, name and password fields
                        // are blanked.
                        tbxServerAddress.Text = "";
                        cbxUserName.Text = "";
                        tbxPassword.Text = "";
                    }
                }
                else
                {
                    tbxServerAddress.Text = "";
                    cbxUserName.Text = "";
                    tbxPassword.Text = "";
                }
            }
        }

        private void ProServerAddressItemClick(string item, spLoginControlLib.ItemClickType type)
        {
            // Select needs no action here. Delete opens the confirmation panel for any item except
            // the sentinel.
            switch (type)
            {
                case spLoginControlLib.ItemClickType.Select:
                    break;
                case spLoginControlLib.ItemClickType.Delete:
                    if (item != this.clearRecord)
                    {
                        this.loginDelteEnterPannel.Title = spLoginDelteEnter.LoginDelteEnter.TitleType.DELETESERVER;
                        this.loginDelteEnterPannel.Item = item;
                        this.loginDelteEnterPannel.ItemOne = string.Format("({0})", item);
                        this.loginDelteEnterPannel.ItemTwo = string.Format("");
                        // The panel is shared with user deletion, so both callbacks are reassigned
                        // every time it is shown.
                        this.loginDelteEnterPannel.OK_Click = ServerAddressItemClickCallBack;
                        this.loginDelteEnterPannel.OK_Cancel = ServerAddressItemClickCancelCallBack;

                        this.loginDelteEnterPannel.Show();
                    }
                    break;
                default:
                    break;
            }
        }

        private void UserNameItemClickCallBack(string item)
        {
            cbxUserName.RemoveItem(item);

            // The server is looked up by the current address text, and its user list is edited in
            // place.
            List<UserLoginInfoMapping.User> userList = m_userLogingInfoMap.GetServer(tbxServerAddress.Text).UserList;
            if (userList != null)
            {
                int i = 0;
                for (i = 0; i < userList.Count; i++)
                {
                    if (userList[i].UserName.Equals(item))
                    {
                        userList.RemoveAt(i);
                        break;
                    }
                }

                // Same wrap-around choice as for servers. With users [u0,u1], deleting u0 (i=0)
                // leaves [u1] and 0%1=0 selects u1.
                if (userList.Count != 0)
                {
                    cbxUserName.Text = userList[i % userList.Count].UserName;
                    tbxPassword.Text = userList[i % userList.Count].Password;
                }
                else
                {
                    cbxUserName.Text = "";
                    tbxPassword.Text = "";
                    // Once a server has no users left, the server itself is deleted through the
                    // server callback, which also moves the fields to another saved server.
                    ServerAddressItemClickCallBack(tbxServerAddress.Text);
                    cbxUserName.HideListView();
                }
            }
            else
            {
                cbxUserName.Text = "";
                tbxPassword.Text = "";
            }
        }

        private void ProUserNameItemClick(string item, spLoginControlLib.ItemClickType type)
        {
            switch (type)
            {
                case spLoginControlLib.ItemClickType.Select:
                    break;
                case spLoginControlLib.ItemClickType.Delete:
                    // Only OK_Click is set here. OK_Cancel keeps whatever was last assigned to it:
                    // null at first, or the server cancel callback.
                    this.loginDelteEnterPannel.Title = spLoginDelteEnter.LoginDelteEnter.TitleType.DELETEUSER;
                    this.loginDelteEnterPannel.Item = item;
                    this.loginDelteEnterPannel.ItemOne = string.Format("({0})", item);
                    this.loginDelteEnterPannel.ItemTwo = string.Format("");
                    this.loginDelteEnterPannel.OK_Click = UserNameItemClickCallBack;

                    this.loginDelteEnterPannel.Show();
                    break;
                default:
                    break;
            }
        }

        public Image LoginBackground
        {
            set
            {
                this.ptxLogo.Image = value;
            } 
        }

        /// <summary>
        /// Returns the live table, so callers can add resources the lookups in this form rely on.
        /// </summary>
        public Hashtable ResTable
        {
            get
            {
                return this.resTable;
            }
        }

        #region 登录相关
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Shows the loading overlay before validation. processLogin shows it again and hides
            // it if a check fails.
            transparent.ShowOpaqueLayer(this.panTran, 125, (Image)this.resTable["loading"]);

            processLogin();
        }

        /// <summary>
        /// Validates the fields, stores the address, port and user name in config, and starts the
        /// login. The outcome arrives later through loginOk or loginFailed.
        /// </summary>
        private void processLogin()
        {
            g_szUkeyID = "";
            g_szUkeyCode = "";

            string szUsrIp = "";
            bool bErr = false;
            // The password is read before the user name is trimmed and written back unchanged.
            // Only the name is trimmed.
            string psw = this.tbxPassword.Text;
            this.cbxUserName.Text = this.cbxUserName.Text.Trim();
            this.tbxPassword.Text = psw;
            // Lengths are counted in UTF-8 bytes, with a limit of 63. Example: 21 CJK characters
            // of 3 bytes each give 63 and pass, while 22 give 66 and are rejected.
            int nNameLength = System.Text.Encoding.UTF8.GetBytes(this.cbxUserName.Text).Length;
            int nPassLength = System.Text.Encoding.UTF8.GetBytes(this.tbxPassword.Text).Length;

            this.btnLogin.Enabled = false;
            transparent.ShowOpaqueLayer(this.panTran, 125, (Image)this.resTable["loading"]);

            // Without a cached resolved IP, the address check is restarted. Whichever branch runs,
            // szUsrIp ends up as the address field text.
            if (IPHelper.IsValidateOfIPAddres(this.connServerIP))
            {
                szUsrIp = this.connServerIP;
            }
            else
            {
                ipTextBox_Leave(null, null);
                szUsrIp = this.tbxServerAddress.Text;
            }
            szUsrIp = this.tbxServerAddress.Text;
            this.btnLogin.Enabled = true;

            // The checks run in order and only the first failing one is reported. Each failure
            // sets bErr and shows a localized message box.
            if (cbxUserName.Text.Length == 0)
            {
                string strInfo = MultiLanguage.ConvertDynamicString("FormLogin_UserNameNULL");
                CuToInterface.showWinMsgBox(strInfo, MessageBoxIcon.Error, MessageBoxButtons.OK);
                bErr = true;
            }
            else if (nNameLength > 63)
            {
                string strInfo = MultiLanguage.ConvertDynamicString("FormLogin_UserNameTooLong");
                CuToInterface.showWinMsgBox(strInfo, MessageBoxIcon.Error, MessageBoxButtons.OK);
                bErr = true;
            }
            else if (nPassLength > 63)
            {
                string strInfo = MultiLanguage.ConvertDynamicString("FormLogin_PwdTooLong");
                CuToInterface.showWinMsgBox(strInfo, MessageBoxIcon.Error, MessageBoxButtons.OK);
                bErr = true;
            }
            else if (tbxPassword.Text.Contains("|"))
            {
                string strInfo = "'|'" + MultiLanguage.ConvertDynamicString("FormLogin_UnAvailCharInPwd");
                CuToInterface.showWinMsgBox(strInfo, MessageBoxIcon.Error, MessageBoxButtons.OK);
                bErr = true;
            }
            else if (dtxServerPort.TextValue <= 0 || dtxServerPort.TextValue > 65535)
            {
                string strInfo = MultiLanguage.ConvertDynamicString("FormLogin_PortError");
                CuToInterface.showWinMsgBox(strInfo, MessageBoxIcon.Error, MessageBoxButtons.OK);
                bErr = true;
            }
            // DialogResult.None keeps the dialog open. The login button was already re-enabled
            // above, so hiding the overlay returns the form to an editable state.
            if (bErr)
            {
                DialogResult = DialogResult.None;
                transparent.Visible = false;
                return;
            }

            transparent.ShowOpaqueLayer(this.panTran, 125, (Image)this.resTable["loading"]);
            this.btnLogin.Enabled = false;
            //Save the loginInfo;
            m_globalParam.config.LoginIp = szUsrIp;
            m_globalParam.config.LoginPort = dtxServerPort.TextValue;
            m_globalParam.config.LoginUsrName = this.cbxUserName.Text;

            // Clears the previous user's id before the new login starts.
            if (null != m_globalParam.currentUser)
            {
                m_globalParam.currentUser.id = string.Empty;
            }
            // The UKEY ID and code passed here are the empty strings set at the top of this
            // method, since nothing in between changes them.
            m_globalParam.garnemexSession.login(szUsrIp, 
                                            this.dtxServerPort.TextValue,  
                                            this.cbxUserName.Text, 
                                            this.tbxPassword.Text, 
                                            this.g_szUkeyID, 
                                            this.g_szUkeyCode);
            // The password is kept in config once the login call returns.
            m_globalParam.config.m_memorizedPassword = this.tbxPassword.Text;
        }

        /// <summary>
        /// Adds the current server and user to the history mapping, writes the whole history and
        /// the auto-login flag to the config file, then rebuilds the drop-downs from the saved
        /// state.
        /// </summary>
        public void saveLoginInfo()
        {
            int port = 0;
            // If the port text is not an integer, nothing is saved, not even the auto-login flag.
            if (!int.TryParse(this.dtxServerPort.Text, out port))
            {
                return;
            }
            string ip = this.tbxServerAddress.Text;
            UserLoginInfoMapping.User user = new UserLoginInfoMapping.User();
            user.UserName = cbxUserName.Text;
            user.IsRememberPassword = this.cbxIsSavePsd.Checked;
            user.Password = tbxPassword.Text;

            // A server and user are recorded only if the address is not blank and the user passes
            // isRight. AddServer returns the server that AddUser is then chained onto.
            if (ip.Trim().Length > 0 && user.isRight)
            {
                m_userLogingInfoMap.AddServer(ip, port).AddUser(user);
            }

            m_globalParam.config.saveLoginConfig(
                m_userLogingInfoMap.GetServerString(),
                m_userLogingInfoMap.GetPortString(),
                m_userLogingInfoMap.GetUserString(),
                m_userLogingInfoMap.GetPasswordString(),
                m_userLogingInfoMap.GetIsRemString(),
                cbxIsAutoLogin.Checked.ToString());
            m_globalParam.config.writeConfigFile();
            // Reloading the lists after the save keeps the drop-downs in line with the file.
            // Auto-login cannot fire again from this reload because bFirstLogin is already false.
            this.loadLoginOptions();
        }
        #endregion 登录相关


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // A visible overlay means a login is pending, so the session is logged out and the
            // form is reset. Otherwise the form is hidden. The history is saved in both cases.
            if (transparent.Visible)
            {
                m_globalParam.interfaceToCu.logout();
                this.loginFailed();
            }
            else
            {
                this.Visible = false;
            }
            this.saveLoginInfo();
        }

        private void FormLogin_Load(object sender, EventArgs e)
        {
            // Language must be applied before the lists load, so that the localized sentinel text
            // is the one added and compared.
            ChangeLanguage();

            loadLoginOptions();
        }

        /// <summary>
        /// Rebuilds the address list as the saved servers followed by the sentinel, then selects
        /// the most recently saved server and its user. If the only item is the sentinel, the
        /// address is blanked.
        /// </summary>
        private void loadLoginOptions()
        {
            tbxServerAddress.Items.Clear();
            m_userLogingInfoMap.reload();
            for (int i = 0; i < m_userLogingInfoMap.ServerList.Count; i++)
            {
                this.tbxServerAddress.Items.Add(m_userLogingInfoMap.ServerList[i].Ip);
            }
            this.tbxServerAddress.Items.Add(this.clearRecord);
            if (1 == this.tbxServerAddress.Items.Count)
            {
                this.tbxServerAddress.Text = "";
            }
            else
            {
                // Count-2 is the last real server just before the sentinel. Example: servers [A,B]
                // plus the sentinel give Count 3, so index 1 selects B.
                this.tbxServerAddress.SelectedIndex = this.tbxServerAddress.Items.Count - 2;
                // A null sender makes the handler read SelectedItem instead of treating the sender
                // as the item string.
                this.ipTextBox_SelectionChangeCommitted(null, null);
                if (cbxUserName.Items != null && cbxUserName.Items.Count > 0)
                {
                    //这里的下拉列表是利用DataGridView做的，先执行IPaddress和port的判断，最后执行，防止下拉列表往上翻，还需要判断一下记住密码
                    cbxUserName.IsEnableFitScan(false);
                    this.cbxUserName.SelectedIndex = 0;
                }
                // Called even when there are no users; the handler returns early if nothing is
                // selected.
                this.cbxUserName_SelectionChangeCommitted(null, null);
            }

            // Load runs before Shown. While bFirstLogin is still true, calling FormLogin_Shown
            // here starts the login from Load, and the real Shown event then only focuses the
            // button.
            this.cbxIsAutoLogin.Checked = m_globalParam.config.AutoLoginString;
            if (this.cbxIsAutoLogin.Checked)
            {
                this.FormLogin_Shown(null, null);
            }
        }

        public void loginOk()
        {
            // A modal login form ends its ShowDialog (Mono's modal loop does not end on Hide).
            this.DialogResult = DialogResult.OK;
            this.Visible = false;
            // The overlay is hidden and the button re-enabled, so the form starts idle if it is
            // shown again.
            transparent.Visible = false;
            this.btnLogin.Enabled = true;
        }

        /// <summary>
        /// Returns the form to an editable state after a failed or cancelled login. It does not
        /// close the dialog.
        /// </summary>
        public void loginFailed()
        {
            transparent.Visible = false;
            this.btnLogin.Enabled = true;
        }


        private void ipTextBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.tbxServerAddress != null
                    && this.tbxServerAddress.SelectedItem != null
                    && this.clearRecord != null)
            {
                #region 处理下拉列表信息
                // Selecting the sentinel asks for confirmation. Cancel goes back to the last saved
                // server; OK clears the list (keeping the sentinel), the config history, the
                // mapping and all input fields.
                if (this.tbxServerAddress.SelectedItem.ToString().Contains(this.clearRecord))
                {
                    string strInfo = MultiLanguage.ConvertDynamicString("FormLogin_IsClearLoginRecord");
                    if (DialogResult.Cancel == CuToInterface.showWinMsgBox(strInfo, MessageBoxIcon.Question, MessageBoxButtons.OKCancel))
                    {
                        this.tbxServerAddress.SelectedIndex = this.tbxServerAddress.Items.Count - 2;
                        return;
                    }
                    this.tbxServerAddress.Items.Clear();
                    this.tbxServerAddress.Text = "";
                    this.tbxServerAddress.Items.Add(this.clearRecord);

                    if (m_globalParam != null && m_globalParam.config != null)
                    {
                        m_globalParam.config.clearLoginHistory();
                    }
                    if (m_userLogingInfoMap != null)
                    {
                        m_userLogingInfoMap.Clear();
                    }
                    dtxServerPort.Text = "";
                    cbxUserName.Text = "";
                    tbxPassword.Text = "";
                    return;
                }
                // A non-null sender is taken to be the address string itself, which is then cast
                // directly.
                string item = sender == null ? (string)this.tbxServerAddress.SelectedItem : (string)sender;

                UserLoginInfoMapping.Server server = m_userLogingInfoMap.GetServer(item);
                if (server != null)
                {
                    // Selecting server.Ip makes the drop-down show the address exactly as it is
                    // stored in the mapping.
                    this.tbxServerAddress.SelectedItem = server.Ip;

                    this.dtxServerPort.Text = server.Port.ToString();
                    cbxUserName.Items.Clear();

                    // The last-used user is listed first, followed by the others with that one
                    // skipped. Example: users [u0,u1,u2] with lastUserIndex 2 give [u2,u0,u1].
                    if (server.lastUserIndex >= 0)
                    {
                        cbxUserName.Items.Add(server.UserList[server.lastUserIndex].UserName);
                    }
                    for (int i = 0; i < server.UserList.Count; i++)
                    {
                        if (server.lastUserIndex == i)
                        {
                            continue;
                        }
                        cbxUserName.Items.Add(server.UserList[i].UserName);
                    }
                    // Item 0 of the combo is always the user at userIndex, so selecting index 0
                    // below matches the remember flag and password read from UserList[userIndex].
                    int userIndex = server.lastUserIndex < 0 ? 0 : server.lastUserIndex;

                    if (cbxUserName.Items.Count > 0)
                    {
                        //修改下拉列表会触发列表框的选中列的值
                        //如果更改了istextchange那么就会更改下拉列表中显示的值
                        cbxUserName.IsEnableFitScan(false);
                        cbxUserName.SelectedIndex = 0;
                        cbxIsSavePsd.Checked = server.UserList[userIndex].IsRememberPassword;
                        //服务器列表发生变化时也需要判断是否记住密码
                        if (server.UserList[userIndex].IsRememberPassword)
                        {
                            tbxPassword.Text = server.UserList[userIndex].Password;
                        }
                        else
                        {
                            tbxPassword.Text = "";
                        }
                    }
                }
                #endregion 
            }
        }

        private void FormLogin_Shown(object sender, EventArgs e)
        {
            // Auto-login fires only on the first showing. Every later showing just focuses the
            // login button.
            if (this.bFirstLogin && cbxIsAutoLogin.Checked)
            {
                buttonOK_Click(sender, e);
            }
            else
            {
                btnLogin.Focus();
            }

            this.bFirstLogin = false;
        }

        private void FormLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A dialog already marked OK by loginOk is allowed to close.
            if (DialogResult == DialogResult.OK)
            {
                return; // a login that succeeded (loginOk) ends the dialog
            }
            this.tbxServerAddress.hideShowFitForm();
            this.cbxUserName.HideShowFitFormForAll();

            // Any other close is turned into a cancel: the drop-downs are hidden, the form stays
            // open, and the cancel logic runs instead.
            e.Cancel = true;
            buttonCancel_Click(sender, e);
        }

        private void checkBoxSavePsw_CheckedChanged(object sender, EventArgs e)
        {
            // Auto-login needs a remembered password, so unchecking "save password" also clears
            // and disables auto-login.
            if (false == this.cbxIsSavePsd.Checked)
            {
                this.cbxIsAutoLogin.Checked = false;
                this.cbxIsAutoLogin.Enabled = false;
            }
            else
            {
                this.cbxIsAutoLogin.Enabled = true;
            }
        }

        /// <summary>
        /// 当选用列表框中的项目时触发该函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxUserName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Both an address and a user must be selected. Otherwise the password field is left as
            // it is.
            if (cbxUserName.SelectedItem == null
                    || tbxServerAddress.SelectedItem == null)
            {
                return;
            }
            string ip = tbxServerAddress.SelectedItem.ToString();
            //有时候sender就是下拉列表中接收到的值，所以不需要赋值
            string loginName = sender == null ? cbxUserName.SelectedItem.ToString() : (string)sender;
            UserLoginInfoMapping.User select_User = m_userLogingInfoMap.GetUser(ip, loginName);
            UserLoginInfoMapping.Server server = m_userLogingInfoMap.GetServer(tbxServerAddress.SelectedItem.ToString());
            // The chosen user, which may be null, is passed to the server's updateLastUserIndex.
            // lastUserIndex decides which user ipTextBox_SelectionChangeCommitted lists first.
            server.updateLastUserIndex(select_User);

            if (select_User != null)
            {
                // The remember flag of the saved user decides whether its password is filled in or
                // left blank.
                cbxIsSavePsd.Checked = select_User.IsRememberPassword;
                if (select_User.IsRememberPassword)
                {
                    tbxPassword.Text = select_User.Password;
                }
                else
                {
                    tbxPassword.Text = "";
                }
            }
            else//所选IP地址中没有登陆过的用户名
            {
                tbxPassword.Text = "";
            }
        }
        #region 填写IP地址

        /// <summary>
        /// Can be called from a DNS worker thread or directly. BeginInvoke queues PingCompleted on
        /// the UI thread. Exceptions are ignored, for example when the form has no window handle or
        /// has been disposed.
        /// </summary>
        protected void pingCompleted(bool isSuccess, string msg)
        {
            if (this.degtFunPingCompleted == null)
            {
                this.degtFunPingCompleted = new degtPingCompleted(PingCompleted);
            }

            try
            {
                this.BeginInvoke(this.degtFunPingCompleted, new object[] { isSuccess, msg });
            }
            catch (Exception)
            {
                // ignore
            }
        }

        private void PingCompleted(bool isSuccess, string msg)
        {
            // On success, the resolved address becomes connServerIP and the port probe is started.
            // On failure, connServerIP is cleared, so port checks keep waiting for an address.
            if (isSuccess)
            {
                this.epErrorInputMsg.Icon = (Icon)this.resTable["ok"];
                this.epErrorInputMsg.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                this.epErrorInputMsg.SetIconPadding(this.tbxServerAddress, 5);
                this.epErrorInputMsg.SetError(this.tbxServerAddress, string.Format("IP:{0}", msg));
                this.tbxServerAddress.ForeColor = Color.YellowGreen;
                this.connServerIP = msg;

                this.dtxServerPort_Leave(null, null);
            }
            else
            {
                this.epErrorInputMsg.Icon = (Icon)this.resTable["error"];
                this.epErrorInputMsg.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
                this.epErrorInputMsg.SetIconPadding(this.tbxServerAddress, 5);
                this.epErrorInputMsg.SetError(this.tbxServerAddress, string.Format("{0}", msg));
                this.tbxServerAddress.ForeColor = Color.Red;
                this.connServerIP = "";
            }
        }

        /// <summary>
        /// An empty address does nothing. A literal IP is reported as resolved at once. Any other
        /// text is resolved asynchronously, and a "find" status icon is shown in the meantime.
        /// </summary>
        private void ipTextBox_Leave(object sender, EventArgs e)
        {
            string addr = this.tbxServerAddress.Text;
            if (addr == null || addr.Length == 0)
            {
                return;
            }

            if (IPHelper.IsValidateOfIPAddres(addr))
            {
                this.pingCompleted(true, addr);
            }
            else
            {
                // The lookup result comes back through BeginInvoke, so it cannot run before this
                // UI-thread handler returns. That is why the "find" status set below is later
                // replaced by the result, never the other way round.
                DNSHelper.DoGetHostEntryAsync(addr, this.pingCompleted);

                this.epErrorInputMsg.Icon = (Icon)this.resTable["find"];
                this.epErrorInputMsg.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                this.epErrorInputMsg.SetIconPadding(this.tbxServerAddress, 5);
                this.epErrorInputMsg.SetError(this.tbxServerAddress, string.Format("analyze {0} ", this.tbxServerAddress.Text));
                this.tbxServerAddress.ForeColor = Color.BlueViolet;
            }
        }
        #endregion 填写IP地址

        #region 填写端口
        private void dtxServerPort_TextChanged(object sender, EventArgs e)
        {
            // Every edit of the port restarts the check, so the status always reflects the current
            // text.
            this.dtxServerPort_Leave(null, null);
        }

        /// <summary>
        /// Without a resolved IP, this restarts the address check and shows a "wait for ip" status;
        /// a successful address check calls back here. With an IP, it probes the port
        /// asynchronously.
        /// </summary>
        private void dtxServerPort_Leave(object sender, EventArgs e)
        {
            if (!IPHelper.IsValidateOfIPAddres(this.connServerIP))
            {
                ipTextBox_Leave(null, null);

                this.epErrorPort.Icon = (Icon)this.resTable["find"];
                this.epErrorPort.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                this.epErrorPort.SetIconPadding(this.dtxServerPort, 5);
                this.epErrorPort.SetError(this.dtxServerPort, string.Format("wait for ip "));

                return;
            }

            this.epErrorPort.Icon = (Icon)this.resTable["find"];
            this.epErrorPort.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.epErrorPort.SetIconPadding(this.dtxServerPort, 5);
            this.epErrorPort.SetError(this.dtxServerPort, string.Format("connect..."));

            // An empty port is flagged right away and no probe is started.
            if (this.dtxServerPort.Text == null || this.dtxServerPort.Text.Length == 0)
            {
                this.epErrorPort.Icon = (Icon)this.resTable["error"];
                this.epErrorPort.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                this.epErrorPort.SetIconPadding(this.dtxServerPort, 5);
                this.epErrorPort.SetError(this.dtxServerPort, string.Format("Port Is Error"));

                return;
            }

            // At most 5 digits always fit in an int. The probe result arrives on another thread
            // through tmpConncetdComplete.
            DNSHelper.IsCanConnect(this.connServerIP, Convert.ToInt32(this.dtxServerPort.Text), tmpConncetdComplete);
        }

        /// <summary>
        /// Queues ConncetdComplete on the UI thread. Exceptions from BeginInvoke are ignored, as in
        /// pingCompleted.
        /// </summary>
        private void tmpConncetdComplete(bool isSuccess)
        {
            if (this.degtFunConncetComplete == null)
            {
                this.degtFunConncetComplete = new DNSHelper.ThreadParameter.degtCallBack(ConncetdComplete);
            }

            try
            {
                this.BeginInvoke(this.degtFunConncetComplete, new object[] { isSuccess});
            }
            catch (Exception)
            {
                // ignore
            }
        }

        public void ConncetdComplete(bool isSuccess)
        {
            // A failed probe calls dtxServerPort_Leave, which starts a new probe. Retries
            // therefore continue while connServerIP is valid and the port is not empty.
            if (isSuccess)
            {
                this.epErrorPort.Icon = (Icon)this.resTable["ok"];
                this.epErrorPort.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                this.epErrorPort.SetIconPadding(this.dtxServerPort, 5);
                this.epErrorPort.SetError(this.dtxServerPort, string.Format("connected"));
            }
            else
            {
                this.epErrorPort.Icon = (Icon)this.resTable["error"];
                this.epErrorPort.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
                this.epErrorPort.SetIconPadding(this.dtxServerPort, 5);
                this.epErrorPort.SetError(this.dtxServerPort, string.Format("try connect fail"));

                this.dtxServerPort_Leave(null, null);
            }
        }
        #endregion 填写端口

        public void isEnableEnterLogin(bool isEnable)
        {
            // With no AcceptButton, pressing Enter no longer triggers login.
            this.AcceptButton = isEnable ? this.btnLogin : null;
        }

        private void ipTextBox_Enter(object sender, EventArgs e)
        {
            // Entering the field clears any earlier status icon and the colour the check left
            // behind.
            this.tbxServerAddress.ForeColor = Color.Black;
            this.epErrorInputMsg.SetError(this.tbxServerAddress, "");
        }

        private void cbxUserName_TextChanged(object sender, EventArgs e)
        {
            // If the typed name is not a saved user of the current address, the password is
            // cleared. A known name leaves the password as it is.
            List<UserLoginInfoMapping.Server> serverList = m_userLogingInfoMap.ServerList;
            foreach (UserLoginInfoMapping.Server server in serverList)
            {
                if (server.Ip.Equals(this.tbxServerAddress.Text))//找到了该IP地址
                {
                    UserLoginInfoMapping.User user = server.GetUser(this.cbxUserName.Text);
                    if (user == null)
                    {
                        this.tbxPassword.Text = "";
                    }
                }
            }
        }

        private void tbxServerAddress_TextChanged(object sender, EventArgs e)
        {
            // Typing an address that is not in the history clears the user name, the password and
            // the user list.
            List<UserLoginInfoMapping.Server> serverList = m_userLogingInfoMap.ServerList;
            bool haveServer = false;
            foreach (UserLoginInfoMapping.Server server in serverList)
            {
                if (server.Ip.Equals(this.tbxServerAddress.Text))//找到了该IP地址
                {
                    haveServer = true;
                    break;
                }
            }
            if (false == haveServer)
            {
                this.cbxUserName.Text = "";
                this.tbxPassword.Text = "";
                this.cbxUserName.Items.Clear();
            }
        }

        public void ChangeLanguage()
        {
            // Loads localized text into the controls, then the two tooltip texts and the sentinel.
            // An empty localized sentinel keeps the default text.
            MultiLanguage.ReadConvertString(this);

            this.serverPortTip = MultiLanguage.ConvertString("FormLogin", "LoginForm_serverPortTip");
            this.serverAddressTip = MultiLanguage.ConvertString("FormLogin", "LoginForm_serverAddressTip");
            string strClearRecord = MultiLanguage.ConvertString("FormLogin", "LoginForm_clearRecord");
            if (strClearRecord.Length != 0)
            {
                this.clearRecord = strClearRecord;
            }

            this.toolTipTips.SetToolTip(this.dtxServerPort, this.serverPortTip);
            this.toolTipTips.SetToolTip(this.tbxServerAddress, this.serverAddressTip);

            MultiLanguage.ChangeFont(this);

            
        }

        private void cbxIsAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxUkeyList_SelectedIndexChanged(object sender, EventArgs e)
        {
            szConnectUkeyName = comboBoxUkeyList.SelectedItem.ToString();
        }

        #region UKEY
        /// <summary>
        /// Called by the native library. Event 1 stores the key in InsertUkey and event 0 in
        /// RemoveUkey. Only a key that passes ConnectAndGetInfo is added to g_UkeyList. Both
        /// branches then hand the event to procUpdate on the UI thread.
        /// </summary>
        public LibUkey.UkeyResult procOnUkeyEvent(int iEventType, IntPtr pUkeyBase, IntPtr pParam)
        {
            switch (iEventType)
            {
                case 1:
                    {
                        // Copies the native struct into a managed value before the pointer is used
                        // any further.
                        LibUkey.UkeyBase ukeyBase = (LibUkey.UkeyBase)Marshal.PtrToStructure(pUkeyBase, typeof(LibUkey.UkeyBase));
                        InsertUkey = ukeyBase;
                        bool bCheck = ConnectAndGetInfo();
                        if (bCheck)
                        {
                            g_bCheck = bCheck;
                            g_UkeyList.Add(InsertUkey);
                            if (m_globalParam.cuToInterface != null)
                            {
                                string strMsg = "检测到有UKEY插入\n UKEY名称：" + ukeyBase.szUkeyName;
                                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strMsg), CuToInterface.SHOW_MSG_TYPE.SHOW);
                            }
                        }
                        else if (m_globalParam.cuToInterface != null)
                        {
                            string strMsg = "检测到有UKEY插入\n UKEY名称：" + ukeyBase.szUkeyName + "\n注：该UKEY没有格式化";
                            m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strMsg), CuToInterface.SHOW_MSG_TYPE.SHOW);
                        }
                    }
                    break;
                case 0:
                    {
                        LibUkey.UkeyBase ukeyBase = (LibUkey.UkeyBase)Marshal.PtrToStructure(pUkeyBase, typeof(LibUkey.UkeyBase));
                        tmp_UkeyBase = ukeyBase;
                        RemoveUkey = ukeyBase;
                        // The removed key's connection is closed using the handle carried in the
                        // removal struct.
                        LibUkey.UKey_Disconnect(RemoveUkey.hConnect);
                        string strMsg = "检测到有UKEY移除\n UKEY名称：" + ukeyBase.szUkeyName;
                        m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strMsg), CuToInterface.SHOW_MSG_TYPE.SHOW);
                    }
                    break;
            }

            if (delegateUpdate == null)
            {
                delegateUpdate = new UkeyUpdate(procUpdate);
            }
            // Invoke blocks this callback until procUpdate has finished on the main form's UI
            // thread. The library is then answered with OK whatever happened.
            m_globalParam.mainForm.Invoke(delegateUpdate, new object[] { iEventType });
            return LibUkey.UkeyResult.UKEY_RESULT_OK;
        }

        /// <summary>
        /// Insertion (1) adds the key to the combo box only after a successful check, preceded by a
        /// placeholder entry if the list was empty. Removal (0) deletes the key's name, selects
        /// item 0, and hides the combo once only the placeholder or nothing remains.
        /// </summary>
        private void procUpdate(int iEventType)
        {
            switch (iEventType)
            {
                case 1:
                    if (g_bCheck)
                    {
                        if (!label_UKEY.Visible)
                        {
                            label_UKEY.Visible = true;
                        }
                        if (!comboBoxUkeyList.Visible)
                        {
                            comboBoxUkeyList.Visible = true;
                        }
                        if (!comboBoxUkeyList.Enabled)
                        {
                            comboBoxUkeyList.Enabled = true;
                        }
                        if (comboBoxUkeyList.Items.Count == 0)
                        {
                            comboBoxUkeyList.Items.Add("不使用UKEY");
                        }
                        comboBoxUkeyList.Items.Add(InsertUkey.szUkeyName.ToString());
                        // Count is at least 2 at this point, so item 1, the first key after the
                        // placeholder, is selected.
                        if (comboBoxUkeyList.Items.Count > 1)
                        {
                            comboBoxUkeyList.SelectedIndex = 1;
                        }
                        else
                        {
                            comboBoxUkeyList.SelectedIndex = 0;
                        }
                    }
                    break;
                case 0:
                    if (comboBoxUkeyList.Items.Count > 0)
                    {
                        comboBoxUkeyList.Items.Remove(RemoveUkey.szUkeyName.ToString());
                        if (g_UkeyList.Count > 0)
                        {
                            // index reaches Count when no entry matches, and then nothing is
                            // removed.
                            int index = 0;
                            foreach (LibUkey.UkeyBase ukey in g_UkeyList)
                            {
                                if (ukey.szUkeyName == RemoveUkey.szUkeyName)
                                {
                                    break;
                                }
                                index++;
                            }
                            if (index < g_UkeyList.Count)
                            {
                                g_UkeyList.RemoveAt(index);
                            }
                        }
                    }
                    if (comboBoxUkeyList.Items.Count > 0)
                    {
                        comboBoxUkeyList.SelectedIndex = 0;
                    }
                    if (comboBoxUkeyList.Items.Count == 0)
                    {
                        label_UKEY.Visible = false;
                        comboBoxUkeyList.Visible = false;
                    }
                    if (1 == comboBoxUkeyList.Items.Count && "不使用UKEY" == comboBoxUkeyList.Items[0].ToString())
                    {
                        label_UKEY.Visible = false;
                        comboBoxUkeyList.Visible = false;
                    }
                    // Removing the key whose name matches m_globalParam.strConnectUkeyName exits
                    // the running component: Manager exits only when a default session exists, and
                    // any other component type exits the monitor.
                    if (RemoveUkey.szUkeyName == m_globalParam.strConnectUkeyName)
                    {
                        if (m_globalParam.componentType == GlobalParam.ComponentType.Manager)
                        {
                            if (m_globalParam.garnemexSession.DefaultSession != null)
                            {
                                m_globalParam.cuToInterface.ExitManager();
                            }
                        }
                        else
                        {
                            m_globalParam.cuToInterface.ExitMonitor();
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills the global parameter struct with its own size and the callback pointer, copies it
        /// to unmanaged memory, and initializes the library. The buffer is freed on both paths.
        /// Returns -1 if the library returns a negative result, otherwise 0.
        /// </summary>
        private int InitLibUkey()
        {
            delegateUkeyEvent = new OnUkeyEvent(procOnUkeyEvent);
            m_UkeyGlobalParam = new LibUkey.UkeyGlobalParam();
            m_UkeyGlobalParam.iSize = Marshal.SizeOf(typeof(LibUkey.UkeyGlobalParam));
            m_UkeyGlobalParam.OnUKeyEvent = Marshal.GetFunctionPointerForDelegate(delegateUkeyEvent);
            IntPtr pGlobalParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LibUkey.UkeyGlobalParam)));
            Marshal.StructureToPtr(m_UkeyGlobalParam, pGlobalParam, false);
            iUkeyResult = LibUkey.UKey_Initialize(pGlobalParam);
            if (iUkeyResult < 0)
            {
                MessageBox.Show("初始化LibUkey.dll 失败");
                Marshal.FreeHGlobal(pGlobalParam);
                return -1;
            }
            Marshal.FreeHGlobal(pGlobalParam);
            return 0;
        }

        /// <summary>
        /// Reserves room for 10 structs. iCount goes in as that capacity and comes back as the
        /// number of keys found.
        /// </summary>
        private void GetUkeyList()
        {
            int iCount = 10;
            int iSize = Marshal.SizeOf(typeof(LibUkey.UkeyBase));
            IntPtr pUkeyList = Marshal.AllocHGlobal(10 * iSize);
            iUkeyResult = LibUkey.UKey_GetUKeyList(pUkeyList, ref iCount);
            iUkeyCounts = iCount;
            if (iUkeyResult < 0)
            {
                Marshal.FreeHGlobal(pUkeyList);
                MessageBox.Show("获取UKEY列表失败");
                return;
            }
            if (iUkeyCounts == 0)
            {
                Marshal.FreeHGlobal(pUkeyList);
                return;
            }
            for (int i = 0; i < iUkeyCounts; i++)
            {
                // Each struct is read at base + i*iSize. Example: i=2 reads at base + 2*iSize.
                IntPtr pUkey = new IntPtr(pUkeyList.ToInt64() + i * iSize);
                m_UkeyBase[i] = (LibUkey.UkeyBase)Marshal.PtrToStructure(pUkey, typeof(LibUkey.UkeyBase));
            }
            Marshal.FreeHGlobal(pUkeyList);
        }

        /// <summary>
        /// Resets initUkeyBase to a placeholder: name "NONE", index -1, zero handle and zero
        /// parameters.
        /// </summary>
        private void SetInstanceBase()
        {
            string szUkeyName = "NONE";
            int iIndex = -1;
            IntPtr hConnect = IntPtr.Zero;
            uint uParam1 = 0u;
            uint uParam2 = 0u;
            initUkeyBase.SetInstance(szUkeyName, iIndex, hConnect, uParam1, uParam2);
        }

        /// <summary>
        /// Connects to each listed key, accepting result 0 or 1 with a non-zero handle, and reads
        /// its info. Keys whose bFormat is 1 are added to g_UkeyList. Returns whether g_UkeyList
        /// holds any entry afterwards, including entries added earlier.
        /// </summary>
        private bool JudgeAllUkey()
        {
            if (iUkeyCounts <= 0)
            {
                return false;
            }
            for (int i = 0; i < iUkeyCounts; i++)
            {
                IntPtr hConnect = IntPtr.Zero;
                // Names are passed to the library as bytes in the system default encoding.
                byte[] szUkeyName = System.Text.Encoding.Default.GetBytes(m_UkeyBase[i].szUkeyName);
                int iResult = LibUkey.UKey_Connect(ref hConnect, szUkeyName);
                if ((iResult == 0 || 1 == iResult) && hConnect != IntPtr.Zero)
                {
                    LibUkey.UkeyInfo ukeyInfo = new LibUkey.UkeyInfo();
                    ukeyInfo.iSize = 392;
                    IntPtr pUkeyInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LibUkey.UkeyInfo)));
                    Marshal.StructureToPtr(ukeyInfo, pUkeyInfo, false);
                    if (LibUkey.UKey_GetInfo(hConnect, pUkeyInfo) == 0)
                    {
                        ukeyInfo = (LibUkey.UkeyInfo)Marshal.PtrToStructure(pUkeyInfo, typeof(LibUkey.UkeyInfo));
                        if (1 == ukeyInfo.bFormat)
                        {
                            LibUkey.UKey_Disconnect(hConnect);
                            g_UkeyList.Add(m_UkeyBase[i]);
                        }
                    }
                    Marshal.FreeHGlobal(pUkeyInfo);
                }
            }
            return g_UkeyList.Count != 0;
        }

        /// <summary>
        /// Stricter than JudgeAllUkey: only connect result 0 counts. Returns true only if the
        /// connection succeeds, the info can be read, and bFormat is 1.
        /// </summary>
        public bool ConnectAndGetInfo()
        {
            IntPtr hConnect = IntPtr.Zero;
            byte[] szUkeyName = System.Text.Encoding.Default.GetBytes(InsertUkey.szUkeyName);
            int iResult = LibUkey.UKey_Connect(ref hConnect, szUkeyName);
            if (iResult != 0 || IntPtr.Zero == hConnect)
            {
                return false;
            }
            LibUkey.UkeyInfo ukeyInfo = new LibUkey.UkeyInfo();
            ukeyInfo.iSize = 392;
            IntPtr pUkeyInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LibUkey.UkeyInfo)));
            Marshal.StructureToPtr(ukeyInfo, pUkeyInfo, false);
            if (LibUkey.UKey_GetInfo(hConnect, pUkeyInfo) != 0)
            {
                Marshal.FreeHGlobal(pUkeyInfo);
                return false;
            }
            ukeyInfo = (LibUkey.UkeyInfo)Marshal.PtrToStructure(pUkeyInfo, typeof(LibUkey.UkeyInfo));
            if (1 != ukeyInfo.bFormat)
            {
                Marshal.FreeHGlobal(pUkeyInfo);
                return false;
            }
            Marshal.FreeHGlobal(pUkeyInfo);
            LibUkey.UKey_Disconnect(hConnect);
            return true;
        }
        #endregion UKEY

        internal string GetLoginServerInfo()
        {
            return string.Format("{0}:{1}", this.tbxServerAddress.Text, this.dtxServerPort.Text);
        }

        internal string GetLoginUserInfo()
        {
            // Returns "name:password" as currently typed.
            return string.Format("{0}:{1}", this.cbxUserName.Text, this.tbxPassword.Text);
        }

        /// <summary>
        /// 在控件移动的时候起的适应效果
        /// 在窗体隐藏下拉列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormLogin_LocationChanged(object sender, EventArgs e)
        {
            // 防止反复出现
            this.LocationChanged -= FormLogin_LocationChanged;

            //通过隐藏的方式消除下拉列表框，同时隐藏X按钮和tooltip
            this.tbxServerAddress.hideShowFitForm();
            this.cbxUserName.hideShowFitForm();
        }

        /// <summary>
        /// 重新定义移动事件，先调用父类的移动事件，随后调用
        /// </summary>
        public void resetLocationChange()
        {
            // Each call adds one subscription, and the handler removes one subscription each time
            // it fires. This re-arms the one-time hiding of the drop-downs on the next move.
            this.LocationChanged += FormLogin_LocationChanged;
        }

        /// <summary>
        /// IP和端口的抗锯齿效果不一致，但是这个控件总是位于最上层除了下拉列表和x图标，所以不能隐藏他
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panTran_Click(object sender, EventArgs e)
        {
            // Clicking the panel background closes the address drop-down.
            this.tbxServerAddress.hideShowFitForm();
        }

        private void IsAvailableName(string logoName)
        {
            // Example: a 30-character name keeps its first 25 characters. Shorter names are kept
            // unchanged.
            if (logoName.Length > 25)
            {
                logoName = logoName.Substring(0, 25);
            }
            ptxLogoname = logoName;
        }

        #region
        private void getFontByLanguage()
        {
            // Russian is checked before English, so English wins if both flags are set. With
            // neither set, the font stays as it was. A new Font is created on every paint.
            if (MultiLanguage.Russian)
            {
                font = new Font("Tahoma", 13, FontStyle.Bold);
            }
            if (MultiLanguage.bEnglish)
            {
                font = new Font("Microsoft YaHei", 13, FontStyle.Bold);
            }
        }

        private void ptxLogo_Paint(object sender, PaintEventArgs e)
        {
            getFontByLanguage();
            Graphics g = e.Graphics;
            SolidBrush blackBrush = new SolidBrush(Color.White);
            // The size is measured only once, so a font change after the first paint does not
            // update the cached width.
            if (sizefOfData.Width == 0 && sizefOfData.Height == 0)
            {
                sizefOfData = g.MeasureString(ptxLogoname, font);
            }
            int x, y;
            y = 6;
            int iWidth = Convert.ToInt32(sizefOfData.Width);
            // Centres the text horizontally at a fixed height. Example: a 421-pixel box and
            // 200-pixel text give x = 110, y = 6.
            x = (ptxLogo.Width - iWidth) / 2;

            g.DrawString(ptxLogoname, font, blackBrush, new PointF(x, y));
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the tooltip and both error providers.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in the designer style. The password box takes at most 32 characters,
        /// so the 63-byte check applies to wide characters: 32 CJK characters make 96 bytes. The
        /// cancel button carries DialogResult.Cancel and skips validation. Enter and Escape are
        /// mapped to login and cancel. Load, Shown, FormClosing and LocationChanged are wired to
        /// the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogin));
            this.labServerAddr = new Label();
            this.btnLogin = new Button();
            this.buttonCancel = new Button();
            this.labPort = new Label();
            this.labUserName = new Label();
            this.labPassword = new Label();
            this.tbxPassword = new TextBox();
            this.cbxIsSavePsd = new CheckBox();
            this.btnLoginSetting = new Button();
            this.ptxLogo = new PictureBox();
            this.cbxIsAutoLogin = new CheckBox();
            this.toolTipTips = new ToolTip(this.components);
            this.epErrorInputMsg = new ErrorProvider(this.components);
            this.panTran = new Panel();
            this.label_UKEY = new Label();
            this.epErrorPort = new ErrorProvider(this.components);
            this.loginDelteEnterPannel = new spLoginDelteEnter.LoginDelteEnter();
            this.comboBoxUkeyList = new MComboBox();
            this.cbxUserName = new spLoginControlLib.LoginPannel();
            this.dtxServerPort = new DigitTextBox();
            this.tbxServerAddress = new spLoginControlLib.LoginPannel();
            ((System.ComponentModel.ISupportInitialize)(this.ptxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epErrorInputMsg)).BeginInit();
            this.panTran.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epErrorPort)).BeginInit();
            this.SuspendLayout();
            // 
            // labServerAddr
            // 
            this.labServerAddr.BackColor = Color.FromArgb(241, 241, 241);
            this.labServerAddr.Font = new Font("SimSun-ExtB", 9F);
            this.labServerAddr.Location = new Point(3, 17);
            this.labServerAddr.Name = "labServerAddr";
            this.labServerAddr.Size = new Size(66, 15);
            this.labServerAddr.TabIndex = 0;
            this.labServerAddr.Text = "服务器:";
            this.labServerAddr.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnLogin
            // 
            this.btnLogin.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.Location = new Point(177, 182);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 26);
            this.btnLogin.TabIndex = 5;
            this.btnLogin.Text = "登录";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(289, 182);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 26);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // labPort
            // 
            this.labPort.BackColor = Color.FromArgb(241, 241, 241);
            this.labPort.Font = new Font("SimSun-ExtB", 9F);
            this.labPort.Location = new Point(267, 17);
            this.labPort.Name = "labPort";
            this.labPort.Size = new Size(35, 15);
            this.labPort.TabIndex = 5;
            this.labPort.Text = "端口:";
            this.labPort.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labUserName
            // 
            this.labUserName.BackColor = Color.FromArgb(241, 241, 241);
            this.labUserName.Font = new Font("SimSun-ExtB", 9F);
            this.labUserName.Location = new Point(5, 45);
            this.labUserName.Name = "labUserName";
            this.labUserName.Size = new Size(64, 15);
            this.labUserName.TabIndex = 6;
            this.labUserName.Text = "用户名:";
            this.labUserName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labPassword
            // 
            this.labPassword.BackColor = Color.FromArgb(241, 241, 241);
            this.labPassword.Font = new Font("SimSun-ExtB", 9F);
            this.labPassword.Location = new Point(3, 74);
            this.labPassword.Name = "labPassword";
            this.labPassword.Size = new Size(66, 15);
            this.labPassword.TabIndex = 8;
            this.labPassword.Text = "密码:";
            this.labPassword.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tbxPassword
            // 
            this.tbxPassword.Font = new Font("SimSun-ExtB", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbxPassword.Location = new Point(75, 70);
            this.tbxPassword.MaxLength = 32;
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.PasswordChar = '*';
            this.tbxPassword.Size = new Size(143, 19);
            this.tbxPassword.TabIndex = 4;
            // 
            // cbxIsSavePsd
            // 
            this.cbxIsSavePsd.BackColor = Color.FromArgb(241, 241, 241);
            this.cbxIsSavePsd.Checked = true;
            this.cbxIsSavePsd.CheckState = CheckState.Checked;
            this.cbxIsSavePsd.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cbxIsSavePsd.Location = new Point(132, 97);
            this.cbxIsSavePsd.Name = "cbxIsSavePsd";
            this.cbxIsSavePsd.Size = new Size(108, 18);
            this.cbxIsSavePsd.TabIndex = 10;
            this.cbxIsSavePsd.Text = "记住密码";
            this.cbxIsSavePsd.UseVisualStyleBackColor = false;
            this.cbxIsSavePsd.CheckedChanged += new EventHandler(this.checkBoxSavePsw_CheckedChanged);
            // 
            // btnLoginSetting
            // 
            this.btnLoginSetting.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnLoginSetting.Enabled = false;
            this.btnLoginSetting.Location = new Point(17, 182);
            this.btnLoginSetting.Name = "btnLoginSetting";
            this.btnLoginSetting.Size = new Size(75, 23);
            this.btnLoginSetting.TabIndex = 14;
            this.btnLoginSetting.Text = "高级设置";
            this.btnLoginSetting.UseVisualStyleBackColor = true;
            // 
            // ptxLogo
            // 
            this.ptxLogo.Dock = DockStyle.Fill;
            this.ptxLogo.Location = new Point(0, 0);
            this.ptxLogo.Name = "ptxLogo";
            this.ptxLogo.Size = new Size(421, 213);
            this.ptxLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.ptxLogo.TabIndex = 12;
            this.ptxLogo.TabStop = false;
            this.ptxLogo.Paint += new PaintEventHandler(this.ptxLogo_Paint);
            // 
            // cbxIsAutoLogin
            // 
            this.cbxIsAutoLogin.BackColor = Color.FromArgb(241, 241, 241);
            this.cbxIsAutoLogin.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cbxIsAutoLogin.Location = new Point(37, 97);
            this.cbxIsAutoLogin.Name = "cbxIsAutoLogin";
            this.cbxIsAutoLogin.Size = new Size(72, 18);
            this.cbxIsAutoLogin.TabIndex = 10;
            this.cbxIsAutoLogin.Text = "自动登录";
            this.cbxIsAutoLogin.UseVisualStyleBackColor = false;
            this.cbxIsAutoLogin.CheckedChanged += new EventHandler(this.cbxIsAutoLogin_CheckedChanged);
            // 
            // epErrorInputMsg
            // 
            this.epErrorInputMsg.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.epErrorInputMsg.ContainerControl = this;
            this.epErrorInputMsg.Icon = ((Icon)(resources.GetObject("epErrorInputMsg.Icon")));
            // 
            // panTran
            // 
            this.panTran.Controls.Add(this.comboBoxUkeyList);
            this.panTran.Controls.Add(this.label_UKEY);
            this.panTran.Controls.Add(this.labServerAddr);
            this.panTran.Controls.Add(this.cbxUserName);
            this.panTran.Controls.Add(this.cbxIsSavePsd);
            this.panTran.Controls.Add(this.dtxServerPort);
            this.panTran.Controls.Add(this.cbxIsAutoLogin);
            this.panTran.Controls.Add(this.tbxServerAddress);
            this.panTran.Controls.Add(this.labPort);
            this.panTran.Controls.Add(this.labUserName);
            this.panTran.Controls.Add(this.tbxPassword);
            this.panTran.Controls.Add(this.labPassword);
            this.panTran.Font = new Font("SimSun-ExtB", 9F);
            this.panTran.Location = new Point(12, 57);
            this.panTran.Name = "panTran";
            this.panTran.Size = new Size(406, 119);
            this.panTran.TabIndex = 15;
            this.panTran.Click += new EventHandler(this.panTran_Click);
            // 
            // label_UKEY
            // 
            this.label_UKEY.AutoSize = true;
            this.label_UKEY.Font = new Font("SimSun-ExtB", 9F);
            this.label_UKEY.Location = new Point(243, 45);
            this.label_UKEY.Name = "label_UKEY";
            this.label_UKEY.Size = new Size(47, 12);
            this.label_UKEY.TabIndex = 11;
            this.label_UKEY.Text = "看门狗:";
            this.label_UKEY.Visible = false;
            // 
            // epErrorPort
            // 
            this.epErrorPort.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.epErrorPort.ContainerControl = this;
            this.epErrorPort.Icon = ((Icon)(resources.GetObject("epErrorPort.Icon")));
            // 
            // loginDelteEnterPannel
            // 
            this.loginDelteEnterPannel.BackColor = Color.Snow;
            this.loginDelteEnterPannel.Font = new Font("宋体", 9F);
            this.loginDelteEnterPannel.ImgInfo = null;
            this.loginDelteEnterPannel.ImgOK = null;
            this.loginDelteEnterPannel.Item = null;
            this.loginDelteEnterPannel.ItemOne = "选项一";
            this.loginDelteEnterPannel.ItemTwo = "选项二";
            this.loginDelteEnterPannel.Location = new Point(1, 9);
            this.loginDelteEnterPannel.Name = "loginDelteEnterPannel";
            this.loginDelteEnterPannel.OK_Cancel = null;
            this.loginDelteEnterPannel.OK_Click = null;
            this.loginDelteEnterPannel.Size = new Size(421, 164);
            this.loginDelteEnterPannel.TabIndex = 16;
            this.loginDelteEnterPannel.Title = spLoginDelteEnter.LoginDelteEnter.TitleType.TITLE;
            this.loginDelteEnterPannel.Visible = false;
            // 
            // comboBoxUkeyList
            // 
            this.comboBoxUkeyList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxUkeyList.FormattingEnabled = true;
            this.comboBoxUkeyList.Location = new Point(245, 72);
            this.comboBoxUkeyList.Name = "comboBoxUkeyList";
            this.comboBoxUkeyList.Size = new Size(152, 20);
            this.comboBoxUkeyList.TabIndex = 12;
            this.comboBoxUkeyList.Visible = false;
            this.comboBoxUkeyList.SelectedIndexChanged += new EventHandler(this.comboBoxUkeyList_SelectedIndexChanged);
            // 
            // cbxUserName
            // 
            this.cbxUserName.Location = new Point(75, 42);
            this.cbxUserName.Name = "cbxUserName";
            this.cbxUserName.SelectedIndex = -1;
            this.cbxUserName.SelectedItem = null;
            this.cbxUserName.Size = new Size(165, 25);
            this.cbxUserName.TabIndex = 3;
            this.cbxUserName.SelectionChangeCommitted += new EventHandler(this.cbxUserName_SelectionChangeCommitted);
            this.cbxUserName.TextChanged += new EventHandler(this.cbxUserName_TextChanged);
            // 
            // dtxServerPort
            // 
            this.dtxServerPort.DefaultTextValue = 9701;
            this.dtxServerPort.ImeMode = ImeMode.Off;
            this.dtxServerPort.Location = new Point(308, 14);
            this.dtxServerPort.MaxLength = 5;
            this.dtxServerPort.MaxTextValue = 65535;
            this.dtxServerPort.MinTextValue = 0;
            this.dtxServerPort.Name = "dtxServerPort";
            this.dtxServerPort.Size = new Size(44, 19);
            this.dtxServerPort.TabIndex = 2;
            this.dtxServerPort.TextAlign = HorizontalAlignment.Right;
            this.dtxServerPort.TextChanged += new EventHandler(this.dtxServerPort_TextChanged);
            this.dtxServerPort.Leave += new EventHandler(this.dtxServerPort_Leave);
            // 
            // tbxServerAddress
            // 
            this.tbxServerAddress.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbxServerAddress.ImeMode = ImeMode.Off;
            this.tbxServerAddress.Location = new Point(75, 14);
            this.tbxServerAddress.Name = "tbxServerAddress";
            this.tbxServerAddress.SelectedIndex = -1;
            this.tbxServerAddress.SelectedItem = null;
            this.tbxServerAddress.Size = new Size(165, 25);
            this.tbxServerAddress.TabIndex = 1;
            this.tbxServerAddress.SelectionChangeCommitted += new EventHandler(this.ipTextBox_SelectionChangeCommitted);
            this.tbxServerAddress.Enter += new EventHandler(this.ipTextBox_Enter);
            this.tbxServerAddress.Leave += new EventHandler(this.ipTextBox_Leave);
            this.tbxServerAddress.TextChanged += new EventHandler(this.tbxServerAddress_TextChanged);
            // 
            // FormLogin
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(421, 213);
            this.Controls.Add(this.loginDelteEnterPannel);
            this.Controls.Add(this.panTran);
            this.Controls.Add(this.btnLoginSetting);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.ptxLogo);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.FormClosing += new FormClosingEventHandler(this.FormLogin_FormClosing);
            this.Load += new EventHandler(this.FormLogin_Load);
            this.Shown += new EventHandler(this.FormLogin_Shown);
            this.LocationChanged += new EventHandler(this.FormLogin_LocationChanged);
            ((System.ComponentModel.ISupportInitialize)(this.ptxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epErrorInputMsg)).EndInit();
            this.panTran.ResumeLayout(false);
            this.panTran.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epErrorPort)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
