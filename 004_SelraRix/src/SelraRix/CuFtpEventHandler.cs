/*
 * Turns callbacks from a native FTP SDK (session open and close, command results, transfer close
 * and progress) into calls on the UI thread. Each public entry point runs on the caller's thread.
 * It copies whatever pParam or data points at into managed values, creates its cached private
 * delegate the first time, and posts it with mainForm.BeginInvoke. The proc methods then run on
 * the UI thread and forward to cuToInterface and eventLog. All but session close first drop the
 * event when garnemexSession.DefaultSession is null. Small value classes for clock times and image
 * geometry follow the handler.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using static SelraRix.Event;
using spPlugInterrelate_Cmd;

namespace SelraRix
{
    /// <summary>
    /// Holds one GlobalParam and three public callback delegates. Because the delegates are kept in
    /// fields, they stay reachable for as long as the handler itself is.
    /// </summary>
    public class CuFtpEventHandler
    {
        /// <summary>
        /// Public shapes of the native callbacks. pUserData is never read here; it is only passed
        /// through to cuToInterface.
        /// </summary>
        public delegate void GARNEMEX_FTP_OnTransferEvent(IntPtr hTransfer, Int32 eventCode, IntPtr pParam, IntPtr pUserData);
        public delegate void GARNEMEX_FTP_OnEvent(IntPtr hSession, Int32 eventCode, IntPtr pParam);
        public delegate void GARNEMEX_FTP_OnCmd(IntPtr hSession, Int32 method, Int32 result, IntPtr data, Int32 dataCnt, IntPtr pUserData);

        /// <summary>
        /// Private delegate types used only as BeginInvoke targets. Their parameters carry values
        /// that were already marshalled.
        /// </summary>
        private delegate void OnCmdFailed(IntPtr session, Int32 method, Int32 result, IntPtr pUserData);
        private delegate void OnFtpMkdir(IntPtr session, Int32 method, Int32 result);
        private delegate void OnGetEventCommon(IntPtr hSession, GARNEMEX_Event_Common eventCommon);
        private delegate void OnGetRecordFilter(IntPtr session, GARNEMEX_FTP_RecordFileInfo[] fileInfos, Int32 result, IntPtr pUserData);
        private delegate void OnTransferProgress(IntPtr hTransfer, Int32 receivedKb, Int32 totalKb, IntPtr pUserData);

        /// <summary>
        /// Assigned once in the constructor. Every proc method reads the session, cuToInterface,
        /// eventLog and mainForm through it.
        /// </summary>
        private GlobalParam m_globalParam;

        #region close transfer
        /// <summary>
        /// Both transfer delegates are created on the first matching event and reused for later
        /// ones.
        /// </summary>
        private OnGetEventCommon deleOnTransferClose;
        private OnTransferProgress deleOnTransferProgress;

        public GARNEMEX_FTP_OnTransferEvent ftp_OnTransferEvent;

        /// <summary>
        /// Runs on the UI thread. E_SRV_NO_READY only shows a localized message about another
        /// client uploading the same firmware, and does not call onFtpTransferCloseFailed. Any
        /// other error calls onFtpTransferCloseFailed with no message. S_OK reports success to both
        /// the UI and the event log.
        /// </summary>
        private void procOnTransferClose(IntPtr hTransfer, GARNEMEX_Event_Common eventCommon)
        {
            // With no default session the whole event is dropped, including the onTransferClose
            // log entry at the end.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return ;
            }

            if (eventCommon.errorCode != Error.S_OK)
            {
                if (Error.E_SRV_NO_READY == eventCommon.errorCode)
                {
                    string strMsg = " " + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "失败");
                    
                    strMsg += "\n" + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "当前有其他客户正在正在上传此固件，请稍后重试！");

                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strMsg), CuToInterface.SHOW_MSG_TYPE.SHOW);
                }
                else
                {
                    m_globalParam.cuToInterface.onFtpTransferCloseFailed(hTransfer);
                }
            }
            else
            {
                m_globalParam.cuToInterface.onFtpTransferCloseSuccess(hTransfer);

                m_globalParam.eventLog.onTransferSuccess(hTransfer);
            }

            // Logged for every outcome that gets past the session check, after the success entry
            // when there is one.
            m_globalParam.eventLog.onTransferClose(hTransfer);
        }

        /// <summary>
        /// Runs on the UI thread and passes the two KB counts through unchanged, or does nothing
        /// when no default session exists.
        /// </summary>
        private void procOnTransferProgress(IntPtr hTransfer, int receivedKb, int totalKb, IntPtr pUserData)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_globalParam.cuToInterface.onFtpTransferProgress(hTransfer, receivedKb, totalKb, pUserData);
        }

        /// <summary>
        /// Called on the SDK's thread. Only close and progress are handled, and any other transfer
        /// event code is ignored.
        /// </summary>
        private void FTP_OnTransferEvent(IntPtr hTransfer, Int32 eventCode, IntPtr pParam, IntPtr pUserData)
        {
            switch ((spPlugInterrelate_Cmd.TransferEvent)eventCode)
            {
                case spPlugInterrelate_Cmd.TransferEvent.EVENT_TF_CLOSE:
                    {
                        // The structure is copied into a managed value here, so the posted call
                        // carries the copy rather than pParam itself.
                        GARNEMEX_Event_Common eventCommon = (GARNEMEX_Event_Common)Marshal.PtrToStructure(pParam, typeof(GARNEMEX_Event_Common));

                        if (deleOnTransferClose == null)
                        {
                            deleOnTransferClose = new OnGetEventCommon(this.procOnTransferClose);
                        }
                        // BeginInvoke queues the call and returns at once, so the SDK callback
                        // does not wait for the UI work.
                        m_globalParam.mainForm.BeginInvoke(deleOnTransferClose, hTransfer, eventCommon);
                    }
                    break;

                case spPlugInterrelate_Cmd.TransferEvent.EVENT_TF_PROGRESS:
                    {
                        //progress
                        IntPtr progPtr = pParam;
                        // The progress payload is read as two consecutive Int32 values, received
                        // then total. For example, 512 followed by 2048 gives receivedKb 512 and
                        // totalKb 2048, the second read taking place 4 bytes past pParam.
                        int receivedKb = Marshal.ReadInt32(progPtr);
                        progPtr += Marshal.SizeOf(typeof(Int32));
                        int totalKb = Marshal.ReadInt32(progPtr);

                        if (deleOnTransferProgress == null)
                        {
                            deleOnTransferProgress = new OnTransferProgress(this.procOnTransferProgress);
                        }

                        if (m_globalParam.mainForm != null)
                        {
                            // Any exception from BeginInvoke, such as one raised when the form has
                            // no window handle, is swallowed, so that progress update is simply
                            // lost.
                            try
                            {
                                m_globalParam.mainForm.BeginInvoke(deleOnTransferProgress, hTransfer, receivedKb, totalKb, pUserData);

                            }
                            catch { }

                        }

                    }
                    break;
            }
        }

        #endregion

        #region session open / close
        public GARNEMEX_FTP_OnEvent ftp_OnEvent;

        private OnGetEventCommon deleOnSessionOpen;
        private OnGetEventCommon deleOnSessionClose;

        /// <summary>
        /// Builds the three public callback delegates. They exist only after construction, so the
        /// handler must be created before any of them is given to the native layer.
        /// </summary>
        public CuFtpEventHandler(GlobalParam global)
        {
            m_globalParam = global;
          
            ftp_OnEvent = new GARNEMEX_FTP_OnEvent(this.FTP_OnEvent);
            ftp_OnCmd = new GARNEMEX_FTP_OnCmd(this.FTP_OnCommand);
            ftp_OnTransferEvent = new GARNEMEX_FTP_OnTransferEvent(this.FTP_OnTransferEvent);

       
           
        }

        /// <summary>
        /// On failure shows the localized connect-failed text, then reports login failure to the UI
        /// and the log. On S_OK it reports a successful login to both.
        /// </summary>
        private void procOnSessionOpen(IntPtr hFtpSession, GARNEMEX_Event_Common eventCommon)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (eventCommon.errorCode != Error.S_OK)
            {
                string strMsgStyle = MultiLanguage.ConvertDynamicString("RESULT_E_CONNECTFAILED");
                
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strMsgStyle), CuToInterface.SHOW_MSG_TYPE.SHOW);
                
                m_globalParam.cuToInterface.onFtpLoginFailed(hFtpSession);

                m_globalParam.eventLog.onLoginCmsFtpFailed(hFtpSession);
            }
            else
            {
                m_globalParam.cuToInterface.onFtpLoginOk(hFtpSession);

                m_globalParam.eventLog.onLoginCmsFtpSuccess(hFtpSession);
            }
        }

        /// <summary>
        /// Unlike the other proc methods it has no DefaultSession check, so logout is reported even
        /// after the session has been cleared.
        /// </summary>
        private void procOnSessionClose(IntPtr ftpSession, GARNEMEX_Event_Common eventCommon)
        {
            m_globalParam.cuToInterface.onFtpLogout(ftpSession);

            m_globalParam.eventLog.onLogoutCmsFtp(ftpSession);
            
        }

        private void FTP_OnEvent(IntPtr hSession, Int32 eventCode, IntPtr pParam)
        {
            // pParam is dereferenced for every event code, so every session event is expected to
            // carry a GARNEMEX_Event_Common.
            GARNEMEX_Event_Common eventCommon = (GARNEMEX_Event_Common)Marshal.PtrToStructure(pParam, typeof(GARNEMEX_Event_Common));
            // Every session event, whatever its code, goes first to mainForm.OnFtpEvent directly
            // on the calling thread, through GlobalParam.GetInstance() rather than m_globalParam.
            GlobalParam m_global = GlobalParam.GetInstance();

            if (m_global != null && m_global.mainForm != null)
            {
                // The raw event code and error code are cast to their enum types with no range
                // check, so unknown numbers pass on as unnamed enum values.
                m_global.mainForm.OnFtpEvent(hSession,(spPlugInterrelate_Cmd.DialogEventType)eventCode,(spPlugInterrelate_Cmd.ResultValue)eventCommon.errorCode);
            }

            switch (eventCode)
            {
                // Only open and close are posted to the UI thread. Other codes stop after the
                // OnFtpEvent call above.
                case (int)spPlugInterrelate_Cmd.DialogEventType.DIALOG_EVENT_OPEN:
                    if (deleOnSessionOpen == null)
                    {
                        deleOnSessionOpen = new OnGetEventCommon(this.procOnSessionOpen);
                    }
                    if (m_globalParam.mainForm != null)
                        m_globalParam.mainForm.BeginInvoke(deleOnSessionOpen, hSession, eventCommon);
                    break;

                case (int)spPlugInterrelate_Cmd.DialogEventType.DIALOG_EVENT_CLOSE:
                    if (deleOnSessionClose == null)
                    {
                        deleOnSessionClose = new OnGetEventCommon(this.procOnSessionClose);
                    }

                    if (m_globalParam.mainForm != null)
                        m_globalParam.mainForm.BeginInvoke(deleOnSessionClose, hSession, eventCommon);

                    break;

                default:
                    break;
            }

        }
        #endregion

        #region cmd
        /// <summary>
        /// Entry point for command results. MKD goes one way, S_OK and S_TRUE another, and every
        /// other result code is treated as a failure.
        /// </summary>
        public GARNEMEX_FTP_OnCmd ftp_OnCmd;

        private OnGetRecordFilter deleOnGetRecFilter;
        private OnCmdFailed deleOnCmdFailed;
        private OnFtpMkdir deleOnFtpMkdir;

        /// <summary>
        /// Receives the fully copied array plus the success code, either S_OK or S_TRUE, and hands
        /// both to the UI with pUserData.
        /// </summary>
        private void procOnGetRecFilter(IntPtr session, GARNEMEX_FTP_RecordFileInfo[] infos, int result, IntPtr pUserData)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.cuToInterface.onFtpGetRecordFile(session, infos, result, pUserData);

            return;
        }

        /// <summary>
        /// Builds a message made of the method name and the localized word for failed. E_INVALID
        /// adds a hint that too many entries matched and the query range should be narrowed. For a
        /// record-file query it also calls onFtpGetRecordFileFailed, after the message box.
        /// </summary>
        private void procOnCmdFailed(IntPtr session, int method, int result, IntPtr pUserData)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            string strMethod = BVSDKAdapter.ConvertFtpMethod2String(method);

            String strMsgStyle = strMethod + " " + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "失败");
            if (Error.E_INVALID == result)
            {
                strMsgStyle += "\n " + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "由于查询到的条目太多无法显示，请缩小查询范围");
            }
            m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strMsgStyle), CuToInterface.SHOW_MSG_TYPE.SHOW);
            
            // Only CMD_GET_DIR_RECORD_FILE has a failure callback. Other methods show the message
            // box only.
            switch ((spPlugInterrelate_Cmd.FtpMethod)method)
            {
                case spPlugInterrelate_Cmd.FtpMethod.CMD_GET_DIR_RECORD_FILE:
                    m_globalParam.cuToInterface.onFtpGetRecordFileFailed(session, pUserData);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Only a successful MKD reaches the UI. A failed one returns silently, with no message box
        /// and no log entry.
        /// </summary>
        private void procOnFtpMkdir(IntPtr session, int method, int result)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (Error.S_OK != result)//创建远程文件夹失败
            {
                return;
            }

            m_globalParam.cuToInterface.onFtpMkdir(session,method);
        }

        private void FTP_OnCommand(IntPtr hSession, Int32 method, Int32 result, IntPtr data, Int32 dataCnt, IntPtr pUserData)
        {
            

            // Remote folder creation (MKD) results are routed to procOnFtpMkdir before the result
            // switch, so neither path below sees them, whatever the result code.
            if (FtpMethod.GARNEMEX_FTP_METHOD_MKD == (spPlugInterrelate_Cmd.FtpMethod)method)
            {
                if (deleOnFtpMkdir == null)
                {
                    deleOnFtpMkdir = new OnFtpMkdir(this.procOnFtpMkdir);
                }

                m_globalParam.mainForm.BeginInvoke(deleOnFtpMkdir, hSession, method, result);
                
                return;
            }

            // S_OK and S_TRUE share one branch. Within it only CMD_GET_DIR_RECORD_FILE is
            // forwarded, and successes of any other method are ignored.
            switch (result)
            {
                case (int)Error.S_OK:
                case (int)Error.S_TRUE:
                    switch ((spPlugInterrelate_Cmd.FtpMethod)method)
                    {

                        case spPlugInterrelate_Cmd.FtpMethod.CMD_GET_DIR_RECORD_FILE:
                            {
                                if (deleOnGetRecFilter == null)
                                {
                                    deleOnGetRecFilter = new OnGetRecordFilter(this.procOnGetRecFilter);
                                }
                                // dataCnt entries are laid out back to back at data, each
                                // Marshal.SizeOf(GARNEMEX_FTP_RecordFileInfo) bytes apart; all are
                                // copied into managed memory before posting, so the native buffer
                                // is not touched on the UI thread. A dataCnt of zero yields an
                                // empty array that is still forwarded.
                                GARNEMEX_FTP_RecordFileInfo[] infos = new GARNEMEX_FTP_RecordFileInfo[dataCnt];

                                IntPtr curPtr = data;
                                // For example, with dataCnt 3 and a structure size N, the reads
                                // happen at data, data+N and data+2N.
                                for (int i = 0; i < dataCnt; i++)
                                {
                                    infos[i] = (GARNEMEX_FTP_RecordFileInfo)Marshal.PtrToStructure(curPtr, typeof(GARNEMEX_FTP_RecordFileInfo));
                                    curPtr += Marshal.SizeOf(typeof(GARNEMEX_FTP_RecordFileInfo));
                                }
                                m_globalParam.mainForm.BeginInvoke(deleOnGetRecFilter, hSession, infos, result, pUserData);
                            }
                            break;

                        default:
                            break;
                    }
                    break;

                // Every code other than S_OK and S_TRUE lands here, for every method except MKD.
                default:
                    {
                        if (deleOnCmdFailed == null)
                        {
                            deleOnCmdFailed = new OnCmdFailed(this.procOnCmdFailed);
                        }

                        m_globalParam.mainForm.BeginInvoke(deleOnCmdFailed, hSession, method, result, pUserData);
                    }
                    break;
            }

        }
        #endregion //cmd
    }

    /// <summary>
    /// Plain holder for a calendar date and time of day, with no validation of ranges.
    /// </summary>
    public class WallTime
    {
        public Int32 year;
        public Int32 month;
        public Int32 day;
        public Int32 hour;
        public Int32 minute;
        public Int32 sec;

        /// <summary>
        /// Stores the arguments as given, so month and day keep whatever numbering the caller uses.
        /// </summary>
        public WallTime(Int32 y, Int32 mon, Int32 d, Int32 h, Int32 min, Int32 s)
        {
            year = y;
            month = mon;
            day = d;
            hour = h;
            minute = min;
            sec = s;
        }
    }

    /// <summary>
    /// Begin and end times of day held as separate hour, minute and second fields. Nothing checks
    /// that the end comes after the begin.
    /// </summary>
    public class SliceTime
    {
        public Int32 hourBegin;
        public Int32 minuteBegin;
        public Int32 secBegin;
        public Int32 hourEnd;
        public Int32 minuteEnd;
        public Int32 secEnd;

        public SliceTime(Int32 hourBegin, Int32 minuteBegin, Int32 secBegin, Int32 hourEnd, Int32 minuteEnd, Int32 secEnd)
        {
            this.hourBegin = hourBegin;
            this.minuteBegin = minuteBegin;
            this.secBegin = secBegin;
            this.hourEnd = hourEnd;
            this.minuteEnd = minuteEnd;
            this.secEnd = secEnd;
        }

        /// <summary>
        /// Pads each part below 10 with a single leading zero and leaves larger parts as they are.
        /// For example, 9, 5 and 0 give "09:05:00".
        /// </summary>
        public string GetBeginTimeString()
        {
            string strTime = "";
            strTime += (hourBegin < 10 ? "0" : "") + hourBegin.ToString() + ":";
            strTime += (minuteBegin < 10 ? "0" : "") + minuteBegin.ToString() + ":";
            strTime += (secBegin < 10 ? "0" : "") + secBegin.ToString();

            return strTime;
        }

        /// <summary>
        /// Uses the same padding rule on the end fields. For example, 23, 59 and 59 give
        /// "23:59:59", and 7, 30 and 5 give "07:30:05".
        /// </summary>
        public string GetEndTimeString()
        {
            string strTime = "";
            strTime += (hourEnd < 10 ? "0" : "") + hourEnd.ToString() + ":";
            strTime += (minuteEnd < 10 ? "0" : "") + minuteEnd.ToString() + ":";
            strTime += (secEnd < 10 ? "0" : "") + secEnd.ToString();

            return strTime;
        }
    }

    /// <summary>
    /// Width and height stored as given, with no check for zero or negative values.
    /// </summary>
    public class ImageSize
    {
        public Int32 width;
        public Int32 height;

        public ImageSize(Int32 w, Int32 h)
        {
            width = w;
            height = h;
        }
    }

    /// <summary>
    /// Left and top coordinates of an image, stored as given.
    /// </summary>
    public class ImagePos
    {
        public Int32 left;
        public Int32 top;

        public ImagePos(Int32 l, Int32 t)
        {
            left = l;
            top = t;
        }
    }

    /// <summary>
    /// Pairs an index with a size and a position. The constructor stores the references it
    /// receives, so later changes to those objects show through this rectangle.
    /// </summary>
    public class ImageRect
    {
        public Int32 index;
        public ImageSize imageSize;
        public ImagePos imagePos;

        public ImageRect(Int32 index, ImageSize imageSize, ImagePos imagePos)
        {
            this.index = index;
            this.imageSize = imageSize;
            this.imagePos = imagePos;
        }
    }
}
