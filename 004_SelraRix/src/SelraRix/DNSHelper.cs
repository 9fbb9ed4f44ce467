using System;
using System.Net;

namespace SelraRix
{
    /// <summary>
    /// Each request carries its own callback in its state object, so a new request does not
    /// replace it for any lookup still pending.
    /// </summary>
    public class DNSHelper
    {
        protected class ResolveState
        {
             // hold the host address
            private string hostName;
            // IP address resolved by the GetHostEntry method in the callback.
            private IPHostEntry resolvedIPs;
            // Callback of the request that owns this state.
            public DNSCallBackFunction callBack;

            // Constructor.
            public ResolveState(string host)
            {
                hostName = host;
            }
            // Property to encapsulate IP addresses.
            public IPHostEntry IPs
            {
                get { return resolvedIPs; }
                set { resolvedIPs = value; }
            }
             // Property to encapsulate the host.
            public string host
            {
                 get { return hostName; }
                 set { hostName = value; }
            }            
        } 
        public delegate void DNSCallBackFunction(bool isSuccess,string msg);

        //  Description: Get the domain name resolution server. 
        protected static  void  GetHostEntryCallback(System.IAsyncResult ar){
            DNSCallBackFunction callBackFunction = ((DNSHelper.ResolveState)ar.AsyncState).callBack;
            //  The user cancelled the query
            if(!ar.IsCompleted){
                callBackFunction(false, "用户取消操作");
                return;
            }
            //  Retrieve the pending IPHostEntry records ,state is out paramter
            DNSHelper.ResolveState state = (DNSHelper.ResolveState)ar.AsyncState;
            if (state == null)
            {
                callBackFunction(false, "解析失败");
                return;
            }
            //  Resolve domain name failure.
            try{
                // EndGetHostEntry rethrows the lookup's failure here, for example an unknown host
                // name.
                state.IPs = System.Net.Dns.EndGetHostEntry(ar);
                if(state.IPs == null){
                    callBackFunction(false, "解析失败");
                    return;
                }
            }catch(Exception ex){ 
                callBackFunction(false,"无法识别");
                return;
            }
						
			IPAddress[] ips = state.IPs.AddressList;
			if (ips == null || ips.Length == 0)
			{
				callBackFunction(false, "解析失败，未找到对应IP");
				return;
			}
			else
			{
				// Reports the first address in list order that is not Teredo, whether IPv4 or
				// IPv6.
				foreach (IPAddress addr in state.IPs.AddressList)
				{
					//  Skip Ipv6 Teredo addresses
					if (!addr.IsIPv6Teredo)
					{
						callBackFunction(true, addr.ToString());
						return;
					}
				}

				//  The must be no ipv4 ,so return ipv6.
				if (ips[0].IsIPv6Teredo)
				{
					callBackFunction(false, "IPV6暂不支持");
				}          
            }
        }
        
        //  Description:Submit a query.
        public static  void DoGetHostEntryAsync(string hostname, DNSCallBackFunction fun)
        {  
            //  Create a state object for this request.  The state object is used to store the IP address resolved when the asynchronous GetHostEntry method returns.
            //  Prepare data
            DNSHelper.ResolveState state = new DNSHelper.ResolveState(hostname);
            state.callBack = fun;
            System.Net.Dns.BeginGetHostEntry(state.host, new System.AsyncCallback(GetHostEntryCallback), state);
        }

        //  Description: Determines if the target service can be connected
        public static void IsCanConnect(string ip, int port, ThreadParameter.degtCallBack fun)
        {
            ThreadParameter pt = new ThreadParameter(ip, port,fun);
            System.Threading.Thread  ed = new System.Threading.Thread(tmpConnect);
            ed.Priority = System.Threading.ThreadPriority.Lowest;
            ed.Start(pt);
        }

        //  Description:Test status of connect success. 
        private static void tmpConnect(object parm)
        {
            ThreadParameter pt = (ThreadParameter)parm;
            // An InterNetwork socket takes only IPv4 endpoints. A host name fails in
            // IPAddress.Parse and an IPv6 address fails in Connect, and both report false.
            System.Net.Sockets.Socket _client = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);			
            try
            {
                IPEndPoint ip = new IPEndPoint(IPAddress.Parse(pt.IP), pt.Port);
                _client.Connect(ip);
                System.Console.WriteLine("Connect success.");
                pt.IsConnected = true;
            }
            catch (System.Exception)
            {
                System.Console.WriteLine("unable to connect to server");
                pt.IsConnected = false; 
            }finally{
                try
                {
                    // The socket is closed on both paths, and close errors are ignored so the
                    // callback still runs.
                    _client.Close();

                }
                catch (Exception ex)
                {}
            }
            // Runs after the socket is closed, with the result set in try or catch.
            pt.CallBackFun.Invoke(pt.IsConnected);
        }

        /// <summary>
        ///  Description: Try resolve dns name, if failed , return false, else return ip adress.            
        /// </summary>
        /// <param name="doMainName"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool TryParse(string doMainName, ref string ip)
        {
            try
            {
                System.Net.IPHostEntry ipHost = System.Net.Dns.GetHostByName(doMainName);
                if (ipHost != null)
                {
                    ip = ipHost.AddressList[0].ToString();
                    return true;
                }
                return false;
            }
            catch (System.Exception exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Define a Parameter object.
        /// </summary>
        public class ThreadParameter
        {
            public delegate void degtCallBack(bool isCanConnect);
            private degtCallBack callBackFun;
            public ThreadParameter(string ip, int port,degtCallBack fun)
            {
                IP = ip;
                Port = port;
                IsConnected = false;
                callBackFun = fun;
            }
            public  string IP
            {
                get;
                set;
            }
            public int Port
            {
                get;
                set;
            }
    
            public bool IsConnected
            {
                get;
                set;
            }
            public degtCallBack CallBackFun
            {
                get 
                {
                    return callBackFun;
                }
                
            }
        }
    }
}
