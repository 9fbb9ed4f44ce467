/*
 * Lets the user pick an alarm event source: a kind of event from a drop-down list and an object
 * from a tree, and turns that pair into an EventSource. Choosing a kind clears the tree and
 * refills it from the shared session data in m_globalParam: devices with their video-in, alarm-in
 * or GPS channels, storage servers, or user groups and users. Each node keeps its kind as an int
 * in Tag and an id in Name. An OK close first checks that the selected node fits the chosen kind,
 * and the Source property, read afterwards, maps list position and node to an event code, a device
 * id and a channel index. A search box walks the tree forward from the selection, and an
 * owner-draw handler paints each label as a black name and a grey bracketed id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager;
using static SelraRix.AlarmEventAction;
using static SelraRix.NruManage;
using static SelraRix.CuSession;
using static SelraRix.UserGroupInfo;

namespace SmartEyeManager.AlarmEventManager
{
    /** 
     * @brief 该类为创建源表单的类.
     */
    public class FormCreateSource : Form
    {
        /// <summary>
        /// Kinds of tree node. Every node built here stores one of these as a boxed int in Tag,
        /// which FormClosing, Source and the draw handler read back with an (int) cast. Only
        /// VIDEO_IN, ALERT_IN and GPS nodes are children of a device node, so for those three kinds
        /// the device id is read from the parent node.
        /// </summary>
        public const int TREE_NODE_TYPE_PU = 0;
        public const int TREE_NODE_TYPE_NRU = 1;
        public const int TREE_NODE_TYPE_GROUP = 2;
        public const int TREE_NODE_TYPE_USER = 3;
        public const int TREE_NODE_TYPE_VIDEO_IN = 4;
        public const int TREE_NODE_TYPE_ALERT_IN = 5;
        public const int TREE_NODE_TYPE_GPS = 6;

        /// <summary>
        /// Positions in imageListAlarmSource, whose images get their key names in
        /// InitializeComponent. Each constant must match the image order in that list, so inserting
        /// an image shifts every later index.
        /// </summary>
        internal const int IMAGE_IDX_CHANNEL_ONLINE = 0;
        internal const int IMAGE_IDX_CHANNEL_OFFLINE = 1;
        internal const int IMAGE_IDX_VIDEOIN_ONLINE     = 2;
        internal const int IMAGE_IDX_VIDEOIN_OFFLINE    = 3;
        internal const int IMAGE_IDX_AUDIOIN_ONLINE = 4;
        internal const int IMAGE_IDX_AUDIOIN_OFFLINE = 5;
        internal const int IMAGE_IDX_AUDIOOUT_ONLINE = 6;
        internal const int IMAGE_IDX_AUDIOOUT_OFFLINE = 7;
        internal const int IMAGE_IDX_GPS_ONLINE = 8;
        internal const int IMAGE_IDX_GPS_OFFLINE = 9;
        internal const int IMAGE_IDX_PTZ_ONLINE     = 10;
        internal const int IMAGE_IDX_PTZ_OFFLINE    = 11;
        internal const int IMAGE_IDX_PU_DEVICE_ONLINE   = 12;
        internal const int IMAGE_IDX_PU_DEVICE_OFFLINE = 13;
        internal const int IMAGE_IDX_SESSION_DEVICE_ONLINE = 14;
        internal const int IMAGE_IDX_SESSION_DEVICE_OFFLINE = 15;
        internal const int IMAGE_IDX_SERIAL_ONLINE  = 16;
        internal const int IMAGE_IDX_SERIAL_OFFLINE = 17;
        internal const int IMAGE_IDX_STORAGE_ONLINE = 18;
        internal const int IMAGE_IDX_STORAGE_OFFLINE    = 19;
        internal const int IMAGE_IDX_ETHERNET_ONLINE    = 20;
        internal const int IMAGE_IDX_ETHERNET_OFFLINE = 21;
        internal const int IMAGE_IDX_PU_SERVER_ONLINE = 22;
        internal const int IMAGE_IDX_PU_SERVER_OFFLINE = 23;
        internal const int IMAGE_IDX_RADIO_ONLINE = 24;
        internal const int IMAGE_IDX_RADIO_OFFLINE = 25;
        internal const int IMAGE_IDX_WIFI_ONLINE = 26;
        internal const int IMAGE_IDX_WIFI_OFFLINE = 27;
        internal const int IMAGE_IDX_ALERTIN_ONLINE = 29;
        internal const int IMAGE_IDX_ALERTIN_OFFLINE = 30;
        internal const int IMAGE_IDX_ALERTOUT_ONLINE = 31;
        internal const int IMAGE_IDX_ALERTOUT_OFFLINE = 32;
        internal const int IMAGE_IDX_GROUP_ENABLE    = 33;
        internal const int IMAGE_IDX_USER_ENABLE = 34;

        /// <summary>
        /// Positions in the event-kind list that ChangeLanguage fills. The closing check, the tree
        /// refill and Source all branch on SelectedIndex against these values, so the list order
        /// and these numbers must change together.
        /// </summary>
        private const int COMBO_BOX_SELECT_DISKERROR = 0;
        private const int COMBO_BOX_SELECT_VIDEOLOST = 1;
        private const int COMBO_BOX_SELECT_VIDEOMD = 2;
        private const int COMBO_BOX_SELECT_VIDEOOCCLUSION = 3;
        private const int COMBO_BOX_SELECT_ALERTIN = 4;
        private const int COMBO_BOX_SELECT_PERIOD = 5;
        private const int COMBO_BOX_SELECT_PUONLINE = 6;
        private const int COMBO_BOX_SELECT_PUOFFLINE = 7;
        private const int COMBO_BOX_SELECT_LOWTEMPERATURE = 8;
        private const int COMBO_BOX_SELECT_HIGHTEMPERATURE          = 9;
        private const int COMBO_BOX_SELECT_SLOWSPEED = 10;
        private const int COMBO_BOX_SELECT_OVERSPEED = 11;
        private const int COMBO_BOX_SELECT_INTOREGION = 12;
        private const int COMBO_BOX_SELECT_OUTREGION = 13;
        private const int COMBO_BOX_SELECT_LOWVOLTAGE = 14;
        private const int COMBO_BOX_SELECT_HIGHVOLTAGE = 15;
        private const int COMBO_BOX_SELECT_DEVICESTILL = 16;
        private const int COMBO_BOX_SELECT_DEVICEINVERTED = 17;
        private const int COMBO_BOX_SELECT_REMBATTERY = 18;
        private const int COMBO_BOX_SELECT_DISASSEMBLE = 19;
        private const int COMBO_BOX_SELECT_NRUONLINE    = 20;
        private const int COMBO_BOX_SELECT_NRUOFFLINE = 21;
        private const int COMBO_BOX_SELECT_USERLOGIN = 22;
        private const int COMBO_BOX_SELECT_USERLOGOUT = 23;
        private const int COMBO_BOX_SELECT_FACE = 24;

        /// <summary>
        /// Event codes written to iEventType. Several kinds have no constant of their own; Source
        /// reaches them by adding the kind's list offset to one of these bases.
        /// </summary>
        private const int EVENT_TYPE_PU_DISK_ERR = 1;
        private const int EVENT_TYPE_PU_FACE = 3;
        private const int EVENT_TYPE_CHANNEL_VIDEOLOST = 4096;
        private const int EVENT_TYPE_ALERT_IN = 4099;
        private const int EVENT_TYPE_TIMER = 4100;
        private const int EVENT_TYPE_DEVICE_ONLINE = 4101;
        private const int EVENT_TYPE_DEVICE_OFFLINE = 4102;
        private const int EVENT_TYPE_GPS_LOW_SPEED_ALERT = 4105;
        private const int EVENT_TYPE_GPS_STILL = 4111;
        private const int EVENT_TYPE_GPS_INVERTED = 4112;
        private const int EVENT_TYPE_GPS_BATTERY_LOST = 4113;
        private const int EVENT_TYPE_GPS_DISASSEMBLE = 4114;
        private const int EVENT_TYPE_NRU_ONLINE = 8192;
        private const int EVENT_TYPE_NRU_OFFLINE = 8193;
        private const int EVENT_TYPE_USER_LOGIN = 20480;
        private const int EVENT_TYPE_USER_LOGOUT = 20481;

        /// <summary>
        /// Owns the image list created in InitializeComponent, so Dispose releases it along with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ComboBox comboBoxSourceType;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds the candidate source objects for the current event kind; it is cleared and rebuilt
        /// whenever the kind changes.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewTarget;
        private System.Windows.Forms.Label labelPeriod;
        /// <summary>
        /// Shown only for the periodic kind. Its value, between the default minimum of 0 and the
        /// maximum of 1000, is passed on in iSubDevIdx.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownPeriod;
        private System.Windows.Forms.TextBox textBoxSourceSearch;
        private System.Windows.Forms.Button buttonSourceSearch;
        public System.Windows.Forms.ImageList imageListAlarmSource;

        /** 
         * @brief 类Global_Parama的引用.
         */
        private ManagerGlobalParam m_globalParam;

        /** 
         * @brief 按类型排序的数据类.
         */
        private AlarmSourceSort m_alarmSorceSort;
        /// <summary>
        /// Set from the selection at the start of each search and then to the node the search
        /// finds. Because the hit also becomes the selection, a repeated search continues after it.
        /// </summary>
        private System.Windows.Forms.TreeNode m_tnCurrent = null; // 上一次选中的节点
        
        /** 
         * @brief 重写Dispose方法,以及释放资源.
         * @param disposing 标志是否要释放所有资源.
         */
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the disposing path; the base call runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /** 
         * @brief 初始化界面各组件.
         */
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateSource));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.comboBoxSourceType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.treeViewTarget = new System.Windows.Forms.TreeView();
            this.imageListAlarmSource = new System.Windows.Forms.ImageList(this.components);
            this.labelPeriod = new System.Windows.Forms.Label();
            this.numericUpDownPeriod = new System.Windows.Forms.NumericUpDown();
            this.textBoxSourceSearch = new System.Windows.Forms.TextBox();
            this.buttonSourceSearch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(263, 368);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(344, 368);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // comboBoxSourceType
            // 
            this.comboBoxSourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSourceType.FormattingEnabled = true;
            this.comboBoxSourceType.Items.AddRange(new object[] {
            "磁盘错误",
            "视频丢失",
            "运动检测",
            "视频遮挡",
            "报警输入",
            "周期报警",
            "设备上线",
            "设备下线",
            "低温报警",
            "高温报警",
            "低速报警",
            "超速报警",
            "进入区域",
            "离开区域",
            "低压报警",
            "高压报警",
            "存储服务器上线",
            "存储服务器下线",
            "用户登录",
            "用户注销"});
            this.comboBoxSourceType.Location = new System.Drawing.Point(135, 12);
            this.comboBoxSourceType.Name = "comboBoxSourceType";
            this.comboBoxSourceType.Size = new System.Drawing.Size(171, 20);
            this.comboBoxSourceType.TabIndex = 2;
            this.comboBoxSourceType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSourceType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "事件类型: ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // treeViewTarget
            // 
            this.treeViewTarget.BackColor = System.Drawing.Color.AliceBlue;
            this.treeViewTarget.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewTarget.HideSelection = false;
            this.treeViewTarget.ImageIndex = 0;
            this.treeViewTarget.ImageList = this.imageListAlarmSource;
            this.treeViewTarget.Location = new System.Drawing.Point(12, 65);
            this.treeViewTarget.Name = "treeViewTarget";
            this.treeViewTarget.SelectedImageIndex = 0;
            this.treeViewTarget.Size = new System.Drawing.Size(407, 297);
            this.treeViewTarget.TabIndex = 4;
            this.treeViewTarget.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewTarget_DrawNode);
            // 
            // imageListAlarmSource
            // 
            this.imageListAlarmSource.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAlarmSource.ImageStream")));
            this.imageListAlarmSource.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAlarmSource.Images.SetKeyName(0, "ChannelOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(1, "ChannelOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(2, "VideoInOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(3, "VideoInOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(4, "AudioInOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(5, "AudioInOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(6, "AudioOutOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(7, "AudioOutOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(8, "GpsOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(9, "GpsOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(10, "PtzOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(11, "PtzOffLine.png");
            this.imageListAlarmSource.Images.SetKeyName(12, "DeviceOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(13, "DeviceOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(14, "ServerOnLine.png");
            this.imageListAlarmSource.Images.SetKeyName(15, "ServerOffLine.png");
            this.imageListAlarmSource.Images.SetKeyName(16, "SerialOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(17, "SerialOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(18, "StoreOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(19, "StoreOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(20, "Ethernet.png");
            this.imageListAlarmSource.Images.SetKeyName(21, "EthernetOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(22, "PuServer.png");
            this.imageListAlarmSource.Images.SetKeyName(23, "PuServerOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(24, "Radio.png");
            this.imageListAlarmSource.Images.SetKeyName(25, "RadioOffLine.png");
            this.imageListAlarmSource.Images.SetKeyName(26, "Wifi.png");
            this.imageListAlarmSource.Images.SetKeyName(27, "WifiOffLine.png");
            this.imageListAlarmSource.Images.SetKeyName(28, "PuFolder.png");
            this.imageListAlarmSource.Images.SetKeyName(29, "AlertInOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(30, "AlertInOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(31, "AlertOutOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(32, "AlertOutOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(33, "GroupEnable_16.png");
            this.imageListAlarmSource.Images.SetKeyName(34, "UserEnable_16.png");
            // 
            // labelPeriod
            // 
            this.labelPeriod.AutoSize = true;
            this.labelPeriod.Location = new System.Drawing.Point(255, 43);
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Size = new System.Drawing.Size(65, 12);
            this.labelPeriod.TabIndex = 7;
            this.labelPeriod.Text = "触发间隔: ";
            this.labelPeriod.Visible = false;
            // 
            // numericUpDownPeriod
            // 
            this.numericUpDownPeriod.Location = new System.Drawing.Point(326, 40);
            this.numericUpDownPeriod.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownPeriod.Name = "numericUpDownPeriod";
            this.numericUpDownPeriod.Size = new System.Drawing.Size(93, 21);
            this.numericUpDownPeriod.TabIndex = 8;
            this.numericUpDownPeriod.Visible = false;
            // 
            // textBoxSourceSearch
            // 
            this.textBoxSourceSearch.Location = new System.Drawing.Point(66, 38);
            this.textBoxSourceSearch.Name = "textBoxSourceSearch";
            this.textBoxSourceSearch.Size = new System.Drawing.Size(79, 21);
            this.textBoxSourceSearch.TabIndex = 9;
            // 
            // buttonSourceSearch
            // 
            this.buttonSourceSearch.Location = new System.Drawing.Point(160, 38);
            this.buttonSourceSearch.Name = "buttonSourceSearch";
            this.buttonSourceSearch.Size = new System.Drawing.Size(53, 21);
            this.buttonSourceSearch.TabIndex = 10;
            this.buttonSourceSearch.Text = "查找";
            this.buttonSourceSearch.UseVisualStyleBackColor = true;
            this.buttonSourceSearch.Click += new System.EventHandler(this.buttonSourceSearch_Click);
            // 
            // FormCreateSource
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(431, 403);
            this.Controls.Add(this.buttonSourceSearch);
            this.Controls.Add(this.textBoxSourceSearch);
            this.Controls.Add(this.numericUpDownPeriod);
            this.Controls.Add(this.labelPeriod);
            this.Controls.Add(this.treeViewTarget);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxSourceType);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormCreateSource";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "创建事件源";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCreateSource_FormClosing);
            this.Load += new System.EventHandler(this.FormCreateSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /** 
         * @brief 窗体的构造函数.
         * @param global ManagerGlobalParam类的引用.
         */
        public FormCreateSource(ManagerGlobalParam global)
        {
            // The shared parameters must be stored before SelectedIndex is set, because setting it
            // to 0 raises SelectedIndexChanged, which fills the tree from m_globalParam straight
            // away.
            m_globalParam = global;
            InitializeComponent();
            comboBoxSourceType.SelectedIndex = 0;
            m_alarmSorceSort = new AlarmSourceSort();
        }

        /** 
         * @brief 关闭窗体时,对界面进行相应的处理.
         * @param sender 触发的对象.
         * @param e 事件参数.
         */
        private void FormCreateSource_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is checked. Cancel, Escape or the close box close the dialog
            // without any selection rule.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            // Source reads SelectedNode without checking it, so an OK close with nothing selected
            // is refused here. Setting e.Cancel keeps the dialog open.
            if (treeViewTarget.SelectedNode == null)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择事件源对象"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);
                e.Cancel = true;
                return;
            }
            // Channel kinds need a channel node of the matching type, because Source takes the
            // device id from its parent and the channel index from its position. Kinds not listed
            // in this switch accept any selected node.
            switch (comboBoxSourceType.SelectedIndex)
            {
                case COMBO_BOX_SELECT_VIDEOLOST:
                case COMBO_BOX_SELECT_VIDEOMD:
                case COMBO_BOX_SELECT_VIDEOOCCLUSION:
                    // Video lost, motion detection and occlusion accept only video-input nodes, so
                    // a device node picked from the same tree is refused.
                    if ((int)treeViewTarget.SelectedNode.Tag != TREE_NODE_TYPE_VIDEO_IN)
                    {
                        CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个通道"),
                            MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                    }
                    break;
                // Alarm-in, temperature and voltage kinds all come from the alarm-input tree and
                // accept only its channel nodes.
                case COMBO_BOX_SELECT_ALERTIN:
                case COMBO_BOX_SELECT_LOWTEMPERATURE:
                case COMBO_BOX_SELECT_HIGHTEMPERATURE:
                case COMBO_BOX_SELECT_LOWVOLTAGE:
                case COMBO_BOX_SELECT_HIGHVOLTAGE:
                    if ((int)treeViewTarget.SelectedNode.Tag != TREE_NODE_TYPE_ALERT_IN)
                    {
                        CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个通道"),
                            MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                    }
                    break;
                // Speed, region and device-still kinds accept only GPS channel nodes.
                case COMBO_BOX_SELECT_SLOWSPEED:
                case COMBO_BOX_SELECT_OVERSPEED:
                case COMBO_BOX_SELECT_INTOREGION:
                case COMBO_BOX_SELECT_OUTREGION:
                case COMBO_BOX_SELECT_DEVICESTILL:
                    if ((int)treeViewTarget.SelectedNode.Tag != TREE_NODE_TYPE_GPS)
                    {
                        CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个通道"),
                            MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                    }
                    break;
            }
        }

        /** 
         * @brief 显示该节点的子节点列表(显示两棵树).
         */
        private void showPuNruTree()
        {
            // Devices are added first and each server is then inserted at position 0, so every
            // server ends up above every device.
            showPuTree();
            showNruTree();
        }

        /** 
         * @brief 显示该节点下的网络录像机列表.
         */
        private void showNruTree()
        {
            TreeNode nruNode;
            // Inserting at position 0 reverses list order: for servers S1, S2, S3 the tree shows
            // S3, S2, S1.
            foreach (Nru nru in m_globalParam.nruManager.NruList)
            {
                nruNode = new TreeNode();
                // A server without a name is labelled by its id. Name always holds the id, which
                // Source copies into szID.
                if (nru.Name.Length > 0)
                {
                    nruNode.Text = nru.Name;
                }
                else
                {
                    nruNode.Text = nru.id;
                }
                nruNode.Name = nru.id;
                nruNode.Tag = TREE_NODE_TYPE_NRU;
                // Servers always get the online icon; no status is read for them.
                nruNode.SelectedImageIndex = nruNode.ImageIndex = IMAGE_IDX_SESSION_DEVICE_ONLINE;
                treeViewTarget.Nodes.Insert(0, nruNode);
            }
        }

        /** 
         * @brief 显示该节点下的设备节点(设备节点树).
         */
        private void showPuTree()
        {
            TreeNode puNode;
            string[] strPuId;
            string puIdOnly = string.Empty;
            foreach (Pu pu in m_globalParam.garnemexSession.PuList)
            {
                puNode = new TreeNode();
                // The label shows only the part after the first underscore: "abc_123" shows 123,
                // "a_b_c" shows b, and an id with no underscore is shown whole.
                strPuId = pu.id.Split('_');
                if (strPuId.Length < 2)
                {
                    puIdOnly = pu.id;
                }
                else
                {
                    puIdOnly = strPuId[1];
                }
                // The [|] marker splits the label for treeViewTarget_DrawNode. It stays inside
                // Text, so searches and the target string built by Source both see it.
                puNode.Text = string.Format("{0}[|]({1})", pu.Name, puIdOnly);
                puNode.Name = pu.id;
                puNode.Tag = TREE_NODE_TYPE_PU;
                // Online devices are inserted at the top and offline ones appended at the end. For
                // P1 online, P2 offline and P3 online the tree shows P3, P1, P2.
                if (pu.onlineStatus)
                {
                    puNode.SelectedImageIndex = puNode.ImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE;
                    treeViewTarget.Nodes.Insert(0, puNode);
                }
                else
                {
                    puNode.SelectedImageIndex = puNode.ImageIndex = IMAGE_IDX_PU_DEVICE_OFFLINE;
                    treeViewTarget.Nodes.Add(puNode);
                }
            }
        }

        /** 
         * @brief 显示该节点视频输入节点列表(设备视频节点树).
         */
        private void showVideoInTree()
        {
            TreeNode puNode;
            string[] strPuId;
            string puIdOnly = string.Empty;
            int i;
            TreeNode videoInNode;
            foreach (Pu pu in m_globalParam.garnemexSession.PuList)
            {
                puNode = new TreeNode();
                strPuId = pu.id.Split('_');
                if (strPuId.Length < 2)
                {
                    puIdOnly = pu.id;
                }
                else
                {
                    puIdOnly = strPuId[1];
                }
                puNode.Text = string.Format("{0}[|]({1})", pu.Name, puIdOnly);
                // One child per video input. The child's Index equals i because children are added
                // in order, and Source relies on that to find the channel.
                for (i = 0; i < pu.videoIn.DeviceCount; i++)
                {
                    videoInNode = new TreeNode(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "视频输入") + i);
                    videoInNode.Name = i.ToString();
                    videoInNode.Tag = TREE_NODE_TYPE_VIDEO_IN;
                    // Channel icons follow the device's online status; no per-channel state is
                    // read.
                    if (pu.onlineStatus)
                    {
                        videoInNode.SelectedImageIndex = videoInNode.ImageIndex = IMAGE_IDX_VIDEOIN_ONLINE;
                    }
                    else
                    {
                        videoInNode.SelectedImageIndex = videoInNode.ImageIndex = IMAGE_IDX_VIDEOIN_OFFLINE;
                    }
                    puNode.Nodes.Add(videoInNode);
                }
                // Name holds the full device id, not the shortened one from the label, so Source
                // can pass it to getPu.
                puNode.Name = pu.id;
                puNode.Tag = TREE_NODE_TYPE_PU;
                if (pu.onlineStatus)
                {
                    puNode.SelectedImageIndex = puNode.ImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE;
                    treeViewTarget.Nodes.Insert(0, puNode);
                }
                else
                {
                    puNode.SelectedImageIndex = puNode.ImageIndex = IMAGE_IDX_PU_DEVICE_OFFLINE;
                    treeViewTarget.Nodes.Add(puNode);
                }
            }
        }

        /** 
         * @brief 显示该节点下的设备报警节点(设备报警节点树).
         */
        private void showAlertInTree()
        {
            TreeNode puNode;
            string[] strPuId;
            string puIdOnly = string.Empty;
            int i;
            TreeNode alertInNode;
            foreach (Pu pu in m_globalParam.garnemexSession.PuList)
            {
                puNode = new TreeNode();
                strPuId = pu.id.Split('_');
                if (strPuId.Length < 2)
                {
                    puIdOnly = pu.id;
                }
                else
                {
                    puIdOnly = strPuId[1];
                }
                puNode.Text = string.Format("{0}[|]({1})", pu.Name, puIdOnly);
                // One child per alarm input, built the same way as the video-input children, with
                // the same index rule.
                for (i = 0; i < pu.alertIn.DeviceCount; i++)
                {
                    alertInNode = new TreeNode(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "报警输入") + i);
                    alertInNode.Name = i.ToString();
                    alertInNode.Tag = TREE_NODE_TYPE_ALERT_IN;
                    if (pu.onlineStatus)
                    {
                        alertInNode.SelectedImageIndex = alertInNode.ImageIndex = IMAGE_IDX_ALERTIN_ONLINE;
                    }
                    else
                    {
                        alertInNode.SelectedImageIndex = alertInNode.ImageIndex = IMAGE_IDX_ALERTIN_OFFLINE;
                    }
                    puNode.Nodes.Add(alertInNode);
                }
                puNode.Name = pu.id;
                puNode.Tag = TREE_NODE_TYPE_PU;
                if (pu.onlineStatus)
                {
                    puNode.SelectedImageIndex = puNode.ImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE;
                    treeViewTarget.Nodes.Insert(0, puNode);
                }
                else
                {
                    puNode.SelectedImageIndex = puNode.ImageIndex = IMAGE_IDX_PU_DEVICE_OFFLINE;
                    treeViewTarget.Nodes.Add(puNode);
                }
            }
        }

        /**
         * @brief 显示该节点下的设备GPS节点树.
         */
        private void showGpsTree()
        {
            TreeNode puNode;
            string[] strPuId;
            string puIdOnly = string.Empty;
            int i;
            TreeNode gpsNode;
            foreach (Pu pu in m_globalParam.garnemexSession.PuList)
            {
                puNode = new TreeNode();
                strPuId = pu.id.Split('_');
                if (strPuId.Length < 2)
                {
                    puIdOnly = pu.id;
                }
                else
                {
                    puIdOnly = strPuId[1];
                }
                puNode.Text = string.Format("{0}[|]({1})", pu.Name, puIdOnly);
                // The number of GPS children comes from gpsChannelCnt. Their labels are not
                // localized, for example GPS0 and GPS1.
                for (i = 0; i < pu.gpsChannelCnt; i++)
                {
                    gpsNode = new TreeNode("GPS" + i);
                    gpsNode.Name = i.ToString();
                    gpsNode.Tag = TREE_NODE_TYPE_GPS;
                    if (pu.onlineStatus)
                    {
                        gpsNode.SelectedImageIndex = gpsNode.ImageIndex = IMAGE_IDX_GPS_ONLINE;
                    }
                    else
                    {
                        gpsNode.SelectedImageIndex = gpsNode.ImageIndex = IMAGE_IDX_GPS_OFFLINE;
                    }
                    puNode.Nodes.Add(gpsNode);
                }
                puNode.Name = pu.id;
                puNode.Tag = TREE_NODE_TYPE_PU;
                if (pu.onlineStatus)
                {
                    puNode.SelectedImageIndex = puNode.ImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE;
                    treeViewTarget.Nodes.Insert(0, puNode);
                }
                else
                {
                    puNode.SelectedImageIndex = puNode.ImageIndex = IMAGE_IDX_PU_DEVICE_OFFLINE;
                    treeViewTarget.Nodes.Add(puNode);
                }
            }
        }

        /** 
         * @brief 显示该节点下的用户节点(用户节点树).
         */
        private void showUserTree()
        {
            // Only top-level groups are walked here; addGroupNode descends into the child groups
            // itself.
            for (int i = 0; i < m_globalParam.userGroupInfo.m_groupList.Count; i++)
            {
                GroupInfo gourpItem = (GroupInfo)m_globalParam.userGroupInfo.m_groupList[i];
                addGroupNode(treeViewTarget.Nodes, gourpItem);
            }
        }

        /**
         * @brief 添加用户组节点.
         * @param parentNodes 父节点集合.
         * @param group 用户组信息.
         * @return 子节点集合.
         */
        private TreeNode addGroupNode(TreeNodeCollection parentNodes, GroupInfo group)
        {
            TreeNode groupNode = new TreeNode();
            groupNode.Text = group.Name;
            groupNode.Name = group.id;
            groupNode.Tag = TREE_NODE_TYPE_GROUP;
            groupNode.SelectedImageIndex = groupNode.ImageIndex = IMAGE_IDX_GROUP_ENABLE;
            // A group with no child groups and no users gets a node with no children.
            if (group.childGroupList.Count > 0 || group.userList.Count > 0)
            {
                for (int i = 0; i < group.childGroupList.Count; i++)
                {
                    GroupInfo childGroup = (GroupInfo)group.childGroupList[i];
                    // With LinkGroup set, child groups nest under this group's node. Otherwise
                    // they go into parentNodes, the same collection this group's node would join,
                    // which puts them one level higher.
                    if (group.LinkGroup)
                    {
                        addGroupNode(groupNode.Nodes, childGroup);
                    }
                    else
                    {
                        addGroupNode(parentNodes, childGroup);
                    }
                }
                // Users always go under this group's node, whichever way LinkGroup is set.
                for (int j = 0; j < group.userList.Count; j++)
                {
                    UserInfo user = (UserInfo)group.userList[j];
                    addUserNode(groupNode.Nodes, user);
                }
            }
            // Writes the new node into the GroupInfo held by m_globalParam, replacing any node
            // stored there earlier.
            group.userTreeNode = groupNode;
            // The node is added to parentNodes only when LinkGroup is set. Otherwise it is still
            // built and stored in userTreeNode, with its users beneath it, but it is not placed in
            // parentNodes.
            if (group.LinkGroup)
            {
                parentNodes.Add(groupNode);
            }
            return groupNode;
        }

        /**
         * @brief 添加用户节点,用户作为叶子节点.
         * @param parentNodes 父节点集合.
         * @param user 用户信息.
         */
        private void addUserNode(TreeNodeCollection parentNodes, UserInfo user)
        {
            TreeNode userNode = new TreeNode();
            // User labels use the [|] marker with the raw user id, so they draw as two parts; the
            // id is not shortened as device ids are.
            userNode.Text = string.Format("{0}[|]({1})", user.Name, user.id);
            userNode.Name = user.id;
            userNode.Tag = TREE_NODE_TYPE_USER;
            userNode.SelectedImageIndex = userNode.ImageIndex = IMAGE_IDX_USER_ENABLE;
            parentNodes.Add(userNode);
        }

        /** 
         * @brief 选择报警事件类型时对界面进行对应显示.
         * @param sender 触发的对象.
         * @param e 事件参数.
         */
        private void comboBoxSourceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tree is emptied first so each kind starts from a fresh set of nodes; the
            // previous selection is lost with it.
            treeViewTarget.Nodes.Clear();
            // The interval label and spin box appear only for the periodic kind.
            if (comboBoxSourceType.SelectedIndex == COMBO_BOX_SELECT_PERIOD)
            {
                labelPeriod.Visible = true;
                numericUpDownPeriod.Visible = true;
            }
            else
            {
                labelPeriod.Visible = false;
                numericUpDownPeriod.Visible = false;
            }
            // Each kind fills the tree with the objects it can come from: disk errors from devices
            // and servers, video kinds from video inputs, alarm, temperature and voltage kinds
            // from alarm inputs, and GPS kinds from GPS channels. Any index with no case, such as
            // -1, leaves the tree empty.
            switch (comboBoxSourceType.SelectedIndex)
            {
                case COMBO_BOX_SELECT_DISKERROR:
                    showPuNruTree();
                    break;
                case COMBO_BOX_SELECT_VIDEOLOST:
                case COMBO_BOX_SELECT_VIDEOMD:
                case COMBO_BOX_SELECT_VIDEOOCCLUSION:
                    showVideoInTree();
                    break;
                case COMBO_BOX_SELECT_PERIOD:
                case COMBO_BOX_SELECT_PUONLINE:
                case COMBO_BOX_SELECT_PUOFFLINE:
                case COMBO_BOX_SELECT_DEVICEINVERTED:
                case COMBO_BOX_SELECT_REMBATTERY:
                case COMBO_BOX_SELECT_DISASSEMBLE:
                case COMBO_BOX_SELECT_FACE:
                    showPuTree();
                    break;
                case COMBO_BOX_SELECT_ALERTIN:
                case COMBO_BOX_SELECT_LOWTEMPERATURE:
                case COMBO_BOX_SELECT_HIGHTEMPERATURE:
                case COMBO_BOX_SELECT_LOWVOLTAGE:
                case COMBO_BOX_SELECT_HIGHVOLTAGE:
                    showAlertInTree();
                    break;
                case COMBO_BOX_SELECT_SLOWSPEED:
                case COMBO_BOX_SELECT_OVERSPEED:
                case COMBO_BOX_SELECT_INTOREGION:
                case COMBO_BOX_SELECT_OUTREGION:
                case COMBO_BOX_SELECT_DEVICESTILL:
                    showGpsTree();
                    break;
                case COMBO_BOX_SELECT_NRUONLINE:
                case COMBO_BOX_SELECT_NRUOFFLINE:
                    showNruTree();
                    break;
                case COMBO_BOX_SELECT_USERLOGIN:
                case COMBO_BOX_SELECT_USERLOGOUT:
                    showUserTree();
                    break;
                default:
                    break;
            }
        }

        /** 
         * @brief 获取事件源.
         * @return 事件源.
         */
        public EventSource Source
        {
            get
            {
                // Meant to be read after an OK close. FormClosing has ensured a selected node, and
                // for channel kinds a node of the matching type.
                GARNEMEX_Event_Source upsource = new GARNEMEX_Event_Source();
                // Read after the dialog has closed: on Mono the tree has lost its handle then, and reads no selection without one.
                IntPtr treeHandle = treeViewTarget.Handle;
                // For channel nodes the device id comes from the parent, whose Name is the full
                // device id. For devices, servers, groups and users it is the node's own Name.
                if ((int)treeViewTarget.SelectedNode.Tag == TREE_NODE_TYPE_VIDEO_IN
                    || (int)treeViewTarget.SelectedNode.Tag == TREE_NODE_TYPE_ALERT_IN
                    || (int)treeViewTarget.SelectedNode.Tag == TREE_NODE_TYPE_GPS)
                {
                    upsource.szID = treeViewTarget.SelectedNode.Parent.Name;
                }
                else
                {
                    upsource.szID = treeViewTarget.SelectedNode.Name;
                }
                switch (comboBoxSourceType.SelectedIndex)
                {
                    case COMBO_BOX_SELECT_DISKERROR:
                        upsource.iEventType = EVENT_TYPE_PU_DISK_ERR;
                        break;
                    case COMBO_BOX_SELECT_VIDEOLOST:
                    case COMBO_BOX_SELECT_VIDEOMD:
                    case COMBO_BOX_SELECT_VIDEOOCCLUSION:
                        // Video kinds share one base: list positions 1, 2 and 3 give 4096, 4097
                        // and 4098.
                        upsource.iEventType = EVENT_TYPE_CHANNEL_VIDEOLOST;
                        upsource.iEventType += comboBoxSourceType.SelectedIndex - COMBO_BOX_SELECT_VIDEOLOST;
                        // The device is looked up again in the default session. If it is not found
                        // or has no video inputs, null is returned instead of a source.
                        Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, treeViewTarget.SelectedNode.Parent.Name);
                        if (pu == null || pu.videoIn.DeviceCount == 0)
                        {
                            return null;
                        }
                        // The channel index is the node's position among its siblings, which
                        // matches the loop index used when the children were built.
                        upsource.iSubDevIdx = treeViewTarget.SelectedNode.Index;
                        break;
                    case COMBO_BOX_SELECT_PERIOD:
                        upsource.iEventType = EVENT_TYPE_TIMER;
                        // For the periodic kind, the interval from the spin box travels in
                        // iSubDevIdx.
                        upsource.iSubDevIdx = (int)numericUpDownPeriod.Value;
                        break;
                    case COMBO_BOX_SELECT_PUONLINE:
                        upsource.iEventType = EVENT_TYPE_DEVICE_ONLINE;
                        break;
                    case COMBO_BOX_SELECT_PUOFFLINE:
                        upsource.iEventType = EVENT_TYPE_DEVICE_OFFLINE;
                        break;
                    case COMBO_BOX_SELECT_ALERTIN:
                    case COMBO_BOX_SELECT_LOWTEMPERATURE:
                    case COMBO_BOX_SELECT_HIGHTEMPERATURE:
                    case COMBO_BOX_SELECT_LOWVOLTAGE:
                    case COMBO_BOX_SELECT_HIGHVOLTAGE:
                        // Alarm-in, temperature and voltage kinds add their list offset to 4099:
                        // positions 4, 8, 9, 14 and 15 give 4099, 4103, 4104, 4109 and 4110.
                        upsource.iEventType = EVENT_TYPE_ALERT_IN + comboBoxSourceType.SelectedIndex - COMBO_BOX_SELECT_ALERTIN;
                        Pu pualert = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, treeViewTarget.SelectedNode.Parent.Name);
                        if (pualert == null || pualert.alertIn.DeviceCount == 0)
                        {
                            return null;
                        }
                        upsource.iSubDevIdx = treeViewTarget.SelectedNode.Index;
                        break;
                    case COMBO_BOX_SELECT_SLOWSPEED:
                    case COMBO_BOX_SELECT_OVERSPEED:
                    case COMBO_BOX_SELECT_INTOREGION:
                    case COMBO_BOX_SELECT_OUTREGION:
                        // Speed and region kinds add their offset to 4105: positions 10, 11, 12
                        // and 13 give 4105, 4106, 4107 and 4108.
                        upsource.iEventType = EVENT_TYPE_GPS_LOW_SPEED_ALERT + comboBoxSourceType.SelectedIndex - COMBO_BOX_SELECT_SLOWSPEED;
                        Pu pugps = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, treeViewTarget.SelectedNode.Parent.Name);
                        if (pugps == null || pugps.gpsChannelCnt == 0)
                        {
                            return null;
                        }
                        upsource.iSubDevIdx = treeViewTarget.SelectedNode.Index;
                        break;
                    // Device-still uses its own constant instead of the offset formula, but like
                    // the other GPS kinds it still needs a GPS node and a device with GPS
                    // channels.
                    case COMBO_BOX_SELECT_DEVICESTILL:
                        upsource.iEventType = EVENT_TYPE_GPS_STILL;
                        Pu pustill = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, treeViewTarget.SelectedNode.Parent.Name);
                        if (pustill == null || pustill.gpsChannelCnt == 0)
                        {
                            return null;
                        }
                        upsource.iSubDevIdx = treeViewTarget.SelectedNode.Index;
                        break;
                    // The remaining device kinds and the server and user kinds take a fixed code
                    // and do not set iSubDevIdx.
                    case COMBO_BOX_SELECT_DEVICEINVERTED:
                        upsource.iEventType = EVENT_TYPE_GPS_INVERTED;
                        break;
                    case COMBO_BOX_SELECT_REMBATTERY:
                        upsource.iEventType = EVENT_TYPE_GPS_BATTERY_LOST;
                        break;
                    case COMBO_BOX_SELECT_FACE:
                        upsource.iEventType = EVENT_TYPE_PU_FACE;
                        break;
                    case COMBO_BOX_SELECT_DISASSEMBLE:
                        upsource.iEventType = EVENT_TYPE_GPS_DISASSEMBLE;
                        break;
                    case COMBO_BOX_SELECT_NRUONLINE:
                        upsource.iEventType = EVENT_TYPE_NRU_ONLINE;
                        break;
                    case COMBO_BOX_SELECT_NRUOFFLINE:
                        upsource.iEventType = EVENT_TYPE_NRU_OFFLINE;
                        break;
                    case COMBO_BOX_SELECT_USERLOGIN:
                        upsource.iEventType = EVENT_TYPE_USER_LOGIN;
                        break;
                    case COMBO_BOX_SELECT_USERLOGOUT:
                        upsource.iEventType = EVENT_TYPE_USER_LOGOUT;
                        break;
                    // Any position outside 0 to 24, including -1, gives null.
                    default:
                        return null;
                }
                EventSource source = new EventSource();
                source.source = upsource;
                // For channels the display target joins the parent and channel labels with a dash,
                // for example "Cam[|](001)-GPS0". The [|] marker is kept in this string.
                if ((int)treeViewTarget.SelectedNode.Tag == TREE_NODE_TYPE_VIDEO_IN
                    || (int)treeViewTarget.SelectedNode.Tag == TREE_NODE_TYPE_ALERT_IN
                    || (int)treeViewTarget.SelectedNode.Tag == TREE_NODE_TYPE_GPS)
                {
                    source.target = treeViewTarget.SelectedNode.Parent.Text + "-" + treeViewTarget.SelectedNode.Text;
                }
                else
                {
                    source.target = treeViewTarget.SelectedNode.Text;
                }
                // type holds the displayed, localized label of the chosen kind.
                source.type = comboBoxSourceType.Text;
                return source;
            }
        }

        /** 
         * @brief 窗体加载操作，更改语言.
         * @param sender 触发的对象.
         * @param e 事件参数.
         */
        private void FormCreateSource_Load(object sender, EventArgs e)
        {
            // Language is applied on Load, after the constructor has already filled the tree for
            // the first entry of the designer list.
            ChangeLanguage();
        }

        /** 
         * @brief 窗体的语言改变相应的操作.
         */
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            // The designer list is replaced by the full 25-entry list. Its order matches the
            // COMBO_BOX_SELECT_ constants, so every switch in this form depends on it.
            comboBoxSourceType.Items.Clear();
            comboBoxSourceType.Items.AddRange(new object[] {
                MultiLanguage.ConvertString("FormCreateSource", "strErrorDisk", "磁盘错误"),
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
                MultiLanguage.ConvertString("FormCreateSource", "strServerOnLine", "存储服务器上线"),
                MultiLanguage.ConvertString("FormCreateSource", "strServerOffLine", "存储服务器下线"),
                MultiLanguage.ConvertString("FormCreateSource", "strLogin", "用户登录"),
                MultiLanguage.ConvertString("FormCreateSource", "strLogout", "用户注销"),
                MultiLanguage.ConvertString("FormCreateSource", "strFace", "人脸识别报警")});
            // Selecting the first entry resets the dialog to the disk-error view for the new list.
            comboBoxSourceType.SelectedIndex = 0;
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// 搜索树节点
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        private void buttonSourceSearch_Click(object sender, System.EventArgs e)
        {
            // The same search runs on every click, each one starting from whatever node is
            // selected at that moment.
            SearchOnUserInput();
        }

        /** 
         * @brief 搜索树节点.
         */
        private void SearchOnUserInput()
        {
            // Nothing happens for an empty key or an empty tree.
            if (treeViewTarget == null
                || textBoxSourceSearch.Text == null
                || textBoxSourceSearch.TextLength <= 0
                || treeViewTarget.Nodes.Count <= 0)
            {
                return;
            }

            // The search starts from the selected node but never tests that node's own text, so
            // pressing Find again moves on to the next hit.
            m_tnCurrent = treeViewTarget.SelectedNode;
            System.Windows.Forms.TreeNode tnBegin = m_tnCurrent;

            // At most two passes. The first runs from the selection to the end of the tree. If
            // nothing is found and there was a selection, the second starts with m_tnCurrent null,
            // so SearchNode begins at the first top-level node and the search wraps around.
            for (int i = 0; i < 2; ++i)
            {
                m_tnCurrent = this.SearchNode(this.textBoxSourceSearch.Text, null, m_tnCurrent);
                if (m_tnCurrent != null)  //搜到节点
                {
                    try
                    {
                        if (m_tnCurrent.TreeView != null)
                        {
                            // Selecting the hit makes it the start point of the next search.
                            treeViewTarget.SelectedNode = m_tnCurrent;

                            // 节点在树的可视界面外，将其移动到可视界面的最上端。
                            if (!m_tnCurrent.IsVisible)
                            {
                                if (m_tnCurrent.TreeView != null)
                                {
                                    m_tnCurrent.TreeView.TopNode = m_tnCurrent;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    break;
                }
                else //未查找到节点
                {
                    // Without a starting selection the first pass already covered the whole tree
                    // from the top, so a second pass would only repeat it.
                    if (tnBegin == null)
                    {
                        break;
                    }
                }
            }
        }

        /** 
         * @brief 用于搜索节点函数.
         * @param sSearchKey 要搜索关键字.
         * @param tnRoot 树的根节点.
         * @param tnBegin 开始搜索的节点.
         * @return 根据关键字搜索到的节点.
         */
        private System.Windows.Forms.TreeNode SearchNode(string sSearchKey,
            System.Windows.Forms.TreeNode tnRoot, System.Windows.Forms.TreeNode tnBegin)
        {
            // With no start node, or one that has left the tree, the search begins at tnRoot, or
            // at the first top-level node when tnRoot is also unusable. That first node is the
            // only start node whose own text is tested.
            if (tnBegin == null || tnBegin.TreeView == null)
            {
                tnBegin = tnRoot;
                if (tnBegin == null || tnBegin.TreeView == null)
                {
                    tnBegin = this.treeViewTarget.Nodes[0];
                    if (tnBegin.Text.IndexOf(sSearchKey, System.StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return tnBegin;
                    }
                }
            }
            
            // A root with no children holds nothing to search.
            if (tnRoot != null && tnRoot.Nodes.Count <= 0)
            {
                return null;
            }

            System.Windows.Forms.TreeNode tnSearchResult = null;
            try
            {
                // The order after the start is: the start node's children, then each following
                // sibling's whole subtree, then the following siblings of each ancestor. For a
                // tree A{A0, A1}, B and start A0, it searches A1, then B.
                if (tnBegin.Nodes.Count > 0)
                {
                    for (int i = 0; i < tnBegin.Nodes.Count; ++i)
                    {
                        tnSearchResult = this.SearchOneTree(sSearchKey,
                            tnBegin.Nodes[i]);
                        if (tnSearchResult != null)
                        {
                            return tnSearchResult;
                        }
                    }
                }
                while (tnBegin.NextNode != null)
                {
                    tnSearchResult = this.SearchOneTree(sSearchKey,
                        tnBegin.NextNode);
                    if (tnSearchResult != null)
                    {
                        return tnSearchResult;
                    }
                    else
                    {
                        tnBegin = tnBegin.NextNode;
                        continue;
                    }
                }
                // Climbing stops at tnRoot. SearchOnUserInput passes null, so the climb goes up to
                // the top level.
                while (tnBegin.Parent != null) // 搜索父辈兄弟节点
                {
                    tnBegin = tnBegin.Parent;
                    if (tnBegin == tnRoot)
                    {
                        break;
                    }
                    while (tnBegin.NextNode != null)
                    {
                        tnSearchResult = this.SearchOneTree(sSearchKey,
                            tnBegin.NextNode);
                        if (tnSearchResult != null)
                        {
                            return tnSearchResult;
                        }
                        else
                        {
                            tnBegin = tnBegin.NextNode;
                            continue;
                        }
                    }
                }
            }
            catch
            {
                // Any exception during the walk ends the search with no result.
                return null;
            }
            return null;
        }
        
        /** 
         * @brief 用于搜索节点函数.
         * @param sSearchKey 要搜索关键字.
         * @param tnRoot 树的根节点.
         * @return 根据关键字搜索到的节点.
         */
        private System.Windows.Forms.TreeNode SearchOneTree(string sSearchKey,
            System.Windows.Forms.TreeNode tnRoot)
        {
            System.Windows.Forms.TreeNode tnSearch = null;
            try
            {
                if (tnRoot == null)
                {
                    return null;
                }
                // Matching is a case-insensitive substring test on the whole Text, so for devices
                // and users the id after the [|] marker matches as well.
                if (tnRoot.Text.IndexOf(sSearchKey, System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return tnRoot;
                }
                // Children are searched depth-first in order, and the first hit is returned.
                if (tnRoot.Nodes.Count > 0)
                {
                    for (int i = 0; i < tnRoot.Nodes.Count; ++i)
                    {
                        tnSearch = this.SearchOneTree(sSearchKey, tnRoot.Nodes[i]);
                        if (tnSearch != null)
                        {
                            return tnSearch;
                        }
                    }
                }
            }
            catch
            {
                // An exception gives null, the same as no match.
                tnSearch = null;
            }
            return tnSearch;
        }

        /// <summary>
        /// 自定义绘制节点文本
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        private void treeViewTarget_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Nodes with no text are left undrawn.
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }

            // 拆分节点文本
            string splitKey = "[|]";
            // Split treats each character of "[|]" as a separator and drops empty pieces, so
            // "Cam[|](001)" gives "Cam" and "(001)".
            char[] splitArr = splitKey.ToCharArray();
            string[] text = e.Node.Text.Split(splitArr, StringSplitOptions.RemoveEmptyEntries);
            Font font = this.treeViewTarget.Font;
            SizeF sizeFirst = e.Graphics.MeasureString(text[0], font);
            PointF pointFirst;
            PointF pointSecond;

            // The first piece is centred vertically in the node's bounds.
            pointFirst = new PointF(e.Node.Bounds.Location.X,
                e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizeFirst.Height) / 2);

            // Two pieces: the grey second part starts at the measured width of the first, pulled 5
            // pixels to the left.
            if (text.Length > 1)
            {
                // 绘制第一部分文本(黑色)
                e.Graphics.DrawString(text[0], font, Brushes.Black, pointFirst);
                // 绘制第二部分文本(灰色)
                e.Graphics.DrawString(text[1], font, Brushes.Gray, new PointF(e.Bounds.Left + sizeFirst.Width - 5, e.Bounds.Top + (e.Node.Bounds.Height - sizeFirst.Height) / 2));
            }
            else
            {
                // With OwnerDrawText, a node this handler does not draw shows no label.
                // Single-piece top-level nodes are drawn only when their bounds start right of 0:
                // device nodes in grey and others, such as servers and groups, in black.
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                    {
                        if ((int)e.Node.Tag == TREE_NODE_TYPE_PU)
                        {
                            e.Graphics.DrawString(text[0], font, Brushes.Gray, pointFirst);
                        }
                        else
                        {
                            e.Graphics.DrawString(text[0], font, Brushes.Black, pointFirst);
                        }
                    }
                }
                else // 通道节点
                {
                    // Single-piece child nodes, such as channels and nested groups, are drawn in
                    // black only when they sit to the right of their parent.
                    if (e.Node.Parent.Bounds.X < e.Bounds.X)
                    {
                        // 绘制第一部分文本(黑色)
                        e.Graphics.DrawString(text[0], font, Brushes.Black, pointFirst);
                    }
                }
            }
        }
    }
}
