namespace SmartEyeManager.CentralServerManager
{
    partial class FormAddBWListByPUList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddBWListByPUList));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.rdbtWList = new System.Windows.Forms.RadioButton();
            this.rdbtBList = new System.Windows.Forms.RadioButton();
            this.imageListGroupChat = new System.Windows.Forms.ImageList(this.components);
            this.treeViewPuList = new System.Windows.Forms.TreeView();
            this.checkBoxSelectAllPu = new System.Windows.Forms.CheckBox();
            this.m_findTreeNode = new SelraRix.SearchTree();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(225, 371);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(306, 371);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // rdbtWList
            // 
            this.rdbtWList.AutoSize = true;
            this.rdbtWList.Location = new System.Drawing.Point(159, 8);
            this.rdbtWList.Name = "rdbtWList";
            this.rdbtWList.Size = new System.Drawing.Size(59, 16);
            this.rdbtWList.TabIndex = 5;
            this.rdbtWList.Text = "白名单";
            this.rdbtWList.UseVisualStyleBackColor = true;
            // 
            // rdbtBList
            // 
            this.rdbtBList.AutoSize = true;
            this.rdbtBList.Checked = true;
            this.rdbtBList.Location = new System.Drawing.Point(2, 8);
            this.rdbtBList.Name = "rdbtBList";
            this.rdbtBList.Size = new System.Drawing.Size(59, 16);
            this.rdbtBList.TabIndex = 4;
            this.rdbtBList.TabStop = true;
            this.rdbtBList.Text = "黑名单";
            this.rdbtBList.UseVisualStyleBackColor = true;
            // 
            // imageListGroupChat
            // 
            this.imageListGroupChat.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGroupChat.ImageStream")));
            this.imageListGroupChat.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGroupChat.Images.SetKeyName(0, "DeviceOnline.png");
            this.imageListGroupChat.Images.SetKeyName(1, "DeviceOffline.png");
            this.imageListGroupChat.Images.SetKeyName(2, "AudioInOffline.png");
            this.imageListGroupChat.Images.SetKeyName(3, "AudioInOnline.png");
            this.imageListGroupChat.Images.SetKeyName(4, "AudioOutOffline.png");
            this.imageListGroupChat.Images.SetKeyName(5, "AudioOutOnline.png");
            this.imageListGroupChat.Images.SetKeyName(6, "ConfAdmin.png");
            this.imageListGroupChat.Images.SetKeyName(7, "ConfCreater.png");
            this.imageListGroupChat.Images.SetKeyName(8, "ConfListener.png");
            this.imageListGroupChat.Images.SetKeyName(9, "ConfSpeaker.png");
            this.imageListGroupChat.Images.SetKeyName(10, "ConfStop.png");
            this.imageListGroupChat.Images.SetKeyName(11, "ConfAdminOffline.png");
            this.imageListGroupChat.Images.SetKeyName(12, "ConfCreaterOffline.png");
            this.imageListGroupChat.Images.SetKeyName(13, "ConfListenerOffline.png");
            this.imageListGroupChat.Images.SetKeyName(14, "Conference_16.png");
            // 
            // treeViewPuList
            // 
            this.treeViewPuList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewPuList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewPuList.CheckBoxes = true;
            this.treeViewPuList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewPuList.ImageIndex = 0;
            this.treeViewPuList.ImageList = this.imageListGroupChat;
            this.treeViewPuList.ItemHeight = 20;
            this.treeViewPuList.Location = new System.Drawing.Point(0, 59);
            this.treeViewPuList.Name = "treeViewPuList";
            this.treeViewPuList.SelectedImageIndex = 0;
            this.treeViewPuList.Size = new System.Drawing.Size(393, 302);
            this.treeViewPuList.TabIndex = 6;
            this.treeViewPuList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewPUList_DrawNode);
            this.treeViewPuList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewPuList_MouseClick);
            // 
            // checkBoxSelectAllPu
            // 
            this.checkBoxSelectAllPu.AutoSize = true;
            this.checkBoxSelectAllPu.Location = new System.Drawing.Point(292, 35);
            this.checkBoxSelectAllPu.Name = "checkBoxSelectAllPu";
            this.checkBoxSelectAllPu.Size = new System.Drawing.Size(48, 16);
            this.checkBoxSelectAllPu.TabIndex = 53;
            this.checkBoxSelectAllPu.Text = "全选";
            this.checkBoxSelectAllPu.UseVisualStyleBackColor = true;
            this.checkBoxSelectAllPu.CheckedChanged += new System.EventHandler(this.checkBoxSelectAllPu_CheckedChanged);
            // 
            // m_findTreeNode
            // 
            this.m_findTreeNode.Location = new System.Drawing.Point(2, 27);
            this.m_findTreeNode.Name = "m_findTreeNode";
            this.m_findTreeNode.Size = new System.Drawing.Size(276, 27);
            this.m_findTreeNode.TabIndex = 54;
            // 
            // FormAddBWListByPUList
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 402);
            this.Controls.Add(this.m_findTreeNode);
            this.Controls.Add(this.checkBoxSelectAllPu);
            this.Controls.Add(this.treeViewPuList);
            this.Controls.Add(this.rdbtWList);
            this.Controls.Add(this.rdbtBList);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "FormAddBWListByPUList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加黑白名单";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormAddBWListByPUList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.RadioButton rdbtWList;
        private System.Windows.Forms.RadioButton rdbtBList;
        private System.Windows.Forms.ImageList imageListGroupChat;
        private System.Windows.Forms.TreeView treeViewPuList;
        private System.Windows.Forms.CheckBox checkBoxSelectAllPu;
    }
}
