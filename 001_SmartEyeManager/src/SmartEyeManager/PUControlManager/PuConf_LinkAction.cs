/*
 * Edits the linkage rules stored on one device. A grid lists each rule's name, enable flag, begin
 * time and end time; the form below edits one rule's trigger source, event type, single action and
 * weekly time-slice schedule. showLinkActionList queues a list request through the command sender,
 * and onGetPuLinkActionList rebuilds the grid and the device combo boxes. A grid click sends a
 * detail request, and onGetPuLinkAction spreads the answer over the form; the add, modify and
 * delete buttons marshal the form into unmanaged structures for the SDK adapter, and the matching
 * on* callbacks patch the grid by rule name. Every callback drops data for any device other than
 * m_currentPu, and m_iChannelCount splits the event source combo into video channel, alert input
 * and GPS ranges.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static SelraRix.CuSession;
using static SelraRix.CuToInterface;
using static SelraRix.Event;
using static SelraRix.NetworkCmdSend;
using SelraRix;
using System.Runtime.InteropServices;

using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


namespace SmartEyeManager.PUControlManager
{
	/// <summary>
	/// 前段联动控件
	/// </summary>
    public class PuConf_LinkAction : UserControl
    {
        /// <summary>
        /// Positions of the entries in comboBox_Event_Type_Alert, in the order ChangeLanguage adds
        /// them. The add/modify handlers and onGetPuLinkAction convert between these positions and
        /// event type values by adding or subtracting the low-temperature or low-voltage offset, so
        /// the item order and these values must change together.
        /// </summary>
        public const int COMBOBOX_INDEX_ALERTIN = 0;
        public const int COMBOBOX_INDEX_LOWTEMPERATURE = 1;
        public const int COMBOBOX_INDEX_HIGHTEMPERATURE = 2;
        public const int COMBOBOX_INDEX_LOWVOLTAGE = 3;
        public const int COMBOBOX_INDEX_HIGHVOLTAGE = 4;

        /// <summary>
        /// Container that Dispose releases when it is not null.
        /// </summary>
        IContainer components;
        /// <summary>
        /// Public because addTabPage and clearTabPage move this page into and out of another
        /// TabControl; the page carries all of the editing controls with it.
        /// </summary>
        public TabPage tabPage_LinkAction;
        private TabControl tabControl_LinkAction;
        private DataGridView dataGridView_LinkActionList;
        private GroupBox groupBox8;
        private Label label2;
        private Button button_LinkActionDel;
        private Button button_LinkActionSet;
        private Button button_LinkActionAdd;
        private GroupBox groupBox9;
        private GroupBox groupBox_AlartOut;
        private Label label6;
        private Label label4;
        private ComboBox comboBox_AlertOut_iIndex;
        private ComboBox comboBox_Event_Action;
        private Label label5;
        private ComboBox comboBox_Event_Source;
        private RadioButton radioButton_Off;
        private RadioButton radioButton_On;
        private CheckBox checkBox_LinkActionbEnable;
        private TextBox textBox_LinkActionszName;
        private Label label10;
        private Label label9;
        private DateTimePicker dateTimePicker_LinkActionendTime;
        private DateTimePicker dateTimePicker_LinkActionbeginTime;
        private DataGridViewTextBoxColumn Column_szName;
        private DataGridViewTextBoxColumn Column_bEnable;
        private DataGridViewTextBoxColumn Column_stBegin;
        private DataGridViewTextBoxColumn Column_stEnd;
        private ComboBox comboBox_Event_Type_Video;
        private Label label3;
        private GroupBox groupBox_PuRecord;
        private Label label8;
        private Label label13;
        private NumericUpDown numericUpDown_iPostRecord;
        private NumericUpDown numericUpDown_iPreRecord;
        private GroupBox groupBox_Snapshot;
        private NumericUpDown numericUpDown_iDuration;
        private Label label15;
        private CheckBox checkBox_bLocal;
        private CheckBox checkBox_bUpload;
        private TextBox textBox_Snapshot_szNRUID;
        private Label label14;
        private CheckBox checkBox_bEmail;
        private TextBox textBox_Snapshot_sCcAddr;
        private TextBox textBox_Snapshot_szReceiverAddr;
        private Label label20;
        private Label label19;
        private TextBox textBox_Snapshot_szTitle;
        private TextBox textBox_Snapshot_sBccAddr;
        private Label label21;
        private Label label18;
        private GroupBox groupBox_PTZ;
        private NumericUpDown numericUpDown_PTZ_iParam;
        private Label label22;
        private ComboBox comboBox_PTZ_iCommand;
        private Label label23;
        private GroupBox groupBox_AudioOut;
        private GroupBox groupBox_SMS;
        private TextBox textBox_szCardNum;
        private Label label24;
        private Label label11;
        private Label label16;
        private ComboBox comboBox_PTZ_iIndex;
        private Label label17;
        private ComboBox comboBox_AudioOut_iIndex;
        private Label label12;
        private ComboBox comboBox_Snapshot_iIndex;
        private CheckBox checkBox_bAttach;
        private GroupBox groupBox_Online;
        private NumericUpDown numericUpDown_iOnlineTime;
        private Label label27;
        private CheckBox checkBox_Radio;
        private CheckBox checkBox_WIFI;
        private CheckBox checkBox_Ethernet;
		private ComboBox comboBox_Event_Type_Alert;
		/// <summary>
		/// Weekly schedule editor. onGetPuLinkAction fills it through showTimeSlice, and the
		/// add/modify handlers read it back into a 7-day array through getTimeSlice.
		/// </summary>
		private PuConf_TimeSlice puConf_TimeSlice_LinkAction;
		private Label label_timeslices;
		private Label label1;
		private Label label7;
		private CheckBox checkBoxStartTime;
		private CheckBox checkBoxEndTime;
		private ComboBox comboBox_PuRecord_iIndex;
		private ComboBox comboBox_Event_Type_GPS;

        /// <summary>
        /// Shared application state, supplied by the constructor. It provides the session, the SDK
        /// handle, the command sender and the message-box interface used by every request in this
        /// control.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Number of video channel entries at the top of comboBox_Event_Source. setPu resets it to
        /// zero and onGetPuLinkActionList counts it up as it adds valid channels. Alert-input
        /// entries start at this index, and GPS entries start at this index plus the alert-in
        /// count.
        /// </summary>
        private int m_iChannelCount;
        /// <summary>
        /// Device whose rules are shown. Callbacks compare their id with this one
        /// case-insensitively and return early for any other device, or when this is still null.
        /// </summary>
        private Pu m_currentPu;

        /// <summary>
        /// Releases the component container on a disposing call, then lets the base UserControl
        /// dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The seven action group boxes share one location and size, and so do
        /// the three event type combos, so the handlers show one group box and one type combo at a
        /// time through Visible. The designer action list has no "none" entry, but ChangeLanguage
        /// later replaces it with eight entries whose first entry means no action. The online-time
        /// spinner's Minimum bits encode -1.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabPage_LinkAction = new System.Windows.Forms.TabPage();
            this.checkBoxEndTime = new System.Windows.Forms.CheckBox();
            this.checkBoxStartTime = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label_timeslices = new System.Windows.Forms.Label();
            this.puConf_TimeSlice_LinkAction = new PuConf_TimeSlice();
            this.checkBox_LinkActionbEnable = new System.Windows.Forms.CheckBox();
            this.textBox_LinkActionszName = new System.Windows.Forms.TextBox();
            this.button_LinkActionDel = new System.Windows.Forms.Button();
            this.button_LinkActionSet = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.button_LinkActionAdd = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox_PuRecord = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBox_PuRecord_iIndex = new System.Windows.Forms.ComboBox();
            this.numericUpDown_iPostRecord = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_iPreRecord = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox_AlartOut = new System.Windows.Forms.GroupBox();
            this.radioButton_Off = new System.Windows.Forms.RadioButton();
            this.radioButton_On = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_AlertOut_iIndex = new System.Windows.Forms.ComboBox();
            this.groupBox_Snapshot = new System.Windows.Forms.GroupBox();
            this.checkBox_bEmail = new System.Windows.Forms.CheckBox();
            this.comboBox_Snapshot_iIndex = new System.Windows.Forms.ComboBox();
            this.checkBox_bAttach = new System.Windows.Forms.CheckBox();
            this.checkBox_bLocal = new System.Windows.Forms.CheckBox();
            this.numericUpDown_iDuration = new System.Windows.Forms.NumericUpDown();
            this.textBox_Snapshot_szTitle = new System.Windows.Forms.TextBox();
            this.textBox_Snapshot_sCcAddr = new System.Windows.Forms.TextBox();
            this.textBox_Snapshot_sBccAddr = new System.Windows.Forms.TextBox();
            this.textBox_Snapshot_szReceiverAddr = new System.Windows.Forms.TextBox();
            this.textBox_Snapshot_szNRUID = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.checkBox_bUpload = new System.Windows.Forms.CheckBox();
            this.groupBox_PTZ = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBox_PTZ_iIndex = new System.Windows.Forms.ComboBox();
            this.numericUpDown_PTZ_iParam = new System.Windows.Forms.NumericUpDown();
            this.comboBox_PTZ_iCommand = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox_AudioOut = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBox_AudioOut_iIndex = new System.Windows.Forms.ComboBox();
            this.groupBox_Online = new System.Windows.Forms.GroupBox();
            this.checkBox_Radio = new System.Windows.Forms.CheckBox();
            this.checkBox_WIFI = new System.Windows.Forms.CheckBox();
            this.checkBox_Ethernet = new System.Windows.Forms.CheckBox();
            this.numericUpDown_iOnlineTime = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.groupBox_SMS = new System.Windows.Forms.GroupBox();
            this.textBox_szCardNum = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.comboBox_Event_Action = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.comboBox_Event_Type_GPS = new System.Windows.Forms.ComboBox();
            this.comboBox_Event_Type_Alert = new System.Windows.Forms.ComboBox();
            this.comboBox_Event_Type_Video = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_Event_Source = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker_LinkActionendTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_LinkActionbeginTime = new System.Windows.Forms.DateTimePicker();
            this.dataGridView_LinkActionList = new System.Windows.Forms.DataGridView();
            this.Column_szName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_bEnable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_stBegin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_stEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl_LinkAction = new System.Windows.Forms.TabControl();
            this.tabPage_LinkAction.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox_PuRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_iPostRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_iPreRecord)).BeginInit();
            this.groupBox_AlartOut.SuspendLayout();
            this.groupBox_Snapshot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_iDuration)).BeginInit();
            this.groupBox_PTZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PTZ_iParam)).BeginInit();
            this.groupBox_AudioOut.SuspendLayout();
            this.groupBox_Online.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_iOnlineTime)).BeginInit();
            this.groupBox_SMS.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_LinkActionList)).BeginInit();
            this.tabControl_LinkAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage_LinkAction
            // 
            this.tabPage_LinkAction.AutoScroll = true;
            this.tabPage_LinkAction.Controls.Add(this.checkBoxEndTime);
            this.tabPage_LinkAction.Controls.Add(this.checkBoxStartTime);
            this.tabPage_LinkAction.Controls.Add(this.label7);
            this.tabPage_LinkAction.Controls.Add(this.label1);
            this.tabPage_LinkAction.Controls.Add(this.label_timeslices);
            this.tabPage_LinkAction.Controls.Add(this.puConf_TimeSlice_LinkAction);
            this.tabPage_LinkAction.Controls.Add(this.checkBox_LinkActionbEnable);
            this.tabPage_LinkAction.Controls.Add(this.textBox_LinkActionszName);
            this.tabPage_LinkAction.Controls.Add(this.button_LinkActionDel);
            this.tabPage_LinkAction.Controls.Add(this.button_LinkActionSet);
            this.tabPage_LinkAction.Controls.Add(this.label10);
            this.tabPage_LinkAction.Controls.Add(this.label9);
            this.tabPage_LinkAction.Controls.Add(this.button_LinkActionAdd);
            this.tabPage_LinkAction.Controls.Add(this.groupBox9);
            this.tabPage_LinkAction.Controls.Add(this.groupBox8);
            this.tabPage_LinkAction.Controls.Add(this.dateTimePicker_LinkActionendTime);
            this.tabPage_LinkAction.Controls.Add(this.dateTimePicker_LinkActionbeginTime);
            this.tabPage_LinkAction.Controls.Add(this.dataGridView_LinkActionList);
            this.tabPage_LinkAction.Location = new System.Drawing.Point(4, 22);
            this.tabPage_LinkAction.Name = "tabPage_LinkAction";
            this.tabPage_LinkAction.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_LinkAction.Size = new System.Drawing.Size(928, 647);
            this.tabPage_LinkAction.TabIndex = 0;
            this.tabPage_LinkAction.Text = "前端联动";
            this.tabPage_LinkAction.UseVisualStyleBackColor = true;
            this.tabPage_LinkAction.Enter += new System.EventHandler(this.tabPage_LinkAction_Enter);
            // 
            // checkBoxEndTime
            // 
            this.checkBoxEndTime.AutoSize = true;
            this.checkBoxEndTime.Location = new System.Drawing.Point(249, 213);
            this.checkBoxEndTime.Name = "checkBoxEndTime";
            this.checkBoxEndTime.Size = new System.Drawing.Size(72, 16);
            this.checkBoxEndTime.TabIndex = 81;
            this.checkBoxEndTime.Text = "永不结束";
            this.checkBoxEndTime.UseVisualStyleBackColor = true;
            this.checkBoxEndTime.CheckedChanged += new System.EventHandler(this.checkBoxEndTime_CheckedChanged);
            // 
            // checkBoxStartTime
            // 
            this.checkBoxStartTime.AutoSize = true;
            this.checkBoxStartTime.Location = new System.Drawing.Point(249, 183);
            this.checkBoxStartTime.Name = "checkBoxStartTime";
            this.checkBoxStartTime.Size = new System.Drawing.Size(72, 16);
            this.checkBoxStartTime.TabIndex = 80;
            this.checkBoxStartTime.Text = "立即执行";
            this.checkBoxStartTime.UseVisualStyleBackColor = true;
            this.checkBoxStartTime.CheckedChanged += new System.EventHandler(this.checkBoxStartTime_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 215);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 79;
            this.label7.Text = "结束时间：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 184);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 78;
            this.label1.Text = "开始时间：";
            // 
            // label_timeslices
            // 
            this.label_timeslices.AutoSize = true;
            this.label_timeslices.Location = new System.Drawing.Point(19, 335);
            this.label_timeslices.Name = "label_timeslices";
            this.label_timeslices.Size = new System.Drawing.Size(77, 12);
            this.label_timeslices.TabIndex = 77;
            this.label_timeslices.Text = "联动时间设置";
            // 
            // puConf_TimeSlice_LinkAction
            // 
            this.puConf_TimeSlice_LinkAction.Location = new System.Drawing.Point(21, 355);
            this.puConf_TimeSlice_LinkAction.Name = "puConf_TimeSlice_LinkAction";
            this.puConf_TimeSlice_LinkAction.Size = new System.Drawing.Size(783, 289);
            this.puConf_TimeSlice_LinkAction.TabIndex = 76;
            // 
            // checkBox_LinkActionbEnable
            // 
            this.checkBox_LinkActionbEnable.AutoSize = true;
            this.checkBox_LinkActionbEnable.Location = new System.Drawing.Point(86, 154);
            this.checkBox_LinkActionbEnable.Name = "checkBox_LinkActionbEnable";
            this.checkBox_LinkActionbEnable.Size = new System.Drawing.Size(48, 16);
            this.checkBox_LinkActionbEnable.TabIndex = 74;
            this.checkBox_LinkActionbEnable.Text = "使能";
            this.checkBox_LinkActionbEnable.UseVisualStyleBackColor = true;
            // 
            // textBox_LinkActionszName
            // 
            this.textBox_LinkActionszName.Location = new System.Drawing.Point(86, 123);
            this.textBox_LinkActionszName.Name = "textBox_LinkActionszName";
            this.textBox_LinkActionszName.Size = new System.Drawing.Size(197, 21);
            this.textBox_LinkActionszName.TabIndex = 73;
            // 
            // button_LinkActionDel
            // 
            this.button_LinkActionDel.Location = new System.Drawing.Point(827, 123);
            this.button_LinkActionDel.Name = "button_LinkActionDel";
            this.button_LinkActionDel.Size = new System.Drawing.Size(75, 23);
            this.button_LinkActionDel.TabIndex = 7;
            this.button_LinkActionDel.Text = "删除";
            this.button_LinkActionDel.UseVisualStyleBackColor = true;
            this.button_LinkActionDel.Click += new System.EventHandler(this.button_LinkActionDel_Click);
            // 
            // button_LinkActionSet
            // 
            this.button_LinkActionSet.Location = new System.Drawing.Point(725, 123);
            this.button_LinkActionSet.Name = "button_LinkActionSet";
            this.button_LinkActionSet.Size = new System.Drawing.Size(75, 23);
            this.button_LinkActionSet.TabIndex = 7;
            this.button_LinkActionSet.Text = "修改";
            this.button_LinkActionSet.UseVisualStyleBackColor = true;
            this.button_LinkActionSet.Click += new System.EventHandler(this.button_LinkActionSet_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 156);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "是否使能：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 128);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "联动名称：";
            // 
            // button_LinkActionAdd
            // 
            this.button_LinkActionAdd.Location = new System.Drawing.Point(616, 123);
            this.button_LinkActionAdd.Name = "button_LinkActionAdd";
            this.button_LinkActionAdd.Size = new System.Drawing.Size(75, 23);
            this.button_LinkActionAdd.TabIndex = 7;
            this.button_LinkActionAdd.Text = "添加";
            this.button_LinkActionAdd.UseVisualStyleBackColor = true;
            this.button_LinkActionAdd.Click += new System.EventHandler(this.button_LinkActionAdd_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.groupBox_PuRecord);
            this.groupBox9.Controls.Add(this.groupBox_AlartOut);
            this.groupBox9.Controls.Add(this.groupBox_Snapshot);
            this.groupBox9.Controls.Add(this.groupBox_PTZ);
            this.groupBox9.Controls.Add(this.groupBox_AudioOut);
            this.groupBox9.Controls.Add(this.groupBox_Online);
            this.groupBox9.Controls.Add(this.groupBox_SMS);
            this.groupBox9.Controls.Add(this.comboBox_Event_Action);
            this.groupBox9.Controls.Add(this.label5);
            this.groupBox9.Location = new System.Drawing.Point(327, 152);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(577, 150);
            this.groupBox9.TabIndex = 6;
            this.groupBox9.TabStop = false;
            // 
            // groupBox_PuRecord
            // 
            this.groupBox_PuRecord.Controls.Add(this.label11);
            this.groupBox_PuRecord.Controls.Add(this.comboBox_PuRecord_iIndex);
            this.groupBox_PuRecord.Controls.Add(this.numericUpDown_iPostRecord);
            this.groupBox_PuRecord.Controls.Add(this.numericUpDown_iPreRecord);
            this.groupBox_PuRecord.Controls.Add(this.label13);
            this.groupBox_PuRecord.Controls.Add(this.label8);
            this.groupBox_PuRecord.Location = new System.Drawing.Point(19, 39);
            this.groupBox_PuRecord.Name = "groupBox_PuRecord";
            this.groupBox_PuRecord.Size = new System.Drawing.Size(541, 111);
            this.groupBox_PuRecord.TabIndex = 7;
            this.groupBox_PuRecord.TabStop = false;
            this.groupBox_PuRecord.Text = "PU录像";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(63, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 7;
            this.label11.Text = "录像设备：";
            // 
            // comboBox_PuRecord_iIndex
            // 
            this.comboBox_PuRecord_iIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PuRecord_iIndex.FormattingEnabled = true;
            this.comboBox_PuRecord_iIndex.Location = new System.Drawing.Point(229, 23);
            this.comboBox_PuRecord_iIndex.Name = "comboBox_PuRecord_iIndex";
            this.comboBox_PuRecord_iIndex.Size = new System.Drawing.Size(121, 20);
            this.comboBox_PuRecord_iIndex.TabIndex = 8;
            // 
            // numericUpDown_iPostRecord
            // 
            this.numericUpDown_iPostRecord.Location = new System.Drawing.Point(231, 74);
            this.numericUpDown_iPostRecord.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDown_iPostRecord.Name = "numericUpDown_iPostRecord";
            this.numericUpDown_iPostRecord.Size = new System.Drawing.Size(119, 21);
            this.numericUpDown_iPostRecord.TabIndex = 6;
            // 
            // numericUpDown_iPreRecord
            // 
            this.numericUpDown_iPreRecord.Location = new System.Drawing.Point(231, 48);
            this.numericUpDown_iPreRecord.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDown_iPreRecord.Name = "numericUpDown_iPreRecord";
            this.numericUpDown_iPreRecord.Size = new System.Drawing.Size(119, 21);
            this.numericUpDown_iPreRecord.TabIndex = 6;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(63, 79);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(125, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "报警后延录时间(秒)：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(63, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(125, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "报警前预录时间(秒)：";
            // 
            // groupBox_AlartOut
            // 
            this.groupBox_AlartOut.Controls.Add(this.radioButton_Off);
            this.groupBox_AlartOut.Controls.Add(this.radioButton_On);
            this.groupBox_AlartOut.Controls.Add(this.label6);
            this.groupBox_AlartOut.Controls.Add(this.label4);
            this.groupBox_AlartOut.Controls.Add(this.comboBox_AlertOut_iIndex);
            this.groupBox_AlartOut.Location = new System.Drawing.Point(19, 39);
            this.groupBox_AlartOut.Name = "groupBox_AlartOut";
            this.groupBox_AlartOut.Size = new System.Drawing.Size(541, 111);
            this.groupBox_AlartOut.TabIndex = 6;
            this.groupBox_AlartOut.TabStop = false;
            this.groupBox_AlartOut.Text = "报警输出";
            this.groupBox_AlartOut.Visible = false;
            // 
            // radioButton_Off
            // 
            this.radioButton_Off.AutoSize = true;
            this.radioButton_Off.Location = new System.Drawing.Point(258, 65);
            this.radioButton_Off.Name = "radioButton_Off";
            this.radioButton_Off.Size = new System.Drawing.Size(35, 16);
            this.radioButton_Off.TabIndex = 6;
            this.radioButton_Off.TabStop = true;
            this.radioButton_Off.Text = "断";
            this.radioButton_Off.UseVisualStyleBackColor = true;
            // 
            // radioButton_On
            // 
            this.radioButton_On.AutoSize = true;
            this.radioButton_On.Location = new System.Drawing.Point(164, 67);
            this.radioButton_On.Name = "radioButton_On";
            this.radioButton_On.Size = new System.Drawing.Size(35, 16);
            this.radioButton_On.TabIndex = 6;
            this.radioButton_On.TabStop = true;
            this.radioButton_On.Text = "通";
            this.radioButton_On.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(56, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "报警输出的状态：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(56, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "报警设备：";
            // 
            // comboBox_AlertOut_iIndex
            // 
            this.comboBox_AlertOut_iIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_AlertOut_iIndex.FormattingEnabled = true;
            this.comboBox_AlertOut_iIndex.Location = new System.Drawing.Point(157, 30);
            this.comboBox_AlertOut_iIndex.Name = "comboBox_AlertOut_iIndex";
            this.comboBox_AlertOut_iIndex.Size = new System.Drawing.Size(121, 20);
            this.comboBox_AlertOut_iIndex.TabIndex = 5;
            // 
            // groupBox_Snapshot
            // 
            this.groupBox_Snapshot.Controls.Add(this.checkBox_bEmail);
            this.groupBox_Snapshot.Controls.Add(this.comboBox_Snapshot_iIndex);
            this.groupBox_Snapshot.Controls.Add(this.checkBox_bAttach);
            this.groupBox_Snapshot.Controls.Add(this.checkBox_bLocal);
            this.groupBox_Snapshot.Controls.Add(this.numericUpDown_iDuration);
            this.groupBox_Snapshot.Controls.Add(this.textBox_Snapshot_szTitle);
            this.groupBox_Snapshot.Controls.Add(this.textBox_Snapshot_sCcAddr);
            this.groupBox_Snapshot.Controls.Add(this.textBox_Snapshot_sBccAddr);
            this.groupBox_Snapshot.Controls.Add(this.textBox_Snapshot_szReceiverAddr);
            this.groupBox_Snapshot.Controls.Add(this.textBox_Snapshot_szNRUID);
            this.groupBox_Snapshot.Controls.Add(this.label15);
            this.groupBox_Snapshot.Controls.Add(this.label21);
            this.groupBox_Snapshot.Controls.Add(this.label18);
            this.groupBox_Snapshot.Controls.Add(this.label20);
            this.groupBox_Snapshot.Controls.Add(this.label19);
            this.groupBox_Snapshot.Controls.Add(this.label12);
            this.groupBox_Snapshot.Controls.Add(this.label14);
            this.groupBox_Snapshot.Controls.Add(this.checkBox_bUpload);
            this.groupBox_Snapshot.Location = new System.Drawing.Point(19, 39);
            this.groupBox_Snapshot.Name = "groupBox_Snapshot";
            this.groupBox_Snapshot.Size = new System.Drawing.Size(541, 111);
            this.groupBox_Snapshot.TabIndex = 8;
            this.groupBox_Snapshot.TabStop = false;
            this.groupBox_Snapshot.Text = "抓拍";
            this.groupBox_Snapshot.Visible = false;
            // 
            // checkBox_bEmail
            // 
            this.checkBox_bEmail.AutoSize = true;
            this.checkBox_bEmail.Location = new System.Drawing.Point(290, 22);
            this.checkBox_bEmail.Name = "checkBox_bEmail";
            this.checkBox_bEmail.Size = new System.Drawing.Size(72, 16);
            this.checkBox_bEmail.TabIndex = 7;
            this.checkBox_bEmail.Text = "发送邮件";
            this.checkBox_bEmail.UseVisualStyleBackColor = true;
            // 
            // comboBox_Snapshot_iIndex
            // 
            this.comboBox_Snapshot_iIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Snapshot_iIndex.FormattingEnabled = true;
            this.comboBox_Snapshot_iIndex.Location = new System.Drawing.Point(92, 18);
            this.comboBox_Snapshot_iIndex.Name = "comboBox_Snapshot_iIndex";
            this.comboBox_Snapshot_iIndex.Size = new System.Drawing.Size(95, 20);
            this.comboBox_Snapshot_iIndex.TabIndex = 5;
            // 
            // checkBox_bAttach
            // 
            this.checkBox_bAttach.AutoSize = true;
            this.checkBox_bAttach.Location = new System.Drawing.Point(290, 52);
            this.checkBox_bAttach.Name = "checkBox_bAttach";
            this.checkBox_bAttach.Size = new System.Drawing.Size(72, 16);
            this.checkBox_bAttach.TabIndex = 7;
            this.checkBox_bAttach.Text = "作为附件";
            this.checkBox_bAttach.UseVisualStyleBackColor = true;
            // 
            // checkBox_bLocal
            // 
            this.checkBox_bLocal.AutoSize = true;
            this.checkBox_bLocal.Location = new System.Drawing.Point(208, 22);
            this.checkBox_bLocal.Name = "checkBox_bLocal";
            this.checkBox_bLocal.Size = new System.Drawing.Size(72, 16);
            this.checkBox_bLocal.TabIndex = 7;
            this.checkBox_bLocal.Text = "本地存储";
            this.checkBox_bLocal.UseVisualStyleBackColor = true;
            // 
            // numericUpDown_iDuration
            // 
            this.numericUpDown_iDuration.Location = new System.Drawing.Point(137, 81);
            this.numericUpDown_iDuration.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDown_iDuration.Name = "numericUpDown_iDuration";
            this.numericUpDown_iDuration.Size = new System.Drawing.Size(49, 21);
            this.numericUpDown_iDuration.TabIndex = 6;
            // 
            // textBox_Snapshot_szTitle
            // 
            this.textBox_Snapshot_szTitle.Location = new System.Drawing.Point(253, 82);
            this.textBox_Snapshot_szTitle.Name = "textBox_Snapshot_szTitle";
            this.textBox_Snapshot_szTitle.Size = new System.Drawing.Size(101, 21);
            this.textBox_Snapshot_szTitle.TabIndex = 1;
            // 
            // textBox_Snapshot_sCcAddr
            // 
            this.textBox_Snapshot_sCcAddr.Location = new System.Drawing.Point(427, 50);
            this.textBox_Snapshot_sCcAddr.Name = "textBox_Snapshot_sCcAddr";
            this.textBox_Snapshot_sCcAddr.Size = new System.Drawing.Size(100, 21);
            this.textBox_Snapshot_sCcAddr.TabIndex = 1;
            // 
            // textBox_Snapshot_sBccAddr
            // 
            this.textBox_Snapshot_sBccAddr.Location = new System.Drawing.Point(427, 78);
            this.textBox_Snapshot_sBccAddr.Name = "textBox_Snapshot_sBccAddr";
            this.textBox_Snapshot_sBccAddr.Size = new System.Drawing.Size(100, 21);
            this.textBox_Snapshot_sBccAddr.TabIndex = 1;
            // 
            // textBox_Snapshot_szReceiverAddr
            // 
            this.textBox_Snapshot_szReceiverAddr.Location = new System.Drawing.Point(427, 21);
            this.textBox_Snapshot_szReceiverAddr.Name = "textBox_Snapshot_szReceiverAddr";
            this.textBox_Snapshot_szReceiverAddr.Size = new System.Drawing.Size(100, 21);
            this.textBox_Snapshot_szReceiverAddr.TabIndex = 1;
            // 
            // textBox_Snapshot_szNRUID
            // 
            this.textBox_Snapshot_szNRUID.Location = new System.Drawing.Point(92, 51);
            this.textBox_Snapshot_szNRUID.Name = "textBox_Snapshot_szNRUID";
            this.textBox_Snapshot_szNRUID.Size = new System.Drawing.Size(94, 21);
            this.textBox_Snapshot_szNRUID.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(13, 85);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(125, 12);
            this.label15.TabIndex = 0;
            this.label15.Text = "报警后持续时间(秒)：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(206, 85);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 0;
            this.label21.Text = "主题：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(371, 81);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 0;
            this.label18.Text = "密送：";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(371, 53);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(41, 12);
            this.label20.TabIndex = 0;
            this.label20.Text = "抄送：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(371, 24);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 0;
            this.label19.Text = "收件人：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "抓拍设备：";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 55);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 12);
            this.label14.TabIndex = 0;
            this.label14.Text = "NRUID：";
            // 
            // checkBox_bUpload
            // 
            this.checkBox_bUpload.AutoSize = true;
            this.checkBox_bUpload.Location = new System.Drawing.Point(208, 54);
            this.checkBox_bUpload.Name = "checkBox_bUpload";
            this.checkBox_bUpload.Size = new System.Drawing.Size(78, 16);
            this.checkBox_bUpload.TabIndex = 7;
            this.checkBox_bUpload.Text = "上传至NRU";
            this.checkBox_bUpload.UseVisualStyleBackColor = true;
            // 
            // groupBox_PTZ
            // 
            this.groupBox_PTZ.Controls.Add(this.label16);
            this.groupBox_PTZ.Controls.Add(this.comboBox_PTZ_iIndex);
            this.groupBox_PTZ.Controls.Add(this.numericUpDown_PTZ_iParam);
            this.groupBox_PTZ.Controls.Add(this.comboBox_PTZ_iCommand);
            this.groupBox_PTZ.Controls.Add(this.label22);
            this.groupBox_PTZ.Controls.Add(this.label23);
            this.groupBox_PTZ.Location = new System.Drawing.Point(19, 39);
            this.groupBox_PTZ.Name = "groupBox_PTZ";
            this.groupBox_PTZ.Size = new System.Drawing.Size(541, 111);
            this.groupBox_PTZ.TabIndex = 9;
            this.groupBox_PTZ.TabStop = false;
            this.groupBox_PTZ.Text = "PTZ";
            this.groupBox_PTZ.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(21, 37);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(59, 12);
            this.label16.TabIndex = 7;
            this.label16.Text = "PTZ设备：";
            // 
            // comboBox_PTZ_iIndex
            // 
            this.comboBox_PTZ_iIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PTZ_iIndex.FormattingEnabled = true;
            this.comboBox_PTZ_iIndex.Location = new System.Drawing.Point(86, 33);
            this.comboBox_PTZ_iIndex.Name = "comboBox_PTZ_iIndex";
            this.comboBox_PTZ_iIndex.Size = new System.Drawing.Size(121, 20);
            this.comboBox_PTZ_iIndex.TabIndex = 8;
            // 
            // numericUpDown_PTZ_iParam
            // 
            this.numericUpDown_PTZ_iParam.Location = new System.Drawing.Point(360, 71);
            this.numericUpDown_PTZ_iParam.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDown_PTZ_iParam.Name = "numericUpDown_PTZ_iParam";
            this.numericUpDown_PTZ_iParam.Size = new System.Drawing.Size(98, 21);
            this.numericUpDown_PTZ_iParam.TabIndex = 6;
            // 
            // comboBox_PTZ_iCommand
            // 
            this.comboBox_PTZ_iCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PTZ_iCommand.FormattingEnabled = true;
            this.comboBox_PTZ_iCommand.Items.AddRange(new object[] {
            "GARNEMEX_PTZ_COMMAND_UP",
            "GARNEMEX_PTZ_COMMAND_DOWN",
            "GARNEMEX_PTZ_COMMAND_LEFT",
            "GARNEMEX_PTZ_COMMAND_RIGHT",
            "GARNEMEX_PTZ_COMMAND_PRESET_GO",
            "GARNEMEX_PTZ_COMMAND_CRUISE_GO"});
            this.comboBox_PTZ_iCommand.Location = new System.Drawing.Point(305, 33);
            this.comboBox_PTZ_iCommand.Name = "comboBox_PTZ_iCommand";
            this.comboBox_PTZ_iCommand.Size = new System.Drawing.Size(153, 20);
            this.comboBox_PTZ_iCommand.TabIndex = 5;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(240, 75);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(107, 12);
            this.label22.TabIndex = 0;
            this.label22.Text = "预置点/巡航路径：";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(240, 37);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(59, 12);
            this.label23.TabIndex = 0;
            this.label23.Text = "PTZ命令：";
            // 
            // groupBox_AudioOut
            // 
            this.groupBox_AudioOut.Controls.Add(this.label17);
            this.groupBox_AudioOut.Controls.Add(this.comboBox_AudioOut_iIndex);
            this.groupBox_AudioOut.Location = new System.Drawing.Point(19, 39);
            this.groupBox_AudioOut.Name = "groupBox_AudioOut";
            this.groupBox_AudioOut.Size = new System.Drawing.Size(541, 111);
            this.groupBox_AudioOut.TabIndex = 10;
            this.groupBox_AudioOut.TabStop = false;
            this.groupBox_AudioOut.Text = "播放报警";
            this.groupBox_AudioOut.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(52, 50);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 6;
            this.label17.Text = "报警设备：";
            // 
            // comboBox_AudioOut_iIndex
            // 
            this.comboBox_AudioOut_iIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_AudioOut_iIndex.FormattingEnabled = true;
            this.comboBox_AudioOut_iIndex.Location = new System.Drawing.Point(153, 47);
            this.comboBox_AudioOut_iIndex.Name = "comboBox_AudioOut_iIndex";
            this.comboBox_AudioOut_iIndex.Size = new System.Drawing.Size(121, 20);
            this.comboBox_AudioOut_iIndex.TabIndex = 7;
            // 
            // groupBox_Online
            // 
            this.groupBox_Online.Controls.Add(this.checkBox_Radio);
            this.groupBox_Online.Controls.Add(this.checkBox_WIFI);
            this.groupBox_Online.Controls.Add(this.checkBox_Ethernet);
            this.groupBox_Online.Controls.Add(this.numericUpDown_iOnlineTime);
            this.groupBox_Online.Controls.Add(this.label27);
            this.groupBox_Online.Location = new System.Drawing.Point(19, 39);
            this.groupBox_Online.Name = "groupBox_Online";
            this.groupBox_Online.Size = new System.Drawing.Size(541, 111);
            this.groupBox_Online.TabIndex = 9;
            this.groupBox_Online.TabStop = false;
            this.groupBox_Online.Text = "PU上线";
            this.groupBox_Online.Visible = false;
            // 
            // checkBox_Radio
            // 
            this.checkBox_Radio.AutoSize = true;
            this.checkBox_Radio.Location = new System.Drawing.Point(293, 72);
            this.checkBox_Radio.Name = "checkBox_Radio";
            this.checkBox_Radio.Size = new System.Drawing.Size(48, 16);
            this.checkBox_Radio.TabIndex = 26;
            this.checkBox_Radio.Text = "无线";
            this.checkBox_Radio.UseVisualStyleBackColor = true;
            // 
            // checkBox_WIFI
            // 
            this.checkBox_WIFI.AutoSize = true;
            this.checkBox_WIFI.Location = new System.Drawing.Point(185, 72);
            this.checkBox_WIFI.Name = "checkBox_WIFI";
            this.checkBox_WIFI.Size = new System.Drawing.Size(48, 16);
            this.checkBox_WIFI.TabIndex = 25;
            this.checkBox_WIFI.Text = "WIFI";
            this.checkBox_WIFI.UseVisualStyleBackColor = true;
            // 
            // checkBox_Ethernet
            // 
            this.checkBox_Ethernet.AutoSize = true;
            this.checkBox_Ethernet.Location = new System.Drawing.Point(64, 72);
            this.checkBox_Ethernet.Name = "checkBox_Ethernet";
            this.checkBox_Ethernet.Size = new System.Drawing.Size(60, 16);
            this.checkBox_Ethernet.TabIndex = 24;
            this.checkBox_Ethernet.Text = "以太网";
            this.checkBox_Ethernet.UseVisualStyleBackColor = true;
            // 
            // numericUpDown_iOnlineTime
            // 
            this.numericUpDown_iOnlineTime.Location = new System.Drawing.Point(215, 29);
            this.numericUpDown_iOnlineTime.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDown_iOnlineTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numericUpDown_iOnlineTime.Name = "numericUpDown_iOnlineTime";
            this.numericUpDown_iOnlineTime.Size = new System.Drawing.Size(119, 21);
            this.numericUpDown_iOnlineTime.TabIndex = 6;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(62, 33);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(125, 12);
            this.label27.TabIndex = 0;
            this.label27.Text = "报警后保持在线(秒)：";
            // 
            // groupBox_SMS
            // 
            this.groupBox_SMS.Controls.Add(this.textBox_szCardNum);
            this.groupBox_SMS.Controls.Add(this.label24);
            this.groupBox_SMS.Location = new System.Drawing.Point(19, 39);
            this.groupBox_SMS.Name = "groupBox_SMS";
            this.groupBox_SMS.Size = new System.Drawing.Size(541, 111);
            this.groupBox_SMS.TabIndex = 11;
            this.groupBox_SMS.TabStop = false;
            this.groupBox_SMS.Text = "发送短信";
            this.groupBox_SMS.Visible = false;
            // 
            // textBox_szCardNum
            // 
            this.textBox_szCardNum.Location = new System.Drawing.Point(106, 44);
            this.textBox_szCardNum.Name = "textBox_szCardNum";
            this.textBox_szCardNum.Size = new System.Drawing.Size(96, 21);
            this.textBox_szCardNum.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(51, 49);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 0;
            this.label24.Text = "手机号：";
            // 
            // comboBox_Event_Action
            // 
            this.comboBox_Event_Action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Event_Action.FormattingEnabled = true;
            this.comboBox_Event_Action.Items.AddRange(new object[] {
            "PU录像",
            "报警输出",
            "抓拍",
            "移动云台",
            "播放报警声音",
            "发送短信",
            "上线"});
            this.comboBox_Event_Action.Location = new System.Drawing.Point(82, 0);
            this.comboBox_Event_Action.Name = "comboBox_Event_Action";
            this.comboBox_Event_Action.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Event_Action.TabIndex = 5;
            this.comboBox_Event_Action.SelectedIndexChanged += new System.EventHandler(this.comboBox_Event_Action_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label5.Location = new System.Drawing.Point(14, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "动作类型： ";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.comboBox_Event_Type_GPS);
            this.groupBox8.Controls.Add(this.comboBox_Event_Type_Alert);
            this.groupBox8.Controls.Add(this.comboBox_Event_Type_Video);
            this.groupBox8.Controls.Add(this.label3);
            this.groupBox8.Controls.Add(this.comboBox_Event_Source);
            this.groupBox8.Controls.Add(this.label2);
            this.groupBox8.Location = new System.Drawing.Point(21, 240);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(284, 85);
            this.groupBox8.TabIndex = 5;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "触发事件";
            // 
            // comboBox_Event_Type_GPS
            // 
            this.comboBox_Event_Type_GPS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Event_Type_GPS.FormattingEnabled = true;
            this.comboBox_Event_Type_GPS.Items.AddRange(new object[] {
            "低速报警",
            "超速报警",
            "进入区域",
            "离开区域"});
            this.comboBox_Event_Type_GPS.Location = new System.Drawing.Point(129, 52);
            this.comboBox_Event_Type_GPS.Name = "comboBox_Event_Type_GPS";
            this.comboBox_Event_Type_GPS.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Event_Type_GPS.TabIndex = 82;
            // 
            // comboBox_Event_Type_Alert
            // 
            this.comboBox_Event_Type_Alert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Event_Type_Alert.FormattingEnabled = true;
            this.comboBox_Event_Type_Alert.Items.AddRange(new object[] {
            "报警输入",
            "低温报警",
            "高温报警",
            "低压报警",
            "高压报警"});
            this.comboBox_Event_Type_Alert.Location = new System.Drawing.Point(129, 52);
            this.comboBox_Event_Type_Alert.Name = "comboBox_Event_Type_Alert";
            this.comboBox_Event_Type_Alert.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Event_Type_Alert.TabIndex = 9;
            this.comboBox_Event_Type_Alert.Visible = false;
            // 
            // comboBox_Event_Type_Video
            // 
            this.comboBox_Event_Type_Video.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Event_Type_Video.FormattingEnabled = true;
            this.comboBox_Event_Type_Video.Items.AddRange(new object[] {
            "视频丢失",
            "运动检测",
            "视频遮挡"});
            this.comboBox_Event_Type_Video.Location = new System.Drawing.Point(129, 52);
            this.comboBox_Event_Type_Video.Name = "comboBox_Event_Type_Video";
            this.comboBox_Event_Type_Video.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Event_Type_Video.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(123, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "触发事件类型：";
            // 
            // comboBox_Event_Source
            // 
            this.comboBox_Event_Source.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Event_Source.FormattingEnabled = true;
            this.comboBox_Event_Source.Location = new System.Drawing.Point(129, 24);
            this.comboBox_Event_Source.Name = "comboBox_Event_Source";
            this.comboBox_Event_Source.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Event_Source.TabIndex = 5;
            this.comboBox_Event_Source.SelectedIndexChanged += new System.EventHandler(this.comboBox_Event_Source_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "事件发生源：";
            // 
            // dateTimePicker_LinkActionendTime
            // 
            this.dateTimePicker_LinkActionendTime.Checked = false;
            this.dateTimePicker_LinkActionendTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePicker_LinkActionendTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_LinkActionendTime.Location = new System.Drawing.Point(86, 211);
            this.dateTimePicker_LinkActionendTime.Name = "dateTimePicker_LinkActionendTime";
            this.dateTimePicker_LinkActionendTime.ShowCheckBox = true;
            this.dateTimePicker_LinkActionendTime.Size = new System.Drawing.Size(153, 21);
            this.dateTimePicker_LinkActionendTime.TabIndex = 72;
            this.dateTimePicker_LinkActionendTime.Value = new System.DateTime(2013, 11, 5, 0, 0, 0, 0);
            this.dateTimePicker_LinkActionendTime.ValueChanged += new System.EventHandler(this.dateTimePicker_LinkActionendTime_ValueChanged);
            // 
            // dateTimePicker_LinkActionbeginTime
            // 
            this.dateTimePicker_LinkActionbeginTime.Checked = false;
            this.dateTimePicker_LinkActionbeginTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePicker_LinkActionbeginTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_LinkActionbeginTime.Location = new System.Drawing.Point(86, 178);
            this.dateTimePicker_LinkActionbeginTime.Name = "dateTimePicker_LinkActionbeginTime";
            this.dateTimePicker_LinkActionbeginTime.ShowCheckBox = true;
            this.dateTimePicker_LinkActionbeginTime.Size = new System.Drawing.Size(153, 21);
            this.dateTimePicker_LinkActionbeginTime.TabIndex = 72;
            this.dateTimePicker_LinkActionbeginTime.Value = new System.DateTime(2013, 11, 5, 0, 0, 0, 0);
            this.dateTimePicker_LinkActionbeginTime.ValueChanged += new System.EventHandler(this.dateTimePicker_LinkActionbeginTime_ValueChanged);
            // 
            // dataGridView_LinkActionList
            // 
            this.dataGridView_LinkActionList.AllowUserToAddRows = false;
            this.dataGridView_LinkActionList.AllowUserToDeleteRows = false;
            this.dataGridView_LinkActionList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_LinkActionList.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_LinkActionList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_LinkActionList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_LinkActionList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_szName,
            this.Column_bEnable,
            this.Column_stBegin,
            this.Column_stEnd});
            this.dataGridView_LinkActionList.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView_LinkActionList.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_LinkActionList.MultiSelect = false;
            this.dataGridView_LinkActionList.Name = "dataGridView_LinkActionList";
            this.dataGridView_LinkActionList.ReadOnly = true;
            this.dataGridView_LinkActionList.RowHeadersVisible = false;
            this.dataGridView_LinkActionList.RowTemplate.Height = 23;
            this.dataGridView_LinkActionList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_LinkActionList.Size = new System.Drawing.Size(922, 111);
            this.dataGridView_LinkActionList.TabIndex = 4;
            this.dataGridView_LinkActionList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_LinkActionList_CellClick);
            // 
            // Column_szName
            // 
            this.Column_szName.HeaderText = "联动名称";
            this.Column_szName.Name = "Column_szName";
            this.Column_szName.ReadOnly = true;
            this.Column_szName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column_bEnable
            // 
            this.Column_bEnable.HeaderText = "是否使能";
            this.Column_bEnable.Name = "Column_bEnable";
            this.Column_bEnable.ReadOnly = true;
            // 
            // Column_stBegin
            // 
            this.Column_stBegin.HeaderText = "开始时间";
            this.Column_stBegin.Name = "Column_stBegin";
            this.Column_stBegin.ReadOnly = true;
            // 
            // Column_stEnd
            // 
            this.Column_stEnd.HeaderText = "结束时间";
            this.Column_stEnd.Name = "Column_stEnd";
            this.Column_stEnd.ReadOnly = true;
            // 
            // tabControl_LinkAction
            // 
            this.tabControl_LinkAction.Controls.Add(this.tabPage_LinkAction);
            this.tabControl_LinkAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_LinkAction.Location = new System.Drawing.Point(0, 0);
            this.tabControl_LinkAction.Name = "tabControl_LinkAction";
            this.tabControl_LinkAction.SelectedIndex = 0;
            this.tabControl_LinkAction.Size = new System.Drawing.Size(936, 673);
            this.tabControl_LinkAction.TabIndex = 0;
            // 
            // PuConf_LinkAction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.tabControl_LinkAction);
            this.Name = "PuConf_LinkAction";
            this.Size = new System.Drawing.Size(936, 673);
            this.tabPage_LinkAction.ResumeLayout(false);
            this.tabPage_LinkAction.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox_PuRecord.ResumeLayout(false);
            this.groupBox_PuRecord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_iPostRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_iPreRecord)).EndInit();
            this.groupBox_AlartOut.ResumeLayout(false);
            this.groupBox_AlartOut.PerformLayout();
            this.groupBox_Snapshot.ResumeLayout(false);
            this.groupBox_Snapshot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_iDuration)).EndInit();
            this.groupBox_PTZ.ResumeLayout(false);
            this.groupBox_PTZ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PTZ_iParam)).EndInit();
            this.groupBox_AudioOut.ResumeLayout(false);
            this.groupBox_AudioOut.PerformLayout();
            this.groupBox_Online.ResumeLayout(false);
            this.groupBox_Online.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_iOnlineTime)).EndInit();
            this.groupBox_SMS.ResumeLayout(false);
            this.groupBox_SMS.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_LinkActionList)).EndInit();
            this.tabControl_LinkAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		/// <summary>
		/// 初始化函数
		/// </summary>
        public PuConf_LinkAction(ManagerGlobalParam global)		
        {
            // Stored before InitializeComponent so the global state is already in place when the
            // designer code runs.
            this.m_globalParam = global;
            InitializeComponent();
        }

		/// <summary>
		/// 选择设备之后, 更新控件
		/// </summary>
		/// <param name="pu">PU对象</param>		
        public void setPu(Pu pu)
        {
            // Replaces the current device. Any callback still arriving for the previous device no
            // longer passes the id check.
            this.m_currentPu = pu;
            // Reset because onGetPuLinkActionList only increments this counter; without the reset,
            // channel offsets would add up across devices and list reloads.
            this.m_iChannelCount = 0;
        }

		/// <summary>
		/// 填充控件
		/// </summary>
		/// <param name="tabControl">TabPage 对象</param>
        public void addTabPage(TabControl tabControl)
        {
            // Guard so that repeated calls do not add the same page twice. The localized title is
            // applied only when the page is actually added.
            if (!(tabControl.TabPages.Contains(this.tabPage_LinkAction)))
            {
                tabControl.TabPages.Add(this.tabPage_LinkAction);
                this.tabPage_LinkAction.Text = MultiLanguage.ConvertString("PuConf_LinkAction","strFrontlinkage","前端联动");
            }
        }

		/// <summary>
		/// 清空控件
		/// </summary>
		/// <param name="tabControl">PU控件对象</param>
        public void clearTabPage(TabControl tabControl)
        {
            // Removes the page only if the given TabControl holds it, so calling this for a
            // control that never received the page does nothing.
            if (tabControl.TabPages.Contains(this.tabPage_LinkAction))
            {
                tabControl.TabPages.Remove(this.tabPage_LinkAction);
            }
        }

		/// <summary>
		/// 清除数据
		/// </summary>
        private void clearItems()
        {
            // Clears the grid and every per-device combo. The event type combos and the action
            // combo keep their fixed lists, which ChangeLanguage rebuilds.
            this.dataGridView_LinkActionList.Rows.Clear();
            this.comboBox_Event_Source.Items.Clear();
            this.comboBox_PuRecord_iIndex.Items.Clear();
            this.comboBox_Snapshot_iIndex.Items.Clear();
            this.comboBox_AlertOut_iIndex.Items.Clear();
            this.comboBox_PTZ_iIndex.Items.Clear();
            this.comboBox_AudioOut_iIndex.Items.Clear();
        }

        /// <summary>
        /// Starts a reload of the rule list for a device. Nothing happens when there is no default
        /// session or the device is offline. The request is not sent here: it is queued with
        /// getPuLinkActionList as its send function, and onGetPuLinkActionList is the public entry
        /// that later fills the grid from a rule array.
        /// </summary>
        public void showLinkActionList(Pu pu)
        {
            // Without a default session there is nothing to send the request through.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Offline devices are skipped entirely, so the grid keeps whatever it showed before.
            if (pu.onlineStatus == false)
            {
                return;
            }
            // Set before the request goes out, so the id check in onGetPuLinkActionList accepts
            // the reply for this device.
            setPu(pu);

            // The device is passed both as command data and as pu; getPuLinkActionList reads it
            // back through commandCtx.pu.
            NetCommand linkActionCmd = new NetCommand();
            linkActionCmd.commandData = pu;
            linkActionCmd.pu = pu;
            linkActionCmd.sendFunction = this.getPuLinkActionList;
            // Command type and operation values are passed to the sender as given.
            linkActionCmd.commandType = 5888;
            linkActionCmd.commandOper = -2;
            // Handed to the sender for immediate dispatch; the sender later calls
            // getPuLinkActionList with this command.
            m_globalParam.netCmdSender.sendCmdImmediate(linkActionCmd);
        }

        /// <summary>
        /// 获取PU前端联动列表
        /// </summary>
        private object getPuLinkActionList(Object obj)
        {
            
            // Send function run by the command sender. It asks the SDK for the device's rule list,
            // using the session of the device's parent and the UTF-8 bytes of the device id. On
            // failure it shows a localized error and returns 10002. When there is no default
            // session, or when the call succeeds, it returns 10001.
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                // The sender passes back the NetCommand built in showLinkActionList, so this cast
                // holds for commands queued there.
                NetCommand commandCtx = (NetCommand)obj;
                int result = BVSDKAdapter.ManagedLayer_EventGetPuLinkActionList(m_globalParam.garnemexSdkHandle,
                                    commandCtx.pu.parent.session, Encoding.UTF8.GetBytes(commandCtx.pu.id));
                // SUCCEEDED decides success from the adapter's result code; the rule data itself
                // is not returned here.
                if (!BVSDKAdapter.SUCCEEDED(result))
                {
                    string str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "GET_DEV_LINK_FAIL", "获取设备前端联动信息失败");
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(str), SHOW_MSG_TYPE.SMT_ERROR_INFO);
                    // Value reported back to the command sender for a failed request.
                    return 10002;
                }
            }
            // Also returned when no default session exists, so a skipped request is reported the
            // same way as a successful one.
            return 10001; 
        }
        /// <summary>
        /// 显示PU前端联动列表
        /// </summary>
        public void onGetPuLinkActionList(Pu pu, GARNEMEX_Event_LinkAction_Base[] actionBases)
        {
            
            // Ignores a list that belongs to any device other than the one currently selected. The
            // id comparison uses the current culture and ignores case.
            if (m_currentPu == null || !m_currentPu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            // Makes the control usable again once data for the current device has arrived.
            if (!this.Enabled)
            {
                this.Enabled = true;
            }
            // Rebuilds the grid and every device combo from scratch, which is why grid row i and
            // array element i line up in the loop below.
            clearItems();
            for (int i = 0; i < actionBases.Length; i++)
            {
                // The enable flag counts as on only when it is exactly 1. "YES" or "NO" serves as
                // both the lookup key and the fallback text.
                string strEnable = actionBases[i].bEnable == 1 ? "YES" : "NO";
                strEnable = MultiLanguage.ConvertString("PuConf_LinkAction", strEnable, strEnable);
                string strBegin;
                // A begin time whose year, month, day, hour and minute add up to 0 is shown as the
                // run-immediately text. The add/modify handlers write exactly this all-zero value
                // when checkBoxStartTime is ticked. Seconds are not part of this sum.
                if ((actionBases[i].stBegin.iYear + actionBases[i].stBegin.iMonth + actionBases[i].stBegin.iDay +
                    actionBases[i].stBegin.iHour + actionBases[i].stBegin.iMinute) == 0)
                {
                    strBegin = MultiLanguage.ConvertString("PuConf_LinkAction", "strAtOnceDone", "立即执行");
                }
                else
                {
                    // Passed by ref on the array element, so any adjustment made by the check
                    // stays in actionBases[i] and therefore in the row Tag set below.
                    BVSDKAdapter.WallTimeValidCheck(ref actionBases[i].stBegin);
                    // Zero-padded layout: year 2013, month 11, day 5, hour 8, minute 3 gives
                    // "2013-11-05 08:03". Seconds are not shown.
                    strBegin = string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}",
                        actionBases[i].stBegin.iYear, actionBases[i].stBegin.iMonth,
                        actionBases[i].stBegin.iDay, actionBases[i].stBegin.iHour, actionBases[i].stBegin.iMinute);
                }
                string strEnd;
                // An end year of 9999 (the value the add/modify handlers write for never-ending
                // rules) or -1 is shown as the never-end text.
                if (9999 == actionBases[i].stEnd.iYear || (-1) == actionBases[i].stEnd.iYear)
                {
                    strEnd = MultiLanguage.ConvertString("PuConf_LinkAction", "strNeverEnd", "永不结束");
                }
                else
                {
                    BVSDKAdapter.WallTimeValidCheck(ref actionBases[i].stEnd);
                    strEnd = string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}",
                        actionBases[i].stEnd.iYear, actionBases[i].stEnd.iMonth,
                        actionBases[i].stEnd.iDay, actionBases[i].stEnd.iHour, actionBases[i].stEnd.iMinute);
                }
                // Cells follow the grid's column order: name, enable, begin, end.
                this.dataGridView_LinkActionList.Rows.Add(new object[] {actionBases[i].szName,
                                                    strEnable, strBegin,strEnd});
                // The row keeps the rule's base record. dataGridView_LinkActionList_CellClick
                // reads it back, so rows without a Tag cannot be opened.
                this.dataGridView_LinkActionList.Rows[i].Tag = actionBases[i];
            }
            // Video channels exclude the GPS channels counted in DeviceCount. For example, 5
            // devices with 1 GPS channel gives 4 loop passes.
            int channelCount = m_currentPu.channel.DeviceCount - m_currentPu.gpsChannelCnt;
            for (int j = 0; j < channelCount; j++)
            {
                Channel channel = m_currentPu.getChannel(j);
                // Skips missing channels and channel numbers outside 0..65535. m_iChannelCount
                // counts only the channels actually added, so it stays equal to the number of
                // video entries in the source combo.
                if (channel == null || channel.channelNo < 0 || channel.channelNo > 65535)
                {
                    continue;
                }
                // The same channel names feed the event source, record and snapshot combos, so a
                // channel's position is the same in all three.
                this.comboBox_Event_Source.Items.Add(channel.channelName);
                this.comboBox_PuRecord_iIndex.Items.Add(channel.channelName);
                this.comboBox_Snapshot_iIndex.Items.Add(channel.channelName);
                m_iChannelCount++;
            }
            // Alert inputs follow the video channels and are numbered from 1 ("AlertIn1",
            // "AlertIn2", ...). Their zero-based sub-device index is the combo position minus
            // m_iChannelCount.
            for (int j = 1; j < (m_currentPu.alertIn.DeviceCount + 1); j++)
            {
                this.comboBox_Event_Source.Items.Add("AlertIn" + j.ToString());
            }
            // GPS entries come last. A single GPS channel is listed as plain "GPS"; with two or
            // more, they are listed as "GPS1", "GPS2", and so on.
            for (int j = 1; j < (m_currentPu.gpsChannelCnt + 1); j++)
            {
                if (1 == m_currentPu.gpsChannelCnt)
                {
                    this.comboBox_Event_Source.Items.Add("GPS");
                }
                else
                {
                    this.comboBox_Event_Source.Items.Add("GPS" + j.ToString());
                }
            }
            // Output device combos are numbered from 1, but the add/modify handlers send the
            // combo's zero-based SelectedIndex as the device index.
            for (int j = 1; j < (m_currentPu.alertOut.DeviceCount + 1); j++)
            {
                this.comboBox_AlertOut_iIndex.Items.Add("AlertOut" + j.ToString());
            }
            for (int j = 1; j < (m_currentPu.ptzInfo.DeviceCount + 1); j++)
            {
                this.comboBox_PTZ_iIndex.Items.Add("PTZ" + j.ToString());
            }
            for (int j = 1; j < (m_currentPu.audioOut.DeviceCount + 1); j++)
            {
                this.comboBox_AudioOut_iIndex.Items.Add("AudioOut" + j.ToString());
            }
            // Selecting index 0 raises the SelectedIndexChanged handlers, which reset the event
            // type combo and show or hide group boxes. Any exception thrown from this chain is
            // swallowed, so a partly initialized form is left as it is.
            try
            {
                if (this.comboBox_Event_Source.Items.Count > 0)
                {
                    this.comboBox_Event_Source.SelectedIndex = 0;
                }
                if (this.comboBox_Event_Action.Items.Count > 0)
                {
                    this.comboBox_Event_Action.SelectedIndex = 0;
                }
                if (this.comboBox_PuRecord_iIndex.Items.Count > 0)
                {
                    this.comboBox_PuRecord_iIndex.SelectedIndex = 0;
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Copies the clicked rule's base fields into the name, enable and time controls, then
        /// requests the rest of the rule from the device. The selected row is used instead of
        /// e.RowIndex; with MultiSelect off and full-row selection, this is the clicked row.
        /// </summary>
        private void dataGridView_LinkActionList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing to show when the grid is empty.
            if (this.dataGridView_LinkActionList.RowCount == 0)
                return;
            GARNEMEX_Event_LinkAction_Base la_Base = new GARNEMEX_Event_LinkAction_Base();
            // Rows appended by onAddPuLinkAction carry no Tag, so clicks on them stop here until
            // the list is reloaded.
            if (this.dataGridView_LinkActionList.SelectedRows[0].Tag == null)
            {
                return;
            }
            la_Base = (GARNEMEX_Event_LinkAction_Base)this.dataGridView_LinkActionList.SelectedRows[0].Tag;
            this.textBox_LinkActionszName.Text = la_Base.szName;
            this.checkBox_LinkActionbEnable.Checked = 1 == la_Base.bEnable;
            // Unlike the list display, this all-zero test also includes seconds.
            if ((la_Base.stBegin.iYear + la_Base.stBegin.iMonth + la_Base.stBegin.iDay +
                la_Base.stBegin.iHour + la_Base.stBegin.iMinute + la_Base.stBegin.iSecond) == 0)
            {
				// The picker gets the current time first, so that later unticking
				// checkBoxStartTime offers a sensible time. Unchecking the picker then lets the
				// ValueChanged/CheckedChanged pair keep the two check boxes opposite.
				dateTimePicker_LinkActionbeginTime.Value = DateTime.Now;//默认选中当前时间
                this.dateTimePicker_LinkActionbeginTime.Checked = false; // 为了显示 “立即执行”
                this.checkBoxStartTime.Checked = true;
            }
            else
            {
                // DateTime throws for out-of-range fields, so this relies on the stored begin time
                // being a valid calendar date.
                DateTime dt = new DateTime( (int)(la_Base.stBegin.iYear),
                                                   (int)(la_Base.stBegin.iMonth),
                                                   (int)(la_Base.stBegin.iDay),
                                                   (int)(la_Base.stBegin.iHour),
                                                   (int)(la_Base.stBegin.iMinute),
                                                   (int)(la_Base.stBegin.iSecond));
                this.dateTimePicker_LinkActionbeginTime.Value = dt;
                this.dateTimePicker_LinkActionbeginTime.Checked = true; // 为了显示 “立即执行”
                this.checkBoxStartTime.Checked = false;
            }


            // Never-end is detected either by year 9999 or by month, day, hour, minute and second
            // all being 255, which matches the sentinel the add/modify handlers write.
            if (la_Base.stEnd.iYear == 9999 ||
                (la_Base.stEnd.iMonth == 255 && la_Base.stEnd.iDay == 255 &&
                    la_Base.stEnd.iHour == 255 && la_Base.stEnd.iMinute == 255 && la_Base.stEnd.iSecond == 255))
            {
				// Same ordering as the begin branch: set the fallback time, tick checkBoxEndTime,
				// then clear the picker's own check box.
				dateTimePicker_LinkActionendTime.Value = DateTime.Now;//默认选中当前时间
                this.checkBoxEndTime.Checked = true;
                this.dateTimePicker_LinkActionendTime.Checked = false; // 为了显示 “永不结束”
            }
            else
            {
                // A real end date goes into the picker with its check box ticked, which the sync
                // handlers turn into checkBoxEndTime unticked.
                DateTime dt = new DateTime((int)(la_Base.stEnd.iYear),
                                                   (int)(la_Base.stEnd.iMonth),
                                                   (int)(la_Base.stEnd.iDay),
                                                   (int)(la_Base.stEnd.iHour),
                                                   (int)(la_Base.stEnd.iMinute),
                                                   (int)(la_Base.stEnd.iSecond));
                this.dateTimePicker_LinkActionendTime.Value = dt;
                this.dateTimePicker_LinkActionendTime.Checked = true; // 为了显示 “永不结束”
                this.checkBoxEndTime.Checked = false;
            }

            // The remaining fields (source, action, schedule) are not in the base record, so they
            // are fetched from the device.
            showGetPuLinkAction(la_Base);
        }

        /// <summary>
        /// 显示单个 PU 前端联动信息
        /// </summary>
        private void showGetPuLinkAction(GARNEMEX_Event_LinkAction_Base la_base)
        {
            // Copies the base record into unmanaged memory sized for the structure and asks the
            // SDK for the full rule. A failed call shows an error. The buffer is freed after the
            // call returns, whether it succeeded or not; the details themselves arrive through
            // onGetPuLinkAction.
            IntPtr pInBuf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction_Base)));
            Marshal.StructureToPtr(la_base, pInBuf, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_EventGetPuLinkAction(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(this.m_currentPu.id), pInBuf)))
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("获取设备前端联动详细信息失败"), SHOW_MSG_TYPE.SMT_ERROR_INFO);
            }
            Marshal.FreeHGlobal(pInBuf);
        }
        /// <summary>
        /// Spreads a full rule over the form. The device is looked up by id in the default session
        /// and must be the current device. Event source and type are mapped to combo positions
        /// first, then the action selects and fills one group box, and finally the weekly time
        /// slices are checked and shown.
        /// </summary>
        public void onGetPuLinkAction(string id, GARNEMEX_Event_LinkAction linkAction)
        {
            Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, id);
            if (m_currentPu == null || !m_currentPu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            // pSource points to unmanaged memory holding one event source record, which is read
            // into a managed copy.
            GARNEMEX_Event_Source source = (GARNEMEX_Event_Source)Marshal.PtrToStructure(linkAction.pSource, typeof(GARNEMEX_Event_Source));

            // Each event type group selects its own type combo and hides the other two, mirroring
            // what comboBox_Event_Source_SelectedIndexChanged does for user changes.
            switch (source.iEventType)
            {
                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_VIDEO_LOST:
                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_MOTION_DETECTION:
                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_VIDEO_BLIND:
                    // For video events, the sub-device index is the source combo position
                    // directly, because channels come first. The type position is the offset from
                    // the video-lost value.
                    operateEquaComboBox(ref comboBox_Event_Source, source.iSubDevIdx);
                    operateEquaComboBox(ref comboBox_Event_Type_Video, source.iEventType - GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_VIDEO_LOST);
                    this.comboBox_Event_Type_Video.Visible = true;
                    this.comboBox_Event_Type_Alert.Visible = false;
                    this.comboBox_Event_Type_GPS.Visible = false;
                    break;
                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_IN:
                    // Alert inputs sit after the channels. For example, with 4 channels and
                    // sub-device 1 the position is 5, which is "AlertIn2". A negative result
                    // returns before the action and schedule are shown.
                    int iIndex = source.iSubDevIdx + m_iChannelCount;
                    if (iIndex < 0) { return; }
                    operateEquaComboBox(ref comboBox_Event_Source, iIndex);
                    operateEquaComboBox(ref comboBox_Event_Type_Alert, COMBOBOX_INDEX_ALERTIN);
                    this.comboBox_Event_Type_Video.Visible = false;
                    this.comboBox_Event_Type_Alert.Visible = true;
                    this.comboBox_Event_Type_GPS.Visible = false;
                    break;
                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_TEMPERATURE:
                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_HIGH_TEMPERATURE:
                    // Temperature events are also listed under the alert inputs. The type position
                    // starts at COMBOBOX_INDEX_LOWTEMPERATURE (1) plus the offset from the
                    // low-temperature value, so high temperature lands on 2.
                    operateEquaComboBox(ref comboBox_Event_Source, source.iSubDevIdx + m_iChannelCount);
                    operateEquaComboBox(ref comboBox_Event_Type_Alert, COMBOBOX_INDEX_LOWTEMPERATURE + source.iEventType - GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_TEMPERATURE);
                    this.comboBox_Event_Type_Video.Visible = false;
                    this.comboBox_Event_Type_Alert.Visible = true;
                    this.comboBox_Event_Type_GPS.Visible = false;
                    break;
                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_VOLTAGE:
                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_HIGH_VOLTAGE:
                    // Voltage events start at COMBOBOX_INDEX_LOWVOLTAGE (3), so high voltage lands
                    // on position 4.
                    operateEquaComboBox(ref comboBox_Event_Source, source.iSubDevIdx + m_iChannelCount);
                    operateEquaComboBox(ref comboBox_Event_Type_Alert, COMBOBOX_INDEX_LOWVOLTAGE + source.iEventType - GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_VOLTAGE);
                    this.comboBox_Event_Type_Video.Visible = false;
                    this.comboBox_Event_Type_Alert.Visible = true;
                    this.comboBox_Event_Type_GPS.Visible = false;
                    break;

                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_VELOCITY:
                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_HIGH_VELOCITY:
                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_IN_AREA:
                case GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_OUT_AREA:
                    // GPS events select the first entry after all channels and alert inputs. For
                    // example, with 4 channels and 2 alert inputs this is position 6. The type
                    // position is the offset from the low-velocity value.
                    operateEquaComboBox(ref comboBox_Event_Source, m_iChannelCount + m_currentPu.alertIn.DeviceCount);
                    operateEquaComboBox(ref comboBox_Event_Type_GPS, source.iEventType - GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_VELOCITY);
                    this.comboBox_Event_Type_Video.Visible = false;
                    this.comboBox_Event_Type_Alert.Visible = false;
                    this.comboBox_Event_Type_GPS.Visible = true;
                    break;
                default: break;
            }
             
            // pAction points to one action header. Its own pAction field points to the
            // type-specific action record read in the switch below.
            GARNEMEX_Event_Action action = (GARNEMEX_Event_Action)Marshal.PtrToStructure(linkAction.pAction, typeof(GARNEMEX_Event_Action));


            // Action 0 maps to combo entry 0, the no-action entry that ChangeLanguage puts first.
            if (action.iAction == 0)
            {
                operateEquaComboBox(ref comboBox_Event_Action, 0);
            }
            else if (action.iAction <= GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_SMS)
            {
                // Action types from the file type up to SMS map to positions 1..6 as offset from
                // the file value plus 1; for example, the file type itself gives position 1, the
                // PU record entry.
                operateEquaComboBox(ref comboBox_Event_Action, action.iAction - GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_FILE + 1);
            }
            else if (action.iAction == GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_GOTO_ONLINE)
            {
                // The go-online action maps to the last entry, position 7 when the list has the
                // eight ChangeLanguage items.
                operateEquaComboBox(ref comboBox_Event_Action, comboBox_Event_Action.Items.Count - 1);
            }
            else
            {
                // Unknown action types return here, so the group boxes and the time-slice editor
                // keep their previous contents.
                return;
            }

            // 根据 action 的 garnemex_event_action_type.h 头文件中的定义
            switch (this.comboBox_Event_Action.SelectedIndex)
            {
                // Each case shows exactly one group box, or none for entry 0, and reads the
                // matching record through the inner pointer. The cases use the same positions as
                // comboBox_Event_Action_SelectedIndexChanged.
                case 0: // action type
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 1:
                    this.groupBox_PuRecord.Visible = true;
                    GARNEMEX_Event_Action_PURecord action_PR = (GARNEMEX_Event_Action_PURecord)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_PURecord));
                    // The record and snapshot combos list only video channels, so the stored index
                    // is used as a channel position. operateEquaComboBox falls back to 0 when the
                    // index is past the end.
                    operateEquaComboBox(ref comboBox_PuRecord_iIndex, action_PR.iIndex);
                    // Negative pre/post record times are skipped, because NumericUpDown rejects
                    // values below its Minimum of 0; the spinner then keeps its earlier value.
                    if (action_PR.iPreRecord >= 0)
                        this.numericUpDown_iPreRecord.Value = action_PR.iPreRecord;
                    if (action_PR.iPostRecord >= 0)
                        this.numericUpDown_iPostRecord.Value = action_PR.iPostRecord;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 2:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = true;
                    GARNEMEX_Event_Action_AlertOut action_AO = (GARNEMEX_Event_Action_AlertOut)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_AlertOut));
                    operateEquaComboBox(ref comboBox_AlertOut_iIndex, action_AO.iIndex);
                    // If bAction is neither on nor off, both radio buttons keep their previous
                    // state.
                    if (action_AO.bAction == GARNEMEX_Event_Action_AlertOut_Type.GARNEMEX_EVENT_ACTION_ALERTOUT_ON)
                    {
                        this.radioButton_On.Checked = true;
                    }
                    if (action_AO.bAction == GARNEMEX_Event_Action_AlertOut_Type.GARNEMEX_EVENT_ACTION_ALERTOUT_OFF)
                    {
                        this.radioButton_Off.Checked = true;
                    }
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 3:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = true;
                    GARNEMEX_Event_Action_Snapshot action_SS = (GARNEMEX_Event_Action_Snapshot)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_Snapshot));
                    operateEquaComboBox(ref comboBox_Snapshot_iIndex, action_SS.iIndex);
                    // Duration is written unguarded, so it has to fall within the spinner's
                    // 0..65536 range.
                    this.numericUpDown_iDuration.Value = (int)action_SS.iDuration;
                    this.checkBox_bLocal.Checked = 1 == action_SS.bLocal;
                    this.checkBox_bUpload.Checked = 1 == action_SS.bUpload;
                    this.textBox_Snapshot_szNRUID.Text = action_SS.szNRUID;
                    this.checkBox_bEmail.Checked = 1 == action_SS.bEmail;
                    this.textBox_Snapshot_szReceiverAddr.Text = action_SS.stEmail.szReceiverAddr;
                    this.textBox_Snapshot_sCcAddr.Text = action_SS.stEmail.sCcAddr;
                    this.textBox_Snapshot_sBccAddr.Text = action_SS.stEmail.sBccAddr;
                    this.textBox_Snapshot_szTitle.Text = action_SS.stEmail.szTitle;
                    this.checkBox_bAttach.Checked = 1 == action_SS.bAttach;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 4:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = true;
                    GARNEMEX_Event_Action_PTZ action_PTZ = (GARNEMEX_Event_Action_PTZ)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_PTZ));
                    operateEquaComboBox(ref comboBox_PTZ_iIndex, action_PTZ.iIndex);
                    // The stored command value is used as the position in the PTZ command list, so
                    // that list's order has to follow the command numbering.
                    operateEquaComboBox(ref comboBox_PTZ_iCommand, action_PTZ.iCommand);
                    this.numericUpDown_PTZ_iParam.Value = action_PTZ.iParam;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 5:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = true;
                    GARNEMEX_Event_Action_AudioOut action_AudioOut = (GARNEMEX_Event_Action_AudioOut)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_AudioOut));
                    operateEquaComboBox(ref comboBox_AudioOut_iIndex, action_AudioOut.iIndex);
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 6:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = true;
                    GARNEMEX_Event_Action_SMS action_SMS = (GARNEMEX_Event_Action_SMS)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_SMS));
                    this.textBox_szCardNum.Text = action_SMS.szCardNum;
                    this.groupBox_Online.Visible = false;
                    break;
                case 7:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = true;
                    GARNEMEX_Event_Action_Online action_Online = (GARNEMEX_Event_Action_Online)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_Online));
                    // The online-time spinner accepts -1..65536, as set up in InitializeComponent.
                    this.numericUpDown_iOnlineTime.Value = action_Online.iOnlineTime;
                    // All three are cleared first, so that only the bits present in iThrough end
                    // up ticked.
                    this.checkBox_Ethernet.Checked = false;
                    this.checkBox_WIFI.Checked = false;
                    this.checkBox_Radio.Checked = false;
                    // Each interface is tested as a separate bit of iThrough, the mask built by
                    // the add/modify handlers.
                    if ((action_Online.iThrough & GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_ETHERNET) == GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_ETHERNET)
                    {
                        this.checkBox_Ethernet.Checked = true;
                    }
                    if ((action_Online.iThrough & GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_WIFI) == GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_WIFI)
                    {
                        this.checkBox_WIFI.Checked = true;
                    }
                    if ((action_Online.iThrough & GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_RADIO) == GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_RADIO)
                    {
                        this.checkBox_Radio.Checked = true;
                    }
                    break;
                default: break;
            }
             
            // Checks 7 days with 6 slices each in place through ref before display. This matches
            // the 7 x 6 arrays the add/modify handlers allocate.
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    BVSDKAdapter.DayTimeSliceValidCheck(ref linkAction.stWeek[i].maxTimeSlice[j]);
                }
            }
            this.puConf_TimeSlice_LinkAction.showTimeSlice(linkAction.stWeek);
            
        }
        /// <summary>
        /// 操作
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="selectedIndex"></param>
        private void operateEquaComboBox(ref ComboBox comboBox, int selectedIndex)
        {
            // Selects an index if it exists, otherwise the first item. For example, with 3 items,
            // index 5 selects 0 while index 2 selects 2. An empty combo is left untouched, and -1
            // clears the selection.
            if (comboBox.Items.Count > 0)
            {
                if (comboBox.Items.Count > selectedIndex)
                {
                    comboBox.SelectedIndex = selectedIndex;
                }
                else
                {
                    comboBox.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// 添加 PU 前端联动，根据回馈显示是否添加成功
        /// </summary>
        public void onAddPuLinkAction(string id, GARNEMEX_Event_LinkAction_Base linkActionbase)
        {
            // Appends a row for a rule the device has accepted, formatted as in
            // onGetPuLinkActionList. No Tag is set, so dataGridView_LinkActionList_CellClick
            // ignores this row until the list is reloaded.
            if (m_currentPu == null || !m_currentPu.id.Equals(id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            // Same enable, begin and end formatting as the list reload, including the all-zero and
            // 9999/-1 special values.
            string strEnable = linkActionbase.bEnable == 1 ? "YES" : "NO";
            strEnable = MultiLanguage.ConvertString("PuConf_LinkAction", strEnable, strEnable);
            string strBegin; 
            if ((linkActionbase.stBegin.iYear + linkActionbase.stBegin.iMonth + linkActionbase.stBegin.iDay +
                linkActionbase.stBegin.iHour + linkActionbase.stBegin.iMinute) == 0)
            {
                strBegin = MultiLanguage.ConvertString("PuConf_LinkAction","strAtOnceDone","立即执行");
            }
            else
            {
                BVSDKAdapter.WallTimeValidCheck(ref linkActionbase.stBegin);
                strBegin = string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}",
                    linkActionbase.stBegin.iYear, linkActionbase.stBegin.iMonth,
                    linkActionbase.stBegin.iDay, linkActionbase.stBegin.iHour, linkActionbase.stBegin.iMinute);
            }
            string strEnd;
            if (9999 == linkActionbase.stEnd.iYear || (-1) == linkActionbase.stEnd.iYear)
            {
                strEnd = MultiLanguage.ConvertString("PuConf_LinkAction", "strNeverEnd", "永不结束");
            }
            else
            {
                BVSDKAdapter.WallTimeValidCheck(ref linkActionbase.stEnd);
                strEnd = string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}",
                    linkActionbase.stEnd.iYear, linkActionbase.stEnd.iMonth,
                    linkActionbase.stEnd.iDay, linkActionbase.stEnd.iHour, linkActionbase.stEnd.iMinute);
            }
            this.dataGridView_LinkActionList.Rows.Add(new object[] {linkActionbase.szName,
                                                    strEnable, strBegin,strEnd});
        }
        /// <summary>
        /// 修改 PU 前端联动，根据回馈显示是否修改成功
        /// </summary>
        public void onSetPuLinkAction(string id, GARNEMEX_Event_LinkAction_Base linkActionbase)
        {
            
            // Updates the existing row whose name cell equals the rule name exactly
            // (case-sensitive), then stops at that first match. The Tag is replaced as well, so a
            // later click shows the new base fields. If no row matches, nothing changes.
            if (m_currentPu == null || !m_currentPu.id.Equals(id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            // Here the enable text is shown as the raw "YES"/"NO" key without a localization
            // lookup.
            string strEnable = linkActionbase.bEnable == 1 ? "YES" : "NO";
            string strBegin;
            if ((linkActionbase.stBegin.iYear + linkActionbase.stBegin.iMonth + linkActionbase.stBegin.iDay +
                linkActionbase.stBegin.iHour + linkActionbase.stBegin.iMinute) == 0)
            {
                strBegin = MultiLanguage.ConvertString("PuConf_LinkAction","strAtOnceDone","立即执行");
            }
            else
            {
                BVSDKAdapter.WallTimeValidCheck(ref linkActionbase.stBegin);
                strBegin = string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}",
                    linkActionbase.stBegin.iYear, linkActionbase.stBegin.iMonth,
                    linkActionbase.stBegin.iDay, linkActionbase.stBegin.iHour, linkActionbase.stBegin.iMinute);
            }
            string strEnd;
            if (9999 == linkActionbase.stEnd.iYear || (-1) == linkActionbase.stEnd.iYear)
            {
                strEnd = MultiLanguage.ConvertString("PuConf_LinkAction", "strNeverEnd", "永不结束");
            }
            else
            {
                BVSDKAdapter.WallTimeValidCheck(ref linkActionbase.stEnd);
                strEnd = string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}",
                    linkActionbase.stEnd.iYear, linkActionbase.stEnd.iMonth,
                    linkActionbase.stEnd.iDay, linkActionbase.stEnd.iHour, linkActionbase.stEnd.iMinute);
            }
            for (int i = 0; i < this.dataGridView_LinkActionList.Rows.Count; i++)
            {
                if ((string)this.dataGridView_LinkActionList.Rows[i].Cells[0].Value == linkActionbase.szName)
                {
                    this.dataGridView_LinkActionList.Rows[i].Cells[1].Value = strEnable;
                    this.dataGridView_LinkActionList.Rows[i].Cells[2].Value = strBegin;
                    this.dataGridView_LinkActionList.Rows[i].Cells[3].Value = strEnd;
                    this.dataGridView_LinkActionList.Rows[i].Tag = linkActionbase;
                    break;
                }
            }
        }
        /// <summary>
        /// 删除 PU 前端联动，根据回馈显示是否删除成功
        /// </summary>
        public void onDelPuLinkAction(string id, GARNEMEX_Event_LinkAction_Base linkActionbase)
        {
            
            // Removes the first row whose name cell equals the rule name exactly; other devices'
            // callbacks and unknown names change nothing.
            if (m_currentPu == null || !m_currentPu.id.Equals(id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            for (int i = 0; i < this.dataGridView_LinkActionList.Rows.Count; i++)
            {
                if ((string)this.dataGridView_LinkActionList.Rows[i].Cells[0].Value == linkActionbase.szName)
                {
                    this.dataGridView_LinkActionList.Rows.RemoveAt(i);
                    break;
                }
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        private void button_LinkActionAdd_Click(object sender, EventArgs e)
        {
            // Validates the name, marshals the form into a rule structure and asks the SDK to add
            // it to the current device. The grid is not updated here; onAddPuLinkAction appends
            // the row.
            if ("" == this.textBox_LinkActionszName.Text)
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("联动名称不能为空"), SHOW_MSG_TYPE.SMT_ERROR_INFO);
                return;
            }
            // Names are compared exactly against the grid's first column, so "Door" and "door"
            // count as different names.
            for (int i = 0; i < this.dataGridView_LinkActionList.Rows.Count; i++)
            {
                if ((string)this.dataGridView_LinkActionList.Rows[i].Cells[0].Value == this.textBox_LinkActionszName.Text)
                {
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord("联动名称不能有重复"), SHOW_MSG_TYPE.SMT_ERROR_INFO);
                    return;
                }
            }
            // The 7 day entries and their 6 slice arrays are allocated here so that getTimeSlice
            // can fill them before marshalling.
            GARNEMEX_Event_LinkAction tempLinkAction = new GARNEMEX_Event_LinkAction();
            tempLinkAction.stWeek = new Max_Time_Slice_Count[7];
            for (int j = 0; j < 7; j++)
            {
                tempLinkAction.stWeek[j].maxTimeSlice = new GARNEMEX_DayTimeSlice[6];
            }

            tempLinkAction.stBase.szName = this.textBox_LinkActionszName.Text;
            tempLinkAction.stBase.bEnable = this.checkBox_LinkActionbEnable.Checked ? 1 : 0;
            // Run-immediately is stored as an all-zero begin time, which is what the list display
            // and the click handler test for.
            if (checkBoxStartTime.Checked)
            {
                tempLinkAction.stBase.stBegin.iYear = 0;
                tempLinkAction.stBase.stBegin.iMonth = 0;
                tempLinkAction.stBase.stBegin.iDay = 0;
                tempLinkAction.stBase.stBegin.iHour = 0;
                tempLinkAction.stBase.stBegin.iMinute = 0;
                tempLinkAction.stBase.stBegin.iSecond = 0;
            }
            else
            {
                // Year goes into a short and the other fields into bytes; seconds stay at their
                // default value.
                tempLinkAction.stBase.stBegin.iYear = (short)dateTimePicker_LinkActionbeginTime.Value.Year;
                tempLinkAction.stBase.stBegin.iMonth = (byte)dateTimePicker_LinkActionbeginTime.Value.Month;
                tempLinkAction.stBase.stBegin.iDay = (byte)dateTimePicker_LinkActionbeginTime.Value.Day;
                tempLinkAction.stBase.stBegin.iHour = (byte)dateTimePicker_LinkActionbeginTime.Value.Hour;
                tempLinkAction.stBase.stBegin.iMinute = (byte)dateTimePicker_LinkActionbeginTime.Value.Minute;
            }
            if(checkBoxEndTime.Checked)
            {
                // Never-end is stored as year 9999 with 255 in every other field, the sentinel
                // recognised when rules are read back.
                tempLinkAction.stBase.stEnd.iYear = 9999;
                tempLinkAction.stBase.stEnd.iMonth = 255;
                tempLinkAction.stBase.stEnd.iDay = 255;
                tempLinkAction.stBase.stEnd.iHour = 255;
                tempLinkAction.stBase.stEnd.iMinute = 255;
                tempLinkAction.stBase.stEnd.iSecond = 255;
            }
            else
            {
                tempLinkAction.stBase.stEnd.iYear = (short)dateTimePicker_LinkActionendTime.Value.Year;
                tempLinkAction.stBase.stEnd.iMonth = (byte)dateTimePicker_LinkActionendTime.Value.Month;
                tempLinkAction.stBase.stEnd.iDay = (byte)dateTimePicker_LinkActionendTime.Value.Day;
                tempLinkAction.stBase.stEnd.iHour = (byte)dateTimePicker_LinkActionendTime.Value.Hour;
                tempLinkAction.stBase.stEnd.iMinute = (byte)dateTimePicker_LinkActionendTime.Value.Minute;
            }
            // Exactly one source and, below, one action are sent per rule.
            tempLinkAction.iSourceCount = 1;
            GARNEMEX_Event_Source eventSource = new GARNEMEX_Event_Source();
            // The source position decides the event kind. For example, with 4 channels and 2 alert
            // inputs, positions 0-3 are video channels, position 5 is alert input sub-device 1,
            // and position 6 is GPS sub-device 0.
            if (this.comboBox_Event_Source.SelectedIndex < m_iChannelCount)
            {
                eventSource.iSubDevIdx = this.comboBox_Event_Source.SelectedIndex;
                eventSource.iEventType = this.comboBox_Event_Type_Video.SelectedIndex + GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_VIDEO_LOST;
            }
            else if (this.comboBox_Event_Source.SelectedIndex >=m_iChannelCount &&
                this.comboBox_Event_Source.SelectedIndex < (m_iChannelCount + m_currentPu.alertIn.DeviceCount))
            {
                eventSource.iSubDevIdx = this.comboBox_Event_Source.SelectedIndex - m_iChannelCount;
                // Reverse of the mapping in onGetPuLinkAction: alert type position 0 is alert-in,
                // 1-2 are temperature types, and 3-4 are voltage types.
                if (this.comboBox_Event_Type_Alert.SelectedIndex == COMBOBOX_INDEX_ALERTIN)
                {
                    eventSource.iEventType = GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_IN;
                }
                else if (this.comboBox_Event_Type_Alert.SelectedIndex == COMBOBOX_INDEX_LOWTEMPERATURE || this.comboBox_Event_Type_Alert.SelectedIndex == COMBOBOX_INDEX_HIGHTEMPERATURE)
                {
                    eventSource.iEventType = this.comboBox_Event_Type_Alert.SelectedIndex - PuConf_LinkAction.COMBOBOX_INDEX_LOWTEMPERATURE + GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_TEMPERATURE;
                }
                else
                {
                    eventSource.iEventType = this.comboBox_Event_Type_Alert.SelectedIndex - PuConf_LinkAction.COMBOBOX_INDEX_LOWVOLTAGE + GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_VOLTAGE;
                }
            }
            else
            {
                eventSource.iSubDevIdx = this.comboBox_Event_Source.SelectedIndex - m_iChannelCount - m_currentPu.alertIn.DeviceCount;
                eventSource.iEventType = this.comboBox_Event_Type_GPS.SelectedIndex + GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_VELOCITY;
            }
            // The source record is copied to unmanaged memory, and the rule holds only the
            // pointer.
            tempLinkAction.pSource = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Source)));
            Marshal.StructureToPtr(eventSource, tempLinkAction.pSource, false);

            tempLinkAction.iActionCount = 1;
            // 根据 action 的 garnemex_event_action_type.h 头文件中的定义
            GARNEMEX_Event_Action eventAction = new GARNEMEX_Event_Action();
            // The action header carries a count of 1 and a pointer to one type-specific record.
            eventAction.iCount = 1;
            // Cases match action combo positions 1..7. Position 0 (no action) and any other value
            // leave iAction and pAction at their defaults.
            switch (this.comboBox_Event_Action.SelectedIndex)
            {
                case 1:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_FILE;
                    GARNEMEX_Event_Action_PURecord action_PR = new GARNEMEX_Event_Action_PURecord();
                    // Zero-based channel position in the record combo, the same position as in the
                    // source combo's channel range.
                    action_PR.iIndex = this.comboBox_PuRecord_iIndex.SelectedIndex;
                    action_PR.iPreRecord = (short)this.numericUpDown_iPreRecord.Value;
                    action_PR.iPostRecord = (short)this.numericUpDown_iPostRecord.Value;
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_PURecord)));
                    Marshal.StructureToPtr(action_PR, eventAction.pAction, false);
                    break;
                case 2:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_ALERTOUT;
                    GARNEMEX_Event_Action_AlertOut action_AO = new GARNEMEX_Event_Action_AlertOut();
                    action_AO.iIndex = this.comboBox_AlertOut_iIndex.SelectedIndex;
                    // When neither radio button is checked, bAction keeps its default value.
                    if (this.radioButton_On.Checked)
                    {
                        action_AO.bAction = GARNEMEX_Event_Action_AlertOut_Type.GARNEMEX_EVENT_ACTION_ALERTOUT_ON;
                    }
                    if (this.radioButton_Off.Checked)
                    {
                        action_AO.bAction = GARNEMEX_Event_Action_AlertOut_Type.GARNEMEX_EVENT_ACTION_ALERTOUT_OFF;
                    }
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_AlertOut)));
                    Marshal.StructureToPtr(action_AO, eventAction.pAction, false);
                    break;
                case 3:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_SNAPSHOT;
                    GARNEMEX_Event_Action_Snapshot action_SS = new GARNEMEX_Event_Action_Snapshot();
                    // Snapshot and mail fields are copied as typed; the text boxes are not
                    // validated here.
                    action_SS.iIndex = this.comboBox_Snapshot_iIndex.SelectedIndex;
                    action_SS.iDuration = (int)this.numericUpDown_iDuration.Value;
                    action_SS.bLocal = this.checkBox_bLocal.Checked ? 1 : 0;
                    action_SS.bUpload = this.checkBox_bUpload.Checked ? 1 : 0;
                    action_SS.szNRUID = this.textBox_Snapshot_szNRUID.Text;
                    action_SS.bEmail = this.checkBox_bEmail.Checked ? 1 : 0;
                    action_SS.stEmail.szReceiverAddr = this.textBox_Snapshot_szReceiverAddr.Text;
                    action_SS.stEmail.sCcAddr = this.textBox_Snapshot_sCcAddr.Text;
                    action_SS.stEmail.sBccAddr = this.textBox_Snapshot_sBccAddr.Text;
                    action_SS.stEmail.szTitle = this.textBox_Snapshot_szTitle.Text;
                    action_SS.bAttach = this.checkBox_bAttach.Checked ? 1 : 0;
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_Snapshot)));
                    Marshal.StructureToPtr(action_SS, eventAction.pAction, false);
                    break;
                case 4:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_PTZ;
                    GARNEMEX_Event_Action_PTZ action_PTZ = new GARNEMEX_Event_Action_PTZ();
                    action_PTZ.iIndex = this.comboBox_PTZ_iIndex.SelectedIndex;

                    // The PTZ command is sent as the position in the command list.
                    action_PTZ.iCommand = this.comboBox_PTZ_iCommand.SelectedIndex;
                    action_PTZ.iParam = (int)this.numericUpDown_PTZ_iParam.Value;
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_PTZ)));
                    Marshal.StructureToPtr(action_PTZ, eventAction.pAction, false);
                    break;
                case 5:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_AUDIOOUT;
                    GARNEMEX_Event_Action_AudioOut action_AudioOut = new GARNEMEX_Event_Action_AudioOut();
                    action_AudioOut.iIndex = this.comboBox_AudioOut_iIndex.SelectedIndex;
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_AudioOut)));
                    Marshal.StructureToPtr(action_AudioOut, eventAction.pAction, false);
                    break;
                case 6:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_SMS;
                    GARNEMEX_Event_Action_SMS action_SMS = new GARNEMEX_Event_Action_SMS();
                    action_SMS.szCardNum = this.textBox_szCardNum.Text;
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_SMS)));
                    Marshal.StructureToPtr(action_SMS, eventAction.pAction, false);
                    break;
                case 7:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_GOTO_ONLINE;
                    GARNEMEX_Event_Action_Online action_Online = new GARNEMEX_Event_Action_Online();
                    action_Online.iOnlineTime = (int)this.numericUpDown_iOnlineTime.Value;
                    // The interface mask is built by assignment and addition; it equals the bit
                    // mask that onGetPuLinkAction tests, provided each flag is a distinct bit.
                    // With nothing ticked, iThrough keeps its default.
                    if (this.checkBox_Ethernet.Checked)
                    {
                        action_Online.iThrough = GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_ETHERNET;
                    }
                    if (this.checkBox_WIFI.Checked)
                    {
                        action_Online.iThrough += GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_WIFI;
                    }
                    if (this.checkBox_Radio.Checked)
                    {
                        action_Online .iThrough += GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_RADIO;
                    }
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_Online)));
                    Marshal.StructureToPtr(action_Online, eventAction.pAction, false);
                    break;
                default: break;
            }
            // The action header is marshalled after its inner record, so the header holds the
            // finished inner pointer.
            tempLinkAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action)));
            Marshal.StructureToPtr(eventAction, tempLinkAction.pAction, false);

            // Fills the preallocated 7 x 6 slice arrays from the schedule editor.
            this.puConf_TimeSlice_LinkAction.getTimeSlice(tempLinkAction.stWeek);
            // The whole rule, with its embedded pointers, is copied into one buffer for the SDK
            // call. On failure, an error is shown and this buffer is released.
            IntPtr pinBuf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction)));
            Marshal.StructureToPtr(tempLinkAction, pinBuf, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_EventAddPuLinkAction(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(this.m_currentPu.id), pinBuf)))
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("添加设备前端联动失败"), SHOW_MSG_TYPE.SMT_ERROR_INFO);
                Marshal.FreeHGlobal(pinBuf);
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        private void button_LinkActionSet_Click(object sender, EventArgs e)
        {
            // Requires that the typed name already appears in the grid. The loop checks every row,
            // and any match sets bFind.
            bool bFind = false;
            for (int i = 0; i < this.dataGridView_LinkActionList.Rows.Count; i++)
            {
                if ((string)this.dataGridView_LinkActionList.Rows[i].Cells[0].Value == this.textBox_LinkActionszName.Text)
                {
                    bFind = true;
                }
            }
            if (!bFind)
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("未找到该联动名称，因此无法修改"), SHOW_MSG_TYPE.SMT_ERROR_INFO);
                return;
            }
            // Builds the rule exactly as button_LinkActionAdd_Click does, then sends it as a
            // modification instead of an addition.
            GARNEMEX_Event_LinkAction tempLinkAction = new GARNEMEX_Event_LinkAction();
            tempLinkAction.stWeek = new Max_Time_Slice_Count[7];
            for (int j = 0; j < 7; j++)
            {
                tempLinkAction.stWeek[j].maxTimeSlice = new GARNEMEX_DayTimeSlice[6];
            }

            // The name sent is read from the first cell of the selected grid row.
            tempLinkAction.stBase.szName = (string)this.dataGridView_LinkActionList.SelectedRows[0].Cells[0].Value;
            tempLinkAction.stBase.bEnable = this.checkBox_LinkActionbEnable.Checked ? 1 : 0;
            if (checkBoxStartTime.Checked)
            {
                tempLinkAction.stBase.stBegin.iYear = 0;
                tempLinkAction.stBase.stBegin.iMonth = 0;
                tempLinkAction.stBase.stBegin.iDay = 0;
                tempLinkAction.stBase.stBegin.iHour = 0;
                tempLinkAction.stBase.stBegin.iMinute = 0;
                tempLinkAction.stBase.stBegin.iSecond = 0;
            }
            else
            {
                tempLinkAction.stBase.stBegin.iYear = (short)dateTimePicker_LinkActionbeginTime.Value.Year;
                tempLinkAction.stBase.stBegin.iMonth = (byte)dateTimePicker_LinkActionbeginTime.Value.Month;
                tempLinkAction.stBase.stBegin.iDay = (byte)dateTimePicker_LinkActionbeginTime.Value.Day;
                tempLinkAction.stBase.stBegin.iHour = (byte)dateTimePicker_LinkActionbeginTime.Value.Hour;
                tempLinkAction.stBase.stBegin.iMinute = (byte)dateTimePicker_LinkActionbeginTime.Value.Minute;
            }
            if (checkBoxEndTime.Checked)
            {
                tempLinkAction.stBase.stEnd.iYear = 9999;
                tempLinkAction.stBase.stEnd.iMonth = 255;
                tempLinkAction.stBase.stEnd.iDay = 255;
                tempLinkAction.stBase.stEnd.iHour = 255;
                tempLinkAction.stBase.stEnd.iMinute = 255;
                tempLinkAction.stBase.stEnd.iSecond = 255;
            }
            else
            {
                tempLinkAction.stBase.stEnd.iYear = (short)dateTimePicker_LinkActionendTime.Value.Year;
                tempLinkAction.stBase.stEnd.iMonth = (byte)dateTimePicker_LinkActionendTime.Value.Month;
                tempLinkAction.stBase.stEnd.iDay = (byte)dateTimePicker_LinkActionendTime.Value.Day;
                tempLinkAction.stBase.stEnd.iHour = (byte)dateTimePicker_LinkActionendTime.Value.Hour;
                tempLinkAction.stBase.stEnd.iMinute = (byte)dateTimePicker_LinkActionendTime.Value.Minute;
            }
            tempLinkAction.iSourceCount = 1;
            GARNEMEX_Event_Source eventSource = new GARNEMEX_Event_Source();
            // Same source position ranges as in the add handler, split by m_iChannelCount and the
            // alert-in count.
            if (this.comboBox_Event_Source.SelectedIndex < m_iChannelCount)
            {
                eventSource.iSubDevIdx = this.comboBox_Event_Source.SelectedIndex;
                eventSource.iEventType = this.comboBox_Event_Type_Video.SelectedIndex + GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_VIDEO_LOST;
            }
            else if (this.comboBox_Event_Source.SelectedIndex >= m_iChannelCount &&
                this.comboBox_Event_Source.SelectedIndex < (m_iChannelCount + m_currentPu.alertIn.DeviceCount))
            {
                eventSource.iSubDevIdx = this.comboBox_Event_Source.SelectedIndex - m_iChannelCount;
                if (this.comboBox_Event_Type_Alert.SelectedIndex == COMBOBOX_INDEX_ALERTIN)
                {
                    eventSource.iEventType = GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_IN;
                }
                else if (this.comboBox_Event_Type_Alert.SelectedIndex == COMBOBOX_INDEX_LOWTEMPERATURE || this.comboBox_Event_Type_Alert.SelectedIndex == COMBOBOX_INDEX_HIGHTEMPERATURE)
                {
                    eventSource.iEventType = this.comboBox_Event_Type_Alert.SelectedIndex - PuConf_LinkAction.COMBOBOX_INDEX_LOWTEMPERATURE + GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_TEMPERATURE;
                }
                else
                {
                    eventSource.iEventType = this.comboBox_Event_Type_Alert.SelectedIndex - PuConf_LinkAction.COMBOBOX_INDEX_LOWVOLTAGE + GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_VOLTAGE;
                }
            }
            else
            {
                eventSource.iSubDevIdx = this.comboBox_Event_Source.SelectedIndex - m_iChannelCount - m_currentPu.alertIn.DeviceCount;
                eventSource.iEventType = this.comboBox_Event_Type_GPS.SelectedIndex + GARNEMEX_Event_Type.GARNEMEX_EVENT_TYPE_ALERT_LOW_VELOCITY;
            }
            // The source record is copied to unmanaged memory, and the rule holds only the
            // pointer.
            tempLinkAction.pSource = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Source)));
            Marshal.StructureToPtr(eventSource, tempLinkAction.pSource, false);

            tempLinkAction.iActionCount = 1;
            GARNEMEX_Event_Action eventAction = new GARNEMEX_Event_Action();
            eventAction.iCount = 1;
            // 根据 action 的 garnemex_event_action_type.h 头文件中的定义
            switch (this.comboBox_Event_Action.SelectedIndex)
            {
                case 1:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_FILE;
                    GARNEMEX_Event_Action_PURecord action_PR = new GARNEMEX_Event_Action_PURecord();
                    action_PR.iIndex = this.comboBox_PuRecord_iIndex.SelectedIndex;
                    action_PR.iPreRecord = (short)this.numericUpDown_iPreRecord.Value;
                    action_PR.iPostRecord = (short)this.numericUpDown_iPostRecord.Value;
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_PURecord)));
                    Marshal.StructureToPtr(action_PR, eventAction.pAction, false);
                    break;
                case 2:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_ALERTOUT;
                    GARNEMEX_Event_Action_AlertOut action_AO = new GARNEMEX_Event_Action_AlertOut();
                    action_AO.iIndex = this.comboBox_AlertOut_iIndex.SelectedIndex;
                    if (this.radioButton_On.Checked)
                    {
                        action_AO.bAction = GARNEMEX_Event_Action_AlertOut_Type.GARNEMEX_EVENT_ACTION_ALERTOUT_ON;
                    }
                    if (this.radioButton_Off.Checked)
                    {
                        action_AO.bAction = GARNEMEX_Event_Action_AlertOut_Type.GARNEMEX_EVENT_ACTION_ALERTOUT_OFF;
                    }
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_AlertOut)));
                    Marshal.StructureToPtr(action_AO, eventAction.pAction, false);
                    break;
                case 3:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_SNAPSHOT;
                    GARNEMEX_Event_Action_Snapshot action_SS = new GARNEMEX_Event_Action_Snapshot();
                    action_SS.iIndex = this.comboBox_Snapshot_iIndex.SelectedIndex;
                    action_SS.iDuration = (int)this.numericUpDown_iDuration.Value;
                    action_SS.bLocal = this.checkBox_bLocal.Checked ? 1 : 0;
                    action_SS.bUpload = this.checkBox_bUpload.Checked ? 1 : 0;
                    action_SS.szNRUID = this.textBox_Snapshot_szNRUID.Text;
                    action_SS.bEmail = this.checkBox_bEmail.Checked ? 1 : 0;
                    action_SS.stEmail.szReceiverAddr = this.textBox_Snapshot_szReceiverAddr.Text;
                    action_SS.stEmail.sCcAddr = this.textBox_Snapshot_sCcAddr.Text;
                    action_SS.stEmail.sBccAddr = this.textBox_Snapshot_sBccAddr.Text;
                    action_SS.stEmail.szTitle = this.textBox_Snapshot_szTitle.Text;
                    action_SS.bAttach = this.checkBox_bAttach.Checked ? 1 : 0;
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_Snapshot)));
                    Marshal.StructureToPtr(action_SS, eventAction.pAction, false);
                    break;
                case 4:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_PTZ;
                    GARNEMEX_Event_Action_PTZ action_PTZ = new GARNEMEX_Event_Action_PTZ();
                    action_PTZ.iIndex = this.comboBox_PTZ_iIndex.SelectedIndex;
                    action_PTZ.iCommand = this.comboBox_PTZ_iCommand.SelectedIndex;
                    action_PTZ.iParam = (int)this.numericUpDown_PTZ_iParam.Value;
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_PTZ)));
                    Marshal.StructureToPtr(action_PTZ, eventAction.pAction, false);
                    break;
                case 5:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_AUDIOOUT;
                    GARNEMEX_Event_Action_AudioOut action_AudioOut = new GARNEMEX_Event_Action_AudioOut();
                    action_AudioOut.iIndex = this.comboBox_AudioOut_iIndex.SelectedIndex;
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_AudioOut)));
                    Marshal.StructureToPtr(action_AudioOut, eventAction.pAction, false);
                    break;
                case 6:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_SMS;
                    GARNEMEX_Event_Action_SMS action_SMS = new GARNEMEX_Event_Action_SMS();
                    action_SMS.szCardNum = this.textBox_szCardNum.Text;
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_SMS)));
                    Marshal.StructureToPtr(action_SMS, eventAction.pAction, false);
                    break;
                case 7:
                    eventAction.iAction = GARNEMEX_Event_Action_Type.GARNEMEX_EVENT_ACTION_TYPE_GOTO_ONLINE;
                    GARNEMEX_Event_Action_Online action_Online = new GARNEMEX_Event_Action_Online();
                    action_Online.iOnlineTime = (int)this.numericUpDown_iOnlineTime.Value;
                    // Same mask building as in the add handler.
                    if (this.checkBox_Ethernet.Checked)
                    {
                        action_Online.iThrough = GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_ETHERNET;
                    }
                    if (this.checkBox_WIFI.Checked)
                    {
                        action_Online.iThrough += GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_WIFI;
                    }
                    if (this.checkBox_Radio.Checked)
                    {
                        action_Online.iThrough += GARNEMEX_LoginFlag_Type.GARNEMEX_LOGIN_FLAG_RADIO;
                    }
                    eventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_Online)));
                    Marshal.StructureToPtr(action_Online, eventAction.pAction, false);
                    break;
                default: break;
            }
            tempLinkAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action)));
            Marshal.StructureToPtr(eventAction, tempLinkAction.pAction, false);

            // Reads the weekly schedule editor into the preallocated arrays.
            this.puConf_TimeSlice_LinkAction.getTimeSlice(tempLinkAction.stWeek);
            // The whole rule is copied into one buffer for the SDK call. On failure, an error is
            // shown and this buffer is released.
            IntPtr pinBuf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction)));
            Marshal.StructureToPtr(tempLinkAction, pinBuf, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_EventSetPuLinkAction(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(this.m_currentPu.id), pinBuf)))
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("修改设备前端联动失败"), SHOW_MSG_TYPE.SMT_ERROR_INFO);
                Marshal.FreeHGlobal(pinBuf);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void button_LinkActionDel_Click(object sender, EventArgs e)
        {
            // Deletion needs only the rule name, taken from the selected row. The grid row itself
            // is removed later by onDelPuLinkAction.
            GARNEMEX_Event_LinkAction_Base la_base = new GARNEMEX_Event_LinkAction_Base();
            la_base.szName = (string)this.dataGridView_LinkActionList.SelectedRows[0].Cells[0].Value;
            // The base record is copied to unmanaged memory for the call; on failure, the buffer
            // is released after the error message.
            IntPtr pInBuf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction_Base)));
            Marshal.StructureToPtr(la_base, pInBuf, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_EventDelPuLinkAction(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(this.m_currentPu.id), pInBuf)))
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("删除设备前端联动失败"), SHOW_MSG_TYPE.SMT_ERROR_INFO);
                Marshal.FreeHGlobal(pInBuf);
            }
        }

        /// <summary>
        /// Shows the group box that belongs to the chosen action and resets that group's device
        /// combo, and for PTZ its command combo, to the first entry. Position 0 hides all seven.
        /// onGetPuLinkAction sets this combo before filling the fields, so this reset runs first
        /// and the stored values then overwrite it.
        /// </summary>
        private void comboBox_Event_Action_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.comboBox_Event_Action.SelectedIndex)
            {
                case 0: // action type
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 1:
                    this.groupBox_PuRecord.Visible = true;
                    if (this.comboBox_PuRecord_iIndex.Items.Count >= 1) this.comboBox_PuRecord_iIndex.SelectedIndex = 0;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 2:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = true;
                    if (this.comboBox_AlertOut_iIndex.Items.Count >= 1) this.comboBox_AlertOut_iIndex.SelectedIndex = 0;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 3:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = true;
                    if (this.comboBox_Snapshot_iIndex.Items.Count >= 1) this.comboBox_Snapshot_iIndex.SelectedIndex = 0;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 4:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = true;
                    if (this.comboBox_PTZ_iIndex.Items.Count >= 1) this.comboBox_PTZ_iIndex.SelectedIndex = 0;
                    if (this.comboBox_PTZ_iCommand.Items.Count >= 1) this.comboBox_PTZ_iCommand.SelectedIndex = 0;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 5:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = true;
                    if (this.comboBox_AudioOut_iIndex.Items.Count >= 1) this.comboBox_AudioOut_iIndex.SelectedIndex = 0;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = false;
                    break;
                case 6:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = true;
                    this.groupBox_Online.Visible = false;
                    break;
                case 7:
                    this.groupBox_PuRecord.Visible = false;
                    this.groupBox_AlartOut.Visible = false;
                    this.groupBox_Snapshot.Visible = false;
                    this.groupBox_PTZ.Visible = false;
                    this.groupBox_AudioOut.Visible = false;
                    this.groupBox_SMS.Visible = false;
                    this.groupBox_Online.Visible = true;
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Picks the event type combo for the source range and resets it to its first type. A
        /// position of -1, as after Items.Clear, fails both tests, because 0 &lt;= -1 is false and
        /// -1 &gt;= m_iChannelCount is false. It therefore falls into the GPS branch.
        /// </summary>
        private void comboBox_Event_Source_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox_Event_Source.SelectedIndex < m_iChannelCount && 0 <= this.comboBox_Event_Source.SelectedIndex)
            {
                this.comboBox_Event_Type_Video.SelectedIndex = 0;
                this.comboBox_Event_Type_Video.Visible = true;
                this.comboBox_Event_Type_Alert.Visible = false;
                this.comboBox_Event_Type_GPS.Visible = false;
            }
            else if (this.comboBox_Event_Source.SelectedIndex >= m_iChannelCount &&
                this.comboBox_Event_Source.SelectedIndex < (m_iChannelCount + m_currentPu.alertIn.DeviceCount))
            {
                this.comboBox_Event_Type_Alert.SelectedIndex = 0;
                this.comboBox_Event_Type_Video.Visible = false;
                this.comboBox_Event_Type_Alert.Visible = true;
                this.comboBox_Event_Type_GPS.Visible = false;
            }
            else
            {
                this.comboBox_Event_Type_GPS.SelectedIndex = 0;
                this.comboBox_Event_Type_Video.Visible = false;
                this.comboBox_Event_Type_Alert.Visible = false;
                this.comboBox_Event_Type_GPS.Visible = true;
            }
        }

        private void dateTimePicker_LinkActionbeginTime_ValueChanged(object sender, EventArgs e)
        {
            // Keeps checkBoxStartTime the opposite of the picker's own check box. Each handler
            // changes the other control only when the two are equal, so the echoed event after one
            // flip finds them different and stops.
            if(checkBoxStartTime.Checked == dateTimePicker_LinkActionbeginTime.Checked)
            {
                checkBoxStartTime.Checked = !dateTimePicker_LinkActionbeginTime.Checked;
            }
        }

        private void checkBoxStartTime_CheckedChanged(object sender, EventArgs e)
        {
            // Counterpart of the picker handler. Ticking run-immediately clears the picker's check
            // box, and unticking it checks the picker.
            if(checkBoxStartTime.Checked == dateTimePicker_LinkActionbeginTime.Checked)
            {
                dateTimePicker_LinkActionbeginTime.Checked = !checkBoxStartTime.Checked;
            }
        }

        private void dateTimePicker_LinkActionendTime_ValueChanged(object sender, EventArgs e)
        {
            // Same inverse coupling for the end time: a checked picker means a real end date, and
            // an unchecked picker means never-end.
            if(checkBoxEndTime.Checked == dateTimePicker_LinkActionendTime.Checked)
            {
                checkBoxEndTime.Checked = !dateTimePicker_LinkActionendTime.Checked;
            }
        }

        private void checkBoxEndTime_CheckedChanged(object sender, EventArgs e)
        {
            // Counterpart of the end-picker handler, with the same equality guard against endless
            // toggling.
            if (dateTimePicker_LinkActionendTime.Checked == checkBoxEndTime.Checked)
            {
                dateTimePicker_LinkActionendTime.Checked = !checkBoxEndTime.Checked;
            }

        }
        /// <summary>
        /// Entering the page rebuilds all fixed lists in the current language. Every selection they
        /// hold returns to its first entry, and the action group boxes are hidden again.
        /// </summary>
        private void tabPage_LinkAction_Enter(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Rebuilds the event type lists and the action list from localization keys, with Chinese
        /// defaults, then sets each to position 0. The item order here is what COMBOBOX_INDEX_* and
        /// the enum offset arithmetic in the add, modify and display code depend on.
        /// </summary>
        public void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);

            //视频事件类型
            string str_VIDEO_LOST = MultiLanguage.ConvertString("PuConf_LinkAction", "strVideoLoss", "视频丢失");
            string str_MOTION_DETECTION = MultiLanguage.ConvertString("PuConf_LinkAction", "strMotionDetection", "运动检测");
            string str_VIDEO_BLIND = MultiLanguage.ConvertString("PuConf_LinkAction", "strVideoBlock", "视频遮挡");
            // Video types are listed in the order lost, motion, blind, matching the offsets from
            // the video-lost value.
            this.comboBox_Event_Type_Video.Items.Clear();
            this.comboBox_Event_Type_Video.Items.AddRange(new object[]{
                str_VIDEO_LOST, 
                str_MOTION_DETECTION,
                str_VIDEO_BLIND});
            this.comboBox_Event_Type_Video.SelectedIndex = 0;

            // 报警
            string str_ALERT_IN = MultiLanguage.ConvertString("PuConf_LinkAction", "str_ALERT_IN", "报警输入"); 
            string str_ALERT_LOW_TEMPERATURE = MultiLanguage.ConvertString("PuConf_LinkAction", "str_ALERT_LOW_TEMPERATURE", "低温报警");
            string str_ALERT_HIGH_TEMPERATURE = MultiLanguage.ConvertString("PuConf_LinkAction", "str_ALERT_HIGH_TEMPERATURE", "高温报警");
            string str_ALERT_LOW_VOLTAGE = MultiLanguage.ConvertString("PuConf_LinkAction", "str_ALERT_LOW_VOLTAGE", "低压报警");
            string str_ALERT_HIGH_VOLTAGE = MultiLanguage.ConvertString("PuConf_LinkAction", "str_ALERT_HIGH_VOLTAGE", "高压报警");
            // Five alert types, in the positions given by the COMBOBOX_INDEX_* constants.
            this.comboBox_Event_Type_Alert.Items.Clear();
            this.comboBox_Event_Type_Alert.Items.AddRange(new object[]{
                str_ALERT_IN, 
                str_ALERT_LOW_TEMPERATURE,
                str_ALERT_HIGH_TEMPERATURE,
                str_ALERT_LOW_VOLTAGE,
                str_ALERT_HIGH_VOLTAGE});
            this.comboBox_Event_Type_Alert.SelectedIndex = 0;

            // 定位事件
            string str_ALERT_LOW_VELOCITY = MultiLanguage.ConvertString("PuConf_LinkAction", "str_ALERT_LOW_VELOCITY", "低速报警"); 
            string str_ALERT_HIGH_VELOCITY = MultiLanguage.ConvertString("PuConf_LinkAction", "str_ALERT_HIGH_VELOCITY", "超速报警");
            string str_ALERT_IN_AREA = MultiLanguage.ConvertString("PuConf_LinkAction", "str_ALERT_IN_AREA", "进入区域");
            string str_ALERT_OUT_AREA = MultiLanguage.ConvertString("PuConf_LinkAction", "str_ALERT_OUT_AREA", "离开区域");
            // GPS types in the order low velocity, high velocity, in area, out of area, matching
            // the offsets from the low-velocity value.
            this.comboBox_Event_Type_GPS.Items.Clear();
            this.comboBox_Event_Type_GPS.Items.AddRange(new object[]{str_ALERT_LOW_VELOCITY, str_ALERT_HIGH_VELOCITY, str_ALERT_IN_AREA, str_ALERT_OUT_AREA});
            this.comboBox_Event_Type_GPS.SelectedIndex = 0;

            //动作类型
            string str_Action_NULL = MultiLanguage.ConvertString("PuConf_LinkAction", "strNone", "无");
            string str_PU_RECORD = MultiLanguage.ConvertString("PuConf_LinkAction", "strPURecord", "PU录像");
            string str_ALERT_OUT = MultiLanguage.ConvertString("PuConf_LinkAction", "strAlarmOutput", "报警输出");
            string str_SNAPSHOT = MultiLanguage.ConvertString("PuConf_LinkAction", "strSnapshot", "抓拍");
            string str_PTZ = MultiLanguage.ConvertString("PuConf_LinkAction", "strMobilePTZ", "移动云台");
            string str_PLAY_ALERT = MultiLanguage.ConvertString("PuConf_LinkAction", "strPlayAlarm", "播放报警声音");
            string str_SMS = MultiLanguage.ConvertString("PuConf_LinkAction", "strSendSMS", "发送短信");
            string str_GOTO_ONLINE = MultiLanguage.ConvertString("PuConf_LinkAction", "strOnLine", "上线");
            
            // The no-action entry goes first, so positions 1..7 line up with the switch cases in
            // the add, modify and display code. Setting position 0 afterwards raises
            // comboBox_Event_Action_SelectedIndexChanged, which hides all action group boxes.
            this.comboBox_Event_Action.Items.Clear();
            this.comboBox_Event_Action.Items.AddRange(new object[]{
                str_Action_NULL, 
                str_PU_RECORD,
                str_ALERT_OUT,
                str_SNAPSHOT,
                str_PTZ,
                str_PLAY_ALERT,
                str_SMS,
                str_GOTO_ONLINE});
            this.comboBox_Event_Action.SelectedIndex = 0;
            
            // Applies the language's font after the texts have been replaced.
            MultiLanguage.ChangeFont(this);
        }    
    }//end class
}
