/*
 * Exercises three pieces the manager's pages rely on without starting any window, by feeding them
 * values directly. NruManage is given server lists, schedule lists and one schedule in the order
 * the replies would come. A region is marshalled to unmanaged memory and read back. A user table
 * goes through CSVHelper to a file on disk and back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using SelraRix;
using Xunit;

namespace Tests.Manager
{
    /// <summary>
    /// The rules the manager's pages rest on: the NRU pane's record schedules, the path pane's regions
    /// as the SDK gets them, and the user pane's CSV tables.
    /// </summary>
    public class ManagerRuleTests
    {
        private static GARNEMEX_DayTimeSlice Slice(byte hourBegin, byte hourEnd)
        {
            // Only the hours are set; a slice from 0 to 0 stands for an empty place in a day's
            // list.
            return new GARNEMEX_DayTimeSlice { cHourBegin = hourBegin, cHourEnd = hourEnd };
        }

        [Fact]
        public void NruListKeepsTheSchedulesOfKnownServersAndAScheduleReadsItsWeekAndDevices()
        {
            NruManage manage = new NruManage(null);
            manage.onGetNruList(new[] { new GARNEMEX_NRUCFG_NRUItem { szID = "NRU_1", szName = "Store", iOnlineStatus = 1 } });
            // The lowercase ID still finds NRU_1, so the server lookup ignores case.
            NruManage.Nru nru = manage.getNru("nru_1");
            Assert.True(nru.onlineStatus);
            // The schedule has to be listed for its server before the full schedule is read into
            // it.
            manage.onGetScheduleList("NRU_1", new[] { new GARNEMEX_NRUCFG_Storage_Schedule_ListItem { szName = "night" } });

            GARNEMEX_NRUCFG_Storage_Schedule stored = new GARNEMEX_NRUCFG_Storage_Schedule();
            stored.szName = "night";
            // A start year of 1970 reads as beginning now; the end keeps its date and hour, and
            // since it is set the schedule does not run forever.
            stored.stBegin.iYear = 1970;
            stored.stEnd = new GARNEMEX_WallTime { iYear = 2030, iMonth = 6, iDay = 1, iHour = 8 };
            stored.stWeek = new Max_Time_Slice_Count[7];
            // Of Monday's six slices only the one from 20 to 23 is set, and weekPlan[1] keeps just
            // that one. Sunday's slice array is left null and reads as an empty plan.
            stored.stWeek[1].maxTimeSlice = new[] { Slice(0, 0), Slice(20, 23), Slice(0, 0), Slice(0, 0), Slice(0, 0), Slice(0, 0) };
            ArrayList channels = new ArrayList { new GARNEMEX_NRUCFG_Storage_Channel { iChannelIndex = 1, bRecordAudio = 1 } };
            // One device with one channel: the schedule takes its audio flag from the channel, and
            // the device's channelList holds the channel's index 1.
            NruManage.Schedule schedule = manage.onGetSchedule("NRU_1", stored,
                new[] { new GARNEMEX_NRUCFG_Storage_PU { szID = "PU_00000002", iChannelCount = 1 } }, new[] { channels });

            Assert.True(schedule.beginNow);
            Assert.False(schedule.neverEnd);
            Assert.Equal(new DateTime(2030, 6, 1, 8, 0, 0), schedule.endTime);
            Assert.Empty(schedule.weekPlan[0]);
            Assert.Equal(20, ((GARNEMEX_DayTimeSlice)Assert.Single(schedule.weekPlan[1])).cHourBegin);
            Assert.Equal(1, schedule.recordAudio);
            NruManage.SchedulePu pu = (NruManage.SchedulePu)Assert.Single(schedule.puList);
            Assert.Equal("PU_00000002", pu.puId);
            Assert.Equal(new ArrayList { 1 }, pu.channelList);

            // A new list keeps what was read of a server still listed; a server no longer listed is gone.
            manage.onGetNruList(new[] { new GARNEMEX_NRUCFG_NRUItem { szID = "NRU_1", szName = "Store", iOnlineStatus = 0 } });
            // The same schedule object survives the new list, and only the online flag is
            // refreshed.
            Assert.Same(schedule, manage.getNru("NRU_1").getSchedule("night"));
            Assert.False(manage.getNru("NRU_1").onlineStatus);
            manage.onGetNruList(new GARNEMEX_NRUCFG_NRUItem[0]);
            Assert.Null(manage.getNru("NRU_1"));
            // For a server that is no longer known, the schedule list is refused with null.
            Assert.Null(manage.onGetScheduleList("NRU_1", new GARNEMEX_NRUCFG_Storage_Schedule_ListItem[0]));
        }

        [Fact]
        public void ARegionSentToTheSdkIsReadBackWithItsPathsAndCoordinates()
        {
            GARNEMEX_Region_Base regionBase = new GARNEMEX_Region_Base();
            regionBase.SetInstance("REGION_TEST_1", "Fence", 1, (int)BVMapRegionType.MAP_REGION_FENCE);
            GARNEMEX_Path_Base pathBase = new GARNEMEX_Path_Base();
            // The path is enabled, with 30 as its buffer time; the enabled flag is read back as 1.
            pathBase.SetInstance("PATH_1", "Gate road", true, 2, 12.0, 60.0, 5.0, 30);
            GARNEMEX_Path_Info path = new GARNEMEX_Path_Info();
            path.SetInstance(pathBase, new List<GARNEMEX_Path_Coord> { new GARNEMEX_Path_Coord(39.5, 116.25), new GARNEMEX_Path_Coord(40.25, 116.5) });
            GARNEMEX_Region_Info region = new GARNEMEX_Region_Info();
            region.SetInstance(regionBase, new List<GARNEMEX_Path_Info> { path });

            // The region is written to unmanaged memory with its paths behind a pointer, then read
            // back as a second struct.
            IntPtr sent = region.GetCoordCIntPtr();
            GARNEMEX_Region_Info received = (GARNEMEX_Region_Info)Marshal.PtrToStructure(sent, typeof(GARNEMEX_Region_Info));
            Assert.Equal(1, received.iPathCount);
            // The week plan is filled in even though the test set none: day 6 reads back a first
            // slice ending at hour 23.
            Assert.Equal(23, received.stWeek[6].stOneDay[0].cHourEnd);
            // Clearing the paths on the region that was sent leaves what the returned struct
            // points at untouched.
            region.SetPathInfo(new List<GARNEMEX_Path_Info>());
            Assert.Empty(region.PathInfoList);

            // Copy reads the paths from the unmanaged reply. Latitudes come back as integers
            // scaled by 10,000,000, so 39.5 becomes 395000000 and 40.25 becomes 402500000.
            GARNEMEX_Region_Info copy = received.Copy();
            GARNEMEX_Path_Info back = Assert.Single(copy.PathInfoList);
            Assert.Equal("Gate road", back.szBase.szPathName);
            Assert.Equal(1, back.szBase.bEnable);
            Assert.Equal(30, back.szBase.iBufferTime);
            Assert.Equal(new[] { 395000000, 402500000 }, back.CoordPointList.ConvertAll(c => c.iLatitude).ToArray());
            // A copy no longer points at the reply, so reading it again keeps the paths.
            Assert.Equal(IntPtr.Zero, copy.pPath);
            Assert.Single(copy.Copy().PathInfoList);
        }

        [Fact]
        public void GroupUsersExportedToCsvAreReadBackAndAMissingFileReadsAsNothing()
        {
            DataTable table = new DataTable();
            // Columns are added as values name them, so the third column exists before the row
            // that lacks it.
            CSVHelper.BindDataTable(table, new[] { "userId", "userName", "userGroup" }, new[] { "operator", "Operator", "Administrators/Operators" });
            CSVHelper.BindDataTable(table, new[] { "userId", "userName" }, new[] { "guest", "Guest" });
            Assert.Equal(3, table.Columns.Count);
            // The second row never set userGroup, so the cell holds DBNull, whose text is empty.
            Assert.Equal("", table.Rows[1]["userGroup"].ToString());

            // The file lies in a folder that does not exist yet, so SaveCSV has to create it.
            string file = Path.Combine(Path.GetTempPath(), "ManagerRuleTests_" + Guid.NewGuid().ToString("N"), "UserInfo.csv");
            try
            {
                CSVHelper.SaveCSV(table, file);
                DataTable back = CSVHelper.OpenCSV(file);
                // The header row brings the column names back in their order, and a slash inside a
                // value survives the round trip.
                Assert.Equal(new[] { "userId", "userName", "userGroup" }, new[] { back.Columns[0].ColumnName, back.Columns[1].ColumnName, back.Columns[2].ColumnName });
                Assert.Equal("Administrators/Operators", back.Rows[0]["userGroup"]);
                Assert.Equal("guest", back.Rows[1]["userId"]);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
            // Once its folder is deleted, reading the file gives null rather than an empty table.
            Assert.Null(CSVHelper.OpenCSV(file));
        }
    }
}
