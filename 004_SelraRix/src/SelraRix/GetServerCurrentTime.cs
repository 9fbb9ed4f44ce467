/*
 * Measures the offset between the server clock and this machine's UTC clock.
 * getServerCurrentTimeProc packs the current UTC time into a native GARNEMEX_CMSCFG_WallTime
 * buffer and sends it with the command's session. onGetServerCurrentTime takes a structure that
 * carries both that requester time and the server time and stores their difference in DiffSecond.
 * clearDiffSecond sets DiffSecond back to zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelraRix
{
    public class GetServerCurrentTime
    {
        /// <summary>
        /// These values are returned boxed as an object by getServerCurrentTimeProc: 10001 on
        /// success or when there is nothing to do, 10002 after a failure message has been shown.
        /// </summary>
        private const int ProcResultOk = 10001;
        private const int ProcResultFail = 10002;

        private GlobalParam m_globalParam;
        public GetServerCurrentTime(GlobalParam mgp)
        {
            m_globalParam = mgp;

            DiffSecond = 0;
        }

        public Object getServerCurrentTimeProc(Object obj)
        {
            // obj must be a NetworkCmdSend.NetCommand whose commandData is a CuSession.Session;
            // any other type makes the casts throw InvalidCastException.
            NetworkCmdSend.NetCommand networkcmd = (NetworkCmdSend.NetCommand)(obj);
           
            CuSession.Session session = (CuSession.Session)(networkcmd.commandData);
           
            // Without a default session nothing is sent, and the result is still ProcResultOk.
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                IntPtr currentTinePtr = System.IntPtr.Zero;
                GARNEMEX_CMSCFG_WallTime wallTime = new GARNEMEX_CMSCFG_WallTime();
                GARNEMEX_WallTime vallTime = new GARNEMEX_WallTime();
                // The year is narrowed to Int16 and the other fields to byte, and every one of
                // their ranges fits.
                vallTime.iYear = (Int16)(DateTime.UtcNow.Year);
                vallTime.iMonth = (byte)(DateTime.UtcNow.Month);
                vallTime.iDay = (byte)(DateTime.UtcNow.Day);
                vallTime.iHour = (byte)(DateTime.UtcNow.Hour);
                vallTime.iMinute = (byte)(DateTime.UtcNow.Minute);
                vallTime.iSecond = (byte)(System.DateTime.UtcNow.Second);
                wallTime.stRequsterTime = vallTime;
                // The structure, with stRequsterTime filled in, is copied into unmanaged memory
                // sized for GARNEMEX_CMSCFG_WallTime, and that pointer is what the SDK call
                // receives.
                currentTinePtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_WallTime)));
                Marshal.StructureToPtr(wallTime,
                          currentTinePtr,
                          false);
                String warning = MultiLanguage.ConvertDynamicString("GetServerCurrentTime_GetServerCurrentTimeFail");
                if (currentTinePtr == System.IntPtr.Zero)
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(warning), CuToInterface.SHOW_MSG_TYPE.SHOW);
                    return ProcResultFail;
                }
                // If the call reports failure, the same localized warning is shown and
                // ProcResultFail is returned.
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_GetServerCurrentTime
                        (m_globalParam.garnemexSdkHandle, session.session, currentTinePtr)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(warning), CuToInterface.SHOW_MSG_TYPE.SHOW);
                    return ProcResultFail;
                }
            }
            return ProcResultOk;
        }

        public Int64 DiffSecond
        {
            get;
            set;
        }

        public void onGetServerCurrentTime(GARNEMEX_CMSCFG_WallTime cmsCfg_WallTime)
        {
            // Both times are rebuilt as DateTime values to the second, and the server time minus
            // the requester time gives the offset. Requester 10:00:00 and server 10:00:30 give 30;
            // a server behind the requester gives a negative value. The cast truncates
            // TotalSeconds toward zero.
            DateTime ReqtTime = new DateTime(cmsCfg_WallTime.stRequsterTime.iYear, cmsCfg_WallTime.stRequsterTime.iMonth, cmsCfg_WallTime.stRequsterTime.iDay, cmsCfg_WallTime.stRequsterTime.iHour, cmsCfg_WallTime.stRequsterTime.iMinute, cmsCfg_WallTime.stRequsterTime.iSecond);
            DateTime ServTime = new DateTime(cmsCfg_WallTime.stCMSTime.iYear,cmsCfg_WallTime.stCMSTime.iMonth,cmsCfg_WallTime.stCMSTime.iDay,cmsCfg_WallTime.stCMSTime.iHour,cmsCfg_WallTime.stCMSTime.iMinute,cmsCfg_WallTime.stCMSTime.iSecond);
            TimeSpan ts = ServTime - ReqtTime;
            DiffSecond = (Int64)(ts.TotalSeconds);
        }

        public void clearDiffSecond()
        {
            DiffSecond = 0;
        }
    }

}
