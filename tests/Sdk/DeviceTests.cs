/*
 * Starts the library with LibraryHost, logs in and fetches the device list the way the programs'
 * command sender does, then reads and changes one device's settings. A subclass of
 * LibraryHost.Interface is installed before login and records each device-info callback, split
 * into get answers and set results. The tests wait on these lists with LibraryHost.Pump, then log
 * out and dispose the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using SelraRix;
using Tests.Library;
using Xunit;

namespace Tests.Sdk
{
    /// <summary>
    /// Logged in to the SDK stand-in, the library asks for the device list as the programs do and
    /// reads and sets a device's settings through the SDK calls and their result callbacks.
    /// </summary>
    [Collection("Library")]
    public class DeviceTests
    {
        // Mono resolves the SDK call in a test method when it compiles the method: the stand-in
        // must be in place before.
        static DeviceTests()
        {
            // Forces LibraryHost's static constructor to run before any test method in this class
            // is compiled.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
        }

        /// <summary>
        /// Records which callback each device-info result arrives through, as "id name" strings, in
        /// order.
        /// </summary>
        private class Interface : LibraryHost.Interface
        {
            public List<string> setResults = new List<string>();
            public List<string> getResults = new List<string>();

            public Interface(GlobalParam globalParam) : base(globalParam) { }

            // the result of a set (SndCmdEventHandler's control result)
            public override void onGetPuDeviceInfo(CuSession.Pu pu)
            {
                setResults.Add(pu.id + " " + pu.Name);
            }

            // the answer to a get (SndCmdEventHandler's query result)
            public override void ClickDeviceNodeGetPuDeviceInfo(CuSession.Pu pu)
            {
                getResults.Add(pu.id + " " + pu.Name);
            }
        }

        /// <summary>
        /// Shared start-up for both tests. It installs ui as cuToInterface before the login so
        /// every callback reaches the lists. It then queues the device-list request and waits until
        /// the session holds three devices.
        /// </summary>
        private static CuSession.Session LoginWithDeviceList(out GlobalParam globalParam, out LibraryHost.MainForm form, out Interface ui)
        {
            LibraryHost.Interface started;
            globalParam = LibraryHost.Start(out form, out started);
            ui = new Interface(globalParam);
            globalParam.cuToInterface = ui;
            LibraryHost.Login(globalParam, form);
            // as the programs' InterfaceAdapter.getPuListCmd asks once logged in
            CuSession.Session session = globalParam.garnemexSession.DefaultSession;
            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandData = session;
            cmd.commandType = 16;
            cmd.commandOper = -2;
            // The command sender calls this session method with commandData as its argument.
            cmd.sendFunction = globalParam.garnemexSession.getPuList;
            globalParam.netCmdSender.sendCmdImmediate(cmd);
            LibraryHost.Pump(() => session.puList.Count == 3);
            return session;
        }

        /// <summary>
        /// Asks for one device's information; the answer arrives through
        /// ClickDeviceNodeGetPuDeviceInfo.
        /// </summary>
        private static void GetDeviceInfo(GlobalParam globalParam, CuSession.Pu pu)
        {
            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandData = pu;
            cmd.pu = pu;
            cmd.sendFunction = globalParam.garnemexSession.getPuDeviceInfo;
            globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        [Fact]
        public void TheDeviceListArrivesWithChannelsStatusAndPosition()
        {
            GlobalParam globalParam;
            LibraryHost.MainForm form;
            Interface ui;
            CuSession.Session session = LoginWithDeviceList(out globalParam, out form, out ui);

            Assert.Equal(3, session.puList.Count);
            CuSession.Pu gate = globalParam.garnemexSession.getPu(session.session, "PU_00000001");
            CuSession.Pu hall = globalParam.garnemexSession.getPu(session.session, "PU_00000002");
            CuSession.Pu yard = globalParam.garnemexSession.getPu(session.session, "PU_00000003");
            Assert.Equal("Gate camera", gate.Name);
            Assert.True(gate.onlineStatus);
            // Compared to 6 decimal places.
            Assert.Equal(39.908, gate.position.dLat, 6);
            // Two of the hall device's entries are sound/video channels.
            Assert.Equal(2, hall.channel.deviceInfo.Cast<CuSession.Channel>().Count(channel => channel.isSoundVideoChannel)); // and its GPS port's
            Assert.True(hall.getChannel(0).video);
            Assert.False(hall.getChannel(1).video);
            Assert.False(yard.onlineStatus);

            // Logs out and disposes the form, so the next test's start-up begins without this
            // session.
            globalParam.garnemexSession.logout("127.0.0.1", 9701);
            form.Dispose();
        }

        [Fact]
        public void ADeviceNameSetIsReadBack()
        {
            GlobalParam globalParam;
            LibraryHost.MainForm form;
            Interface ui;
            CuSession.Session session = LoginWithDeviceList(out globalParam, out form, out ui);
            CuSession.Pu hall = globalParam.garnemexSession.getPu(session.session, "PU_00000002");
            GetDeviceInfo(globalParam, hall);
            // The first get fills hall's fields, which are then copied into the set request so
            // that only the name changes.
            LibraryHost.Pump(() => ui.getResults.Count == 1);

            // as the manager's device page sends it: the device as it stands, with a new name
            GARNEMEX_PUCFG_DeviceInfo info = new GARNEMEX_PUCFG_DeviceInfo();
            info.szID = hall.id;
            info.szName = "Lobby camera";
            info.szManufacturer = hall.manufacturerName;
            info.szProductName = hall.productName;
            info.szSoftwareVersion = hall.softwareVersion;
            info.iChannelCount = hall.channel.DeviceCount;
            // The SDK struct holds coordinates as integers scaled by 10^7; for example, 39.908
            // becomes 399080000, with the cast truncating any remainder.
            info.iLatitude = (int)(hall.position.dLat * 10000000);
            info.iLongitude = (int)(hall.position.dLng * 10000000);
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(info));
            Marshal.StructureToPtr(info, ptr, false);
            // SUCCEEDED checks the call's return code; the result of the set itself arrives later
            // through onGetPuDeviceInfo.
            Assert.True(BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuDeviceInfo(globalParam.garnemexSdkHandle,
                session.session, Encoding.UTF8.GetBytes(hall.id), ptr)));
            LibraryHost.Pump(() => ui.setResults.Count == 1);
            Assert.Equal(new[] { "PU_00000002 Lobby camera" }, ui.setResults);

            GetDeviceInfo(globalParam, hall);
            LibraryHost.Pump(() => ui.getResults.Count == 2);
            // The get made before the set still shows the old name, and the one made after shows
            // the new name.
            Assert.Equal(new[] { "PU_00000002 Hall camera", "PU_00000002 Lobby camera" }, ui.getResults);

            globalParam.garnemexSession.logout("127.0.0.1", 9701);
            form.Dispose();
        }
    }
}
