namespace EvneTra
{
    partial class ConferenceDialogReceivedItem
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
            this.labelName = new System.Windows.Forms.Label();
            this.pictureBoxHead = new System.Windows.Forms.PictureBox();
            this.conferenceDialogReceivedItemContent = new EvneTra.ConferenceDialogReceivedItemContent();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHead)).BeginInit();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelName.Location = new System.Drawing.Point(53, 11);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(71, 15);
            this.labelName.TabIndex = 3;
            this.labelName.Text = "undefine";
            // 
            // pictureBoxHead
            // 
            this.pictureBoxHead.Image = global::EvneTra.Properties.Resources.AlarmSetting;
            this.pictureBoxHead.Location = new System.Drawing.Point(9, 14);
            this.pictureBoxHead.Name = "pictureBoxHead";
            this.pictureBoxHead.Size = new System.Drawing.Size(38, 37);
            this.pictureBoxHead.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxHead.TabIndex = 2;
            this.pictureBoxHead.TabStop = false;
            // 
            // conferenceDialogReceivedItemContent
            // 
            this.conferenceDialogReceivedItemContent.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.conferenceDialogReceivedItemContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.conferenceDialogReceivedItemContent.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.conferenceDialogReceivedItemContent.BackColor = System.Drawing.SystemColors.Control;
            this.conferenceDialogReceivedItemContent.DialogColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(212)))), ((int)(((byte)(220)))));
            this.conferenceDialogReceivedItemContent.IPercentProcess = 0;
            this.conferenceDialogReceivedItemContent.Location = new System.Drawing.Point(56, 29);
            this.conferenceDialogReceivedItemContent.Name = "conferenceDialogReceivedItemContent";
            this.conferenceDialogReceivedItemContent.Size = new System.Drawing.Size(225, 36);
            this.conferenceDialogReceivedItemContent.strErrDes = null;
            this.conferenceDialogReceivedItemContent.TabIndex = 5;
            // 
            // ConferenceDialogReceivedItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.conferenceDialogReceivedItemContent);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.pictureBoxHead);
            this.DoubleBuffered = true;
            this.Name = "ConferenceDialogReceivedItem";
            this.Padding = new System.Windows.Forms.Padding(0,0,0,1);
            this.Size = new System.Drawing.Size(284, 69);
            this.SizeChanged += new System.EventHandler(ConferenceDialogReceivedItem_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHead)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.PictureBox pictureBoxHead;
        private ConferenceDialogReceivedItemContent conferenceDialogReceivedItemContent;
    }
}
