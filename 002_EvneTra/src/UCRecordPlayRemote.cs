/*
 * Drives remote recording playback across four player windows, each of which can be bound to one
 * cursor on a shared time scale. A search response turns each returned file into a TagSelectFile,
 * wraps it in a coloured time span, and loads the spans onto the cursor bound to the chosen
 * player. Moving a cursor, or pressing Open, starts the matching file through the player's SDK
 * calls. The SDK then reports open and close results through the dialog event and playback
 * position through the render event; both are marshalled to the UI thread to update buttons,
 * messages and the cursor position. Every SDK call takes its handle and session from the
 * MonitorGlobalParam singleton.
 */
using spPlugInterrelate_Cmd;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TimeScale;
using System.Collections.Generic;
using LogUtility;
using static SelraRix.BVSearchLogAdapt;
using SelraRix;


namespace EvneTra
{
    /// <summary>
    /// 远程回放用户控件
    /// </summary>
    public partial class UCRecordPlayRemote : UserControl
    {
        public UCRecordPlayRemoteLeftPanel LeftPanel { get; set; }

        /// <summary>
        /// Per-file record shared by reference between a time span's Tag and a player's
        /// TagPlayFile, so updating one object is seen from both sides.
        /// </summary>
        class TagSelectFile
        {
            public string FileName { get; set; }
            public DateTime FileStartTime { get; set; }
            public DateTime FileEndTime { get; set; }
            /// <summary>
            /// Position within the file to resume from; set to FileStartTime on search, then moved
            /// by cursor drags and by render events, and read by the Open button as the start
            /// offset.
            /// </summary>
            public DateTime SelectTime { get; set; }
            public TimeZoneInfo ZoneInfo { get; set; }
            /// <summary>
            /// When empty, the Open button falls back to the channel taken from the cursor ID;
            /// cursor-driven opens pass it as is.
            /// </summary>
            public string NRU_ID { get; set; }
            public StorageFileType FileType { get; set; }
        }

        /// <summary>
        /// The nonius count and the player count are both set to 4 so that each player can own its
        /// own cursor.
        /// </summary>
        public UCRecordPlayRemote()
        {
            InitializeComponent();

            /* 目前只能支持4路远程回放 */
            mTimeScale.SetNoniusCount(4);
            mPlayerPanel.SetPlayerCount(4);

            // The two callbacks are created once and kept in fields, so the same delegate
            // instances are handed to every PlayRemoteRecort call.
            mOnDlgEvent = new CuDialogEventHandler.GARNEMEX_Dialog_OnDialogEvent(Dialog_OnDialogEvent);
            mOnRenderEvent = new CuDialogEventHandler.GARNEMEX_Dialog_OnRenderEvent(GARNEMEX_Dialog_OnRenderEvent);
            // Cursor moves drive playback and player selection keeps the scale in sync, so the two
            // handlers feed each other: NoniusTimeChanged calls Checked, which raises
            // PlayerChecked.
            mTimeScale.NoniusTimeChanged += MTimeScale_NoniusTimeChanged;
            mPlayerPanel.PlayerChecked += MPlayerPanel_PlayerChecked;
        }

        /// <summary>
        /// Brings the speed label, the current cursor and the Open/Close caption in line with the
        /// player that was just selected.
        /// </summary>
        private void MPlayerPanel_PlayerChecked(object sender, EventArgs e)
        {
            UCVideoPlayer ucPlayer = sender as UCVideoPlayer;
            if (ucPlayer == null) return;

            // Speed is stored as a percentage, so 100 shows "x 1.00" and 50 shows "x 0.50".
            mLabSpeed.Text = String.Format("x {0:0.00}", ucPlayer.Speed * 1.0 / 100);

            int nIndex = -1;
            CursorNonius nonius = ucPlayer.TagNonius as CursorNonius;
            if (nonius != null)
            {
                nIndex = nonius.Index;
            }
            mTimeScale.SetCurrentNonius(nIndex);
            // A player with no bound cursor gives -1, which clears the current cursor; the scale
            // only recentres on that cursor when real event args are passed, placing its time 200
            // pixels from the left.
            if (nIndex != -1 && e != null)
            {
                mTimeScale.SetOffsetTime(nonius.CurrentTime);
                mTimeScale.SetOffsetPix(200);
            }


            // The caption shows the action the button will take next, so an open player shows the
            // Close text.
            if (ucPlayer.IsOpend)
            {
                mBtnOpen.Text = strClose;
            }
            else
            {
                mBtnOpen.Text = strOpen;
            }
        }

        /// <summary>
        /// Callback for dialog open/close results; the matching player is looked up by its dialog
        /// handle, and events for unknown handles are dropped.
        /// </summary>
        void Dialog_OnDialogEvent(IntPtr dialog, int eventCode, int errorCode, int mediaDir)
        {
            UCVideoPlayer ucPlay = mPlayerPanel.GetPlayer(dialog);
            if (ucPlay != null)
            {
                DialogEventType evt = (DialogEventType)(eventCode);
                ResultValue result = (ResultValue)(errorCode);
                GARNEMEXMediaDir dir = GARNEMEXMediaDir.Convert(mediaDir);
                if (evt == DialogEventType.GARNEMEX_EVENT_END)
                {
                    Console.Write("");
                }

                // BeginInvoke needs a window handle, so events arriving before the handle exists
                // are discarded; after that the UI work runs on the control's thread.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new Action<UCVideoPlayer>(p =>
                        {
                            string tip = string.Empty;
                            if (evt == DialogEventType.GARNEMEX_EVENT_BEGIN)
                            {
                                tip = MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开");
                                // Both S_OK and NRU_RECORD_ACTIVED count as success for the button
                                // caption and the message.
                                if (result == ResultValue.BVC_RESULT_S_OK || result == ResultValue.BVC_NRU_RECORD_ACTIVED)
                                {
                                    mBtnOpen.Text = strClose;
                                }
                            }
                            else if (evt == DialogEventType.GARNEMEX_EVENT_END)
                            {
                                tip = MultiLanguage.ConvertString2("SHOW_BOX_MSG", "关闭");
                                if (result == ResultValue.BVC_RESULT_S_OK || result == ResultValue.BVC_NRU_RECORD_ACTIVED)
                                {
                                    mBtnOpen.Text = strOpen;
                                }
                            }


                            if (result == ResultValue.BVC_RESULT_S_OK || result == ResultValue.BVC_NRU_RECORD_ACTIVED)
                            {
                                ShowInfo(string.Format("{0}{1}", tip, MultiLanguage.ConvertString2("SHOW_BOX_MSG", "视频成功")));
                            }
                            else
                            {
                                ShowInfo(string.Format("{0}{1}, {2}", tip, MultiLanguage.ConvertString2("SHOW_BOX_MSG", "视频失败"), result));
                            }
                            // Only a plain S_OK open re-applies a non-default speed and starts
                            // saving, since a freshly opened stream does not carry the player's
                            // stored speed.
                            if (evt == DialogEventType.GARNEMEX_EVENT_BEGIN && result == ResultValue.BVC_RESULT_S_OK)
                            {
                                if (ucPlay.Speed != 100)
                                {
                                    MonitorGlobalParam monitorGlobalParam = SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam;
                                    if (monitorGlobalParam != null)
                                    {
                                        IntPtr hGarnemex = monitorGlobalParam.garnemexSdkHandle;
                                        ucPlay.ChangeSpeed(hGarnemex, ucPlay.Speed);
                                    }
                                }

                                // A non-zero return from SaveRecord is reported only as a warning;
                                // playback continues.
                                if (ucPlay.IsSaveRecord)
                                {
                                    int iRet = ucPlay.SaveRecord(true);
                                    if (iRet != 0)
                                    {
                                        string warningInfo = MultiLanguage.ConvertString("SHOW_BOX_MSG", "SAVE_FILE_FAIL", "保存文件失败：");
                                        ShowWarn(warningInfo);
                                    }
                                }
                            }
                            // On close the background image is dropped; an NRU_RECORD_ACTIVED
                            // close also clears the played file and moves the player's cursor to
                            // the next time span.
                            if (evt == DialogEventType.GARNEMEX_EVENT_END)
                            {
                                ucPlay.Refresh();
                                ucPlay.BackgroundImage = null;
                                if (result == ResultValue.BVC_NRU_RECORD_ACTIVED)
                                {
                                    ucPlay.TagPlayFile = string.Empty;

                                    mTimeScale.MoveToNextTs(ucPlay.TagNonius as CursorNonius);
                                }
                            }
                        }), ucPlay);
                }
            }
        }

        /// <summary>
        /// Render callback carrying the presentation timestamp, which the code treats as
        /// microseconds since 1970.
        /// </summary>
        void GARNEMEX_Dialog_OnRenderEvent(IntPtr hDialog, Int32 mediaType, Int64 pts)
        {
            UCVideoPlayer ucPlan = mPlayerPanel.GetPlayer(hDialog);
            if (ucPlan != null && ucPlan.TagNonius != null)
            {
                // Throttles updates to one per second: the difference in microseconds divided by
                // 1000 gives milliseconds, so a gap of 1,500,000 becomes 1500 and passes, while
                // 900,000 becomes 900 and is skipped.
                long time = Math.Abs(pts - ucPlan.PTS) / 1000;
                if (time >= 1000)
                {
                    // PTS is stored before the UI work is queued, so later render events measure
                    // their gap from this frame.
                    ucPlan.PTS = pts;

                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            TagSelectFile file = ucPlan.TagPlayFile as TagSelectFile;
                            if (file != null)
                            {
                                // pts / 1000 gives milliseconds from the epoch; the result is
                                // shown in local time and also stored as SelectTime so a later
                                // Open resumes from here.
                                DateTime time1 = new DateTime(1970, 1, 1).AddMilliseconds(pts / 1000);
                                CursorNonius nonius = ucPlan.TagNonius as CursorNonius;
                                mTimeScale.SetNoniusCurrentTime(nonius.Index, time1.ToLocalTime());
                                file.SelectTime = time1.ToLocalTime();
                            }
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Runs when a cursor is moved; it records the new time and, when the bound player is open,
        /// either switches to the file under the cursor or seeks within the current one.
        /// </summary>
        private void MTimeScale_NoniusTimeChanged(CursorNonius nonius)
        {
            // A cursor outside every time span has no CurrentTs, and nothing is done.
            if (nonius.CurrentTs != null)
            {
                UCVideoPlayer ucPlayer = nonius.Tag as UCVideoPlayer;
                TagSelectFile selFile = nonius.CurrentTs.Tag as TagSelectFile;
                if (selFile != null)
                {
                    selFile.SelectTime = nonius.CurrentTime;
                    if (ucPlayer != null && ucPlayer.IsOpend)
                    {
                        MonitorGlobalParam monitorGlobalParam = SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam;
                        if (monitorGlobalParam == null)
                        {
                            return;
                        }
                        IntPtr hGarnemex = monitorGlobalParam.garnemexSdkHandle;
                        IntPtr session = monitorGlobalParam.garnemexSession.DefaultSession.session;

                        // Both values come from the same span: a cursor 2 min 30.5 s after the
                        // file start gives sec 150 for opening and offset 150500 ms for jumping.
                        TimeSpan sp = nonius.CurrentTime - selFile.FileStartTime;
                        Int32 sec = (int)sp.TotalSeconds;
                        Int32 offset = (int)sp.TotalMilliseconds;

                        // Reference comparison: a different TagSelectFile means a different file,
                        // so the player is closed and reopened at the new second offset.
                        if (ucPlayer.TagPlayFile != selFile)
                        {
                            ucPlayer.Close(hGarnemex);
                            Int32 iRet = ucPlayer.PlayRemoteRecort(hGarnemex, session, selFile.NRU_ID, selFile.FileName, selFile.FileType, sec, mOnDlgEvent, mOnRenderEvent);
                            if (iRet == 0)
                            {
                                ucPlayer.TagPlayFile = selFile;
                            }
                            else
                            {
                                ShowWarn(string.Format("{0}{1}", MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开录像失败, 错误码:"), iRet));
                            }
                        }
                        else
                        {
                            // While a recording is being saved, seeking is refused and the scale
                            // is told to allow cursor positioning again.
                            if (ucPlayer.IsSaveRecord)
                            {
                                mTimeScale.EnableSetNoniusPos();
                                ShowWarn(string.Format("录像中, 无法跳转"));
                            }
                            else
                            {
                                ucPlayer.Jump(hGarnemex, offset);
                            }
                        }
                        Console.WriteLine(string.Format("选择文件: {0}  {1}", selFile.FileName, nonius.CurrentTime));
                    }
                }
                // Selecting the player also fires PlayerChecked, which updates the speed label and
                // Open caption.
                if (ucPlayer != null)
                {
                    ucPlayer.Checked();
                    mTimeScale.SetCurrentNonius(nonius.Index);
                }
            }
        }

        /// <summary>
        /// Shared click handler for every control-panel button; it needs the global parameters, a
        /// default session and a selected player, and returns early if any is missing.
        /// </summary>
        private void mOnButtonClick(object sender, EventArgs e)
        {
            string channel = "";
            MonitorGlobalParam globalParam = SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam;
            if (globalParam == null)
            {
                return;
            }
            if (globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            IntPtr hGarnemex = globalParam.garnemexSdkHandle;
            IntPtr session = globalParam.garnemexSession.DefaultSession.session;

            UCVideoPlayer ucPlayer = mPlayerPanel.GetCurrentPlayer();
            if (ucPlayer == null)
            {
                string warningInfo = MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择窗口");
                ShowWarn(warningInfo);
                return;
            }

            #region 按钮处理
            // Open toggles: an open player is closed, otherwise the file under its cursor is
            // started at SelectTime.
            if (sender == mBtnOpen)
            {
                if (ucPlayer.IsOpend)
                {
                    ucPlayer.Close(hGarnemex);
                }
                else
                {
                    TagSelectFile file = null;
                    CursorNonius nonius = ucPlayer.TagNonius as CursorNonius;
                    // The channel is the cursor ID up to its last underscore, for example "A_B_3"
                    // gives "A_B".
                    if (nonius != null && nonius.ID != "")
                    {
                        channel = nonius.ID.Substring(0, nonius.ID.LastIndexOf("_"));
                    }
                    if (nonius != null)
                    {
                        if (nonius.CurrentTs != null && nonius.CurrentTs.Tag != null)
                        {
                            Console.WriteLine("播放器{0}, 时间条{1}", ucPlayer.Name, nonius.Index);
                            file = nonius.CurrentTs.Tag as TagSelectFile;
                            if (file == null)
                            {
                                ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "内部逻辑异常, 没有对应文件"));
                            }
                            else
                            {
                                // Starts from the last remembered position within the file,
                                // truncated to whole seconds.
                                TimeSpan sp = file.SelectTime - file.FileStartTime;
                                Int32 sec = (int)sp.TotalSeconds;

                                int iRet = -1;
                                if (file.NRU_ID == "")
                                {
                                    iRet = ucPlayer.PlayRemoteRecort(hGarnemex, session, channel, file.FileName, file.FileType, sec, mOnDlgEvent, mOnRenderEvent);
                                }
                                else
                                {
                                    iRet = ucPlayer.PlayRemoteRecort(hGarnemex, session, file.NRU_ID, file.FileName, file.FileType, sec, mOnDlgEvent, mOnRenderEvent);
                                }
                                if (iRet == 0)
                                {
                                    ucPlayer.TagPlayFile = file;
                                }
                                else
                                {
                                    ShowWarn(string.Format("{0} {1}", MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开录像失败, 错误码:"), iRet));
                                }
                            }
                        }
                        else
                        {
                            ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "没有选择播放的文件"));
                        }
                    }
                    else
                    {
                        ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "播放窗口没有对应检索文件"));
                    }
                }
            }
            else if (sender == mBtnPlay)
            {
                ucPlayer.Resume(hGarnemex);
            }
            else if (sender == mBtnPause)
            {
                ucPlayer.Pause(hGarnemex);
            }
            else if (sender == mBtnStep)
            {
                ucPlayer.Step(hGarnemex);
            }
            else if (sender == mBtnReset)
            {
                ucPlayer.Close(hGarnemex);
                CursorNonius nonius = ucPlayer.TagNonius as CursorNonius;
                if (nonius != null)
                {
                    mTimeScale.Clear(nonius.Index);
                }
                ucPlayer.Clear();
            }
            else if (sender == mBtnSpeedAdd)
            {
                // Doubles the speed percentage, 100 to 200; the label changes only when the SDK
                // call returns 0.
                if (ucPlayer.ChangeSpeed(hGarnemex, ucPlayer.Speed * 2) == 0)
                {
                    mLabSpeed.Text = String.Format("x {0:0.00}", ucPlayer.Speed * 1.0 / 100);
                }
            }
            else if (sender == mBtnSpeedSub)
            {
                // Halves with integer division, so 100 becomes 50, then 25, then 12, shown as "x
                // 0.12".
                if (ucPlayer.ChangeSpeed(hGarnemex, ucPlayer.Speed / 2) == 0)
                {
                    mLabSpeed.Text = String.Format("x {0:0.00}", ucPlayer.Speed * 1.0 / 100);
                }
            }//截图
            else if (sender == mBtnCapture)
            {
                // Capture needs an open player that has a played file, since the file name and
                // start time name the image.
                TagSelectFile file = ucPlayer.TagPlayFile as TagSelectFile;
                if (ucPlayer.IsOpend && file != null)
                {
                    FileInfo p = new FileInfo(file.FileName);

                    string pt = string.Empty;
                    // With default-path saving on, images go to root\yyyyMMdd\ named by the file's
                    // start date, and the folder is created if absent; an empty root stops with a
                    // message.
                    if (globalParam.config.SaveCapture2DefaultPath)
                    {
                        if (globalParam.config.DefaultCaptureRoot == null || globalParam.config.DefaultCaptureRoot.Length == 0)
                        {
                            ShowInfo("请先设置截图默认保存位置");
                            return;
                        }
                        else
                        {
                            pt = string.Format("{0}\\{1}\\", globalParam.config.DefaultCaptureRoot, file.FileStartTime.ToString("yyyyMMdd"));
                            if (!Directory.Exists(pt))
                            {
                                Directory.CreateDirectory(pt);
                            }
                        }
                    }
                    // No path yet means the user picks a folder; cancelling ends the capture, and
                    // the choice may be kept as the new default root.
                    if (pt.Length == 0)
                    {
                        FolderBrowserDialog fb = new FolderBrowserDialog();
                        if (fb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (globalParam.config.SaveLastPathAsDefaultCapturePath)
                            {
                                globalParam.config.DefaultCaptureRoot = fb.SelectedPath;
                            }

                            pt = string.Format("{0}\\{1}\\", fb.SelectedPath, file.FileStartTime.ToString("yyyyMMdd"));

                            if (!Directory.Exists(pt))
                            {
                                Directory.CreateDirectory(pt);
                            }
                        }
                        else
                        {
                            return;
                        }
                    }

                    // PTS in microseconds divided by 1,000,000 truncates to whole seconds, so the
                    // millisecond offset in the name is always a multiple of 1000.
                    DateTime playpt = new DateTime(1970, 1, 1).AddSeconds(ucPlayer.PTS / 1000000);
                    TimeSpan timeSpan = playpt - file.FileStartTime;

                    // The name is the file's base name, an underscore and the offset in
                    // milliseconds, for example a base name "rec" with offset 90000 gives
                    // rec_90000.jpg.
                    string nameStr = p.Name.Replace(p.Extension, string.Empty);
                    string fullname = string.Format("{0}\\{1}_{2}.jpg", pt, nameStr, timeSpan.TotalMilliseconds);

                    int quality = globalParam.config.CaptureQuality;

                    int iRet = ucPlayer.CapturePicture(hGarnemex, fullname, quality);
                    if (iRet == 0)
                    {
                        ShowInfo(string.Format("{0} {1}", MultiLanguage.ConvertString2("SHOW_BOX_MSG", "截图成功, 文件路径:"), fullname));
                    }
                    else
                    {
                        ShowWarn(string.Format("{0} {1}", MultiLanguage.ConvertString2("SHOW_BOX_MSG", "截图失败, 错误码:"), iRet));
                        LogUtility.Logger.Error(string.Format("截图失败, 错误码: {0}, 文件路径: {1}", iRet, fullname));
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// After a resize, only the current player's rendering size is updated through the SDK.
        /// </summary>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);

            MonitorGlobalParam monitorGlobalParam = SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam;
            if (monitorGlobalParam != null)
            {
                UCVideoPlayer currPlayer = mPlayerPanel.GetCurrentPlayer();
                if (currPlayer != null)
                {
                    currPlayer.ModifySize(monitorGlobalParam.garnemexSdkHandle);
                }
            }
        }

        /// <summary>
        /// 查询录像检查, 内部逻辑, 如果没有选择播放窗口默认第一个窗口
        /// </summary>
        /// <returns></returns>
        public bool CheckQueryRecord()
        {
            // When no player is selected the first one is selected, so a later query has a target;
            // the warning appears only when there are no players at all.
            UCVideoPlayer ucPlayer = mPlayerPanel.GetCurrentPlayer();
            if (ucPlayer != null)
            {
                return true;
            }
            if (mPlayerPanel.PlayerList.Count > 0)
            {
                mPlayerPanel.PlayerList[0].Checked();
                return true;
            }
            ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "选择播放窗口"));

            return false;
        }

        /// <summary>
        /// 设备掉线, 清空设备相关的远程回放页面
        /// </summary>
        internal void onServerDisconnect()
        {
            mTimeScale.Clear(-1);
        }

        /// <summary>
        /// 请求远程录像
        /// </summary>
        /// <param name="puid"></param>
        /// <param name="chanelId"></param>
        internal void QueryRecord(string puid, int chanelId)
        {
            // Empties the time spans of the cursor bound to the current player; a player with no
            // cursor is left alone.
            UCVideoPlayer ucCurrPlayer = mPlayerPanel.GetCurrentPlayer();
            if (ucCurrPlayer != null)
            {
                CursorNonius nonius = ucCurrPlayer.TagNonius as CursorNonius;
                if (nonius != null)
                {
                    mTimeScale.SetNoniusIndexTime(nonius.Index, new List<ColouredTimeSpan>(), null, null);
                }
            }
        }

        /// <summary>
        /// 搜索回应
        /// </summary>
        /// <param name="searchResponse"></param>
        public void OnSearchResponse(BVSearchResponse searchResponse)
        {
            // Only responses whose search type is 1 are handled; others are ignored.
            if (searchResponse.searchInfo.iType == 1)
            {
                ShowInfo(string.Format("{0} {1}", MultiLanguage.ConvertString2("SHOW_BOX_MSG", "检索结果:"), searchResponse.searchInfo.iCount));
                if (searchResponse.fileInfo != null)
                {
                    // The time zone comes from the first file alone and is applied to every file
                    // in the response; it stays null if detection fails.
                    TimeZoneInfo zoneInfo = null;
                    if (searchResponse.fileInfo.Count > 0)
                    {
                        GARNEMEX_Search_FileInfo info = searchResponse.fileInfo[0];
                        zoneInfo = DateHelper.GetTimeZoneInfo(info.filePath, info.iTimeBegin);
                        if (zoneInfo != null)
                        {
                            Console.WriteLine("时区信息 TimeZoneInfo: " + zoneInfo.ToString());
                        }
                        else
                        {
                            ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "时区检测失败"));
                        }
                    }

                    List<ColouredTimeSpan> ts = new List<ColouredTimeSpan>();
                    foreach (GARNEMEX_Search_FileInfo BVFile in searchResponse.fileInfo)
                    {
                        DateTime fileTimeStart = DateHelper.ConvertIntDateTime(BVFile.iTimeBegin, zoneInfo);
                        DateTime fileTimeEnd = DateHelper.ConvertIntDateTime(BVFile.iTimeEnd, zoneInfo);

                        TagSelectFile file = new TagSelectFile()
                        {
                            FileName = BVFile.filePath,
                            FileStartTime = fileTimeStart,
                            FileEndTime = fileTimeEnd,
                            ZoneInfo = zoneInfo,
                            NRU_ID = BVFile.sourceID,
                            FileType = (StorageFileType)BVFile.iFileType
                        };
                        // A newly listed file starts playback at its beginning until a cursor move
                        // or render event changes SelectTime.
                        file.SelectTime = fileTimeStart;
                        ts.Add(new ColouredTimeSpan(fileTimeStart, fileTimeEnd, BVFile.iRecordType) { Tag = file });
                    }

                    string channeName = string.Empty;
                    // The label comes from the first file's name split into at most four parts on
                    // '_'; the first three form the name, so "a_b_c_d_e.mp4" gives "a_b_c", while
                    // a name with fewer parts aborts the load.
                    if (ts.Count > 0)
                    {
                        ColouredTimeSpan s = ts[0];
                        TagSelectFile f = s.Tag as TagSelectFile;
                        FileInfo p = new FileInfo(f.FileName);

                        string[] arr = p.Name.Split(new char[] { '_' }, 4);

                        if (arr == null || arr.Length != 4)
                        {
                            ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "文件名解析出错") + f.FileName);
                            return;
                        }
                        else
                        {
                            channeName = string.Format("{0}_{1}_{2}", arr[0], arr[1], arr[2]);
                        }
                    }
                    CursorNonius nonius = null;

                    UCVideoPlayer player;
                    // Results go to the selected player, or else to the first player that is not
                    // open.
                    player = mPlayerPanel.GetCurrentPlayer();
                    if (player == null)
                    {
                        player = mPlayerPanel.GetNoOpenedPlayer();
                        if (player == null)
                        {
                            ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "选择播放窗口"));
                            return;
                        }
                    }

                    // A player without a cursor claims a free one, and the binding is set both
                    // ways so either side can find the other.
                    nonius = player.TagNonius as CursorNonius;
                    if (nonius == null)
                    {
                        nonius = mTimeScale.GetEmptyNonius();
                        if (nonius == null)
                        {
                            ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "没有空闲的时间条"));
                            return;
                        }
                        else
                        {
                            nonius.Tag = player;
                            player.TagNonius = nonius;
                            Console.WriteLine("时间条{0}绑定播放器{1}", nonius.Index, player.Name);
                        }
                    }

                    // The new spans replace the cursor's old ones, and the view is scrolled so the
                    // first span starts 200 pixels from the left.
                    mTimeScale.SetNoniusIndexTime(nonius.Index, ts, channeName, channeName);
                    if (ts.Count > 0)
                    {
                        mTimeScale.SetOffsetTime(ts[0].StartTime);
                    }
                    mTimeScale.SetCurrentNonius(nonius.Index);
                    mTimeScale.SetOffsetPix(200);

                    // If the file being played is not in the new result list by name, the player
                    // is closed so it no longer shows a file missing from the scale.
                    TagSelectFile curr = player.TagPlayFile as TagSelectFile;
                    if (curr != null)
                    {
                        bool isFind = false;
                        foreach (ColouredTimeSpan colouredTimeSpan in ts)
                        {
                            TagSelectFile tag = colouredTimeSpan.Tag as TagSelectFile;
                            if (tag != null && curr.FileName.Equals(tag.FileName))
                            {
                                isFind = true;
                                break;
                            }
                        }
                        if (isFind == false)
                        {
                            MonitorGlobalParam monitorGlobalParam = SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam;
                            if (monitorGlobalParam == null)
                            {
                                return;
                            }
                            IntPtr hGarnemex = monitorGlobalParam.garnemexSdkHandle;
                            player.Close(hGarnemex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Centres the control panel horizontally: a width of 981 and a panel of 81 give x = 450.
        /// </summary>
        private void mSplitRemotePlay_Panel2_SizeChanged(object sender, EventArgs e)
        {
            if (mSplitRemotePlay.Width > 0)
            {
                int x = (mSplitRemotePlay.Width - mPanelCtrl.Width) / 2;
                mPanelCtrl.Location = new Point(x, mPanelCtrl.Location.Y);
            }
        }

        /// <summary>
        /// Information and warnings take the same path, through the shared message box.
        /// </summary>
        public void ShowInfo(string info)
        {
            ShowWarn(info);
        }

        public void ShowWarn(string info)
        {
            SelraRix.GlobalParam global = SelraRix.GlobalParam.GetInstance();
            // Without a default session no message is shown at all.
            if (global.garnemexSession.DefaultSession == null)
            {
                return;
            }
            SelraRix.Event.EventRecord eventMsg = new SelraRix.Event.EventRecord(info);
            global.cuToInterface.showMessageBox(eventMsg, CuToInterface.SHOW_MSG_TYPE.DIALOG_EVENT);
        }

        /***************************** 语言设置 *****************************/
        string strOpen;
        /// <summary>
        /// Open and Close captions for mBtnOpen, filled in OnLoad and null until then.
        /// </summary>
        string strClose;
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ChangeLanguage();


        }

        /// <summary>
        /// Translation is read first so that the tooltip is set from the reset button's already
        /// translated text.
        /// </summary>
        private void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            strOpen = MultiLanguage.ConvertString("UCRecordPlayRemote", "Open", "打开");
            strClose = MultiLanguage.ConvertString("UCRecordPlayRemote", "Close", "关闭");
            toolTip1.SetToolTip(mBtnReset, mBtnReset.Text);
            MultiLanguage.ChangeFont(this);
        }
    }
}
