namespace SmartEyeManager.PathManager
{
    partial class PathDragBar
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Drawing.Image expandImage = global::SmartEyeManager.Properties.Resources.dragMapRightArrow;
        private System.Drawing.Image closeImage = global::SmartEyeManager.Properties.Resources.dragMapLightArrow;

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
            this.components = new System.ComponentModel.Container();
            this.pictureBox = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.BackgroundImage = global::SmartEyeManager.Properties.Resources.dragMapRightArrow;
            this.pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.pictureBox.FlatAppearance.BorderSize = 0;
            this.pictureBox.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.pictureBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pictureBox.ForeColor = System.Drawing.Color.Transparent;
            this.pictureBox.Location = new System.Drawing.Point(3, 118);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(23, 82);
            this.pictureBox.TabIndex = 0;
            this.toolTip1.SetToolTip(this.pictureBox, "显示/隐藏");
            this.pictureBox.UseVisualStyleBackColor = true;
            this.pictureBox.Click += new System.EventHandler(this.pictureBox_Click);
            // 
            // PathDragBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pictureBox);
            this.Name = "PathDragBar";
            this.Size = new System.Drawing.Size(29, 281);
            this.SizeChanged += new System.EventHandler(this.PathDragBar_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button pictureBox;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
