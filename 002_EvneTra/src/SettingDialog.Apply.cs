/*
 * Turns the state of the settings controls into saved configuration and applies it to the running
 * client. applyConfig checks the delay pair and the startup coordinates, copies nearly every
 * control into a fresh SystemConfig plus alarm mode and alarm sound configs, hands them to
 * m_globalParam.config and then tells the session, dialog, monitor and map parts to reload. The
 * surrounding handlers keep the inputs usable before that point: folder pickers, checks on the
 * save-path checkboxes, and a tab-switch guard that asks for the old lock password and blocks
 * leaving a page with invalid numbers. SetAutorun edits the per-user Windows Run key while
 * building the config.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using SelraRix;
using static SelraRix.CuSession;
using static SelraRix.Event;
using EventSource = SelraRix.Event.EventSource;
using static EvneTra.Properties.Resources;
using static EvneTra.AutoUpdateService;

namespace EvneTra
{
    public partial class SettingDialog : UserControl, IUpdateClient
    {
        /// <summary>
        /// Returns false and saves nothing when a check fails or the lock password entry is
        /// rejected; returns true once everything is saved and applied. The order matters: every
        /// field is filled first, then saveSystemConfig, the alarm saves and writeConfigFile, and
        /// only then do the live components reload.
        /// </summary>
        private bool applyConfig()
        {
            // 验证数据
            if (digitTextBoxDialogMinDelay.TextValue > digitTextBoxDialogMaxDelay.TextValue)
            {
                // Switches to the page that holds the bad field so the user can see it before the
                // message box opens.
                this.tabControl1.SelectedTab = this.tabPageTalk;
                this.digitTextBoxDialogMinDelay.Focus();
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "延时最小值不能大于最大值"), MessageBoxIcon.Error, MessageBoxButtons.OK);

                // Both delay boxes go back to the values stored in the config, so the next Apply
                // starts from a valid pair.
                this.digitTextBoxDialogMinDelay.Text = m_globalParam.config.DialogMinDelay.ToString();
                this.digitTextBoxDialogMaxDelay.Text = m_globalParam.config.DialogMaxDelay.ToString();

                return false;
            }

            // Latitude must lie in [-90, 90] and longitude in [-180, 180]; for example 95 latitude
            // or -181 longitude fails here.
            if (this.tNumEditBoxLatitude.Value > 90 || this.tNumEditBoxLatitude.Value < -90
                || this.tNumEditBoxLongitude.Value > 180 || this.tNumEditBoxLongitude.Value < -180)
            {
                this.tabControl1.SelectedTab = this.tabEleMap;
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "经纬度不合法"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                // Both coordinate boxes are cleared; with empty text, the later startup-coordinate
                // step skips them and they stay at the SystemConfig default.
                this.tNumEditBoxLongitude.Text = this.tNumEditBoxLatitude.Text = "";

                return false;
            }

            // A new object, not a copy of the current settings; any field this method leaves unset
            // keeps whatever SystemConfig starts with.
            SelraRix.Configuration.SystemConfig newSystemConfig = new SelraRix.Configuration.SystemConfig();

            // 锁屏密码
            string newPassword = "";
            if (textBoxNewPsw.Text.Length > 0 || textBoxNewPsw.Text.Length == 0)
            {
                // 修改过锁屏密码
                if (getLockScreenPsw(ref newPassword))
                {
                    // getLockScreenPsw has already checked the length and that both entries match,
                    // so this value is the final new password.
                    newSystemConfig.lockScreenPsw = newPassword;
                }
                else
                {
                    // A rejected password stops the whole apply before anything is saved.
                    return false;
                }
            }
            else 
            {
                newSystemConfig.lockScreenPsw = m_globalParam.config.LockScreenPsw;
            }

            // 自动保存录像
            newSystemConfig.autoBeginRecord = this.checkBoxAutoSaveRecord.Checked.ToString();
            // 录像文件格式
            if (this.radioButtonMP4.Checked)
            {
                // The storage-type enum is saved as its integer value in text form. If neither
                // format button is checked, fileFormat keeps its default.
                newSystemConfig.fileFormat = (Convert.ToInt32(GARNEMEX_FILE_STORAGE_TYPE.GARNEMEX_FILESTORE_MP4)).ToString();
            }
            else if (this.radioButtonMKV.Checked)
            {
                newSystemConfig.fileFormat = (Convert.ToInt32(GARNEMEX_FILE_STORAGE_TYPE.GARNEMEX_FILESTORE_MKV)).ToString();
            }
            // 抓拍文件保存路径
            newSystemConfig.capturePath = this.textBoxSnapshotPath.Text;
            // 抓拍文件保存质量
            newSystemConfig.figQuality = this.digitTextBoxSnapshotQuality.Text;
            // 录像文件保存路径
            newSystemConfig.localRecordPath = this.textBoxRecordSavePath.Text;
            // 下载文件保存路径
            newSystemConfig.downFileSavePath = this.textBoxDownloadFileSavePath.Text;
            // 不提示保存录像文件/截图位置
            newSystemConfig.saveCaptureToDefaultPath = this.checkBoxSnapshot2DefaultPath.Checked.ToString();
            // 服务器超时
            newSystemConfig.serverTimeOutSec = this.digitTextBoxServerTimerOutSec.Text;
            // 录像文件大小上限
            newSystemConfig.singleRecordTime = ((int.Parse(this.digitTextBoxSingleFileMinute.Text)) * 60).ToString();
            // 对讲音量
            newSystemConfig.speakVolume = this.digitTextBoxTalkVolume.Text;
            // 记住抓拍路径
            newSystemConfig.saveLastAsDefaultCapturePath = this.checkBoxSaveLastCapturePath.Checked.ToString();
            
            // 对讲参数
            newSystemConfig.dialogMaxDelay = digitTextBoxDialogMaxDelay.Text;
            // All dialog and retry values are saved as the raw text of their boxes. The only
            // ordering check is the min/max check at the top of this method.
            newSystemConfig.dialogMinDelay = digitTextBoxDialogMinDelay.Text;
            // The trackbar position is saved as a plain integer string.
            newSystemConfig.dialogSmoothVsDelay = trackBarSmoothDelayBalance.Value.ToString();
            newSystemConfig.serverRetryTimes = digitTextBoxServerRetryTimes.Text;
            newSystemConfig.serverRetryInterval = digitTextBoxServerRetryInterval.Text;
            newSystemConfig.puRetryTimes = digitTextBoxPuRetryTimes.Text;
            newSystemConfig.puRetryInterval = digitTextBoxPuRetryInterval.Text;
            // Every boolean option in this block is saved as bool.ToString(), so "True" or
            // "False".
            newSystemConfig.puRetry = this.checkBoxPuRetry.Checked.ToString();
            newSystemConfig.puOpendialog = this.checkBoxAlloweOpenDialog.Checked.ToString();
            newSystemConfig.serverRetry = this.checkBoxServerRetry.Checked.ToString();
            newSystemConfig.dialogStatisticInfoShow = this.checkBoxShowDialogStatInfo.Checked.ToString();
            newSystemConfig.showInstantGps = this.checkBoxShowInstantGps.Checked.ToString();

            // 消息提示配置
            newSystemConfig.msgShowTime = numUpDownPromptShowTime.Value.ToString();
            // GetApplyDisplayMode is a helper of this class; its result is saved as text.
            newSystemConfig.msgShowMode = GetApplyDisplayMode().ToString();
            newSystemConfig.msgAlwaysHint = checkBoxAlwayshint.Checked.ToString();
            // A single checkbox drives both the online and the offline hint, saved as "1" or "0".
            // The next line does the same for user login and logout.
            newSystemConfig.szHintPuOnline = newSystemConfig.szHintPuOffline = this.checkBoxHintPu.Checked ? "1" : "0";
            newSystemConfig.szHintUserLogin = newSystemConfig.szHintUserLogout = this.checkBoxHintUser.Checked ? "1" : "0";
            newSystemConfig.szHintServerDisConnect = this.checkBoxHintServerDisConnect.Checked ? "1" : "0";
            newSystemConfig.szNodeBlinkTime = this.numericUpDownNodeBlinkTime.Value.ToString();
            // 提示音设置
            newSystemConfig.szServerDisInterval = this.numericUpDownServerDisInterval.Value.ToString();
            // The sound files come from m_NotifySoundSet, one per notify type, and are saved as
            // returned.
            newSystemConfig.szServerDisconnectSound = m_NotifySoundSet.GetNotifySoundFile(NotifySoundSet.NotifySoundType.ServerDisconnect);
            newSystemConfig.szNewIMMessage = m_NotifySoundSet.GetNotifySoundFile(NotifySoundSet.NotifySoundType.NewIMMessage);
            newSystemConfig.szConfStartSpeakOK = m_NotifySoundSet.GetNotifySoundFile(NotifySoundSet.NotifySoundType.ConfStartSpeakOK);
            newSystemConfig.szConfStartSpeakFailed = m_NotifySoundSet.GetNotifySoundFile(NotifySoundSet.NotifySoundType.ConfStartSpeakFailed);
            newSystemConfig.szConfEndSpeak = m_NotifySoundSet.GetNotifySoundFile(NotifySoundSet.NotifySoundType.ConfEndSpeak);

            // Exactly one of the three buttons is expected to be checked; if none is, the string
            // "ERROR" is saved.
            newSystemConfig.mediaTransferOpt = rbTranVA.Checked ? "MEDIA" : rbTranVideo.Checked ? "VIDEO" : rbTranAudio.Checked ? "AUDIO" : "ERROR";

            // Unlike most options, this flag goes straight onto the live config object, not into
            // newSystemConfig.
            m_globalParam.config.IsChangeBeginTransMode = this.cbxIsUpdateBeginTransMode.Checked;
            // Any state other than TCP checked is saved as "UDP".
            newSystemConfig.dataDialogType = radioButtonDataDialog_TCP.Checked ? "TCP" : "UDP";

            // Starts at "0", so when none of the 90/180/270 buttons is checked the rotation saved
            // is 0.
            string rotateAngle = "0";
            if (radioRotate90.Checked) 
            {
                rotateAngle = "90";
            }
            else if (radioRotate180.Checked) 
            {
                rotateAngle = "180";
            }
            else if (radioRotate270.Checked)
            {
                rotateAngle = "270";
            }
            newSystemConfig.defaultRotateAngle = rotateAngle;

            newSystemConfig.isScreenFilled = checkBoxIsScreenFilled.Checked.ToString();
            // 地图配置
            if (rbBaiduMap.Checked)
            {
                // Each map radio button maps to a fixed type string. If none is checked, mapType
                // keeps its default.
                newSystemConfig.mapType = "BaiduMap";
            }
            else if (this.rbGoogleMap.Checked)
            {
                newSystemConfig.mapType = "GoogleMap";
            }
            else if(this.rbStaticMap.Checked)
            {
                newSystemConfig.mapType = "StaticMap";
            }
            else if (this.rbAMap.Checked)               //高德
            {
                newSystemConfig.mapType = "GaoDeMap";
            }
            else if (this.rbBD_Offline.Checked)               //百度离线
            {
                newSystemConfig.mapType = "BD_Offline";
            }
            else if (this.rbOSM_Offline.Checked)               //OSM离线
            {
                newSystemConfig.mapType = "OSM_Offline";
            }
            newSystemConfig.mapIsShowGeneralInfo = this.m_checkBoxShowPUGeneralInfo.Checked.ToString();
            newSystemConfig.mapIsShowGpsInMap = this.m_checkBoxShowGPSInMap.Checked.ToString();
            // The one text box m_tbx_map_file_path serves three map types. Only the field for the
            // selected type takes its text; the other two keep their currently configured values.
            if (rbStaticMap.Checked)
            {
                newSystemConfig.mapFilePath = m_tbx_map_file_path.Text;
            }
            else
            {
                newSystemConfig.mapFilePath = m_globalParam.config.EleMapFilePath;
            }

            if (this.rbBD_Offline.Checked)                   //百度离线
            {
                // For Baidu offline the same path box holds the offline source instead of a file
                // path.
                newSystemConfig.mapBDOfflineUrl = this.m_tbx_map_file_path.Text;
            }
            else
            {
                newSystemConfig.mapBDOfflineUrl = m_globalParam.config.EleMapBDOfflineUrl;
            }

            if (this.rbOSM_Offline.Checked)            //OSM离线
            {
                newSystemConfig.mapOSMOfflineUrl = this.m_tbx_map_file_path.Text;
            }
            else
            {
                newSystemConfig.mapOSMOfflineUrl = m_globalParam.config.EleMapOSMOfflineUrl;
            }
            // 开机启动
            SetAutorun(checkBoxAutorun.Checked, ref newSystemConfig.autoRun); 
            // 启动地图坐标
            if (this.tNumEditBoxLatitude.Text.Length > 0 && this.tNumEditBoxLongitude.Text.Length > 0)
            {
                // Coordinates are saved only when both boxes have text; clearing either one leaves
                // both at the SystemConfig default.
                newSystemConfig.startupLatitude = this.tNumEditBoxLatitude.Text;
                newSystemConfig.startupLongitude = this.tNumEditBoxLongitude.Text;
            }
            // Compared against the language saved before this apply, so languageChanged is true
            // only when the selection differs from the stored file name.
            bool languageChanged = false;
            // The display name from the combo box is turned into a file name and ".lang" is
            // appended, giving for example "English.lang".
            newSystemConfig.language = LanguagePackageManager.Instance.GetLanguageFileName(cbLanguage.SelectedItem.ToString())+".lang";
            if (!newSystemConfig.language.Equals(m_globalParam.config.LanguageFileName))
            {
                languageChanged = true;              
            }
            // Only these seven file names switch MultiLanguage.ELanguageType; any other language
            // file leaves the current type unchanged, even though its name is still saved.
            if (newSystemConfig.language.Equals("English.lang"))
                MultiLanguage.ELanguageType = MultiLanguage.LanguageType.LanguageAmE;
            else if (newSystemConfig.language.Equals("Italian.lang"))
                MultiLanguage.ELanguageType = MultiLanguage.LanguageType.LanguageItalian;
            else if (newSystemConfig.language.Equals("O'zbek.lang"))
                MultiLanguage.ELanguageType = MultiLanguage.LanguageType.Languageuzbek;
            else if (newSystemConfig.language.Equals("Polish.lang"))
                MultiLanguage.ELanguageType = MultiLanguage.LanguageType.LanguagePolish;
            else if (newSystemConfig.language.Equals("Russian.lang"))
                MultiLanguage.ELanguageType = MultiLanguage.LanguageType.LanguageRussian;
            else if (newSystemConfig.language.Equals("SimpChinese.lang"))
                MultiLanguage.ELanguageType = MultiLanguage.LanguageType.LanguageCN;
            else if (newSystemConfig.language.Equals("TradiChinese.lang"))
                MultiLanguage.ELanguageType = MultiLanguage.LanguageType.LanguageTw;
            # region 录像设置
            if (checkBoxRemoteRecordAlways.Checked)
            {
                // decimal(10,0,0,true,1) is -1.0, so the "always" choice is saved as the string
                // "-1.0".
                newSystemConfig.manualRemoteRecordTime = new decimal(10, 0, 0, true, 1).ToString();
            }
            else
            {
                // decimal(600,0,0,false,1) is 60.0, so the spinner value is multiplied by 60; for
                // example 5 gives 300.0, saved as "300.0".
                decimal manualRemoteRecordTime = nudManualRemoteRecordTime.Value * new decimal(600, 0, 0, false, 1);
                newSystemConfig.manualRemoteRecordTime = manualRemoteRecordTime.ToString();
            }
            #endregion
            // items is indexed by the combo box's selected position, so its order must match the
            // order of m_cbx_mapIcon's entries.
            newSystemConfig.mapIcon = items[m_cbx_mapIcon.SelectedIndex];

            newSystemConfig.sendVoiceClip = checkBoxSendVoiceClip.Checked.ToString();
            newSystemConfig.voiceClipMaxTime = nudVoiceClipTime.Value.ToString();

            // The rate is sent to the adapter only when it differs from the stored value, compared
            // before the new config is saved.
            if (nUDMaxFileTransferRate.Value != m_globalParam.config.ChatMaxFileTransferRate)
            {
                m_globalParam.IfAdapter.BVFileTransferSetGlobalParam((int)nUDMaxFileTransferRate.Value);
            }            
            newSystemConfig.chatMaxFileTransferRate = nUDMaxFileTransferRate.Value.ToString();
            newSystemConfig.chatMaxFileSize = numericUpDownMaxFileSize.Value.ToString();
            newSystemConfig.restoreMultipleGroupListenStatus = this.checkBoxRestoreMultipleGroupListenStatus.Checked.ToString();

            #region 设置参加会议请求处理方式
            // Three separate checks rather than an else chain; if none is checked, the field keeps
            // its default.
            if (this.radioButtonRefuse.Checked)
            {
                newSystemConfig.handleInvitationJoinConf = "REFUSE";
            }
            if (this.radioButtonPrompt.Checked)
            {
                newSystemConfig.handleInvitationJoinConf = "PROMPT";
            }
            if (this.radioButtonAgree.Checked)
            {
                newSystemConfig.handleInvitationJoinConf = "AGREE";
            }
            #endregion 

            // Builds a '|'-separated list. With both boxes checked it is "<sat>|<base>", with only
            // the satellite box it ends in "|", and with neither it is empty.
            string strRecordPoints = "";
            if (this.checkBoxButtonSatellite.Checked)
            {
                strRecordPoints += SelraRix.Configuration.GetRecordPlayPointTypeStr(SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.RPPT_NUAV);
                strRecordPoints += "|";
            }
            if (this.checkBoxBaseStation.Checked)
            {
                strRecordPoints += SelraRix.Configuration.GetRecordPlayPointTypeStr(SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.RPPT_BASE);
            }
            newSystemConfig.record_point_display_type = strRecordPoints;
            // SortDeviceList interval
            newSystemConfig.sortDeviceListInterval = this.dtbSortDeviceListInterval.Text;

            // Written to the live config object directly, like IsChangeBeginTransMode above.
            m_globalParam.config.ButtonsFocus = this.comboBoxFocusButtonsSelection.SelectedIndex;
            m_globalParam.config.InitScreenNum = comboBoxInitSCreenNum.SelectedIndex;
            // 保存系统配置
            m_globalParam.config.saveSystemConfig(newSystemConfig);

            // 保存告警配置
            SelraRix.Configuration.AlarmEventModeConfig alarmEventMode = new SelraRix.Configuration.AlarmEventModeConfig();
            // An empty path box leaves amAudioFilePath at its default instead of saving an empty
            // string.
            if (this.textBoxAudioFilePath.Text.Length > 0)
            {
                alarmEventMode.amAudioFilePath = this.textBoxAudioFilePath.Text;
            }
            // The list is read by fixed position 0 to 27, so the order of AlarmEventModeList must
            // match this field order. Any exception is swallowed; fields assigned before the
            // failing index keep their values and the rest keep their defaults.
            if(AlarmEventModeList.Count>0)
            {
                try
                {
                    alarmEventMode.amDiskError = AlarmEventModeList[0].ToString();
                    alarmEventMode.amFace = AlarmEventModeList[1].ToString();
                    alarmEventMode.amVideoLost = AlarmEventModeList[2].ToString();
                    alarmEventMode.amVideoMd = AlarmEventModeList[3].ToString();
                    alarmEventMode.amVideoOcclusion = AlarmEventModeList[4].ToString();
                    alarmEventMode.amAlertIn = AlarmEventModeList[5].ToString();
                    alarmEventMode.amPeriod = AlarmEventModeList[6].ToString();
                    alarmEventMode.amPuOnline = AlarmEventModeList[7].ToString();
                    alarmEventMode.amPuOffline = AlarmEventModeList[8].ToString();
                    alarmEventMode.amLowTemperature = AlarmEventModeList[9].ToString();
                    alarmEventMode.amHighTemperature = AlarmEventModeList[10].ToString();
                    alarmEventMode.amSlowSpeed = AlarmEventModeList[11].ToString();
                    alarmEventMode.amOverSpeed = AlarmEventModeList[12].ToString();
                    alarmEventMode.amInToRegion = AlarmEventModeList[13].ToString();
                    alarmEventMode.amOutRegion = AlarmEventModeList[14].ToString();
                    alarmEventMode.amLowVoltage = AlarmEventModeList[15].ToString();
                    alarmEventMode.amHighVoltage = AlarmEventModeList[16].ToString();
                    alarmEventMode.amDeviceStill = AlarmEventModeList[17].ToString();
                    alarmEventMode.amDeviceInverted = AlarmEventModeList[18].ToString();
                    alarmEventMode.amRemBattery = AlarmEventModeList[19].ToString();
                    alarmEventMode.amDisassemble = AlarmEventModeList[20].ToString();
                    alarmEventMode.amLowPower = AlarmEventModeList[21].ToString();
                    alarmEventMode.amIntoRoute = AlarmEventModeList[22].ToString();
                    alarmEventMode.amOutRoute = AlarmEventModeList[23].ToString();
                    alarmEventMode.amNruOnline = AlarmEventModeList[24].ToString();
                    alarmEventMode.amNruOffline = AlarmEventModeList[25].ToString();
                    alarmEventMode.amUserLogin = AlarmEventModeList[26].ToString();
                    alarmEventMode.amUserLogout = AlarmEventModeList[27].ToString();
                }
                catch { }
            }
            // 保存告警声音设置
            SelraRix.Configuration.AlarmEventAudioConfig alarmEventAudio = new SelraRix.Configuration.AlarmEventAudioConfig();
            // Same fixed 0 to 27 order as the mode list. There is no count check, so an index or
            // cast failure ends the copy quietly at that entry.
            try
            {
                alarmEventAudio.audio_DiskError = (string)m_AlarmEventAudioList[0];
                alarmEventAudio.audio_Face = (string)m_AlarmEventAudioList[1];
                alarmEventAudio.audio_VideoLost = (string)m_AlarmEventAudioList[2];
                alarmEventAudio.audio_VideoMd = (string)m_AlarmEventAudioList[3];
                alarmEventAudio.audio_VideoOcclusion = (string)m_AlarmEventAudioList[4];
                alarmEventAudio.audio_AlertIn = (string)m_AlarmEventAudioList[5];
                alarmEventAudio.audio_Period = (string)m_AlarmEventAudioList[6];
                alarmEventAudio.audio_PuOnline = (string)m_AlarmEventAudioList[7];
                alarmEventAudio.audio_PuOffline = (string)m_AlarmEventAudioList[8];
                alarmEventAudio.audio_LowTemperature = (string)m_AlarmEventAudioList[9];
                alarmEventAudio.audio_HighTemperature = (string)m_AlarmEventAudioList[10];
                alarmEventAudio.audio_SlowSpeed = (string)m_AlarmEventAudioList[11];
                alarmEventAudio.audio_OverSpeed = (string)m_AlarmEventAudioList[12];
                alarmEventAudio.audio_InToRegion = (string)m_AlarmEventAudioList[13];
                alarmEventAudio.audio_OutRegion = (string)m_AlarmEventAudioList[14];
                alarmEventAudio.audio_LowVoltage = (string)m_AlarmEventAudioList[15];
                alarmEventAudio.audio_HighVoltage = (string)m_AlarmEventAudioList[16];
                alarmEventAudio.audio_DeviceStill = (string)m_AlarmEventAudioList[17];
                alarmEventAudio.audio_DeviceInverted = (string)m_AlarmEventAudioList[18];
                alarmEventAudio.audio_RemBattery = (string)m_AlarmEventAudioList[19];
                alarmEventAudio.audio_Disassemble = (string)m_AlarmEventAudioList[20];
                alarmEventAudio.audio_LowPower = (string)m_AlarmEventAudioList[21];
                alarmEventAudio.audio_IntoRoute = (string)m_AlarmEventAudioList[22];
                alarmEventAudio.audio_OutRoute = (string)m_AlarmEventAudioList[23];
                alarmEventAudio.audio_NruOnline = (string)m_AlarmEventAudioList[24];
                alarmEventAudio.audio_NruOffline = (string)m_AlarmEventAudioList[25];
                alarmEventAudio.audio_UserLogin = (string)m_AlarmEventAudioList[26];
                alarmEventAudio.audio_UserLogout = (string)m_AlarmEventAudioList[27];
            }
            catch { }

            #region 升级地址
            // Assigned straight onto the live config, like the other update fields.
            if(checkBoxAutoUpdate.Checked != m_globalParam.config.isUpdateAuto)
            {
                m_globalParam.config.isUpdateAuto = checkBoxAutoUpdate.Checked;
            }
            // The domain name is trimmed, so surrounding spaces are never saved.
            m_globalParam.config.domainName = textBoxDomainName.Text.Trim();
            #endregion
            // 保存配置
            m_globalParam.config.saveAlarmEventModeConfig(alarmEventMode);
            // The three section saves run before writeConfigFile, so that final call sees the
            // system, alarm mode and alarm sound changes together.
            m_globalParam.config.saveAlarmEventAudioConfig(alarmEventAudio);
            m_globalParam.config.writeConfigFile();

            // 重新连接时生效
            if (m_globalParam.garnemexSession.SessionOnRetry && !m_globalParam.config.ServerRetry)
            {
                // While the session is retrying and server retry has just been turned off, the
                // main form handles the reload. In every other case the dialog, monitors and map
                // list each reload themselves.
                m_globalParam.MonitorMainForm.applySettingConfig();                
            }
            else
            {
                // 应用对讲设置配置
                m_globalParam.garnemexDialog.applyClientConfig();
                // 报警声音设置
                m_globalParam.monitors.applySettingConfig();
                // 地图
                m_globalParam.mapReviewList.applySettingConfig();
            }

            // Language refresh runs only after the config is saved and the components have
            // reloaded, so the new texts come from the newly chosen language.
            if (languageChanged)
            {
                m_globalParam.ChangeLanguage();
                this.settingDialogSwitch.ChangeLanguage();
                autoUpdate_TransString();
            }
            // 弹出配置已修改
            string msgStr = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NATIVE_CONFIG_CHANGE", "本地配置更改");
            // Builds a local system event naming the default session and the logged-in user, then
            // shows it through both display channels.
            EventRecord goLab = new EventRecord(msgStr);
            goLab.mainType = MainEventType.EVENT_LOCAL;
            goLab.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
            goLab.source = EventSource.EVENT_SOURCE_SYSTEM;
            goLab.subType = 0;
            goLab.usrName = m_globalParam.config.LoginUsrName;
            m_globalParam.cuToInterface.showMessageBox(goLab, CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_TYPE_BOTH);

            // Runs on every successful apply, not only when a transfer option changed.
            m_globalParam.videoReview.ModChannelTransMode(SelraRix.CuSession.Channel.ChangeTransModeOPT.CTM_OPT_SET_STATUS);

            if (m_globalParam != null && m_globalParam.mapReviewList != null)
            {
                m_globalParam.mapReviewList.ModifyDefaultChannelMediaDirection();
            }

            // Reached only after all saves and reloads have run.
            return true;
        }

        /// <summary>
        /// 获取锁屏密码输入值
        /// </summary>
        /// <param name="password">输出密码的字符串</param>
        /// <returns>成功获取true，失败返回false</returns>
        private bool getLockScreenPsw(ref string password)
        {
            // Lengths 1 to 5 are rejected; an empty box is accepted, so an empty lock password can
            // pass this check.
            if (this.textBoxNewPsw.TextLength < 6 && this.textBoxNewPsw.TextLength != 0)
            {
                // The minimum length 6 is appended to the resource text as a number.
                CuToInterface.showWinMsgBox(ResourceUIStrings.SystemSettingControl_NewPswNotLessThan + 6, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }

            // Both entries must match exactly, case included; only then is the out parameter set.
            if (this.textBoxNewPsw.Text.Equals(this.textBoxNewPsw2.Text))
            {
                password = this.textBoxNewPsw.Text;
                return true;
            }
            // On a mismatch the ref parameter is left untouched and the caller stops.
            CuToInterface.showWinMsgBox(ResourceUIStrings.SystemSettingControl_NewPswDiff, MessageBoxIcon.Error, MessageBoxButtons.OK);
             return false;            
        }

        /// <summary>
        /// Unchecking never runs checks. Setting Checked to false below raises this handler again,
        /// but that call does nothing because the box is then unchecked.
        /// </summary>
        private void checkBoxAutoSaveRecord_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxAutoSaveRecord.Checked)
            {
                // 目录不存在
                if (this.textBoxRecordSavePath.Text.Length == 0)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "保存文件位置不能为空"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    this.checkBoxAutoSaveRecord.Checked = false;
                    return;
                }

                // The path must already exist; this handler never creates the folder.
                if (!Directory.Exists(this.textBoxRecordSavePath.Text))
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "录像保存路径不存在"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    this.checkBoxAutoSaveRecord.Checked = false;
                }
            }
        }

        /// <summary>
        /// The stored snapshot path always ends in a backslash. A path that is too long is refused
        /// and the text box keeps its old value.
        /// </summary>
        private void buttonSnapshotPath_Click(object sender, EventArgs e)
        {
            // 弹出选择文件窗口
            using (FolderBrowserDialog openFileWindow = new FolderBrowserDialog())
            {
                if (openFileWindow.ShowDialog() == DialogResult.OK)
                {
                    // Counts UTF-8 bytes, not characters, so non-ASCII folder names reach the
                    // limit sooner; any path above 202 bytes is refused, for example 210 + 53 =
                    // 263 > 255.
                    if( (Encoding.UTF8).GetBytes(openFileWindow.SelectedPath).Length + 53 > 255 )
                    {
                        CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "目录名超长"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    }
                    else if (openFileWindow.SelectedPath.EndsWith("\\"))
                    {
                        this.textBoxSnapshotPath.Text = openFileWindow.SelectedPath;
                    }
                    else 
                    {
                        this.textBoxSnapshotPath.Text = openFileWindow.SelectedPath + "\\";
                    }                                        
                }
            }
        }

        /// <summary>
        /// Same checks as the auto-record checkbox, applied to the snapshot path box.
        /// </summary>
        private void checkBoxSnapshot2DefaultPath_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxSnapshot2DefaultPath.Checked)
            {
                // 目录不存在
                if (this.textBoxSnapshotPath.Text.Length == 0)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "保存文件位置不能为空"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    this.checkBoxSnapshot2DefaultPath.Checked = false;
                    return;
                }

                if (!Directory.Exists(this.textBoxSnapshotPath.Text))
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "路径不存在"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    this.checkBoxSnapshot2DefaultPath.Checked = false;
                }
            }
        }

        /// <summary>
        /// Runs before a tab switch and can cancel it. The lock page needs the old password; the
        /// key page reloads its device list; and leaving any page is blocked while the delay pair
        /// or any DigitTextBox on it is invalid.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            TabControl tabctl = sender as TabControl;

            if (tabctl.SelectedTab == this.tabPageLockPsw)
            {
                // Keeps prompting until the entered text equals the stored lock password or the
                // user cancels; each wrong entry shows an error and asks again.
                using (FormPswInput fPsw = new FormPswInput(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请输入原锁屏密码")))
                {
                    bool verified = false;
                    this.tabPageLockPsw.Show();
                    while (true)
                    {
                        DialogResult ret = fPsw.ShowDialog();

                        if (ret == DialogResult.Cancel)
                        {
                            break;
                        }
                        else if (ret == DialogResult.OK)
                        {
                            if (fPsw.Password.Equals(m_globalParam.config.LockScreenPsw))
                            {
                                // After a correct entry both boxes are cleared, so an Apply with
                                // both still empty saves an empty lock password through
                                // getLockScreenPsw.
                                this.textBoxNewPsw.Text = "";
                                this.textBoxNewPsw2.Text = "";
                                verified = true;
                                break;
                            }
                            else
                            {
                                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "密码错误"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                            }
                        }
                    }

                    // 没有验证通过回退1级
                    if (!verified)
                    {
                        // Without verification, both boxes are filled with the current password so
                        // an Apply keeps it unchanged, and the left-hand navigation steps back.
                        this.textBoxNewPsw.Text = m_globalParam.config.LockScreenPsw;
                        this.textBoxNewPsw2.Text = m_globalParam.config.LockScreenPsw;
                        this.settingDialogLeft.doBackAction();
                    }
                }
            }

            if (tabctl.SelectedTab == this.tabpageKey)
            {
                // The device list is loaded from the default session each time this tab is chosen.
                this.UpdatePuList(m_globalParam.garnemexSession.DefaultSession, false, null);
            }

            // The same min/max delay check as in applyConfig, here blocking the switch and
            // resetting both boxes to their stored values.
            if (digitTextBoxDialogMinDelay.TextValue > digitTextBoxDialogMaxDelay.TextValue)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "延时最小值不能大于最大值"), MessageBoxIcon.Error, MessageBoxButtons.OK);

                this.digitTextBoxDialogMinDelay.Text = m_globalParam.config.DialogMinDelay.ToString();
                this.digitTextBoxDialogMaxDelay.Text = m_globalParam.config.DialogMaxDelay.ToString();

                e.Cancel = true;

                return;
            }

            // m_currentTabpage is the page recorded at the last allowed switch. Only its direct
            // child controls are checked, so DigitTextBoxes nested inside containers are not
            // inspected.
            if (m_currentTabpage != null)
            {
                foreach (Control c in m_currentTabpage.Controls)
                {
                    if (c is DigitTextBox)
                    {
                        //控件有效 
                        DigitTextBox tempCtrl = c as DigitTextBox;
                        if (!tempCtrl.ValueValid)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
            // Updated only when the switch is allowed, so a cancelled switch keeps checking the
            // same page next time.
            m_currentTabpage = tabctl.SelectedTab;       
        }

        /// <summary>
        /// Works like the snapshot folder picker, including the 202-byte limit and the trailing
        /// backslash, but fills the download path.
        /// </summary>
        private void buttonDownloadFileSavePath_Click(object sender, EventArgs e)
        {
            // 弹出选择文件窗口
            using (FolderBrowserDialog openFileWindow = new FolderBrowserDialog())
            {
                if (openFileWindow.ShowDialog() == DialogResult.OK)
                {
                    if ((Encoding.UTF8).GetBytes(openFileWindow.SelectedPath).Length + 53 > 255)
                    {
                        CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "目录名超长"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    }
                    else if (openFileWindow.SelectedPath.EndsWith("\\"))
                    {
                        this.textBoxDownloadFileSavePath.Text = openFileWindow.SelectedPath;
                    }
                    else 
                    {
                        this.textBoxDownloadFileSavePath.Text = openFileWindow.SelectedPath + "\\";
                    }
                }
            }
        }

        /// <summary>
        /// 设置开机启动
        /// </summary>
        private void SetAutorun(bool bSet, ref string autoRunCfg)
        {
            // Kept so the checkbox can be reset to the stored setting if the registry edit throws.
            bool oldValue = (m_globalParam.config).AutoRun;
            try
            {
                // Opens the per-user Run key, creating it if needed; the value named EvneTra holds
                // the program path.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                if (bSet)
                {
                    // The full path of the running executable is stored, so starting at sign-in
                    // launches this same file.
                    string path = Process.GetCurrentProcess().MainModule.FileName;
                    key.SetValue("EvneTra", path);
                }
                else if (key.GetValue("EvneTra") != null)
                {
                    // The value is deleted only if it exists, so turning autorun off when it was
                    // never set does nothing.
                    key.DeleteValue("EvneTra");
                }
                // Written only when the registry edit succeeds; after a failure the ref field
                // keeps its previous content.
                autoRunCfg=this.checkBoxAutorun.Checked.ToString();
            }
            catch
            {
                // Any registry failure restores the previous checkbox state and reports the change
                // as blocked.
                checkBoxAutorun.Checked = oldValue;
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "注册表修改被拦截"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        // 获取IP或域名中头的字符串
        public static string GetFileNameHead(string fileName)
        {
            string[] splitIP = fileName.Split('.');

            return splitIP[0];
        }
    }
}
