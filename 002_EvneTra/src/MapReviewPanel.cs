/*
 * Runs a map review panel that switches between an outdoor map area and an indoor floor-plan view,
 * and shows live video next to either one. Video windows are taken from m_DialogList. Each channel
 * opened here is kept as a Dialog_Map entry in m_openedDialogList, which pairs this panel's window
 * with the window that was playing the channel before, so that closing can hand the native stream
 * back. Opening and closing move the SDK output with ManagedLayer_CuChangeWindow, then reassign
 * dialog.playDialog and resize it. Indoor maps are downloaded over HTTP through BeginInvoke, drawn
 * in graphControlIndoorMap, and then fed device positions over a WebSocket subscription until the
 * user goes back to the outdoor map.
 */
namespace EvneTra
{
    using System;
    using System.Collections.Generic;
    using SelraRix;
    using static SelraRix.Event;
    using System.ComponentModel;
    using System.Windows.Forms;
    using static SelraRix.BVMapAdapter;
    using System.Net;
    using System.IO;
    using static SelraRix.CuDialog;
    using System.Collections;
    using WebSocketSharp;
    using System.Drawing;
    using SelraRix.IndoorPositioning;
    using System.Runtime.InteropServices;
    using static SelraRix.CuSession;
    using IndoorMap = SelraRix.HTTPOperation.IndoorMap;
    using SearchIndoorMapData = SelraRix.HTTPOperation.SearchIndoorMapData;
    using DeviceMapLocation = SelraRix.HTTPOperation.DeviceMapLocation;
    using SubscribeMessage = SelraRix.HTTPOperation.SubscribeMessage;
    using PayloadData = SelraRix.HTTPOperation.PayloadData;
    using ReportDeviceMapLocationData = SelraRix.HTTPOperation.ReportDeviceMapLocationData;

    public class MapReviewPanel : UserControl
    {
        /// <summary>
        /// Holds the same values as the literals 18 and 19 that splitContainer_Map_Panel2_Resize
        /// passes to changeDisplayPattern for vertical and horizontal splits.
        /// </summary>
        private const int m_iComboIndexVertical = 18;
        private const int m_iComboIndexHorizontal = 0x13;
        private IContainer components;
        private Panel panelVideo;
        private SplitContainer splitContainer_Map;
        private SplitContainer splitContainer_Switch;

        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Holds the video windows that can be lent to map playback, in slot order. getUnUsedDialog
        /// takes the first one whose Used is false, and the TV-wall swaps replace an entry at the
        /// same index so the order stays.
        /// </summary>
        public List<VideoDialog> m_DialogList = new List<VideoDialog>();
        /// <summary>
        /// Holds Dialog_Map entries, at most one per channel when entries are added through
        /// openVideo or openVideoForAction, because both return early or toggle when getDialogMap
        /// finds the channel.
        /// </summary>
        private ArrayList m_openedDialogList = new ArrayList();
        /// <summary>
        /// Both coordinates start at -200, the same pair that addPointOnMap returns when no map
        /// reviewer exists.
        /// </summary>
        BVMAP_Point m_allPuCenterPos;
        private Channel m_openedChannel;
        private delegate void onSearchIndoorMap();
        /// <summary>
        /// Cached on the first call to SearchIndoorMap so that later calls reuse the same delegate
        /// instance for BeginInvoke.
        /// </summary>
        private onSearchIndoorMap deleOnSearchIndoorMap;
        private GraphControl graphControlIndoorMap;
        private delegate void OnDownloadIndoorMapImage(IndoorMap indoorMap);
        private OnDownloadIndoorMapImage deleOnDownloadIndoorMapImage;
        private Timer testMapTimer;   // 测试用
        private int iMoveCount;
        /// <summary>
        /// Replaced by each call to subscribeDeviceLocation and closed by
        /// unsubscribeDeviceLocation.
        /// </summary>
        private WebSocket m_websocket;
        private System.Windows.Forms.ContextMenuStrip menuIndoorMap;
        private System.Windows.Forms.ToolStripMenuItem TSMIBackToOutdoorMap;

        /// <summary>
        /// The global parameters are stored before InitializeComponent runs, because the Load and
        /// resize handlers wired there read m_globalParam.
        /// </summary>
        public MapReviewPanel(MonitorGlobalParam global)
        {
            this.m_globalParam = global;
            this.m_allPuCenterPos.dLng = this.m_allPuCenterPos.dLat = -200.0;
            this.InitializeComponent();
        }

        /// <summary>
        /// Exposes the inner split container. Its Panel2 is where the map video windows are added
        /// and laid out.
        /// </summary>
        public SplitContainer MapPanel
        {
            get { return this.splitContainer_Map; }
        }

        /// <summary>
        /// Places or updates a marker for the Pu through mapReviewer.setPuPoint. It returns the
        /// Pu's own position, or a (-200, -200) pair when no map reviewer is set, and callers such
        /// as OnShouldShowPuOnMap compare against that pair.
        /// </summary>
        public BVMAP_Point addPointOnMap(Pu pu, MapReviewTreeType.Node_ZFY_Info zfyInfo = null)
        {
            BVMAP_Point node_zfyinfo = new BVMAP_Point();
            if (m_globalParam.mapReviewer != null)
            {
                BVMAP_PointParam pointParam = new BVMAP_PointParam();

                // iSize carries the marshalled size of the parameter struct, which is computed
                // with Marshal.SizeOf.
                pointParam.iSize = Marshal.SizeOf(typeof(BVMAP_PointParam));
                // The summary flag is stored as a short, 1 or 0, taken from the IsShowGeneralInfo
                // setting.
                pointParam.iShowSummaryInfo = (short)(m_globalParam.config.IsShowGeneralInfo ? 1 : 0);
                pointParam.stPoint = pu.position;
                // The description is an empty string unless zfyInfo supplies text just below.
                pointParam.sDescription = "";
                pointParam.sGpsTime = pu.OnlineTime.ToTimeString();
                if (zfyInfo != null)
                {
                    pointParam.sDescription = zfyInfo.strZfyInfo;
                }

                if (m_globalParam.mapReviewer != null)
                {
                    m_globalParam.mapReviewer.setPuPoint(pu, pointParam,
                        m_globalParam.mapReviewer.GetMarkPointPicPath(pointParam, MapReviewer.MarkPointType.Normal, null));
                }

                return pu.position;
            }
            else
            {
                node_zfyinfo.dLng = node_zfyinfo.dLat = -200;
                return node_zfyinfo;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns menuIndoorMap because it was created with
        /// this.components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the nested layout. splitContainer_Switch fills the control, with the indoor
        /// GraphControl in Panel1 and splitContainer_Map in Panel2. Both the indoor Panel1 and the
        /// map's video Panel2 start collapsed, so only the outdoor area shows at first. panelVideo
        /// starts hidden, and the indoor panel gets a context menu whose single item returns to the
        /// outdoor map.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelVideo = new System.Windows.Forms.Panel();
            this.splitContainer_Map = new System.Windows.Forms.SplitContainer();
            this.splitContainer_Switch = new System.Windows.Forms.SplitContainer();
            this.menuIndoorMap = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TSMIBackToOutdoorMap = new System.Windows.Forms.ToolStripMenuItem();
            this.graphControlIndoorMap = new SelraRix.IndoorPositioning.GraphControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_Map)).BeginInit();
            this.splitContainer_Map.SuspendLayout();
            this.splitContainer_Switch.Panel1.SuspendLayout();
            this.splitContainer_Switch.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_Switch)).BeginInit();
            this.splitContainer_Switch.SuspendLayout();
            this.menuIndoorMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelVideo
            // 
            this.panelVideo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelVideo.BackColor = System.Drawing.Color.Black;
            this.panelVideo.Location = new System.Drawing.Point(0x139, 0);
            this.panelVideo.Name = "panelVideo";
            this.panelVideo.Size = new System.Drawing.Size(352, 288);
            this.panelVideo.TabIndex = 0;
            this.panelVideo.Visible = false;

            // 
            // splitContainer_Map
            // 
            this.splitContainer_Map.Dock = DockStyle.Fill;
            this.splitContainer_Map.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_Map.Name = "splitContainer_Map";
            // 
            // splitContainer_Map.Panel2
            // 
            this.splitContainer_Map.Panel2.Resize += new System.EventHandler(this.splitContainer_Map_Panel2_Resize);
            this.splitContainer_Map.Panel2Collapsed = true;
            this.splitContainer_Map.Size = new System.Drawing.Size(0x299, 0x1ff);
            this.splitContainer_Map.SplitterDistance = 0x19f;
            this.splitContainer_Map.TabIndex = 1;

            // 
            // splitContainer_Switch
            // 
            this.splitContainer_Switch.Dock = DockStyle.Fill;
            this.splitContainer_Switch.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_Switch.Name = "splitContainer_Switch";
            // 
            // splitContainer_Switch.Panel1
            // 
            this.splitContainer_Switch.Panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.splitContainer_Switch.Panel1.ContextMenuStrip = this.menuIndoorMap;
            this.splitContainer_Switch.Panel1.Controls.Add(this.graphControlIndoorMap);
            this.splitContainer_Switch.Panel1Collapsed = true;
            // 
            // splitContainer_Switch.Panel2
            // 
            this.splitContainer_Switch.Panel2.Controls.Add(this.splitContainer_Map);
            this.splitContainer_Switch.Size = new System.Drawing.Size(0x299, 0x1ff);
            this.splitContainer_Switch.SplitterDistance = 221;
            this.splitContainer_Switch.TabIndex = 0;

            // 
            // menuIndoorMap
            // 
            this.menuIndoorMap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMIBackToOutdoorMap});
            this.menuIndoorMap.Name = "menuIndoorMap";
            this.menuIndoorMap.Size = new System.Drawing.Size(149, 26);
            // 
            // TSMIBackToOutdoorMap
            // 
            this.TSMIBackToOutdoorMap.Name = "TSMIBackToOutdoorMap";
            this.TSMIBackToOutdoorMap.Size = new System.Drawing.Size(148, 22);
            this.TSMIBackToOutdoorMap.Text = "返回室外地图";
            this.TSMIBackToOutdoorMap.Click += new System.EventHandler(this.TSMIBackToOutdoorMap_Click);



            // 
            // graphControlIndoorMap
            // 
            this.graphControlIndoorMap.AutoScroll = true;
            this.graphControlIndoorMap.AutoScrollMinSize = new System.Drawing.Size(221, 0x1ff);
            this.graphControlIndoorMap.BackColor = Color.White;
            this.graphControlIndoorMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphControlIndoorMap.Location = new System.Drawing.Point(0, 0);
            this.graphControlIndoorMap.Name = "graphControlIndoorMap";
            this.graphControlIndoorMap.ShowGrid = false;
            this.graphControlIndoorMap.Size = new System.Drawing.Size(221, 0x1ff);
            this.graphControlIndoorMap.TabIndex = 0;
            this.graphControlIndoorMap.Zoom = 1F;




            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Controls.Add(this.splitContainer_Switch);
            this.Controls.Add(this.panelVideo);
            this.Name = "MapReviewPanel";
            this.Size = new System.Drawing.Size(0x299, 0x1ff);
            this.Load += new System.EventHandler(this.MapReviewPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_Map)).EndInit();
            this.splitContainer_Map.ResumeLayout(false);
            this.splitContainer_Switch.Panel1.ResumeLayout(false);
            this.splitContainer_Switch.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_Switch)).EndInit();
            this.splitContainer_Switch.ResumeLayout(false);
            this.menuIndoorMap.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Opens the video area according to whichever of the two display-position menu items is
        /// checked, giving the map three quarters of the space. Integer division is done first: a
        /// width of 665 gives 665 / 4 = 166, then 166 * 3 = 498 pixels for the map. With neither
        /// item checked, every map video is handed back and the list is emptied.
        /// </summary>
        public void showVideoPanel()
        {
            // A minimized main form is restored first, so the split containers have a real size
            // when the splitter distance is computed.
            if (m_globalParam.mainForm.WindowState == FormWindowState.Minimized)
            {
                m_globalParam.mainForm.WindowState = FormWindowState.Normal;
            }
            if (m_globalParam.mapReviewList.toolStripMenuItemDispVideo_Right.Checked)
            {
                if (IsShowOutdoorMap)
                {
                    splitContainer_Map.Orientation = Orientation.Vertical;
                    // If assigning SplitterDistance throws, for example because the container is
                    // too small for the computed value, the video panel stays collapsed and no
                    // exception leaves this method.
                    try
                    {
                        splitContainer_Map.SplitterDistance = splitContainer_Map.Size.Width / 4 * 3;
                        splitContainer_Map.Panel2Collapsed = false;
                    }
                    catch (Exception)
                    {
                        splitContainer_Map.Panel2Collapsed = true;
                    }
                }             
                // Both checks can be false together, for example when
                // OnVideoNeedFullScreenReturnIsPreview has collapsed the map's Panel1 while the
                // indoor panel is hidden. In that case no splitter is touched.
                if (IsShowIndoorMap)
                {
                    splitContainer_Switch.Orientation = Orientation.Vertical;
                    try
                    {                      
                        splitContainer_Switch.SplitterDistance = splitContainer_Switch.Size.Width / 4 * 3;
                        splitContainer_Switch.Panel2Collapsed = false;
                    }
                    catch (Exception)
                    {
                        splitContainer_Switch.Panel2Collapsed = true;
                    }
                }
            }
            else if (m_globalParam.mapReviewList.toolStripMenuItemDispVideo_Bottom.Checked)
            {
                if (IsShowOutdoorMap)
                {
                    splitContainer_Map.Orientation = Orientation.Horizontal;
                    try
                    {
                        splitContainer_Map.SplitterDistance = splitContainer_Map.Size.Height / 4 * 3;
                        splitContainer_Map.Panel2Collapsed = false;
                    }
                    catch (Exception)
                    {
                        splitContainer_Map.Panel2Collapsed = true;
                    }
                }
                if (IsShowIndoorMap)
                {
                    splitContainer_Switch.Orientation = Orientation.Horizontal;
                    try
                    {
                        splitContainer_Switch.SplitterDistance = splitContainer_Switch.Size.Height / 4 * 3;
                        splitContainer_Switch.Panel2Collapsed = false;
                    }
                    catch (Exception)
                    {
                        splitContainer_Switch.Panel2Collapsed = true;
                    }
                }
            }
            else
            {
                // closeVideoAll leaves its entries in the list, so the list is cleared here once
                // every window has been handed back or closed.
                closeVideoAll();
                m_openedDialogList.Clear();
                if (IsShowOutdoorMap)
                {
                    splitContainer_Map.Panel2Collapsed = true;
                }
                else
                {
                    splitContainer_Switch.Panel2Collapsed = true;
                }
            }
        }


        /// <summary>
        /// Toggles full-screen video by collapsing or restoring the map area in
        /// splitContainer_Map.Panel1, and returns true when it toggled. Nothing changes unless the
        /// dialog is playing. When the map area is already collapsed, the toggle restores it even
        /// if IsCanMaxsize is false.
        /// </summary>
        public bool OnVideoNeedFullScreenReturnIsPreview(VideoDialog videoDialog)
        {            
            if (videoDialog.IsPlaying)
            {
                if (videoDialog.IsCanMaxsize() || splitContainer_Map.Panel1Collapsed)// 从回放小屏模式 进入 全屏模式               
                {
                    splitContainer_Map.Panel1Collapsed = !splitContainer_Map.Panel1Collapsed;  // 全屏模式  或者   预览模式   
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Restores the map area only when it is collapsed, so pressing Escape while not in
        /// full-screen does nothing.
        /// </summary>
        public void OnEscapeKeyUpToNOFullScreen()
        {
            if (splitContainer_Map.Panel1Collapsed)
            {
                splitContainer_Map.Panel1Collapsed = false;
            }
        }

        /// <summary>
        /// Collapses the map area so that the video panel takes the whole split container. A second
        /// call leaves it collapsed.
        /// </summary>
        public void OnTVWallPrimaryScreen()
        {
            if (!splitContainer_Map.Panel1Collapsed)
            {
                splitContainer_Map.Panel1Collapsed = true;
            }
        }


        /// <summary>
        /// Hands every map video that is not on the TV wall back to where it played before, or
        /// closes it. Entries are not removed from m_openedDialogList, so the caller clears the
        /// list afterwards.
        /// </summary>
        public void closeVideoAll()
        {
            Dialog dialog;
            VideoDialog videoDlg, previewDlg;
            GARNEMEX_Rect rect;

            foreach (Dialog_Map dialog_Map in m_openedDialogList)
            {
                // Entries with a null mapDlg or whose map window is on the TV wall are skipped and
                // stay in place.
                if ((dialog_Map.mapDlg != null) && (!dialog_Map.mapDlg.BOnTvWall))
                {
                    // Looks up the channel's helping dialog, which holds the native handle and the
                    // window currently receiving its video.
                    dialog = m_globalParam.garnemexDialog.getDialog(dialog_Map.openedChannel,
                                                                EDlgOpenType.DLG_OPEN_TYPE_AS_HELPING);

                    if (dialog != null)
                    {
                        videoDlg = (VideoDialog)dialog.playDialog;
                        if ((videoDlg != null) && !videoDlg.CheckShouldClose(dialog_Map.mapDlg))
                        {
                            // This skips only this entry, so the later entries are still closed.
                            continue;
                        }
                        // A previewDlg means the channel was playing in another window before this
                        // panel took it, so the stream is moved back into that window's rectangle
                        // instead of being closed.
                        if (dialog_Map.previewDlg != null) // 还原回地图前的区域
                        {
                            previewDlg = dialog_Map.previewDlg as VideoDialog;
                            rect = new GARNEMEX_Rect();

                            rect.bottom = previewDlg.Rect.Bottom;
                            rect.left = previewDlg.Rect.Left;
                            rect.top = previewDlg.Rect.Top;
                            rect.right = previewDlg.Rect.Right;

                            // Tells the SDK to render the channel into the preview window's handle
                            // and rectangle. playDialog is reassigned only after this call, so the
                            // managed side follows the native redirection.
                            BVSDKAdapter.ManagedLayer_CuChangeWindow(this.m_globalParam.garnemexSdkHandle,
                                                    dialog.dialog,
                                                    dialog_Map.previewDlg.Handle,
                                                    ref rect);

                            dialog.playDialog = dialog_Map.previewDlg;
                            dialog_Map.previewDlg = null;   // 这是个强引用，而且closeVideoAll是会被循环，万一清理的早会导致dialog_Map.previewDlg变成无效 

                            this.m_globalParam.monitors.resizePlayingDialog(dialog.playDialog as VideoDialog);
                            // Restarts the title on the restored window as the Pu name and channel
                            // name separated by a space. Used is set again because the window is
                            // back in service.
                            previewDlg.playBegin(dialog.channel.parent.Name + " " + dialog.channel.channelName);

                            //重新设置Used
                            previewDlg.Used = true;
                        }

                        else
                        {
                            // Without a previous window, the playback tied to the map window is
                            // closed through monitors.
                            this.m_globalParam.monitors.close(dialog_Map.mapDlg);
                        }

                    }
                    // Runs for every entry that passed the TV-wall check, even when no helping
                    // dialog was found.
                    dialog_Map.mapDlg.close();
                }
            }
        }

        /// <summary>
        /// 关闭播放
        /// </summary>
        /// <param name="dlg">当前VideoDialog</param>
        public void closeVideo(VideoDialog dlg)
        {
            if (dlg == null)
                return;

            Dialog dialog;
            GARNEMEX_Rect rect;
            
            Dialog_Map given = getDialogMap(dlg);
            if (given == null)
                return;
            if (given.previewDlg != null) // 还原回地图前的区域
            {
                // Without a helping dialog the preview link is left in place and only the map
                // window is closed below.
                dialog = m_globalParam.garnemexDialog.getDialog(given.openedChannel, EDlgOpenType.DLG_OPEN_TYPE_AS_HELPING);
                if (dialog != null)
                {
                    rect = new GARNEMEX_Rect();
                    rect.bottom = ((VideoDialog)given.previewDlg).Rect.Bottom;
                    rect.left = ((VideoDialog)given.previewDlg).Rect.Left;
                    rect.top = ((VideoDialog)given.previewDlg).Rect.Top;
                    rect.right = ((VideoDialog)given.previewDlg).Rect.Right;

                    BVSDKAdapter.ManagedLayer_CuChangeWindow(this.m_globalParam.garnemexSdkHandle,
                                                dialog.dialog,
                                                given.previewDlg.Handle,
                                                ref rect);

                    dialog.playDialog = given.previewDlg;
                    given.previewDlg = null;   // 这是个强引用，而且closeVideoAll是会被循环，万一清理的早会导致dialog_Map.previewDlg变成无效 

                    this.m_globalParam.monitors.resizePlayingDialog(dialog.playDialog as VideoDialog);
                }
            }
            else
            {
                this.m_globalParam.monitors.close(given.mapDlg);               
            }

            given.mapDlg.close();

            m_openedDialogList.Remove(given);
        }

        /// <summary>
        /// Puts a placeholder VideoDialog in the slot of a dialog that moves to the TV wall and
        /// returns that placeholder, or returns null when the dialog is not in m_DialogList. The
        /// placeholder copies location and size and takes the same list index, so the grid keeps
        /// its layout. It is marked as a map dialog and drawn in aqua.
        /// </summary>
        public VideoDialog dialogOnTvwall(VideoDialog dialog)
        {
            for (int i = 0; i < m_DialogList.Count; i++)
            {
                VideoDialog videoDialog = (VideoDialog)m_DialogList[i];
                // The entry is looked up for every slot before the match test, and it is used only
                // for the matching slot.
                Dialog_Map mapDialog = getDialogMap(videoDialog);

                if (videoDialog == dialog)
                {
                    VideoDialog tmpDd = new VideoDialog();
                    tmpDd.Init(this.m_globalParam);
                    splitContainer_Map.Panel2.Controls.Add(tmpDd);
                    tmpDd.isMapDialog = true;
                    tmpDd.BackColor = System.Drawing.Color.Aqua;
                    tmpDd.Location = dialog.Location;
                    tmpDd.Height = dialog.Height;
                    tmpDd.Width = dialog.Width;
                    m_DialogList.RemoveAt(i);
                    m_DialogList.Insert(i, tmpDd);
                    splitContainer_Map.Panel2.Controls.Remove(dialog);
                    // When the moved window had a preview window, that preview window is
                    // registered as its free counterpart, together with the monitors' after-exit
                    // callback.
                    if ((mapDialog != null) && (mapDialog.previewDlg != null))
                    {
                        mapDialog.mapDlg.setFreeOnwallDlgCorrespond(
                            (VideoDialog)mapDialog.previewDlg,
                            m_globalParam.monitors.afterExitOnWall);
                    }
                    return tmpDd;
                }
            }
            return null;
        }

        /// <summary>
        /// Reverses dialogOnTvwall by putting the returning window back in place of the placeholder
        /// at the same index and restoring a black background. The window is added to Panel2 even
        /// when the placeholder is not found. ClearAfterOffWall is called only in that not-found
        /// case, because the found branch returns first.
        /// </summary>
        public void exitDialogOnTvwall(VideoDialog onwallDialog, VideoDialog bkDialog)
        {
            splitContainer_Map.Panel2.Controls.Remove(bkDialog);
            splitContainer_Map.Panel2.Controls.Add(onwallDialog);

            for (int i = 0; i < m_DialogList.Count; i++)
            {
                VideoDialog videoDialog = (VideoDialog)m_DialogList[i];
                if (videoDialog == bkDialog)
                {
                    onwallDialog.BackColor = System.Drawing.Color.Black;
                    m_DialogList.RemoveAt(i);
                    m_DialogList.Insert(i, onwallDialog);
                    return;
                }
            }

            onwallDialog.ClearAfterOffWall();
        }

        /// <summary>
        /// Records dlg as the preview window of an already open map entry for the channel and links
        /// the map window to it for TV-wall release. It does nothing when the channel has no entry.
        /// </summary>
        internal void OpenVideoWithAMapOnWall(Channel channel, VideoDialog dlg, VideoDialog.DeleAfterExitOnWall afterExitOnWall)
        {
            Dialog_Map given = this.getDialogMap(channel);
            if (given != null)
            {
                given.previewDlg = dlg;
                given.mapDlg.setFreeOnwallDlgCorrespond(dlg, afterExitOnWall);
            }
        }

        /// <summary>
        /// Matches either side of an entry, so ClearPreviewPanel can find an entry from its map
        /// window or from its preview window.
        /// </summary>
        private Dialog_Map getDialogMapByPreviewDialog(VideoDialog dlg)
        {
            foreach (Dialog_Map dialog_Map in m_openedDialogList)
            {
                if ((dialog_Map.mapDlg == dlg) || (dialog_Map.previewDlg == dlg))
                {
                    return dialog_Map;
                }
            }
            return null;

        }

        /// <summary>
        /// Matches only the panel's own window. Passing a preview window returns null.
        /// </summary>
        private Dialog_Map getDialogMap(VideoDialog dlg)
        {
            foreach (Dialog_Map dialog_Map in m_openedDialogList)
            {
                if (dialog_Map.mapDlg == dlg)
                {
                    return dialog_Map;
                }
            }
            return null;
        }

        private Dialog_Map getDialogMap(Channel channel)
        {
            foreach (Dialog_Map dialog_Map in m_openedDialogList)
            {
                if (dialog_Map.openedChannel == channel)
                {
                    return dialog_Map;
                }
            }
            return null;
        }
        /// <summary>
        /// Public counterpart of the private channel lookup, with the same rule: the first entry
        /// whose channel matches, or null.
        /// </summary>
        public Dialog_Map GetDialogMap(Channel channel)
        {
            foreach (Dialog_Map dialog_Map in m_openedDialogList)
            {
                if (dialog_Map.openedChannel == channel)
                {
                    return dialog_Map;
                }
            }
            return null;
        }
        public void setOpenedChannel(Channel channel)
        {
            this.m_openedChannel = channel;
        }


        /// <summary>
        /// Returns the first window in m_DialogList order whose Used flag is false. When all
        /// windows are in use, or the list is empty, it shows the localized message and returns
        /// null, and the open methods then stop.
        /// </summary>
        public VideoDialog getUnUsedDialog()
        {
            foreach (VideoDialog videoDialog in m_DialogList)
            {
                if (!videoDialog.Used)
                {
                    return videoDialog;
                }
            }
            string message = MultiLanguage.ConvertDynamicString("NoWindowCanShow");
            this.m_globalParam.cuToInterface.showMessageBox(new EventRecord(message), CuToInterface.SHOW_MSG_TYPE.MESSAGE_INFORMATION);
            return null;
        }

        /// <summary>
        /// Returns the window that was playing before the map took the channel, or null when the
        /// dialog is not a map window or nothing was recorded.
        /// </summary>
        public VideoDialog GetPreviewVDByMapVd(VideoDialog dlg)
        {
            Dialog_Map dialog_Map = getDialogMap(dlg);
            if ((dialog_Map != null) && (dialog_Map.previewDlg != null))
            {
                return (VideoDialog)dialog_Map.previewDlg;
            }
            return null;
        }

        /// <summary>
        /// Callback given to setFreeOnwallDlgCorrespond and run when a window leaves the TV wall.
        /// It returns the window that should now count as the base. Without a map entry for the
        /// channel, the leaving window is returned after cleanup.
        /// </summary>
        private VideoDialog afterExitOnWall(VideoDialog dlg)
        {
            VideoDialog realBase = dlg;
            Dialog dialog = m_globalParam.garnemexDialog.getDialog(dlg);
            if (dialog != null)
            {
                Dialog_Map dialog_Map = this.getDialogMap(dialog.channel);
                if (dialog_Map == null)
                {
                    dlg.ClearAfterOffWall();
                    return realBase;
                }
                // Only when CurrentLeftPanel equals 3 is the stream moved back into the map window
                // and the map window returned. Otherwise the leaving window stays the base, but
                // the map window still gets its title restarted below.
                if (m_globalParam.MonitorMainForm.CurrentLeftPanel == 3)
                {
                    GARNEMEX_Rect rect = new GARNEMEX_Rect();
                    rect.bottom = dialog_Map.mapDlg.Rect.Bottom;
                    rect.left = dialog_Map.mapDlg.Rect.Left;
                    rect.top = dialog_Map.mapDlg.Rect.Top;
                    rect.right = dialog_Map.mapDlg.Rect.Right;

                    BVSDKAdapter.ManagedLayer_CuChangeWindow(this.m_globalParam.garnemexSdkHandle, dialog.dialog,
                                                dialog_Map.mapDlg.Handle, ref rect);

                    dialog.playDialog = dialog_Map.mapDlg;
                    dialog_Map.mapDlg.Used = true;

                    this.m_globalParam.monitors.resizePlayingDialog(dialog_Map.mapDlg);
                    realBase = dialog_Map.mapDlg;
                }

                dialog_Map.mapDlg.playBegin(dialog_Map.openedChannel.parent.Name + " " + dialog_Map.openedChannel.channelName);
                dialog_Map.mapDlg.ClearAfterOffWall();
            }
            dlg.ClearAfterOffWall();
            return realBase;
        }


        /// <summary>
        /// Re-attaches every tracked channel to its map window, for example after the video area is
        /// shown again. A channel whose playing window is on the TV wall is only linked for later
        /// release. Channels without a helping dialog are opened fresh through openBrowse into the
        /// map window.
        /// </summary>
        public void openVideoAll()
        {
            Dialog dialog;
            VideoDialog videoDialog;
            GARNEMEX_Rect rect;

            foreach (Dialog_Map dialog_Map in m_openedDialogList)
            {
                dialog = m_globalParam.garnemexDialog.getDialog(dialog_Map.openedChannel, EDlgOpenType.DLG_OPEN_TYPE_AS_HELPING);

                if (dialog != null)
                {
                    videoDialog = (VideoDialog)dialog.playDialog;
                    if (videoDialog != null && videoDialog.BOnTvWall)
                    {
                        // CheckShouldSetFree decides whether the TV-wall window still needs a
                        // counterpart. If so, the map window is registered with afterExitOnWall so
                        // that the stream can come back here when the wall is left.
                        if (videoDialog.CheckShouldSetFree(dialog_Map.mapDlg))
                        {
                            videoDialog.setFreeOnwallDlgCorrespond(dialog_Map.mapDlg, new VideoDialog.DeleAfterExitOnWall(afterExitOnWall));
                        }
                        // A map placeholder on the wall is not recorded as a preview, so closing
                        // never hands the stream back to a placeholder.
                        if (!videoDialog.isMapDialog)
                        {
                            dialog_Map.previewDlg = videoDialog;
                        }
                        continue;
                    }
                  

                    #region
                    rect = new GARNEMEX_Rect();
                    rect.bottom = dialog_Map.mapDlg.Rect.Bottom;
                    rect.left = dialog_Map.mapDlg.Rect.Left;
                    rect.top = dialog_Map.mapDlg.Rect.Top;
                    rect.right = dialog_Map.mapDlg.Rect.Right;

                    BVSDKAdapter.ManagedLayer_CuChangeWindow(this.m_globalParam.garnemexSdkHandle, dialog.dialog, dialog_Map.mapDlg.Handle, ref rect);

                    // On repeated calls the stream may already be in the map window. previewDlg is
                    // overwritten only when another window was playing, so the original preview
                    // window is kept.
                    if (dialog.playDialog != dialog_Map.mapDlg)
                    {
                        dialog_Map.previewDlg = dialog.playDialog;
                    }
                    dialog.playDialog = dialog_Map.mapDlg;
                    dialog_Map.mapDlg.Used = true;
                    this.m_globalParam.monitors.resizePlayingDialog((VideoDialog)dialog_Map.mapDlg);
                    dialog_Map.mapDlg.playBegin(dialog_Map.openedChannel.parent.Name + " " + dialog_Map.openedChannel.channelName);

                    #endregion
                }
                else
                {
                    this.m_globalParam.monitors.openBrowse(dialog_Map.openedChannel, dialog_Map.mapDlg, 1);

                }

            }
        }

        /// <summary>
        /// Removes the Pu's marker when the session knows the ID and a map reviewer exists, and
        /// returns true in every case.
        /// </summary>
        internal bool OnShouldNotShowPuOnMap(string name)
        {
            Pu pu = m_globalParam.garnemexSession.DefaultSession.GetPuByID(name);
            if (null != pu && m_globalParam.mapReviewer != null)
            {
                m_globalParam.mapReviewer.deletePuPoint(pu);
            }
            return true;
        }

        /// <summary>
        /// Adds a marker when the Pu is online, or when neither coordinate is -200. It returns true
        /// when the Pu is online or either coordinate of the resulting point differs from -200. For
        /// example, an offline Pu at (-200, 30) is not added, but the method still returns true
        /// because 30 is not -200.
        /// </summary>
        internal bool OnShouldShowPuOnMap(string name, MapReviewTreeType.Node_ZFY_Info zfyInfo)
        {
            Pu pu = this.m_globalParam.garnemexSession.DefaultSession.GetPuByID(name);
            if (pu != null)
            {
                BVMAP_Point point = pu.position;
                if (pu.onlineStatus || (point.dLat != -200 && point.dLng != -200))
                {
                    point = addPointOnMap(pu, zfyInfo);
                }
                if (pu.onlineStatus || point.dLat != -200 || point.dLng != -200)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Opens the channel in a free map window on user action. It does nothing for a null
        /// channel, for a channel that already has an entry, or when no window is free.
        /// </summary>
        public void openVideoForAction(Channel channel)// 用户点击打开视频
        {
            if (channel == null)
            {
                return;
            }
            Dialog_Map mapDialog = this.getDialogMap(channel);
             if (mapDialog != null)
             {
                 return;
             }

            VideoDialog result = this.getUnUsedDialog();
            if (result == null)
            {
                return;
            }

            // At this point the new entry's mapDlg is null, and CheckShouldSetFree on the next
            // lines receives that null.
            mapDialog = new Dialog_Map();
            Dialog dialog = this.m_globalParam.garnemexDialog.getDialog(channel, EDlgOpenType.DLG_OPEN_TYPE_AS_HELPING);

            if (dialog != null)
            {
                VideoDialog videoDialog = (VideoDialog)dialog.playDialog;
                // When the channel is already playing on the TV wall, the free window is only
                // registered as its counterpart. The wall keeps the stream and no playback starts
                // here.
                if (videoDialog != null && videoDialog.BOnTvWall && videoDialog.CheckShouldSetFree(mapDialog.mapDlg))
                {
                    if (mapDialog.mapDlg == null) 
                    {
                        mapDialog.mapDlg = result;
                    }
                    videoDialog.setFreeOnwallDlgCorrespond(mapDialog.mapDlg, new VideoDialog.DeleAfterExitOnWall(afterExitOnWall));
                    if (!videoDialog.isMapDialog)
                    {
                        mapDialog.previewDlg = videoDialog;
                    }
                }
                else
                {
                    GARNEMEX_Rect rect = new GARNEMEX_Rect();
                    rect.bottom = result.Rect.Bottom;
                    rect.left = result.Rect.Left;
                    rect.top = result.Rect.Top;
                    rect.right = result.Rect.Right;

                    BVSDKAdapter.ManagedLayer_CuChangeWindow(this.m_globalParam.garnemexSdkHandle, dialog.dialog, result.Handle, ref rect);

                    // mapDlg is still null here, so any existing playDialog, including null, is
                    // recorded as the preview to be restored on close.
                    if (dialog.playDialog != mapDialog.mapDlg)
                    {
                        mapDialog.previewDlg = dialog.playDialog;
                    }
                    dialog.playDialog = result;
                    result.Used = true;
                    this.m_globalParam.monitors.resizePlayingDialog(result);

                    result.playBegin(dialog.channel.parent.Name + " " + dialog.channel.channelName);
                }

            }
            else
            {
                this.m_globalParam.monitors.openBrowse(channel, result, 1);
            }

             // The entry is added only after every branch has run, and mapDlg is overwritten with
             // the chosen window whichever branch ran.
             mapDialog.openedChannel = channel;
             mapDialog.mapDlg = result;
             m_openedDialogList.Add(mapDialog);
        }

        /// <summary>
        /// Toggles a channel. If it already has an entry, any TV-wall use is ended and the map
        /// window is closed through closeVideo. Otherwise it opens the channel the same way
        /// openVideoForAction does.
        /// </summary>
        public void openVideo(Channel channel)
        {
            if (channel == null)
            {
                return;
            }
            Dialog_Map mapDialog = this.getDialogMap(channel);
            if (mapDialog != null)
            {
                // A map window on the TV wall is closed directly. Otherwise a preview window on
                // the wall is first taken off it, so closeVideo hands the stream back to a window
                // that is not on the wall.
                if (mapDialog.mapDlg.BOnTvWall)
                {
                    mapDialog.mapDlg.close();
                }
                else
                {
                    VideoDialog previewDlg = (VideoDialog)mapDialog.previewDlg;
                    if (previewDlg != null && previewDlg.BOnTvWall)
                    {
                        previewDlg.ExitTvWall();
                    }
                }
                this.closeVideo(mapDialog.mapDlg);
                return;
            }

            VideoDialog result = this.getUnUsedDialog();
            if (result == null)
            {
                return;
            }

            mapDialog = new Dialog_Map();
            Dialog dialog = this.m_globalParam.garnemexDialog.getDialog(channel, EDlgOpenType.DLG_OPEN_TYPE_AS_HELPING);

            if (dialog != null)
            {
                VideoDialog videoDialog = (VideoDialog)dialog.playDialog;
                if (videoDialog != null && videoDialog.BOnTvWall && videoDialog.CheckShouldSetFree(mapDialog.mapDlg))
                {
                    if (mapDialog.mapDlg == null) 
                    {
                        mapDialog.mapDlg = result;
                    }
                    videoDialog.setFreeOnwallDlgCorrespond(mapDialog.mapDlg, new VideoDialog.DeleAfterExitOnWall(afterExitOnWall));
                    if (!videoDialog.isMapDialog)
                    {
                        mapDialog.previewDlg = videoDialog;
                    }
                }
                else
                {
                    GARNEMEX_Rect rect = new GARNEMEX_Rect();
                    rect.bottom = result.Rect.Bottom;
                    rect.left = result.Rect.Left;
                    rect.top = result.Rect.Top;
                    rect.right = result.Rect.Right;

                    BVSDKAdapter.ManagedLayer_CuChangeWindow(this.m_globalParam.garnemexSdkHandle, dialog.dialog, result.Handle, ref rect);

                    if (dialog.playDialog != mapDialog.mapDlg)
                    {
                        mapDialog.previewDlg = dialog.playDialog;
                    }
                    dialog.playDialog = result;
                    result.Used = true;
                    this.m_globalParam.monitors.resizePlayingDialog(result);

                    result.playBegin(dialog.channel.parent.Name + " " + dialog.channel.channelName);
                }

            }
            else
            {
                this.m_globalParam.monitors.openBrowse(channel, result, 1);
            }

            mapDialog.openedChannel = channel;
            mapDialog.mapDlg = result;
            m_openedDialogList.Add(mapDialog);
        }

        /// <summary>
        /// Closes the channel's map window with the same TV-wall handling as the toggle path of
        /// openVideo, and does nothing when the channel is null or has no entry.
        /// </summary>
        public void CloseMapDialog(Channel channel)
        {
            if (channel == null)
            {
                return;
            }

            Dialog_Map mapDialog = this.getDialogMap(channel);
            if (mapDialog != null)
            {
                if (mapDialog.mapDlg.BOnTvWall)
                {
                    mapDialog.mapDlg.close();
                }
                else
                {
                    VideoDialog previewDlg = (VideoDialog)mapDialog.previewDlg;
                    if (previewDlg != null && previewDlg.BOnTvWall)
                    {
                        previewDlg.ExitTvWall();
                    }
                }
                closeVideo(mapDialog.mapDlg);
            }
        }

        /// <summary>
        /// Repaints every window and drops its background image, whether or not it is in use.
        /// </summary>
        public void invalidateAllDialog()
        {
            foreach (VideoDialog videoDialog in m_DialogList)
            {

                videoDialog.Invalidate();
                videoDialog.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Closes only windows whose Used flag is set, then hides the shared video info form.
        /// </summary>
        public void clearMonitors()
        {
            foreach (VideoDialog videoDialog in m_DialogList)
            {
                if (videoDialog.Used)
                {
                    videoDialog.close();
                }
            }
            VideoDialog.videoDialogInfoFrom.hiden();
        }

        /// <summary>
        /// Resets the panel when the session drops: windows are repainted and closed, the indoor
        /// panel is hidden with the outdoor layout restored, and indoor map resources are released.
        /// </summary>
        public void onSessionDisconnect()
        {
            invalidateAllDialog();
            clearMonitors();
            DisplayIndoorMapPanel(false);
            graphControlIndoorMap.ClearResource();
        }

        /// <summary>
        /// Recomputes the playback size of every map window with a non-null mapDlg, for example
        /// after a layout change.
        /// </summary>
        public void showVideoPlay()
        {
            foreach (Dialog_Map dialog_Map in m_openedDialogList)
            {
                if (dialog_Map.mapDlg != null)
                {
                    m_globalParam.monitors.resizePlayingDialog(dialog_Map.mapDlg);
                }
            }
        }

        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// Language and font conversion runs on Load, once the control tree built in
        /// InitializeComponent exists.
        /// </summary>
        private void MapReviewPanel_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Recomputes the video layout when the video panel changes size, but only while the panel
        /// is visible and monitors exist. Vertical splits use pattern 18 and horizontal splits use
        /// 19. The indoor branch reads splitContainer_Switch's orientation but still lays out in
        /// splitContainer_Map.Panel2.
        /// </summary>
        private void splitContainer_Map_Panel2_Resize(object sender, EventArgs e)
        {
            if ((!splitContainer_Map.Panel2Collapsed) && (m_globalParam.monitors != null))
            {
                if (IsShowOutdoorMap)
                {
                    if (splitContainer_Map.Orientation == Orientation.Vertical)
                    {
                        m_globalParam.monitors.changeDisplayPattern(18, this.splitContainer_Map.Panel2);
                    }
                    else
                    {
                        m_globalParam.monitors.changeDisplayPattern(19, this.splitContainer_Map.Panel2);
                    }
                }
                if (IsShowIndoorMap)
                {
                    if (splitContainer_Switch.Orientation == Orientation.Vertical)
                    {
                        m_globalParam.monitors.changeDisplayPattern(18, splitContainer_Map.Panel2);
                    }
                    else
                    {
                        m_globalParam.monitors.changeDisplayPattern(19, splitContainer_Map.Panel2);
                    }
                }
            }
        }



        /// <summary>
        /// Drops the preview link of the entry whose map window or preview window is this dialog,
        /// so a later close does not hand the stream back to it.
        /// </summary>
        internal void ClearPreviewPanel(VideoDialog videoDialog)
        {

            Dialog_Map dialog_Map = getDialogMapByPreviewDialog(videoDialog);
            if (dialog_Map != null)
            {
                dialog_Map.previewDlg = null;
            }                     
        }

        /// <summary>
        /// Same as the overload above, but finds the entry by channel.
        /// </summary>
        internal void ClearPreviewPanel(Channel channel)
        {
            Dialog_Map dialog_Map = getDialogMap(channel);
            if (dialog_Map != null)
            {
                dialog_Map.previewDlg = null;
            }
        }

        /// <summary>
        /// True while the map area is visible and the indoor panel is collapsed, the state
        /// DisplayIndoorMapPanel(false) leaves behind.
        /// </summary>
        private bool IsShowOutdoorMap
        {
            get
            {
                return (!this.splitContainer_Map.Panel1Collapsed) && this.splitContainer_Switch.Panel1Collapsed;
            }
        }

        /// <summary>
        /// True while the map area is collapsed and the indoor panel is visible, the state
        /// DisplayIndoorMapPanel(true) leaves behind.
        /// </summary>
        private bool IsShowIndoorMap
        {
            get
            {
                return this.splitContainer_Map.Panel1Collapsed && (!this.splitContainer_Switch.Panel1Collapsed);
            }
        }

        private SearchIndoorMapData sendSearchIndoorMapRequest(int page, int pageSize)
        {
            SearchIndoorMapData data = null;

            return data;
        }


        /// <summary>
        /// Places a Pu marker tied to an indoor map using the indoorMap.png icon from the local
        /// icon folder, and passes true as the final setPuPoint argument. Without localData no
        /// marker is set, but the Pu position is still returned. Without a reviewer, (-200, -200)
        /// is returned.
        /// </summary>
        public BVMAP_Point addIndoorMapPointOnMap(Pu pu, string description, IndoorMap indoorMap)
        {
            BVMAP_Point node_zfyinfo = new BVMAP_Point();
            if ((this.m_globalParam != null) && (this.m_globalParam.mapReviewer != null))
            {
                BVMAP_PointParam pointParam = new BVMAP_PointParam();

                pointParam.iSize = Marshal.SizeOf(typeof(BVMAP_PointParam));
                pointParam.iShowSummaryInfo = (short)(this.m_globalParam.config.IsShowGeneralInfo ? 1 : 0);
                pointParam.stPoint = pu.position;
                pointParam.sDescription = description;

                if (this.m_globalParam.localData != null)
                {
                    this.m_globalParam.mapReviewer.setPuPoint(pu, pointParam, this.m_globalParam.localData.MapIcoLocation + @"\indoorMap.png",
                                                                                     indoorMap, true);
                }

                return pu.position;
            }
            else
            {
                node_zfyinfo.dLng = node_zfyinfo.dLat = -200;
                return node_zfyinfo;
            }

        }

        private void deleSearchIndoorMap()
        {
            sendSearchIndoorMapRequest(0, 0x80);
        }

        /// <summary>
        /// Queues the search on the control's thread through BeginInvoke. Before the window handle
        /// exists the request is dropped without notice, because BeginInvoke needs a handle.
        /// </summary>
        public void SearchIndoorMap()
        {
            if (this.IsHandleCreated)
            {
                if (this.deleOnSearchIndoorMap == null)
                {
                    this.deleOnSearchIndoorMap = this.deleSearchIndoorMap;
                }
                this.BeginInvoke(this.deleOnSearchIndoorMap);
            }
        }

        /// <summary>
        /// Downloads the map's image from the session host's file service and displays it. Nothing
        /// happens when any part of the session chain, the map or its image is null. A null
        /// response shows a cannot-connect message, and unreadable data shows a download-failed
        /// message.
        /// </summary>
        private void sendDownloadImageRequest(IndoorMap indoorMap)
        {
            if (((this.m_globalParam != null) && (this.m_globalParam.garnemexSession != null)) &&
                ((this.m_globalParam.garnemexSession.DefaultSession != null) && (indoorMap != null)))
            {
                if (indoorMap.image != null)
                {
                    string ip = this.m_globalParam.garnemexSession.DefaultSession.ip;
                    // The request URI is built from the session IP, a fixed port and path, and the
                    // image_id of the map's image.
                    string requestUriString = "http://" + ip + ":9850/goeverywhere/v1/file/" + indoorMap.image.image_id;
                    HttpWebResponse response = HTTPOperation.CreateGetHttpResponse(requestUriString, "image/jpeg");
                    if (response != null)
                    {
                        Stream responseStream = response.GetResponseStream();
                        Image image = null;
                        try
                        {
                            // Image.FromStream throws ArgumentException when the data is not a
                            // valid image. That case is mapped to null so that it reaches the
                            // failure message. The stream is closed in every case.
                            image = Image.FromStream(responseStream);
                        }
                        catch (ArgumentException)
                        {
                            image = null;
                        }
                        finally
                        {
                            responseStream.Close();
                        }
                        if (image == null)
                        {
                            if ((this.m_globalParam != null) && (this.m_globalParam.cuToInterface != null))
                            {
                                string message = MultiLanguage.ConvertString("MapReviewPanel", "strDownloadImageFailed", "下载室内地图图片失败");
                                this.m_globalParam.cuToInterface.showMessageBox(new EventRecord(message), CuToInterface.SHOW_MSG_TYPE.MESSAGE_INFORMATION);
                            }
                        }
                        else
                        {
                            this.displayIndoorMap(indoorMap, image);
                        }
                    }
                    else if ((this.m_globalParam != null) && (this.m_globalParam.cuToInterface != null))
                    {
                        string str3 = MultiLanguage.ConvertString("MapReviewPanel", "strCannotConnectToRemoteServer", "室内地图：无法连接到远程服务器");
                        this.m_globalParam.cuToInterface.showMessageBox(new EventRecord(str3), CuToInterface.SHOW_MSG_TYPE.MESSAGE_INFORMATION);
                    }
                }
            }
        }

        private void deleDownloadIndoorMapImage(IndoorMap indoorMap)
        {
            this.sendDownloadImageRequest(indoorMap);
        }

        /// <summary>
        /// Queues the download on the control's thread through BeginInvoke, passing the map as the
        /// single delegate argument, and drops it when the handle does not exist yet.
        /// </summary>
        public void DownloadIndoorMapImage(IndoorMap indoorMap)
        {
            if (this.IsHandleCreated)
            {
                if (this.deleOnDownloadIndoorMapImage == null)
                {
                    this.deleOnDownloadIndoorMapImage = this.deleDownloadIndoorMapImage;
                }
                this.BeginInvoke(this.deleOnDownloadIndoorMapImage, new object[] { indoorMap });
            }
        }


        /// <summary>
        /// Switches between the indoor view and the outdoor map. The container about to be shown
        /// first takes the other container's orientation, and its splitter is set to three quarters
        /// of its width or height. The two Panel1 flags are then set opposite to each other, which
        /// is what IsShowIndoorMap and IsShowOutdoorMap test.
        /// </summary>
        public void DisplayIndoorMapPanel(bool bDisplay)
        {
            if (bDisplay)
            {
                if (splitContainer_Switch.Orientation != splitContainer_Map.Orientation)
                {
                    splitContainer_Switch.Orientation = splitContainer_Map.Orientation;
                }
                if (splitContainer_Switch.Orientation == Orientation.Vertical)
                {
                    splitContainer_Switch.SplitterDistance = splitContainer_Switch.Width / 4 * 3;
                }
                else if (splitContainer_Switch.Orientation == Orientation.Horizontal)
                {
                    splitContainer_Switch.SplitterDistance = splitContainer_Switch.Height / 4 * 3;
                }
            }
            else
            {
                if (splitContainer_Map.Orientation != splitContainer_Switch.Orientation)
                {
                    splitContainer_Map.Orientation = splitContainer_Switch.Orientation;
                }
                if (splitContainer_Map.Orientation == Orientation.Vertical)
                {
                    splitContainer_Map.SplitterDistance = splitContainer_Map.Width / 4 * 3;
                }
                else if (splitContainer_Map.Orientation == Orientation.Horizontal)
                {
                    splitContainer_Map.SplitterDistance = splitContainer_Map.Height / 4 * 3;
                }
            }
            splitContainer_Switch.Panel1Collapsed = !bDisplay;
            splitContainer_Map.Panel1Collapsed = bDisplay;
        }

        /// <summary>
        /// Shows the indoor panel, places the image so that its center sits at the view center
        /// shifted by the map offsets, and starts the location subscription. Nothing happens when
        /// the map, its image record or the bitmap is null.
        /// </summary>
        private void displayIndoorMap(IndoorMap indoorMap, Image mapImage)
        {
            if ((((indoorMap != null) && (indoorMap.image != null)) && (mapImage != null)))
            {
                DisplayIndoorMapPanel(true);

                // With integer halves: a 221 by 511 view has its middle at (110, 255). A 400 by
                // 300 image with offset_x 10 and offset_y 20 gets its top-left at X = 110 + 10 -
                // 200 = -80 and Y = 255 - 20 - 150 = 85. offset_y is subtracted, so a positive
                // value moves the image up.
                PointF middleOfViewPoint = new PointF(graphControlIndoorMap.Width / 2, graphControlIndoorMap.Height / 2);
                PointF fLeftTopOnViewPoint = new PointF();
                fLeftTopOnViewPoint.X = middleOfViewPoint.X + indoorMap.offset_x - mapImage.Width / 2;
                fLeftTopOnViewPoint.Y = middleOfViewPoint.Y - indoorMap.offset_y - mapImage.Height / 2;
                graphControlIndoorMap.AddMapShape(indoorMap, fLeftTopOnViewPoint, mapImage);

                subscribeDeviceLocation(indoorMap);
            }
        }

        /// <summary>
        /// Prepares a 2-second WinForms timer that runs on the UI thread and starts the move
        /// counter at zero.
        /// </summary>
        private void initTestMapTimer()
        {
            iMoveCount = 0;
            this.testMapTimer = new System.Windows.Forms.Timer();
            this.testMapTimer.Interval = 2000;
            this.testMapTimer.Tick += new System.EventHandler(this.testMapTimer_Tick);
        }

        /// <summary>
        /// Moves a fixed device shape across the map carried in the timer's Tag. Counts 0 to 7
        /// place it at x = 1120 + 1000k and y = -1360 + 1000k, so count 2 gives (3120, 640). At
        /// count 8 the timer stops and the counter resets to 0, and the increment below then leaves
        /// it at 1 for the next start.
        /// </summary>
        private void testMapTimer_Tick(object sender, System.EventArgs e)
        {
            if (this.iMoveCount < 8)
            {
                string deviceShapeImgPath = this.m_globalParam.localData.MapIcoLocation + @"\deviceShape.png";

                if (System.IO.File.Exists(deviceShapeImgPath))
                {
                    System.Drawing.Image deviceImage = System.Drawing.Image.FromFile(deviceShapeImgPath);

                    DeviceMapLocation deviceLocationPayLoad = new DeviceMapLocation();
                    deviceLocationPayLoad.dev_id = "PU_2B74EDC8";
                    deviceLocationPayLoad.x = 1120 + this.iMoveCount * 1000;
                    deviceLocationPayLoad.y = -1360 + this.iMoveCount * 1000;

                    IndoorMap indoorMap = this.testMapTimer.Tag as IndoorMap;

                    this.graphControlIndoorMap.AddDeviceShape(deviceLocationPayLoad.dev_id, indoorMap, deviceLocationPayLoad, deviceImage);
                }
            }
            else
            {
                this.testMapTimer.Stop();
                iMoveCount = 0;
            }
            iMoveCount++;
        }

        /// <summary>
        /// The map travels in Tag so that the tick handler knows which map the shape belongs to.
        /// Tag must be set before Start.
        /// </summary>
        private void startTestMapTimer(IndoorMap indoorMap)
        {
            this.testMapTimer.Tag = indoorMap;
            this.testMapTimer.Start();
        }

        /// <summary>
        /// Opens a WebSocket to the session host and subscribes to location reports for the map's
        /// sub_location_id. Each report draws the device on the indoor graph, labelled with the Pu
        /// name when the session knows the device ID and with the raw ID otherwise.
        /// </summary>
        private void subscribeDeviceLocation(IndoorMap indoorMap)
        {
            string sUrl = "ws://" + this.m_globalParam.garnemexSession.DefaultSession.ip + ":9850/goeverywhere/v1/ws/subscribe";
            this.m_websocket = new WebSocket(sUrl, new string[0]);

            // The subscribe message is sent in OnOpen, once the connection exists. It is a JSON
            // object with the method name and a one-element list holding this map's sub-location
            // ID.
            this.m_websocket.OnOpen += new System.EventHandler((sender, e) => {
                SubscribeMessage msgTemp = new SubscribeMessage();
                msgTemp.method = "subscribe";
                msgTemp.payload = new PayloadData();
                msgTemp.payload.sub_loc_id_list = new string[] { indoorMap.sub_location_id };

                string jsonString = SelraRix.XmlUtil.JsonSerialize<SubscribeMessage>(msgTemp);

                this.m_websocket.Send(jsonString);
            });

            this.m_websocket.OnMessage += new System.EventHandler<WebSocketSharp.MessageEventArgs>(
                       (sender, e) => {

                           if (e.Data != null)
                           {
                               // Messages that do not deserialize to a payload, or that arrive
                               // after the session or local data have gone, are ignored.
                               ReportDeviceMapLocationData b = XmlUtil.JsonDeserialize<ReportDeviceMapLocationData>(e.Data);
                               if ((b != null) && (b.payload != null) && (this.m_globalParam != null) && 
                                                (this.m_globalParam.garnemexSession != null) && (this.m_globalParam.localData != null))
                               {
                                   string deviceShapeImgPath = this.m_globalParam.localData.MapIcoLocation + @"\deviceShape.png";
                                   // The device icon is loaded from disk for each report. When the
                                   // file is missing, each report shows a message that includes
                                   // the expected path.
                                   if (System.IO.File.Exists(deviceShapeImgPath))
                                   {
                                       string str2 = b.payload.dev_id;
                                       Pu puByID = this.m_globalParam.garnemexSession.getPu(this.m_globalParam.garnemexSession.DefaultSessionName, b.payload.dev_id);
                                       if (puByID != null)
                                       {
                                           str2 = puByID.Name;
                                       }
                                       Image deviceImage = Image.FromFile(deviceShapeImgPath);
                                       this.graphControlIndoorMap.AddDeviceShape(str2, indoorMap, b.payload, deviceImage);
                                   }
                                   else
                                   {
                                       string str3 = MultiLanguage.ConvertString("MapReviewPanel", "strDeviceImageFileNotExist", "室内地图设备图片文件不存在，文件路径：") + " " + deviceShapeImgPath;
                                       if (this.m_globalParam.cuToInterface != null)
                                       {
                                           this.m_globalParam.cuToInterface.showMessageBox(new EventRecord(str3), CuToInterface.SHOW_MSG_TYPE.MESSAGE_INFORMATION);
                                       }
                                   }
                               }
                           }
                       });

            this.m_websocket.OnError += new System.EventHandler<WebSocketSharp.ErrorEventArgs>(
                        (sender, e) =>
                        {
                            if ((this.m_globalParam != null) && (this.m_globalParam.cuToInterface != null))
                            {
                                string str = "IndoorMap WebSocket.OnError: " + e.Message;
                                this.m_globalParam.cuToInterface.showMessageBox(new EventRecord(str), CuToInterface.SHOW_MSG_TYPE.MESSAGE_INFORMATION);
                            }
                        }
                );

            this.m_websocket.OnClose += new System.EventHandler<WebSocketSharp.CloseEventArgs>(
                      (sender, e) =>
                      {

                      });

            // The handlers are attached before Connect, so the OnOpen subscription also fires when
            // the connection opens immediately.
            this.m_websocket.Connect();
        }

        private void unsubscribeDeviceLocation()
        {
            if (this.m_websocket != null)
            {
                this.m_websocket.Close();
            }
        }

        /// <summary>
        /// The socket is closed before the graph is cleared, so no further location reports add
        /// shapes to a view that is being reset.
        /// </summary>
        private void TSMIBackToOutdoorMap_Click(object sender, System.EventArgs e)
        {
            unsubscribeDeviceLocation();
            DisplayIndoorMapPanel(false);
            graphControlIndoorMap.ClearResource();
        }

        /// <summary>
        /// Links one channel opened in this panel to the panel's window showing it (mapDlg) and to
        /// the window that played it before, if any (previewDlg). Closing code uses previewDlg to
        /// hand the stream back.
        /// </summary>
        public class Dialog_Map
        {
            public VideoDialog mapDlg;
            public Channel openedChannel;
            public Control previewDlg;  // 不能被清理掉
        }




    }
}
