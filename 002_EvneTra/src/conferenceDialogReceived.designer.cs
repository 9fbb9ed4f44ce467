using System;
using System.Collections.Generic;
using System.Drawing;

namespace EvneTra
{
    partial class ConferenceDialogReceived
    {       
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mMenuChat = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mMenuItemDisplayRatio = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemRatio400 = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemRatio200 = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemRatio150 = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemRatio125 = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemRatio100 = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemRatio75 = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemRatio50 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelSeeMsg = new System.Windows.Forms.Panel();
            this.labelOpenExplain = new System.Windows.Forms.Label();
            this.labelClock = new System.Windows.Forms.Label();
            this.linkLabelOpenMsgManager = new System.Windows.Forms.LinkLabel();
            this.linkLabelSeeMoreMsg = new System.Windows.Forms.LinkLabel();
            this.mMenuChat.SuspendLayout();
            this.panelSeeMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMenuChat
            // 
            this.mMenuChat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemDisplayRatio});
            this.mMenuChat.Name = "mMenuChat";
            this.mMenuChat.Size = new System.Drawing.Size(125, 26);
            this.mMenuChat.Opening += new System.ComponentModel.CancelEventHandler(this.mMenuChat_Opening);
            // 
            // mMenuItemDisplayRatio
            // 
            this.mMenuItemDisplayRatio.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemRatio400,
            this.mMenuItemRatio200,
            this.mMenuItemRatio150,
            this.mMenuItemRatio125,
            this.mMenuItemRatio100,
            this.mMenuItemRatio75,
            this.mMenuItemRatio50});
            this.mMenuItemDisplayRatio.Name = "mMenuItemDisplayRatio";
            this.mMenuItemDisplayRatio.Size = new System.Drawing.Size(124, 22);
            this.mMenuItemDisplayRatio.Text = "显示比例";
            // 
            // mMenuItemRatio400
            // 
            this.mMenuItemRatio400.CheckOnClick = true;
            this.mMenuItemRatio400.Name = "mMenuItemRatio400";
            this.mMenuItemRatio400.Size = new System.Drawing.Size(108, 22);
            this.mMenuItemRatio400.Text = "400%";
            this.mMenuItemRatio400.Click += new System.EventHandler(this.mMenuItemRatio_Click);
            // 
            // mMenuItemRatio200
            // 
            this.mMenuItemRatio200.CheckOnClick = true;
            this.mMenuItemRatio200.Name = "mMenuItemRatio200";
            this.mMenuItemRatio200.Size = new System.Drawing.Size(108, 22);
            this.mMenuItemRatio200.Text = "200%";
            this.mMenuItemRatio200.Click += new System.EventHandler(this.mMenuItemRatio_Click);
            // 
            // mMenuItemRatio150
            // 
            this.mMenuItemRatio150.CheckOnClick = true;
            this.mMenuItemRatio150.Name = "mMenuItemRatio150";
            this.mMenuItemRatio150.Size = new System.Drawing.Size(108, 22);
            this.mMenuItemRatio150.Text = "150%";
            this.mMenuItemRatio150.Click += new System.EventHandler(this.mMenuItemRatio_Click);
            // 
            // mMenuItemRatio125
            // 
            this.mMenuItemRatio125.CheckOnClick = true;
            this.mMenuItemRatio125.Name = "mMenuItemRatio125";
            this.mMenuItemRatio125.Size = new System.Drawing.Size(108, 22);
            this.mMenuItemRatio125.Text = "125%";
            this.mMenuItemRatio125.Click += new System.EventHandler(this.mMenuItemRatio_Click);
            // 
            // mMenuItemRatio100
            // 
            this.mMenuItemRatio100.Checked = true;
            this.mMenuItemRatio100.CheckOnClick = true;
            this.mMenuItemRatio100.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mMenuItemRatio100.Name = "mMenuItemRatio100";
            this.mMenuItemRatio100.Size = new System.Drawing.Size(108, 22);
            this.mMenuItemRatio100.Text = "100%";
            this.mMenuItemRatio100.Click += new System.EventHandler(this.mMenuItemRatio_Click);
            // 
            // mMenuItemRatio75
            // 
            this.mMenuItemRatio75.CheckOnClick = true;
            this.mMenuItemRatio75.Name = "mMenuItemRatio75";
            this.mMenuItemRatio75.Size = new System.Drawing.Size(108, 22);
            this.mMenuItemRatio75.Text = "75%";
            this.mMenuItemRatio75.Click += new System.EventHandler(this.mMenuItemRatio_Click);
            // 
            // mMenuItemRatio50
            // 
            this.mMenuItemRatio50.CheckOnClick = true;
            this.mMenuItemRatio50.Name = "mMenuItemRatio50";
            this.mMenuItemRatio50.Size = new System.Drawing.Size(108, 22);
            this.mMenuItemRatio50.Text = "50%";
            this.mMenuItemRatio50.Click += new System.EventHandler(this.mMenuItemRatio_Click);
            // 
            // panelSeeMsg
            // 
            this.panelSeeMsg.Controls.Add(this.labelOpenExplain);
            this.panelSeeMsg.Controls.Add(this.labelClock);
            this.panelSeeMsg.Controls.Add(this.linkLabelOpenMsgManager);
            this.panelSeeMsg.Controls.Add(this.linkLabelSeeMoreMsg);
            this.panelSeeMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSeeMsg.Location = new System.Drawing.Point(0, 0);
            this.panelSeeMsg.Name = "panelSeeMsg";
            this.panelSeeMsg.Size = new System.Drawing.Size(465, 22);
            this.panelSeeMsg.TabIndex = 1;
            this.panelSeeMsg.SizeChanged += new System.EventHandler(this.panelSeeMsg_SizeChanged);
            // 
            // labelOpenExplain
            // 
            this.labelOpenExplain.AutoSize = true;
            this.labelOpenExplain.Location = new System.Drawing.Point(117, 4);
            this.labelOpenExplain.Name = "labelOpenExplain";
            this.labelOpenExplain.Size = new System.Drawing.Size(185, 12);
            this.labelOpenExplain.TabIndex = 2;
            this.labelOpenExplain.Text = "更多消息请在消息管理器中查阅，";
            this.labelOpenExplain.Visible = false;
            // 
            // labelClock
            // 
            this.labelClock.Image = global::EvneTra.Properties.Resources.clock;
            this.labelClock.Location = new System.Drawing.Point(9, 1);
            this.labelClock.Name = "labelClock";
            this.labelClock.Size = new System.Drawing.Size(16, 16);
            this.labelClock.TabIndex = 1;
            // 
            // linkLabelOpenMsgManager
            // 
            this.linkLabelOpenMsgManager.AutoSize = true;
            this.linkLabelOpenMsgManager.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(160)))), ((int)(((byte)(240)))));
            this.linkLabelOpenMsgManager.Location = new System.Drawing.Point(308, 4);
            this.linkLabelOpenMsgManager.Name = "linkLabelOpenMsgManager";
            this.linkLabelOpenMsgManager.Size = new System.Drawing.Size(89, 12);
            this.linkLabelOpenMsgManager.TabIndex = 0;
            this.linkLabelOpenMsgManager.TabStop = true;
            this.linkLabelOpenMsgManager.Text = "打开消息管理器";
            this.linkLabelOpenMsgManager.Visible = false;
            this.linkLabelOpenMsgManager.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOpenMsgManager_LinkClicked);
            this.linkLabelOpenMsgManager.TextChanged += new System.EventHandler(this.linkLabelOpenMsgManager_TextChanged);
            // 
            // linkLabelSeeMoreMsg
            // 
            this.linkLabelSeeMoreMsg.AutoSize = true;
            this.linkLabelSeeMoreMsg.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(160)))), ((int)(((byte)(240)))));
            this.linkLabelSeeMoreMsg.Location = new System.Drawing.Point(30, 4);
            this.linkLabelSeeMoreMsg.Name = "linkLabelSeeMoreMsg";
            this.linkLabelSeeMoreMsg.Size = new System.Drawing.Size(77, 12);
            this.linkLabelSeeMoreMsg.TabIndex = 0;
            this.linkLabelSeeMoreMsg.TabStop = true;
            this.linkLabelSeeMoreMsg.Text = "查看更多消息";
            this.linkLabelSeeMoreMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabelSeeMoreMsg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSeeMoreMsg_LinkClicked);
            // 
            // ConferenceDialogReceived
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ContextMenuStrip = this.mMenuChat;
            this.Controls.Add(this.panelSeeMsg);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(20);
            this.Name = "ConferenceDialogReceived";
            this.Size = new System.Drawing.Size(465, 274);
            this.Load += new System.EventHandler(this.ConferenceDialogReceived_Load);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ConferenceDialogReceived_Scroll);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ConferenceDialogReceived_Paint);
            this.Enter += new System.EventHandler(this.ConferenceDialogReceived_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConferenceDialogReceived_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ConferenceDialogReceived_KeyUp);
            this.Leave += new System.EventHandler(this.ConferenceDialogReceived_Leave);
            this.mMenuChat.ResumeLayout(false);
            this.panelSeeMsg.ResumeLayout(false);
            this.panelSeeMsg.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip mMenuChat;
        private System.Windows.Forms.ToolStripMenuItem mMenuItemDisplayRatio;
        private System.Windows.Forms.ToolStripMenuItem mMenuItemRatio400;
        private System.Windows.Forms.ToolStripMenuItem mMenuItemRatio200;
        private System.Windows.Forms.ToolStripMenuItem mMenuItemRatio150;
        private System.Windows.Forms.ToolStripMenuItem mMenuItemRatio125;
        private System.Windows.Forms.ToolStripMenuItem mMenuItemRatio100;
        private System.Windows.Forms.ToolStripMenuItem mMenuItemRatio75;
        private System.Windows.Forms.ToolStripMenuItem mMenuItemRatio50;
        private System.Windows.Forms.Panel panelSeeMsg;
        private System.Windows.Forms.LinkLabel linkLabelSeeMoreMsg;
        private System.Windows.Forms.Label labelClock;
        private System.Windows.Forms.Label labelOpenExplain;
        private System.Windows.Forms.LinkLabel linkLabelOpenMsgManager;
    }
}
