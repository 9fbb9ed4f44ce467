/*
 * Checks that each interop struct the library marshals has the same size in managed code as the
 * native ManagedLayer library reports for it. The static constructor first copies the built native
 * files next to the test assembly and the adapter assembly. It does this before the P/Invoke entry
 * point is first called, so the library is loaded from there. The theory then runs once per listed
 * struct type. Each run compares the marshalled size with the size the native side returns for the
 * struct's simple name.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using SelraRix;
using Xunit;

namespace Tests.Sdk
{
    /// <summary>
    /// The structs the SDK stand-in (bin/libManagedLayer.so) reads and fills must have the layout of
    /// the C# declarations the library marshals, byte for byte.
    /// </summary>
    public class SdkLayoutTests
    {
        /// <summary>
        /// Asks the native library for the unmanaged size it uses for the struct with this name.
        /// </summary>
        [DllImport("ManagedLayer.dll")]
        private static extern int ManagedLayer_SizeOf(string name);

        /// <summary>
        /// An explicit static constructor runs before the first instance is created or any static
        /// member is used. xUnit creates an instance for every test, so the files are in place
        /// before the first ManagedLayer_SizeOf call loads the library.
        /// </summary>
        static SdkLayoutTests()
        {
            // The stand-in is found beside the assembly that imports it.
            string here = Path.GetDirectoryName(typeof(SdkLayoutTests).Assembly.Location);
            // The freshly built native files sit in a bin folder three directories above the run's
            // base directory.
            string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin");
            // Both the shared object and its companion text file are kept in step, each by the
            // same rule.
            foreach (string name in new[] { "libManagedLayer.so", "ManagedLayer.txt" })
            {
                // The test assembly's folder and the adapter assembly's folder are both refreshed.
                // When the two are the same folder, the file is simply copied again with
                // overwrite.
                foreach (string dir in new[] { here, Path.GetDirectoryName(typeof(BVSDKAdapter).Assembly.Location) })
                {
                    // The file is copied when it is missing from the target, or older than the
                    // built one. The overwrite flag lets an outdated copy be replaced.
                    if (!File.Exists(Path.Combine(dir, name)) || File.GetLastWriteTime(Path.Combine(dir, name)) < File.GetLastWriteTime(Path.Combine(built, name)))
                        File.Copy(Path.Combine(built, name), Path.Combine(dir, name), true);
                }
            }
        }

        /// <summary>
        /// Each InlineData becomes its own test case, so one mismatched struct fails alone without
        /// hiding the others.
        /// </summary>
        [Theory]
        [InlineData(typeof(GARNEMEX_ServerParam))]
        [InlineData(typeof(GARNEMEX_SessionInfo))]
        [InlineData(typeof(GARNEMEX_Command))]
        [InlineData(typeof(GARNEMEX_Event_SessionCmd))]
        [InlineData(typeof(GARNEMEX_NotifyMsgContent))]
        [InlineData(typeof(GARNEMEX_PUChannelInfo))]
        [InlineData(typeof(GARNEMEX_PUOneChannelInfo))]
        [InlineData(typeof(GARNEMEX_PUCFG_DeviceInfo))]
        [InlineData(typeof(GARNEMEX_UCFG_User))]
        [InlineData(typeof(GARNEMEX_UCFG_UserGroup))]
        [InlineData(typeof(GARNEMEX_UCFG_User_Online))]
        [InlineData(typeof(GARNEMEX_Event_Common))]
        [InlineData(typeof(GARNEMEX_UCFG_UserInfo))]
        [InlineData(typeof(GARNEMEX_UCFG_UserGroupInfo))]
        [InlineData(typeof(GARNEMEX_UCFG_Resource))]
        [InlineData(typeof(GARNEMEX_UCFG_ModPasswd))]
        [InlineData(typeof(GARNEMEX_PUCFG_GroupItem))]
        [InlineData(typeof(GARNEMEX_PUCFG_GroupPU))]
        [InlineData(typeof(GARNEMEX_PUCFG_GroupInfo))]
        [InlineData(typeof(GARNEMEX_DialogTarget))]
        [InlineData(typeof(GARNEMEX_CMSCFG_WallTime))]
        [InlineData(typeof(GARNEMEX_Search_Request))]
        [InlineData(typeof(GARNEMEX_Search_Response))]
        [InlineData(typeof(BVSearchLogAdapt.GARNEMEX_Search_CULoginLog))]
        [InlineData(typeof(BVSearchLogAdapt.GARNEMEX_Search_PULoginLog))]
        [InlineData(typeof(BVSearchLogAdapt.GARNEMEX_Search_OperateLog))]
        [InlineData(typeof(BVSearchLogAdapt.GARNEMEX_Search_DialogLog))]
        [InlineData(typeof(GARNEMEX_NRUCFG_NRUItem))]
        [InlineData(typeof(GARNEMEX_VTDUCFG_VTDUItem))]
        [InlineData(typeof(GARNEMEX_DECCFG_BaseInfo))]
        [InlineData(typeof(GARNEMEX_NRUCFG_StorageMedia))]
        [InlineData(typeof(GARNEMEX_NRUCFG_NRUInfo))]
        [InlineData(typeof(GARNEMEX_NRUCFG_Storage_Schedule))]
        [InlineData(typeof(GARNEMEX_NRUCFG_Storage_PU))]
        [InlineData(typeof(GARNEMEX_NRUCFG_Storage_Channel))]
        [InlineData(typeof(GARNEMEX_VTDUCFG_VTDUInfo))]
        [InlineData(typeof(GARNEMEX_DECCFG_DeviceInfo))]
        [InlineData(typeof(GARNEMEX_DECCFG_DecoderParam))]
        [InlineData(typeof(GARNEMEX_DECCFG_DataChanInfo))]
        [InlineData(typeof(GARNEMEX_DECCFG_DisplayParam))]
        [InlineData(typeof(GARNEMEX_CMSCFG_DialogInfo))]
        [InlineData(typeof(GARNEMEX_CMSCFG_BWList))]
        [InlineData(typeof(GARNEMEX_CMSCFG_BWList_Item))]
        [InlineData(typeof(GARNEMEX_Event_LinkAction_Base))]
        [InlineData(typeof(GARNEMEX_Event_LinkAction))]
        [InlineData(typeof(GARNEMEX_Event_Action))]
        [InlineData(typeof(GARNEMEX_Conf_BaseInfo))]
        [InlineData(typeof(GARNEMEX_Conf_Participator_Info))]
        [InlineData(typeof(GARNEMEX_IM_Msg))]
        [InlineData(typeof(GARNEMEX_Event_Source))]
        [InlineData(typeof(GARNEMEX_Event_Action_PURecord))]
        [InlineData(typeof(GARNEMEX_Event_Action_AlertOut))]
        [InlineData(typeof(GARNEMEX_Event_Action_Snapshot))]
        [InlineData(typeof(GARNEMEX_Event_Action_PTZ))]
        [InlineData(typeof(GARNEMEX_Event_Action_AudioOut))]
        [InlineData(typeof(GARNEMEX_Event_Action_SMS))]
        [InlineData(typeof(GARNEMEX_Event_Action_Email))]
        [InlineData(typeof(GARNEMEX_Event_Action_ShowMsg))]
        [InlineData(typeof(GARNEMEX_Event_Action_EventRecord))]
        [InlineData(typeof(GARNEMEX_Event_Action_OpenDialog))]
        [InlineData(typeof(GARNEMEX_Region_Base))]
        [InlineData(typeof(GARNEMEX_Region_Info))]
        [InlineData(typeof(GARNEMEX_Path_Coord))]
        [InlineData(typeof(GARNEMEX_Path_Base))]
        [InlineData(typeof(GARNEMEX_Route_Path))]
        [InlineData(typeof(GARNEMEX_Route_Plan))]
        public void StandInSharesTheLayout(Type type)
        {
            // Marshal.SizeOf reports the unmanaged size implied by the C# layout attributes.
            // Type.Name is the unqualified name, so nested types such as
            // BVSearchLogAdapt.GARNEMEX_Search_CULoginLog are looked up by their own name.
            Assert.Equal(Marshal.SizeOf(type), ManagedLayer_SizeOf(type.Name));
        }
    }
}
