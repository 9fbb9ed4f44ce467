/*
 * Title bar of a one-to-one chat: callers set the contact's name in the label and switch the voice
 * call button on or off. A click on the button starts a voice call with the chat node currently
 * selected in the shared global state, through that state's chat objects. The Load handler then
 * puts the texts and tooltip into the current language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// 用户名显示标题面板: the title bar of a one-to-one chat, with the contact's name and the
    /// button that starts a voice call with the chat shown.
    /// </summary>
    public class P2PTalkTitle : UserControl
    {
        /// <summary>
        /// Shared state passed in by the creator; if it, or either chat object on it, is null, a
        /// click does nothing.
        /// </summary>
        private MonitorGlobalParam m_globalParam;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonVoiceCall;
        private System.Windows.Forms.ToolTip toolTipTitle;

        public P2PTalkTitle(MonitorGlobalParam globalParam)
        {
            InitializeComponent();
            m_globalParam = globalParam;
        }

        public void SetP2PTalkTitle(string szTitle)
        {
            labelTitle.Text = szTitle;
        }

        /// <summary>
        /// The button is disabled while a call with this contact is being set up or held.
        /// </summary>
        public void voiceCallBtnEnabled(bool bEnabled)
        {
            buttonVoiceCall.Enabled = bEnabled;
        }

        /// <summary>
        /// Starts a voice call with the chat shown, after closing the call in progress, as the
        /// call link of a voice call record does.
        /// </summary>
        private void buttonVoiceCall_Click(object sender, EventArgs e)
        {
            if (m_globalParam == null || m_globalParam.p2pTalkMain == null || m_globalParam.p2pTalk == null)
            {
                return;
            }
            P2PTalkNode node = m_globalParam.p2pTalkMain.GetCurrentSelectNode();
            if (node == null)
            {
                return;
            }
            // Any call status other than Normal means a call with this node is already under way,
            // so the user gets a chat message box and no command is sent.
            if (node.VoiceCallStatus != P2PTalkNode.EVoiceCallStatus.Normal)
            {
                string strText = MultiLanguage.ConvertString("IMVoiceCallCtrl", "strHasInitiateVoiceCall", "你正在进行两人语音通话，暂时不能发起两人语音通话");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strText), CuToInterface.SHOW_MSG_TYPE.CHAT_MSG);
                return;
            }
            // The call in progress is closed before the new one is requested. The button is then
            // disabled so a second click cannot send another command; only
            // voiceCallBtnEnabled(true) turns it back on.
            m_globalParam.p2pTalk.CloseCurrentVoiceCall();
            voiceCallBtnEnabled(false);
            m_globalParam.p2pTalkMain.SendVoiceCallCmd(node, true, (byte)GARNEMEX_AV_StartMode.GARNEMEX_AV_StartMode_VOICE);
        }

        private void P2PTalkTitle_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            // The tooltip is set in code rather than from the read strings, with a default text
            // used when no translation exists.
            toolTipTitle.SetToolTip(buttonVoiceCall, MultiLanguage.ConvertString("IMVoiceCallCtrl", "strInitiateVoiceCall", "发起语音通话"));
            MultiLanguage.ChangeFont(this);
        }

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
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonVoiceCall = new System.Windows.Forms.Button();
            this.toolTipTitle = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitle.AutoEllipsis = true;
            this.labelTitle.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle.Location = new System.Drawing.Point(10, 8);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(440, 20);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonVoiceCall
            // 
            this.buttonVoiceCall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonVoiceCall.FlatAppearance.BorderSize = 0;
            this.buttonVoiceCall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonVoiceCall.Image = global::EvneTra.Properties.Resources.IMInitiateVoiceCall;
            this.buttonVoiceCall.Location = new System.Drawing.Point(470, 4);
            this.buttonVoiceCall.Name = "buttonVoiceCall";
            this.buttonVoiceCall.Size = new System.Drawing.Size(30, 28);
            this.buttonVoiceCall.TabIndex = 1;
            this.buttonVoiceCall.UseVisualStyleBackColor = true;
            this.buttonVoiceCall.Click += new System.EventHandler(this.buttonVoiceCall_Click);
            // 
            // P2PTalkTitle
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(213, 220, 226);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonVoiceCall);
            this.Name = "P2PTalkTitle";
            this.Size = new System.Drawing.Size(510, 36);
            this.Load += new System.EventHandler(this.P2PTalkTitle_Load);
            this.ResumeLayout(false);
        }
    }
}
