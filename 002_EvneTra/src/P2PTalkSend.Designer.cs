using SelraRix;

namespace EvneTra
{
    partial class P2PTalkSend
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripButtonP2PFace = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonP2PPic = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonP2PUpload = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonP2PVoiceMsg = new System.Windows.Forms.ToolStripButton();
            this.toolStripP2PTalkSendMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonMapMsg = new System.Windows.Forms.ToolStripButton();
            this.buttonP2PSelectSendStyle = new System.Windows.Forms.Button();
            this.buttonP2PTalkSendMsg = new System.Windows.Forms.Button();
            this.changeEnterStyle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.enterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterCtrlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripRTBRightBtn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPaster = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.panelVoiceCall2 = new System.Windows.Forms.Panel();
            this.labelDuration = new System.Windows.Forms.Label();
            this.labelVoiceCallStatus = new System.Windows.Forms.Label();
            this.pictureBoxMicrophone = new System.Windows.Forms.PictureBox();
            this.panelVoiceCall = new System.Windows.Forms.Panel();
            this.labelHangUp = new System.Windows.Forms.Label();
            this.labelAnswer = new System.Windows.Forms.Label();
            this.labelCancel = new System.Windows.Forms.Label();
            this.labelRefuse = new System.Windows.Forms.Label();
            this.labelVoiceCall = new System.Windows.Forms.Label();
            this.labelMsgManager = new System.Windows.Forms.Label();
            this.toolTipTextTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelBottom = new System.Windows.Forms.Panel();
            this.richTextBoxP2PTalkSend = new CustomRichTextBox();
            this.panelVoiceMsg = new System.Windows.Forms.Panel();
            this.toolStripP2PTalkSendMenu.SuspendLayout();
            this.changeEnterStyle.SuspendLayout();
            this.contextMenuStripRTBRightBtn.SuspendLayout();
            this.panelVoiceCall2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMicrophone)).BeginInit();
            this.panelVoiceCall.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripButtonP2PFace
            // 
            this.toolStripButtonP2PFace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonP2PFace.Image = global::EvneTra.Properties.Resources.Face;
            this.toolStripButtonP2PFace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonP2PFace.Margin = new System.Windows.Forms.Padding(4, 1, 5, 2);
            this.toolStripButtonP2PFace.Name = "toolStripButtonP2PFace";
            this.toolStripButtonP2PFace.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonP2PFace.Text = "表情";
            this.toolStripButtonP2PFace.Click += new System.EventHandler(this.toolStripButtonP2PFace_Click);
            // 
            // toolStripButtonP2PPic
            // 
            this.toolStripButtonP2PPic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonP2PPic.Image = global::EvneTra.Properties.Resources.Picture;
            this.toolStripButtonP2PPic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonP2PPic.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.toolStripButtonP2PPic.Name = "toolStripButtonP2PPic";
            this.toolStripButtonP2PPic.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonP2PPic.Text = "图片";
            this.toolStripButtonP2PPic.ToolTipText = "图片";
            this.toolStripButtonP2PPic.Click += new System.EventHandler(this.toolStripButtonP2PPic_Click);
            // 
            // toolStripButtonP2PUpload
            // 
            this.toolStripButtonP2PUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonP2PUpload.Image = global::EvneTra.Properties.Resources.upload;
            this.toolStripButtonP2PUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonP2PUpload.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.toolStripButtonP2PUpload.Name = "toolStripButtonP2PUpload";
            this.toolStripButtonP2PUpload.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonP2PUpload.Text = "发送文件";
            this.toolStripButtonP2PUpload.Click += new System.EventHandler(this.toolStripButtonP2PUpload_Click);
            // 
            // toolStripButtonP2PVoiceMsg
            // 
            this.toolStripButtonP2PVoiceMsg.AutoSize = false;
            this.toolStripButtonP2PVoiceMsg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonP2PVoiceMsg.Image = global::EvneTra.Properties.Resources.ConferenceMic;
            this.toolStripButtonP2PVoiceMsg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonP2PVoiceMsg.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.toolStripButtonP2PVoiceMsg.Name = "toolStripButtonP2PVoiceMsg";
            this.toolStripButtonP2PVoiceMsg.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonP2PVoiceMsg.Text = "语音消息";
            this.toolStripButtonP2PVoiceMsg.Click += new System.EventHandler(this.toolStripButtonP2PVoiceMsg_Click);
            // 
            // toolStripP2PTalkSendMenu
            // 
            this.toolStripP2PTalkSendMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripP2PTalkSendMenu.AutoSize = false;
            this.toolStripP2PTalkSendMenu.BackColor = System.Drawing.Color.Transparent;
            this.toolStripP2PTalkSendMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripP2PTalkSendMenu.GripMargin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.toolStripP2PTalkSendMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripP2PTalkSendMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripP2PTalkSendMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonP2PFace,
            this.toolStripButtonP2PPic,
            this.toolStripButtonP2PUpload,
            this.toolStripButtonP2PVoiceMsg,
            this.toolStripButtonMapMsg});
            this.toolStripP2PTalkSendMenu.Location = new System.Drawing.Point(5, 2);
            this.toolStripP2PTalkSendMenu.Name = "toolStripP2PTalkSendMenu";
            this.toolStripP2PTalkSendMenu.Size = new System.Drawing.Size(206, 31);
            this.toolStripP2PTalkSendMenu.TabIndex = 1;
            this.toolStripP2PTalkSendMenu.Text = "toolStrip1";
            // 
            // toolStripButtonMapMsg
            // 
            this.toolStripButtonMapMsg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMapMsg.Image = global::EvneTra.Properties.Resources.Map;
            this.toolStripButtonMapMsg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMapMsg.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.toolStripButtonMapMsg.Name = "toolStripButtonMapMsg";
            this.toolStripButtonMapMsg.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonMapMsg.Text = "地图消息";
            this.toolStripButtonMapMsg.Click += new System.EventHandler(this.toolStripButtonMapMsg_Click);
            // 
            // buttonP2PSelectSendStyle
            // 
            this.buttonP2PSelectSendStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonP2PSelectSendStyle.BackColor = System.Drawing.SystemColors.Control;
            this.buttonP2PSelectSendStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonP2PSelectSendStyle.Location = new System.Drawing.Point(260, 198);
            this.buttonP2PSelectSendStyle.Name = "buttonP2PSelectSendStyle";
            this.buttonP2PSelectSendStyle.Size = new System.Drawing.Size(22, 30);
            this.buttonP2PSelectSendStyle.TabIndex = 5;
            this.buttonP2PSelectSendStyle.Text = "▽";
            this.buttonP2PSelectSendStyle.UseVisualStyleBackColor = false;
            this.buttonP2PSelectSendStyle.Click += new System.EventHandler(this.buttonP2PSelectSendStyle_Click);
            // 
            // buttonP2PTalkSendMsg
            // 
            this.buttonP2PTalkSendMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonP2PTalkSendMsg.BackColor = System.Drawing.SystemColors.Control;
            this.buttonP2PTalkSendMsg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonP2PTalkSendMsg.Location = new System.Drawing.Point(181, 198);
            this.buttonP2PTalkSendMsg.Name = "buttonP2PTalkSendMsg";
            this.buttonP2PTalkSendMsg.Size = new System.Drawing.Size(79, 30);
            this.buttonP2PTalkSendMsg.TabIndex = 4;
            this.buttonP2PTalkSendMsg.Text = " 发送";
            this.buttonP2PTalkSendMsg.UseVisualStyleBackColor = false;
            this.buttonP2PTalkSendMsg.Click += new System.EventHandler(this.buttonP2PTalkSendMsg_Click);
            // 
            // changeEnterStyle
            // 
            this.changeEnterStyle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enterToolStripMenuItem,
            this.enterCtrlToolStripMenuItem});
            this.changeEnterStyle.Name = "changeEnterStyle";
            this.changeEnterStyle.Size = new System.Drawing.Size(136, 48);
            // 
            // enterToolStripMenuItem
            // 
            this.enterToolStripMenuItem.Checked = true;
            this.enterToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enterToolStripMenuItem.Name = "enterToolStripMenuItem";
            this.enterToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.enterToolStripMenuItem.Text = "Enter";
            this.enterToolStripMenuItem.Click += new System.EventHandler(this.setSendKeyToolStripMenuItem_Click);
            // 
            // enterCtrlToolStripMenuItem
            // 
            this.enterCtrlToolStripMenuItem.Name = "enterCtrlToolStripMenuItem";
            this.enterCtrlToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.enterCtrlToolStripMenuItem.Text = "Enter+Ctrl";
            this.enterCtrlToolStripMenuItem.Click += new System.EventHandler(this.setSendKeyToolStripMenuItem_Click);
            // 
            // contextMenuStripRTBRightBtn
            // 
            this.contextMenuStripRTBRightBtn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCut,
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemPaster,
            this.toolStripMenuItemSelectAll});
            this.contextMenuStripRTBRightBtn.Name = "contextMenuStrip1";
            this.contextMenuStripRTBRightBtn.Size = new System.Drawing.Size(125, 92);
            // 
            // toolStripMenuItemCut
            // 
            this.toolStripMenuItemCut.Name = "toolStripMenuItemCut";
            this.toolStripMenuItemCut.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemCut.Text = "剪切";
            this.toolStripMenuItemCut.Click += new System.EventHandler(this.RTBRightBtnMenuTSMIClick);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemCopy.Text = "复制";
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.RTBRightBtnMenuTSMIClick);
            // 
            // toolStripMenuItemPaster
            // 
            this.toolStripMenuItemPaster.Name = "toolStripMenuItemPaster";
            this.toolStripMenuItemPaster.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemPaster.Text = "粘贴";
            this.toolStripMenuItemPaster.Click += new System.EventHandler(this.RTBRightBtnMenuTSMIClick);
            // 
            // toolStripMenuItemSelectAll
            // 
            this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
            this.toolStripMenuItemSelectAll.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemSelectAll.Text = "全部选择";
            this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.RTBRightBtnMenuTSMIClick);
            // 
            // panelVoiceCall2
            // 
            this.panelVoiceCall2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelVoiceCall2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(184)))), ((int)(((byte)(223)))));
            this.panelVoiceCall2.Controls.Add(this.labelDuration);
            this.panelVoiceCall2.Controls.Add(this.labelVoiceCallStatus);
            this.panelVoiceCall2.Controls.Add(this.pictureBoxMicrophone);
            this.panelVoiceCall2.Location = new System.Drawing.Point(0, 26);
            this.panelVoiceCall2.Name = "panelVoiceCall2";
            this.panelVoiceCall2.Size = new System.Drawing.Size(215, 140);
            this.panelVoiceCall2.TabIndex = 7;
            // 
            // labelDuration
            // 
            this.labelDuration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDuration.AutoSize = true;
            this.labelDuration.ForeColor = System.Drawing.Color.White;
            this.labelDuration.Location = new System.Drawing.Point(86, 110);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(35, 12);
            this.labelDuration.TabIndex = 1;
            this.labelDuration.Text = "00:10";
            this.labelDuration.Visible = false;
            // 
            // labelVoiceCallStatus
            // 
            this.labelVoiceCallStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVoiceCallStatus.AutoSize = true;
            this.labelVoiceCallStatus.ForeColor = System.Drawing.Color.White;
            this.labelVoiceCallStatus.Location = new System.Drawing.Point(48, 90);
            this.labelVoiceCallStatus.Name = "labelVoiceCallStatus";
            this.labelVoiceCallStatus.Size = new System.Drawing.Size(119, 12);
            this.labelVoiceCallStatus.TabIndex = 1;
            this.labelVoiceCallStatus.Text = "等待对方接受邀请...";
            this.labelVoiceCallStatus.TextChanged += new System.EventHandler(this.labelVoiceCallStatus_TextChanged);
            // 
            // pictureBoxMicrophone
            // 
            this.pictureBoxMicrophone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxMicrophone.Image = global::EvneTra.Properties.Resources.VoiceCallMicrophone;
            this.pictureBoxMicrophone.Location = new System.Drawing.Point(66, 3);
            this.pictureBoxMicrophone.Name = "pictureBoxMicrophone";
            this.pictureBoxMicrophone.Size = new System.Drawing.Size(75, 70);
            this.pictureBoxMicrophone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxMicrophone.TabIndex = 0;
            this.pictureBoxMicrophone.TabStop = false;
            // 
            // panelVoiceCall
            // 
            this.panelVoiceCall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelVoiceCall.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelVoiceCall.Controls.Add(this.labelHangUp);
            this.panelVoiceCall.Controls.Add(this.labelAnswer);
            this.panelVoiceCall.Controls.Add(this.labelCancel);
            this.panelVoiceCall.Controls.Add(this.labelRefuse);
            this.panelVoiceCall.Controls.Add(this.labelVoiceCall);
            this.panelVoiceCall.Controls.Add(this.panelVoiceCall2);
            this.panelVoiceCall.Location = new System.Drawing.Point(292, 2);
            this.panelVoiceCall.Name = "panelVoiceCall";
            this.panelVoiceCall.Size = new System.Drawing.Size(216, 227);
            this.panelVoiceCall.TabIndex = 8;
            // 
            // labelHangUp
            // 
            this.labelHangUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHangUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(79)))), ((int)(((byte)(71)))));
            this.labelHangUp.ForeColor = System.Drawing.Color.White;
            this.labelHangUp.Location = new System.Drawing.Point(143, 170);
            this.labelHangUp.Name = "labelHangUp";
            this.labelHangUp.Size = new System.Drawing.Size(68, 24);
            this.labelHangUp.TabIndex = 9;
            this.labelHangUp.Text = "挂断";
            this.labelHangUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelHangUp.Visible = false;
            this.labelHangUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnVoiceCall_Down);
            this.labelHangUp.MouseEnter += new System.EventHandler(this.btnVoiceCall_Enter);
            this.labelHangUp.MouseLeave += new System.EventHandler(this.btnVoiceCall_Leave);
            this.labelHangUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnVoiceCall_Up);
            // 
            // labelAnswer
            // 
            this.labelAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAnswer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(174)))), ((int)(((byte)(64)))));
            this.labelAnswer.ForeColor = System.Drawing.Color.White;
            this.labelAnswer.Location = new System.Drawing.Point(143, 195);
            this.labelAnswer.Name = "labelAnswer";
            this.labelAnswer.Size = new System.Drawing.Size(48, 24);
            this.labelAnswer.TabIndex = 9;
            this.labelAnswer.Text = "接听";
            this.labelAnswer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAnswer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnVoiceCall_Down);
            this.labelAnswer.MouseEnter += new System.EventHandler(this.btnVoiceCall_Enter);
            this.labelAnswer.MouseLeave += new System.EventHandler(this.btnVoiceCall_Leave);
            this.labelAnswer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnVoiceCall_Up);
            // 
            // labelCancel
            // 
            this.labelCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(79)))), ((int)(((byte)(71)))));
            this.labelCancel.ForeColor = System.Drawing.Color.White;
            this.labelCancel.Location = new System.Drawing.Point(71, 170);
            this.labelCancel.Name = "labelCancel";
            this.labelCancel.Size = new System.Drawing.Size(68, 24);
            this.labelCancel.TabIndex = 9;
            this.labelCancel.Text = "取消";
            this.labelCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnVoiceCall_Down);
            this.labelCancel.MouseEnter += new System.EventHandler(this.btnVoiceCall_Enter);
            this.labelCancel.MouseLeave += new System.EventHandler(this.btnVoiceCall_Leave);
            this.labelCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnVoiceCall_Up);
            // 
            // labelRefuse
            // 
            this.labelRefuse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(79)))), ((int)(((byte)(71)))));
            this.labelRefuse.ForeColor = System.Drawing.Color.White;
            this.labelRefuse.Location = new System.Drawing.Point(23, 195);
            this.labelRefuse.Name = "labelRefuse";
            this.labelRefuse.Size = new System.Drawing.Size(48, 24);
            this.labelRefuse.TabIndex = 9;
            this.labelRefuse.Text = "拒绝";
            this.labelRefuse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelRefuse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnVoiceCall_Down);
            this.labelRefuse.MouseEnter += new System.EventHandler(this.btnVoiceCall_Enter);
            this.labelRefuse.MouseLeave += new System.EventHandler(this.btnVoiceCall_Leave);
            this.labelRefuse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnVoiceCall_Up);
            // 
            // labelVoiceCall
            // 
            this.labelVoiceCall.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.labelVoiceCall.Location = new System.Drawing.Point(-1, -1);
            this.labelVoiceCall.Name = "labelVoiceCall";
            this.labelVoiceCall.Size = new System.Drawing.Size(70, 26);
            this.labelVoiceCall.TabIndex = 8;
            this.labelVoiceCall.Text = "语音";
            this.labelVoiceCall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMsgManager
            // 
            this.labelMsgManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMsgManager.Image = global::EvneTra.Properties.Resources.MessageManager;
            this.labelMsgManager.Location = new System.Drawing.Point(255, 2);
            this.labelMsgManager.Name = "labelMsgManager";
            this.labelMsgManager.Size = new System.Drawing.Size(28, 28);
            this.labelMsgManager.TabIndex = 9;
            this.toolTipTextTip.SetToolTip(this.labelMsgManager, "消息管理器");
            this.labelMsgManager.Click += new System.EventHandler(this.labelMsgManager_Click);
            this.labelMsgManager.MouseEnter += new System.EventHandler(this.labelMsgManager_MouseEnter);
            this.labelMsgManager.MouseLeave += new System.EventHandler(this.labelMsgManager_MouseLeave);
            // 
            // panelBottom
            // 
            this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottom.Controls.Add(this.panelVoiceCall);
            this.panelBottom.Controls.Add(this.toolStripP2PTalkSendMenu);
            this.panelBottom.Controls.Add(this.buttonP2PTalkSendMsg);
            this.panelBottom.Controls.Add(this.labelMsgManager);
            this.panelBottom.Controls.Add(this.buttonP2PSelectSendStyle);
            this.panelBottom.Controls.Add(this.richTextBoxP2PTalkSend);
            this.panelBottom.Location = new System.Drawing.Point(1, 33);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(508, 229);
            this.panelBottom.TabIndex = 10;
            // 
            // richTextBoxP2PTalkSend
            // 
            this.richTextBoxP2PTalkSend.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxP2PTalkSend.ContextMenuStrip = this.contextMenuStripRTBRightBtn;
            this.richTextBoxP2PTalkSend.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBoxP2PTalkSend.Location = new System.Drawing.Point(2, 34);
            this.richTextBoxP2PTalkSend.Name = "richTextBoxP2PTalkSend";
            this.richTextBoxP2PTalkSend.Size = new System.Drawing.Size(281, 165);
            this.richTextBoxP2PTalkSend.TabIndex = 6;
            this.richTextBoxP2PTalkSend.Text = "";
            this.richTextBoxP2PTalkSend.MouseUp += new System.Windows.Forms.MouseEventHandler(this.richTextBoxP2PTalkSend_MouseUp);
            // 
            // panelVoiceMsg
            // 
            this.panelVoiceMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelVoiceMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(220)))), ((int)(((byte)(226)))));
            this.panelVoiceMsg.Location = new System.Drawing.Point(0, 1);
            this.panelVoiceMsg.Name = "panelVoiceMsg";
            this.panelVoiceMsg.Size = new System.Drawing.Size(512, 32);
            this.panelVoiceMsg.TabIndex = 11;
            // 
            // P2PTalkSend
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelVoiceMsg);
            this.Controls.Add(this.panelBottom);
            this.Name = "P2PTalkSend";
            this.Size = new System.Drawing.Size(512, 264);
            this.Load += new System.EventHandler(this.P2PTalkSend_Load);
            this.toolStripP2PTalkSendMenu.ResumeLayout(false);
            this.toolStripP2PTalkSendMenu.PerformLayout();
            this.changeEnterStyle.ResumeLayout(false);
            this.contextMenuStripRTBRightBtn.ResumeLayout(false);
            this.panelVoiceCall2.ResumeLayout(false);
            this.panelVoiceCall2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMicrophone)).EndInit();
            this.panelVoiceCall.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStripButton toolStripButtonP2PFace;
        private System.Windows.Forms.ToolStripButton toolStripButtonP2PPic;
        private System.Windows.Forms.ToolStripButton toolStripButtonP2PUpload;
        private System.Windows.Forms.ToolStripButton toolStripButtonP2PVoiceMsg;
        private System.Windows.Forms.ToolStrip toolStripP2PTalkSendMenu;
        private System.Windows.Forms.Button buttonP2PSelectSendStyle;
        private System.Windows.Forms.Button buttonP2PTalkSendMsg;
        private CustomRichTextBox richTextBoxP2PTalkSend;
        private System.Windows.Forms.ContextMenuStrip changeEnterStyle;
        private System.Windows.Forms.ToolStripMenuItem enterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enterCtrlToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRTBRightBtn;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPaster;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAll;
        private System.Windows.Forms.Panel panelVoiceCall2;
        private System.Windows.Forms.PictureBox pictureBoxMicrophone;
        private System.Windows.Forms.Label labelVoiceCallStatus;
        private System.Windows.Forms.Panel panelVoiceCall;
        private System.Windows.Forms.Label labelVoiceCall;
        private System.Windows.Forms.Label labelHangUp;
        private System.Windows.Forms.Label labelAnswer;
        private System.Windows.Forms.Label labelCancel;
        private System.Windows.Forms.Label labelRefuse;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.Label labelMsgManager;
        private System.Windows.Forms.ToolTip toolTipTextTip;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelVoiceMsg;
        private System.Windows.Forms.ToolStripButton toolStripButtonMapMsg;
    }
}
