/*
 * Each test drives the chat and conference classes directly, with no logged-in window. Tests that
 * need a monitor build a new MonitorGlobalParam and register it with GlobalParam.SetInstace before
 * creating the classes that take it. The constructor gives each test its own temporary folder
 * through XDG_DATA_HOME and copies the native libraries beside the assemblies that load them;
 * Dispose deletes the folder. The two history tests pass that folder to
 * SQLiteDBHelper.GetDBFilePath before any history query, so rows written in one test are not seen
 * by another.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EvneTra;
using SelraRix;
using Xunit;

namespace Tests.Monitor
{
    /// <summary>
    /// The chat and conference jobs of the monitor through its own classes: a one-to-one chat
    /// message sent, acknowledged and kept in the local history, the contacts' login instances,
    /// and the conference settings dialog.
    /// </summary>
    [Collection("Library")]
    public class ConferenceTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so the GUID gives every test
        /// its own folder, which Dispose removes.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "monitor-chat-" + Guid.NewGuid().ToString("N"));

        public ConferenceTests()
        {
            Directory.CreateDirectory(dir);
            // Environment variables are process-wide, so this changes the per-user data location
            // for everything that runs in this process from here on.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            // the stand-ins (and the SDK's data file) beside the assemblies that import them, where
            // Mono looks for them
            string libDir = Path.GetDirectoryName(typeof(GlobalParam).Assembly.Location);
            string exeDir = Path.GetDirectoryName(typeof(APIPlayer).Assembly.Location);
            // Each pair is a file name and its destination folder: the two library-side files go
            // beside the assembly holding GlobalParam, and the video player library goes beside
            // the one holding APIPlayer.
            foreach (string[] copy in new[] { new[] { "libManagedLayer.so", libDir }, new[] { "ManagedLayer.txt", libDir }, new[] { "libVideoPlayer.so", exeDir } })
            {
                // Built copies are looked for in a bin folder three levels above the test base
                // directory. A file already in place is never overwritten, and a built copy that
                // is missing is skipped without error.
                string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin", copy[0]);
                if (!File.Exists(Path.Combine(copy[1], copy[0])) && File.Exists(built))
                {
                    File.Copy(built, Path.Combine(copy[1], copy[0]));
                }
            }
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Builds a text message at the given hour, with minute 4 and second 5. The UTF-8 text
        /// fills the front of a zero-filled 512-byte buffer; longer text would make CopyTo throw.
        /// For example, hour 9 gives the 09:04:05 that the first test reads back.
        /// </summary>
        private static GARNEMEX_IM_Msg TextMsg(long id, string text, int hour)
        {
            GARNEMEX_IM_Msg msg = new GARNEMEX_IM_Msg();
            msg.iMsgID = id;
            msg.msgType = GARNEMEX_IM_TYPE.GARNEMEX_IMMSG_TEXT;
            msg.msgSendTime = new GARNEMEX_WallTime { iYear = 2024, iMonth = 3, iDay = 2, iHour = (byte)hour, iMinute = 4, iSecond = 5 };
            msg.stMsg = new byte[512];
            Encoding.UTF8.GetBytes(text).CopyTo(msg.stMsg, 0);
            return msg;
        }

        /// <summary>
        /// The id is passed as a parameter, so an unknown id gives an empty table rather than an
        /// error.
        /// </summary>
        private static DataTable History(long id)
        {
            return SQLiteDBHelper.ExecuteDataTable("select * from IMMsgRecord where id = @id", new SQLiteParameter("@id", id));
        }

        [Fact]
        public void SentChatMessageIsShownAndKeptInHistoryOnceTheServerAcknowledgesIt()
        {
            // Must run before any history query below, so that rows land in this test's folder.
            Assert.True(SQLiteDBHelper.GetDBFilePath(dir + Path.DirectorySeparatorChar));
            MonitorGlobalParam gp = new MonitorGlobalParam();
            GlobalParam.SetInstace(gp);
            gp.currentUser = new UserGroupInfo.UserInfo("alice") { Name = "Alice" };
            // The global instance is registered before CuSession and P2PTalk are built from it.
            // The current user's id is what later appears as the sender column of the history row.
            gp.garnemexSession = new CuSession(gp);
            P2PTalk p2pTalk = new P2PTalk(gp, new TreeView());
            gp.p2pTalk = p2pTalk;

            // The 7 passed here is the same value given to modChatPanelMsgTime below for this
            // chat.
            P2PTalkNode node = p2pTalk.GetP2PTalkManager().CreateP2PTalk(new UserGroupInfo.UserInfo("bob") { Name = "Bob" }, 7, "CU_bob");
            Assert.True(gp.p2pTalkMain.SetCurrentTalkNode(node));
            Assert.Same(node, gp.p2pTalkMain.GetCurrentSelectNode());

            // what the send button renders: the own message, numbered locally
            P2PTalkMsg msg = new P2PTalkMsg(node, P2PTalkMsg.MsgDialogType.Self);
            msg.SetSendUserInfo(gp.currentUser);
            msg.SetReceiveUserInfo(node.TalkUser);
            SingleIMMsgData single = new SingleIMMsgData();
            single.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IMMSG_TEXT;
            single.TextMsg = "hello bob";
            single.imMsg = TextMsg(0, "hello bob", 1);
            msg.CreateSingleMsg(single);
            // LocalMsgId 1 is what the answer is matched on: the answer carrying local id 1 stores
            // message 4242, while the one carrying 2 matches no rendered message and stores
            // nothing.
            msg.LocalMsgId = 1;
            Assert.NotNull(node.GetTalkRecvDialog().RenderP2PTalkMsg(msg, true));
            Assert.Same(msg, node.GetTalkRecvDialog().getChatPanelFirstMsg());

            // the server's answer gives the message its id and time; it then goes to the history
            p2pTalk.modChatPanelMsgTime("bob", 7, new[] { TextMsg(4242, "hello bob", 9) }, 1);
            // The stored send time comes from the server answer (hour 9), not from the locally
            // built message (hour 1).
            DataTable rows = History(4242);
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("alice", rows.Rows[0]["szsenduserid"]);
            Assert.Equal("bob", rows.Rows[0]["szrecvuserid"]);
            Assert.Equal("hello bob", rows.Rows[0]["stmsgcontent"]);
            Assert.Equal(DateTime.Parse("2024-03-02 09:04:05"), Convert.ToDateTime(rows.Rows[0]["szsendtime"]));

            // an answer for another local id stores nothing
            p2pTalk.modChatPanelMsgTime("bob", 7, new[] { TextMsg(4343, "other", 9) }, 2);
            Assert.Equal(0, History(4343).Rows.Count);
        }

        [Fact]
        public void CombinedMessagePartsAreNumberedAndAFailedWriteIsReported()
        {
            Assert.True(SQLiteDBHelper.GetDBFilePath(dir + Path.DirectorySeparatorChar));
            // The last argument is stored unchanged in icombmsgorder: 1 for a numbered part, and
            // -1 for the second row, which the test reads back as -1.
            Assert.True(OpeRecordDB.AddMsg(TextMsg(1, "part one", 1), "CU_1", "alice", "CONF_1", "", "", 1));
            Assert.True(OpeRecordDB.AddMsg(TextMsg(2, "last part", 1), "CU_1", "alice", "CONF_1", "", "", -1));
            Assert.Equal(1L, Convert.ToInt64(History(1).Rows[0]["icombmsgorder"]));
            Assert.Equal(-1L, Convert.ToInt64(History(2).Rows[0]["icombmsgorder"]));
            Assert.Equal("CONF_1", History(2).Rows[0]["szconfid"]);

            string saved = SQLiteDBHelper.ConnectionString;
            // A database inside a folder that does not exist cannot be opened, so AddMsg is
            // expected to return false rather than throw. This call relies on the default value of
            // the last parameter.
            SQLiteDBHelper.ConnectionString = "Data Source=" + Path.Combine(dir, "missing", "x.db") + ";Version=3;";
            Assert.False(OpeRecordDB.AddMsg(TextMsg(3, "lost", 1), "CU_1", "alice", "", "", "bob"));
            SQLiteDBHelper.ConnectionString = saved;
        }

        private static void Click(Control control)
        {
            // Raising the protected OnClick through reflection runs the control's Click handlers
            // without a shown window or real mouse input.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void VoiceClipPlaysWhenLocalAndIsFetchedFirstWhenNot()
        {
            MonitorGlobalParam gp = new MonitorGlobalParam();
            GlobalParam.SetInstace(gp);
            gp.garnemexSession = new CuSession(gp);
            // ConferenceRight holds currentAudioCtrl, which the asserts use to tell whether a clip
            // went to the player.
            gp.conferenceRight = new ConferenceRight(gp);

            // a clip recorded here plays at once, and the player's events come back to it
            string clip = Path.Combine(dir, "clip.aac");
            // With a file at the clip's path, the sent control takes the play branch: it becomes
            // currentAudioCtrl and creates no FileData.
            File.WriteAllBytes(clip, new byte[64]);
            ConferenceDialogAudio sent = new ConferenceDialogAudio(false, ConferenceFileUpDownLoad.ChatType.P2P);
            sent.SetGlobalParam(gp);
            sent.AudioType = ConferenceDialogAudio.Audio_Type.Send;
            sent.IMMsgData.stFile.FilePath = clip;
            Click(sent);
            Assert.Same(sent, gp.conferenceRight.currentAudioCtrl);
            Assert.Null(sent.FileData);

            // a received clip not on disk is downloaded first, and the player is left alone
            ConferenceDialogAudio received = new ConferenceDialogAudio(true, ConferenceFileUpDownLoad.ChatType.P2P);
            received.SetGlobalParam(gp);
            received.UserAccount = "bob";
            // This path is not on disk, so the click builds FileData marked for download under the
            // contact's account, and currentAudioCtrl stays the sent control.
            received.IMMsgData.stFile.FilePath = "/temp/2024-03-02/clip_0123.aac";
            Click(received);
            Assert.True(received.FileData.isDownload);
            Assert.Equal("bob", received.FileData.UserAccount);
            Assert.Same(sent, gp.conferenceRight.currentAudioCtrl);
        }

        [Fact]
        public void ContactLoginInstancesBindAndReleaseTheOpenChat()
        {
            GlobalParam.SetInstace(new MonitorGlobalParam());
            P2PTalkUserManager users = new P2PTalkUserManager(null);
            P2PTalkUser bob = users.AddP2PTalkUser(new UserGroupInfo.UserInfo("bob"));
            // Adding the same id in other letter case returns the existing user, so user ids
            // compare without regard to case.
            Assert.Same(bob, users.AddP2PTalkUser(new UserGroupInfo.UserInfo("BOB")));
            P2PTalkNode chat = new P2PTalkNode(null, null);

            // Three logins, one of them repeated: the duplicate adds no instance, so the count is
            // 2. The chat binds to the first login (CU_1, 11) and keeps it when the second
            // arrives.
            users.onUserLogin("bob", "", "CU_1", 11, null, chat);
            users.onUserLogin("bob", "", "UA_2", 12, null, chat);
            users.onUserLogin("bob", "", "UA_2", 12, null, chat);
            Assert.Equal(2, bob.UserLoginInstanceList.Count);
            Assert.Equal("CU_1", chat.DeviceID);
            Assert.Equal(11, chat.ApplierID);
            // GetUserInfo needs both the device id and the index to match, so the same device with
            // index 13 gives null.
            Assert.True(users.IsExistUALoginInstance("bob"));
            Assert.Same(bob.TalkUserInfo, users.GetUserInfo("UA_2", 12));
            Assert.Null(users.GetUserInfo("UA_2", 13));

            // the chat's own login leaves: it falls back to the other one
            users.onUserLogout("bob", "CU_1", 11, chat);
            Assert.Equal("UA_2", chat.DeviceID);
            Assert.Equal(12, chat.ApplierID);
            // Once both logins leave, the chat falls back to an empty device id and index 0, and
            // the user has no login instance left.
            users.onUserLogout("bob", "UA_2", 12, chat);
            Assert.Equal(string.Empty, chat.DeviceID);
            Assert.Equal(0, chat.ApplierID);
            Assert.False(users.IsExistUserLoginInstance("bob"));
        }

        [Fact]
        public void ConferenceSettingsGiveTheSdkModeBits()
        {
            Conference.Conf chairman = new Conference.Conf("CONF_1", Conference.Conf.Character.Creater);
            chairman.name = "daily";
            // 1 + 32 + 128 + 256 = 417 comes back whole as BVSDKConferenceMode, and
            // ConfAutoStarted is then true.
            chairman.iMode = 1 + 32 + 128 + 256;
            FormCreateConference form = new FormCreateConference(chairman);
            Assert.Equal("daily", form.ConferenceName);
            Assert.Equal(chairman.iMode, form.BVSDKConferenceMode);
            Assert.True(form.ConfAutoStarted());

            // the chairman options mean nothing to a discussion group
            Conference.Conf discussion = new Conference.Conf("CONF_2", Conference.Conf.Character.Creater);
            // 16 + 128 + 256 = 400 comes back as just 16, and ConfAutoStarted is false.
            discussion.iMode = 16 + 128 + 256;
            form = new FormCreateConference(discussion);
            Assert.Equal(16, form.BVSDKConferenceMode);
            Assert.False(form.ConfAutoStarted());
        }
    }
}
