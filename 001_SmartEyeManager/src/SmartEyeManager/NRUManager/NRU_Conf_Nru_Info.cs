/*
 * Shows one recording storage server's settings and disk list in a WinForms control and sends the
 * edited settings back through the SDK. showNruInfo fills the controls from an Nru object and
 * remembers it in m_nru. onGetNruInfo repaints only when the update is for that same object.
 * buttonConfig_Click reads the controls back into a native-layout struct, with the disks in an
 * unmanaged array, and passes it to ManagedLayer_NruSetInfo. showNruInfo must run before Apply,
 * because Apply reads m_nru and expects the list view rows to line up with m_nru.diskList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelraRix;
using static SelraRix.NruManage;

namespace SmartEyeManager.NRUManager
{
    public partial class NRU_Conf_Nru_Info : UserControl
    {
        /// <summary>
        /// Values of nru.saveAllGPS; only an exact 1 ticks the GPS checkbox, and Apply sends 1 or 0
        /// from that checkbox.
        /// </summary>
        public const int SAVE_ALL_GPS_NO = 0;
        public const int SAVE_ALL_GPS_YES = 1;

        /// <summary>
        /// Supplies the SDK handle and the default session that Apply passes to the set-info call.
        /// </summary>
        ManagerGlobalParam m_globalParam = null;
        /// <summary>
        /// The server currently shown; null until showNruInfo runs, and Apply reads its online
        /// status and disk list.
        /// </summary>
        Nru m_nru = null;

        public NRU_Conf_Nru_Info(ManagerGlobalParam global)
        {
            this.m_globalParam = global;
            InitializeComponent();
        }

        public void onGetNruInfo(Nru nru)
        {
            // Reference comparison: updates for any other server object are ignored, so the page
            // keeps showing the server that was selected.
            if (this.m_nru == nru)
            {
                this.showNruInfo(nru);
            }
        }

        public void showNruInfo(Nru nru)
        {
            try
            {
                // Stored first, so m_nru already points to the new server even if filling a
                // control below throws.
                this.m_nru = nru;
                // Rows from the previous server are removed; rows are rebuilt below in diskList
                // order.
                listViewDiskInfo.Items.Clear();
                buttonConfig.Enabled = nru.onlineStatus;

                textBoxID.Text = nru.id;
                textBoxManufactor.Text = nru.manufactor;
                textBoxSoftVer.Text = nru.softVer;
                textBoxFirmVer.Text = nru.firmVer;
                textBoxName.Text = nru.Name;
                // The rule value is used directly as the combo index, where 0 is stop recording
                // and 1 is overwrite old recordings, in the order Load adds them.
                comboBoxDiskOut.SelectedIndex = nru.spaceOutRule;
                // A stored 0 is shown as 1, the control's minimum, because a NumericUpDown throws
                // on a value below Minimum.
                numericUpDownVideoSaveDay.Value = nru.recordSaveDays == 0 ? 1 : nru.recordSaveDays;
                numericUpDownCaptureSaveDay.Value = nru.captureSaveDays == 0 ? 1 : nru.captureSaveDays;
                numericUpDownGPSSaveDay.Value = nru.gpsSaveDays == 0 ? 1 : nru.gpsSaveDays;
                // Values outside 100..102400, the control's range, are shown as 100.
                numbMinSpaceLimit.Value = nru.minSpaceLimit >= 100 && nru.minSpaceLimit <= 102400 ? nru.minSpaceLimit : 100;
                // Splits a length in seconds into hours, minutes and seconds on a fixed date; for
                // example, 5400 becomes 01:30:00.
                DateTime recordtime = new DateTime(1970, 1, 1, nru.recordTimeLength / 3600, (nru.recordTimeLength % 3600) / 60, nru.recordTimeLength % 60);
                dateTimePickerSingleRecordTime.Value = recordtime;
                // Clamped to the control's range 0..1024; for example, 2000 shows as 1024 and -5
                // shows as 0.
                numericUpDownMaxTransConcur.Value = nru.iTransCountMax >= 0 ? (nru.iTransCountMax <= 1024 ? nru.iTransCountMax : 1024) : 0;
                textBoxFtpTotalLimitSpeed.Text = nru.iTransTotalLimit.ToString();  
                // 当限制总并发情况下下载数不能大于最大限制并发;未限制时，等于下载并发数
                if (nru.iTransCountMax == 0)
                {
                    numericUpDownfileDownloadNum.Value = nru.iDownloadMaxCount;
                }
                else
                {
                    // For example, with a total limit of 10, a download count of 5 is shown as 5,
                    // while 12 is shown as 0.
                    numericUpDownfileDownloadNum.Value = (nru.iDownloadMaxCount > 0 ? nru.iDownloadMaxCount : 0) <= nru.iTransCountMax ? nru.iDownloadMaxCount : 0;
                }
                // Format code 2 selects MP4 and 1 selects MKV; any other code leaves the radio
                // buttons as they were.
                if (nru.iFileFormat == 2)
                {
                    radioButtonMP4.Checked = true;
                }
                else if (nru.iFileFormat == 1)
                {
                    radioButtonMKV.Checked = true;
                }
                // iAutoSaveAVStream is a bit set: 0x1 device upload, 0x2 all opened video, 0x4 all
                // opened audio, 0x8 call media. For example, 0x5 ticks the upload and audio boxes;
                // Apply rebuilds the same bits.
                if ((nru.iAutoSaveAVStream & 0x1) > 0)
                {
                    this.checkBoxPuUpload.Checked = true;
                }
                else
                {
                    this.checkBoxPuUpload.Checked = false;
                }
                if ((nru.iAutoSaveAVStream & 0x2) > 0)
                {
                    this.checkBoxSaveAllOpenVideo.Checked = true;
                }
                else
                {
                    this.checkBoxSaveAllOpenVideo.Checked = false;
                }
                if ((nru.iAutoSaveAVStream & 0x4) > 0)
                {
                    this.checkBoxSaveAllOpenAudio.Checked = true;
                }
                else
                {
                    this.checkBoxSaveAllOpenAudio.Checked = false;
                }
                if ((nru.iAutoSaveAVStream & 0x8) > 0)
                {
                    this.checkBoxSaveAVCallData.Checked = true;
                }
                else
                {
                    this.checkBoxSaveAVCallData.Checked = false;
                }

                // One row per disk, with the checkbox holding inUse and an empty first cell.
                // Sub-items 1 to 3 are name, total and free space, and Apply reads them back by
                // these indexes.
                foreach (StorageMedia disk in nru.diskList)
                {
                    ListViewItem item = new ListViewItem();
                    item.Checked = disk.inUse;
                    ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();

                    subItem.Text = disk.name;
                    item.SubItems.Add(subItem);

                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = disk.totalSpace.ToString();
                    item.SubItems.Add(subItem);

                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = disk.remainSpace.ToString();
                    item.SubItems.Add(subItem);

                    listViewDiskInfo.Items.Add(item);
                }

                this.checkBoxSaveAllGPS.Checked = nru.saveAllGPS == SAVE_ALL_GPS_YES;
            }
            catch
            {
                // The page may now hold values from an earlier server, so saving stays off until
                // a later refresh completes.
                buttonConfig.Enabled = false;
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "NRU信息显示失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }

            // Runs after the try/catch, so the page follows the server's online state even when
            // filling failed.
            this.Enabled = nru.onlineStatus;
        }

        private void buttonConfig_Click(object sender, EventArgs e)
        {
            // The sum is zero only at 00:00:00, so a zero-length record file is refused before
            // anything is built.
            if (dateTimePickerSingleRecordTime.Value.Second + dateTimePickerSingleRecordTime.Value.Minute + dateTimePickerSingleRecordTime.Value.Hour == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "单个文件录像时间应大于0"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            GARNEMEX_NRUCFG_NRUInfo nruFeature = new GARNEMEX_NRUCFG_NRUInfo();

            // The read-only identity fields are sent back exactly as shown.
            nruFeature.szID = textBoxID.Text;
            nruFeature.szManufacturer = textBoxManufactor.Text;
            nruFeature.szSoftwareVersion = textBoxSoftVer.Text;
            nruFeature.szHardwareVersion = textBoxFirmVer.Text;
            nruFeature.szName = textBoxName.Text;

            nruFeature.iNoSpaceRule = comboBoxDiskOut.SelectedIndex;
            nruFeature.iReserveRecordDays = (int)numericUpDownVideoSaveDay.Value;
            // Reverse of the split in showNruInfo: 01:30:00 gives 5400 seconds.
            nruFeature.iRecordFileLength = dateTimePickerSingleRecordTime.Value.Hour * 3600 + dateTimePickerSingleRecordTime.Value.Minute * 60 + dateTimePickerSingleRecordTime.Value.Second;
            nruFeature.iReservePicDays = (int)numericUpDownCaptureSaveDay.Value;
            nruFeature.iReserveGPSDays = (int)numericUpDownGPSSaveDay.Value;
            nruFeature.iMaxTransferCount = (int)numericUpDownMaxTransConcur.Value;
            // The text box accepts any text, so it must parse as an int before it is sent.
            int bandwidthLimit;
            if (!int.TryParse(textBoxFtpTotalLimitSpeed.Text, out bandwidthLimit))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "文件传输总限速应为整数"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            nruFeature.iBandwidthLimit = bandwidthLimit;
            nruFeature.iMaxDownloadCount = (int)numericUpDownfileDownloadNum.Value;

            // Stays 0 if neither format button is checked.
            int FileFormatType = 0;
            if (radioButtonMP4.Checked)
            {
                FileFormatType += 2;
            }
            else if (radioButtonMKV.Checked)
            {
                FileFormatType += 1;
            }
            nruFeature.iFileFormat = FileFormatType;

            // Same bit layout that showNruInfo decodes; for example, video plus call media gives 2
            // + 8 = 10.
            int AutoSaveAVStream = 0;
            if (this.checkBoxPuUpload.Checked)
            {
                AutoSaveAVStream += 1;
            }
            if (this.checkBoxSaveAllOpenVideo.Checked)
            {
                AutoSaveAVStream += 2;
            }
            if (this.checkBoxSaveAllOpenAudio.Checked)
            {
                AutoSaveAVStream += 4;
            }
            if (this.checkBoxSaveAVCallData.Checked)
            {
                AutoSaveAVStream += 8;
            }
            nruFeature.bAutoSaveAVStream = AutoSaveAVStream;

            nruFeature.iMinSpaceLimit = (int)numbMinSpaceLimit.Value;
            // Online state and disk count come from the shown server object, not from the
            // controls.
            nruFeature.iOnlineStatus = m_nru.onlineStatus ? 1 : 0;
            nruFeature.iStorageMediaCount = m_nru.diskList.Count;
            // One contiguous block holding diskList.Count media structs back to back.
            nruFeature.pStorageMedia = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_StorageMedia)) * (m_nru.diskList.Count));

            IntPtr objPointer = nruFeature.pStorageMedia;

            // Row i of the list view fills slot i; this holds because showNruInfo built the rows
            // from this same diskList in order.
            for (int i = 0; i < m_nru.diskList.Count; i++)
            {
                GARNEMEX_NRUCFG_StorageMedia media = (GARNEMEX_NRUCFG_StorageMedia)Marshal.PtrToStructure(objPointer, typeof(GARNEMEX_NRUCFG_StorageMedia));
                media.bInUse = listViewDiskInfo.Items[i].Checked ? 1 : 0;
                media.szName = listViewDiskInfo.Items[i].SubItems[1].Text;
                // Parses back the text that showNruInfo wrote with ToString.
                media.iTotalSpace = uint.Parse(listViewDiskInfo.Items[i].SubItems[2].Text);
                media.iFreeSpace = uint.Parse(listViewDiskInfo.Items[i].SubItems[3].Text);
                Marshal.StructureToPtr(media, objPointer, false);
                // Steps to the next struct slot in the block.
                objPointer += Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_StorageMedia));
            }

            nruFeature.bAlwaysSaveAllGPS = this.checkBoxSaveAllGPS.Checked ? 1 : 0;

            // The filled struct, including the media pointer, is copied to its own unmanaged block
            // for the SDK call.
            IntPtr pNRUInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_NRUInfo)));
            Marshal.StructureToPtr(nruFeature, pNRUInfo, false);
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(SelraRix.BVSDKAdapter.ManagedLayer_NruSetInfo(this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, pNRUInfo)))
            {
                // When the call fails, both unmanaged blocks are released here.
                Marshal.FreeHGlobal(nruFeature.pStorageMedia);
                Marshal.FreeHGlobal(pNRUInfo);
            }
        }

        private void NRU_Conf_Nru_Info_Load(object sender, EventArgs e)
        {
            // Fallback texts are used when no translation exists; added in this order so index 0
            // means stop and index 1 means overwrite, matching spaceOutRule and iNoSpaceRule.
            String stopStr = MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strStopRecord", "停止录像");
            String coverStr = MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strCoverRecord", "覆盖旧录像");

            comboBoxDiskOut.Items.Clear();
            comboBoxDiskOut.Items.AddRange(new String[] { stopStr, coverStr });

            // Column headers are localized here because the designer sets fixed texts.
            columnHeaderIfUse.Text = MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strIsUser", "是否使用");
            columnHeaderName.Text = MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strName", "名称");
            columnHeaderUsed.Text = MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strUserM", "总空间(MB)");
            columnHeaderTotal.Text = MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strNoneUserM", "剩余空间(MB)");

            ChangeLanguage();
        }

        /// <summary>
        /// 改变语言函数
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            // Each call replaces the designer's fixed tooltip text with the localized string for
            // the current language.
            this.toolTipTextPrompt.SetToolTip(this.checkBoxPuUpload, MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strCheckBoxPuUploadTip", "设备一键请求平台实时音视频录像"));
            this.toolTipTextPrompt.SetToolTip(this.checkBoxSaveAllOpenVideo, MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strCheckBoxSaveAllOpenVideoTip", "只打开音频不存储"));
            this.toolTipTextPrompt.SetToolTip(this.checkBoxSaveAllOpenAudio, MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strCheckBoxSaveAllOpenAudioTip", "只打开视频不存储"));
            ///文件传输
            this.toolTipTextPrompt.SetToolTip(this.label16, MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strMaxTransConcurTip", "最大文件传输并发数，所有的文件传输在一起的总数。0-不限制"));
            this.toolTipTextPrompt.SetToolTip(this.label17, MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strFtpTotalLimitSpeedTip", " 文件传输总限速，所有的文件传输在一起的限速，单位Kbytes。0-不限制"));
            this.toolTipTextPrompt.SetToolTip(this.label18, MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strFileDownloadNumTip", "最大下载计划下载文件并发数"));
            this.toolTipTextPrompt.SetToolTip(this.numericUpDownMaxTransConcur, MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strnumericUpDownMaxTransConcurTip", "最小值为10"));
            this.toolTipTextPrompt.SetToolTip(this.numericUpDownfileDownloadNum, MultiLanguage.ConvertString("NRU_Conf_Nru_Info", "strnumericUpDownfileDownloadNumTip", "最小值为5"));

            //label设置自动换行时，设置提示信息
            toolTip1.SetToolTip(this.label1, this.label1.Text);
            toolTip1.SetToolTip(this.label2, this.label2.Text);
            toolTip1.SetToolTip(this.label3, this.label3.Text);
            toolTip1.SetToolTip(this.label4, this.label4.Text);
            toolTip1.SetToolTip(this.label5, this.label5.Text);
            toolTip1.SetToolTip(this.label6, this.label6.Text);
            toolTip1.SetToolTip(this.label13, this.label13.Text);
            toolTip1.SetToolTip(this.label7, this.label7.Text);
            toolTip1.SetToolTip(this.label9, this.label9.Text);
            toolTip1.SetToolTip(this.label10, this.label10.Text);
            toolTip1.SetToolTip(this.label11, this.label11.Text);
            toolTip1.SetToolTip(this.label16, this.label16.Text);
            toolTip1.SetToolTip(this.label17, this.label17.Text);
            toolTip1.SetToolTip(this.label18, this.label18.Text);

            MultiLanguage.ChangeFont(this);
        }

        private void dateTimePickerSingleRecordTime_ValueChanged(object sender, EventArgs e)
        {
            // The handler is detached while it assigns Value, so its own assignment does not run
            // it again, and it is attached again afterwards.
            dateTimePickerSingleRecordTime.ValueChanged -= new System.EventHandler(this.dateTimePickerSingleRecordTime_ValueChanged);
            // Hours are reduced modulo 2, so only 0 or 1 remain. For example, 03:15:00 becomes
            // 01:15:00 and 02:00:00 becomes 00:00:00, which Apply then refuses.
            int value = dateTimePickerSingleRecordTime.Value.Hour % 2;
            dateTimePickerSingleRecordTime.Value = new DateTime(1970, 1, 1, value, dateTimePickerSingleRecordTime.Value.Minute, dateTimePickerSingleRecordTime.Value.Second);
            dateTimePickerSingleRecordTime.ValueChanged += new System.EventHandler(this.dateTimePickerSingleRecordTime_ValueChanged);
        }
    }
}
