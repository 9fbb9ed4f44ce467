/*
 * A settings page that copies values from the shared configuration object into its controls and
 * reports the result of saving them back. The constructor stores the global parameter object,
 * builds the designer controls and lists, and fills the key box with the decrypted key stored for
 * the "default" entry. onLoadAction must run next: it supplies the status label, loads every
 * control through loadSystemSettingConfig, and hides the update tab when updates are unsupported.
 * Apply and OK both call applyConfig. On success, Apply shows a status message that a one-shot
 * timer clears later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EvneTra.Properties;
using SelraRix;

namespace EvneTra
{
    public partial class SettingDialog : UserControl, AutoUpdateService.IUpdateClient
    {
        /// <summary>
        /// Shared configuration holder. Set first by the constructor and replaced by onLoadAction,
        /// whose config is read throughout loadSystemSettingConfig.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Alarm mode numbers copied from config.AlarmModeList on each load, stored boxed as int.
        /// </summary>
        private ArrayList AlarmEventModeList;
        /// <summary>
        /// Alarm audio file paths copied as strings from the configuration's alarm audio list on
        /// each load.
        /// </summary>
        private ArrayList m_AlarmEventAudioList;
        private ArrayList TabpageList;
        private SettingDialogLeft settingDialogLeft;
        private SettingDialogSwitch settingDialogSwitch;
        /// <summary>
        /// Created lazily on the first successful Apply and then reused. Its tick handler turns it
        /// off again, so it acts as a one-shot delay.
        /// </summary>
        private Timer applySettingTimer;
        /// <summary>
        /// Status label owned by the host and handed in by onLoadAction. buttonApply_Click and the
        /// timer tick write to it, so onLoadAction must run before either one.
        /// </summary>
        private Label labApplyInfo;
        private TabPage m_currentTabpage;
        private string[] m_buttonsTexts;
        private string[] m_screenNums;
        private AutoUpdateService updateService;
        private string strDownload;
        private string strDownloading;
        private string strSetup;
        private Size tabControlSize;
        private SettingPictureBox pictureBoxTC1;
        private SettingPictureBox pictureBoxTC2;
        private NotifySoundSet m_NotifySoundSet;
        private ArrayList m_TreeViewSelListName;
        private string mLastPuFilter;
        private Timer m_SetKeyResTimer;
        private IContainer components;
        private Button buttonRecordSavePath;
        private Label label1;
        private TextBox textBoxRecordSavePath;
        private TextBox textBoxNewPsw2;
        private Label label4;
        private TextBox textBoxNewPsw;
        private Label label3;
        private SelraRix.DigitTextBox digitTextBoxSingleFileMinute;
        private Label label5;
        private CheckBox checkBoxAutoSaveRecord;
        private CheckBox checkBoxSnapshot2DefaultPath;
        private Button buttonSnapshotPath;
        private Label label6;
        private TextBox textBoxSnapshotPath;
        private SelraRix.DigitTextBox digitTextBoxSnapshotQuality;
        private Label label7;
        private SelraRix.DigitTextBox digitTextBoxTalkVolume;
        private Label label8;
        private SelraRix.DigitTextBox digitTextBoxServerTimerOutSec;
        private Label label9;
        private Label label10;
        private TabpageOfSetting tabPageRecordStorage;
        private TabpageOfSetting tabPageSnapshot;
        private TabpageOfSetting tabPageTalk;
        private TabpageOfSetting tabPageServer;
        private TabpageOfSetting tabPageLockPsw;
        private CheckBox checkBoxSaveLastCapturePath;
        private TrackBar trackBarSmoothDelayBalance;
        private Label label16;
        private Label label15;
        private Label label13;
        private SelraRix.DigitTextBox digitTextBoxDialogMinDelay;
        private Label label14;
        private Label label12;
        private SelraRix.DigitTextBox digitTextBoxDialogMaxDelay;
        private Label label11;
        private Label label17;
        private Label label21;
        private Label label20;
        private SelraRix.DigitTextBox digitTextBoxServerRetryInterval;
        private Label label19;
        private SelraRix.DigitTextBox digitTextBoxServerRetryTimes;
        private Label label18;
        private TabpageOfSetting tabPagePu;
        private Label label23;
        private SelraRix.DigitTextBox digitTextBoxPuRetryInterval;
        private Label label24;
        private SelraRix.DigitTextBox digitTextBoxPuRetryTimes;
        private Label label25;
        private CheckBox checkBoxServerRetry;
        private CheckBox checkBoxPuRetry;
        private CheckBox checkBoxShowDialogStatInfo;
        private Label label2;
        private TabpageOfSetting tabEleMap;
        private CheckBox checkBoxShowInstantGps;
        private TextBox textBoxDownloadFileSavePath;
        private Button buttonDownloadFileSavePath;
        private Label label26;
        private SelraRix.TNumEditBox tNumEditBoxLongitude;
        private Label label28;
        private Label label27;
        private SelraRix.TNumEditBox tNumEditBoxLatitude;
        private Label label29;
        private TabpageOfSetting tabPageAutorun;
        private CheckBox checkBoxAutorun;
        private ComboBox cbLanguage;
        private Label label30;
        public ImageList imgListICO;
        private GroupBox gbChannelDefaultDir;
        private RadioButton rbTranAudio;
        private RadioButton rbTranVideo;
        private RadioButton rbTranVA;
        private CheckBox cbxIsUpdateBeginTransMode;
        private GroupBox gbEleMap;
        private RadioButton rbBaiduMap;
        private RadioButton rbGoogleMap;
        private RadioButton rbStaticMap;
        private Label labManualRemoteRecordUnit;
        private Label labManualRemoteRecordDefaultTime;
        private NumericUpDown nudManualRemoteRecordTime;
        private TabpageOfSetting tabPageAlarmEvent;
        private Label labelAlarmEventType;
        private ComboBox comboBoxAlarmEventType;
        private CheckBox checkBoxDeviceFlicker;
        private CheckBox checkBoxPlayAudio;
        private CheckBox checkBoxMapFlicker;
        private CheckBox checkBoxInsertAlarmList;
        private CheckBox checkBoxShowMessage;
        private TextBox textBoxAudioFilePath;
        private Button buttonAudioFile;
        private Button buttonSetAllEventSource;
        private TextBox m_tbx_map_file_path;
        private Button m_map_file_path;
        private Label m_lab_mapIcon;
        private ComboBox m_cbx_mapIcon;
        private CheckBox m_checkBoxShowPUGeneralInfo;
        private CheckBox m_checkBoxShowGPSInMap;
        private TabpageOfSetting tabPageUpdateAutomately;
        private Label labelDownloadPercentage;
        private Label label33;
        private ProgressBar progressBarDownload;
        private Button buttonDownloadSetup;
        private Button buttonCheckUpdate;
        private Label label34;
        private CheckBox checkBoxAutoUpdate;
        private Label label35;
        private TextBox textBoxDomainName;
        private RichTextBox richTextBoxInfo;
        private PictureBox pictureBoxUpdate;
        private TabControl tabControl1;
        private TabControl tabControl2;
        private GroupBox gbPopMsgSetting;
        private Label labPromptShowTime;
        private Label labTimeUnit;
        private NumericUpDown numUpDownPromptShowTime;
        private RadioButton rbPromptBalloon;
        private RadioButton rbPromptMsgForm;
        private RadioButton rbPromptStatusbarPrompt;
        private RadioButton rbPromptNone;
        private PictureBox pictureBoxDownload;
        private CheckBox checkBoxNoteMe;
        private RadioButton rbAMap;
        private ComboBox comboBoxFocusButtonsSelection;
        private Label labelButtonSelection;
        private Label labelDataDialog;
        private RadioButton radioButtonDataDialog_UDP;
        private RadioButton radioButtonDataDialog_TCP;
        private GroupBox groupBox1;
        private RadioButton radioRotate90;
        private RadioButton radioRotate270;
        private RadioButton radioRotate0;
        private RadioButton radioRotate180;
        private Label labelAutoRotate;
        private CheckBox checkBoxAlloweOpenDialog;
        private RadioButton rbBD_Offline;
        private Label labelNodeBlinkTime;
        private NumericUpDown numericUpDownNodeBlinkTime;
        private Label labelBlinkTime;
        private CheckBox checkBoxHintPu;
        private CheckBox checkBoxHintUser;
        private Panel panelHintSound;
        private Label labelHint;
        private Label labelServerDisInterval;
        private NumericUpDown numericUpDownServerDisInterval;
        private Label labTimeUnit2;
        private CheckBox checkBoxSendVoiceClip;
        private TabpageOfSetting tabPageGroupPTT;
        private Label lableVoiceClipTime;
        private NumericUpDown nudVoiceClipTime;
        private Label labelVoiceClipMaxTime;
        private Label labelChatMaxFileSize;
        private Label labelFileTransferRate;
        private NumericUpDown numericUpDownMaxFileSize;
        private Label labelMaxFileSize;
        private NumericUpDown nUDMaxFileTransferRate;
        private Label labelMaxFileTransferRate;
        private CheckBox checkBoxRestoreMultipleGroupListenStatus;
        private GroupBox groupBoxHandleInvitationJoinConf;
        private RadioButton radioButtonAgree;
        private RadioButton radioButtonPrompt;
        private RadioButton radioButtonRefuse;
        private CheckBox checkBoxAlwaysBlink;
        private Label labelCfgLockScreenPswd;
        private Button buttonLockPwd;
        private Label labelRecordPointDisplayType;
        private CheckBox checkBoxBaseStation;
        private CheckBox checkBoxButtonSatellite;
        private CheckBox checkBoxHintServerDisConnect;
        private RadioButton rbOSM_Offline;
        private ToolTip toolTipPrompt;
        private ComboBox comboBoxInitSCreenNum;
        private Label label31;
        private Button buttonClearCache;
        private CheckBox checkBoxRemoteRecordAlways;
        private Label labelSecondForSort;
        private SelraRix.DigitTextBox dtbSortDeviceListInterval;
        private Label labelSortDeviceListInterval;
        private RadioButton radioButtonMP4;
        private RadioButton radioButtonMKV;
        private Label labelVideoformat;
        private ToolTip toolTip1;
        private TabpageOfSetting tabpageKey;
        private TextBox textBoxKeyValue;
        private Label labelKeyValue;
        private Label labelEncDecType;
        private ComboBox comboBoxEncDecType;
        private TextBox textBoxPuID;
        private Label labelPuID;
        private Button buttonDel;
        private Button buttonAdd;
        private TreeView mTreePuListPlay;
        private TextBox mTxtPuFilter;
        private ErrorProvider errorProvider1;
        private Label labelShowRes;
        private Panel panel1;
        private ToolTip toolTipEncrypt;
        private CheckBox checkBoxAlwayshint;
        private CheckBox checkBoxIsScreenFilled;
        private string errorText = "";
        private string szMultiSelect = "";
        private string szAddModSucc = "";
        private string szAddModFaild = "";
        private string szDelSucc = "";
        private string szDelFaild = "";
        /// <summary>
        /// Plain-text key for the "default" key table entry, decrypted in the constructor. It stays
        /// empty when the table has no stored key.
        /// </summary>
        private string m_deFaultKey = "";
        /// <summary>
        /// Untranslated map icon keys. Their order fixes the index of each entry in m_cbx_mapIcon,
        /// and they are compared against config.mapIcon when loading.
        /// </summary>
        private string[] items = new string[] { "normal", "car", "man", "custom" };
        private List<string> m_buttonsTextList = new List<string>();

        public SettingDialog(MonitorGlobalParam globalParam, SettingDialogSwitch parent)
        {
            // Stored before InitializeComponent so the global parameters are already available
            // while the designer controls are built.
            m_globalParam = globalParam;
            InitializeComponent();
            AlarmEventModeList = new ArrayList();
            m_AlarmEventAudioList = new ArrayList();
            TabpageList = new ArrayList();
            settingDialogSwitch = parent;
            // Runs after InitializeComponent because the notify sound setup belongs to controls
            // that only exist once the designer code has run. loadSystemSettingConfig later calls
            // LoadNotifySoundSet on the resulting object.
            InitNotifySoundSet();
            m_TreeViewSelListName = new ArrayList();
            textBoxPuID.Text = "default";
            // Looks up the "key" column of the row named "default" in the local key table. An
            // empty result means no key is stored, which skips decryption and leaves the key box
            // empty.
            string storedKey = CSVHelper.FindDataTable(m_globalParam.LocalKeyDataTable, "default", "key");
            if (storedKey != "")
            {
                // The stored value is Base64 text. It is turned back into a UTF-8 string first,
                // and that string is then passed to SM4 decryption in ECB mode.
                storedKey = CSVHelper.DecodeBase64("utf-8", storedKey);
                MainSm4 sm4 = new MainSm4();
                m_deFaultKey = sm4.Decrypt_ECB("SM4_KEY_PLACEHOLDER", false, storedKey);
            }
            textBoxKeyValue.Text = m_deFaultKey;
            InitKeyTimer();
        }

        /// <summary>
        /// Second setup step after construction. It records the status label and left panel,
        /// reloads every control from the given configuration, and then calls initialView. The
        /// update tab is taken out of tabControl2 when the update service reports no auto-update
        /// support.
        /// </summary>
        public void onLoadAction(MonitorGlobalParam globalParam, Label infoLabel, SettingDialogLeft settingDialogLeft)
        {
            labApplyInfo = infoLabel;
            this.settingDialogLeft = settingDialogLeft;
            m_globalParam = globalParam;
            loadSystemSettingConfig();
            if (!AutoUpdateService.IsSupportAutoUpdate())
            {
                tabControl2.TabPages.Remove(tabPageUpdateAutomately);
            }
            initialView();
        }

        /// <summary>
        /// Copies each configuration value into its control. Where a stored value is unknown or out
        /// of range, it picks a fixed default so the page always shows some choice. Several groups
        /// are only set for matching values and otherwise keep their current state.
        /// </summary>
        private void loadSystemSettingConfig()
        {
            textBoxRecordSavePath.Text = m_globalParam.config.LocalRecordPath;
            textBoxDownloadFileSavePath.Text = m_globalParam.config.DownloadFileSavePath;
            richTextBoxInfo.Text = AutoUpdateService.GetLocalVersionDes();
            ((Control)digitTextBoxSingleFileMinute).Text = (m_globalParam.config.MaxSingleRecordFileTime / 60).ToString();
            checkBoxAutoSaveRecord.Checked = m_globalParam.config.AutoBeginRecord;
            // "1" selects MKV and "2" selects MP4. Any other value, including an empty one, falls
            // back to MKV.
            if (m_globalParam.config.FileStorageFormat == "1")
            {
                radioButtonMKV.Checked = true;
            }
            else if (m_globalParam.config.FileStorageFormat == "2")
            {
                radioButtonMP4.Checked = true;
            }
            else
            {
                radioButtonMKV.Checked = true;
            }
            textBoxSnapshotPath.Text = m_globalParam.config.DefaultCaptureRoot;
            checkBoxSnapshot2DefaultPath.Checked = m_globalParam.config.SaveCapture2DefaultPath;
            ((Control)digitTextBoxSnapshotQuality).Text = m_globalParam.config.CaptureQuality.ToString();
            ((Control)digitTextBoxTalkVolume).Text = m_globalParam.config.SpeakVolume.ToString();
            ((Control)digitTextBoxServerTimerOutSec).Text = m_globalParam.config.ServerTimeoutSec.ToString();
            checkBoxSaveLastCapturePath.Checked = m_globalParam.config.SaveLastPathAsDefaultCapturePath;
            ((Control)digitTextBoxDialogMaxDelay).Text = m_globalParam.config.DialogMaxDelay.ToString();
            ((Control)digitTextBoxDialogMinDelay).Text = m_globalParam.config.DialogMinDelay.ToString();
            ((Control)digitTextBoxServerRetryTimes).Text = m_globalParam.config.ServerRetryTimes.ToString();
            ((Control)digitTextBoxServerRetryInterval).Text = m_globalParam.config.ServerRetryInterval.ToString();
            ((Control)digitTextBoxPuRetryTimes).Text = m_globalParam.config.PuRetryTimes.ToString();
            ((Control)digitTextBoxPuRetryInterval).Text = m_globalParam.config.PuRetryInterval.ToString();
            checkBoxPuRetry.Checked = m_globalParam.config.PuRetry;
            checkBoxAlloweOpenDialog.Checked = m_globalParam.config.PuOpenDialog;
            checkBoxServerRetry.Checked = m_globalParam.config.ServerRetry;
            checkBoxShowDialogStatInfo.Checked = m_globalParam.config.DialogStatisticInfoShow;
            checkBoxShowInstantGps.Checked = m_globalParam.config.ShowInstantGps;
            checkBoxAutorun.Checked = m_globalParam.config.AutoRun;
            checkBoxAutoUpdate.Checked = m_globalParam.config.isUpdateAuto;
            // When the stored domain equals the built-in update domain, the box is left blank, so
            // only a custom domain is ever shown.
            textBoxDomainName.Text = m_globalParam.config.domainName == SelraRix.BVSDKAdapter.UPDATE_DOMAIN ? "" : m_globalParam.config.domainName;
            ((Control)dtbSortDeviceListInterval).Text = m_globalParam.config.SortDeviceListInterval.ToString();

            // A stored value of -1 means the remote record has no time limit. In that case the
            // always box is checked, and the minute box is disabled with 5 as a placeholder.
            if (m_globalParam.config.ManualRemoteRecordTime == -1.0m)
            {
                nudManualRemoteRecordTime.Value = 5;
                nudManualRemoteRecordTime.Enabled = false;
                checkBoxRemoteRecordAlways.Checked = true;
            }
            else
            {
                // Stored seconds are converted to minutes with decimal division, so 600 becomes
                // 10. A result outside the NumericUpDown range, such as 0 when the minimum is
                // higher, is replaced by 5 before Value is set, which keeps the setter from
                // receiving an out-of-range value.
                decimal recordMinutes = m_globalParam.config.ManualRemoteRecordTime / 60.0m;
                if (recordMinutes > nudManualRemoteRecordTime.Maximum || recordMinutes < nudManualRemoteRecordTime.Minimum)
                {
                    recordMinutes = 5;
                }
                nudManualRemoteRecordTime.Value = recordMinutes;
            }

            // Both radios are cleared first, and exactly one is then checked. Any value other than
            // "TCP" selects UDP.
            radioButtonDataDialog_TCP.Checked = false;
            radioButtonDataDialog_UDP.Checked = false;
            if (m_globalParam.config.DataDialogType.Equals("TCP"))
            {
                radioButtonDataDialog_TCP.Checked = true;
            }
            else
            {
                radioButtonDataDialog_UDP.Checked = true;
            }

            // The switch has no default branch, so any other angle value leaves the four rotate
            // radios as they already were.
            switch (m_globalParam.config.eDefaultRotateAngel)
            {
                case SelraRix.Configuration.EDefaultRotateAngel.Angel_0:
                    radioRotate0.Checked = true;
                    break;
                case SelraRix.Configuration.EDefaultRotateAngel.Angel_90:
                    radioRotate90.Checked = true;
                    break;
                case SelraRix.Configuration.EDefaultRotateAngel.Angel_180:
                    radioRotate180.Checked = true;
                    break;
                case SelraRix.Configuration.EDefaultRotateAngel.Angel_270:
                    radioRotate270.Checked = true;
                    break;
            }
            checkBoxIsScreenFilled.Checked = m_globalParam.config.eIsScreenFilled;
            // Each radio is set independently from an exact string match. A MediaTranOpt matching
            // none of "MEDIA", "AUDIO" or "VIDEO" leaves all three unchecked.
            rbTranVA.Checked = m_globalParam.config.MediaTranOpt.Equals("MEDIA");
            rbTranAudio.Checked = m_globalParam.config.MediaTranOpt.Equals("AUDIO");
            rbTranVideo.Checked = m_globalParam.config.MediaTranOpt.Equals("VIDEO");

            // Each known map type selects its radio. Any unlisted type falls back to the Baidu
            // radio.
            int mapType = m_globalParam.config.EleMapTypeOfFile;
            if (mapType == SelraRix.BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_BAIDU)
            {
                rbBaiduMap.Checked = true;
            }
            else if (mapType == SelraRix.BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_GOOGLE)
            {
                rbGoogleMap.Checked = true;
            }
            else if (mapType == SelraRix.BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_FLASH)
            {
                rbStaticMap.Checked = true;
            }
            else if (mapType == SelraRix.BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_GAODE)
            {
                rbAMap.Checked = true;
            }
            else if (mapType == SelraRix.BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_BAIDU_OFFLINE)
            {
                rbBD_Offline.Checked = true;
            }
            else if (mapType == SelraRix.BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_OSM_OFFLINE)
            {
                rbOSM_Offline.Checked = true;
            }
            else
            {
                rbBaiduMap.Checked = true;
            }
            m_checkBoxShowGPSInMap.Checked = m_globalParam.config.IsShowGpsInMap;
            m_checkBoxShowPUGeneralInfo.Checked = m_globalParam.config.IsShowGeneralInfo;
            // This box always starts unchecked, whatever the configuration holds.
            cbxIsUpdateBeginTransMode.Checked = false;
            // The latitude and longitude boxes are filled only when both stored values differ from
            // the invalid marker. Otherwise both keep their existing text.
            if (m_globalParam.config.StartupLongitude != SelraRix.Configuration.INVALID_POSITION && m_globalParam.config.StartupLatitude != SelraRix.Configuration.INVALID_POSITION)
            {
                ((Control)tNumEditBoxLatitude).Text = m_globalParam.config.StartupLatitude.ToString();
                ((Control)tNumEditBoxLongitude).Text = m_globalParam.config.StartupLongitude.ToString();
            }
            // TrackBar.Value throws ArgumentOutOfRangeException for a value outside
            // Minimum..Maximum. The empty catch swallows that, and the bar keeps its previous
            // position.
            try
            {
                trackBarSmoothDelayBalance.Value = m_globalParam.config.DialogSmoothVsDelay;
            }
            catch
            {
            }
            // Both password boxes receive the same stored value, so the new and confirm fields
            // match until the user edits one of them.
            textBoxNewPsw.Text = m_globalParam.config.LockScreenPsw;
            textBoxNewPsw2.Text = m_globalParam.config.LockScreenPsw;

            // The language list is rebuilt from the installed language packages. When there are
            // none, a single built-in entry is added so the box is never empty.
            cbLanguage.Items.Clear();
            List<LanguagePackageManager.LanguagePackage> languagePackages = LanguagePackageManager.Instance.LanguagePackageList;
            foreach (LanguagePackageManager.LanguagePackage languagePackage in languagePackages)
            {
                cbLanguage.Items.Add(languagePackage.Language);
            }
            if (cbLanguage.Items.Count == 0)
            {
                cbLanguage.Items.Add("简体中文");
            }
            // The stored language file name is mapped to its display name before selection. This
            // relies on that name matching one of the items added above.
            cbLanguage.SelectedItem = LanguagePackageManager.Instance.GetLanguageName(m_globalParam.config.LanguageFileName);

            setMsgDispayInfo();
            checkBoxAlwayshint.Checked = m_globalParam.config.MsgAlwaysHint;

            // A stored value is treated as on when it is non-zero. The single PU box is checked
            // only when both the online and offline hints are on, and likewise the user box needs
            // both login and logout hints. For example, online 1 with offline 0 leaves
            // checkBoxHintPu unchecked.
            bool hintPuOnline = m_globalParam.config.IsHintPuOnline != 0;
            bool hintPuOffline = m_globalParam.config.IsHintPuOffline != 0;
            bool hintUserLogin = m_globalParam.config.IsHintUserLogin != 0;
            bool hintUserLogout = m_globalParam.config.IsHintUserLogout != 0;
            bool hintServerDisConnect = m_globalParam.config.IsHintServerDisConnect != 0;
            checkBoxHintPu.Checked = hintPuOnline && hintPuOffline;
            checkBoxHintUser.Checked = hintUserLogin && hintUserLogout;
            checkBoxHintServerDisConnect.Checked = hintServerDisConnect;

            // A blink time of -1 stands for blinking forever, which is shown by checking the
            // always-blink box.
            numericUpDownNodeBlinkTime.Value = (decimal)m_globalParam.config.NodeBlinkTime;
            if (numericUpDownNodeBlinkTime.Value == -1)
            {
                checkBoxAlwaysBlink.Checked = true;
            }
            else
            {
                checkBoxAlwaysBlink.Checked = false;
            }
            numericUpDownServerDisInterval.Value = (decimal)m_globalParam.config.ServerDisInterval;
            m_NotifySoundSet.LoadNotifySoundSet();

            // Cleared before refilling so repeated loads do not duplicate entries.
            // GetAlarmModeList is called before the loop, and the loop then reads
            // config.AlarmModeList.
            AlarmEventModeList.Clear();
            m_globalParam.config.GetAlarmModeList();
            foreach (int alarmMode in m_globalParam.config.AlarmModeList)
            {
                AlarmEventModeList.Add(alarmMode);
            }
            m_AlarmEventAudioList.Clear();
            // A null result leaves the audio list empty. Each entry is cast to string as it is
            // copied.
            ArrayList alarmEventAudioList = m_globalParam.config.GetAlarmEventAudioList();
            if (alarmEventAudioList != null)
            {
                for (int index = 0; index < alarmEventAudioList.Count; index++)
                {
                    string audioPath = (string)alarmEventAudioList[index];
                    m_AlarmEventAudioList.Add(audioPath);
                }
            }

            // Items.Clear also resets the selection. The display texts are added in the same order
            // as items, so an index in the combo box equals the index of the untranslated key.
            m_cbx_mapIcon.Items.Clear();
            foreach (string item in items)
            {
                string itemText = SelraRix.MultiLanguage.ConvertString("SettingDialog", item, item);
                m_cbx_mapIcon.Items.Add(itemText);
            }
            string mapIcon = m_globalParam.config.mapIcon;
            // A null or empty stored icon selects index 0, the first key. A non-empty value that
            // matches no key leaves nothing selected after the clear above.
            if (mapIcon == null || mapIcon.Length == 0)
            {
                m_cbx_mapIcon.SelectedIndex = 0;
            }
            else
            {
                for (int index = 0; index < items.Length; index++)
                {
                    if (items[index] == mapIcon)
                    {
                        m_cbx_mapIcon.SelectedIndex = index;
                    }
                }
            }

            checkBoxSendVoiceClip.Checked = m_globalParam.config.SendVoiceClip;
            nudVoiceClipTime.Value = (decimal)m_globalParam.config.VoiceClipMaxTime;
            nUDMaxFileTransferRate.Value = (decimal)m_globalParam.config.ChatMaxFileTransferRate;
            numericUpDownMaxFileSize.Value = (decimal)m_globalParam.config.ChatMaxFileSize;
            checkBoxRestoreMultipleGroupListenStatus.Checked = m_globalParam.config.RestoreMultipleGroupListenStatus;
            // "REFUSE", "PROMPT" and "AGREE" select their radios. Any other text falls back to
            // refuse.
            if (m_globalParam.config.HandleInvitationJoinConf.Equals("REFUSE"))
            {
                radioButtonRefuse.Checked = true;
            }
            else if (m_globalParam.config.HandleInvitationJoinConf.Equals("PROMPT"))
            {
                radioButtonPrompt.Checked = true;
            }
            else if (m_globalParam.config.HandleInvitationJoinConf.Equals("AGREE"))
            {
                radioButtonAgree.Checked = true;
            }
            else
            {
                radioButtonRefuse.Checked = true;
            }

            // This loop only ever checks the boxes. A type missing from the list leaves its box in
            // whatever state it already had, and types other than these two are ignored.
            foreach (SelraRix.Configuration.RECORD_PLAY_POINT_TYPE pointType in m_globalParam.config.RecordPlayPointType)
            {
                switch (pointType)
                {
                    case SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.BASE_STATION:
                        checkBoxBaseStation.Checked = true;
                        break;
                    case SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.SATELLITE:
                        checkBoxButtonSatellite.Checked = true;
                        break;
                }
            }
        }

        private void buttonRecordSavePath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    // The UTF-8 byte length of the chosen folder plus 55 must not exceed 255. A
                    // 200-byte path gives 255 and is accepted, while a 201-byte path is rejected
                    // with a message and the text box keeps its old value. Characters outside
                    // ASCII take several bytes each, so the limit in characters can be much lower.
                    if (Encoding.UTF8.GetBytes(folderDialog.SelectedPath).Length + 55 > 255)
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "目录名超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                    }
                    else
                    {
                        textBoxRecordSavePath.Text = folderDialog.SelectedPath;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the prompt radios in a fixed order and returns the mode of the first checked one,
        /// or MsgForm when none is checked. This mirrors setMsgDispayInfo, which falls back to the
        /// same mode when loading.
        /// </summary>
        public SelraRix.Configuration.MsgShowMode GetApplyDisplayMode()
        {
            if (rbPromptBalloon.Checked)
            {
                return SelraRix.Configuration.MsgShowMode.Balloon;
            }
            if (rbPromptMsgForm.Checked)
            {
                return SelraRix.Configuration.MsgShowMode.MsgForm;
            }
            if (rbPromptNone.Checked)
            {
                return SelraRix.Configuration.MsgShowMode.None;
            }
            if (rbPromptStatusbarPrompt.Checked)
            {
                return SelraRix.Configuration.MsgShowMode.StatusBar;
            }
            return SelraRix.Configuration.MsgShowMode.MsgForm;
        }

        /// <summary>
        /// Sets the prompt display time from config.MsgShowTimeSecond, then checks the radio for
        /// the stored display mode. Unknown modes fall back to the message form radio, the same
        /// default GetApplyDisplayMode returns.
        /// </summary>
        protected void setMsgDispayInfo()
        {
            numUpDownPromptShowTime.Value = (decimal)m_globalParam.config.MsgShowTimeSecond;
            switch (m_globalParam.config.MsgDisplayMode)
            {
                case SelraRix.Configuration.MsgShowMode.Balloon:
                    rbPromptBalloon.Checked = true;
                    return;
                case SelraRix.Configuration.MsgShowMode.MsgForm:
                    rbPromptMsgForm.Checked = true;
                    return;
                case SelraRix.Configuration.MsgShowMode.None:
                    rbPromptNone.Checked = true;
                    return;
                case SelraRix.Configuration.MsgShowMode.StatusBar:
                    rbPromptStatusbarPrompt.Checked = true;
                    return;
                default:
                    rbPromptMsgForm.Checked = true;
                    return;
            }
        }

        /// <summary>
        /// The timer turns itself off first, so the message is cleared once per Apply rather than
        /// on every interval. The label's image key and text are both emptied.
        /// </summary>
        public void applySettingTimer_Tick(object sender, EventArgs e)
        {
            applySettingTimer.Enabled = false;
            labApplyInfo.ImageKey = "";
            labApplyInfo.Text = "";
        }

        /// <summary>
        /// Success feedback is shown only when applyConfig returns true. When it returns false, the
        /// label is left unchanged.
        /// </summary>
        public void buttonApply_Click(object sender, EventArgs e)
        {
            if (applyConfig())
            {
                string savedText = SelraRix.MultiLanguage.ConvertString("SettingDialog", "SaveSucceed", "配置已保存");
                labApplyInfo.Text = "     " + savedText;
                labApplyInfo.Image = Image.FromHbitmap(Resources.ok.ToBitmap().GetHbitmap());
                labApplyInfo.ForeColor = Color.Green;
                labApplyInfo.ForeColor = Color.Black;
                // The timer and its handler are created once and reused, so later Apply clicks do
                // not attach the tick handler again.
                if (applySettingTimer == null)
                {
                    applySettingTimer = new Timer();
                    applySettingTimer.Tick += new EventHandler(applySettingTimer_Tick);
                }
                // The interval is 1500 ms, so the saved message clears about 1.5 seconds after a
                // successful Apply.
                applySettingTimer.Interval = 1500;
                applySettingTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Calls applyConfig and inverts its result: it returns true when applying fails and false
        /// when it succeeds. Callers must read the return value with that meaning.
        /// </summary>
        public bool buttonOK_Click()
        {
            if (!applyConfig())
            {
                return true;
            }
            return false;
        }
    }
}
