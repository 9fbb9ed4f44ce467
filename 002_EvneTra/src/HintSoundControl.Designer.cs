namespace EvneTra
{
    partial class HintSoundControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBoxSoundFile = new System.Windows.Forms.TextBox();
            this.buttonDialog = new System.Windows.Forms.Button();
            this.labelHintType = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // textBoxSoundFile
            // 
            this.textBoxSoundFile.Location = new System.Drawing.Point(134, 0);
            this.textBoxSoundFile.Name = "textBoxSoundFile";
            this.textBoxSoundFile.Size = new System.Drawing.Size(290, 21);
            this.textBoxSoundFile.TabIndex = 0;
            // 
            // buttonDialog
            // 
            this.buttonDialog.Location = new System.Drawing.Point(425, 0);
            this.buttonDialog.Name = "buttonDialog";
            this.buttonDialog.Size = new System.Drawing.Size(42, 21);
            this.buttonDialog.TabIndex = 1;
            this.buttonDialog.Text = "浏览";
            this.buttonDialog.UseVisualStyleBackColor = true;
            this.buttonDialog.Click += new System.EventHandler(this.buttonDialog_Click);
            // 
            // labelHintType
            // 
            this.labelHintType.Location = new System.Drawing.Point(4, 5);
            this.labelHintType.Name = "labelHintType";
            this.labelHintType.Size = new System.Drawing.Size(124, 12);
            this.labelHintType.TabIndex = 2;
            this.labelHintType.Text = "label1";
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(466, 0);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(42, 21);
            this.buttonClear.TabIndex = 3;
            this.buttonClear.Text = "清空";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // HintSoundControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.labelHintType);
            this.Controls.Add(this.buttonDialog);
            this.Controls.Add(this.textBoxSoundFile);
            this.Name = "HintSoundControl";
            this.Size = new System.Drawing.Size(510, 21);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxSoundFile;
        private System.Windows.Forms.Button buttonDialog;
        private System.Windows.Forms.Label labelHintType;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
