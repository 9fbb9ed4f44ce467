using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelraRix;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Entity;
using spPlugInterrelate_Event;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// The protobuf requests and replies: a plug-in's request goes out through GARNEMEXSendCmdFacade,
    /// and the SDK's reply comes back through SndCmdEventHandler, the main form and ConvertAssist to
    /// the plug-in's GARNEMEXDataEvent.
    /// </summary>
    [Collection("Library")]
    public class ProtobufTests
    {
        /// <summary>
        /// Only OnSearchFile records anything; the plug-in's other callbacks are left empty.
        /// </summary>
        private class DataEvent : GARNEMEXDataEvent
        {
            public int calls;
            public ResultValue result;
            public List<GARNEMEX.Search.Search_FileInfo> files;

            public void OnSearchFile(ResultValue result, List<GARNEMEX.Search.Search_FileInfo> fileInfo)
            {
                calls++;
                this.result = result;
                files = fileInfo;
            }

            public void FileTransferOnEvent(ResultValue result, ManagedLayer.Layer_LCMT_File_TransferParam_OnEvent message) { }

            public void OnDialogEvent(ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_OnEvent message) { }
        }

        private static GARNEMEXPlugInformation PlugInfo()
        {
            // CreateInstance is a non-public static method, so it is reached by reflection and
            // given a version string.
            return (GARNEMEXPlugInformation)typeof(GARNEMEXPlugInformation)
                .GetMethod("CreateInstance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { "1.0.0.0" });
        }

        /// <summary>
        /// Hands the reply to the library as the SDK does: raw bytes through the registered callback.
        /// </summary>
        private static void Reply(GlobalParam globalParam, int method, int submethod, int result, GARNEMEX.Search.Search_Response body)
        {
            ManagedLayer.LayerResponse response = new ManagedLayer.LayerResponse();
            response.request = new ManagedLayer.LayerRequest();
            response.request.method = method;
            response.request.submethod = submethod;
            response.iResult = result;
            // The search body is serialized on its own and carried as the Payload of the outer
            // response, which is then serialized as a whole.
            response.Payload = SpProtoBuf.Help.SerializeToArray(body);
            byte[] data = SpProtoBuf.Help.SerializeToArray(response);
            IntPtr ptr = Marshal.AllocHGlobal(data.Length);
            Marshal.Copy(data, 0, ptr, data.Length);
            // The assertions right after each Reply show that the plug-in is called before this
            // returns. The buffer is freed only after that.
            globalParam.cmdEventHandler.onResponseResult(method, submethod, 0, ptr, data.Length);
            Marshal.FreeHGlobal(ptr);
        }

        private static GARNEMEX.Search.Search_Response Files(GARNEMEX.Search.SearchType type, params uint[] sizes)
        {
            GARNEMEX.Search.Search_Response body = new GARNEMEX.Search.Search_Response();
            body.stSearchInfo = new GARNEMEX.Search.SearchInfo();
            body.stSearchInfo.iType = (uint)type;
            // The count follows the number of sizes given, so a call with none gives an empty list
            // with count 0.
            body.stSearchInfo.iCount = (uint)sizes.Length;
            foreach (uint size in sizes)
            {
                GARNEMEX.Search.Search_FileInfo file = new GARNEMEX.Search.Search_FileInfo();
                file.iFileSize = size;
                // Every file gets the same begin time; the first test checks that it survives the
                // round trip.
                file.iTimeBegin = 1700000000UL;
                body.pFileInfo.Add(file);
            }
            return body;
        }

        [Fact]
        public void FileSearchGoesOutAndItsFilesReachThePlugIn()
        {
            LibraryHost.MainForm form;
            LibraryHost.Interface ui;
            GlobalParam globalParam = LibraryHost.Start(out form, out ui);
            IntPtr session = LibraryHost.Login(globalParam, form);
            Assert.NotEqual(IntPtr.Zero, session);

            GARNEMEXPlugInformation info = PlugInfo();
            DataEvent plugIn = new DataEvent();
            GARNEMEXSession garnemexSession = (GARNEMEXSession)form.GarnemexSession;
            Assert.True(garnemexSession.EventListener.RegisterListener(info, plugIn));

            GARNEMEX.Search.SearchInfo searchInfo = new GARNEMEX.Search.SearchInfo();
            searchInfo.iType = (uint)GARNEMEX.Search.SearchType.File;
            searchInfo.iCount = 100;
            // Only the return code of sending the request is checked. The reply the plug-in
            // receives is the one Reply injects below.
            ResultValue sent = form.GARNEMEXCmd.SendCmd_Request_Search_FileFilter(session, info, "PU_0001", 0, searchInfo, new GARNEMEX.Search.Search_FileFilter());
            Assert.Equal(ResultValue.GARNEMEX_RESULT_S_OK, sent);

            // The Database method with the Search submethod reaches OnSearchFile, and result 0
            // arrives as S_OK with both file sizes in order.
            Reply(globalParam, (int)GARNEMEX.MethodType.Database, (int)GARNEMEX.Database.Subdir.Search, 0, Files(GARNEMEX.Search.SearchType.File, 1024, 2048));
            Assert.Equal(1, plugIn.calls);
            Assert.Equal(ResultValue.GARNEMEX_RESULT_S_OK, plugIn.result);
            Assert.Equal(new uint[] { 1024, 2048 }, plugIn.files.ConvertAll(f => f.iFileSize).ToArray());
            Assert.Equal(1700000000UL, plugIn.files[0].iTimeBegin);

            // Registering the same object again keeps one entry: the next reply arrives once.
            Assert.True(garnemexSession.EventListener.RegisterListener(info, plugIn));
            Reply(globalParam, (int)GARNEMEX.MethodType.Database, (int)GARNEMEX.Database.Subdir.Search, 0, Files(GARNEMEX.Search.SearchType.File, 1));
            Assert.Equal(2, plugIn.calls);

            // Logs out and disposes the form, so the next test in the collection does not find
            // this session open.
            globalParam.garnemexSession.logout("127.0.0.1", 9701);
            form.Dispose();
        }

        [Fact]
        public void AFailedSearchReachesThePlugInWithItsCodeAndOtherSearchesDoNot()
        {
            LibraryHost.MainForm form;
            LibraryHost.Interface ui;
            GlobalParam globalParam = LibraryHost.Start(out form, out ui);
            DataEvent plugIn = new DataEvent();
            GARNEMEXSession garnemexSession = (GARNEMEXSession)form.GarnemexSession;
            // A null listener is refused, and the call returns false.
            Assert.False(garnemexSession.EventListener.RegisterListener(PlugInfo(), (GARNEMEXDataEvent)null));
            Assert.True(garnemexSession.EventListener.RegisterListener(PlugInfo(), plugIn));

            // A nonzero result code reaches the plug-in as its ResultValue, here with an empty
            // file list.
            Reply(globalParam, (int)GARNEMEX.MethodType.Database, (int)GARNEMEX.Database.Subdir.Search,
                (int)ResultValue.GARNEMEX_RESULT_E_TIMEOUT, Files(GARNEMEX.Search.SearchType.File));
            Assert.Equal(1, plugIn.calls);
            Assert.Equal(ResultValue.GARNEMEX_RESULT_E_TIMEOUT, plugIn.result);

            // A reply whose search type is Unknown is not handed on, so the count stays at 1.
            Reply(globalParam, (int)GARNEMEX.MethodType.Database, (int)GARNEMEX.Database.Subdir.Search, 0, Files(GARNEMEX.Search.SearchType.Unknown, 5));
            Assert.Equal(1, plugIn.calls);
            // This test never logged in, so disposing the form is the only cleanup.
            form.Dispose();
        }
    }
}
