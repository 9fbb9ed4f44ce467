/*
 * Wraps one shared Ping for asynchronous reachability checks and reports each result through a
 * callback supplied by the caller, alongside static helpers that resolve a host name to its first
 * address and check IP text. SynAnalyzeServerAddress starts a ping, PingCompleted turns the
 * completion event into the callback call, and CancelPing aborts the pending ping.
 */
using System;
using System.Net;

namespace SelraRix
{
    public class IPHelper
    {
        /// <summary>
        /// There is one Ping per instance, so only one asynchronous send can be pending at a time;
        /// a second SendAsync while one is running throws, and the catch below reports that.
        /// </summary>
        private System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();

        public delegate void CallBackFunction(bool isSuccess, string msg);

        #region Ping related

        //  Description: Test when host can connect.
        protected void  PingCompleted(object sender, System.Net.NetworkInformation.PingCompletedEventArgs e)
        {
            // The callback travels as UserState, so each completion calls the callback that was
            // given with its own request.
            CallBackFunction callBack = (CallBackFunction)e.UserState;
            if (e.Cancelled)
            {
                callBack(false, "取消ping");
                return;
            }
            if (e.Reply == null)
            {
                callBack(false, "服务器不可达");
                return;
            }
            if (e.Reply.Status == System.Net.NetworkInformation.IPStatus.Success)
            {
                callBack(true, e.Reply.Address.ToString());
                return;
            }
            callBack(false, e.Reply.Status.ToString());
        }

        public void SynAnalyzeServerAddress(string serverString, int timeOut, CallBackFunction callBackFun)
        {
            // Removing the handler before adding it keeps exactly one handler attached however
            // often this is called; without the removal each call would add another handler and
            // the callback would fire repeatedly.
            ping.PingCompleted -=
              new System.Net.NetworkInformation.PingCompletedEventHandler(PingCompleted);
            ping.PingCompleted +=
              new System.Net.NetworkInformation.PingCompletedEventHandler(PingCompleted);            
            try
            {
                // Passing the callback as user state is what lets PingCompleted find it later;
                // timeOut is in milliseconds.
                ping.SendAsync(serverString, timeOut, callBackFun);
            }
            catch (Exception ex)
            {
                callBackFun(false, "服务器不可达.");
            }
        }

        //  Description: Try ip or dns name server.
        //  doMainName - ip address or domain
        //  ip- ip address will parsed
        public static bool TryAnalyzeDomainNameParse(string doMainName, ref string ip)
        {
            try
            {
                System.Net.IPHostEntry ipHost = System.Net.Dns.GetHostByName(doMainName);
                if (ipHost != null)
                {
                    // An empty AddressList throws here, and the catch then returns false.
                    ip = ipHost.AddressList[0].ToString();
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                return false;
            }
        }

        //  Description: Determine whether a string is IP format.
        public static bool IsIpFormat(string ipString)
        {
            string[] parts = ipString.Split('.');
            if (parts.Length != 4)
            {
                return false;
            }
            for (int i = 0; i < parts.Length; i++)
            {
                try
                {
                    int v = int.Parse(parts[i]);                    
                    if (v < 0 || v > 255)
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    return false;
                }                
            }
            return true;
        }
        public static bool IsValidateOfIPAddres(string ipAddr)
        {
            if (ipAddr == null || ipAddr.Length == 0)
            {
                return false;
            }
            try
            {
                // Unlike IsIpFormat, this accepts IPv6 text as well as IPv4.
                System.Net.IPAddress.Parse(ipAddr);
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }

        //  Description: Cancel ping server.
        public void CancelPing() 
        {
            // The pending ping then completes with Cancelled set, so PingCompleted still calls
            // that request's callback with false.
            ping.SendAsyncCancel();
        }
        #endregion
    }
}
