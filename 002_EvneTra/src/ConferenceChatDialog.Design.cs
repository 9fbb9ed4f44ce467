/*
 * Lays out the conference chat control: a message-history container at top left, the send control
 * below it and the info panel in a fixed-width column on the right. All three stop the tray icon
 * blinking on mouse move.
 */
#pragma warning disable 1591
namespace EvneTra
{
    public partial class ConferenceChatDialog
    {
        #region 组件设计器生成的代码
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// 组件对象
        /// </summary>
        public ConferenceDialogInfo dialogInfo;
        private System.Windows.Forms.Panel panelReceived;

        #region 组件设计器
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; base.Dispose then disposes
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.panelReceived = new System.Windows.Forms.Panel();
            this.dialogInfo = new EvneTra.ConferenceDialogInfo();
            this.m_dialogSend = new EvneTra.ConferenceDialogSend();
            this.SuspendLayout();
            // 
            // panelReceived
            // 
            this.panelReceived.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelReceived.Location = new System.Drawing.Point(0, 0);
            this.panelReceived.Margin = new System.Windows.Forms.Padding(0);
            this.panelReceived.Name = "panelReceived";
            this.panelReceived.Size = new System.Drawing.Size(347, 164);
            this.panelReceived.TabIndex = 3;
            this.panelReceived.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelReceived_MouseMove);
            // 
            // dialogInfo
            // 
            this.dialogInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dialogInfo.BackColor = System.Drawing.Color.Transparent;
            this.dialogInfo.Location = new System.Drawing.Point(353, 0);
            this.dialogInfo.Name = "dialogInfo";
            this.dialogInfo.Size = new System.Drawing.Size(280, 397);
            this.dialogInfo.TabIndex = 2;
            this.dialogInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dialogInfo_MouseMove);
            // 
            // m_dialogSend
            // 
            this.m_dialogSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_dialogSend.LocalMsgId = 0;
            this.m_dialogSend.Location = new System.Drawing.Point(3, 167);
            this.m_dialogSend.Name = "m_dialogSend";
            this.m_dialogSend.Size = new System.Drawing.Size(344, 230);
            this.m_dialogSend.TabIndex = 0;
            this.m_dialogSend.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_dialogSend_MouseMove);
            // 
            // ConferenceChatDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelReceived);
            this.Controls.Add(this.dialogInfo);
            this.Controls.Add(this.m_dialogSend);
            this.Name = "ConferenceChatDialog";
            this.Size = new System.Drawing.Size(636, 400);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
#pragma warning restore 1591
