using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CuSession;

namespace EvneTra
{
    /// <summary>
    /// The video windows of the preview page: their split-screen layout, which one is selected,
    /// and opening a channel's stream into a free window. The same windows are shown on the track
    /// replay page; the map's video strip has its own list (MapReviewPanel.m_DialogList).
    /// </summary>
    public class Monitors
    {
        public enum PreviewPanelDir
        {
            MUTIL_DISPLAY,
        }

        private MonitorGlobalParam m_globalParam;
        private List<VideoDialog> m_dialogs = new List<VideoDialog>();
        private VideoDialog m_selectedDlg;

        public bool Maximized;
        public PreviewPanelDir currentStatus;

        public Monitors(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        private bool isMapPanel(Panel panel)
        {
            return m_globalParam.mapPanel != null && panel == m_globalParam.mapPanel.MapPanel.Panel2;
        }

        /// <summary>
        /// Lays the windows out in the given pattern (DivideScreen) on the given panel. Refused,
        /// with a message, when a window that plays would be dropped.
        /// </summary>
        public bool changeDisplayPattern(int pattern, Panel panel)
        {
            List<VideoDialog> dialogs = isMapPanel(panel) ? m_globalParam.mapPanel.m_DialogList : m_dialogs;
            int count = DivideScreen.dividePatternCnt(pattern);
            for (int i = count; i < dialogs.Count; i++)
            {
                if (dialogs[i].Used)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("SHOW_BOX_MSG", "CloseVideoFirst", "请先关闭多出窗口中的视频"),
                        MessageBoxIcon.Information, MessageBoxButtons.OK);
                    return false;
                }
            }
            foreach (VideoDialog dialog in dialogs)
            {
                if (dialog.Parent != panel)
                {
                    panel.Controls.Add(dialog);
                }
            }
            ArrayList dlg2Remove = new ArrayList();
            DivideScreen.divideScreen(pattern, dialogs, panel, m_globalParam, dlg2Remove);
            foreach (VideoDialog dialog in dlg2Remove)
            {
                dialogs.Remove(dialog);
                panel.Controls.Remove(dialog);
                if (m_selectedDlg == dialog)
                {
                    m_selectedDlg = null;
                }
                dialog.Dispose();
            }
            foreach (VideoDialog dialog in dialogs)
            {
                dialog.Visible = true;
                if (dialog.Used)
                {
                    resizePlayingDialog(dialog);
                }
            }
            return true;
        }

        public VideoDialog SelectedDlg
        {
            get { return m_selectedDlg; }
            set
            {
                if (m_selectedDlg != null && !m_selectedDlg.IsDisposed)
                {
                    m_selectedDlg.Selected = false;
                }
                m_selectedDlg = value;
                if (m_selectedDlg != null)
                {
                    m_selectedDlg.Selected = true;
                    // the PTZ pad, presets and colours act on the channel of the selected window
                    CuDialog.Dialog cuDlg = m_globalParam.garnemexDialog.getDialog(m_selectedDlg);
                    if (cuDlg != null)
                    {
                        m_globalParam.videoReview.enablePTZControl(cuDlg);
                    }
                }
            }
        }

        public void unSelectDlg()
        {
            SelectedDlg = null;
        }

        /// <summary>The selected window when it is free, else the first free one; null if none.</summary>
        public VideoDialog getUnusedDialog()
        {
            if (m_selectedDlg != null && !m_selectedDlg.Used && m_dialogs.Contains(m_selectedDlg))
            {
                return m_selectedDlg;
            }
            foreach (VideoDialog dialog in m_dialogs)
            {
                if (!dialog.Used)
                {
                    return dialog;
                }
            }
            return null;
        }

        public VideoDialog getVideoDialog(int position)
        {
            return position >= 0 && position < m_dialogs.Count ? m_dialogs[position] : null;
        }

        public int getVideoIndex(Control playDialog)
        {
            return m_dialogs.IndexOf(playDialog as VideoDialog);
        }

        public void openBrowse(Channel channel)
        {
            VideoDialog dialog = getUnusedDialog();
            if (dialog == null)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("SHOW_BOX_MSG", "NoFreeVideoWindow", "没有空闲的视频窗口"),
                    MessageBoxIcon.Information, MessageBoxButtons.OK);
                return;
            }
            openBrowse(channel, dialog, (int)CuDialog.SPMONITOR_DIALOG_TO.DIALOG_TO_SERVER);
        }

        /// <summary>
        /// Opens the channel's stream into the given window, with the recording settings when the
        /// configuration asks to record from the start.
        /// </summary>
        public void openBrowse(Channel channel, VideoDialog dialog, int dialogTo)
        {
            dialog.setOpeningText(channel.parent.Name + " " + channel.channelName + "...");
            SelectedDlg = dialog;
            bool record = m_globalParam.config.AutoBeginRecord;
            m_globalParam.garnemexDialog.createNewDialog(
                channel,
                dialog,
                dialog.Volume,
                record ? m_globalParam.config.MaxSingleRecordFileTime : 0,
                record ? System.Convert.ToInt32(m_globalParam.config.FileStorageFormat) : 0,
                record ? m_globalParam.config.LocalRecordPath : "",
                false,
                dialogTo);
        }

        /// <summary>An alarm brings the preview page up and opens the alarming channel.</summary>
        public void openBrowseAlarm(Channel channel)
        {
            m_globalParam.MonitorMainForm.workingAreaChange(0);
            if (!channel.beginTrans)
            {
                openBrowse(channel);
            }
        }

        /// <summary>A request from the device tree: the selected window is used when it is free.</summary>
        public void openBrowseRequese(Channel channel)
        {
            openBrowse(channel);
        }

        /// <summary>
        /// A map video that is on the TV wall and has no preview window gets one: the stream stays
        /// on the wall and returns to that window when it leaves it.
        /// </summary>
        public void OpenVideoDialogMapOnWall(Channel channel)
        {
            VideoDialog dialog = getUnusedDialog();
            if (dialog == null || m_globalParam.mapPanel == null)
            {
                return;
            }
            dialog.Used = true;
            m_globalParam.mapPanel.OpenVideoWithAMapOnWall(channel, dialog, afterExitOnWall);
        }

        public VideoDialog afterExitOnWall(VideoDialog dlg)
        {
            resizePlayingDialog(dlg);
            return dlg;
        }

        /// <summary>Tells the SDK the new size of the window the stream renders into.</summary>
        public void resizePlayingDialog(VideoDialog dialog)
        {
            if (dialog == null || m_globalParam.garnemexDialog == null)
            {
                return;
            }
            CuDialog.Dialog dlg = m_globalParam.garnemexDialog.getDialog(dialog);
            if (dlg == null || dialog.BOnTvWall)
            {
                return;
            }
            GARNEMEX_Rect rect = new GARNEMEX_Rect();
            rect.right = dialog.ClientSize.Width;
            rect.bottom = dialog.ClientSize.Height;
            BVSDKAdapter.ManagedLayer_CuChangeWindow(m_globalParam.garnemexSdkHandle, dlg.dialog, dialog.Handle, ref rect);
        }

        /// <summary>Closes the stream that plays in the window, then frees the window.</summary>
        public void close(VideoDialog dialog)
        {
            if (dialog == null)
            {
                return;
            }
            CuDialog.Dialog dlg = m_globalParam.garnemexDialog.getDialog(dialog);
            if (dlg != null)
            {
                m_globalParam.garnemexDialog.closeBrowse(dlg);
            }
            dialog.close();
        }

        public void closeAll()
        {
            foreach (VideoDialog dialog in m_dialogs.ToArray())
            {
                if (dialog.Used)
                {
                    close(dialog);
                }
            }
        }

        public void onCloseDialog(Control playDialog)
        {
            VideoDialog dialog = playDialog as VideoDialog;
            if (dialog != null)
            {
                dialog.close();
            }
        }

        public void onSessionDisconnect()
        {
            clearMonitors();
        }

        public void clearMonitors()
        {
            foreach (VideoDialog dialog in m_dialogs)
            {
                if (dialog.Used)
                {
                    dialog.close();
                }
            }
            VideoDialog.videoDialogInfoFrom.hiden();
        }

        public void invalidateAllDialog()
        {
            foreach (VideoDialog dialog in m_dialogs)
            {
                dialog.Invalidate();
            }
        }

        public void notDisplayAllDialog()
        {
            foreach (VideoDialog dialog in m_dialogs)
            {
                dialog.Visible = false;
            }
        }

        public void resetAllDialogDisplay()
        {
            foreach (VideoDialog dialog in m_dialogs)
            {
                dialog.Visible = true;
            }
        }

        /// <summary>Escape leaves the full-screen preview.</summary>
        public void restoreMaximize(Keys key)
        {
            if (key == Keys.Escape && Maximized)
            {
                m_globalParam.MonitorMainForm.restoreMaximizedMonitor();
            }
        }

        /// <summary>
        /// Called after the settings are saved. The windows read the record and alarm settings
        /// from the configuration each time they use them, so nothing is cached here.
        /// </summary>
        public void applySettingConfig()
        {
        }
    }
}
