using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// The FTP callbacks the SDK calls for every CFtpInterface (the programs' record search and
    /// download): each event goes, on the main form's thread, to the interface that owns the FTP
    /// session or transfer. It uses CuFtpEventHandler's callback types, so the same SDK functions
    /// take both.
    /// </summary>
    public class CFtpCallBacks : CuFtpEventHandler
    {
        public List<CFtpInterface> m_listFtpInterface = new List<CFtpInterface>();

        public GARNEMEX_FTP_OnEvent _GARNEMEX_FTP_OnEvent;
        public GARNEMEX_FTP_OnCmd _GARNEMEX_FTP_OnCommand;
        public GARNEMEX_FTP_OnTransferEvent _GARNEMEX_FTP_OnTransferEvent;

        private GlobalParam m_global;

        public CFtpCallBacks(GlobalParam global)
            : base(global)
        {
            m_global = global;
            // Kept in fields: the SDK holds these pointers for as long as the sessions live.
            _GARNEMEX_FTP_OnEvent = new GARNEMEX_FTP_OnEvent(OnFtpEvent);
            _GARNEMEX_FTP_OnCommand = new GARNEMEX_FTP_OnCmd(OnFtpCommand);
            _GARNEMEX_FTP_OnTransferEvent = new GARNEMEX_FTP_OnTransferEvent(OnFtpTransferEvent);
        }

        private CFtpInterface find(Predicate<CFtpInterface> match)
        {
            lock (m_listFtpInterface)
            {
                return m_listFtpInterface.Find(match);
            }
        }

        private void post(Delegate handler, params object[] args)
        {
            if (handler == null || m_global.mainForm == null || !m_global.mainForm.IsHandleCreated)
            {
                return;
            }
            try
            {
                m_global.mainForm.BeginInvoke(handler, args);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Session events (login, close) with the result in a GARNEMEX_Event_Common. A login that has
        /// not returned yet has no session stored: the interface waiting for a login gets it.
        /// </summary>
        private void OnFtpEvent(IntPtr hSession, Int32 eventCode, IntPtr pParam)
        {
            int result = 0;
            if (pParam != IntPtr.Zero)
            {
                result = ((GARNEMEX_Event_Common)Marshal.PtrToStructure(pParam, typeof(GARNEMEX_Event_Common))).errorCode;
            }
            CFtpInterface ftp = find(i => i.GetFtpSession() == hSession)
                ?? find(i => i.GetFtpSession() == IntPtr.Zero && i.m_onLoginEvent != null);
            if (ftp != null)
            {
                post(ftp.m_onLoginEvent, hSession, eventCode, result);
            }
        }

        /// <summary>
        /// Command results: a record search brings dataCnt GARNEMEX_FTP_RecordFileInfo.
        /// </summary>
        private void OnFtpCommand(IntPtr hSession, Int32 method, Int32 result, IntPtr data, Int32 dataCnt, IntPtr pUserData)
        {
            if ((spPlugInterrelate_Cmd.FtpMethod)method != spPlugInterrelate_Cmd.FtpMethod.CMD_GET_DIR_RECORD_FILE)
            {
                return;
            }
            CFtpInterface ftp = find(i => i.GetFtpSession() == hSession);
            if (ftp == null)
            {
                return;
            }
            GARNEMEX_FTP_RecordFileInfo[] infos = new GARNEMEX_FTP_RecordFileInfo[data == IntPtr.Zero ? 0 : dataCnt];
            IntPtr cur = data;
            for (int i = 0; i < infos.Length; i++)
            {
                infos[i] = (GARNEMEX_FTP_RecordFileInfo)Marshal.PtrToStructure(cur, typeof(GARNEMEX_FTP_RecordFileInfo));
                cur += Marshal.SizeOf(typeof(GARNEMEX_FTP_RecordFileInfo));
            }
            post(ftp.m_onSearchFileEvent, hSession, infos, result, pUserData);
        }

        /// <summary>
        /// Transfer progress (received and total KB as two ints) and close (GARNEMEX_Event_Common).
        /// </summary>
        private void OnFtpTransferEvent(IntPtr hTransfer, Int32 eventCode, IntPtr pParam, IntPtr pUserData)
        {
            CFtpInterface ftp = find(i => i.GetFtpTransfer() == hTransfer);
            if (ftp == null || pParam == IntPtr.Zero)
            {
                return;
            }
            switch ((spPlugInterrelate_Cmd.TransferEvent)eventCode)
            {
                case spPlugInterrelate_Cmd.TransferEvent.EVENT_TF_PROGRESS:
                    uint receivedKb = (uint)Marshal.ReadInt32(pParam);
                    uint totalKb = (uint)Marshal.ReadInt32(pParam + sizeof(Int32));
                    post(ftp.m_onTransferProgress, hTransfer, receivedKb, totalKb, pUserData);
                    break;
                case spPlugInterrelate_Cmd.TransferEvent.EVENT_TF_CLOSE:
                    int result = ((GARNEMEX_Event_Common)Marshal.PtrToStructure(pParam, typeof(GARNEMEX_Event_Common))).errorCode;
                    post(ftp.m_onTransferClose, hTransfer, result, pUserData);
                    break;
            }
        }
    }
}
