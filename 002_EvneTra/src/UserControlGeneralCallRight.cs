/*
 * Builds a right-hand panel that hosts one conference information view, anchored on all sides so
 * it fills the control, and passes each conference event straight on to that view. The conference
 * given at creation is kept and reused when a participant leaves, so onCreateConf must come before
 * onDeleteUser. When the control loads, the view is switched into its general-call layout.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static EvneTra.Conference;
using SelraRix;


namespace EvneTra
{
    public class UserControlGeneralCallRight : System.Windows.Forms.UserControl
    {
        #region Variables

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 会议对话框显示具体信息类
        /// </summary>
        private ConferenceDialogInfo m_confDialogInfo;
        /// <summary>
        /// Set only by onCreateConf and null until then.
        /// </summary>
        private Conf m_currentConf;

        #endregion

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">真则代表托管资源可以被释放，如果为假那么托管资源不能被释放</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Private Method

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_confDialogInfo = new ConferenceDialogInfo();
            this.SuspendLayout();
            // 
            // m_confDialogInfo
            // 
            this.m_confDialogInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_confDialogInfo.BackColor = System.Drawing.Color.White;
            this.m_confDialogInfo.Location = new System.Drawing.Point(0, 0);
            this.m_confDialogInfo.Name = "m_confDialogInfo";
            this.m_confDialogInfo.Size = new System.Drawing.Size(255, 438);
            this.m_confDialogInfo.TabIndex = 1;
            // 
            // UserControlGeneralCallRight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_confDialogInfo);
            this.Name = "UserControlGeneralCallRight";
            this.Size = new System.Drawing.Size(255, 438);
            this.Load += new System.EventHandler(this.UserControlGeneralCallRight_Load);
            this.ResumeLayout(false);
        }

        #endregion


        public UserControlGeneralCallRight()
        {
            InitializeComponent();

            m_currentConf = null;
        }

        #region Public Methed

        public void onCreateConf( Conf conf)
        {
            m_currentConf = conf;
            m_confDialogInfo.displayAConference( null, conf, false, true, false);
        }

        public void onGetOnlineUserList(ArrayList list)
        {
            m_confDialogInfo.onGetOnlineUserList(list);
        }

        private void UserControlGeneralCallRight_Load(object sender, EventArgs e)
        {
            // This runs on the Load event, after InitializeComponent has created and added the
            // view, so the view already exists when it is told to hide parts of its interface.
            m_confDialogInfo.GeneralCallHiddenInterface();
        }

        public void onUserJointed(User user)
        {
            m_confDialogInfo.onUserJoint(user);
        }

        /// <summary>
        ///  监控设备离会
        /// </summary>
        /// <param name="partInfo"></param>
        public void onDeleteUser(SelraRix.GARNEMEX_Conf_Participator_Info partInfo)
        {
            // The stored conference is passed along, so the view receives null here if no
            // conference was created first.
            m_confDialogInfo.onDeleteUser(m_currentConf, partInfo);
        }

        public void onModUser(User user)
        {
            m_confDialogInfo.onModUser(user);
        }

        public void onSessionDisconnect()
        {
            m_confDialogInfo.onSessionDisconnect();
        }

        #endregion
    }
}
