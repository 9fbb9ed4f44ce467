/*
 * Runs a conference dialog's toolbar, which holds a chat button and a label naming the current
 * conference. displayAConference stores the conference and shows the toolbar, and
 * displayAManageConf hides it. Deleting the conference or a session disconnect clears only the
 * label.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static EvneTra.Conference;

namespace EvneTra
{
    public class ConferenceDialogFunctions : UserControl
    {
        ToolStripButton toolStripButtonChatting;
        ToolStrip toolStripFunctions;
        ToolStripLabel toolStripLabel1;
        IContainer components;
        Conf m_conf;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.toolStripFunctions = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonChatting = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripFunctions.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripFunctions
            // 
            this.toolStripFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripFunctions.AutoSize = false;
            this.toolStripFunctions.BackColor = System.Drawing.Color.Transparent;
            this.toolStripFunctions.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripFunctions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripFunctions.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripFunctions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonChatting,
            this.toolStripLabel1});
            this.toolStripFunctions.Location = new System.Drawing.Point(0, 0);
            this.toolStripFunctions.Name = "toolStripFunctions";
            this.toolStripFunctions.Size = new System.Drawing.Size(199, 37);
            this.toolStripFunctions.TabIndex = 0;
            this.toolStripFunctions.Text = "toolStrip1";
            // 
            // toolStripButtonChatting
            // 
            this.toolStripButtonChatting.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonChatting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonChatting.Image = Properties.Resources.ConferenceChat;
            this.toolStripButtonChatting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonChatting.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.toolStripButtonChatting.Name = "toolStripButtonChatting";
            this.toolStripButtonChatting.Size = new System.Drawing.Size(36, 34);
            this.toolStripButtonChatting.Text = "toolStripButton1";
            this.toolStripButtonChatting.ToolTipText = "chatting";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(96, 17);
            this.toolStripLabel1.Text = "toolStripLabel1";
            // 
            // ConferenceDialogFunctions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.toolStripFunctions);
            this.Name = "ConferenceDialogFunctions";
            this.Size = new System.Drawing.Size(470, 39);
            this.toolStripFunctions.ResumeLayout(false);
            this.toolStripFunctions.PerformLayout();
            this.ResumeLayout(false);
        }

        public ConferenceDialogFunctions()
        {
            InitializeComponent();
            // Overrides the White background that InitializeComponent assigns.
            this.BackColor = Color.Transparent;
        }

        public void displayAConference(TreeNode node, Conf conf)
        {
            m_conf = conf;
            // A null conf throws here.
            toolStripLabel1.Text = conf.name;

            talkPanelEnabled(true);
        }
        public void displayAManageConf()
        {
            talkPanelEnabled(false);
        }

        public void talkPanelEnabled(bool endbled)
        {
            // Hides the chat button and the label together.
            toolStripFunctions.Visible = endbled;
        }

        internal void onConfDeleted()
        {
            // m_conf still holds the last conference.
            toolStripLabel1.Text = "";
        }

        public void onSessionDisconnect()
        {
            toolStripLabel1.Text = "";
        }
    }
}
