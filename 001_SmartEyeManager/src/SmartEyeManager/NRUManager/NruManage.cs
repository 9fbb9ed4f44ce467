/*
 * Keeps the client-side model of storage servers, their disks and their storage schedules, and
 * issues the SDK requests that fill it. Each request method takes a NetCommand whose commandData
 * and userData carry the session, server or schedule. It makes one SDK call and reports only
 * whether the call succeeded. The result methods later merge the returned SDK structs into the
 * model, matching servers by id and schedules by name. Because those methods look servers up in
 * the current list, a server must first arrive through onGetNruList; otherwise they return null or
 * do nothing.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace SelraRix
{
    /// <summary>
    /// 存储服务器（NRU）列表及其存储计划。请求经NetCommand发出，结果由InterfaceAdapter交回。
    /// </summary>
    public class NruManage
    {
        /// <summary>
        /// 存储服务器的一块磁盘。
        /// </summary>
        public class StorageMedia
        {
            public bool inUse;
            public string name;
            /// <summary>
            /// Both sizes are copied unchanged from the SDK media struct in onGetNruInfo.
            /// </summary>
            public uint totalSpace;
            public uint remainSpace;
        }

        /// <summary>
        /// 存储计划中的一个设备及其通道号。
        /// </summary>
        public class SchedulePu
        {
            public string puId;
            /// <summary>
            /// Holds the iChannelIndex values of this device's channels, as boxed ints filled by
            /// onGetSchedule.
            /// </summary>
            public ArrayList channelList = new ArrayList();
        }

        /// <summary>
        /// 一个存储计划（名字以"DOWN_"开头的是下载计划）。
        /// </summary>
        public class Schedule
        {
            /// <summary>
            /// Bit flags. onGetSchedule ORs each channel's iDownFileType into iDownFileType, so
            /// 0x01 from one channel and 0x04 from another gives 0x05 (record plus audio).
            /// </summary>
            public enum DOWN_FILE_TYPE
            {
                DOWN_FILE_RECORD_ALL = 0x01,
                DOWN_FILE_PIC_ALL = 0x02,
                DOWN_FILE_AUDIO_ALL = 0x04,
            }

            /// <summary>
            /// Bit flags combined the same way into iNetThrough.
            /// </summary>
            public enum DOWN_THROUGH_NET
            {
                DOWN_THROUGH_NET_ETHERNET_INTERNET = 0x01,
                DOWN_THROUGH_NET_WIFI_INTERNET = 0x02,
                DOWN_THROUGH_NET_RADIO_INTERNET = 0x04,
            }

            public Nru parent;
            public string name;
            /// <summary>
            /// When beginNow or neverEnd is true, onGetSchedule leaves the matching beginTime or
            /// endTime as it was.
            /// </summary>
            public bool beginNow;
            public DateTime beginTime;
            public bool neverEnd;
            public DateTime endTime;
            /// <summary>
            /// 7天，每天一个GARNEMEX_DayTimeSlice列表。
            /// </summary>
            public ArrayList[] weekPlan = new ArrayList[7];
            /// <summary>
            /// Set to 1 if any channel in the schedule has bRecordAudio == 1, otherwise 0.
            /// </summary>
            public int recordAudio;
            public int iDownFileType;
            public int iNetThrough;
            public ArrayList puList = new ArrayList();

            /// <summary>
            /// All seven day lists are created up front, so onGetSchedule can Clear and Add without
            /// null checks.
            /// </summary>
            public Schedule(Nru nru, string scheduleName)
            {
                parent = nru;
                name = scheduleName;
                for (int i = 0; i < weekPlan.Length; i++)
                {
                    weekPlan[i] = new ArrayList();
                }
            }
        }

        /// <summary>
        /// 一台存储服务器。
        /// </summary>
        public class Nru
        {
            /// <summary>
            /// Matched case-insensitively by getNru.
            /// </summary>
            public string id;
            public string Name = "";
            public bool onlineStatus;
            public string manufactor;
            public string softVer;
            public string firmVer;
            public int spaceOutRule;
            public int recordSaveDays;
            public int captureSaveDays;
            public int gpsSaveDays;
            public int minSpaceLimit;
            public int recordTimeLength;
            public int iTransCountMax;
            public int iTransTotalLimit;
            public int iDownloadMaxCount;
            public int iFileFormat;
            public int iAutoSaveAVStream;
            public int saveAllGPS;
            public ArrayList diskList = new ArrayList();
            /// <summary>
            /// Holds Schedule objects. onGetScheduleList replaces this list but keeps existing
            /// entries that have the same name.
            /// </summary>
            public ArrayList schedule = new ArrayList();

            public Nru(string nruId)
            {
                id = nruId;
            }

            /// <summary>
            /// A linear search using case-sensitive Equals, unlike the id match in getNru. It
            /// returns the first schedule with that name, or null.
            /// </summary>
            public Schedule getSchedule(string name)
            {
                foreach (Schedule sche in schedule)
                {
                    if (sche.name.Equals(name))
                    {
                        return sche;
                    }
                }
                return null;
            }
        }

        private GlobalParam m_globalParam;
        /// <summary>
        /// onGetNruList replaces this list as a whole instead of editing it, so a caller still
        /// holding the list returned by NruList keeps seeing the old set.
        /// </summary>
        private ArrayList m_nruList = new ArrayList();

        public NruManage(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        public ArrayList NruList
        {
            get { return m_nruList; }
        }

        /// <summary>
        /// The comparison ignores case under the current culture, so "ab12" finds a server stored
        /// as "AB12". It returns null when nothing matches.
        /// </summary>
        public Nru getNru(string id)
        {
            foreach (Nru nru in m_nruList)
            {
                if (nru.id.Equals(id, StringComparison.CurrentCultureIgnoreCase))
                {
                    return nru;
                }
            }
            return null;
        }

        #region 发送命令（NetCommand.sendFunction）
        /// <summary>
        /// commandData为会话。
        /// </summary>
        public object getNruList(object obj)
        {
            // Unlike the other requests, this one uses the session carried in commandData rather
            // than the default session.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            CuSession.Session session = (CuSession.Session)cmd.commandData;
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_NruGetList(m_globalParam.garnemexSdkHandle, session.session, 0)))
            {
                // The result is the command enum cast to int and boxed, to fit the object return
                // type.
                return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_FAILED;
            }
            return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_OK;
        }

        /// <summary>
        /// commandData为Nru。
        /// </summary>
        public object getScheduleList(object obj)
        {
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            Nru nru = (Nru)cmd.commandData;
            // Fails without calling the SDK when there is no default session. The server id is
            // sent as UTF-8 bytes.
            if (m_globalParam.garnemexSession.DefaultSession == null
                || !BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_NruGetScheduleList(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(nru.id))))
            {
                return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_FAILED;
            }
            return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_OK;
        }

        /// <summary>
        /// commandData为Schedule，userData为Nru。
        /// </summary>
        public object getOneSchedule(object obj)
        {
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            Schedule schedule = (Schedule)cmd.commandData;
            Nru nru = (Nru)cmd.userData;
            // A null schedule or a missing default session fails before the SDK call. The server
            // id and schedule name are both sent UTF-8 encoded.
            if (schedule == null || m_globalParam.garnemexSession.DefaultSession == null
                || !BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_NruGetSchedule(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(nru.id), Encoding.UTF8.GetBytes(schedule.name))))
            {
                return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_FAILED;
            }
            return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_OK;
        }

        /// <summary>
        /// 添加（或以同名覆盖）存储计划；成功时计划内存由结果回调释放，失败时由调用者释放。
        /// </summary>
        public bool addSchedule(Nru nru, GARNEMEX_NRUCFG_Storage_Schedule schedule)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return false;
            }
            // Copies the managed struct into a newly allocated unmanaged block. fDeleteOld is
            // false because the block has no earlier contents to release.
            IntPtr pSchedule = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_Storage_Schedule)));
            Marshal.StructureToPtr(schedule, pSchedule, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_NruAddSchedule(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(nru.id), pSchedule)))
            {
                // When the SDK rejects the call, only this block is freed here; the managed struct
                // and anything it references are left to the caller.
                Marshal.FreeHGlobal(pSchedule);
                return false;
            }
            return true;
        }
        #endregion

        #region 结果
        /// <summary>
        /// 列表整体替换；已知服务器的存储计划保留。
        /// </summary>
        public void onGetNruList(GARNEMEX_NRUCFG_NRUItem[] list)
        {
            // The new list is built beside the old one, so getNru still searches the previous
            // servers. A known id reuses its Nru object, which is how its schedules, disks and
            // info survive the refresh. Servers missing from the new list are dropped.
            ArrayList nruList = new ArrayList();
            foreach (GARNEMEX_NRUCFG_NRUItem item in list)
            {
                Nru nru = getNru(item.szID);
                if (nru == null)
                {
                    nru = new Nru(item.szID);
                }
                // A null name becomes empty. Only an iOnlineStatus of exactly 1 counts as online;
                // any other value reads as offline.
                nru.Name = item.szName == null ? "" : item.szName;
                nru.onlineStatus = (item.iOnlineStatus == 1);
                nruList.Add(nru);
            }
            m_nruList = nruList;
        }

        /// <summary>
        /// 按列表重建计划名；已取得的计划内容保留。
        /// </summary>
        public Nru onGetScheduleList(string id, GARNEMEX_NRUCFG_Storage_Schedule_ListItem[] scheduleList)
        {
            // An unknown server id is ignored and null is returned.
            Nru nru = getNru(id);
            if (nru == null)
            {
                return null;
            }
            // For example, cached A and B with an incoming list of B and C gives the same B object
            // with its contents kept, then a new empty C; A is dropped. The order follows the SDK
            // list.
            ArrayList schedules = new ArrayList();
            foreach (GARNEMEX_NRUCFG_Storage_Schedule_ListItem item in scheduleList)
            {
                Schedule schedule = nru.getSchedule(item.szName);
                schedules.Add(schedule != null ? schedule : new Schedule(nru, item.szName));
            }
            nru.schedule = schedules;
            return nru;
        }

        /// <summary>
        /// channelArrayLists[i]是puList[i]的GARNEMEX_NRUCFG_Storage_Channel列表。
        /// </summary>
        public Schedule onGetSchedule(string id, GARNEMEX_NRUCFG_Storage_Schedule storageSchedule,
            GARNEMEX_NRUCFG_Storage_PU[] puList, ArrayList[] channelArrayLists)
        {
            Nru nru = getNru(id);
            if (nru == null)
            {
                return null;
            }
            // A schedule that has not been listed yet is created and appended, so a detail result
            // may arrive before the name list.
            Schedule schedule = nru.getSchedule(storageSchedule.szName);
            if (schedule == null)
            {
                schedule = new Schedule(nru, storageSchedule.szName);
                nru.schedule.Add(schedule);
            }

            // 1970年开始表示立即开始，9999年结束表示永不结束
            schedule.beginNow = storageSchedule.stBegin.iYear <= 1970;
            // A begin year of 1970 or earlier sets beginNow; any later year converts the full wall
            // time into beginTime.
            if (!schedule.beginNow)
            {
                schedule.beginTime = toDateTime(storageSchedule.stBegin);
            }
            schedule.neverEnd = storageSchedule.stEnd.iYear >= 9999;
            if (!schedule.neverEnd)
            {
                schedule.endTime = toDateTime(storageSchedule.stEnd);
            }

            for (int d = 0; d < schedule.weekPlan.Length; d++)
            {
                // Each day is cleared first, so a refresh replaces its slices instead of adding to
                // them. Days missing from stWeek, or without a slice array, stay empty.
                schedule.weekPlan[d].Clear();
                if (storageSchedule.stWeek == null || d >= storageSchedule.stWeek.Length || storageSchedule.stWeek[d].maxTimeSlice == null)
                {
                    continue;
                }
                foreach (GARNEMEX_DayTimeSlice slice in storageSchedule.stWeek[d].maxTimeSlice)
                {
                    // 开始和结束都为0的时间段是空位
                    if (slice.cHourBegin + slice.cMinuteBegin + slice.cSecondBegin + slice.cHourEnd + slice.cMinuteEnd + slice.cSecondEnd != 0)
                    {
                        // For example, 08:00:00 to 18:00:00 sums to 26 and is kept, while 00:00:00
                        // to 00:00:00 sums to 0 and was skipped above.
                        schedule.weekPlan[d].Add(slice);
                    }
                }
            }

            // Reset before the OR loop so flags from an earlier fetch of this schedule do not
            // remain.
            schedule.recordAudio = schedule.iDownFileType = schedule.iNetThrough = 0;
            schedule.puList.Clear();
            for (int i = 0; i < puList.Length; i++)
            {
                SchedulePu pu = new SchedulePu();
                pu.puId = puList[i].szID;
                // A device without a matching channel list is still added, with an empty
                // channelList.
                if (channelArrayLists != null && i < channelArrayLists.Length && channelArrayLists[i] != null)
                {
                    foreach (GARNEMEX_NRUCFG_Storage_Channel channel in channelArrayLists[i])
                    {
                        pu.channelList.Add(channel.iChannelIndex);
                        // Flags are merged across all devices and channels, so the schedule keeps
                        // their union rather than per-channel values.
                        schedule.iDownFileType |= channel.iDownFileType;
                        schedule.iNetThrough |= channel.iNetThrough;
                        if (channel.bRecordAudio == 1)
                        {
                            schedule.recordAudio = 1;
                        }
                    }
                }
                schedule.puList.Add(pu);
            }
            return schedule;
        }

        /// <summary>
        /// Overwrites the descriptive fields and rebuilds diskList from storageMedias. It returns
        /// null and changes nothing for an unknown id.
        /// </summary>
        public Nru onGetNruInfo(GARNEMEX_NRUCFG_NRUInfo info, GARNEMEX_NRUCFG_StorageMedia[] storageMedias)
        {
            Nru nru = getNru(info.szID);
            if (nru == null)
            {
                return null;
            }
            // Unlike onGetNruList, a null szName is stored here as null.
            nru.Name = info.szName;
            nru.manufactor = info.szManufacturer;
            nru.softVer = info.szSoftwareVersion;
            nru.firmVer = info.szHardwareVersion;
            nru.spaceOutRule = info.iNoSpaceRule;
            nru.recordSaveDays = info.iReserveRecordDays;
            nru.captureSaveDays = info.iReservePicDays;
            nru.gpsSaveDays = info.iReserveGPSDays;
            nru.minSpaceLimit = info.iMinSpaceLimit;
            nru.recordTimeLength = info.iRecordFileLength;
            nru.iTransCountMax = info.iMaxTransferCount;
            nru.iTransTotalLimit = info.iBandwidthLimit;
            nru.iDownloadMaxCount = info.iMaxDownloadCount;
            nru.iFileFormat = info.iFileFormat;
            nru.iAutoSaveAVStream = info.bAutoSaveAVStream;
            nru.saveAllGPS = info.bAlwaysSaveAllGPS;
            nru.onlineStatus = info.iOnlineStatus == 1;
            nru.diskList.Clear();
            foreach (GARNEMEX_NRUCFG_StorageMedia media in storageMedias)
            {
                StorageMedia disk = new StorageMedia();
                disk.inUse = media.bInUse == 1;
                disk.name = media.szName;
                disk.totalSpace = media.iTotalSpace;
                disk.remainSpace = media.iFreeSpace;
                nru.diskList.Add(disk);
            }
            return nru;
        }

        /// <summary>
        /// Removes the named schedule from the cached list. An unknown server or name leaves
        /// everything unchanged.
        /// </summary>
        public void onDelSchedule(string id, GARNEMEX_NRUCFG_Storage_Schedule_ListItem item)
        {
            Nru nru = getNru(id);
            if (nru == null)
            {
                return;
            }
            Schedule schedule = nru.getSchedule(item.szName);
            if (schedule != null)
            {
                nru.schedule.Remove(schedule);
            }
        }
        #endregion

        /// <summary>
        /// Builds the DateTime field by field. The constructor throws ArgumentOutOfRangeException
        /// for parts such as month 13 or 31 April, and that case yields DateTime.Now instead.
        /// </summary>
        private static DateTime toDateTime(GARNEMEX_WallTime time)
        {
            try
            {
                return new DateTime(time.iYear, time.iMonth, time.iDay, time.iHour, time.iMinute, time.iSecond);
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.Now;
            }
        }
    }
}
