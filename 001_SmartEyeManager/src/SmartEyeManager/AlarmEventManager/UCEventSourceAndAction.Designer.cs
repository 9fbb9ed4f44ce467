namespace SmartEyeManager.AlarmEventManager
{
    partial class UCEventSourceAndAction
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxEventSource = new System.Windows.Forms.GroupBox();
            this.ucAlarmSourceForBatch = new UCAlarmSourceForBatch();

            this.groupBoxAction = new System.Windows.Forms.GroupBox();
            this.ucActionForBatch = new UCActionForBatch();

            this.groupBoxEventSource.SuspendLayout();
            this.groupBoxAction.SuspendLayout();
            this.SuspendLayout();

            this.groupBoxEventSource.Controls.Add(this.ucAlarmSourceForBatch);
            this.groupBoxEventSource.Location = new System.Drawing.Point(3, 6);
            this.groupBoxEventSource.Name = "groupBoxEventSource";
            this.groupBoxEventSource.Size = new System.Drawing.Size(346, 374);
            this.groupBoxEventSource.TabIndex = 2;
            this.groupBoxEventSource.TabStop = false;
            this.groupBoxEventSource.Text = "事件源";

            this.ucAlarmSourceForBatch.Location = new System.Drawing.Point(5, 14);
            this.ucAlarmSourceForBatch.Name = "ucAlarmSourceForBatch";
            this.ucAlarmSourceForBatch.Size = new System.Drawing.Size(335, 354);
            this.ucAlarmSourceForBatch.TabIndex = 0;

            this.groupBoxAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAction.Controls.Add(this.ucActionForBatch);
            this.groupBoxAction.Location = new System.Drawing.Point(375, 6);
            this.groupBoxAction.Name = "groupBoxAction";
            this.groupBoxAction.Size = new System.Drawing.Size(439, 374);
            this.groupBoxAction.TabIndex = 3;
            this.groupBoxAction.TabStop = false;
            this.groupBoxAction.Text = "动作";

            this.ucActionForBatch.Location = new System.Drawing.Point(4, 14);
            this.ucActionForBatch.Name = "ucActionForBatch";
            this.ucActionForBatch.Size = new System.Drawing.Size(429, 357);
            this.ucActionForBatch.TabIndex = 0;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBoxAction);
            this.Controls.Add(this.groupBoxEventSource);
            this.Name = "UCEventSourceAndAction";
            this.Size = new System.Drawing.Size(821, 387);
            this.Load += new System.EventHandler(this.UCEventSourceAndAction_Load);
            this.groupBoxEventSource.ResumeLayout(false);
            this.groupBoxAction.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxEventSource;
        private System.Windows.Forms.GroupBox groupBoxAction;

        private UCAlarmSourceForBatch ucAlarmSourceForBatch;
        private UCActionForBatch ucActionForBatch;

    }
}
