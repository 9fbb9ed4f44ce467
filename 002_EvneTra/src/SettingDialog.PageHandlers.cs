/*
 * Handles the settings control's page events: loading, relocalization, alarm-event options, map
 * source, auto-update, tab layout and device encryption keys. Each alarm event type keeps a
 * bitmask in AlarmEventModeList and an audio path in m_AlarmEventAudioList, both indexed by the
 * alarm-type combo's SelectedIndex; checkbox handlers edit single bits and the combo handler reads
 * them back. The update service calls back into afterQueryReply, downloadStatusChanged and
 * downloadCompleted to drive the update page. Left-menu choices show one or two tab pages and
 * split the height between them. Keys are pushed to the native SDK as marshalled
 * GARNEMEX_EncryptKey structs and saved in encrypted form to a CSV file.
 */
using System;
using System.Device.Location;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CuToInterface;
using static EvneTra.AutoUpdateService;
using System.Threading.Tasks;
using System.Collections.Generic;


namespace EvneTra
{
    public partial class SettingDialog : UserControl, IUpdateClient
    {
        /// <summary>
        /// The message strings are set first, then ChangeLanguage rebuilds the combos, and
        /// initialUpgrade last fills strDownload, strDownloading and strSetup, which the update
        /// callbacks read.
        /// </summary>
        private void SettingDialog_Load(object sender, EventArgs e)
        {
            errorText = MultiLanguage.ConvertString("SettingDialog", "errorText", "字符数不得小于16");
            szMultiSelect = MultiLanguage.ConvertString("SettingDialog", "MultiSelect", "多选:");
            // szAddModSucc and szAddModFaild are the prefixes buttonAdd_Click writes into
            // labelShowRes.
            szAddModSucc = MultiLanguage.ConvertString("SettingDialog", "AddModSucc", "添加/删除成功:");
            szAddModFaild = MultiLanguage.ConvertString("SettingDialog", "AddModFaild", "添加/删除失败:");
            szDelSucc = MultiLanguage.ConvertString("SettingDialog", "DelSucc", "删除成功:");
            szDelFaild = MultiLanguage.ConvertString("SettingDialog", "DelFaild", "删除失败:");
            ChangeLanguage();
            initialUpgrade();
        }

        public virtual void ChangeLanguage()
        {
            // The controls are retranslated before the lists below are rebuilt, and the tooltips
            // further down copy the resulting label texts, so this order matters.
            MultiLanguage.ReadConvertString((Control)this);
            // The order of these 28 entries (indices 0 to 27) must match the order of
            // AlarmEventModeList and m_AlarmEventAudioList, because every alarm handler uses the
            // combo's SelectedIndex directly as an index into those lists.
            comboBoxAlarmEventType.Items.Clear();
            comboBoxAlarmEventType.Items.AddRange(new object[] {
                MultiLanguage.ConvertString("FormCreateSource", "strErrorDisk", "磁盘错误"),
                MultiLanguage.ConvertString("FormCreateSource", "strFace", "人脸识别报警"),
                MultiLanguage.ConvertString("FormCreateSource", "strVideoLose", "视频丢失"),
                MultiLanguage.ConvertString("FormCreateSource", "strMovementCheck", "运动检测"),
                MultiLanguage.ConvertString("FormCreateSource", "strVideoShelter", "视频遮挡"),
                MultiLanguage.ConvertString("FormCreateSource", "str_ALERT_IN", "报警输入"),
                MultiLanguage.ConvertString("FormCreateSource", "strAlermCycle", "周期报警"),
                MultiLanguage.ConvertString("FormCreateSource", "strDeviceOnLine", "设备上线"),
                MultiLanguage.ConvertString("FormCreateSource", "strDeviceOffLine", "设备下线"),
                MultiLanguage.ConvertString("FormCreateSource", "str_ALERT_LOW_TEMPERATURE", "低温报警"),
                MultiLanguage.ConvertString("FormCreateSource", "str_ALERT_HIGH_TEMPERATURE", "高温报警"),
                MultiLanguage.ConvertString("FormCreateSource", "str_ALERT_LOW_VELOCITY", "低速报警"),
                MultiLanguage.ConvertString("FormCreateSource", "str_ALERT_HIGH_VELOCITY", "超速报警"),
                MultiLanguage.ConvertString("FormCreateSource", "str_ALERT_IN_AREA", "进入区域"),
                MultiLanguage.ConvertString("FormCreateSource", "str_ALERT_OUT_AREA", "离开区域"),
                MultiLanguage.ConvertString("FormCreateSource", "str_ALERT_LOW_VOLTAGE", "低压报警"),
                MultiLanguage.ConvertString("FormCreateSource", "str_ALERT_HIGH_VOLTAGE", "高压报警"),
                MultiLanguage.ConvertString("FormCreateSource", "str_DEVICE_STILL", "设备静止不动报警"),
                MultiLanguage.ConvertString("FormCreateSource", "str_DEVICE_INVERTED", "设备被倒立放置报警"),
                MultiLanguage.ConvertString("FormCreateSource", "str_REMBATTERY", "设备电池被拆"),
                MultiLanguage.ConvertString("FormCreateSource", "str_DISASSEMBLE", "设备被拆卸"),
                MultiLanguage.ConvertString("FormCreateSource", "str_LowPower", "设备电池电量低"),
                MultiLanguage.ConvertString("FormCreateSource", "str_IntoRoute", "进入线路报警"),
                MultiLanguage.ConvertString("FormCreateSource", "str_OutRoute", "偏移线路报警"),
                MultiLanguage.ConvertString("FormCreateSource", "strServerOnLine", "存储服务器上线"),
                MultiLanguage.ConvertString("FormCreateSource", "strServerOffLine", "存储服务器下线"),
                MultiLanguage.ConvertString("FormCreateSource", "strLogin", "用户登录"),
                MultiLanguage.ConvertString("FormCreateSource", "strLogout", "用户注销")});
            // After Clear the index is -1, so setting 0 raises SelectedIndexChanged, which loads
            // the five checkboxes from AlarmEventModeList[0]; that list must already hold an
            // entry.
            comboBoxAlarmEventType.SelectedIndex = 0;
            // pictureBoxTC1 and pictureBoxTC2 are created in initialView, which therefore has to
            // run before this method.
            pictureBoxTC1.readText();
            pictureBoxTC2.readText();
            initialButtonsSelectionTexts();
            initScreenNumSelectionTexts();
            // Clear resets SelectedIndex to -1, so the current choice is saved and restored to
            // keep the user's icon type across a language switch; a saved -1 is restored as no
            // selection.
            int selectedIndex = m_cbx_mapIcon.SelectedIndex;
            m_cbx_mapIcon.Items.Clear();
            m_cbx_mapIcon.Items.AddRange(new object[] {
                MultiLanguage.ConvertString("SettingDialog",  "normal","常规"),
                MultiLanguage.ConvertString("SettingDialog",  "car", "交通工具"),
                MultiLanguage.ConvertString("SettingDialog",  "man", "人物"),
                MultiLanguage.ConvertString("SettingDialog",  "custom","自定义")
                });
            m_cbx_mapIcon.SelectedIndex = selectedIndex;
            MultiLanguage.ChangeFont((Control)this);
            // Each tooltip is given the control's freshly translated text, so this block must
            // follow the retranslation above.
            toolTip1.SetToolTip(labelNodeBlinkTime, labelNodeBlinkTime.Text);
            toolTip1.SetToolTip(label18, label18.Text);
            toolTip1.SetToolTip(label24, label24.Text);
            toolTip1.SetToolTip(label25, label25.Text);
            toolTip1.SetToolTip(label31, label31.Text);
            toolTip1.SetToolTip(labelSortDeviceListInterval, labelSortDeviceListInterval.Text);
            toolTip1.SetToolTip(labelVideoformat, labelVideoformat.Text);
            toolTip1.SetToolTip(m_lab_mapIcon, m_lab_mapIcon.Text);
            toolTip1.SetToolTip(label9, label9.Text);
            toolTip1.SetToolTip(labelAutoRotate, labelAutoRotate.Text);
            toolTip1.SetToolTip(labelDataDialog, labelDataDialog.Text);
            toolTip1.SetToolTip(labelVideoformat, labelVideoformat.Text);
            toolTip1.SetToolTip(checkBoxAutoSaveRecord, checkBoxAutoSaveRecord.Text);
            toolTip1.SetToolTip(checkBoxIsScreenFilled, checkBoxIsScreenFilled.Text);
            toolTip1.SetToolTip(labManualRemoteRecordDefaultTime, labManualRemoteRecordDefaultTime.Text);
            toolTip1.SetToolTip(m_checkBoxShowPUGeneralInfo, m_checkBoxShowPUGeneralInfo.Text);
            
            toolTip1.SetToolTip(checkBoxButtonSatellite, checkBoxButtonSatellite.Text);
            toolTip1.SetToolTip(checkBoxHintServerDisConnect, checkBoxHintServerDisConnect.Text);
            toolTip1.SetToolTip(checkBoxHintUser, checkBoxHintUser.Text);
            toolTip1.SetToolTip(checkBoxHintPu, checkBoxHintPu.Text);

            toolTip1.SetToolTip(checkBoxPlayAudio, checkBoxPlayAudio.Text);
            toolTip1.SetToolTip(label11, label11.Text);
            toolTip1.SetToolTip(label21, label21.Text);
            
            // The sound panel object is built in InitNotifySoundSet and must exist before this
            // call.
            m_NotifySoundSet.ChangeLanguage();

            {
                // SM4 is the only algorithm offered; buttonAdd_Click passes
                // comboBoxEncDecType.Text to the SDK as the algorithm name.
                comboBoxEncDecType.Items.Clear();
                comboBoxEncDecType.Items.Add("SM4");
                comboBoxEncDecType.SelectedIndex = 0;

            }
        }

        /// <summary>
        /// Null names are skipped, so config.InitScreenNum counts only the non-null names; it must
        /// be below that count, because an out-of-range SelectedIndex throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void initScreenNumSelectionTexts()
        {
            m_screenNums = m_globalParam.MonitorMainForm.GetScreenNum();
            comboBoxInitSCreenNum.Items.Clear();
            foreach (string screenName in m_screenNums)
            {
                if (screenName != null)
                {
                    comboBoxInitSCreenNum.Items.Add(screenName);
                }
            }
            comboBoxInitSCreenNum.SelectedIndex = m_globalParam.config.InitScreenNum;
        }

        /// <summary>
        /// Same pattern as initScreenNumSelectionTexts: null texts are skipped, and
        /// config.ButtonsFocus must index one of the remaining items.
        /// </summary>
        private void initialButtonsSelectionTexts()
        {
            m_buttonsTexts = m_globalParam.MonitorMainForm.GetButtonsText();
            comboBoxFocusButtonsSelection.Items.Clear();
            foreach (string buttonStr in m_buttonsTexts)
            {
                if (buttonStr != null)
                {
                    comboBoxFocusButtonsSelection.Items.Add(buttonStr);
                }
            }
            comboBoxFocusButtonsSelection.SelectedIndex = m_globalParam.config.ButtonsFocus;
        }

        /// <summary>
        /// Rebuilds the five checkboxes from the selected type's bitmask (1 device flicker, 2 play
        /// audio, 4 map flicker, 8 insert alarm list, 16 show message). For mode 10 (8 | 2), only
        /// PlayAudio and InsertAlarmList end up checked. Setting Checked in code does not raise the
        /// Click handlers below, so loading the checkboxes here does not write the mask back.
        /// </summary>
        private void comboBoxAlarmEventType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxAlarmEventType.SelectedIndex < 0)
            {
                return;
            }
            // All boxes are cleared first so that bits missing from the new mask do not keep the
            // previous type's state.
            checkBoxDeviceFlicker.Checked = false;
            checkBoxPlayAudio.Checked = false;
            checkBoxMapFlicker.Checked = false;
            checkBoxInsertAlarmList.Checked = false;
            checkBoxShowMessage.Checked = false;
            int mode = (int)AlarmEventModeList[comboBoxAlarmEventType.SelectedIndex];
            if (31 == mode)
            {
                checkBoxDeviceFlicker.Checked = true;
                checkBoxPlayAudio.Checked = true;
                checkBoxMapFlicker.Checked = true;
                checkBoxInsertAlarmList.Checked = true;
                checkBoxShowMessage.Checked = true;
            }
            if (1 == (1 & mode))
            {
                checkBoxDeviceFlicker.Checked = true;
            }
            if (2 == (2 & mode))
            {
                checkBoxPlayAudio.Checked = true;
            }
            if (4 == (4 & mode))
            {
                checkBoxMapFlicker.Checked = true;
            }
            if (8 == (8 & mode))
            {
                checkBoxInsertAlarmList.Checked = true;
            }
            if (16 == (16 & mode))
            {
                checkBoxShowMessage.Checked = true;
            }
            // The audio path is shown only when the play-audio bit is set and the audio list is
            // long enough for this index.
            if (checkBoxPlayAudio.Checked && m_AlarmEventAudioList != null && (comboBoxAlarmEventType.SelectedIndex < m_AlarmEventAudioList.Count))
            {
                textBoxAudioFilePath.Text = (String)m_AlarmEventAudioList[comboBoxAlarmEventType.SelectedIndex];
            }
            else
            {
                // Clearing the box raises textBoxAudioFilePath_TextChanged, which stores the empty
                // text as this type's audio path in m_AlarmEventAudioList.
                textBoxAudioFilePath.Text = String.Empty;
            }
        }

        /// <summary>
        /// Each checkbox Click handler sets or clears one bit of the selected type's mask and
        /// leaves the other bits as they are. For example, mask 6 becomes 7 when device flicker is
        /// checked, and 7 &amp; ~4 gives 3 when map flicker is unchecked.
        /// </summary>
        private void checkBoxDeviceFlicker_Click(object sender, EventArgs e)
        {
            if (comboBoxAlarmEventType.SelectedIndex < 0)
            {
                return;
            }
            int index = comboBoxAlarmEventType.SelectedIndex;
            if (checkBoxDeviceFlicker.Checked)
            {
                // Bit 1 is device flicker.
                AlarmEventModeList[index] = (int)AlarmEventModeList[index] | 1;
            }
            else
            {
                AlarmEventModeList[index] = (int)AlarmEventModeList[index] & (~1);
            }
        }

        /// <summary>
        /// Bit 2 is play audio. Checking it restores the stored path into the text box.
        /// </summary>
        private void checkBoxPlayAudio_Click(object sender, EventArgs e)
        {
            if (comboBoxAlarmEventType.SelectedIndex < 0)
            {
                return;
            }
            int index = comboBoxAlarmEventType.SelectedIndex;
            if (checkBoxPlayAudio.Checked)
            {
                AlarmEventModeList[index] = (int)AlarmEventModeList[index] | 2;
                if (m_AlarmEventAudioList != null && index < m_AlarmEventAudioList.Count)
                {
                    textBoxAudioFilePath.Text = (String)m_AlarmEventAudioList[index];
                }
            }
            else
            {
                AlarmEventModeList[index] = (int)AlarmEventModeList[index] & (~2);
                // Emptying the box also empties the stored path through
                // textBoxAudioFilePath_TextChanged, so the path has to be chosen again after audio
                // is re-enabled.
                textBoxAudioFilePath.Text = "";
            }
        }


        private void checkBoxMapFlicker_Click(object sender, EventArgs e)
        {
            if (comboBoxAlarmEventType.SelectedIndex < 0)
            {
                return;
            }
            int index = comboBoxAlarmEventType.SelectedIndex;
            if (checkBoxMapFlicker.Checked)
            {
                // Bit 4 is map flicker.
                AlarmEventModeList[index] = (int)AlarmEventModeList[index] | 4;
            }
            else
            {
                AlarmEventModeList[index] = (int)AlarmEventModeList[index] & (~4);
            }
        }

        private void checkBoxInsertAlarmList_Click(object sender, EventArgs e)
        {
            if (comboBoxAlarmEventType.SelectedIndex < 0)
            {
                return;
            }
            int index = comboBoxAlarmEventType.SelectedIndex;
            if (checkBoxInsertAlarmList.Checked)
            {
                // Bit 8 is insert into the alarm list.
                AlarmEventModeList[index] = (int)AlarmEventModeList[index] | 8;
            }
            else
            {
                AlarmEventModeList[index] = (int)AlarmEventModeList[index] & (~8);
            }
        }

        private void checkBoxShowMessage_Click(object sender, EventArgs e)
        {
            if (comboBoxAlarmEventType.SelectedIndex < 0)
            {
                return;
            }
            int index = comboBoxAlarmEventType.SelectedIndex;
            if (checkBoxShowMessage.Checked)
            {
                // Bit 16 is show message.
                AlarmEventModeList[index] = (int)AlarmEventModeList[index] | 16;
            }
            else
            {
                AlarmEventModeList[index] = (int)AlarmEventModeList[index] & (~16);
            }
        }

        /// <summary>
        /// Only .wav files are offered. The chosen path reaches m_AlarmEventAudioList through
        /// textBoxAudioFilePath_TextChanged, for the currently selected type only.
        /// </summary>
        private void buttonAudioFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            String AUDIO_MUSIC = MultiLanguage.ConvertString("SettingDialog", "AUDIO_MUSIC", "报警音乐");
            openFileDialog.Filter = AUDIO_MUSIC + "(*.wav)|*.wav";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxAudioFilePath.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Builds one mask from the current checkbox states and copies it to every event type,
        /// together with the current audio path. For example, device flicker and show message
        /// checked gives 1 | 16 = 17 for all entries.
        /// </summary>
        private void buttonSetAllEventSource_Click(object sender, EventArgs e)
        {
            int mode = 0;
            if (checkBoxDeviceFlicker.Checked)
            {
                mode |= 1;
            }
            if (checkBoxPlayAudio.Checked)
            {
                mode |= 2;
            }
            if (checkBoxMapFlicker.Checked)
            {
                mode |= 4;
            }
            if (checkBoxInsertAlarmList.Checked)
            {
                mode |= 8;
            }
            if (checkBoxShowMessage.Checked)
            {
                mode |= 16;
            }
            int listLen = AlarmEventModeList.Count;
            for (int i = 0; i < listLen; ++i)
            {
                AlarmEventModeList[i] = mode;
            }
            if (m_AlarmEventAudioList != null)
            {
                for (int i = 0; i < m_AlarmEventAudioList.Count; ++i)
                {
                    m_AlarmEventAudioList[i] = textBoxAudioFilePath.Text;
                }
            }
        }

        /// <summary>
        /// The path box and browse button are visible only while the static map source is selected,
        /// and the box is then filled from config.EleMapFilePath.
        /// </summary>
        private void rbStaticMap_CheckedChanged(object sender, EventArgs e)
        {
            this.m_tbx_map_file_path.Visible = this.rbStaticMap.Checked;
            this.m_map_file_path.Visible = this.rbStaticMap.Checked;
            if (rbStaticMap.Checked)
            {
                this.m_tbx_map_file_path.Text = m_globalParam.config.EleMapFilePath;
            }
        }

        /// <summary>
        /// Only updates the text box; this handler does not write the chosen path to the config.
        /// </summary>
        private void m_map_file_path_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Multiselect = false;
            openfile.Filter = "地图文件(*.swf)|*.swf|所有文件(*.*)|*.*";
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                this.m_tbx_map_file_path.Text = openfile.FileName;
            }
        }

        /// <summary>
        /// 自动升级：域名地址
        /// </summary>
        public String ServerDomainName
        {
            get;
            set;
        }

        /// <summary>
        /// 当前自动升级类型
        /// </summary>
        public UpgradeType CurrentUpgradeType
        {
            get;
            set;
        }

        /// <summary>
        /// 下载完成后是否提示，用于立即安装
        /// </summary>
        public bool IsNotifyAfterDownloadComplete
        {
            get;
            set;
        }

        /// <summary>
        /// 初始化自动升级参数
        /// </summary>
        public void initialUpdateParam()
        {
            // Resets the update mode to MANUAL.
            CurrentUpgradeType = UpgradeType.MANUAL;
        }

        /// <summary>
        /// 查询更新回复信息
        /// </summary>
        /// <param name="updateReplyInfo">回复信息</param>
        public void afterQueryReply(Software updateReplyInfo)
        {
            // Called back after the update check. It shows the reply's description, enables
            // download only when hasNewVersion is set, and undoes the busy state set in
            // button_Check_Update_Click by hiding the spinner and re-enabling the check button.
            richTextBoxInfo.Text = updateReplyInfo.description;
            buttonDownloadSetup.Text = strDownload;
            if (updateReplyInfo.hasNewVersion)
            {
                buttonDownloadSetup.Enabled = true;
            }
            else
            {
                buttonDownloadSetup.Enabled = false;
            }
            pictureBoxUpdate.Visible = false;
            buttonCheckUpdate.Enabled = true;
        }

        /// <summary>
        /// 下载完成
        /// </summary>
        public void downloadCompleted()
        {
            // Ends the download state: the download spinner is hidden, the button is relabelled
            // with the setup text, and checkBoxNoteMe is disabled again because it only applies
            // while a download is running.
            pictureBoxDownload.Visible = false;
            buttonCheckUpdate.Enabled = true;
            buttonDownloadSetup.Text = strSetup;
            buttonDownloadSetup.Enabled = true;
            checkBoxNoteMe.Enabled = false;
        }

        /// <summary>
        /// 下载进度实时显示
        /// </summary>
        /// <param name="percentage">进度0~100</param>
        /// <param name="visiable">是否需要显示</param>
        public void downloadStatusChanged(int percentage, bool visiable)
        {
            // Runs on each progress report. The guards skip property writes that are already in
            // place, so repeated ticks only touch the progress label and bar. The spinner is only
            // shown here; downloadCompleted hides it.
            checkBoxNoteMe.Enabled = true;
            if (buttonDownloadSetup.Enabled || buttonCheckUpdate.Enabled)
            {
                buttonDownloadSetup.Enabled = buttonCheckUpdate.Enabled = false;
            }
            if (buttonDownloadSetup.Text != strDownloading)
            {
                buttonDownloadSetup.Text = strDownloading;
            }
            if (!pictureBoxDownload.Visible)
            {
                pictureBoxDownload.Visible = visiable;
            }
            setDownloadPatchValue(percentage);
        }

        /// <summary>
        /// 设置进度0~100
        /// </summary>
        /// <param name="percentage">进度条</param>
        private void setDownloadPatchValue(int percentage)
        {
            // percentage must lie within the progress bar's Minimum..Maximum, because
            // ProgressBar.Value throws ArgumentOutOfRangeException otherwise.
            labelDownloadPercentage.Text = String.Format("{0}%", percentage);
            progressBarDownload.Value = percentage;
        }

        /// <summary>
        /// 初始化自动升级
        /// </summary>
        private void initialUpgrade()
        {
            // checkBoxNoteMe stays disabled until the first download progress report. The service
            // instance is obtained with this control as its client, and onParentBeClosed
            // unregisters it.
            checkBoxNoteMe.Enabled = false;
            updateService = AutoUpdateService.getInstace(m_globalParam, this);
            pictureBoxDownload.Image = EvneTra.Properties.Resources.loading;
            pictureBoxUpdate.Image = EvneTra.Properties.Resources.loading;
            autoUpdate_TransString();
        }

        private void autoUpdate_TransString()
        {
            // The fallback texts here are English, unlike the other lookups in this file.
            strDownload = MultiLanguage.ConvertString("SettingDialog", "download", "download");
            strDownloading = MultiLanguage.ConvertString("SettingDialog", "downloading", "downloading");
            strSetup = MultiLanguage.ConvertString("SettingDialog", "setup", "setup");
        }

        /// <summary>
        /// 自动升级：检查更新
        /// </summary>
        private void button_Check_Update_Click(object sender, EventArgs e)
        {
            // The trimmed domain is written to the config file before the check starts, so it is
            // kept whatever the check returns.
            ServerDomainName = textBoxDomainName.Text.Trim();
            richTextBoxInfo.Text = "";
            m_globalParam.config.domainName = ServerDomainName;
            m_globalParam.config.writeConfigFile();
            // Both buttons stay disabled and the check spinner visible until afterQueryReply
            // re-enables them.
            buttonCheckUpdate.Enabled = false;
            buttonDownloadSetup.Enabled = false;
            buttonDownloadSetup.Text = strDownload;
            pictureBoxUpdate.Visible = true;
            pictureBoxDownload.Visible = false;
            setDownloadPatchValue(0);
            updateService.CheckUpdate();
        }

        /// <summary>
        /// 自动升级：下载\安装。安装前提示关闭监控端应用程序
        /// </summary>
        private void buttonDownloadSetup_Click(object sender, EventArgs e)
        {
            // Whether this downloads or installs is left to the service.
            updateService.DownloadOrSetup();
        }

        /// <summary>
        /// 清除升级文件缓存路径
        /// </summary>
        private void ClearUpgradeFIleCache_Click(object sender, EventArgs e)
        {
            // On success the button text and progress bar return to their pre-download state. The
            // result message is shown with WARNING_INFO in both cases.
            bool clearResult = updateService.ClearUpgradeCache();
            string resultMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "CLEAR_UPGRADE_SUCCESS", "清除升级缓存成功");
            if (!clearResult)
            {
                resultMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "CLEAR_UPGRADE_FAIL", "清除升级缓存失败");
            }
            else
            {
                buttonDownloadSetup.Text = strDownload;
                setDownloadPatchValue(0);
            }

            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(resultMsg), SelraRix.CuToInterface.SHOW_MSG_TYPE.WARNING_INFO);
        }

        private void checkBoxNoteMe_CheckedChanged(object sender, EventArgs e)
        {
            // The update service can read this flag through the public property.
            IsNotifyAfterDownloadComplete = checkBoxNoteMe.Checked;
        }


        public void onParentBeClosed()
        {
            // Removes this control from the client set of the service obtained in initialUpgrade.
            updateService.unRegiest(this);
        }

        /// <summary>
        /// Creates the two header picture boxes, adds them to this control and binds each one to
        /// its tab control. ChangeLanguage and afterClickButton dereference them afterwards.
        /// </summary>
        private void initialView()
        {
            tabControlSize = tabControl1.Size;

            pictureBoxTC1 = new SettingPictureBox();
            pictureBoxTC2 = new SettingPictureBox();

            this.Controls.Add(pictureBoxTC1);
            this.Controls.Add(pictureBoxTC2);

            pictureBoxTC1.SetPictureBox(tabControl1);
            pictureBoxTC2.SetPictureBox(tabControl2);
        }

        /// <summary>
        /// Maps a left-menu setting type to one or two tab pages. LOCKPWD is handled inline with a
        /// single page, and a type that matches no branch leaves the view unchanged.
        /// </summary>
        public void selectTabpage_Click(SettingDialogLeft.SettingType settingType)
        {
            if (settingType == SettingDialogLeft.SettingType.STORAGE)
            {
                afterClickButton(this.tabPageRecordStorage, this.tabPageSnapshot);
                return;
            }
            if (settingType == SettingDialogLeft.SettingType.EMAP)
            {
                afterClickButton(this.tabEleMap, null);
                return;
            }
            if (settingType == SettingDialogLeft.SettingType.CONNECTION)
            {
                afterClickButton(this.tabPageServer, this.tabPagePu);
                return;
            }
            if (settingType == SettingDialogLeft.SettingType.ALARM)
            {
                afterClickButton(tabPageAlarmEvent, null);
                return;
            }
            if (settingType == SettingDialogLeft.SettingType.GENERALSETTING)
            {
                afterClickButton(this.tabPageAutorun, this.tabPageTalk);
                return;
            }
            if (settingType == SettingDialogLeft.SettingType.GROUPPTT)
            {
                afterClickButton(this.tabPageGroupPTT, null);
                return;
            }
            if (settingType == SettingDialogLeft.SettingType.ONLINEUPDATE)
            {
                afterClickButton(this.tabPageUpdateAutomately, null);
                return;
            }
            if (settingType == SettingDialogLeft.SettingType.LOCKPWD)
            {
                pictureBoxTC1.setText(tabPageLockPsw);
                pictureBoxTC2.hideControl();
                this.tabControl2.Visible = false;
                // The page is sized to the parent directly, as afterClickButton does for a single
                // page.
                this.tabPageLockPsw.rSize(Parent.Size);
                tabControl1.SelectedTab = tabPageLockPsw;
                return;
            }
            if (settingType == SettingDialogLeft.SettingType.KEY)
            {
                afterClickButton(this.tabpageKey, null);
                return;
            }
        }

        /// <summary>
        /// With two pages, the parent height left after page 1, two tab headers and page 2 is
        /// shared between the pages in proportion to their dynaHeight. For example, Parent.Height
        /// 700, dynaHeights 200 and 100, and header height 25 give spareSize 700 - 200 - 50 - 100 =
        /// 350, ratio_1 = 70000 / 300 = 233 and ratio_2 = 35000 / 300 = 116.
        /// </summary>
        private void afterClickButton(TabpageOfSetting tabPage_1, TabpageOfSetting tabPage_2 = null)
        {
            pictureBoxTC1.setText(tabPage_1);
            tabControl1.SelectedTab = tabPage_1;
            // dynaHeight is read after this first resize.
            tabPage_1.rSize(Parent.Size);
            if (tabPage_2 != null)
            {
                int spareSize_1 = this.Parent.Height - tabPage_1.dynaHeight;
                int overLapSize_1 = 2;
                int spareSize = spareSize_1 - overLapSize_1 * tabControl1.ItemSize.Height - tabPage_2.dynaHeight;
                // Integer division truncates, so the two shares can add up to less than spareSize.
                // The two dynaHeights must not sum to zero, or this throws DivideByZeroException.
                int ratio_1 = (spareSize * tabPage_1.dynaHeight) / (tabPage_1.dynaHeight + tabPage_2.dynaHeight);
                int ratio_2 = (spareSize * tabPage_2.dynaHeight) / (tabPage_1.dynaHeight + tabPage_2.dynaHeight);

                tabPage_1.rSize(new Size(), ratio_1 + tabControl1.ItemSize.Height);
                // Page 2 is positioned from page 1's buttonLocation, so page 1 has to be resized
                // first.
                tabPage_2.rSetSize(tabPage_1.buttonLocation, ratio_2 + tabControl1.ItemSize.Height);
                pictureBoxTC2.showControl();
                if (!tabControl2.Visible)
                {
                    tabControl2.Visible = true;
                }
                pictureBoxTC2.setText(tabPage_2);
                tabControl2.SelectedTab = tabPage_2;
            }
            else
            {
                // With one page, the second header and tab control are hidden.
                pictureBoxTC2.hideControl();
                tabControl2.Visible = false;
            }
        }

        private void InitNotifySoundSet()
        {
            // The sound settings are hosted in panelHintSound; this must run before
            // ChangeLanguage, which calls m_NotifySoundSet.ChangeLanguage.
            m_NotifySoundSet = new NotifySoundSet(m_globalParam, panelHintSound);
        }


        private void LoadNotifySoundSet()
        {
            m_NotifySoundSet.LoadNotifySoundSet();
        }

        private void rbBD_Offline_CheckedChanged(object sender, EventArgs e)
        {
            // The path box is shared by all map sources. When this source is checked the box is
            // shown and editable; when it is unchecked the box is hidden and made read-only.
            this.m_tbx_map_file_path.Visible = this.rbBD_Offline.Checked;
            this.m_tbx_map_file_path.ReadOnly = !this.rbBD_Offline.Checked;
            if (rbBD_Offline.Checked)
            {
                this.m_tbx_map_file_path.Text = m_globalParam.config.EleMapBDOfflineUrl;
                // An empty stored URL is replaced by a bare scheme prefix for the user to
                // complete.
                if (this.m_tbx_map_file_path.Text == "")
                {
                    this.m_tbx_map_file_path.Text = "http://";
                }
            }
        }

        private void rbOSM_Offline_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the BD handler, but the box shows config.EleMapOSMOfflineUrl.
            this.m_tbx_map_file_path.Visible = this.rbOSM_Offline.Checked;
            this.m_tbx_map_file_path.ReadOnly = !this.rbOSM_Offline.Checked;
            if (rbOSM_Offline.Checked)
            {
                this.m_tbx_map_file_path.Text = m_globalParam.config.EleMapOSMOfflineUrl;
                if (this.m_tbx_map_file_path.Text == "")
                {
                    this.m_tbx_map_file_path.Text = "http://";
                }
            }
        }

        /// <summary>
        /// -1 in the blink-time box means always blink, so the box's Minimum must allow -1. When
        /// always blink is unchecked, 10 is restored only if the value is still -1.
        /// </summary>
        private void checkBoxAlwaysBlink_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAlwaysBlink.Checked)
            {
                numericUpDownNodeBlinkTime.Enabled = false;
                // This raises numericUpDownNodeBlinkTime_ValueChanged, which sets Checked to true
                // again; since it is already true, no further event follows.
                numericUpDownNodeBlinkTime.Value = -1;
            }
            else
            {
                numericUpDownNodeBlinkTime.Enabled = true;
                if (-1 == numericUpDownNodeBlinkTime.Value)
                {
                    numericUpDownNodeBlinkTime.Value = 10;
                }
            }
        }

        private void numericUpDownNodeBlinkTime_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the checkbox in step when -1 comes from the number box or a loaded setting.
            if (-1 == numericUpDownNodeBlinkTime.Value)
            {
                checkBoxAlwaysBlink.Checked = true;
            }
        }

        private void buttonLockPwd_Click(object sender, EventArgs e)
        {
            // If any link in the chain is null, the click does nothing.
            if (m_globalParam != null
                && m_globalParam.MonitorMainForm != null
                && m_globalParam.MonitorMainForm.SetDlg != null)
            {
                m_globalParam.MonitorMainForm.SetDlg.CfgLockScreenPswd();
            }
        }

        private void radioButtonSatellite_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbGoogleMap_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fires on programmatic changes too, so the handlers that set this box also overwrite the
        /// selected type's stored path.
        /// </summary>
        private void textBoxAudioFilePath_TextChanged(object sender, EventArgs e)
        {
            if (comboBoxAlarmEventType.SelectedIndex < 0)
            {
                return;
            }
            int index = comboBoxAlarmEventType.SelectedIndex;
            if (m_AlarmEventAudioList != null && (index < m_AlarmEventAudioList.Count))
            {
                m_AlarmEventAudioList[index] = textBoxAudioFilePath.Text;
            }
        }

        private void checkBoxRemoteRecordAlways_CheckedChanged(object sender, EventArgs e)
        {
            // Continuous remote recording makes the manual duration irrelevant, so its input is
            // disabled.
            if (checkBoxRemoteRecordAlways.Checked)
            {
                nudManualRemoteRecordTime.Enabled = false;
            }
            else
            {
                nudManualRemoteRecordTime.Enabled = true;
            }
        }

        /// <summary>
        /// [小函数] 向动态链接库 设置 加解密标识 和 秘钥
        /// </summary>
        /// <param name="puId"></param>
        /// <param name="strKey"></param>
        /// <param name="algoName">算法名称</param>
        /// <returns>成功与否</returns>
        private bool SetEncrypt(string puId, string strKey, string algoName)
        {
            // iSize carries the struct's marshalled size, and iKeyLen is the key's length in .NET
            // characters. The struct is copied into a fresh HGlobal block; false is passed to
            // StructureToPtr because the block holds no previous structure.
            GARNEMEX_EncryptKey kp = new GARNEMEX_EncryptKey();
            kp.iSize = Marshal.SizeOf(typeof(GARNEMEX_EncryptKey));
            kp.szAlgoName = algoName;
            kp.szDevID = puId;
            kp.szKey = strKey;
            kp.iKeyLen = strKey.Length;
            IntPtr structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_EncryptKey)));
            Marshal.StructureToPtr(kp, structPtr, false);
            // The result is true only when SUCCEEDED accepts the SDK's return code.
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_SetEncrypt(m_globalParam.garnemexSdkHandle, structPtr)))
            {
                Marshal.FreeHGlobal(structPtr);
                return true;
            }
            return false;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string key = textBoxKeyValue.Text;
            string algoName = comboBoxEncDecType.Text;
            // The exact text "default" (an ordinal, case-sensitive match) stores the key under the
            // default ID instead of the devices selected in the tree.
            if (string.Compare(textBoxPuID.Text, "default") == 0)
            {
                m_deFaultKey = key;
                if (SetEncrypt("default", key, algoName))
                {
                    labelShowRes.Text = szAddModSucc + "default";
                    m_SetKeyResTimer.Enabled = true;
                    MainSm4 t1 = new MainSm4();
                    // The value stored in LocalKeyDataTable is Encrypt_ECB's output, not the typed
                    // key.
                    String encryptKey = t1.Encrypt_ECB("SM4_KEY_PLACEHOLDER", false, key);
                    CSVHelper.BindDataTable(ref m_globalParam.LocalKeyDataTable, "default", encryptKey, algoName);
                    String decodePath = m_globalParam.localData.UserLocation + @"\DecodeKey.dat";
                    // The whole table is rewritten to DecodeKey.dat under the user location.
                    CSVHelper.SaveCSV(m_globalParam.LocalKeyDataTable, decodePath);

                }
                else
                {
                    labelShowRes.Text = szAddModFaild;
                    m_SetKeyResTimer.Enabled = true;
                }
            }
            else
            {

                // Each device gets its own task. strDevId is declared inside the loop, so each
                // lambda captures its own ID. A failure is reported on the UI thread through
                // BeginInvoke.
                for (int i = 0; i < m_TreeViewSelListName.Count; ++i)
                {
                    string strDevId = (string)m_TreeViewSelListName[i];
                    Task.Factory.StartNew(() => { if (!SetEncrypt(strDevId, key, algoName)) { this.BeginInvoke((MethodInvoker)(() => { labelShowRes.Text = szAddModFaild; m_SetKeyResTimer.Enabled = true; })); } });
                }
                // This success text is written before the tasks finish, and a later failure
                // overwrites it.
                labelShowRes.Text = szAddModSucc + m_TreeViewSelListName.Count;
                m_SetKeyResTimer.Enabled = true;
                // Key rows are stored for every selected device whatever the SDK result, and the
                // file is rewritten once per device.
                for (int i = 0; i < m_TreeViewSelListName.Count; ++i)
                {
                    string strDevId = (string)m_TreeViewSelListName[i];
                    MainSm4 t1 = new MainSm4();
                    String encryptKey = t1.Encrypt_ECB("SM4_KEY_PLACEHOLDER", false, key);
                    CSVHelper.BindDataTable(ref m_globalParam.LocalKeyDataTable, strDevId, encryptKey, algoName);
                    String decodePath = m_globalParam.localData.UserLocation + @"\DecodeKey.dat";
                    CSVHelper.SaveCSV(m_globalParam.LocalKeyDataTable, decodePath);
                }
            }
        }


        /// <summary>
        /// [小函数] 向动态链接库 设置 加解密标识以及Key
        /// </summary>
        /// <param name="puId"></param>
        /// <param name="algoName">算法名称</param>
        /// <returns></returns>
        private bool DelEncrypt(string puId, string algoName)
        {
            // Sends the device ID and algorithm with a zero key pointer and zero length, setting
            // pKey instead of szKey.
            GARNEMEX_EncryptKey kp = new GARNEMEX_EncryptKey();
            kp.iSize = Marshal.SizeOf(typeof(GARNEMEX_EncryptKey));
            kp.szAlgoName = algoName;
            kp.szDevID = puId;
            kp.pKey = System.IntPtr.Zero;
            kp.iKeyLen = 0;
            IntPtr structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_EncryptKey)));
            Marshal.StructureToPtr(kp, structPtr, false);
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_SetEncrypt(m_globalParam.garnemexSdkHandle, structPtr)))
            {
                Marshal.FreeHGlobal(structPtr);
                return true;
            }
            return false;
        }

        private bool NoEncrypt(string puId, String szkey, string algoName)
        {
            // Unlike DelEncrypt, the key text is still marshalled here, but iKeyLen is 0.
            GARNEMEX_EncryptKey kp = new GARNEMEX_EncryptKey();
            kp.iSize = Marshal.SizeOf(typeof(GARNEMEX_EncryptKey));
            kp.szAlgoName = algoName;
            kp.szDevID = puId;
            kp.szKey = szkey;
            kp.iKeyLen = 0;
            IntPtr structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_EncryptKey)));
            Marshal.StructureToPtr(kp, structPtr, false);
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_SetEncrypt(m_globalParam.garnemexSdkHandle, structPtr)))
            {
                Marshal.FreeHGlobal(structPtr);
                return true;
            }
            return false;
        }
    }
}
