/*
 * Implements a media player window whose MediaPlayer renders into mPanelPlay, with playlist, seek
 * bar, volume bar and buttons routed into a few shared handlers. Library callbacks arrive through
 * mPro_Library_Event and are re-posted to the UI thread as mLibraryEvent, which reacts to open,
 * progress, end-of-file and snapshot events. mPlayRecordFile is the single entry point for
 * starting a file: it shows image files in a FormImage window instead and records opened media in
 * the playlist. The player must be Init-ed in OnLoad before any file is opened and DeInit-ed on
 * closing; the Param object holds the player, the UI-thread delegates and the fallback seconds
 * counter.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Diagnostics;

using SmartMediaPlayer;

using GarteZa;
using SelraRix;
using System.ComponentModel;
using System.Threading;
using System.Drawing.Drawing2D;

namespace EvleNix
{
    /// <summary>
    /// Player window built on FormEx, which supplies the skinned controls, the base button and menu
    /// handlers and mUpdateSizeLocation used here.
    /// </summary>
    class FormPlayer: FormEx
    {

        /// <summary>
        /// Path of a file to open once the form has loaded; mPlayRecordFile ignores null or
        /// non-existent paths, so leaving it unset opens nothing.
        /// </summary>
        public string StartOpenFileName { get; set; }

        /// <summary>
        /// Shared state for the whole form: the player, the delegates passed to BeginInvoke, and
        /// the per-event seconds counter.
        /// </summary>
        protected Param mParam;
        /// <summary>
        /// Debounce counter for play-panel resizes: 0 means no wait thread is running, and any
        /// other value is the remaining countdown set by mPanelPlay_SizeChanged.
        /// </summary>
        private int mResizeCountdown = 0;

        /// <summary>
        /// Order matters here: Initialize wires controls and sets Chinese tooltips first, and the
        /// localized texts set further down then override them.
        /// </summary>
        public FormPlayer()
        {
            mParam = new Param();
            mParam.Player = new MediaPlayer();
            Initialize();

            // 渲染句柄
            mParam.Player.SetHandle(mPanelPlay.Handle);
            // 设置音量控制
            mParam.Player.IsHaveVolume = true;

            //播放事件
            mParam.Player.LibraryEvent += new Library_Event(mPro_Library_Event);

            // The seek bar starts empty, and the volume bar mirrors the player's current volume as
            // a 0..1 fraction.
            mSkinBarPlay.SkinBarValue = 0d;
            mSkinBarVolume.SkinBarValue = mParam.Player.Volume;

            // An icon file in DATA\EXEIcon next to the executable takes precedence over the
            // embedded resource icon.
            if (File.Exists(AppLocation + "\\DATA\\EXEIcon\\Player.ico"))
            {
                this.Icon = new Icon(AppLocation + "\\DATA\\EXEIcon\\Player.ico");
            }
            else
            {
                this.Icon = Properties.Resources.Player;
            }

            // The delegates are stored so that BeginInvoke can later run these methods on the UI
            // thread from library callbacks and from the resize wait thread.
            mParam.mLibaray = mLibraryEvent;
            mParam.mPlayPanelSizeChanged = mProPlayPanelSizeChanged;

            // 音量
            mSkinBarVolume.SkinBarNotifyEvent += new SkinBar.SkinBarEventHandle(mPro_SkinBarNotifyEventHandle);
            // 播放进度
            mSkinBarPlay.SkinBarMoveNotifyEvent += new SkinBar.SkinBarEventHandle(mPro_SkinBarMoveValueEventHandle);
            // The play bar has three notifications: dragging (Move) only previews the time, Value
            // performs the jump, and Notify does nothing for the play bar.
            mSkinBarPlay.SkinBarNotifyEvent += new SkinBar.SkinBarEventHandle(mPro_SkinBarNotifyEventHandle);
            mSkinBarPlay.SkinBarValueEvent += new SkinBar.SkinBarEventHandle(mPro_SkinBarValueEventHandle);
            mSkinBarVolume.SkinBarValueEvent += new SkinBar.SkinBarEventHandle(mPro_SkinBarValueEventHandle);
            // 播放列表
            m_ucRecord.RecordItemClick += new UcRecordItemClick(m_ucRecord_RecordItemClick);


            // Language selection: the language file name is read from the "cu_config" section's
            // "language" key with SimpChinese.lang as the default, then loaded from the Language
            // folder next to the executable before the lookups below run.
            string AppPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SmartEye";
            MultiLanguage conIni = new MultiLanguage(AppPath + "\\config.ini");
            
            string lang = MultiLanguage.ConvertString("cu_config", "language", "SimpChinese.lang");
            MultiLanguage mLang = new MultiLanguage(AppLocation + "\\Language\\" + lang);
            string Oem_App = "FormPlayer";
            // Each ConvertString call takes a section, a key and the Chinese text used when the
            // key is missing.
            mToolTip.SetToolTip(this.mSkinPicSetting, MultiLanguage.ConvertString(Oem_App, "Key_Form_Setting", "设置"));
            mToolTip.SetToolTip(this.mSkinPicClose, MultiLanguage.ConvertString(Oem_App, "Key_Form_Close", "关闭"));
            mToolTip.SetToolTip(this.mSkinPicMax, MultiLanguage.ConvertString(Oem_App, "Key_Form_Max", "最大化"));
            mToolTip.SetToolTip(this.mSkinPicMin, MultiLanguage.ConvertString(Oem_App, "Key_Form_Min", "最小化"));
            mToolTip.SetToolTip(this.mSkinPicPlayClose, MultiLanguage.ConvertString(Oem_App, "Key_Media_Close", "停止"));
            mToolTip.SetToolTip(this.mSkinPicPlayPre, MultiLanguage.ConvertString(Oem_App, "Key_Media_Pre_File", "上一个文件"));
            mToolTip.SetToolTip(this.mSkinPicPlayPause, MultiLanguage.ConvertString(Oem_App, "Key_Media_Play", "播放"));
            mToolTip.SetToolTip(this.mSkinPicPlayNext, MultiLanguage.ConvertString(Oem_App, "Key_Media_Next_File", "下一个文件"));
            mToolTip.SetToolTip(this.mSkinPicPlayVSlow, MultiLanguage.ConvertString(Oem_App, "Key_Media_Slow", "减速播放"));
            mToolTip.SetToolTip(this.mSkinPicPlayVFast, MultiLanguage.ConvertString(Oem_App, "Key_Media_Fast", "加速播放"));
            mToolTip.SetToolTip(this.mSkinPicPlayVolume, MultiLanguage.ConvertString(Oem_App, "Key_Media_Volume", "音量"));
            mToolTip.SetToolTip(this.mSkinPicPlayOpenFile, MultiLanguage.ConvertString(Oem_App, "Key_Media_Open_File", "打开文件"));
            mToolTip.SetToolTip(this.mSkinRecord, MultiLanguage.ConvertString(Oem_App, "Key_Media_Play_List", "播放列表"));
            this.mMenuItemOpen.Text = MultiLanguage.ConvertString(Oem_App, "Key_Menu_Open", "打开");
            this.mMenuItemFullScreen.Text = MultiLanguage.ConvertString(Oem_App, "Key_Menu_FullScreen", "全屏");
            this.mMenuItemTop.Text = MultiLanguage.ConvertString(Oem_App, "Key_Menu_Top", "置顶");
            this.mMenuItemSnapshot.Text = MultiLanguage.ConvertString(Oem_App, "Key_Menu_Snapshot", "截图");
            this.mMenuItemConvertFormat.Text = MultiLanguage.ConvertString(Oem_App, "Key_Menu_ConvertFormat", "格式转换");
            this.mMenuItemSnapshotPath.Text = MultiLanguage.ConvertString(Oem_App, "Key_Menu_Snapshot_Path", "打开截图保存路径");
            this.mMenuItemSetting.Text = MultiLanguage.ConvertString(Oem_App, "Key_Menu_Setting", "设置"); 
            this.mMenuItemInfo.Text = MultiLanguage.ConvertString(Oem_App, "Key_Menu_Info", "文件信息");
            this.m_ucRecord.ChangeLanguage();

            //计算显示位置
            this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
        }
        /// <summary>
        /// Directory of the running executable, used as the base for icon and language files.
        /// </summary>
        public string AppLocation
        {
            get
            {
                return Application.StartupPath;
            }
        }

        /// <summary>
        /// Playlist clicks go through the same path as every other way of opening a file.
        /// </summary>
        void m_ucRecord_RecordItemClick(string fileFullName)
        {
            mPlayRecordFile(fileFullName);
        }
        /// <summary>
        /// Images are detected by actually decoding them and are handed to FormImage; everything
        /// else goes to the player, and only a successful Open (return value 0) updates the title
        /// and the playlist.
        /// </summary>
        private void mPlayRecordFile(string filename)
        {
            if (filename != null && File.Exists(filename) == true)
            {
                if (IsImage(filename))
                {
                    // The current media is closed and the player window hidden while the image
                    // window is up; FormImage receives this form as MainForm.
                    LibraryAdapter.Close();

                    Hide();


                    int left;
                    int top;
                    FormImage form = new FormImage();
                    form.MainForm = this;
                    // The image window is sized to 0.618 of the working area, e.g. 1920x1040 gives
                    // 1186x642.
                    form.Width = (int)(Screen.PrimaryScreen.WorkingArea.Width * 0.618 );
                    form.Height = (int)(Screen.PrimaryScreen.WorkingArea.Height * 0.618);


                    // Centering offsets inside the working area, clamped to 0 so the window never
                    // starts off the top-left edge; with the numbers above this gives (367, 199).
                    left = (Screen.PrimaryScreen.WorkingArea.Width - form.Width) / 2;
                    top = (Screen.PrimaryScreen.WorkingArea.Height - form.Height) / 2;

                    if (left < 0)
                    {
                        left = 0;
                    }
                    if (top < 0)
                    {
                        top = 0;
                    }

                     form.Location = new Point(left, top);
                     
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.ShowImage(filename);
                    form.Show();
                    return;
                }

                // On success the title comes from the player's LastOpenFile rather than the
                // argument, and the file is both added to the list and stored as the last file.
                if (mParam.Player.Open(filename) == 0)
                {
                    FileInfo fi = new FileInfo(mParam.Player.LastOpenFile);
                    mTitle = fi.Name;
                    m_ucRecord.AddFile(filename);
                    m_ucRecord.SetLastFileName(filename);
                }
            }
        }

        //判断是否为图像文件
        public static bool IsImage(string filename)
        {
            // Image.FromFile decodes the whole file; the image is disposed at once, and any
            // exception (missing file, unsupported format, out of memory) yields false.
            try
            {
                //If trying to open the file as an Image fails, then we can safely asume the file is not an Image file
                using (Image chkImage = Image.FromFile(filename))
                {
                }
            }
            catch (Exception _Exception)
            {
                 return false;
            }

            return true;
        }
        //（貌似有问题，类型字符串对返回的错误）判断是否为图像文件：如果前两个字符串是 7173 或 255216,那么就是图片文件，否则是无效的文件
        public static bool IsImage2(string filename)
        {
            // Reads only the first two bytes and compares their decimal texts, concatenated with
            // no separator, against four fixed strings; a file shorter than two bytes or one that
            // cannot be opened falls into the catch and returns false.
            try
            {
                FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                //文件必须是以 二进制流方式读取并作判断
                BinaryReader br = new BinaryReader(fs);

                //GIF：7173
                //JPG: 255216
                //BMP: 6677

                string fileclass;
                //判断前两个字符串是 255216 还是 7173
                byte buffer = br.ReadByte();
                // Each byte becomes its decimal text, so one byte can contribute one to three
                // characters to fileclass.
                fileclass = buffer.ToString();
                buffer = br.ReadByte();
                fileclass += buffer.ToString();
                br.Close();
                fs.Close();

                if (fileclass == "255216" || fileclass == "7173" || fileclass == "13780" || fileclass == "6677")
                {
                    return true;
                }
                return false;//这里如果返回 false,那么表示文件类型可能不是.GIF,.JPG这两类文件的其中一种类型.，记住，可能哦
            }
            catch 
            {
                return false;//如果试图以这两种方式打开的文件之前已经被画图或其它应用程序打开，则这里会返回false;
            }
        }

        #region Event


        /// <summary>
        /// The base load runs first, then the layout is computed before the seek bar width is
        /// corrected to end at the fast button.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            mUpdateSizeLocation(false);
            // Mono's autoscale lays the bars out while the split panel has no size: the seek bar reaches the fast button again.
            mSkinBarPlay.Width = mSkinPicPlayVFast.Left - mSkinBarPlay.Left;

            // 初始化播放
            mParam.Player.Init();

            // The playlist config is loaded before the start file is opened, since the play button
            // and snapshot handling later read m_config.
            m_config = m_ucRecord.LoadConfig();
            mPlayRecordFile(StartOpenFileName);
        }
        /// <summary>
        /// On closing, the playlist config is saved and the player released, in that order.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            m_ucRecord.SaveConfig(null);
            mParam.Player.DeInit();
        }
        /// <summary>
        /// Click-style notification: only the volume bar reacts, by applying the fraction and
        /// refreshing the volume icon.
        /// </summary>
        private void mPro_SkinBarNotifyEventHandle(SkinBar sender, double percent)
        {
            if (mSkinBarPlay == sender)
            {
                
               
            }
            else if (mSkinBarVolume == sender)
            {
                mParam.Player.SetVolume(percent);
                mUpdateVolumeStatus(percent);
            }
        }

        /// <summary>
        /// Final value after a seek-bar or volume-bar change; for the play bar a jump is attempted
        /// only when a file is open, and Jump's return value currently triggers nothing.
        /// </summary>
        private void mPro_SkinBarValueEventHandle(SkinBar sender, double percent)
        {
            Console.WriteLine("OnEvent: {0}", percent);

            if (mSkinBarPlay == sender)
            {
                if (mParam.Player.OpenData != null)
                {
                    // 等待解码停止！！
                    if (mParam.Player.Jump(percent) == 0)
                    {
                        
                    }
                }
            }
            else if (mSkinBarVolume == sender)
            {
                mParam.Player.SetVolume(percent);
                mUpdateVolumeStatus(percent);
            }
        }
        /// <summary>
        /// While the play bar is being dragged, the duration label temporarily shows the target
        /// time, e.g. percent 0.5 of a 250 s file gives 125 s, displayed as "02:05"; MouseLeave
        /// restores the duration text.
        /// </summary>
        private void mPro_SkinBarMoveValueEventHandle(SkinBar sender, double percent)
        {
            if (mSkinBarPlay == sender)
            {
                if (mParam.Player.OpenData != null)
                {
                    long total = (long)(percent * mParam.Player.OpenData.Duration);
                    mLabInfoB.Text = string.Format("{0:D2}:{1:D2}", total / 60, total % 60);
                }
            }
        }
       

        /// <summary>
        /// Central click dispatcher for the skinned buttons; menu items and keys also call it with
        /// the matching button as sender.
        /// </summary>
        protected override void mOnButtonClick(object sender, EventArgs e)
        {
            base.mOnButtonClick(sender, e);

            if (mSkinPicPlayOpenFile == sender)
            {
                mPlayRecordFile(mSelectMediaFile());
            }
            else if (mSkinPicPlayPause == sender)
            {
                // isPlay is the requested new state, the opposite of the current one.
                bool isPlay = !mParam.Player.IsPlay;
                if (isPlay)
                {
                    // After end of file the player has been closed, so a file is reopened first:
                    // the player's last file, otherwise the last file in the config, otherwise one
                    // chosen in a dialog.
                    if (mParam.Player.IsEOF)
                    {
                        if (mParam.Player.LastOpenFile != null)
                        {
                            mPlayRecordFile(mParam.Player.LastOpenFile);
                        }
                        else if (m_config.LastRecordFileName != null)
                        {
                            mPlayRecordFile(m_config.LastRecordFileName);
                        }
                        else
                        {
                            mPlayRecordFile(mSelectMediaFile());
                        }
                    }

                    mParam.Player.Play();
                }
                else
                {
                    mParam.Player.Pause();
                }

                mUpdateButtonPlayStatus();
            }
            else if (mSkinPicPlayClose == sender)
            {
                // Stop: closes the media and resets title, counter, seek bar and both time labels
                // to 00:00, the same reset the EOF event performs.
                mParam.Player.Close();
                mTitle = string.Empty;
                mParam.Sec = 0;
                mSkinBarPlay.SkinBarValue = 0d;
                mLabInfoA.Text = string.Format("{0:D2}:{1:D2}", 0, 0);
                mLabInfoB.Text = string.Format("{0:D2}:{1:D2}", 0, 0);
                mUpdateButtonPlayStatus();
            }
            else if (mSkinPicPlayVolume == sender)
            {
                // The volume button toggles mute; -1 is the value mUpdateVolumeStatus treats as
                // the muted band.
                mParam.Player.IsHaveVolume = !mParam.Player.IsHaveVolume;
                if (mParam.Player.IsHaveVolume)
                {
                    mUpdateVolumeStatus(mParam.Player.Volume);
                }
                else
                {
                    mUpdateVolumeStatus(-1);
                }
            }
            else if (mSkinPicPlayVSlow == sender)
            {
                // Speed steps by 0.2 and is rounded to two decimals so repeated steps do not
                // drift, e.g. 1.0 goes to 1.2; the label shows the player's speed after SetSpeed
                // with one decimal.
                double speed = mParam.Player.Speed - 0.2;
                speed = Math.Round(speed, 2);

                mParam.Player.SetSpeed(speed);
                mLabPlaySpeed.Text = string.Format("x {0:0.0}", mParam.Player.Speed);
            }
            else if (mSkinPicPlayVFast == sender)
            {
                double speed = mParam.Player.Speed + 0.2;
                speed = Math.Round(speed, 2);

                mParam.Player.SetSpeed(speed);
                mLabPlaySpeed.Text = string.Format("x {0:0.0}", mParam.Player.Speed);
            }
            else if (mSkinRecord == sender)
            {
                // Toggling the playlist panel also records the state in mIsRecordListCollapsed,
                // and the layout is recomputed; the argument is true when the title panel is
                // hidden.
                mIsRecordListCollapsed = m_splitPlay.Panel2Collapsed = !m_splitPlay.Panel2Collapsed;
                mUpdateSizeLocation(!mPanelTitle.Visible);
            }
            else if (mSkinPicPlayNext == sender)
            {
                // Next and previous come from the playlist control; a null result is ignored by
                // mPlayRecordFile.
                mPlayRecordFile(m_ucRecord.GetNextFile());
            }
            else if (mSkinPicPlayPre == sender)
            {
                mPlayRecordFile(m_ucRecord.GetPreFile());
            }
        }

        /// <summary>
        /// Library callbacks can arrive off the UI thread, so the event is posted with BeginInvoke
        /// and handled asynchronously by mLibraryEvent.
        /// </summary>
        private void mPro_Library_Event(PlayEvent e, IntPtr xml)
        {
            BeginInvoke(mParam.mLibaray, new object[] { e });
        }
        /// <summary>
        /// Runs on the UI thread and updates controls according to the player event.
        /// </summary>
        private void mLibraryEvent(PlayEvent e)
        {
            switch (e)
            {
                case PlayEvent.PLAY_EVENT_OPEN:
                    {
                        // Speed buttons start disabled and are enabled again only for a file that
                        // opened successfully with a video stream.
                        mSkinPicPlayVSlow.Enabled = mSkinPicPlayVFast.Enabled = false;
                        if (mParam.Player.OpenData != null)
                        {
                            // Duration is in seconds, shown as minutes:seconds, e.g. 3725 gives
                            // "62:05" since minutes are not wrapped into hours.
                            mLabInfoB.Text = string.Format("{0:D2}:{1:D2}", mParam.Player.OpenData.Duration / 60,
                                mParam.Player.OpenData.Duration % 60);
                            if (mParam.Player.OpenData.IsSuccess == 0)
                            {
                                if (mParam.Player.OpenData.IsVideoStream)
                                {
                                    mSkinPicPlayVSlow.Enabled = mSkinPicPlayVFast.Enabled = true;

                                    int maxW = Screen.PrimaryScreen.WorkingArea.Width;
                                    int maxH = Screen.PrimaryScreen.WorkingArea.Height;
                                    // The window is sized so the video fits at native size: video
                                    // width plus the playlist panel width, and video height plus
                                    // all non-video height of the form. E.g. 1920x1080 video, 200
                                    // px playlist and 100 px chrome on a 1920x1040 working area
                                    // gives 2120x1180, clamped to 1920x1040 and placed at (0, 0).
                                    int nW = mParam.Player.OpenData.VideoWidth + m_splitPlay.Panel2.Width;
                                    int nH = mParam.Player.OpenData.VideoHeight + (Height - mPanelPlay.Height);
                                    if (nW > maxW)
                                    {
                                        nW = maxW;
                                    }
                                    if (nH > maxH)
                                    {
                                        nH = maxH;
                                    }

                                    int left = (maxW - nW) / 2;
                                    int top = (maxH - nH) / 2;
                                    Size = new Size(nW, nH);
                                    DesktopLocation = new Point(left, top);
                                }

                                // 自动播放
                                mParam.Player.SetSpeed(1.00);
                                mLabPlaySpeed.Text = string.Format("x {0:0.0}", mParam.Player.Speed);

                                mParam.Player.Play();
                                mUpdateButtonPlayStatus();
                            }
                        }
                        // The fallback seconds counter restarts for every opened file, successful
                        // or not.
                        mParam.Sec = 0;
                    } break;
                case PlayEvent.PLAY_EVENT_EOF:
                    {
                        
                        // End of file performs the same reset as the stop button.
                        mParam.Player.Close();
                        mTitle = string.Empty;
                        mParam.Sec = 0;
                        mSkinBarPlay.SkinBarValue = 0d;
                        mLabInfoA.Text = string.Format("{0:D2}:{1:D2}", 0, 0);
                        mLabInfoB.Text = string.Format("{0:D2}:{1:D2}", 0, 0);
                        mUpdateButtonPlayStatus();
                        
                    } break;
                case PlayEvent.PLAY_EVENT_PLAY:
                    {
                        // Sec counts PLAY events as a fallback time; when PlayData is available
                        // its PTS divided by 1,000,000 is used instead, e.g. PTS 125,000,000 gives
                        // 125, shown as "02:05".
                        mParam.Sec++;
                        long total = mParam.Sec;

                        EventPlay p = mParam.Player.PlayData;
                        if (p != null)
                        {
                            total = p.PTS / 1000000;
                        }
                        mLabInfoA.Text = string.Format("{0:D2}:{1:D2}", total / 60, total % 60);

                        if (mParam.Player.OpenData != null)
                        {
                            // The seek bar fraction is elapsed over duration, e.g. 125 of 250
                            // gives 0.5.
                            mSkinBarPlay.SkinBarValue = total * 1.0000 / (mParam.Player.OpenData.Duration);

                            // Reaching the duration stops playback through the stop-button path,
                            // and return skips anything after the switch.
                            if (total >= mParam.Player.OpenData.Duration)
                            {
                                // 停止播放
                                mOnButtonClick(mSkinPicPlayClose, null);
                                return;
                            }
                        }
                    } break;
                case PlayEvent.PLAY_EVENT_Snapshot:
                    {
                        // A snapshot is copied to the clipboard only when the config asks for it
                        // and the snapshot file exists; clipboard or image-loading errors are
                        // swallowed.
                        if (m_config.IsSaveSnapshot2Mem && mParam.Player.SnapshotFileName != null && File.Exists(mParam.Player.SnapshotFileName))
                        {
                            try
                            {
                                //save to clipboard
                                Clipboard.SetImage(Image.FromFile(mParam.Player.SnapshotFileName));

                            }
                            catch (Exception exc)
                            {
                            }
                        }
                    } break;
            }
        }
        /// <summary>
        /// Syncs the play/pause button icon and tooltip with the player state; when stopped at end
        /// of file the window returns to normal state at 630x460 and the control bar is hidden.
        /// </summary>
        private void mUpdateButtonPlayStatus()
        {
            if (mParam.Player.IsPlay)
            {
                mToolTip.SetToolTip(this.mSkinPicPlayPause,
                    MultiLanguage.ConvertString("FormPlayer", "Key_Media_Pause", "暂停"));
                mSkinPicPlayPause.Image = SkinUIResources.PlayCtrl.Pause.Normal;
                mPanelPlayBottomBar.Show();
            }
            else
            {
                mToolTip.SetToolTip(this.mSkinPicPlayPause,
                    MultiLanguage.ConvertString("FormPlayer", "Key_Media_Play", "播放"));
                mSkinPicPlayPause.Image = SkinUIResources.PlayCtrl.Play.Normal;
                if (mParam.Player.IsEOF)
                {
                    WindowState = FormWindowState.Normal;
                    Size = new Size(630, 460);
                    mPanelPlayBottomBar.Hide();
                }
            }
        }
        /// <summary>
        /// Keeps the bottom control bar hidden while the player is at end of file, whatever code
        /// tried to show it; exceptions here are swallowed.
        /// </summary>
        private void mPanelPlayBottomBar_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (mParam.Player.IsEOF)
                {
                    if (mPanelPlayBottomBar.Visible)
                    {
                        mPanelPlayBottomBar.Hide();
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Maps a volume fraction to an icon band: below 0 muted, 0 to 0.05, above 0.05 to 0.33,
        /// above 0.33 to 0.66, above 0.66 to 1.0; e.g. 0.4 selects TwoNormal. Values above 1.0
        /// match no band and change nothing.
        /// </summary>
        private void mUpdateVolumeStatus(double percent)
        {
            bool iconChanged = false;
            if (percent < 0)
            {
                if (mSkinPicPlayVolume.Image != SkinUIResources.PlayCtrl.Volume.NoNormal)
                {
                    iconChanged = true;
                    mToolTip.SetToolTip(mSkinPicPlayVolume,
                        MultiLanguage.ConvertString("FormPlayer", "Key_Media_No_Volume", "静音"));
                    mSkinPicPlayVolume.Image = SkinUIResources.PlayCtrl.Volume.NoNormal;
                }
            }
            else if (percent >= 0.0 && percent <= 0.05)
            {
                if (mSkinPicPlayVolume.Image != SkinUIResources.PlayCtrl.Volume.ZeroNormal)
                {
                    iconChanged = true;
                    mToolTip.SetToolTip(mSkinPicPlayVolume,
                        MultiLanguage.ConvertString("FormPlayer", "Key_Media_Volume", "音量"));
                    mSkinPicPlayVolume.Image = SkinUIResources.PlayCtrl.Volume.ZeroNormal;
                }
            }
            else if (percent > 0.05 && percent <= 0.33)
            {
                if (mSkinPicPlayVolume.Image != SkinUIResources.PlayCtrl.Volume.OneNormal)
                {
                    iconChanged = true;
                    mToolTip.SetToolTip(mSkinPicPlayVolume,
                        MultiLanguage.ConvertString("FormPlayer", "Key_Media_Volume", "音量"));
                    mSkinPicPlayVolume.Image = SkinUIResources.PlayCtrl.Volume.OneNormal;
                }
            }
            else if (percent > 0.33 && percent <=0.66)
            {
                if (mSkinPicPlayVolume.Image != SkinUIResources.PlayCtrl.Volume.TwoNormal)
                {
                    iconChanged = true;
                    mToolTip.SetToolTip(mSkinPicPlayVolume,
                        MultiLanguage.ConvertString("FormPlayer", "Key_Media_Volume", "音量"));
                    mSkinPicPlayVolume.Image = SkinUIResources.PlayCtrl.Volume.TwoNormal;
                }
            }
            else if (percent > 0.66 && percent <= 1.0)
            {
                if (mSkinPicPlayVolume.Image != SkinUIResources.PlayCtrl.Volume.ThreeNormal)
                {
                    iconChanged = true;
                    mToolTip.SetToolTip(mSkinPicPlayVolume,
                        MultiLanguage.ConvertString("FormPlayer", "Key_Media_Volume", "音量"));
                    mSkinPicPlayVolume.Image = SkinUIResources.PlayCtrl.Volume.ThreeNormal;
                }
            }

            // iconChanged is true only when the icon changed, so setMuted is called only on a change
            // between the muted band and any other band, or between two bands.
            if (iconChanged)
            {
                mParam.Player.setMuted(percent < 0);
            }
        }
        /// <summary>
        /// Shows a single-file open dialog filtered to video, image or all files, and returns the
        /// chosen path or null when the dialog is not confirmed.
        /// </summary>
        public static string mSelectMediaFile()
        {
            //而后，新建一个OpenFileDialog类
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Multiselect = false;
                d.Filter = "Video File(*.mkv;*.dav;*.mp4;*.aac)|*.mkv;*.dav;*.mp4;*.aac"
                    + "|Image File(*.jpg;*.jpeg;*.png;*.bmp) |*.jpg;*.jpeg;*.png;*.bmp"
                    + "|All File(*.*) |*.*";
                DialogResult dr = d.ShowDialog();
                if (dr == DialogResult.Yes || dr == DialogResult.OK)
                {
                    return d.FileName;
                }
                d.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Highlights the time label while the pointer is over the seek bar, only when a file is
        /// open.
        /// </summary>
        private void mSkinBarPlay_MouseEnter(object sender, EventArgs e)
        {
            if (mParam.Player.OpenData != null)
            {
                mParam.IsMouseEnterPlayBar = true;
                mLabInfoB.ForeColor = Color.Yellow;
            }
        }

        /// <summary>
        /// Restores the label colour and puts the full duration back after a drag preview.
        /// </summary>
        private void mSkinBarPlay_MouseLeave(object sender, EventArgs e)
        {
            if (mParam.Player.OpenData != null)
            {
                mParam.IsMouseEnterPlayBar = false;
                mLabInfoB.ForeColor = SystemColors.ControlText;
                mLabInfoB.Text = string.Format("{0:D2}:{1:D2}", mParam.Player.OpenData.Duration / 60, mParam.Player.OpenData.Duration % 60);
            }
        }

        /// <summary>
        /// Wires drag-and-drop, seek-bar hover and button clicks; every playback button shares
        /// mOnButtonClick, which tells them apart by sender.
        /// </summary>
        private void Initialize()
        {
            mPanelPlay.AllowDrop = true;
            mPanelPlay.SizeChanged += new EventHandler(mPanelPlay_SizeChanged);
            mPanelPlay.DragDrop += new DragEventHandler(mPanelPlay_DragDrop);
            mPanelPlay.DragEnter += new DragEventHandler(mPanelPlay_DragEnter);
            // 鼠标进入播放进度条
            this.mSkinBarPlay.MouseEnter += new EventHandler(mSkinBarPlay_MouseEnter);
            // 鼠标离开播放进度条
            this.mSkinBarPlay.MouseLeave += new EventHandler(mSkinBarPlay_MouseLeave);
            // Tips
            mToolTip.SetToolTip(this.mSkinPicClose, "关闭");
            mToolTip.SetToolTip(this.mSkinPicMax, "最大化");
            mToolTip.SetToolTip(this.mSkinPicMin, "最小化");
            
            mToolTip.SetToolTip(this.mSkinPicPlayClose, "停止");
            this.mSkinPicPlayClose.Click += mOnButtonClick;
            mToolTip.SetToolTip(this.mSkinPicPlayPre, "上一个文件");
            this.mSkinPicPlayPre.Click += mOnButtonClick;
            mToolTip.SetToolTip(this.mSkinPicPlayPause, "播放");
            this.mSkinPicPlayPause.Click += mOnButtonClick;
            mToolTip.SetToolTip(this.mSkinPicPlayNext, "下一个文件");
            this.mSkinPicPlayNext.Click += mOnButtonClick;
            mToolTip.SetToolTip(this.mSkinRecord, "播放列表");
            this.mSkinRecord.Click += mOnButtonClick;
            this.mSkinPicPlayVolume.Click += mOnButtonClick;
            this.mSkinPicPlayOpenFile.Click += mOnButtonClick;
            // Speed buttons stay disabled until a video file opens.
            this.mSkinPicPlayVSlow.Enabled = false;
            this.mSkinPicPlayVSlow.Click += mOnButtonClick;
            this.mSkinPicPlayVFast.Enabled = false;
            this.mSkinPicPlayVFast.Click += mOnButtonClick;
            // 控制栏
            this.mPanelPlayBottomBar.Visible = false;
            this.mPanelPlayBottomBar.VisibleChanged += new EventHandler(mPanelPlayBottomBar_VisibleChanged);
            
            // KeyPreview lets the form see key presses before the focused control, so OnKeyUp
            // handles Space, N and the arrow keys anywhere in the window.
            this.KeyPreview = true;
        }
        #endregion

        /// <summary>
        /// Context menu dispatcher; Open and Setting are forwarded to the matching buttons so each
        /// action has one implementation.
        /// </summary>
        protected override void mMenuItem_Click(object sender, EventArgs e)
        {
            if (mMenuItemOpen == sender)
            {
                mOnButtonClick(mSkinPicPlayOpenFile, e);
            }
            else if (mMenuItemFullScreen == sender)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                }
                else
                {
                    // Setting MaximizedBounds to the full screen bounds makes the maximized window
                    // cover the whole screen, taskbar included.
                    MaximizedBounds = Screen.PrimaryScreen.Bounds;
                    WindowState = FormWindowState.Maximized;
                }
            }
            else if (mMenuItemTop == sender)
            {
                TopMost = mMenuItemTop.Checked;
            }
            else if (mMenuItemSnapshot == sender)
            {
                DateTime dt = DateTime.Now;
                // The snapshot is named after the current time, e.g. 20240131_142501.jpg, in the
                // configured snapshot folder; clipboard copying, if enabled, happens in the
                // PLAY_EVENT_Snapshot case of mLibraryEvent.
                string fileName = string.Format("{0}\\{1}.jpg", m_config.SnapshotPath, dt.ToString("yyyyMMdd_HHmmss"));
                int ret = mParam.Player.Snapshot(fileName,100);
                return;
            }
            else if (mMenuItemConvertFormat == sender)
            {
                FrmConvertFormat _FrmConvertFormat = new FrmConvertFormat();
                _FrmConvertFormat.ShowDialog();
            }
            else if (mMenuItemSnapshotPath == sender)
            {
                if (m_config != null && Directory.Exists(m_config.SnapshotPath))
                {
                    Process.Start("Explorer.exe", m_config.SnapshotPath);
                }
            }
            else if (mMenuItemSetting == sender)
            {
                mOnButtonClick(mSkinPicSetting, null);
            }
            else if (mMenuItemInfo == sender)
            {
                // File info is shown only for a successfully opened file; the output pixel size is
                // passed along when the player has one.
                if (mParam.Player.OpenData != null &&  mParam.Player.OpenData.IsSuccess == 0)
                {
                    using (FormInfo form = new FormInfo())
                    {
                        form.MediaData = this.mParam.Player;
                        if (mParam.Player.PixChange != null)
                        {
                            form.VideoOutPixSize = new Size(mParam.Player.PixChange.Width, mParam.Player.PixChange.Height);
                        }
                        form.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Debounces resizes: the first resize sets the counter to 3 and starts a thread, and later
        /// resizes only reset it to 3. The thread decrements 3 to 2, sleeps 200 ms, and exits the
        /// loop at 1, so UpdateDisplay runs about 200 ms after the last resize.
        /// </summary>
        private void mPanelPlay_SizeChanged(object sender, EventArgs e)
        {
            if (Interlocked.CompareExchange(ref mResizeCountdown, 3, 0) == 0)
            {
                new Thread(new ThreadStart(() =>
                    {
                        while (Interlocked.Decrement(ref mResizeCountdown) > 1)
                        {
                            Thread.Sleep(200);
                        }
                        try
                        {
                            // The form may be closed while the thread sleeps; the handle checks
                            // and the caught InvalidOperationException cover a disposal that races
                            // with BeginInvoke.
                            if (!IsDisposed && IsHandleCreated)
                            {
                                BeginInvoke(mParam.mPlayPanelSizeChanged);
                            }
                        }
                        catch (InvalidOperationException)
                        {
                        }
                        // Resetting to 0 allows the next resize to start a new wait thread.
                        Interlocked.Exchange(ref mResizeCountdown, 0);
                    })).Start();
            }
            else
            {
                Interlocked.Exchange(ref mResizeCountdown, 3);
            }
        }
        /// <summary>
        /// Runs on the UI thread once resizing has settled and lets the player adapt its output to
        /// the new panel size.
        /// </summary>
        private void mProPlayPanelSizeChanged()
        {
            mParam.Player.UpdateDisplay();
        }

        /// <summary>
        /// Drag feedback is offered only for exactly one file ending in .mkv, .dav, .mp4, .jpg or
        /// .aac; the comparison is case-sensitive.
        /// </summary>
        private void mPanelPlay_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files != null && files.Length == 1)
                {
                    if (files[0].EndsWith(".mkv") || files[0].EndsWith(".dav") || files[0].EndsWith(".mp4") || files[0].EndsWith(".jpg") || files[0].EndsWith(".aac"))
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                }
            }
        }

        /// <summary>
        /// On drop only the first file is opened, through the same path as every other open.
        /// </summary>
        private void mPanelPlay_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files != null && files.Length > 0)
                {
                    mPlayRecordFile(files[0]);
                }
            }
        }
        /// <summary>
        /// Space toggles play/pause and N calls the player's Step. The arrows move PTS by
        /// 5,000,000, the unit in which 1,000,000 is one second elsewhere here, i.e. 5 s. Left
        /// jumps back only when PTS is above 5,000,000, otherwise it jumps to the current PTS.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            if (e.KeyCode == Keys.Space)
            {
                this.mOnButtonClick(mSkinPicPlayPause, e);
                return;
            }
            else if (e.KeyCode == Keys.N)
            {
                mParam.Player.Step();
                return;
            }
            else
            {
                if (e.KeyCode == Keys.Left)
                {
                    if (mParam.Player.PlayData != null)
                    {
                        long pts = mParam.Player.PlayData.PTS;
                        if (pts > 5000000)
                        {
                            pts -= 5000000;
                        }
                        mParam.Player.JumpPTS(pts);
                    }
                }
                else if (e.KeyCode == Keys.Right)
                {
                    if (mParam.Player.PlayData != null)
                    {
                        long pts = mParam.Player.PlayData.PTS;
                        pts += 5000000;
                        mParam.Player.JumpPTS(pts);
                    }
                }
            }
        }
        /// <summary>
        /// State shared by the form's handlers and the resize thread: the player, the UI-thread
        /// delegates, the fallback seconds counter and the hover flag.
        /// </summary>
        public class Param
        {
            public MediaPlayer Player { get; set; }

            public Action<PlayEvent> mLibaray { get; set; }
            public Action mPlayPanelSizeChanged { get; set; }

            /// <summary>
            /// Counts PLAY events since the last open or stop, used as elapsed seconds only when
            /// the player has no PlayData.
            /// </summary>
            public long Sec { get; set; }

            // 是否鼠标进入播放进度条
            public bool IsMouseEnterPlayBar { get; set; }
        }
    }
}
