namespace spLoginControlLib
{
    partial class LoginPannel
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
            this.PBUpDown = new System.Windows.Forms.PictureBox();
            this.TbxText = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.PBUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // PBUpDown
            // 
            this.PBUpDown.BackColor = System.Drawing.SystemColors.Control;
            this.PBUpDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PBUpDown.Cursor = System.Windows.Forms.Cursors.Default;
            this.PBUpDown.Location = new System.Drawing.Point(132, 2);
            this.PBUpDown.Margin = new System.Windows.Forms.Padding(0);
            this.PBUpDown.Name = "PBUpDown";
            this.PBUpDown.Size = new System.Drawing.Size(17, 15);
            this.PBUpDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PBUpDown.TabIndex = 1;
            this.PBUpDown.TabStop = false;
            this.PBUpDown.Click += new System.EventHandler(this.PBUpDown_Click);
            this.PBUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbUpDown_MouseDown);
            this.PBUpDown.MouseEnter += new System.EventHandler(this.pbUpDown_MouseEnter);
            this.PBUpDown.MouseLeave += new System.EventHandler(this.pbUpDown_MouseLeave);
            // 
            // TbxText
            // 
            this.TbxText.BackColor = System.Drawing.Color.White;
            this.TbxText.Font = new System.Drawing.Font("宋体", 9F);
            this.TbxText.Location = new System.Drawing.Point(3, 2);
            this.TbxText.Margin = new System.Windows.Forms.Padding(0);
            this.TbxText.Name = "TbxText";
            this.TbxText.Size = new System.Drawing.Size(146, 21);
            this.TbxText.TabIndex = 0;
            this.TbxText.TextChanged += new System.EventHandler(this.TbxText_TextChanged);
            this.TbxText.Enter += new System.EventHandler(this.TbxText_Enter);
            this.TbxText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbxText_KeyDown);
            this.TbxText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TbxText_KeyUp);
            this.TbxText.Leave += new System.EventHandler(this.TbxText_Leave);
            // 
            // LoginPannel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.PBUpDown);
            this.Controls.Add(this.TbxText);
            this.Name = "LoginPannel";
            this.Size = new System.Drawing.Size(152, 25);
            this.Load += new System.EventHandler(this.LoginPannel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PBUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
