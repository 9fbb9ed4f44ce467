namespace SmartEyeManager
{
    partial class ShowOnlineUserList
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
            this.panel3 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.OnLineUserlistView = new System.Windows.Forms.ListView();
            this.contextMenuStripOnlineUser = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRefurbishOnLineUser = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemKickOut = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAsk = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUserDev = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewOnLineUserLookDev = new System.Windows.Forms.ListView();
            this.labOnLineUserCurrentQuery = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStripOnlineUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label8);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1395, 33);
            this.panel3.TabIndex = 49;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label8.Location = new System.Drawing.Point(3, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 20);
            this.label8.TabIndex = 0;
            this.label8.Text = "配置中心";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold);
            this.label70.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label70.Location = new System.Drawing.Point(60, 50);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(129, 19);
            this.label70.TabIndex = 96;
            this.label70.Text = "在线用户列表";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SmartEyeManager.Properties.Resources.UserEnable_24;
            this.pictureBox1.Location = new System.Drawing.Point(30, 43);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 97;
            this.pictureBox1.TabStop = false;
            // 
            // OnLineUserlistView
            // 
            this.OnLineUserlistView.Location = new System.Drawing.Point(0, 92);
            this.OnLineUserlistView.Name = "OnLineUserlistView";
            this.OnLineUserlistView.Size = new System.Drawing.Size(706, 255);
            this.OnLineUserlistView.TabIndex = 98;
            this.OnLineUserlistView.UseCompatibleStateImageBehavior = false;
            this.OnLineUserlistView.Enter += new System.EventHandler(this.OnLineUserlistView_Enter);
            this.OnLineUserlistView.Leave += new System.EventHandler(this.OnLineUserlistView_Leave);
            this.OnLineUserlistView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnLineUserlistView_MouseClick);
            this.OnLineUserlistView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnLineUserlistView_MouseDoubleClick);
            // 
            // contextMenuStripOnlineUser
            // 
            this.contextMenuStripOnlineUser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRefurbishOnLineUser,
            this.ToolStripMenuItemKickOut,
            this.ToolStripMenuItemAsk,
            this.tsmiUserDev});
            this.contextMenuStripOnlineUser.Name = "contextMenuStripOnlineUser";
            this.contextMenuStripOnlineUser.Size = new System.Drawing.Size(173, 92);
            // 
            // tsmiRefurbishOnLineUser
            // 
            this.tsmiRefurbishOnLineUser.Name = "tsmiRefurbishOnLineUser";
            this.tsmiRefurbishOnLineUser.Size = new System.Drawing.Size(172, 22);
            this.tsmiRefurbishOnLineUser.Text = "刷新在线用户列表";
            this.tsmiRefurbishOnLineUser.Click += new System.EventHandler(this.tsmiRefurbishOnLineUser_Click);
            // 
            // ToolStripMenuItemKickOut
            // 
            this.ToolStripMenuItemKickOut.Name = "ToolStripMenuItemKickOut";
            this.ToolStripMenuItemKickOut.Size = new System.Drawing.Size(172, 22);
            this.ToolStripMenuItemKickOut.Text = "踢出此用户";
            this.ToolStripMenuItemKickOut.Click += new System.EventHandler(this.ToolStripMenuItemKickOut_Click);
            // 
            // ToolStripMenuItemAsk
            // 
            this.ToolStripMenuItemAsk.Name = "ToolStripMenuItemAsk";
            this.ToolStripMenuItemAsk.Size = new System.Drawing.Size(172, 22);
            this.ToolStripMenuItemAsk.Text = "邀请此用户会话";
            this.ToolStripMenuItemAsk.Click += new System.EventHandler(this.ToolStripMenuItemAsk_Click);
            // 
            // tsmiUserDev
            // 
            this.tsmiUserDev.Name = "tsmiUserDev";
            this.tsmiUserDev.Size = new System.Drawing.Size(172, 22);
            this.tsmiUserDev.Text = "正在使用的设备";
            this.tsmiUserDev.Click += new System.EventHandler(this.tsmiUserDev_Click);
            // 
            // listViewOnLineUserLookDev
            // 
            this.listViewOnLineUserLookDev.Location = new System.Drawing.Point(4, 403);
            this.listViewOnLineUserLookDev.Name = "listViewOnLineUserLookDev";
            this.listViewOnLineUserLookDev.Size = new System.Drawing.Size(699, 168);
            this.listViewOnLineUserLookDev.TabIndex = 99;
            this.listViewOnLineUserLookDev.UseCompatibleStateImageBehavior = false;
            // 
            // labOnLineUserCurrentQuery
            // 
            this.labOnLineUserCurrentQuery.AutoSize = true;
            this.labOnLineUserCurrentQuery.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold);
            this.labOnLineUserCurrentQuery.Location = new System.Drawing.Point(11, 375);
            this.labOnLineUserCurrentQuery.Name = "labOnLineUserCurrentQuery";
            this.labOnLineUserCurrentQuery.Size = new System.Drawing.Size(0, 19);
            this.labOnLineUserCurrentQuery.TabIndex = 100;
            // 
            // ShowOnlineUserList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Controls.Add(this.labOnLineUserCurrentQuery);
            this.Controls.Add(this.listViewOnLineUserLookDev);
            this.Controls.Add(this.OnLineUserlistView);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label70);
            this.Controls.Add(this.panel3);
            this.Name = "ShowOnlineUserList";
            this.Size = new System.Drawing.Size(525, 299);
            this.Load += new System.EventHandler(this.ShowOnlineUserList_Load);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStripOnlineUser.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.ListView OnLineUserlistView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripOnlineUser;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemKickOut;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAsk;
        private System.Windows.Forms.ToolStripMenuItem tsmiUserDev;
        private System.Windows.Forms.ListView listViewOnLineUserLookDev;
        private System.Windows.Forms.Label labOnLineUserCurrentQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefurbishOnLineUser;
    }
}
