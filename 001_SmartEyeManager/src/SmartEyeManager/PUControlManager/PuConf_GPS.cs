/*
 * Backs a WinForms configuration panel for one GPS channel of a device, with tabs for GPS
 * settings, live position data, route and fence regions, and a global speed limit. The host first
 * calls setChannel, then feeds results into the on* callbacks; each callback fills controls only
 * for the matching device and channel, so replies for other channels are dropped. User actions go
 * the other way: buttonConfig_Click and the region add/delete helpers copy a struct into unmanaged
 * memory and pass it to BVSDKAdapter together with m_globalParam's SDK handle and default session.
 * Three region lists are shared between the callbacks and the handlers, and the combo box chooses
 * which region types both grids show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SelraRix;
using static SelraRix.CuSession;
using static SelraRix.Event;

namespace SmartEyeManager.PUControlManager
{
    public class PuConf_GPS : UserControl
    {
        #region 控件 & 常数

        /// <summary>
        /// Index of the route-planning item in comboBox_RegionType; regions of type RegionTypeTrack
        /// are shown while it is selected.
        /// </summary>
        public const int REGION_TYPY_INDEX_ROUTE = 0;
        /// <summary>
        /// Index of the electronic-fence item; regions of type RegionTypeCircle or
        /// RegionTypePolygon are shown while it is selected.
        /// </summary>
        public const int REGION_TYPY_INDEX_FENCE = 1;

        private System.ComponentModel.IContainer components;
        private TabControl tabControl;
        private TabPage tabPage_GpsSetting;
        private TabPage tabPage_GpsInfo;
        private TextBox textBoxTime;
        private Label label5;
        private TextBox textBoxDate;
        private Label label4;
        private TextBox textBoxElevation;
        private Label label8;
        private TextBox textBoxLatitude;
        private Label label7;
        private TextBox textBoxLongitude;
        private Label label6;
        private Label label13;
        private Label label12;
        private TextBox textBoxStarCnt;
        private Label label11;
        private TextBox textBoxSpeed;
        private Label label10;
        private TextBox textBoxDirectionAngle;
        private Label label9;
        private TextBox textBoxAntennaStatus;
        private Label label14;
        private Label label70;
        private Label label16;
        private Panel panel1;
        private Label label1;
        private Button buttonConfig;
        private CheckBox checkBoxEnableGps;
        private Label label2;
        private Label label3;
        private NumericUpDown numericUpDownGpsTimeInterval;
        private Label label_Supported;
        private CheckBox checkBox_GPS;
        private CheckBox checkBox_GLONASS;
        private CheckBox checkBox_BDS;
        private CheckBox checkBox_GALILEO;
        private CheckBox checkBox_QZSS;
        private TextBox textBox_GpsName;
        private Label label_GpsName;
        private TabPage tabPage_Advanced;
        private ComboBox comboBox_RegionType;
        private Label label_RegionType;
        private DataGridView dataGridView_RegionType;
        private Button button_Del;
        private Button button_Add;
        private Label label_DeviceConf;
        private DataGridView dataGridView_DeviceConf;
        private DataGridViewTextBoxColumn Column_ID_pu;
        private DataGridViewTextBoxColumn Column_Name_pu;
        private DataGridViewTextBoxColumn Column_ID;
        private DataGridViewTextBoxColumn Column_Name;
        private TabPage tabPage_GpsSpeedLimit;
        private CheckBox checkBoxEnableSpeedLimit;
        private CheckBox checkBoxEnableStopDetection;
        private Label label15;
        private Label labelMaxSpeed;
        private Label label18;
        private Label labelMinSpeed;
        private Label label20;
        private Label label21;
        private Label label22;
        private Label label23;
        private TextBox textBoxMaxSpeed;
        private TextBox textBoxMinSpeed;
        private NumericUpDown numericUpDownSpeedDelay;
        private NumericUpDown numericUpDownAlarmInterval;
        private Label label24;
        private CheckBox checkBox_GPS_GPS;
        private CheckBox checkBox_GPS_BDS;
        private CheckBox checkBox_GPS_GLONASS;
        private CheckBox checkBox_GPS_GALILEO;
        private CheckBox checkBox_GPS_QZSS;
        private Label labelPositioningStatus;
        private TextBox textBoxLocateStatus;
        private ToolTip toolTip1;

        /// <summary>
        /// Provides the SDK handle, the default session and the message-box helper used by every
        /// SDK call and error report in this control.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Channel this panel shows; every incoming callback is compared against it, so setChannel
        /// must run before any callback arrives or the comparisons dereference null.
        /// </summary>
        private Channel m_currentChannel;

        /// <summary>
        /// Disposes the designer container (which owns toolTip1) only on an explicit dispose, then
        /// lets the base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Tabs are added in the order settings (0), info (1), advanced (2), speed
        /// limit (3), and buttonConfig_Click relies on index 3. The hidden Column_ID and
        /// Column_ID_pu columns hold each region's szID in cell 0, which every grid lookup reads.
        /// The three numeric boxes allow 0 to 65536. buttonConfig and the setting-tab check boxes
        /// start disabled until parameter data arrives, and ChangeLanguage replaces the combo box's
        /// preset items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_GpsSetting = new System.Windows.Forms.TabPage();
            this.textBox_GpsName = new System.Windows.Forms.TextBox();
            this.checkBox_QZSS = new System.Windows.Forms.CheckBox();
            this.checkBox_GALILEO = new System.Windows.Forms.CheckBox();
            this.checkBox_GLONASS = new System.Windows.Forms.CheckBox();
            this.checkBox_BDS = new System.Windows.Forms.CheckBox();
            this.checkBox_GPS = new System.Windows.Forms.CheckBox();
            this.numericUpDownGpsTimeInterval = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxEnableGps = new System.Windows.Forms.CheckBox();
            this.label_GpsName = new System.Windows.Forms.Label();
            this.label_Supported = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tabPage_GpsInfo = new System.Windows.Forms.TabPage();
            this.textBoxLocateStatus = new System.Windows.Forms.TextBox();
            this.checkBox_GPS_QZSS = new System.Windows.Forms.CheckBox();
            this.checkBox_GPS_GALILEO = new System.Windows.Forms.CheckBox();
            this.checkBox_GPS_GLONASS = new System.Windows.Forms.CheckBox();
            this.checkBox_GPS_BDS = new System.Windows.Forms.CheckBox();
            this.checkBox_GPS_GPS = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxTime = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.labelPositioningStatus = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.textBoxDate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxAntennaStatus = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxStarCnt = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxSpeed = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxDirectionAngle = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxElevation = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxLatitude = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxLongitude = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage_Advanced = new System.Windows.Forms.TabPage();
            this.button_Del = new System.Windows.Forms.Button();
            this.button_Add = new System.Windows.Forms.Button();
            this.dataGridView_DeviceConf = new System.Windows.Forms.DataGridView();
            this.Column_ID_pu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Name_pu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridView_RegionType = new System.Windows.Forms.DataGridView();
            this.Column_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comboBox_RegionType = new System.Windows.Forms.ComboBox();
            this.label_DeviceConf = new System.Windows.Forms.Label();
            this.label_RegionType = new System.Windows.Forms.Label();
            this.tabPage_GpsSpeedLimit = new System.Windows.Forms.TabPage();
            this.numericUpDownAlarmInterval = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSpeedDelay = new System.Windows.Forms.NumericUpDown();
            this.textBoxMinSpeed = new System.Windows.Forms.TextBox();
            this.textBoxMaxSpeed = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.labelMinSpeed = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.labelMaxSpeed = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.checkBoxEnableStopDetection = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableSpeedLimit = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl.SuspendLayout();
            this.tabPage_GpsSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGpsTimeInterval)).BeginInit();
            this.tabPage_GpsInfo.SuspendLayout();
            this.tabPage_Advanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DeviceConf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_RegionType)).BeginInit();
            this.tabPage_GpsSpeedLimit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeedDelay)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPage_GpsSetting);
            this.tabControl.Controls.Add(this.tabPage_GpsInfo);
            this.tabControl.Controls.Add(this.tabPage_Advanced);
            this.tabControl.Controls.Add(this.tabPage_GpsSpeedLimit);
            this.tabControl.Location = new System.Drawing.Point(0, 35);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(711, 316);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage_GpsSetting
            // 
            this.tabPage_GpsSetting.Controls.Add(this.textBox_GpsName);
            this.tabPage_GpsSetting.Controls.Add(this.checkBox_QZSS);
            this.tabPage_GpsSetting.Controls.Add(this.checkBox_GALILEO);
            this.tabPage_GpsSetting.Controls.Add(this.checkBox_GLONASS);
            this.tabPage_GpsSetting.Controls.Add(this.checkBox_BDS);
            this.tabPage_GpsSetting.Controls.Add(this.checkBox_GPS);
            this.tabPage_GpsSetting.Controls.Add(this.numericUpDownGpsTimeInterval);
            this.tabPage_GpsSetting.Controls.Add(this.label2);
            this.tabPage_GpsSetting.Controls.Add(this.checkBoxEnableGps);
            this.tabPage_GpsSetting.Controls.Add(this.label_GpsName);
            this.tabPage_GpsSetting.Controls.Add(this.label_Supported);
            this.tabPage_GpsSetting.Controls.Add(this.label16);
            this.tabPage_GpsSetting.Location = new System.Drawing.Point(4, 22);
            this.tabPage_GpsSetting.Name = "tabPage_GpsSetting";
            this.tabPage_GpsSetting.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_GpsSetting.Size = new System.Drawing.Size(703, 290);
            this.tabPage_GpsSetting.TabIndex = 0;
            this.tabPage_GpsSetting.Text = "GPS设置";
            this.tabPage_GpsSetting.UseVisualStyleBackColor = true;
            // 
            // textBox_GpsName
            // 
            this.textBox_GpsName.Enabled = false;
            this.textBox_GpsName.Location = new System.Drawing.Point(176, 21);
            this.textBox_GpsName.Name = "textBox_GpsName";
            this.textBox_GpsName.Size = new System.Drawing.Size(100, 21);
            this.textBox_GpsName.TabIndex = 48;
            // 
            // checkBox_QZSS
            // 
            this.checkBox_QZSS.AutoSize = true;
            this.checkBox_QZSS.Enabled = false;
            this.checkBox_QZSS.Location = new System.Drawing.Point(400, 212);
            this.checkBox_QZSS.Name = "checkBox_QZSS";
            this.checkBox_QZSS.Size = new System.Drawing.Size(84, 16);
            this.checkBox_QZSS.TabIndex = 47;
            this.checkBox_QZSS.Text = "日本准天顶";
            this.checkBox_QZSS.UseVisualStyleBackColor = true;
            // 
            // checkBox_GALILEO
            // 
            this.checkBox_GALILEO.AutoSize = true;
            this.checkBox_GALILEO.Enabled = false;
            this.checkBox_GALILEO.Location = new System.Drawing.Point(310, 212);
            this.checkBox_GALILEO.Name = "checkBox_GALILEO";
            this.checkBox_GALILEO.Size = new System.Drawing.Size(84, 16);
            this.checkBox_GALILEO.TabIndex = 47;
            this.checkBox_GALILEO.Text = "欧洲伽利略";
            this.checkBox_GALILEO.UseVisualStyleBackColor = true;
            // 
            // checkBox_GLONASS
            // 
            this.checkBox_GLONASS.AutoSize = true;
            this.checkBox_GLONASS.Enabled = false;
            this.checkBox_GLONASS.Location = new System.Drawing.Point(196, 212);
            this.checkBox_GLONASS.Name = "checkBox_GLONASS";
            this.checkBox_GLONASS.Size = new System.Drawing.Size(108, 16);
            this.checkBox_GLONASS.TabIndex = 47;
            this.checkBox_GLONASS.Text = "俄罗斯格洛纳斯";
            this.checkBox_GLONASS.UseVisualStyleBackColor = true;
            // 
            // checkBox_BDS
            // 
            this.checkBox_BDS.AutoSize = true;
            this.checkBox_BDS.Enabled = false;
            this.checkBox_BDS.Location = new System.Drawing.Point(118, 212);
            this.checkBox_BDS.Name = "checkBox_BDS";
            this.checkBox_BDS.Size = new System.Drawing.Size(72, 16);
            this.checkBox_BDS.TabIndex = 47;
            this.checkBox_BDS.Text = "中国北斗";
            this.checkBox_BDS.UseVisualStyleBackColor = true;
            // 
            // checkBox_GPS
            // 
            this.checkBox_GPS.AutoSize = true;
            this.checkBox_GPS.Enabled = false;
            this.checkBox_GPS.Location = new System.Drawing.Point(46, 212);
            this.checkBox_GPS.Name = "checkBox_GPS";
            this.checkBox_GPS.Size = new System.Drawing.Size(66, 16);
            this.checkBox_GPS.TabIndex = 47;
            this.checkBox_GPS.Text = "美国GPS";
            this.checkBox_GPS.UseVisualStyleBackColor = true;
            // 
            // numericUpDownGpsTimeInterval
            // 
            this.numericUpDownGpsTimeInterval.Location = new System.Drawing.Point(176, 85);
            this.numericUpDownGpsTimeInterval.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownGpsTimeInterval.Name = "numericUpDownGpsTimeInterval";
            this.numericUpDownGpsTimeInterval.Size = new System.Drawing.Size(100, 21);
            this.numericUpDownGpsTimeInterval.TabIndex = 46;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(287, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 45;
            this.label2.Text = "秒";
            // 
            // checkBoxEnableGps
            // 
            this.checkBoxEnableGps.AutoSize = true;
            this.checkBoxEnableGps.Enabled = false;
            this.checkBoxEnableGps.Location = new System.Drawing.Point(41, 57);
            this.checkBoxEnableGps.Name = "checkBoxEnableGps";
            this.checkBoxEnableGps.Size = new System.Drawing.Size(90, 16);
            this.checkBoxEnableGps.TabIndex = 43;
            this.checkBoxEnableGps.Text = "是否打开GPS";
            this.checkBoxEnableGps.UseVisualStyleBackColor = true;
            // 
            // label_GpsName
            // 
            this.label_GpsName.AutoSize = true;
            this.label_GpsName.Location = new System.Drawing.Point(39, 24);
            this.label_GpsName.Name = "label_GpsName";
            this.label_GpsName.Size = new System.Drawing.Size(59, 12);
            this.label_GpsName.TabIndex = 41;
            this.label_GpsName.Text = "GPS名称：";
            // 
            // label_Supported
            // 
            this.label_Supported.AutoSize = true;
            this.label_Supported.Location = new System.Drawing.Point(44, 176);
            this.label_Supported.Name = "label_Supported";
            this.label_Supported.Size = new System.Drawing.Size(101, 12);
            this.label_Supported.TabIndex = 41;
            this.label_Supported.Text = "支持的卫星信号：";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(39, 85);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(131, 18);
            this.label16.TabIndex = 41;
            this.label16.Text = "GPS信息采样时间间隔：";
            // 
            // tabPage_GpsInfo
            // 
            this.tabPage_GpsInfo.Controls.Add(this.textBoxLocateStatus);
            this.tabPage_GpsInfo.Controls.Add(this.checkBox_GPS_QZSS);
            this.tabPage_GpsInfo.Controls.Add(this.checkBox_GPS_GALILEO);
            this.tabPage_GpsInfo.Controls.Add(this.checkBox_GPS_GLONASS);
            this.tabPage_GpsInfo.Controls.Add(this.checkBox_GPS_BDS);
            this.tabPage_GpsInfo.Controls.Add(this.checkBox_GPS_GPS);
            this.tabPage_GpsInfo.Controls.Add(this.label24);
            this.tabPage_GpsInfo.Controls.Add(this.label3);
            this.tabPage_GpsInfo.Controls.Add(this.label14);
            this.tabPage_GpsInfo.Controls.Add(this.textBoxTime);
            this.tabPage_GpsInfo.Controls.Add(this.label5);
            this.tabPage_GpsInfo.Controls.Add(this.labelPositioningStatus);
            this.tabPage_GpsInfo.Controls.Add(this.label70);
            this.tabPage_GpsInfo.Controls.Add(this.textBoxDate);
            this.tabPage_GpsInfo.Controls.Add(this.label4);
            this.tabPage_GpsInfo.Controls.Add(this.label13);
            this.tabPage_GpsInfo.Controls.Add(this.textBoxAntennaStatus);
            this.tabPage_GpsInfo.Controls.Add(this.label12);
            this.tabPage_GpsInfo.Controls.Add(this.textBoxStarCnt);
            this.tabPage_GpsInfo.Controls.Add(this.label11);
            this.tabPage_GpsInfo.Controls.Add(this.textBoxSpeed);
            this.tabPage_GpsInfo.Controls.Add(this.label10);
            this.tabPage_GpsInfo.Controls.Add(this.textBoxDirectionAngle);
            this.tabPage_GpsInfo.Controls.Add(this.label9);
            this.tabPage_GpsInfo.Controls.Add(this.textBoxElevation);
            this.tabPage_GpsInfo.Controls.Add(this.label8);
            this.tabPage_GpsInfo.Controls.Add(this.textBoxLatitude);
            this.tabPage_GpsInfo.Controls.Add(this.label7);
            this.tabPage_GpsInfo.Controls.Add(this.textBoxLongitude);
            this.tabPage_GpsInfo.Controls.Add(this.label6);
            this.tabPage_GpsInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPage_GpsInfo.Name = "tabPage_GpsInfo";
            this.tabPage_GpsInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_GpsInfo.Size = new System.Drawing.Size(703, 290);
            this.tabPage_GpsInfo.TabIndex = 1;
            this.tabPage_GpsInfo.Text = "GPS信息";
            this.tabPage_GpsInfo.UseVisualStyleBackColor = true;
            // 
            // textBoxLocateStatus
            // 
            this.textBoxLocateStatus.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxLocateStatus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxLocateStatus.Location = new System.Drawing.Point(221, 17);
            this.textBoxLocateStatus.Name = "textBoxLocateStatus";
            this.textBoxLocateStatus.ReadOnly = true;
            this.textBoxLocateStatus.Size = new System.Drawing.Size(127, 21);
            this.textBoxLocateStatus.TabIndex = 47;
            // 
            // checkBox_GPS_QZSS
            // 
            this.checkBox_GPS_QZSS.AutoSize = true;
            this.checkBox_GPS_QZSS.Location = new System.Drawing.Point(581, 258);
            this.checkBox_GPS_QZSS.Name = "checkBox_GPS_QZSS";
            this.checkBox_GPS_QZSS.Size = new System.Drawing.Size(84, 16);
            this.checkBox_GPS_QZSS.TabIndex = 46;
            this.checkBox_GPS_QZSS.Text = "日本准天顶";
            this.checkBox_GPS_QZSS.UseVisualStyleBackColor = true;
            // 
            // checkBox_GPS_GALILEO
            // 
            this.checkBox_GPS_GALILEO.AutoSize = true;
            this.checkBox_GPS_GALILEO.Location = new System.Drawing.Point(469, 258);
            this.checkBox_GPS_GALILEO.Name = "checkBox_GPS_GALILEO";
            this.checkBox_GPS_GALILEO.Size = new System.Drawing.Size(84, 16);
            this.checkBox_GPS_GALILEO.TabIndex = 45;
            this.checkBox_GPS_GALILEO.Text = "欧洲伽利略";
            this.checkBox_GPS_GALILEO.UseVisualStyleBackColor = true;
            // 
            // checkBox_GPS_GLONASS
            // 
            this.checkBox_GPS_GLONASS.AutoSize = true;
            this.checkBox_GPS_GLONASS.Location = new System.Drawing.Point(344, 258);
            this.checkBox_GPS_GLONASS.Name = "checkBox_GPS_GLONASS";
            this.checkBox_GPS_GLONASS.Size = new System.Drawing.Size(96, 16);
            this.checkBox_GPS_GLONASS.TabIndex = 44;
            this.checkBox_GPS_GLONASS.Text = "俄罗斯洛纳斯";
            this.checkBox_GPS_GLONASS.UseVisualStyleBackColor = true;
            // 
            // checkBox_GPS_BDS
            // 
            this.checkBox_GPS_BDS.AutoSize = true;
            this.checkBox_GPS_BDS.Location = new System.Drawing.Point(242, 258);
            this.checkBox_GPS_BDS.Name = "checkBox_GPS_BDS";
            this.checkBox_GPS_BDS.Size = new System.Drawing.Size(72, 16);
            this.checkBox_GPS_BDS.TabIndex = 43;
            this.checkBox_GPS_BDS.Text = "中国北斗";
            this.checkBox_GPS_BDS.UseVisualStyleBackColor = true;
            // 
            // checkBox_GPS_GPS
            // 
            this.checkBox_GPS_GPS.AutoSize = true;
            this.checkBox_GPS_GPS.Location = new System.Drawing.Point(156, 258);
            this.checkBox_GPS_GPS.Name = "checkBox_GPS_GPS";
            this.checkBox_GPS_GPS.Size = new System.Drawing.Size(66, 16);
            this.checkBox_GPS_GPS.TabIndex = 42;
            this.checkBox_GPS_GPS.Text = "美国GPS";
            this.checkBox_GPS_GPS.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(154, 236);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(89, 12);
            this.label24.TabIndex = 41;
            this.label24.Text = "卫星信号来源：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(587, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 40;
            this.label3.Text = "Km/h";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new System.Drawing.Point(18, 107);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 16);
            this.label14.TabIndex = 39;
            this.label14.Text = "状态";
            // 
            // textBoxTime
            // 
            this.textBoxTime.Location = new System.Drawing.Point(454, 59);
            this.textBoxTime.Name = "textBoxTime";
            this.textBoxTime.ReadOnly = true;
            this.textBoxTime.Size = new System.Drawing.Size(127, 21);
            this.textBoxTime.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(407, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "时间：";
            // 
            // labelPositioningStatus
            // 
            this.labelPositioningStatus.AutoSize = true;
            this.labelPositioningStatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPositioningStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPositioningStatus.Location = new System.Drawing.Point(18, 22);
            this.labelPositioningStatus.Name = "labelPositioningStatus";
            this.labelPositioningStatus.Size = new System.Drawing.Size(76, 16);
            this.labelPositioningStatus.TabIndex = 37;
            this.labelPositioningStatus.Text = "定位状态";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label70.Location = new System.Drawing.Point(18, 62);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(42, 16);
            this.label70.TabIndex = 37;
            this.label70.Text = "时间";
            // 
            // textBoxDate
            // 
            this.textBoxDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxDate.Location = new System.Drawing.Point(221, 60);
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.ReadOnly = true;
            this.textBoxDate.Size = new System.Drawing.Size(127, 21);
            this.textBoxDate.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(176, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "日期：";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(143, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(74, 12);
            this.label13.TabIndex = 15;
            this.label13.Text = "定位状态：";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxAntennaStatus
            // 
            this.textBoxAntennaStatus.Location = new System.Drawing.Point(454, 17);
            this.textBoxAntennaStatus.Name = "textBoxAntennaStatus";
            this.textBoxAntennaStatus.ReadOnly = true;
            this.textBoxAntennaStatus.Size = new System.Drawing.Size(127, 21);
            this.textBoxAntennaStatus.TabIndex = 14;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(354, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(94, 21);
            this.label12.TabIndex = 13;
            this.label12.Text = "天线状态：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxStarCnt
            // 
            this.textBoxStarCnt.Location = new System.Drawing.Point(454, 137);
            this.textBoxStarCnt.Name = "textBoxStarCnt";
            this.textBoxStarCnt.ReadOnly = true;
            this.textBoxStarCnt.Size = new System.Drawing.Size(127, 21);
            this.textBoxStarCnt.TabIndex = 12;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(354, 140);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(94, 18);
            this.label11.TabIndex = 11;
            this.label11.Text = "定位星数：";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxSpeed
            // 
            this.textBoxSpeed.Location = new System.Drawing.Point(454, 107);
            this.textBoxSpeed.Name = "textBoxSpeed";
            this.textBoxSpeed.ReadOnly = true;
            this.textBoxSpeed.Size = new System.Drawing.Size(127, 21);
            this.textBoxSpeed.TabIndex = 10;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(407, 109);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 9;
            this.label10.Text = "速度：";
            // 
            // textBoxDirectionAngle
            // 
            this.textBoxDirectionAngle.Location = new System.Drawing.Point(221, 137);
            this.textBoxDirectionAngle.Name = "textBoxDirectionAngle";
            this.textBoxDirectionAngle.ReadOnly = true;
            this.textBoxDirectionAngle.Size = new System.Drawing.Size(127, 21);
            this.textBoxDirectionAngle.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(129, 137);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 21);
            this.label9.TabIndex = 7;
            this.label9.Text = "方向角：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxElevation
            // 
            this.textBoxElevation.Location = new System.Drawing.Point(221, 107);
            this.textBoxElevation.Name = "textBoxElevation";
            this.textBoxElevation.ReadOnly = true;
            this.textBoxElevation.Size = new System.Drawing.Size(127, 21);
            this.textBoxElevation.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(141, 107);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(76, 21);
            this.label8.TabIndex = 5;
            this.label8.Text = "海拔：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxLatitude
            // 
            this.textBoxLatitude.Location = new System.Drawing.Point(454, 173);
            this.textBoxLatitude.Name = "textBoxLatitude";
            this.textBoxLatitude.ReadOnly = true;
            this.textBoxLatitude.Size = new System.Drawing.Size(127, 21);
            this.textBoxLatitude.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(409, 176);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 3;
            this.label7.Text = "纬度：";
            // 
            // textBoxLongitude
            // 
            this.textBoxLongitude.Location = new System.Drawing.Point(221, 173);
            this.textBoxLongitude.Name = "textBoxLongitude";
            this.textBoxLongitude.ReadOnly = true;
            this.textBoxLongitude.Size = new System.Drawing.Size(127, 21);
            this.textBoxLongitude.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(141, 173);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 17);
            this.label6.TabIndex = 1;
            this.label6.Text = "经度：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage_Advanced
            // 
            this.tabPage_Advanced.Controls.Add(this.button_Del);
            this.tabPage_Advanced.Controls.Add(this.button_Add);
            this.tabPage_Advanced.Controls.Add(this.dataGridView_DeviceConf);
            this.tabPage_Advanced.Controls.Add(this.dataGridView_RegionType);
            this.tabPage_Advanced.Controls.Add(this.comboBox_RegionType);
            this.tabPage_Advanced.Controls.Add(this.label_DeviceConf);
            this.tabPage_Advanced.Controls.Add(this.label_RegionType);
            this.tabPage_Advanced.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Advanced.Name = "tabPage_Advanced";
            this.tabPage_Advanced.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Advanced.Size = new System.Drawing.Size(703, 290);
            this.tabPage_Advanced.TabIndex = 2;
            this.tabPage_Advanced.Text = "高级设置";
            this.tabPage_Advanced.UseVisualStyleBackColor = true;
            // 
            // button_Del
            // 
            this.button_Del.Location = new System.Drawing.Point(510, 149);
            this.button_Del.Name = "button_Del";
            this.button_Del.Size = new System.Drawing.Size(75, 23);
            this.button_Del.TabIndex = 40;
            this.button_Del.Text = "删除";
            this.button_Del.UseVisualStyleBackColor = true;
            this.button_Del.Click += new System.EventHandler(this.button_Del_Click);
            // 
            // button_Add
            // 
            this.button_Add.Location = new System.Drawing.Point(233, 149);
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(75, 23);
            this.button_Add.TabIndex = 40;
            this.button_Add.Text = "添加>>";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // dataGridView_DeviceConf
            // 
            this.dataGridView_DeviceConf.AllowUserToAddRows = false;
            this.dataGridView_DeviceConf.AllowUserToDeleteRows = false;
            this.dataGridView_DeviceConf.AllowUserToResizeColumns = false;
            this.dataGridView_DeviceConf.AllowUserToResizeRows = false;
            this.dataGridView_DeviceConf.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView_DeviceConf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_DeviceConf.ColumnHeadersVisible = false;
            this.dataGridView_DeviceConf.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_ID_pu,
            this.Column_Name_pu});
            this.dataGridView_DeviceConf.Location = new System.Drawing.Point(314, 60);
            this.dataGridView_DeviceConf.MultiSelect = false;
            this.dataGridView_DeviceConf.Name = "dataGridView_DeviceConf";
            this.dataGridView_DeviceConf.ReadOnly = true;
            this.dataGridView_DeviceConf.RowHeadersWidth = 20;
            this.dataGridView_DeviceConf.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_DeviceConf.RowTemplate.Height = 23;
            this.dataGridView_DeviceConf.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_DeviceConf.Size = new System.Drawing.Size(190, 193);
            this.dataGridView_DeviceConf.TabIndex = 39;
            // 
            // Column_ID_pu
            // 
            this.Column_ID_pu.HeaderText = "区域ID";
            this.Column_ID_pu.Name = "Column_ID_pu";
            this.Column_ID_pu.ReadOnly = true;
            this.Column_ID_pu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_ID_pu.Visible = false;
            // 
            // Column_Name_pu
            // 
            this.Column_Name_pu.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Name_pu.HeaderText = "区域名称";
            this.Column_Name_pu.Name = "Column_Name_pu";
            this.Column_Name_pu.ReadOnly = true;
            // 
            // dataGridView_RegionType
            // 
            this.dataGridView_RegionType.AllowUserToAddRows = false;
            this.dataGridView_RegionType.AllowUserToDeleteRows = false;
            this.dataGridView_RegionType.AllowUserToResizeColumns = false;
            this.dataGridView_RegionType.AllowUserToResizeRows = false;
            this.dataGridView_RegionType.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView_RegionType.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_RegionType.ColumnHeadersVisible = false;
            this.dataGridView_RegionType.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_ID,
            this.Column_Name});
            this.dataGridView_RegionType.Location = new System.Drawing.Point(37, 60);
            this.dataGridView_RegionType.MultiSelect = false;
            this.dataGridView_RegionType.Name = "dataGridView_RegionType";
            this.dataGridView_RegionType.ReadOnly = true;
            this.dataGridView_RegionType.RowHeadersWidth = 20;
            this.dataGridView_RegionType.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_RegionType.RowTemplate.Height = 23;
            this.dataGridView_RegionType.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_RegionType.Size = new System.Drawing.Size(190, 193);
            this.dataGridView_RegionType.TabIndex = 39;
            this.dataGridView_RegionType.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_RegionType_CellMouseClick);
            // 
            // Column_ID
            // 
            this.Column_ID.HeaderText = "区域ID";
            this.Column_ID.MaxInputLength = 31;
            this.Column_ID.Name = "Column_ID";
            this.Column_ID.ReadOnly = true;
            this.Column_ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_ID.Visible = false;
            // 
            // Column_Name
            // 
            this.Column_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Name.HeaderText = "区域名称";
            this.Column_Name.Name = "Column_Name";
            this.Column_Name.ReadOnly = true;
            // 
            // comboBox_RegionType
            // 
            this.comboBox_RegionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RegionType.FormattingEnabled = true;
            this.comboBox_RegionType.Items.AddRange(new object[] {
            "路线规划",
            "电子围栏"});
            this.comboBox_RegionType.Location = new System.Drawing.Point(106, 23);
            this.comboBox_RegionType.Name = "comboBox_RegionType";
            this.comboBox_RegionType.Size = new System.Drawing.Size(121, 20);
            this.comboBox_RegionType.TabIndex = 7;
            this.comboBox_RegionType.SelectedIndexChanged += new System.EventHandler(this.comboBox_RegionType_SelectedIndexChanged);
            // 
            // label_DeviceConf
            // 
            this.label_DeviceConf.AutoSize = true;
            this.label_DeviceConf.Location = new System.Drawing.Point(312, 26);
            this.label_DeviceConf.Name = "label_DeviceConf";
            this.label_DeviceConf.Size = new System.Drawing.Size(65, 12);
            this.label_DeviceConf.TabIndex = 6;
            this.label_DeviceConf.Text = "设备配置：";
            // 
            // label_RegionType
            // 
            this.label_RegionType.AutoSize = true;
            this.label_RegionType.Location = new System.Drawing.Point(35, 26);
            this.label_RegionType.Name = "label_RegionType";
            this.label_RegionType.Size = new System.Drawing.Size(65, 12);
            this.label_RegionType.TabIndex = 6;
            this.label_RegionType.Text = "配置类型：";
            // 
            // tabPage_GpsSpeedLimit
            // 
            this.tabPage_GpsSpeedLimit.Controls.Add(this.numericUpDownAlarmInterval);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.numericUpDownSpeedDelay);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.textBoxMinSpeed);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.textBoxMaxSpeed);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.label23);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.label22);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.label21);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.label20);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.labelMinSpeed);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.label18);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.labelMaxSpeed);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.label15);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.checkBoxEnableStopDetection);
            this.tabPage_GpsSpeedLimit.Controls.Add(this.checkBoxEnableSpeedLimit);
            this.tabPage_GpsSpeedLimit.Location = new System.Drawing.Point(4, 22);
            this.tabPage_GpsSpeedLimit.Name = "tabPage_GpsSpeedLimit";
            this.tabPage_GpsSpeedLimit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_GpsSpeedLimit.Size = new System.Drawing.Size(703, 290);
            this.tabPage_GpsSpeedLimit.TabIndex = 3;
            this.tabPage_GpsSpeedLimit.Text = "全局限速";
            this.tabPage_GpsSpeedLimit.UseVisualStyleBackColor = true;
            // 
            // numericUpDownAlarmInterval
            // 
            this.numericUpDownAlarmInterval.Location = new System.Drawing.Point(157, 242);
            this.numericUpDownAlarmInterval.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownAlarmInterval.Name = "numericUpDownAlarmInterval";
            this.numericUpDownAlarmInterval.Size = new System.Drawing.Size(92, 21);
            this.numericUpDownAlarmInterval.TabIndex = 48;
            // 
            // numericUpDownSpeedDelay
            // 
            this.numericUpDownSpeedDelay.Location = new System.Drawing.Point(158, 196);
            this.numericUpDownSpeedDelay.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownSpeedDelay.Name = "numericUpDownSpeedDelay";
            this.numericUpDownSpeedDelay.Size = new System.Drawing.Size(91, 21);
            this.numericUpDownSpeedDelay.TabIndex = 47;
            // 
            // textBoxMinSpeed
            // 
            this.textBoxMinSpeed.Location = new System.Drawing.Point(157, 115);
            this.textBoxMinSpeed.Name = "textBoxMinSpeed";
            this.textBoxMinSpeed.Size = new System.Drawing.Size(92, 21);
            this.textBoxMinSpeed.TabIndex = 11;
            // 
            // textBoxMaxSpeed
            // 
            this.textBoxMaxSpeed.Location = new System.Drawing.Point(157, 154);
            this.textBoxMaxSpeed.Name = "textBoxMaxSpeed";
            this.textBoxMaxSpeed.Size = new System.Drawing.Size(92, 21);
            this.textBoxMaxSpeed.TabIndex = 10;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(255, 247);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(17, 12);
            this.label23.TabIndex = 9;
            this.label23.Text = "秒";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(6, 242);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(138, 21);
            this.label22.TabIndex = 8;
            this.label22.Text = "超速报警间隔：";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(254, 203);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(17, 12);
            this.label21.TabIndex = 7;
            this.label21.Text = "秒";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(6, 196);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(138, 21);
            this.label20.TabIndex = 6;
            this.label20.Text = "速度持续时间：";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMinSpeed
            // 
            this.labelMinSpeed.AutoSize = true;
            this.labelMinSpeed.Location = new System.Drawing.Point(255, 118);
            this.labelMinSpeed.Name = "labelMinSpeed";
            this.labelMinSpeed.Size = new System.Drawing.Size(29, 12);
            this.labelMinSpeed.TabIndex = 5;
            this.labelMinSpeed.Text = "km/h";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(6, 118);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(138, 18);
            this.label18.TabIndex = 4;
            this.label18.Text = "全局最低限速：";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMaxSpeed
            // 
            this.labelMaxSpeed.AutoSize = true;
            this.labelMaxSpeed.Location = new System.Drawing.Point(255, 157);
            this.labelMaxSpeed.Name = "labelMaxSpeed";
            this.labelMaxSpeed.Size = new System.Drawing.Size(29, 12);
            this.labelMaxSpeed.TabIndex = 3;
            this.labelMaxSpeed.Text = "km/h";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(6, 154);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(138, 21);
            this.label15.TabIndex = 2;
            this.label15.Text = "全局最高限速：";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxEnableStopDetection
            // 
            this.checkBoxEnableStopDetection.AutoSize = true;
            this.checkBoxEnableStopDetection.Location = new System.Drawing.Point(58, 72);
            this.checkBoxEnableStopDetection.Name = "checkBoxEnableStopDetection";
            this.checkBoxEnableStopDetection.Size = new System.Drawing.Size(144, 16);
            this.checkBoxEnableStopDetection.TabIndex = 1;
            this.checkBoxEnableStopDetection.Text = "是否启用车辆启停检测";
            this.checkBoxEnableStopDetection.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSpeedLimit
            // 
            this.checkBoxEnableSpeedLimit.AutoSize = true;
            this.checkBoxEnableSpeedLimit.Location = new System.Drawing.Point(58, 28);
            this.checkBoxEnableSpeedLimit.Name = "checkBoxEnableSpeedLimit";
            this.checkBoxEnableSpeedLimit.Size = new System.Drawing.Size(120, 16);
            this.checkBoxEnableSpeedLimit.TabIndex = 0;
            this.checkBoxEnableSpeedLimit.Text = "是否启用全局限速";
            this.checkBoxEnableSpeedLimit.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.buttonConfig);
            this.panel1.Location = new System.Drawing.Point(0, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(708, 29);
            this.panel1.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "GPS配置中心";
            // 
            // buttonConfig
            // 
            this.buttonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfig.Enabled = false;
            this.buttonConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonConfig.Location = new System.Drawing.Point(629, 3);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new System.Drawing.Size(75, 23);
            this.buttonConfig.TabIndex = 1;
            this.buttonConfig.Text = "应用";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // PuConf_GPS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl);
            this.Name = "PuConf_GPS";
            this.Size = new System.Drawing.Size(711, 354);
            this.Load += new System.EventHandler(this.PuConf_GPS_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPage_GpsSetting.ResumeLayout(false);
            this.tabPage_GpsSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGpsTimeInterval)).EndInit();
            this.tabPage_GpsInfo.ResumeLayout(false);
            this.tabPage_GpsInfo.PerformLayout();
            this.tabPage_Advanced.ResumeLayout(false);
            this.tabPage_Advanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DeviceConf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_RegionType)).EndInit();
            this.tabPage_GpsSpeedLimit.ResumeLayout(false);
            this.tabPage_GpsSpeedLimit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeedDelay)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Regions known to the platform, accumulated by onGetRegionList and filtered into
        /// dataGridView_RegionType by region type.
        /// </summary>
        private List<GARNEMEX_Region_Base> m_regionBases = new List<GARNEMEX_Region_Base>();
        /// <summary>
        /// Cached full region details, at most one per szID, filled by onGetRegion;
        /// button_Add_Click can only push a region whose details are already here.
        /// </summary>
        private List<GARNEMEX_Region_Info> m_regionInfos = new List<GARNEMEX_Region_Info>();
        /// <summary>
        /// Regions already assigned to the device, shown filtered in dataGridView_DeviceConf and
        /// kept in step by the onAdd/onSet/onDelPuRegion callbacks.
        /// </summary>
        private List<GARNEMEX_Region_Base> m_puRegionBases = new List<GARNEMEX_Region_Base>();

        public PuConf_GPS(ManagerGlobalParam global)
        {
            // Stored before InitializeComponent because handlers raised during setup, such as the
            // combo box change below, may read it.
            m_globalParam = global;

            InitializeComponent();
            
            // Selecting index 0 raises comboBox_RegionType_SelectedIndexChanged; the region lists
            // are still empty at this point, so the grids stay empty.
            this.comboBox_RegionType.SelectedIndex = 0;

            // The speed-limit controls stay disabled until onGetGpsSpeedLimit delivers values from
            // the device.
            this.checkBoxEnableSpeedLimit.Enabled = false;
            this.checkBoxEnableStopDetection.Enabled = false;
            this.textBoxMaxSpeed.Enabled = false;
            this.textBoxMinSpeed.Enabled = false;
            this.numericUpDownSpeedDelay.Enabled = false;
            this.numericUpDownAlarmInterval.Enabled = false;
        }

	    public void setChannel(Channel channel)
        {
            // Only stores the reference; no data is requested here, and the filters in the
            // callbacks read it from then on.
            m_currentChannel = channel;
		}

        /// <summary>
        /// Resets the info tab to a "no fix" state: the coordinate fields and their labels are
        /// hidden, the numeric readouts show 0, the status turns red and every satellite-source
        /// indicator is cleared.
        /// </summary>
        private void NotPositioned()
        {
            this.textBoxDate.Text = "";
            this.textBoxTime.Text = "";
            this.label7.Visible = false;
            this.textBoxLatitude.Visible = false;
            this.label6.Visible = false;
            this.textBoxLongitude.Visible = false;
            this.textBoxElevation.Text = "0";
            this.textBoxDirectionAngle.Text = "0";
            this.textBoxSpeed.Text = "0";
            this.textBoxStarCnt.Text = "0";
            this.textBoxAntennaStatus.Text = "";

            // The English fallback is used when MultiLanguage has no entry for the key.
            this.textBoxLocateStatus.Text = MultiLanguage.ConvertString("PuConf_GPS","Without.Locatied", "Not Positioned");
            this.textBoxLocateStatus.ForeColor = System.Drawing.Color.Red;

            this.checkBox_GPS_GPS.Checked = false;
            this.checkBox_GPS_BDS.Checked = false;
            this.checkBox_GPS_GLONASS.Checked = false;
            this.checkBox_GPS_GALILEO.Checked = false;
            this.checkBox_GPS_QZSS.Checked = false;

        }

        /// <summary>
        /// Displays one live GPS sample. State 0 clears the tab through NotPositioned, state 1
        /// fills every field, and any other state changes nothing except disabling the indicator
        /// boxes at the end.
        /// </summary>
        public void onGetGpsData(Channel channel, GARNEMEX_PUCFG_GPSData gps)
		{
            // The device id is compared case-insensitively under the current culture and the
            // channel number must also match; samples for any other channel are ignored.
            if (!m_currentChannel.parent.id.Equals(channel.parent.id, StringComparison.CurrentCultureIgnoreCase)
                 || m_currentChannel.channelNo != channel.channelNo)
                return;

            // A sample for the current channel re-enables the whole panel if it had been disabled.
            if (!this.Enabled)
                this.Enabled = true;

			if(gps.bOrientationState == 0)
			{
                NotPositioned();

			} else if(1 == gps.bOrientationState) {
                // The DateTime constructor throws on out-of-range parts such as month 0, and the
                // catch then leaves date and time blank instead of stopping the update.
                try
                {
                    DateTime localTime = new DateTime(gps.stTime.iYear, gps.stTime.iMonth, gps.stTime.iDay, gps.stTime.iHour, gps.stTime.iMinute,gps.stTime.iSecond); 
                    // The device fields are treated as UTC and shifted to the machine's local
                    // zone; for example 02:00 UTC is shown as 10:00 on a UTC+8 machine.
                    DateTime beijingTime = TimeZoneInfo.ConvertTimeFromUtc(localTime, TimeZoneInfo.Local);
                    this.textBoxDate.Text = beijingTime.Date.ToLongDateString();
                    this.textBoxTime.Text = beijingTime.TimeOfDay.ToString();
				}
                catch
                {
                    this.textBoxDate.Text = "";
                    this.textBoxTime.Text = "";
				}

                this.label7.Visible = true;
                this.textBoxLatitude.Visible = true;
                this.label6.Visible = true;
                this.textBoxLongitude.Visible = true;

                // Dividing by 10e6 (ten million) turns the raw integers into degrees; for example
                // 312345678 becomes 31.2345678.
                this.textBoxLatitude.Text = ((double)gps.iLatitude / 10e6).ToString();
                this.textBoxLongitude.Text = ((double)gps.iLongitude / 10e6).ToString();
                // Height is divided by 100 and angle by 1000; for example 12345 is shown as 123.45
                // and 90000 as 90.
                this.textBoxElevation.Text = ((double)gps.iHeight / 100).ToString();
                this.textBoxDirectionAngle.Text = ((double)gps.iAngle / 1000).ToString();

                // The raw speed is divided by 1000 and rounded to two decimals next to the Km/h
                // label; for example 60537 becomes 60.54.
                double speed = (double)gps.iSpeed / 1000;
                double tmp = Math.Round(speed, 2);
                this.textBoxSpeed.Text = tmp.ToString();
                this.textBoxStarCnt.Text = gps.iStarCount.ToString();
                this.textBoxAntennaStatus.Text = (gps.bAntennaState == 1) ? "Good" : "Bad";
                // The English keys are passed through MultiLanguage on the next lines, and each
                // key is its own fallback when no translation exists.
                this.textBoxLocateStatus.Text = (gps.bOrientationState == 1) ? "Locatied" : "Without.Locatied";

                this.textBoxAntennaStatus.Text = MultiLanguage.ConvertString("PUConf_GPS", this.textBoxAntennaStatus.Text, this.textBoxAntennaStatus.Text);
                this.textBoxLocateStatus.Text = MultiLanguage.ConvertString("PuConf_GPS", this.textBoxLocateStatus.Text, this.textBoxLocateStatus.Text);

                this.textBoxLocateStatus.ForeColor = System.Drawing.Color.Green;

                // iSatelliteSignal is a bit mask: bit 0 GPS, 1 BDS, 2 GLONASS, 3 GALILEO, 4 QZSS.
                // For example 5 (binary 00101) ticks GPS and GLONASS.
                this.checkBox_GPS_GPS.Checked = ((gps.iSatelliteSignal & (1 << 0)) != 0);
                this.checkBox_GPS_BDS.Checked = ((gps.iSatelliteSignal & (1 << 1)) != 0);
                this.checkBox_GPS_GLONASS.Checked = ((gps.iSatelliteSignal & (1 << 2)) != 0);
                this.checkBox_GPS_GALILEO.Checked = ((gps.iSatelliteSignal & (1 << 3)) != 0);
                this.checkBox_GPS_QZSS.Checked = ((gps.iSatelliteSignal & (1 << 4)) != 0);

			}
            // The indicator boxes are disabled after every sample so they only show the device's
            // state and cannot be toggled by the user.
            this.checkBox_GPS_GPS.Enabled = false;
            this.checkBox_GPS_BDS.Enabled = false;
            this.checkBox_GPS_GLONASS.Enabled = false;
            this.checkBox_GPS_GALILEO.Enabled = false;
            this.checkBox_GPS_QZSS.Enabled = false;
		}

        /// <summary>
        /// Loads the device's GPS parameters into the settings tab and enables its inputs; filtered
        /// to the current channel like onGetGpsData.
        /// </summary>
        public void onGetGpsParam(Channel channel, GARNEMEX_PUCFG_GPSParam param)
		{
            if (!m_currentChannel.parent.id.Equals(channel.parent.id, StringComparison.CurrentCultureIgnoreCase)
                 || m_currentChannel.channelNo != channel.channelNo)
                return;

            if (!this.Enabled)
                this.Enabled = true;

            if(!this.checkBoxEnableGps.Enabled)
                this.checkBoxEnableGps.Enabled = true;

            if(!this.numericUpDownGpsTimeInterval.Enabled)
                this.numericUpDownGpsTimeInterval.Enabled = true;
            
            // Apply is enabled only on the settings and speed-limit tabs, the same rule
            // tabControl_SelectedIndexChanged applies when the user switches tabs.
            if (!buttonConfig.Enabled && tabControl.SelectedTab != tabPage_GpsInfo && tabControl.SelectedTab != tabPage_Advanced)
                this.buttonConfig.Enabled = true;

            this.textBox_GpsName.Text = param.szName;
            this.checkBoxEnableGps.Checked = (param.bEnable == 1);
            // NumericUpDown.Value throws if the value is outside 0 to 65536, the range set in
            // InitializeComponent.
            this.numericUpDownGpsTimeInterval.Value = param.iReportInterval;

            // A negative distance shows an error and returns; name, enable flag and interval have
            // already been shown, but the satellite boxes keep their previous state.
            if(param.iReportDistance < 0)
            {
                string text = MultiLanguage.ConvertString("SHOW_BOX_MSG", "GPS_REPORT_DISTANCE_ERROR", "GPS采样距离间隔值错误");
                CuToInterface.showWinMsgBox(text, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            // The supported mask decides which boxes are enabled and the setup mask which are
            // ticked, with the same bit order as iSatelliteSignal. buttonConfig_Click later reads
            // both states back to rebuild the masks.
            this.checkBox_GPS.Enabled = ((param.iSupportSatelliteSignal & (1 << 0)) != 0);
            this.checkBox_BDS.Enabled = ((param.iSupportSatelliteSignal & (1 << 1)) != 0);
            this.checkBox_GLONASS.Enabled =  ((param.iSupportSatelliteSignal & (1 << 2)) != 0);
            this.checkBox_GALILEO.Enabled = ((param.iSupportSatelliteSignal & (1 << 3)) != 0);
            this.checkBox_QZSS.Enabled = ((param.iSupportSatelliteSignal & (1 << 4)) != 0);

            this.checkBox_GPS.Checked = ((param.iSetupSatelliteSignal & (1 << 0)) != 0);
            this.checkBox_BDS.Checked = ((param.iSetupSatelliteSignal & (1 << 1)) != 0);
            this.checkBox_GLONASS.Checked = ((param.iSetupSatelliteSignal & (1 << 2)) != 0);
            this.checkBox_GALILEO.Checked = ((param.iSetupSatelliteSignal & (1 << 3)) != 0);
            this.checkBox_QZSS.Checked = ((param.iSetupSatelliteSignal & (1 << 4)) != 0);
		}

        /// <summary>
        /// Loads the global speed-limit settings and enables the speed-limit inputs that the
        /// constructor disabled.
        /// </summary>
        public void onGetGpsSpeedLimit(Channel channel, GARNEMEX_PUCFG_GPSSpeedLimit gpsSpeedLimit)
		{
            if (!m_currentChannel.parent.id.Equals(channel.parent.id, StringComparison.CurrentCultureIgnoreCase)
                 || m_currentChannel.channelNo != channel.channelNo)
                return;

            if(!this.checkBoxEnableSpeedLimit.Enabled)
                this.checkBoxEnableSpeedLimit.Enabled = true;

            if(!this.checkBoxEnableStopDetection.Enabled)
                this.checkBoxEnableStopDetection.Enabled = true;

            if (!this.textBoxMaxSpeed.Enabled)
                this.textBoxMaxSpeed.Enabled = true;

            if (!this.textBoxMinSpeed.Enabled)
                this.textBoxMinSpeed.Enabled = true;

            if (!this.numericUpDownSpeedDelay.Enabled)
                this.numericUpDownSpeedDelay.Enabled = true;

            if (!this.numericUpDownAlarmInterval.Enabled)
                this.numericUpDownAlarmInterval.Enabled = true;
            

            // Only the value 0x01 counts as enabled; any other byte clears the box.
            if (0x01 == gpsSpeedLimit.bEnable)
            {
                this.checkBoxEnableSpeedLimit.Checked = true;
            }
            else
            {
                this.checkBoxEnableSpeedLimit.Checked = false;
            }

            if(0x01 == gpsSpeedLimit.bStopDetection)
            {
                this.checkBoxEnableStopDetection.Checked = true;
            }
            else
            {
                this.checkBoxEnableStopDetection.Checked = false;
            }

            // The raw value times 3.6 divided by 1000 is shown next to the km/h label, rounded to
            // three decimals; for example 27778 gives 100.0008, shown as 100.001.
            double maxSpeed = gpsSpeedLimit.iMaxSpeed * 3.6 / 1000;
            maxSpeed = Math.Round(maxSpeed, 3);
            double minSpeed = gpsSpeedLimit.iMinSpeed * 3.6 / 1000;
            minSpeed = Math.Round(minSpeed, 3);
            // Integer division drops the remainder, so 2500 shows as 2 seconds; the results must
            // fit the 0 to 65536 range of the numeric boxes or Value throws.
            int speedDelay = gpsSpeedLimit.iSpeedDelay / 1000;
            int alarmInterval = gpsSpeedLimit.iAlarmInterval / 1000;

            this.textBoxMaxSpeed.Text = maxSpeed.ToString();
            this.textBoxMinSpeed.Text = minSpeed.ToString();
            this.numericUpDownSpeedDelay.Value = speedDelay;
            this.numericUpDownAlarmInterval.Value = alarmInterval;

        }


        /// <summary>
        /// Clears the info tab when fetching GPS data fails; it matches the session handle and
        /// device id only, so a failure for any channel of the same device clears this panel.
        /// </summary>
        public void onGetGpsDataFailed(IntPtr session, string puId)
        {
            if (m_currentChannel.parent.parent.session != session ||
                !m_currentChannel.parent.id.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                return;

            this.textBoxDate.Text = "";
            this.textBoxTime.Text = "";
            this.textBoxLatitude.Text = "";
            this.textBoxLongitude.Text = "";
            this.textBoxElevation.Text = "";
            this.textBoxDirectionAngle.Text = "";
            this.textBoxSpeed.Text = "";
            this.textBoxStarCnt.Text = "";
            this.textBoxAntennaStatus.Text = "";
            this.textBoxLocateStatus.Text = "";
        }

        /// <summary>
        /// Empties the platform region lists and grid; call it before a fresh onGetRegionList,
        /// which appends, or entries are added twice.
        /// </summary>
        public void clearRegionList()
        {
            this.m_regionBases.Clear();
            this.m_regionInfos.Clear();

            this.dataGridView_RegionType.Rows.Clear();
        }

        /// <summary>
        /// Empties the device region list and grid before onGetPuRegionList refills them.
        /// </summary>
        public void clearPuRegionList()
        {
            this.m_puRegionBases.Clear();

            this.dataGridView_DeviceConf.Rows.Clear();
        }

        /// <summary>
        /// Appends each region to m_regionBases and adds a row only when its type matches the
        /// current combo selection, so switching the combo box later can show the others without
        /// fetching again.
        /// </summary>
        public void onGetRegionList(GARNEMEX_Region_Base[] regionBases)
        {
            foreach (GARNEMEX_Region_Base x in regionBases)
            {
                m_regionBases.Add(x);

                if (this.comboBox_RegionType.SelectedIndex == REGION_TYPY_INDEX_ROUTE)
                {
                    if (x.iRegionType == (int)RegionType.RegionTypeTrack)
                        this.dataGridView_RegionType.Rows.Add(x.szID,x.szName);
                }
                else if(this.comboBox_RegionType.SelectedIndex == REGION_TYPY_INDEX_FENCE)
                {
                    if (x.iRegionType == (int)RegionType.RegionTypeCircle || x.iRegionType == (int)RegionType.RegionTypePolygon)
                        this.dataGridView_RegionType.Rows.Add(x.szID, x.szName);
                }
            }

            // Requests details of the first visible region so that a detail is normally cached for
            // Add even before the user clicks a row.
            if (this.dataGridView_RegionType.Rows.Count > 0)
                foreach (GARNEMEX_Region_Base x in this.m_regionBases)
                {
                    if (x.szID == (string)this.dataGridView_RegionType.Rows[0].Cells[0].Value)
                    {
                        this.getRegion(x);
                        break;
                    }
                }
        }

        /// <summary>
        /// Caches a region detail only when its id is in m_regionBases, replacing any earlier
        /// detail with the same id so each id has at most one entry.
        /// </summary>
        public void onGetRegion(GARNEMEX_Region_Info regionInfo)
        {
            foreach (GARNEMEX_Region_Base x in this.m_regionBases)
            {
                if (x.szID == regionInfo.stBase.szID)
                {
                    foreach (GARNEMEX_Region_Info y in this.m_regionInfos)
                    {
                        GARNEMEX_Region_Base b = y.stBase;
                        if (b.szID == regionInfo.stBase.szID)
                        {
                            // Break right after Remove is required: continuing a foreach over a
                            // list that was just changed throws InvalidOperationException.
                            this.m_regionInfos.Remove(y);
                            break;
                        }
                    }

                    this.m_regionInfos.Add(regionInfo);

                    break;
                }
            }
        }

        /// <summary>
        /// Same filtering as onGetRegionList, for regions assigned to the device; the pu argument
        /// is not read.
        /// </summary>
        public void onGetPuRegionList(Pu pu, GARNEMEX_Region_Base[] regionBases)
        {
            foreach (GARNEMEX_Region_Base x in regionBases)
            {
                m_puRegionBases.Add(x);

                if (this.comboBox_RegionType.SelectedIndex == REGION_TYPY_INDEX_ROUTE)
                {
                    if (x.iRegionType == (int)RegionType.RegionTypeTrack)
                        this.dataGridView_DeviceConf.Rows.Add(x.szID, x.szName);
                }
                else if (this.comboBox_RegionType.SelectedIndex == REGION_TYPY_INDEX_FENCE)
                {
                    if (x.iRegionType == (int)RegionType.RegionTypeCircle || x.iRegionType == (int)RegionType.RegionTypePolygon)
                        this.dataGridView_DeviceConf.Rows.Add(x.szID, x.szName);
                }
            }
        }

        /// <summary>
        /// Records a region added to the device and shows it in the device grid.
        /// </summary>
        public void onAddPuRegion(string id, GARNEMEX_Region_Base regionBase)
        {
            this.m_puRegionBases.Add(regionBase);
            this.dataGridView_DeviceConf.Rows.Add(regionBase.szID, regionBase.szName);
        }

        /// <summary>
        /// Updates name, type and version of the matching device region, then renames the matching
        /// grid row; both lookups use szID and stop at the first match.
        /// </summary>
        public void onSetPuRegion(string id, GARNEMEX_Region_Base regionBase)
        {
            int i;
            for (i = 0; i < this.m_puRegionBases.Count; ++i)
            {
                GARNEMEX_Region_Base x = (GARNEMEX_Region_Base)m_puRegionBases[i];
                if (x.szID == regionBase.szID)
                {
                    x.szName = regionBase.szName;
                    x.iRegionType = regionBase.iRegionType;
                    x.iVersion = regionBase.iVersion;
                    // The changed copy is written back at index i so the list holds the new
                    // values.
                    m_puRegionBases[i] = x;
                    break;
                }
            }

            for (i = 0; i < this.dataGridView_DeviceConf.Rows.Count; ++i)
            {
                if ((string)this.dataGridView_DeviceConf.Rows[i].Cells[0].Value == regionBase.szID)
                {
                    this.dataGridView_DeviceConf.Rows[i].Cells[1].Value = regionBase.szName;
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the matching region from m_puRegionBases and its row from the device grid; the
        /// break after Remove avoids continuing an enumeration over a changed list.
        /// </summary>
        public void onDelPuRegion(string id, GARNEMEX_Region_Base regionBase)
        {
            foreach (GARNEMEX_Region_Base x in this.m_puRegionBases)
            {
                if (x.szID == regionBase.szID)
                {
                    this.m_puRegionBases.Remove(x);
                    break;
                }
            }

            int i;
            for (i = 0; i < this.dataGridView_DeviceConf.Rows.Count; ++i)
            {
                if ((string)this.dataGridView_DeviceConf.Rows[i].Cells[0].Value == regionBase.szID)
                {
                    this.dataGridView_DeviceConf.Rows.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Asks the SDK for one region's full details, passing the struct as a copy in unmanaged
        /// memory; on failure an error message is shown.
        /// </summary>
        private void getRegion(GARNEMEX_Region_Base regionBase)
        {
            IntPtr objBCUR = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Region_Base)));
            Marshal.StructureToPtr(regionBase, objBCUR, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetRegion(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, objBCUR)))
            {
                var str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "GET_FENCE_INFO_FAIL", "获取平台电子围栏详细信息失败");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(str), CuToInterface.SHOW_MSG_TYPE.MSG_ERROR);
                Marshal.FreeHGlobal(objBCUR);
            }
        }

        /// <summary>
        /// Sends a cached region detail to the SDK to assign it to the current device, whose id is
        /// sent as UTF-8 bytes.
        /// </summary>
        private void addPuRegion(GARNEMEX_Region_Info regionInfo)
        {
            IntPtr objBCUR = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Region_Info)));
            Marshal.StructureToPtr(regionInfo, objBCUR, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuAddPuRegion(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(this.m_currentChannel.parent.id), objBCUR)))
            {
                var str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ADD_PTM_FENCE_FAIL", "添加设备电子围栏信息失败");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(str), CuToInterface.SHOW_MSG_TYPE.MSG_ERROR);
                Marshal.FreeHGlobal(objBCUR);
            }
        }

        /// <summary>
        /// Sends a cached region detail to the SDK to overwrite a region the device already has,
        /// identified by the current device id.
        /// </summary>
        private void setPuRegion(GARNEMEX_Region_Info regionInfo)
        {
            IntPtr objBCUR = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Region_Info)));
            Marshal.StructureToPtr(regionInfo, objBCUR, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuRegion(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(this.m_currentChannel.parent.id), objBCUR)))
            {
                var str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "MOD_DEV_FENCE_FAIL", "修改设备电子围栏信息失败");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(str), CuToInterface.SHOW_MSG_TYPE.MSG_ERROR);
                Marshal.FreeHGlobal(objBCUR);
            }
        }

        /// <summary>
        /// Asks the SDK to remove a region from the current device; only the base record is sent.
        /// </summary>
        private void delPuRegion(GARNEMEX_Region_Base regionBase)
        {
            IntPtr objBCUR = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Region_Base)));
            Marshal.StructureToPtr(regionBase, objBCUR, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuDelPuRegion(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(this.m_currentChannel.parent.id), objBCUR)))
            {
                var str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DEL_DEV_FENCE_FAIL", "删除设备电子围栏信息失败");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(str), CuToInterface.SHOW_MSG_TYPE.MSG_ERROR);
                Marshal.FreeHGlobal(objBCUR);
            }
        }

        #region 应用

        /// <summary>
        /// Applies the active tab: index 3 sends the speed-limit struct, and any other index sends
        /// the GPS parameters, in practice only from the settings tab since Apply is disabled on
        /// tabs 1 and 2.
        /// </summary>
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            // Without a default session there is nothing to send to, so the click returns without
            // a message.
            if (null == m_globalParam.garnemexSession.DefaultSession)
                return;

            // GPS设置 & GPS信息
            if (tabControl.SelectedIndex != 3)
            {
                // The masks are rebuilt from the check boxes: enabled boxes give the supported
                // bits and ticked boxes the setup bits, even while HideControls keeps those boxes
                // invisible.
                GARNEMEX_PUCFG_GPSParam param = new GARNEMEX_PUCFG_GPSParam();
                param.szName = this.textBox_GpsName.Text;
                param.bEnable = this.checkBoxEnableGps.Checked ? (byte)1 : (byte)0;
                param.iReportInterval = (int)this.numericUpDownGpsTimeInterval.Value;
                param.iSetupSatelliteSignal = 0;
                if (this.checkBox_GPS.Enabled)
                    param.iSupportSatelliteSignal |= (1 << 0);
                if (this.checkBox_BDS.Enabled)
                    param.iSupportSatelliteSignal |= (1 << 1);
                if (this.checkBox_GLONASS.Enabled)
                    param.iSupportSatelliteSignal |= (1 << 2);
                if (this.checkBox_GALILEO.Enabled)
                    param.iSupportSatelliteSignal |= (1 << 3);
                if (this.checkBox_QZSS.Enabled)
                    param.iSupportSatelliteSignal |= (1 << 4);

                if (this.checkBox_GPS.Checked)
                    param.iSetupSatelliteSignal |= (1 << 0);
                if (this.checkBox_BDS.Checked)
                    param.iSetupSatelliteSignal |= (1 << 1);
                if (this.checkBox_GLONASS.Checked)
                    param.iSetupSatelliteSignal |= (1 << 2);
                if (this.checkBox_GALILEO.Checked)
                    param.iSetupSatelliteSignal |= (1 << 3);
                if (this.checkBox_QZSS.Checked)
                    param.iSetupSatelliteSignal |= (1 << 4);

                // When the device supports some system but none is ticked, the user is warned, the
                // first enabled box in the order GPS, BDS, GLONASS, GALILEO, QZSS is ticked, and
                // nothing is sent; for example a supported mask of binary 00110 ticks BDS. The
                // user must press Apply again.
                if (0 != param.iSupportSatelliteSignal && 0 == param.iSetupSatelliteSignal)
                {
                    MessageBox.Show("至少为设备选择一种卫星信号", "请重新设置");
                    
                    if (this.checkBox_GPS.Enabled)
                    {
                        this.checkBox_GPS.Checked = true;
                    }
                    else if (this.checkBox_BDS.Enabled)
                    {
                        this.checkBox_BDS.Checked = true;
                    }
                    else if (this.checkBox_GLONASS.Enabled)
                    {
                        this.checkBox_GLONASS.Checked = true;
                    }
                    else if (this.checkBox_GALILEO.Enabled)
                    {
                        this.checkBox_GALILEO.Checked = true;
                    }
                    else if (this.checkBox_QZSS.Enabled)
                    {
                        this.checkBox_QZSS.Checked = true;
                    }
                    return;
                }

                IntPtr objBCUR = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GPSParam)));
                Marshal.StructureToPtr(param, objBCUR, false);

                // The channel number minus CHANNEL_TYPE_GPS is what the SDK receives as the
                // channel argument.
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuGpsParam(m_globalParam.garnemexSdkHandle,
                            m_globalParam.garnemexSession.DefaultSession.session,
                            System.Text.Encoding.UTF8.GetBytes(this.m_currentChannel.parent.id),
                            this.m_currentChannel.channelNo-(int)CHANNEL_TYPE.CHANNEL_TYPE_GPS, objBCUR)))
                {
                    var str = MultiLanguage.ConvertString("PuConf_GPS", "SET_GPS_ERROR_MSG", "配置设备GPS失败");
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(str), CuToInterface.SHOW_MSG_TYPE.MSG_ERROR);
                    Marshal.FreeHGlobal(objBCUR);
                    return;
                }
            }
            else  // GPS全局限速
            {
                GARNEMEX_PUCFG_GPSSpeedLimit gpsSpeedLimit = new GARNEMEX_PUCFG_GPSSpeedLimit();

                // The enable and stop-detection flags are written as 0x01 or 0x00, the same values
                // onGetGpsSpeedLimit tests for.
                if(this.checkBoxEnableSpeedLimit.Checked)
                {
                    gpsSpeedLimit.bEnable = 0x01;
                }
                else
                {
                    gpsSpeedLimit.bEnable = 0x00;
                }

                if (this.checkBoxEnableStopDetection.Checked)
                {
                    gpsSpeedLimit.bStopDetection = 0x01;
                }
                else
                {
                    gpsSpeedLimit.bStopDetection = 0x00;
                }

                int maxSpeed = 0;
                int minSpeed = 0;
                int speedDelay = 0;
                int alarmInterval = 0;

                // All four values are converted only when both speed boxes hold text and both
                // numeric boxes are enabled; otherwise all four are sent as 0.
                if ((0 != this.textBoxMaxSpeed.Text.Length) 
                    && (0 != this.textBoxMinSpeed.Text.Length)
                    && this.numericUpDownSpeedDelay.Enabled == true
                    && this.numericUpDownAlarmInterval.Enabled == true)
                {
                    double dMaxSpeed;
                    double dMinSpeed;
                    // A speed that is not a number shows an error and sends nothing.
                    if (!double.TryParse(this.textBoxMaxSpeed.Text, out dMaxSpeed)
                        || !double.TryParse(this.textBoxMinSpeed.Text, out dMinSpeed))
                    {
                        string errText = MultiLanguage.ConvertString("PuConf_GPS", "SPEED_LIMIT_FORMAT_ERROR", "限速值格式错误");
                        m_globalParam.cuToInterface.showMessageBox(new EventRecord(errText), CuToInterface.SHOW_MSG_TYPE.MSG_ERROR);
                        return;
                    }

                    // The inverse of the display conversion: times 1000, divided by 3.6, rounded
                    // to three decimals, then truncated by the int cast. For example 100 becomes
                    // 27777.778 and then 27777.
                    dMaxSpeed = dMaxSpeed * 1000 / 3.6;
                    dMinSpeed = dMinSpeed * 1000 / 3.6;
                    dMaxSpeed = Math.Round(dMaxSpeed, 3);
                    dMinSpeed = Math.Round(dMinSpeed, 3);

                    maxSpeed = (int)dMaxSpeed;
                    minSpeed = (int)dMinSpeed;
                    // Seconds from the numeric boxes are multiplied by 1000 to match the division
                    // in onGetGpsSpeedLimit.
                    speedDelay = (int)this.numericUpDownSpeedDelay.Value * 1000;
                    alarmInterval = (int)this.numericUpDownAlarmInterval.Value * 1000;
                }
                
                gpsSpeedLimit.iMaxSpeed = maxSpeed;

                gpsSpeedLimit.iMinSpeed = minSpeed;

                gpsSpeedLimit.iSpeedDelay = speedDelay;

                gpsSpeedLimit.iAlarmInterval = alarmInterval;

                IntPtr objAppoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GPSParam)));
                Marshal.StructureToPtr(gpsSpeedLimit, objAppoint, false);

                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuGpsSpeedLimit(m_globalParam.garnemexSdkHandle,
                            m_globalParam.garnemexSession.DefaultSession.session,
                            System.Text.Encoding.UTF8.GetBytes(this.m_currentChannel.parent.id),
                            this.m_currentChannel.channelNo-(int)CHANNEL_TYPE.CHANNEL_TYPE_GPS,
                            objAppoint)))
                {
                    string text = MultiLanguage.ConvertString("PuConf_GPS", "CONF_GPS_GLOBAL_LIMIT_VELOCITY_MSG", "配置设备GPS全局限速失败");
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(text), CuToInterface.SHOW_MSG_TYPE.MSG_ERROR);
                    Marshal.FreeHGlobal(objAppoint);
                }
            }
        }

        #endregion

        /// <summary>
        /// Translation and hiding run on Load so they act on the fully built controls.
        /// </summary>
        private void PuConf_GPS_Load(object sender, EventArgs e)
        {
            this.ChangeLanguage();
            this.HideControls();
        }

        #region IUCEventType

        /// <summary>
        /// Rebuilds the combo box items from translated text; setting SelectedIndex to 0 raises the
        /// change handler, which refilters both grids and may request a region detail.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            string str1 = MultiLanguage.ConvertString("PuConf_GPS", "ROUTE_PLANNING", "路线规划");
            string str2 = MultiLanguage.ConvertString("PuConf_GPS", "ELECTRONICE_FENCE", "电子围栏");

            this.comboBox_RegionType.Items.Clear();
            this.comboBox_RegionType.Items.AddRange(new Object[]{str1,str2});
            this.comboBox_RegionType.SelectedIndex = 0;

            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);

            // label16 and label13 have fixed sizes, so the tooltip shows their full translated
            // text when it is cut off.
            this.toolTip1.SetToolTip(this.label16, this.label16.Text);
            this.toolTip1.SetToolTip(this.label13, this.label13.Text);
        }
        #endregion

        #region 高级设置 - 下拉框 & 添加 & 删除
        /// <summary>
        /// Rebuilds both grids from the cached lists using the new filter, with no new fetch, then
        /// requests details for the first platform region shown.
        /// </summary>
        private void comboBox_RegionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.dataGridView_RegionType.Rows.Clear();
            foreach (GARNEMEX_Region_Base x in m_regionBases)
            {
                if (this.comboBox_RegionType.SelectedIndex == REGION_TYPY_INDEX_ROUTE)
                {
                    if (x.iRegionType == (int)RegionType.RegionTypeTrack)
                        this.dataGridView_RegionType.Rows.Add(x.szID, x.szName);
                }
                else if (this.comboBox_RegionType.SelectedIndex == REGION_TYPY_INDEX_FENCE)
                {
                    if (x.iRegionType == (int)RegionType.RegionTypeCircle || x.iRegionType == (int)RegionType.RegionTypePolygon)
                        this.dataGridView_RegionType.Rows.Add(x.szID, x.szName);
                }
            }

            if (this.dataGridView_RegionType.Rows.Count > 0)
                foreach (GARNEMEX_Region_Base x in this.m_regionBases)
                {
                    if (x.szID == (string)this.dataGridView_RegionType.Rows[0].Cells[0].Value)
                    {
                        this.getRegion(x);
                        break;
                    }
                }

            this.dataGridView_DeviceConf.Rows.Clear();
            foreach (GARNEMEX_Region_Base x in m_puRegionBases)
            {
                if (this.comboBox_RegionType.SelectedIndex == REGION_TYPY_INDEX_ROUTE)
                {
                    if (x.iRegionType == (int)RegionType.RegionTypeTrack)
                        this.dataGridView_DeviceConf.Rows.Add(x.szID, x.szName);
                }
                else if (this.comboBox_RegionType.SelectedIndex == REGION_TYPY_INDEX_FENCE)
                {
                    if (x.iRegionType == (int)RegionType.RegionTypeCircle || x.iRegionType == (int)RegionType.RegionTypePolygon)
                        this.dataGridView_DeviceConf.Rows.Add(x.szID, x.szName);
                }
            }
            
        }

        /// <summary>
        /// Pushes the selected platform region to the device: if the device already has a region
        /// with that id it is modified, otherwise it is added. Nothing happens when the region's
        /// details have not been cached by onGetRegion yet.
        /// </summary>
        private void button_Add_Click(object sender, EventArgs e)
        {
            if (this.dataGridView_RegionType.SelectedRows.Count == 0)
                return;

            foreach (GARNEMEX_Region_Info x in m_regionInfos)
            {
                GARNEMEX_Region_Base b = x.stBase;
                if (b.szID == (string)this.dataGridView_RegionType.SelectedRows[0].Cells[0].Value)
                {
                    foreach (GARNEMEX_Region_Base y in this.m_puRegionBases)
                    {
                        if (y.szID == x.stBase.szID)
                        {
                            this.setPuRegion(x);
                            return;
                        }
                    }

                    this.addPuRegion(x);
                    return;
                }
            }
        }

        /// <summary>
        /// With no selected row, the first row of the device grid is deleted if there is one;
        /// otherwise the selected row's region is. The grid row itself is removed later in
        /// onDelPuRegion.
        /// </summary>
        private void button_Del_Click(object sender, EventArgs e)
        {
            if (this.dataGridView_DeviceConf.SelectedRows.Count == 0)
            {
                if (this.dataGridView_DeviceConf.Rows.Count > 0)
                    foreach (GARNEMEX_Region_Base x in this.m_puRegionBases)
                    {
                        if (x.szID == (string)this.dataGridView_DeviceConf.Rows[0].Cells[0].Value)
                        {
                            this.delPuRegion(x);
                            break;
                        }
                    }
                return;
            }

            foreach (GARNEMEX_Region_Base x in this.m_puRegionBases)
            {
                if (x.szID == (string)this.dataGridView_DeviceConf.SelectedRows[0].Cells[0].Value)
                {
                    this.delPuRegion(x);
                    break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Fetching details on click keeps m_regionInfos current for the row the user is about to
        /// add.
        /// </summary>
        private void dataGridView_RegionType_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.dataGridView_RegionType.SelectedRows.Count == 0)
                return;

            foreach (GARNEMEX_Region_Base x in this.m_regionBases)
            {
                if (x.szID == (string)this.dataGridView_RegionType.SelectedRows[0].Cells[0].Value)
                {
                    this.getRegion(x);
                    break;
                }
            }
        }

        /// <summary>
        /// Hides the satellite-selection box and its label on the settings tab; the hidden boxes
        /// still hold the Enabled and Checked states read by buttonConfig_Click.
        /// </summary>
        private void HideControls()
        {
            HideControl(this.label_Supported);
            HideControl(this.checkBox_GPS);
            HideControl(this.checkBox_BDS);
            HideControl(this.checkBox_GLONASS);
            HideControl(this.checkBox_GALILEO);
            HideControl(this.checkBox_QZSS);
        }

        private void HideControl(Control c)
        {
            c.Visible = false;
        }

        /// <summary>
        /// Apply is disabled on the read-only info tab and on the advanced tab, whose changes are
        /// sent by their own buttons; the other tabs enable it.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl control = sender as TabControl;

            if (control.SelectedTab == tabPage_GpsInfo || control.SelectedTab == tabPage_Advanced)
            {
                buttonConfig.Enabled = false;
            }
            else
            {
                buttonConfig.Enabled = true;
            }
        }
    }
}
