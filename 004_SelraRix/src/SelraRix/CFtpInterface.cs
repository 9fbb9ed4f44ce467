/*
 * Wraps the native SDK's FTP calls for one client: logging in to a target over the default
 * session, querying and ending that session, searching recorded files, starting uploads and
 * downloads, and closing transfers. On construction each instance adds itself to the shared
 * callbacks list held by the global parameters, and Finish or Dispose removes it. The SDK is given
 * the shared callbacks object's delegates. The handlers a caller passes are kept in this
 * instance's public delegate fields, one set per instance, and each call replaces the last.
 * Handles from successful calls are kept for the parameterless methods. Each bool method returns
 * false when the SDK handle is zero or the SDK reports failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public class CFtpInterface : IDisposable
    {
        // The session events a login listener gets, and the result of a file another client is uploading.
        public enum FtpEvent { FTP_OP_TYPE_LOGIN = BVSDKAdapter.GARNEMEX_EVENT_SESSION_OPEN, FTP_OP_TYPE_LOGOUT = BVSDKAdapter.GARNEMEX_EVENT_SESSION_CLOSE }
        /// <summary>
        /// Mirrors the SDK's BUSY result code, so an SDK result can be cast to this enum and
        /// compared directly.
        /// </summary>
        public enum FtpError { FTP_OP_RESULT_RESOURCE_BUSY = BVSDKAdapter.GARNEMEX_RESULT_E.BUSY }

        // Ftp
        public delegate void FTP_OnLoginEvent(IntPtr hSession, int eventCode, int iResult);
        public FTP_OnLoginEvent m_onLoginEvent;
        public delegate void FTP_OnSearchFileEvent(IntPtr session, GARNEMEX_FTP_RecordFileInfo[] infos, int result, IntPtr pUserData);
        public FTP_OnSearchFileEvent m_onSearchFileEvent;
        public delegate void FTP_OnTransferProgress(IntPtr hTransfer, uint receivedKb, uint totalKb, IntPtr pUserData);
        public FTP_OnTransferProgress m_onTransferProgress;
        public delegate void FTP_OnTransferClose(IntPtr hTransfer, int iResult, IntPtr pUserData);
        public FTP_OnTransferClose m_onTransferClose;

        public enum eFTP_Event
        {
            FTP_Event_Login = FtpEvent.FTP_OP_TYPE_LOGIN,
            FTP_Event_Logout = FtpEvent.FTP_OP_TYPE_LOGOUT,
        }

        /// <summary>The session events a login listener gets: logged in, closed.</summary>
        public enum FTP_EVENT_TYPE
        {
            FTP_EVENT_LOGIN = FtpEvent.FTP_OP_TYPE_LOGIN,
            FTP_EVENT_CLOSE = FtpEvent.FTP_OP_TYPE_LOGOUT,
        }

        /// <summary>Results of a login or a file search: done, and a batch with more to come.</summary>
        public enum RESULT
        {
            RESULT_E_SUCCESS = 0,
            RESULT_E_CLOSEBYPEER = 3,
        }

        /// <summary>
        /// Input to SearchFileFtp: puid must be non-null and non-empty, and beginTime and endTime
        /// become microseconds since the Unix epoch. iIndex becomes the channel index, type becomes
        /// the file type, and pUserData goes to the SDK unchanged.
        /// </summary>
        public struct SearchFileParam
        {
            public String puid;
            public int iIndex;
            public DateTime beginTime;
            public DateTime endTime;
            public int type;
            public IntPtr pUserData;
        };

        /// <summary>
        /// Input to both DownloadFileFtp and UploadFileFtp; ftpSession must be non-zero and both
        /// file names non-empty, and a null name throws when its Length is read.
        /// </summary>
        public struct FtpTransferFileParam
        {
            public IntPtr ftpSession;
            public String remoteFileName;
            public String localFileName;
            public IntPtr pUserData;
        };

        /// <summary>
        /// Shared state that supplies the SDK handle, the default session and the callbacks list
        /// this instance registers in.
        /// </summary>
        private GlobalParam m_globalParam;

        /// <summary>
        /// Set only by a successful LoginFtp and read by GetFtpSessionInfo and LogoutFtp; nothing
        /// in this class resets it, so after a logout it still holds the old handle.
        /// </summary>
        private IntPtr m_ftpSession;
        /// <summary>
        /// Handle of the most recent transfer started by DownloadFileFtp or UploadFileFtp; a second
        /// transfer overwrites it, and TransferClose() without an argument closes only that latest
        /// one.
        /// </summary>
        private IntPtr m_ftpTransfer;

        public CFtpInterface(GlobalParam globalParam)
        {
            m_globalParam = globalParam;

            // The reference comparison against every registered instance keeps the list free of
            // duplicates, so removal only ever has one entry to find.
            bool find = false;
            for (int i = 0; i < m_globalParam.m_ftpCallbacks.m_listFtpInterface.Count; ++i)
            {
                CFtpInterface item = m_globalParam.m_ftpCallbacks.m_listFtpInterface[i];
                if (this == item)
                {
                    find = true;
                    break;
                }
            }

            if (!find)
            {
                m_globalParam.m_ftpCallbacks.m_listFtpInterface.Add(this);
            }
        }

        /// <summary>
        /// Unregisters this instance from the shared callbacks list; Dispose does the same, and a
        /// second call finds no entry and does nothing.
        /// </summary>
        public void Finish()
        {
            for (int i = 0; i < m_globalParam.m_ftpCallbacks.m_listFtpInterface.Count; ++i)
            {
                if (this == m_globalParam.m_ftpCallbacks.m_listFtpInterface[i])
                {
                    m_globalParam.m_ftpCallbacks.m_listFtpInterface.Remove(this);
                }
            }
        }

        public void Dispose()
        {
            for (int i = 0; i < m_globalParam.m_ftpCallbacks.m_listFtpInterface.Count; ++i)
            {
                if (this == m_globalParam.m_ftpCallbacks.m_listFtpInterface[i])
                {
                    m_globalParam.m_ftpCallbacks.m_listFtpInterface.Remove(this);
                }
            }
        }

        public IntPtr GetFtpSession()
        {
            return m_ftpSession;
        }

        public IntPtr GetFtpTransfer()
        {
            return m_ftpTransfer;
        }

        /// <summary>
        /// Returns false when the SDK handle is zero or the SDK reports failure; otherwise the
        /// handle the SDK writes into ftpSession is also stored in m_ftpSession.
        /// </summary>
        public bool LoginFtp(String targetID, ref IntPtr ftpSession, int iTimeout, FTP_OnLoginEvent onLoginEvent)
        {
            if (IntPtr.Zero == m_globalParam.garnemexSdkHandle)
            {
                return false;
            }

            GARNEMEX_FTP_ServerParam param = new GARNEMEX_FTP_ServerParam();
            param.iSize = Marshal.SizeOf(typeof(GARNEMEX_FTP_ServerParam));
            // DefaultSession must be non-null here, otherwise reading its session throws.
            param.hSession = m_globalParam.garnemexSession.DefaultSession.session;
            param.szID = targetID;
            param.iTimeOut = iTimeout;

            // The handler is stored before the call and stays even if the login fails; the SDK
            // receives the shared callbacks' event and command delegates, not this one.
            m_onLoginEvent = onLoginEvent;
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpLogin(
                m_globalParam.garnemexSdkHandle,
                ref ftpSession,
                ref param,
                m_globalParam.m_ftpCallbacks._GARNEMEX_FTP_OnEvent,
                m_globalParam.m_ftpCallbacks._GARNEMEX_FTP_OnCommand)))
            {
                m_ftpSession = ftpSession;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Needs both the SDK handle and a session from an earlier successful LoginFtp; the SDK
        /// fills ftpSessionInfo in place.
        /// </summary>
        public bool GetFtpSessionInfo(ref GARNEMEX_FTP_SessionInfo ftpSessionInfo)
        {
            if ((IntPtr.Zero == m_globalParam.garnemexSdkHandle) || (IntPtr.Zero == m_ftpSession))
            {
                return false;
            }

            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpGetSessionInfo(m_globalParam.garnemexSdkHandle, m_ftpSession, ref ftpSessionInfo)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Call only after a successful LoginFtp: m_ftpSession is passed without a check and is not
        /// cleared afterwards.
        /// </summary>
        public bool LogoutFtp()
        {
            if (IntPtr.Zero == m_globalParam.garnemexSdkHandle)
            {
                return false;
            }

            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpLogout(
                m_globalParam.garnemexSdkHandle,
                m_ftpSession)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 查找设备管理服务器录像文件
        /// </summary>
        public bool SearchFileFtp(
            IntPtr ftpSession,
            SearchFileParam searchFileParam,
            FTP_OnSearchFileEvent onSearchFileEvent)
        {
            if (IntPtr.Zero == m_globalParam.garnemexSdkHandle)
            {
                return false;
            }

            // An empty puid returns false; a null one throws when its Length is read.
            if (0 == searchFileParam.puid.Length)
            {
                return false;
            }

            GARNEMEX_FTP_RecordFileFilter recordFileFilter = new GARNEMEX_FTP_RecordFileFilter();
            // GetMiliSec gives milliseconds since the Unix epoch in UTC, and the factor of 1000
            // turns them into microseconds; one second after the epoch gives 1000 ms and so
            // 1,000,000.
            recordFileFilter.iTimeBegin = GetMiliSec(searchFileParam.beginTime) * 1000;
            recordFileFilter.iTimeEnd = GetMiliSec(searchFileParam.endTime) * 1000;
            recordFileFilter.szPUID = searchFileParam.puid;
            recordFileFilter.iChannelIndex = searchFileParam.iIndex;
            recordFileFilter.iFileType = searchFileParam.type;

            // Stored before the call whether or not the search starts; the SDK call itself takes
            // only the session, the filter and pUserData.
            m_onSearchFileEvent = onSearchFileEvent;

            // The filter is marshaled into unmanaged memory that lives only for the SDK call. The
            // finally block frees its marshaled strings and then the block itself, so the native
            // side must not keep pFilter after returning.
            IntPtr pFilter = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_FTP_RecordFileFilter)));
            Marshal.StructureToPtr(recordFileFilter, pFilter, true);

            try
            {
                if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpSearchRecordV2(
                    m_globalParam.garnemexSdkHandle,
                    ftpSession,
                    pFilter,
                    searchFileParam.pUserData)))
                {
                    return true;
                }

                return false;
            }
            finally
            {
                Marshal.DestroyStructure(pFilter, typeof(GARNEMEX_FTP_RecordFileFilter));
                Marshal.FreeHGlobal(pFilter);
            }
        }

        /// <summary>
        /// Starts a transfer between remoteFileName and localFileName on the given session. Both
        /// names are passed as UTF-8 bytes, and the SDK gets the shared transfer-event delegate,
        /// while the two handlers passed here go into this instance's fields.
        /// </summary>
        public bool DownloadFileFtp(
            FtpTransferFileParam downloadFileParam,
            ref IntPtr transferSession,
            FTP_OnTransferProgress onDownloadProgress,
            FTP_OnTransferClose onDownloadClose)
        {
            if (IntPtr.Zero == m_globalParam.garnemexSdkHandle)
            {
                return false;
            }

            if ((IntPtr.Zero == downloadFileParam.ftpSession)
                || (0 == downloadFileParam.remoteFileName.Length)
                || (0 == downloadFileParam.localFileName.Length))
            {
                return false;
            }

            // Both handlers are required here, unlike login and search, which accept a null
            // handler.
            if ((null == onDownloadProgress) || (null == onDownloadClose))
            {
                return false;
            }

            // These replace the handlers of any earlier upload or download on this instance.
            m_onTransferProgress = onDownloadProgress;
            m_onTransferClose = onDownloadClose;

            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpDownloadV2(
                m_globalParam.garnemexSdkHandle, 
                ref transferSession,
                downloadFileParam.ftpSession,
                Encoding.UTF8.GetBytes(downloadFileParam.remoteFileName),
                Encoding.UTF8.GetBytes(downloadFileParam.localFileName),
                m_globalParam.m_ftpCallbacks._GARNEMEX_FTP_OnTransferEvent,
                downloadFileParam.pUserData)))
            {
                // Kept only on success, so a failed start leaves the previous transfer handle in
                // place.
                m_ftpTransfer = transferSession;
                return true;
            }

            return false;
        }


        /// <summary>
        /// Same checks and flow as DownloadFileFtp, but through the SDK upload call; it shares
        /// m_onTransferProgress, m_onTransferClose and m_ftpTransfer with downloads.
        /// </summary>
        public bool UploadFileFtp(
            FtpTransferFileParam uploadFileParam,
            ref IntPtr transferSession,
            FTP_OnTransferProgress onUploadProgress,
            FTP_OnTransferClose onUploadClose)
        {
            if (IntPtr.Zero == m_globalParam.garnemexSdkHandle)
            {
                return false;
            }

            if ((IntPtr.Zero == uploadFileParam.ftpSession)
                || (0 == uploadFileParam.remoteFileName.Length)
                || (0 == uploadFileParam.localFileName.Length))
            {
                return false;
            }

            if ((null == onUploadProgress) || (null == onUploadClose))
            {
                return false;
            }

            m_onTransferProgress = onUploadProgress;
            m_onTransferClose = onUploadClose;

            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpUploadV2(
                m_globalParam.garnemexSdkHandle,
                ref transferSession,
                uploadFileParam.ftpSession,
                Encoding.UTF8.GetBytes(uploadFileParam.remoteFileName),
                Encoding.UTF8.GetBytes(uploadFileParam.localFileName),
                m_globalParam.m_ftpCallbacks._GARNEMEX_FTP_OnTransferEvent,
                uploadFileParam.pUserData)))
            {
                m_ftpTransfer = transferSession;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Closes the transfer held in m_ftpTransfer and returns false if none was started; the
        /// handle is not cleared, so a second call passes the same handle again.
        /// </summary>
        public bool TransferClose()
        {
            if (IntPtr.Zero == m_globalParam.garnemexSdkHandle)
            {
                return false;
            }

            if (IntPtr.Zero == m_ftpTransfer)
            {
                return false;
            }

            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpTransClose(
                m_globalParam.garnemexSdkHandle, 
                m_ftpTransfer)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Closes a caller-supplied transfer handle, for when several transfers are open and
        /// m_ftpTransfer holds only the last one.
        /// </summary>
        public bool TransferClose(IntPtr ftpTransfer)
        {
            if (IntPtr.Zero == m_globalParam.garnemexSdkHandle)
            {
                return false;
            }

            if (IntPtr.Zero == ftpTransfer)
            {
                return false;
            }

            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpTransClose(
                m_globalParam.garnemexSdkHandle,
                ftpTransfer)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获取指定时间距1970年1月1日(UTC)的毫秒数
        /// </summary>
        /// <returns></returns>
        private Int64 GetMiliSec(DateTime time)
        {
            // The epoch is built with Unspecified kind, so the subtraction below compares raw
            // clock values; that is why time is first brought to UTC.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            TimeZone localZone = TimeZone.CurrentTimeZone;
            // A time of Utc kind comes back unchanged, while Local and Unspecified times are
            // treated as local; in a zone eight hours ahead of UTC, 08:00 local on the epoch day
            // becomes 00:00 UTC and yields 0.
            time = localZone.ToUniversalTime(time);

            TimeSpan tickTime = time - dt;
            // The cast drops fractional milliseconds; times before the epoch give negative values.
            return (Int64)tickTime.TotalMilliseconds;
        }
    }
}
