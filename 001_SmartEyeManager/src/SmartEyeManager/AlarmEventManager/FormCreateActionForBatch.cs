/*
 * Modal dialog that builds one AlarmAction for a batch linkage. It offers a type combo, a channel,
 * an execution count and a panel that shows one of five parameter controls. Inital must run before
 * the dialog is shown: it creates those controls and the combo items, and selecting the first item
 * fires the change handler that fills the panel. OK copies the chosen control's values into the
 * matching GARNEMEX action struct, stores the result for Action and closes the form. If a check
 * fails, the dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.AlarmEventAction;

namespace SmartEyeManager.AlarmEventManager
{
    /// <summary>
    /// 批量报警联动的新建动作对话框：动作类型、通道号和该类型的参数；设备由批量联动所选的设备决定。
    /// </summary>
    public class FormCreateActionForBatch : Form
    {
        /// <summary>
        /// Positions of the combo items; they must match the order of the five texts Inital adds.
        /// </summary>
        private const int IDX_PU_RECORD = 0;
        private const int IDX_ALERT_OUT = 1;
        private const int IDX_SNAPSHOT = 2;
        private const int IDX_EVENT_RECORD = 3;
        private const int IDX_OPEN_DIALOG = 4;

        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Stays null until OK succeeds, so a cancelled dialog leaves Action null.
        /// </summary>
        private AlarmAction m_action;
        private ComboBox comboBoxType;
        private Label labelChannel;
        private NumericUpDown numericUpDownChannel;
        private Label labelTimes;
        private NumericUpDown numericUpDownTimes;
        private Panel panelParam;
        private Button buttonOK;
        private Button buttonCancel;
        private UserControlActionPuRecord m_actionPuRecord;
        private UserControlActionAlertOut m_actionAlertOut;
        private UserControlActionSnapshot m_actionSnapshot;
        private UserControlActionEventRec m_actionEventRec;
        private UserControlActionOpenDialog m_actionOpenDialog;

        public FormCreateActionForBatch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 建立各类型的参数控件；显示对话框之前调用。
        /// </summary>
        public void Inital(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            m_actionPuRecord = new UserControlActionPuRecord();
            m_actionAlertOut = new UserControlActionAlertOut();
            m_actionSnapshot = new UserControlActionSnapshot(m_globalParam);
            m_actionEventRec = new UserControlActionEventRec(m_globalParam);
            m_actionOpenDialog = new UserControlActionOpenDialog(m_globalParam);
            // The alarm-output control starts in the DeviceOpen state, which OK turns into bAction
            // 0.
            m_actionAlertOut.DeviceOpen = true;
            comboBoxType.Items.AddRange(new object[] {
                MultiLanguage.ConvertString2("SHOW_BOX_MSG", "录像"),
                MultiLanguage.ConvertString2("SHOW_BOX_MSG", "报警输出"),
                MultiLanguage.ConvertString2("SHOW_BOX_MSG", "抓拍"),
                MultiLanguage.ConvertString2("SHOW_BOX_MSG", "平台录像"),
                MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开会话") });
            // Setting the index fires SelectedIndexChanged, which puts the record control into
            // panelParam; without this line the panel would stay empty until the user picks a
            // type.
            comboBoxType.SelectedIndex = IDX_PU_RECORD;
        }

        private void InitializeComponent()
        {
            this.comboBoxType = new ComboBox();
            this.labelChannel = new Label();
            this.numericUpDownChannel = new NumericUpDown();
            this.labelTimes = new Label();
            this.numericUpDownTimes = new NumericUpDown();
            this.panelParam = new Panel();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxType.Location = new Point(12, 12);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new Size(140, 20);
            this.comboBoxType.SelectedIndexChanged += new EventHandler(this.comboBoxType_SelectedIndexChanged);
            this.labelChannel.AutoSize = true;
            this.labelChannel.Location = new Point(165, 16);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Text = "通道号:";
            this.numericUpDownChannel.Location = new Point(220, 12);
            this.numericUpDownChannel.Maximum = 65791;
            this.numericUpDownChannel.Name = "numericUpDownChannel";
            this.numericUpDownChannel.Size = new Size(70, 21);
            this.labelTimes.AutoSize = true;
            this.labelTimes.Location = new Point(300, 16);
            this.labelTimes.Name = "labelTimes";
            this.labelTimes.Text = "执行次数:";
            this.numericUpDownTimes.Location = new Point(365, 12);
            this.numericUpDownTimes.Maximum = 1000;
            this.numericUpDownTimes.Minimum = 1;
            this.numericUpDownTimes.Name = "numericUpDownTimes";
            this.numericUpDownTimes.Size = new Size(60, 21);
            this.panelParam.Location = new Point(12, 44);
            this.panelParam.Name = "panelParam";
            this.panelParam.Size = new Size(420, 260);
            this.buttonOK.Location = new Point(276, 312);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(357, 312);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "取消";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(444, 344);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.labelChannel);
            this.Controls.Add(this.numericUpDownChannel);
            this.Controls.Add(this.labelTimes);
            this.Controls.Add(this.numericUpDownTimes);
            this.Controls.Add(this.panelParam);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateActionForBatch";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "新建动作";
            this.Load += new EventHandler(this.FormCreateActionForBatch_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 确定后建好的动作（设备ID留空，由批量联动按所选设备填写）。
        /// </summary>
        public AlarmAction Action
        {
            get { return m_action; }
        }

        /// <summary>
        /// Any index not listed, including IDX_PU_RECORD, falls to the record control.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UserControl param;
            switch (comboBoxType.SelectedIndex)
            {
                case IDX_ALERT_OUT: param = m_actionAlertOut; break;
                case IDX_SNAPSHOT: param = m_actionSnapshot; break;
                case IDX_EVENT_RECORD: param = m_actionEventRec; break;
                case IDX_OPEN_DIALOG: param = m_actionOpenDialog; break;
                default: param = m_actionPuRecord; break;
            }
            // Controls.Clear removes without disposing, so each parameter control is reused and
            // keeps its entered values when the user switches back to its type.
            panelParam.Controls.Clear();
            param.Dock = DockStyle.Fill;
            panelParam.Controls.Add(param);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            AlarmAction action = new AlarmAction();
            // Example: channel 5 and count 3 give channelInfo "5", target "5" and iCount 3; type
            // holds the selected combo item's text.
            int channel = (int)numericUpDownChannel.Value;
            action.type = comboBoxType.Text;
            action.channelInfo = channel.ToString();
            action.target = action.channelInfo;
            action.iCount = (int)numericUpDownTimes.Value;
            switch (comboBoxType.SelectedIndex)
            {
                case IDX_PU_RECORD:
                    {
                        GARNEMEX_Event_Action_PURecord puRecord = new GARNEMEX_Event_Action_PURecord();
                        puRecord.szID = "";
                        puRecord.iIndex = channel;
                        puRecord.iPreRecord = m_actionPuRecord.PreAlarmRecordSecond;
                        puRecord.iPostRecord = m_actionPuRecord.AfterAlarmRecordSecond;
                        action.actionType = (int)GARNEMEX_Event_LinkAction_Type.ACTION_PU_RECORD;
                        action.action = puRecord;
                        break;
                    }
                case IDX_ALERT_OUT:
                    {
                        GARNEMEX_Event_Action_AlertOut alertOut = new GARNEMEX_Event_Action_AlertOut();
                        alertOut.szID = "";
                        alertOut.iIndex = channel;
                        // The mapping is reversed: DeviceOpen true gives 0, false gives 1.
                        alertOut.bAction = m_actionAlertOut.DeviceOpen ? 0 : 1;
                        action.actionType = (int)GARNEMEX_Event_LinkAction_Type.ACTION_ALERT;
                        action.action = alertOut;
                        break;
                    }
                case IDX_SNAPSHOT:
                    {
                        GARNEMEX_Event_Action_Snapshot snapshot = new GARNEMEX_Event_Action_Snapshot();
                        snapshot.szID = "";
                        snapshot.iIndex = channel;
                        snapshot.iDuration = m_actionSnapshot.DuringTime;
                        snapshot.bLocal = m_actionSnapshot.LocalSave ? 1 : 0;
                        snapshot.bUpload = m_actionSnapshot.Upload2Nru ? 1 : 0;
                        // szNRUID is filled only when upload is ticked and a server is chosen;
                        // otherwise the struct keeps its default.
                        if (m_actionSnapshot.Upload2Nru && m_actionSnapshot.UploadNru != null)
                        {
                            snapshot.szNRUID = m_actionSnapshot.UploadNru.id;
                        }
                        action.actionType = (int)GARNEMEX_Event_LinkAction_Type.ACTION_PICTURE;
                        action.action = snapshot;
                        break;
                    }
                case IDX_EVENT_RECORD:
                    {
                        // A platform recording needs a file server. Returning here leaves the
                        // dialog open and m_action unchanged.
                        if (m_actionEventRec.Nru == null)
                        {
                            CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("UserControlActionEventRec", "strNoFileServer", "没有可用的文件服务器"),
                                MessageBoxIcon.Information, MessageBoxButtons.OK);
                            return;
                        }
                        GARNEMEX_Event_Action_EventRecord eventRecord = new GARNEMEX_Event_Action_EventRecord();
                        eventRecord.szPUID = "";
                        eventRecord.iIndex = channel;
                        eventRecord.szNRUID = m_actionEventRec.Nru.id;
                        eventRecord.iFileLen = m_actionEventRec.RecordLength;
                        action.actionType = (int)GARNEMEX_Event_LinkAction_Type.ACTION_RECORD;
                        action.action = eventRecord;
                        break;
                    }
                default:
                    {
                        // The default branch handles IDX_OPEN_DIALOG and requires a user ID.
                        if (m_actionOpenDialog.szUserID.Length == 0)
                        {
                            CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("FormCreateAction", "strUserIdNotNull", "用户ID不能为空"),
                                MessageBoxIcon.Information, MessageBoxButtons.OK);
                            return;
                        }
                        GARNEMEX_Event_Action_OpenDialog openDialog = new GARNEMEX_Event_Action_OpenDialog();
                        openDialog.szID = "";
                        openDialog.iChannelIndex = channel;
                        // No control sets the stream index; it is fixed at -1.
                        openDialog.iStreamIndex = -1;
                        openDialog.iAVStreamDir = m_actionOpenDialog.AVStreamDir;
                        openDialog.bRecord = m_actionOpenDialog.bSaveData ? 1 : 0;
                        openDialog.szUserID = m_actionOpenDialog.szUserID;
                        action.actionType = (int)GARNEMEX_Event_LinkAction_Type.ACTION_POPVIDEO;
                        action.action = openDialog;
                        break;
                    }
            }
            m_action = action;
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        private void FormCreateActionForBatch_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
