/*
 * Wraps the native SDK's FTP functions, reached through BVSDKAdapter, for logging in to an FTP
 * session, searching recorded files and logging out. Both login methods build a
 * GARNEMEX_FTP_ServerParam and register the shared CuFtpEventHandler's ftp_OnEvent and ftp_OnCmd
 * callbacks. The handle a login fills in is what searchRecordFile and logoutFtp take afterwards.
 * Transfer events are not handled here: GARNEMEX_FTP_OnTransferEvent and the OnTransferEvent
 * property both forward them to that same handler.
 */
using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public class CuFtp : IDisposable
    {
        /// <summary>
        /// Supplies the session and SDK handle used by loginFtp, logoutFtp and searchRecordFile;
        /// LoginFtp reads GlobalParam.GetInstance() instead.
        /// </summary>
        GlobalParam m_globalParam;
        /// <summary>
        /// The single handler instance whose callbacks are passed to the SDK at login and which
        /// receives forwarded transfer events.
        /// </summary>
        CuFtpEventHandler m_eventHandler;

        /// <summary>
        /// Assigned in the constructor to this object's own forwarding method, so one delegate
        /// instance stays referenced for the object's lifetime.
        /// </summary>
        public CFtpCallBacks.GARNEMEX_FTP_OnTransferEvent OnCFtpTransferEvent;
        public CFtpCallBacks.GARNEMEX_FTP_OnTransferEvent OnTransCFtpCallEvent
        {
            get
            {
                return OnCFtpTransferEvent;
            }
        }

        public CuFtp(GlobalParam global)
        {
            m_globalParam = global;
            m_eventHandler = new CuFtpEventHandler(m_globalParam);

            OnCFtpTransferEvent = GARNEMEX_FTP_OnTransferEvent;
        }

        /// <summary>
        /// Releases nothing; sessions opened by a login stay open until logoutFtp is called with
        /// their handle.
        /// </summary>
        public void Dispose()
        {
        }
        internal spPlugInterrelate_Cmd.ResultValue LoginFtp(ref IntPtr ftpSessionHandle, IntPtr sessionHandle,
            string ftpID, spPlugInterrelate_Entity.GARNEMEXPlugInformation plugInfo)
        {
            GlobalParam global = GlobalParam.GetInstance();
            // Fails early without calling the SDK when no main form exists, and reports a
            // disconnected result when the main session's OnLine flag is 0.
            if (global == null || global.mainForm == null)
            {
                return spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            if (global.mainForm.GarnemexSession.OnLine == 0)
            {
                return spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_DISCONNECTED;
            }

            GARNEMEX_FTP_ServerParam ftpParam = new GARNEMEX_FTP_ServerParam();

            // iSize carries the marshaled size of the struct, not its managed size.
            ftpParam.iSize = Marshal.SizeOf(typeof(GARNEMEX_FTP_ServerParam));
            ftpParam.hSession = global.mainForm.GarnemexSession.Handle;
            ftpParam.szID = ftpID;

            ftpParam.iTimeOut = 10 * 1000;

            // The SDK's numeric return is cast straight to ResultValue, so callers see the native
            // code instead of the bool that loginFtp gives.
            spPlugInterrelate_Cmd.ResultValue result =
                (spPlugInterrelate_Cmd.ResultValue)BVSDKAdapter.ManagedLayer_BVFtpLogin(global.garnemexSdkHandle, ref ftpSessionHandle, ref ftpParam,
                m_eventHandler.ftp_OnEvent, m_eventHandler.ftp_OnCmd);

            return result;
        }

        /// <summary>
        /// ftp连接请求
        /// </summary>
        /// <param name="targetId">登陆上级平台返回的标识,下级平台为ftp ID,适配器为pu ID</param>
        /// <param name="ftpHandle">ftp连接返回句柄</param>
        /// <returns>是否成功</returns>
        public bool loginFtp(string targetId, ref IntPtr ftpHandle )
        {
            // Without a default session there is no session handle to put in the request, so login
            // fails without reaching the SDK.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return false;
            }

            GARNEMEX_FTP_ServerParam ftpParam = new GARNEMEX_FTP_ServerParam();

            ftpParam.iSize = Marshal.SizeOf(typeof(GARNEMEX_FTP_ServerParam));
            ftpParam.hSession = m_globalParam.garnemexSession.DefaultSession.session;
            ftpParam.szID = targetId;

            ftpParam.iTimeOut = 10 * 1000;

            // Only the SDK's success test decides the result; the specific error code is
            // discarded.
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpLogin(m_globalParam.garnemexSdkHandle, ref ftpHandle, ref ftpParam,
                m_eventHandler.ftp_OnEvent, m_eventHandler.ftp_OnCmd)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ftp登出
        /// </summary>
        /// <param name="ftpHandle">登陆成功返回值</param>
        public void logoutFtp(IntPtr ftpHandle)
        {
            // The FTP handle itself is not checked; logout is skipped only when the SDK handle is
            // zero.
            if (m_globalParam.garnemexSdkHandle != IntPtr.Zero)
            {
                BVSDKAdapter.ManagedLayer_BVFtpLogout(m_globalParam.garnemexSdkHandle, ftpHandle);
            }
        }

        /// <summary>
        /// 查询录像文件
        /// </summary>
        public bool searchRecordFile(IntPtr ftpSession, DateTime beginTime, DateTime endTime,string puId, int iChannel, int type, IntPtr pUserData)
        {
            GARNEMEX_FTP_RecordFileFilter recFilter = new GARNEMEX_FTP_RecordFileFilter();

            // getMilliSec gives milliseconds since 1970-01-01 UTC, and multiplying by 1000 gives
            // microseconds: one second after the epoch becomes 1000 ms, then 1,000,000.
            recFilter.iTimeBegin = getMilliSec(beginTime) * 1000;
            recFilter.iTimeEnd = getMilliSec(endTime) * 1000;
            recFilter.szPUID = puId;
            recFilter.iChannelIndex = iChannel;
            recFilter.iFileType = type;

            // The filter is copied to unmanaged memory because the SDK takes it as a raw pointer.
            IntPtr pRecFilter = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_FTP_RecordFileFilter)));
            Marshal.StructureToPtr(recFilter, pRecFilter, true);

            try
            {
                if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpSearchRecordV2(m_globalParam.garnemexSdkHandle, ftpSession, pRecFilter, pUserData)))
                {
                    return true;
                }

                return false;
            }
            finally
            {
                // Runs even if the SDK call throws, freeing strings marshaled inside the struct
                // before the block itself is freed.
                Marshal.DestroyStructure(pRecFilter, typeof(GARNEMEX_FTP_RecordFileFilter));
                Marshal.FreeHGlobal(pRecFilter);
            }
        }

        long getMilliSec(DateTime time)
        {
            DateTime _BaseTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            TimeZone localZone = TimeZone.CurrentTimeZone;

            // Local times are converted to UTC before subtracting the epoch, so the same instant
            // gives the same count in any time zone.
            time = localZone.ToUniversalTime(time);

            long milisec = (long)(time - _BaseTime).TotalMilliseconds;
            
            return milisec;
        }

        #region 录像下载
        /// <summary>
        /// Carries the details of one transfer; ftpCMD holds a Cmd value as an int.
        /// </summary>
        public class FtpTransParam
        {
            public IntPtr ftpSession;
            public IntPtr transferHandle;
            public IntPtr pUserdata;
            public string id;
            public string remoteFileName;
            public string localFileName;
            public int ftpCMD;
            /// <summary>What the transfer does (ftpCMD).</summary>
            public enum Cmd { Download = 1, Upload = 2 }
            public int beforeResumeKb;
            public long totalFileSize;
        }

        public CuFtpEventHandler.GARNEMEX_FTP_OnTransferEvent OnTransferEvent
        {
            get
            {
                return m_eventHandler.ftp_OnTransferEvent;
            }
          
        }
        /// <summary>
        /// Passes all four arguments unchanged to the event handler's ftp_OnTransferEvent.
        /// </summary>
        public void GARNEMEX_FTP_OnTransferEvent(IntPtr hTransfer, Int32 eventCode, IntPtr pParam, IntPtr pUserData)
        {
            m_eventHandler.ftp_OnTransferEvent(hTransfer,  eventCode, pParam, pUserData);
        }
        #endregion

    }
}
