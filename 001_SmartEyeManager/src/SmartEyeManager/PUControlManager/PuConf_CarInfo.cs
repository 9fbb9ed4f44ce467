/*
 * Shows and edits one unit's vehicle record: the licence plate fields, the vehicle text fields and
 * a list of up to 8 drivers. showCarInfo queues a command whose send function, getPuCarInfo, asks
 * the SDK for the record. OnGetPuInfo fills the controls when the reply's unit matches
 * m_currentPu, and keeps a copy of the drivers in DriverList so Reset can restore them. Driver
 * cells are edited in place by placing textBoxShowText or comboBoxGender over the double-clicked
 * cell; iInterval holds the edited column and listItem the edited row. applyCarInfo reads every
 * control back into a GARNEMEX_PUCFG_CarInfo struct, copies it to unmanaged memory and sends it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using static SelraRix.Event;
using static SelraRix.CuSession;
using static SelraRix.NetworkCmdSend;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    public class PuConf_CarInfo : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl_CarInfo;
        public System.Windows.Forms.TabPage tabPage_CarInfo;
        private System.Windows.Forms.Label label_CarPropertyInfo;
        private System.Windows.Forms.Label label_CityId;
        private System.Windows.Forms.TextBox textBox_iCityId;
        private System.Windows.Forms.Label label_Color;
        private System.Windows.Forms.ComboBox comboBox_Color;
        private System.Windows.Forms.Label label_Type;
        private System.Windows.Forms.TextBox textBox_Type;
        private System.Windows.Forms.Label label_Number;
        private System.Windows.Forms.TextBox textBox_Number;
        private System.Windows.Forms.Label label_VAO;
        private System.Windows.Forms.TextBox textBox_VAO;
        private System.Windows.Forms.Label label_iDriverCount;
        private System.Windows.Forms.TextBox textBox_iDriverCount;
        private System.Windows.Forms.TextBox textBox_Owner;
        private System.Windows.Forms.Label label_Owner;
        private System.Windows.Forms.TextBox textBox_VIN_EngineNo;
        private System.Windows.Forms.Label label_VIN_EngineNo;
        private System.Windows.Forms.Label label_DriverInfo;
        private System.Windows.Forms.TextBox textBox_VehicleType;
        private System.Windows.Forms.Label label_VehicleType;
        private System.Windows.Forms.ListView listViewDriverInfo;
        /// <summary>
        /// Floating editor placed over a double-clicked driver cell for every column except gender;
        /// hidden when no edit is in progress.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxShowText;

        private System.Windows.Forms.Button button_AddDriver;
        private System.Windows.Forms.Button button_DeleteDriver;
        private System.Windows.Forms.Button button_Reset;
        /// <summary>
        /// Shared state from the constructor: default session, SDK handle, command sender and
        /// message display used by every network call here.
        /// </summary>
        private ManagerGlobalParam m_globalParam;

        /// <summary>
        /// Drivers from the most recent OnGetPuInfo reply, used by Reset; null until the first
        /// reply arrives.
        /// </summary>
        private ArrayList DriverList;
        /// <summary>
        /// Set from a reply, then kept equal to the list's row count after add, delete and reset.
        /// </summary>
        private int iDriverCount;
        /// <summary>
        /// Row under the last double-click; committed edits are written into its subitems. The
        /// gender handler reads listItem.Selected, so the constructor sets it to an empty item
        /// before InitControls selects a gender.
        /// </summary>
        private ListViewItem listItem;
        /// <summary>
        /// Widths of the six driver columns, rebuilt on each double-click.
        /// </summary>
        private ArrayList ColumnWith;
        /// <summary>
        /// Running right edge of each column; widths 60,60,60,200,200,210 give
        /// 60,120,180,380,580,790.
        /// </summary>
        private ArrayList Coordinate;
        /// <summary>
        /// Column currently being edited, or -1 when no editor is open.
        /// </summary>
        private int iInterval;
        /// <summary>
        /// Row picked by the last click; -1 after a delete, and Delete does nothing while it is
        /// negative.
        /// </summary>
        private int iCurrentIndex;  //表格行数
        private System.Windows.Forms.ComboBox comboBoxGender;

        /// <summary>
        /// Unit whose data is shown and applied; replies for any other unit are ignored.
        /// </summary>
        private Pu m_currentPu;
      

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit Dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 界面生成代码
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl_CarInfo = new System.Windows.Forms.TabControl();
            this.tabPage_CarInfo = new System.Windows.Forms.TabPage();
            this.comboBoxGender = new System.Windows.Forms.ComboBox();
            this.button_DeleteDriver = new System.Windows.Forms.Button();
            this.button_Reset = new System.Windows.Forms.Button();
            this.button_AddDriver = new System.Windows.Forms.Button();
            this.textBoxShowText = new System.Windows.Forms.TextBox();
            this.listViewDriverInfo = new System.Windows.Forms.ListView();
            this.comboBox_Color = new System.Windows.Forms.ComboBox();
            this.textBox_VIN_EngineNo = new System.Windows.Forms.TextBox();
            this.textBox_VehicleType = new System.Windows.Forms.TextBox();
            this.textBox_Owner = new System.Windows.Forms.TextBox();
            this.textBox_VAO = new System.Windows.Forms.TextBox();
            this.textBox_Number = new System.Windows.Forms.TextBox();
            this.textBox_Type = new System.Windows.Forms.TextBox();
            this.label_VIN_EngineNo = new System.Windows.Forms.Label();
            this.label_VehicleType = new System.Windows.Forms.Label();
            this.textBox_iDriverCount = new System.Windows.Forms.TextBox();
            this.label_Owner = new System.Windows.Forms.Label();
            this.textBox_iCityId = new System.Windows.Forms.TextBox();
            this.label_VAO = new System.Windows.Forms.Label();
            this.label_Type = new System.Windows.Forms.Label();
            this.label_Color = new System.Windows.Forms.Label();
            this.label_iDriverCount = new System.Windows.Forms.Label();
            this.label_Number = new System.Windows.Forms.Label();
            this.label_CityId = new System.Windows.Forms.Label();
            this.label_DriverInfo = new System.Windows.Forms.Label();
            this.label_CarPropertyInfo = new System.Windows.Forms.Label();
            this.tabControl_CarInfo.SuspendLayout();
            this.tabPage_CarInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_CarInfo
            // 
            this.tabControl_CarInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_CarInfo.Controls.Add(this.tabPage_CarInfo);
            this.tabControl_CarInfo.Location = new System.Drawing.Point(3, 3);
            this.tabControl_CarInfo.Name = "tabControl_CarInfo";
            this.tabControl_CarInfo.SelectedIndex = 0;
            this.tabControl_CarInfo.Size = new System.Drawing.Size(924, 640);
            this.tabControl_CarInfo.TabIndex = 0;
            // 
            // tabPage_CarInfo
            // 
            this.tabPage_CarInfo.AutoScroll = true;
            this.tabPage_CarInfo.Controls.Add(this.comboBoxGender);
            this.tabPage_CarInfo.Controls.Add(this.button_DeleteDriver);
            this.tabPage_CarInfo.Controls.Add(this.button_Reset);
            this.tabPage_CarInfo.Controls.Add(this.button_AddDriver);
            this.tabPage_CarInfo.Controls.Add(this.textBoxShowText);
            this.tabPage_CarInfo.Controls.Add(this.listViewDriverInfo);
            this.tabPage_CarInfo.Controls.Add(this.comboBox_Color);
            this.tabPage_CarInfo.Controls.Add(this.textBox_VIN_EngineNo);
            this.tabPage_CarInfo.Controls.Add(this.textBox_VehicleType);
            this.tabPage_CarInfo.Controls.Add(this.textBox_Owner);
            this.tabPage_CarInfo.Controls.Add(this.textBox_VAO);
            this.tabPage_CarInfo.Controls.Add(this.textBox_Number);
            this.tabPage_CarInfo.Controls.Add(this.textBox_Type);
            this.tabPage_CarInfo.Controls.Add(this.label_VIN_EngineNo);
            this.tabPage_CarInfo.Controls.Add(this.label_VehicleType);
            this.tabPage_CarInfo.Controls.Add(this.textBox_iDriverCount);
            this.tabPage_CarInfo.Controls.Add(this.label_Owner);
            this.tabPage_CarInfo.Controls.Add(this.textBox_iCityId);
            this.tabPage_CarInfo.Controls.Add(this.label_VAO);
            this.tabPage_CarInfo.Controls.Add(this.label_Type);
            this.tabPage_CarInfo.Controls.Add(this.label_Color);
            this.tabPage_CarInfo.Controls.Add(this.label_iDriverCount);
            this.tabPage_CarInfo.Controls.Add(this.label_Number);
            this.tabPage_CarInfo.Controls.Add(this.label_CityId);
            this.tabPage_CarInfo.Controls.Add(this.label_DriverInfo);
            this.tabPage_CarInfo.Controls.Add(this.label_CarPropertyInfo);
            this.tabPage_CarInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPage_CarInfo.Name = "tabPage_CarInfo";
            this.tabPage_CarInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_CarInfo.Size = new System.Drawing.Size(916, 614);
            this.tabPage_CarInfo.TabIndex = 0;
            this.tabPage_CarInfo.Text = "车辆信息";
            this.tabPage_CarInfo.UseVisualStyleBackColor = true;
            this.tabPage_CarInfo.Enter += new System.EventHandler(this.tabPage_CarInfo_Enter);
            // 
            // comboBoxGender
            // 
            this.comboBoxGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGender.FormattingEnabled = true;
            this.comboBoxGender.Location = new System.Drawing.Point(233, 513);
            this.comboBoxGender.Name = "comboBoxGender";
            this.comboBoxGender.Size = new System.Drawing.Size(87, 20);
            this.comboBoxGender.TabIndex = 102;
            this.comboBoxGender.SelectedIndexChanged += new System.EventHandler(this.comboBoxGender_SelectedIndexChanged);
            this.comboBoxGender.SelectedValueChanged += new System.EventHandler(this.comboBoxGender_SelectedValueChanged);
            // 
            // button_DeleteDriver
            // 
            this.button_DeleteDriver.Location = new System.Drawing.Point(661, 267);
            this.button_DeleteDriver.Name = "button_DeleteDriver";
            this.button_DeleteDriver.Size = new System.Drawing.Size(77, 26);
            this.button_DeleteDriver.TabIndex = 101;
            this.button_DeleteDriver.Text = "删除";
            this.button_DeleteDriver.UseVisualStyleBackColor = true;
            this.button_DeleteDriver.Click += new System.EventHandler(this.button_DeleteDriver_Click);
            // 
            // button_Reset
            // 
            this.button_Reset.Location = new System.Drawing.Point(753, 267);
            this.button_Reset.Name = "button_Reset";
            this.button_Reset.Size = new System.Drawing.Size(77, 26);
            this.button_Reset.TabIndex = 101;
            this.button_Reset.Text = "重置";
            this.button_Reset.UseVisualStyleBackColor = true;
            this.button_Reset.Click += new System.EventHandler(this.button_Reset_Click);
            // 
            // button_AddDriver
            // 
            this.button_AddDriver.Location = new System.Drawing.Point(571, 267);
            this.button_AddDriver.Name = "button_AddDriver";
            this.button_AddDriver.Size = new System.Drawing.Size(77, 26);
            this.button_AddDriver.TabIndex = 101;
            this.button_AddDriver.Text = "添加";
            this.button_AddDriver.UseVisualStyleBackColor = true;
            this.button_AddDriver.Click += new System.EventHandler(this.button_AddDriver_Click);
            // 
            // textBoxShowText
            // 
            this.textBoxShowText.Location = new System.Drawing.Point(28, 513);
            this.textBoxShowText.Name = "textBoxShowText";
            this.textBoxShowText.Size = new System.Drawing.Size(155, 21);
            this.textBoxShowText.TabIndex = 100;
            this.textBoxShowText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxShowText_KeyPress);
            // 
            // listViewDriverInfo
            // 
            this.listViewDriverInfo.Location = new System.Drawing.Point(30, 302);
            this.listViewDriverInfo.Name = "listViewDriverInfo";
            this.listViewDriverInfo.Size = new System.Drawing.Size(800, 192);
            this.listViewDriverInfo.TabIndex = 99;
            this.listViewDriverInfo.UseCompatibleStateImageBehavior = false;
            this.listViewDriverInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewDriverInfo_MouseClick);
            this.listViewDriverInfo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewDriverInfo_MouseDoubleClick);
            // 
            // comboBox_Color
            // 
            this.comboBox_Color.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Color.FormattingEnabled = true;
            this.comboBox_Color.Location = new System.Drawing.Point(389, 63);
            this.comboBox_Color.Name = "comboBox_Color";
            this.comboBox_Color.Size = new System.Drawing.Size(102, 20);
            this.comboBox_Color.TabIndex = 98;
            // 
            // textBox_VIN_EngineNo
            // 
            this.textBox_VIN_EngineNo.Location = new System.Drawing.Point(144, 188);
            this.textBox_VIN_EngineNo.Name = "textBox_VIN_EngineNo";
            this.textBox_VIN_EngineNo.Size = new System.Drawing.Size(402, 21);
            this.textBox_VIN_EngineNo.TabIndex = 97;
            // 
            // textBox_VehicleType
            // 
            this.textBox_VehicleType.Location = new System.Drawing.Point(389, 151);
            this.textBox_VehicleType.Name = "textBox_VehicleType";
            this.textBox_VehicleType.Size = new System.Drawing.Size(157, 21);
            this.textBox_VehicleType.TabIndex = 97;
            // 
            // textBox_Owner
            // 
            this.textBox_Owner.Location = new System.Drawing.Point(144, 224);
            this.textBox_Owner.Name = "textBox_Owner";
            this.textBox_Owner.Size = new System.Drawing.Size(157, 21);
            this.textBox_Owner.TabIndex = 97;
            // 
            // textBox_VAO
            // 
            this.textBox_VAO.Location = new System.Drawing.Point(489, 98);
            this.textBox_VAO.Name = "textBox_VAO";
            this.textBox_VAO.Size = new System.Drawing.Size(157, 21);
            this.textBox_VAO.TabIndex = 97;
            // 
            // textBox_Number
            // 
            this.textBox_Number.Location = new System.Drawing.Point(128, 98);
            this.textBox_Number.Name = "textBox_Number";
            this.textBox_Number.Size = new System.Drawing.Size(153, 21);
            this.textBox_Number.TabIndex = 97;
            // 
            // textBox_Type
            // 
            this.textBox_Type.Location = new System.Drawing.Point(656, 63);
            this.textBox_Type.Name = "textBox_Type";
            this.textBox_Type.Size = new System.Drawing.Size(94, 21);
            this.textBox_Type.TabIndex = 97;
            // 
            // label_VIN_EngineNo
            // 
            this.label_VIN_EngineNo.AutoSize = true;
            this.label_VIN_EngineNo.Location = new System.Drawing.Point(28, 191);
            this.label_VIN_EngineNo.Name = "label_VIN_EngineNo";
            this.label_VIN_EngineNo.Size = new System.Drawing.Size(101, 12);
            this.label_VIN_EngineNo.TabIndex = 96;
            this.label_VIN_EngineNo.Text = "车架号_发送机号:";
            // 
            // label_VehicleType
            // 
            this.label_VehicleType.AutoSize = true;
            this.label_VehicleType.Location = new System.Drawing.Point(313, 154);
            this.label_VehicleType.Name = "label_VehicleType";
            this.label_VehicleType.Size = new System.Drawing.Size(59, 12);
            this.label_VehicleType.TabIndex = 96;
            this.label_VehicleType.Text = "车辆类型:";
            // 
            // textBox_iDriverCount
            // 
            this.textBox_iDriverCount.Location = new System.Drawing.Point(144, 151);
            this.textBox_iDriverCount.Name = "textBox_iDriverCount";
            this.textBox_iDriverCount.ReadOnly = true;
            this.textBox_iDriverCount.Size = new System.Drawing.Size(94, 21);
            this.textBox_iDriverCount.TabIndex = 97;
            this.textBox_iDriverCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_iDriverCount_KeyPress);
            // 
            // label_Owner
            // 
            this.label_Owner.AutoSize = true;
            this.label_Owner.Location = new System.Drawing.Point(28, 227);
            this.label_Owner.Name = "label_Owner";
            this.label_Owner.Size = new System.Drawing.Size(35, 12);
            this.label_Owner.TabIndex = 96;
            this.label_Owner.Text = "车主:";
            // 
            // textBox_iCityId
            // 
            this.textBox_iCityId.Location = new System.Drawing.Point(128, 63);
            this.textBox_iCityId.MaxLength = 6;
            this.textBox_iCityId.Name = "textBox_iCityId";
            this.textBox_iCityId.Size = new System.Drawing.Size(94, 21);
            this.textBox_iCityId.TabIndex = 97;
            this.textBox_iCityId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_iCityId_KeyPress);
            // 
            // label_VAO
            // 
            this.label_VAO.AutoSize = true;
            this.label_VAO.Location = new System.Drawing.Point(386, 101);
            this.label_VAO.Name = "label_VAO";
            this.label_VAO.Size = new System.Drawing.Size(71, 12);
            this.label_VAO.TabIndex = 96;
            this.label_VAO.Text = "车管所编号:";
            // 
            // label_Type
            // 
            this.label_Type.AutoSize = true;
            this.label_Type.Location = new System.Drawing.Point(569, 66);
            this.label_Type.Name = "label_Type";
            this.label_Type.Size = new System.Drawing.Size(59, 12);
            this.label_Type.TabIndex = 96;
            this.label_Type.Text = "车牌类型:";
            // 
            // label_Color
            // 
            this.label_Color.AutoSize = true;
            this.label_Color.Location = new System.Drawing.Point(313, 66);
            this.label_Color.Name = "label_Color";
            this.label_Color.Size = new System.Drawing.Size(59, 12);
            this.label_Color.TabIndex = 96;
            this.label_Color.Text = "车牌颜色:";
            // 
            // label_iDriverCount
            // 
            this.label_iDriverCount.AutoSize = true;
            this.label_iDriverCount.Location = new System.Drawing.Point(29, 154);
            this.label_iDriverCount.Name = "label_iDriverCount";
            this.label_iDriverCount.Size = new System.Drawing.Size(71, 12);
            this.label_iDriverCount.TabIndex = 96;
            this.label_iDriverCount.Text = "驾驶员个数:";
            // 
            // label_Number
            // 
            this.label_Number.AutoSize = true;
            this.label_Number.Location = new System.Drawing.Point(29, 101);
            this.label_Number.Name = "label_Number";
            this.label_Number.Size = new System.Drawing.Size(59, 12);
            this.label_Number.TabIndex = 96;
            this.label_Number.Text = "车辆号码:";
            // 
            // label_CityId
            // 
            this.label_CityId.AutoSize = true;
            this.label_CityId.Location = new System.Drawing.Point(29, 66);
            this.label_CityId.Name = "label_CityId";
            this.label_CityId.Size = new System.Drawing.Size(71, 12);
            this.label_CityId.TabIndex = 96;
            this.label_CityId.Text = "车辆所在域:";
            // 
            // label_DriverInfo
            // 
            this.label_DriverInfo.AutoSize = true;
            this.label_DriverInfo.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_DriverInfo.Location = new System.Drawing.Point(25, 272);
            this.label_DriverInfo.Name = "label_DriverInfo";
            this.label_DriverInfo.Size = new System.Drawing.Size(82, 14);
            this.label_DriverInfo.TabIndex = 95;
            this.label_DriverInfo.Text = "驾驶员信息";
            // 
            // label_CarPropertyInfo
            // 
            this.label_CarPropertyInfo.AutoSize = true;
            this.label_CarPropertyInfo.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_CarPropertyInfo.Location = new System.Drawing.Point(28, 27);
            this.label_CarPropertyInfo.Name = "label_CarPropertyInfo";
            this.label_CarPropertyInfo.Size = new System.Drawing.Size(97, 14);
            this.label_CarPropertyInfo.TabIndex = 95;
            this.label_CarPropertyInfo.Text = "车辆属性信息";
            // 
            // PuConf_CarInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl_CarInfo);
            this.Name = "PuConf_CarInfo";
            this.Size = new System.Drawing.Size(924, 640);
            this.tabControl_CarInfo.ResumeLayout(false);
            this.tabPage_CarInfo.ResumeLayout(false);
            this.tabPage_CarInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public PuConf_CarInfo(ManagerGlobalParam global)
        {
            m_globalParam = global;
            // Must be assigned before InitControls, because selecting the default gender there can
            // reach comboBoxGender_SelectedValueChanged, which dereferences listItem.
            listItem = new ListViewItem();

            InitializeComponent();
            // Runs after InitializeComponent because it configures controls the designer creates.
            InitControls();
        }

        public void setPu(Pu pu)
        {
            // Only stores the unit; it does not load any data.
            m_currentPu  = pu;
        }

        /// <summary>
        /// 在tabcontrol中添加tabControl
        /// </summary>
        /// <param name="tabControl"></param>
        public void addTabPage(TabControl tabControl)
        {
            // Adds the page only once, so calling this repeatedly never duplicates the tab; the
            // title is localized on each add.
            if (false == tabControl.TabPages.Contains(tabPage_CarInfo))
            {
                tabControl.TabPages.Add(tabPage_CarInfo);
                string strTemp = MultiLanguage.ConvertString("PuConf_CarInfo", "CAR_INFO", "车辆管理");
                tabPage_CarInfo.Text = strTemp;
            }
        }

        /// <summary>
        /// 从tabcontrol中移除tabControl
        /// </summary>
        /// <param name="tabControl"></param>
        public void clearTabPage(TabControl tabControl)
        {
            // Removing a page that is absent is skipped, so this is harmless to call twice.
            if (tabControl.TabPages.Contains(tabPage_CarInfo) == true)
            {
                tabControl.TabPages.Remove(tabPage_CarInfo);
            }
        }

        private void InitControls()
        {
            // Localizes the control before the column and item captions below are built.
            ChangeLanguage();

            //初始化文本框
            textBoxShowText.AutoSize = false;
            // AutoSize is turned off first; otherwise the fixed height would be ignored. 18 pixels
            // fits a list row.
            textBoxShowText.Height = 18;

            // No edit open, no row picked and no drivers until a reply or an Add.
            iInterval = -1;
            iCurrentIndex = -1;
            iDriverCount = 0;

            string strName = MultiLanguage.ConvertString("PuConf_CarInfo", "strName", "姓名");
            string strGender = MultiLanguage.ConvertString("PuConf_CarInfo", "strGender", "性别");
            string strAge = MultiLanguage.ConvertString("PuConf_CarInfo", "strAge", "年龄");
            string strCardId = MultiLanguage.ConvertString("PuConf_CarInfo", "strCardId", "身份证编号");
            string strCertificateID = MultiLanguage.ConvertString("PuConf_CarInfo", "strCertificateID", "从业资格证编号");
            string strIssuingAgency = MultiLanguage.ConvertString("PuConf_CarInfo", "strIssuingAgency", "发行机构名称");

            //初始化驾驶员表格
            listViewDriverInfo.View = View.Details;
            listViewDriverInfo.GridLines = true;
            listViewDriverInfo.FullRowSelect = true;
            listViewDriverInfo.View = View.Details;
            listViewDriverInfo.Scrollable = true;
            listViewDriverInfo.MultiSelect = false;
            listViewDriverInfo.HeaderStyle = ColumnHeaderStyle.Clickable;
            listViewDriverInfo.GridLines = true;
            listViewDriverInfo.FullRowSelect = true;
            // Clear removes columns as well as items, so the column adds below start from an empty
            // header.
            listViewDriverInfo.Clear();
            listViewDriverInfo.Clear();

            // Column order is fixed: name, gender, age, card id, certificate id, agency. Editing
            // code and applyCarInfo address columns 0–5 by position, so reordering here changes
            // what they read. The widths add up to 790 inside the 800-wide list.
            listViewDriverInfo.Columns.Add(strName, 60, HorizontalAlignment.Center);
            listViewDriverInfo.Columns.Add(strGender, 60, HorizontalAlignment.Center);
            listViewDriverInfo.Columns.Add(strAge, 60, HorizontalAlignment.Center);
            listViewDriverInfo.Columns.Add(strCardId, 200, HorizontalAlignment.Center);
            listViewDriverInfo.Columns.Add(strCertificateID, 200, HorizontalAlignment.Center);
            listViewDriverInfo.Columns.Add(strIssuingAgency, 210, HorizontalAlignment.Center);

            listViewDriverInfo.Visible = true;

            //初始化行和表头
            ColumnWith = new ArrayList();
            Coordinate = new ArrayList();

            //性别
            comboBoxGender.Items.Clear();
            comboBoxGender.AutoSize = false;
            comboBoxGender.Height = 16;
            // Male must stay first: GetGenderString maps code 0 to this string, and applyCarInfo
            // maps this exact text back to 0.
            string strMale = MultiLanguage.ConvertString("PuConf_CarInfo", "strMale", "男");
            string strFemale = MultiLanguage.ConvertString("PuConf_CarInfo", "strFemale", "女");
            comboBoxGender.Items.Add(strMale);
            comboBoxGender.Items.Add(strFemale);
            comboBoxGender.SelectedIndex = 0;
            // Shown only while a gender cell is being edited.
            comboBoxGender.Visible = false;

            //车牌颜色
            string strYellowBlack = MultiLanguage.ConvertString("PuConf_CarInfo", "strYellowBlack", "黄底黑字");
            string strBlackWhite = MultiLanguage.ConvertString("PuConf_CarInfo", "strBlackWhite", "黑底白字");
            string strBlueWhite = MultiLanguage.ConvertString("PuConf_CarInfo", "strBlueWhite", "蓝底白字");
            string strWhiteBlack = MultiLanguage.ConvertString("PuConf_CarInfo", "strWhiteBlack", "白底黑字");
            string strWhiteRed = MultiLanguage.ConvertString("PuConf_CarInfo", "strWhiteRed", "白底红字");

            //车牌颜色
            comboBox_Color.Items.Clear();
            // The item order defines the colour code: index i is sent as code i+1, so reordering
            // changes the values written to the device.
            comboBox_Color.Items.Add(strYellowBlack);
            comboBox_Color.Items.Add(strBlackWhite);
            comboBox_Color.Items.Add(strBlueWhite);
            comboBox_Color.Items.Add(strWhiteBlack);
            comboBox_Color.Items.Add(strWhiteRed);
            comboBox_Color.SelectedIndex = 0;
        }

        public void showCarInfo(Pu pu)
        {
            // Returns without sending when there is no default session or the unit is offline.
            if (null == m_globalParam.garnemexSession.DefaultSession ||
                !pu.onlineStatus)
            {
                return;
            }

            setPu(pu);
            if (!pu.onlineStatus)
            {
                return;
            }


            NetCommand cmdCarInfo = new NetCommand();
            cmdCarInfo.commandData = pu;
            cmdCarInfo.pu = pu;
            // getPuCarInfo casts its argument to NetCommand and reads pu from it, so commandData
            // and pu must hold the unit.
            cmdCarInfo.sendFunction = getPuCarInfo;

            cmdCarInfo.commandType = 65559;
            cmdCarInfo.commandOper = -2;
            m_globalParam.netCmdSender.sendCmdImmediate(cmdCarInfo);
        }

        private object getPuCarInfo(object obj)
        {
            // Only issues the request; this method returns no vehicle data. It uses the session of
            // the unit's parent. Returns 10002 after posting a status message when the SDK call
            // fails, and 10001 otherwise, including when there is no default session and nothing
            // is sent.
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                NetCommand command = (NetCommand)obj;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuCarInfo(m_globalParam.garnemexSdkHandle, command.pu.parent.session, Encoding.UTF8.GetBytes(command.pu.id))))
                {
                    string strMsg = MultiLanguage.ConvertString("PuConf_CarInfo", "GET_CAR_INFO_FALL", "获取车辆管理信息失败");
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(strMsg), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_TYPE_STATUS);
                    return 10002;
                }
            }

            return 10001;
        }

        private void listViewDriverInfo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on empty space below the rows gives null and opens no editor.
            listItem = listViewDriverInfo.GetItemAt(e.X, e.Y);
            if (null != listItem)
            {
                Rectangle rec = listItem.Bounds;

                //获取表头(行)宽度
                ColumnWith.Clear();
                Coordinate.Clear();
                // Six widths are read because the list always has six columns; the loop would
                // throw if fewer were defined.
                for (int i = 0; i < 6; ++i)
                {
                    ColumnWith.Add(listViewDriverInfo.Columns[i].Width);
                }

                // Accumulates widths into right edges so getXinterval can find the column by x
                // position.
                int _Xinterval = 0;
                for (int i = 0; i < 6; ++i)
                {
                    _Xinterval += (int)ColumnWith[i];
                    Coordinate.Add(_Xinterval);
                }

                // Example: a click at x=150 with edges 60,120,180 falls between 120 and 180,
                // giving column 2 (age).
                int Index = getXinterval(e.X, Coordinate);
                if (Index < 0)
                {
                    return;
                }
                iInterval = Index;
                // The editors sit on the tab page, not inside the list, so the cell rectangle is
                // moved by the list's own position plus a 2-pixel margin.
                rec.X += listViewDriverInfo.Left + 2;
                rec.Y += listViewDriverInfo.Top + 2;

                // Column 0 starts at the row's left edge, so no column offset is added.
                if (Index == 0)
                {
                    rec.X = rec.X;
                    rec.Width = (int)ColumnWith[Index];
                    textBoxShowText.Bounds = rec;
                    textBoxShowText.Text = listItem.SubItems[Index].Text;
                    textBoxShowText.Visible = true;
                    textBoxShowText.BringToFront();
                    textBoxShowText.Focus();
                }
                else if (1 == Index)
                {
                    //性别(选择框)
                    rec.X += (int)Coordinate[Index - 1];
                    // Gender uses the drop-down, so only the two listed values can be entered.
                    rec.Width = (int)ColumnWith[Index];
                    comboBoxGender.Bounds = rec;
                    comboBoxGender.Text = listItem.SubItems[Index].Text;
                    comboBoxGender.Visible = true;
                    comboBoxGender.BringToFront();
                    comboBoxGender.Focus();
                }
                else
                {
                    // Shifts right by the previous column's right edge; for column 3 that is 180
                    // with the default widths.
                    rec.X += (int)Coordinate[Index - 1];
                    rec.Width = (int)ColumnWith[Index];
                    textBoxShowText.Bounds = rec;
                    textBoxShowText.Text = listItem.SubItems[Index].Text;
                    textBoxShowText.Visible = true;
                    textBoxShowText.BringToFront();
                    textBoxShowText.Focus();
                }
            }
        }

        /// <summary>
        /// Returns the column whose x range strictly contains X, or -1. A point exactly on a
        /// boundary, such as 60, or beyond the last edge returns -1. X=0 counts as column 0. A
        /// non-empty list must hold at least six edges.
        /// </summary>
        private int getXinterval(int X, ArrayList co)
        {
            if (co.Count == 0)
            {
                return -1;
            }

            //第一列
            if (X == 0)
            {
                return 0;
            }

            //第一列
            if (X > 0 && X < (int)co[0])
            {
                return 0;
            }

            //第二列
            if (X > (int)co[0] && X < (int)co[1])
            {
                return 1;
            }

            //第三列
            else if (X > (int)co[1] && X < (int)co[2])
            {
                return 2;
            }

            //第四列
            else if (X > (int)co[2] && X < (int)co[3])
            {
                return 3;
            }

            //第五列
            else if (X > (int)co[3] && X < (int)co[4])
            {
                return 4;
            }

            //第六列
            else if (X > (int)co[4] && X < (int)co[5])
            {
                return 5;
            }

            return -1;
        }

        private void listViewDriverInfo_MouseClick(object sender, MouseEventArgs e)
        {
            // Remembers the clicked row so Delete knows which driver to remove.
            iCurrentIndex = listViewDriverInfo.SelectedItems[0].Index;  //表格行数

            // No edit is open, so the text editor is only hidden.
            if (iInterval < 0)
            {
                textBoxShowText.Visible = false;
                return;
            }

            //性别
            if (1 == iInterval)
            {
                // The gender value was already written by the combo's value-changed handler, so
                // closing only hides it.
                comboBoxGender.Visible = false;
                iInterval = -1;
            }
            else
            {
                // A click elsewhere in the list commits the pending text edit into the row that
                // was double-clicked, not the row just clicked.
                listItem.SubItems[iInterval].Text = textBoxShowText.Text;
                textBoxShowText.Visible = false;
                iInterval = -1;
            }
        }

        private int TransferColorToIndex(int iColor)
        {
            // Device colour codes start at 1 while combo indexes start at 0: code 1 gives index 0,
            // and code 5 gives index 4.
            return iColor - 1;
        }

        private int TransferIndexToColor(int index)
        {
            // Inverse of TransferColorToIndex: index 2 is sent as code 3.
            return index + 1;
        }

        /// <summary>
        /// 收到设备的车辆信息
        /// </summary>
        /// <param name="pu"></param>
        /// <param name="carinfo"></param>
        public void OnGetPuInfo(Pu pu, GARNEMEX_PUCFG_CarInfo carinfo)
        {
            // Replies for a unit other than the current one are dropped; ids are compared
            // case-insensitively, and nothing is shown before setPu has been called.
            if (null == m_currentPu ||
                false == m_currentPu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }

            if (!Enabled)
            {
                // Makes sure the control is usable once data for the current unit has arrived.
                Enabled = true;
            }

            // 使用前进行非空检测
            if (null == (object)carinfo)
            {
                return;
            }

            //域
            textBox_iCityId.Text = carinfo.stLicencePlate.iCityId.ToString();
            //车牌颜色(参见BVCU_PLATE_COLOR_E)
            if (carinfo.stLicencePlate.iColor >= 0)
            {
                // A code of 0 passes the check and gives index -1, which clears the combo's
                // selection.
                comboBox_Color.SelectedIndex = TransferColorToIndex(carinfo.stLicencePlate.iColor);
            }
            textBox_Type.Text = carinfo.stLicencePlate.iType.ToString();
            textBox_Number.Text = carinfo.stLicencePlate.szNumber.ToString();
            textBox_VAO.Text = carinfo.stLicencePlate.szVAO.ToString();

            // The loop below trusts this count; stDriver must have at least this many entries.
            iDriverCount = carinfo.iDriverCount;
            textBox_iDriverCount.Text = carinfo.iDriverCount.ToString();

            //上限文档中为184个字符(汉字是双字符)
            textBox_VehicleType.Text = carinfo.szVehicleType.ToString();
            //上限文档中为33个字符(33个半角字母和数字组成的字符串)
            textBox_VIN_EngineNo.Text = carinfo.szVIN_EngineNo.ToString();
            //上限文档中为184个字符(汉字是双字符)
            textBox_Owner.Text = carinfo.szOwner.ToString();

            // A fresh list each reply, so Reset always restores the latest device data rather than
            // local edits.
            DriverList = new ArrayList();
            DriverList.Clear();
            listViewDriverInfo.Items.Clear();
            for (int i = 0; i < carinfo.iDriverCount; i++)
            {
                DriverList.Add(carinfo.stDriver[i]); //添加驾驶员

                ListViewItem lItem = new ListViewItem();
                lItem.SubItems.Clear();
                lItem.SubItems[0].Text = carinfo.stDriver[i].stPerson.szName;
                // Gender codes are turned into the localized strings used by the combo, so
                // applyCarInfo can map them back.
                lItem.SubItems.Add(GetGenderString(carinfo.stDriver[i].stPerson.sGender));
                lItem.SubItems.Add(carinfo.stDriver[i].stPerson.sAge.ToString());
                lItem.SubItems.Add(carinfo.stDriver[i].szCardId);
                lItem.SubItems.Add(carinfo.stDriver[i].szCertificateID);
                lItem.SubItems.Add(carinfo.stDriver[i].szIssuingAgency);

                //显示行列表
                listViewDriverInfo.Items.Add(lItem);
            }
        }

        /// <summary>
        /// 0 gives the male string; any other value, including negatives, gives the female string.
        /// </summary>
        private string GetGenderString(short sGender)
        {
            string strGender ="";
            if (0 == sGender)
            {
                strGender = MultiLanguage.ConvertString("PuConf_CarInfo", "strMale", "男");
            }
            else
            {
                strGender = MultiLanguage.ConvertString("PuConf_CarInfo", "strFemale", "女");
            }
            return strGender;
        }

        private void button_AddDriver_Click(object sender, EventArgs e)
        {
            //限制最多只能添加8个驾驶员
            string strTemp;
            // The cap of 8 matches the 8-entry driver array applyCarInfo sends.
            if (listViewDriverInfo.Items.Count >= 8)
            {
                strTemp = MultiLanguage.ConvertString("PuConf_CarInfo", "DRIVER_COUNT_MAX", "最多只能添加8个驾驶员");
                CuToInterface.showWinMsgBox(strTemp, MessageBoxIcon.Warning, MessageBoxButtons.OK);
                return;
            }
            //弹出添加驾驶员对话框
            FormAddDriverInfo addDriverForm = new FormAddDriverInfo();
            // Only OK adds a row; cancelling leaves the list unchanged.
            DialogResult dr = addDriverForm.ShowDialog();
            if (DialogResult.OK == dr)
            {
                //添加驾驶员信息
                ListViewItem lItem = new ListViewItem();
                lItem.SubItems[0].Text = addDriverForm.DriverName;
                lItem.SubItems.Add(addDriverForm.DriverGender);
                // Age is stored as text; applyCarInfo later converts it with Convert.ToInt32.
                lItem.SubItems.Add(addDriverForm.DriverAge);
                lItem.SubItems.Add(addDriverForm.DriverCardId);
                lItem.SubItems.Add(addDriverForm.DriverCertificateID);
                lItem.SubItems.Add(addDriverForm.DriverIssuingAgency);
                listViewDriverInfo.Items.Add(lItem);

                //驾驶员个数
                iDriverCount = listViewDriverInfo.Items.Count;
                textBox_iDriverCount.Text = iDriverCount.ToString();
            }
        }

        private void button_DeleteDriver_Click(object sender, EventArgs e)
        {
            if (iCurrentIndex >= 0)
            {
                // Hides an open gender editor so it does not stay over a removed row.
                if(comboBoxGender.Visible == true)
                {
                    comboBoxGender.Visible = !comboBoxGender.Visible;
                }

                //删除驾驶员信息
                listViewDriverInfo.Items[iCurrentIndex].Remove();

                //驾驶员个数
                iDriverCount = listViewDriverInfo.Items.Count;
                textBox_iDriverCount.Text = iDriverCount.ToString();
            }

            // Reset even when nothing was deleted, so a second Delete needs a new row click.
            iCurrentIndex = -1;
        }

        private void button_Reset_Click(object sender, EventArgs e)
        {
            // Restores only the driver rows from the last reply; plate and vehicle fields are left
            // as edited. If no reply has arrived yet, the list stays empty and the count box is
            // untouched.
            listViewDriverInfo.Items.Clear();
            if (null == DriverList) { return; }

            //驾驶员个数
            iDriverCount = DriverList.Count;
            textBox_iDriverCount.Text = iDriverCount.ToString();
            foreach (Object obj in DriverList)
            {
                GARNEMEX_PUCFG_DriverInfo Driver = (GARNEMEX_PUCFG_DriverInfo)obj;
                ListViewItem lItem = new ListViewItem();
                lItem.SubItems.Clear();
                lItem.SubItems[0].Text = Driver.stPerson.szName;
                lItem.SubItems.Add(GetGenderString(Driver.stPerson.sGender));
                lItem.SubItems.Add(Driver.stPerson.sAge.ToString());
                lItem.SubItems.Add(Driver.szCardId);
                lItem.SubItems.Add(Driver.szCertificateID);
                lItem.SubItems.Add(Driver.szIssuingAgency);
                listViewDriverInfo.Items.Add(lItem);
            }
        }

        private void textBox_iCityId_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                int ch = e.KeyChar;

                // Allows only digits '0'–'9' (codes 48–57) and backspace (8). Typed characters are
                // suppressed, and with MaxLength 6 the city id has at most six digits.
                if (ch < 48 || ch > 57)
                {
                    if (ch != 8)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception exp)
            {
            }
        }

        private void textBox_iDriverCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                int ch = e.KeyChar;

                // Same digit filter as the city id, although this box is read-only and filled by
                // code.
                if (ch < 48 || ch > 57)
                {
                    if (ch != 8)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// 除非成功,否则不管是否能操作成功设备配置信息都与管理端配置一样
        /// </summary>
        /// <returns></returns>
        public bool applyCarInfo()
        {
            //没有选中的PU，直接返回
            if (null == m_globalParam.garnemexSession.DefaultSession
                || null == m_currentPu
                || 0 == m_currentPu.onlineControl.DeviceCount)
            {
                // Returns false only when there is no session, no current unit or DeviceCount is
                // 0. Otherwise it returns true even if the SDK call fails, after showing a status
                // message.
                return false;
            }

            // Used below to turn gender text back into a code: the male string gives 0, and any
            // other text gives 1.
            string strMale = MultiLanguage.ConvertString("PuConf_CarInfo", "strMale", "男");

            //车辆属性信息
            GARNEMEX_PUCFG_CarInfo stCarInfo = new GARNEMEX_PUCFG_CarInfo();

            //车牌域
            //此处可能是设备读取上限未改变，输入任意内容，设备都会报表准备状态
            //未知含义，字符串最大长度是6个字符，因此做此限制
            if (0 != textBox_iCityId.Text.Length)
            {
                // Empty boxes leave the struct's default 0. Convert.ToInt32 throws on non-numeric
                // text; the city id box is key-filtered, but the plate type box is not.
                stCarInfo.stLicencePlate.iCityId = Convert.ToInt32(textBox_iCityId.Text);
            }

            // The combo index goes back to the device code, e.g. index 0 is sent as 1.
            stCarInfo.stLicencePlate.iColor = TransferIndexToColor(comboBox_Color.SelectedIndex);

            if (0 != textBox_Type.Text.Length)
            {
                stCarInfo.stLicencePlate.iType = Convert.ToInt32(textBox_Type.Text);
            }
            stCarInfo.stLicencePlate.szNumber = textBox_Number.Text;
            stCarInfo.stLicencePlate.szVAO = textBox_VAO.Text;

            //驾驶员个数
            if (0 != textBox_iDriverCount.Text.Length)
            {
                // The text is kept equal to the row count by reply, Add, Delete and Reset, so the
                // count matches the drivers filled below.
                stCarInfo.iDriverCount = Convert.ToInt32(textBox_iDriverCount.Text);
            }

            //上限文档中为184个字符(汉字是双字符)
            stCarInfo.szVehicleType = textBox_VehicleType.Text;
            //上限文档中为33个字符(33个半角字母和数字组成的字符串)
            stCarInfo.szVIN_EngineNo = textBox_VIN_EngineNo.Text;
            //上限文档中为184个字符(汉字是双字符)
            stCarInfo.szOwner = textBox_Owner.Text;

            // Always 8 entries; only the first Items.Count are filled and the rest keep default
            // values.
            stCarInfo.stDriver = new GARNEMEX_PUCFG_DriverInfo[8];

            //驾驶员信息

            for(int j=0;j<listViewDriverInfo.Items.Count;j++)
            {
                stCarInfo.stDriver[j].stPerson.szName = listViewDriverInfo.Items[j].SubItems[0].Text;
                stCarInfo.stDriver[j].stPerson.sGender = (short)(strMale == listViewDriverInfo.Items[j].SubItems[1].Text ? 0 : 1);
                // Age cells are parsed here; the cell editor filters keys to digits, but an empty
                // cell makes Convert.ToInt32 throw.
                stCarInfo.stDriver[j].stPerson.sAge = (short)Convert.ToInt32(listViewDriverInfo.Items[j].SubItems[2].Text);
                stCarInfo.stDriver[j].szCardId = listViewDriverInfo.Items[j].SubItems[3].Text;
                stCarInfo.stDriver[j].szCertificateID = listViewDriverInfo.Items[j].SubItems[4].Text;
                stCarInfo.stDriver[j].szIssuingAgency = listViewDriverInfo.Items[j].SubItems[5].Text;
            }

            // Allocates unmanaged memory the size of the whole struct and copies it in; false is
            // passed because the new buffer holds no earlier structure to release.
            IntPtr stBuf = System.Runtime.InteropServices.Marshal.AllocHGlobal(Marshal.SizeOf(stCarInfo.GetType()));
            System.Runtime.InteropServices.Marshal.StructureToPtr(stCarInfo, stBuf, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuCarInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentPu.id), stBuf)))
            {
                string strMsg = MultiLanguage.ConvertString("PuConf_CarInfo", "SET_CAR_INFO_FALL", "配置车辆管理信息失败");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(strMsg), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_TYPE_STATUS);
                // On failure the status message is posted and the buffer is freed.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(stBuf);
            }

            return true;
        }

        private void textBoxShowText_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                int ch = e.KeyChar;

                // A key arriving with no edit open just hides the editor.
                if (iInterval < 0)
                {
                    textBoxShowText.Visible = false;
                    return;
                }
                //年龄
                if (2 == iInterval)
                {
                    // The age column (2) accepts only digits and backspace.
                    if (ch < 48 || ch > 57)
                    {
                        if (ch != 8)
                        {
                            e.Handled = true;
                        }
                    }
                }
                //判断点击确定键
                if (13 == ch)
                {
                    // Enter (code 13) commits the text into the edited row's column and closes the
                    // editor. This also works in the age column, where Enter has just been marked
                    // handled by the digit filter.
                    listItem.SubItems[iInterval].Text = textBoxShowText.Text;
                    textBoxShowText.Visible = false;
                    iInterval = -1;
                }
            }
            catch (Exception exp)
            {
            }
        }

        private void comboBoxGender_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxGender_SelectedValueChanged(object sender, EventArgs e)
        {
            // Writes only when the edited row is still selected; changes made while no row is
            // selected, such as the initial selection, are ignored.
            if (!listItem.Selected)
            {
                return;
            }

            listItem.SubItems[1].Text = comboBoxGender.Text;
            comboBoxGender.Visible = false;
        }

        private void tabPage_CarInfo_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 国际化
        /// </summary>
        public void ChangeLanguage()
        {
            // Applies localized strings and fonts to this control's children; InitControls calls
            // it before building list captions.
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
