/*
 * Builds SDK query replies in unmanaged memory, in the layout the native callback delivers, and
 * passes them straight to the main form's query handler. A device-information reply comes first,
 * then two alert-input replies, and the test checks that the device kept by the plug-in layer
 * holds the later one.
 */
using System;
using System.Runtime.InteropServices;
using SelraRix;
using spPlugInterrelate_Entity;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// The SDK's replies to a plug-in's device queries, as the main form hands them to the plug-in
    /// layer (ConvertAssist), which keeps what they tell in the session's devices.
    /// </summary>
    [Collection("Library")]
    public class PlugInReplyTests
    {
        private static void Reply(FormMain form, int submethod, string puId, object content)
        {
            // The reply's content struct is copied into its own block, and the event's single data
            // item points at it.
            IntPtr data = Marshal.AllocHGlobal(Marshal.SizeOf(content));
            Marshal.StructureToPtr(content, data, false);
            GARNEMEX_Command command = new GARNEMEX_Command
            {
                iSize = Marshal.SizeOf(typeof(GARNEMEX_Command)), iMethod = 1, iSubMethod = submethod, szTargetID = puId, iReserved = new int[2]
            };
            GARNEMEX_Event_SessionCmd result = new GARNEMEX_Event_SessionCmd { iPercent = 100 };
            result.stContent.iDataCount = 1;
            result.stContent.pData = data;
            // The command and the event are marshalled as well, because the handler takes raw
            // pointers as it would from the SDK.
            IntPtr pCommand = Marshal.AllocHGlobal(command.iSize);
            IntPtr pEvent = Marshal.AllocHGlobal(Marshal.SizeOf(result));
            Marshal.StructureToPtr(command, pCommand, false);
            Marshal.StructureToPtr(result, pEvent, false);
            // The handler runs synchronously, and all three blocks are freed once it returns.
            form.OnGARNEMEXQueryControlEvent(IntPtr.Zero, pCommand, pEvent);
            Marshal.FreeHGlobal(pEvent);
            Marshal.FreeHGlobal(pCommand);
            Marshal.FreeHGlobal(data);
        }

        private static void AlertInReply(FormMain form, int interval)
        {
            // An alert-input reply nests a pointer to its type-specific data, which also lives in
            // unmanaged memory for the length of the call.
            IntPtr normal = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_AlertIn_Normal)));
            Marshal.StructureToPtr(new GARNEMEX_PUCFG_AlertIn_Normal { bType = 1, iInterval = interval }, normal, false);
            Reply(form, 0x1000C, "PU_00000001", new GARNEMEX_PUCFG_AlertIn { iAlertInType = 0, pAlertData = normal });
            Marshal.FreeHGlobal(normal);
        }

        [Fact]
        public void AnAlertInputsSettingsStayWithItsDeviceAndALaterReplyUpdatesThem()
        {
            LibraryHost.MainForm form;
            LibraryHost.Interface ui;
            LibraryHost.Start(out form, out ui);
            try
            {
                // The device is announced with one alert input before its alert-input replies
                // arrive.
                Reply(form, 0x10000, "PU_00000001", new GARNEMEX_PUCFG_DeviceInfo { szID = "PU_00000001", iAlertInCount = 1, iLanguage = new int[32] });
                AlertInReply(form, 5);
                // The same input is answered a second time with a different interval.
                AlertInReply(form, 7);
                IBVCUPu pu;
                IBVCUAlertIn alertIn;
                Assert.True(form.GarnemexSession.PuManage.Get("PU_00000001", out pu));
                Assert.True(pu.AlertInManage.Get(0, out alertIn));
                // The assertions run after the unmanaged blocks are freed, so 7 here means that
                // the later reply replaced the earlier values and was kept apart from its buffer.
                Assert.Equal(7, Assert.IsType<GARNEMEXAlertInNormal>(alertIn).Interval);
            }
            finally
            {
                // The form is disposed even when an assertion fails, so the next test in the
                // collection starts with a fresh one.
                form.Dispose();
            }
        }
    }
}
