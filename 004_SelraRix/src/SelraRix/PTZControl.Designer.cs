namespace SelraRix
{
    partial class PTZControl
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PTZControl));
            this.buttonUpLeft = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonUpRight = new System.Windows.Forms.Button();
            this.buttonLeft = new System.Windows.Forms.Button();
            this.buttonCruise = new System.Windows.Forms.Button();
            this.buttonRight = new System.Windows.Forms.Button();
            this.buttonDownLeft = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonDownRight = new System.Windows.Forms.Button();
            this.imageListButtoonIcons = new System.Windows.Forms.ImageList(this.components);
            this.imageListCruise = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // buttonUpLeft
            // 
            this.buttonUpLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonUpLeft.Enabled = false;
            this.buttonUpLeft.FlatAppearance.BorderSize = 0;
            this.buttonUpLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpLeft.ImageIndex = 21;
            this.buttonUpLeft.ImageList = this.imageListButtoonIcons;
            this.buttonUpLeft.Location = new System.Drawing.Point(12, 13);
            this.buttonUpLeft.Name = "buttonUpLeft";
            this.buttonUpLeft.Size = new System.Drawing.Size(48, 52);
            this.buttonUpLeft.TabIndex = 0;
            this.buttonUpLeft.UseVisualStyleBackColor = true;
            this.buttonUpLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseDown);
            this.buttonUpLeft.MouseEnter += new System.EventHandler(this.button_OnMouseEnter);
            this.buttonUpLeft.MouseLeave += new System.EventHandler(this.button_OnMouseLeave);
            this.buttonUpLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseUp);
            // 
            // buttonUp
            // 
            this.buttonUp.Enabled = false;
            this.buttonUp.FlatAppearance.BorderSize = 0;
            this.buttonUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUp.ImageIndex = 27;
            this.buttonUp.ImageList = this.imageListButtoonIcons;
            this.buttonUp.Location = new System.Drawing.Point(45, -1);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(48, 52);
            this.buttonUp.TabIndex = 1;
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseDown);
            this.buttonUp.MouseEnter += new System.EventHandler(this.button_OnMouseEnter);
            this.buttonUp.MouseLeave += new System.EventHandler(this.button_OnMouseLeave);
            this.buttonUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseUp);
            // 
            // buttonUpRight
            // 
            this.buttonUpRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonUpRight.Enabled = false;
            this.buttonUpRight.FlatAppearance.BorderSize = 0;
            this.buttonUpRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpRight.ImageIndex = 29;
            this.buttonUpRight.ImageList = this.imageListButtoonIcons;
            this.buttonUpRight.Location = new System.Drawing.Point(80, 13);
            this.buttonUpRight.Name = "buttonUpRight";
            this.buttonUpRight.Size = new System.Drawing.Size(48, 52);
            this.buttonUpRight.TabIndex = 2;
            this.buttonUpRight.UseVisualStyleBackColor = true;
            this.buttonUpRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseDown);
            this.buttonUpRight.MouseEnter += new System.EventHandler(this.button_OnMouseEnter);
            this.buttonUpRight.MouseLeave += new System.EventHandler(this.button_OnMouseLeave);
            this.buttonUpRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseUp);
            // 
            // buttonLeft
            // 
            this.buttonLeft.Enabled = false;
            this.buttonLeft.FlatAppearance.BorderSize = 0;
            this.buttonLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLeft.ImageIndex = 15;
            this.buttonLeft.ImageList = this.imageListButtoonIcons;
            this.buttonLeft.Location = new System.Drawing.Point(-2, 49);
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Size = new System.Drawing.Size(48, 52);
            this.buttonLeft.TabIndex = 3;
            this.buttonLeft.UseVisualStyleBackColor = true;
            this.buttonLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseDown);
            this.buttonLeft.MouseEnter += new System.EventHandler(this.button_OnMouseEnter);
            this.buttonLeft.MouseLeave += new System.EventHandler(this.button_OnMouseLeave);
            this.buttonLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseUp);
            // 
            // buttonCruise
            // 
            this.buttonCruise.Enabled = false;
            this.buttonCruise.FlatAppearance.BorderSize = 0;
            this.buttonCruise.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCruise.ImageIndex = 1;
            this.buttonCruise.ImageList = this.imageListCruise;
            this.buttonCruise.Location = new System.Drawing.Point(36, 40);
            this.buttonCruise.Name = "buttonCruise";
            this.buttonCruise.Size = new System.Drawing.Size(67, 73);
            this.buttonCruise.TabIndex = 4;
            this.buttonCruise.UseVisualStyleBackColor = true;
            // 
            // buttonRight
            // 
            this.buttonRight.Enabled = false;
            this.buttonRight.FlatAppearance.BorderSize = 0;
            this.buttonRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRight.ImageIndex = 17;
            this.buttonRight.ImageList = this.imageListButtoonIcons;
            this.buttonRight.Location = new System.Drawing.Point(93, 49);
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.Size = new System.Drawing.Size(48, 52);
            this.buttonRight.TabIndex = 5;
            this.buttonRight.UseVisualStyleBackColor = true;
            this.buttonRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseDown);
            this.buttonRight.MouseEnter += new System.EventHandler(this.button_OnMouseEnter);
            this.buttonRight.MouseLeave += new System.EventHandler(this.button_OnMouseLeave);
            this.buttonRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseUp);
            // 
            // buttonDownLeft
            // 
            this.buttonDownLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonDownLeft.Enabled = false;
            this.buttonDownLeft.FlatAppearance.BorderSize = 0;
            this.buttonDownLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDownLeft.ImageIndex = 1;
            this.buttonDownLeft.ImageList = this.imageListButtoonIcons;
            this.buttonDownLeft.Location = new System.Drawing.Point(11, 88);
            this.buttonDownLeft.Name = "buttonDownLeft";
            this.buttonDownLeft.Size = new System.Drawing.Size(48, 52);
            this.buttonDownLeft.TabIndex = 6;
            this.buttonDownLeft.UseVisualStyleBackColor = true;
            this.buttonDownLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseDown);
            this.buttonDownLeft.MouseEnter += new System.EventHandler(this.button_OnMouseEnter);
            this.buttonDownLeft.MouseLeave += new System.EventHandler(this.button_OnMouseLeave);
            this.buttonDownLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseUp);
            // 
            // buttonDown
            // 
            this.buttonDown.Enabled = false;
            this.buttonDown.FlatAppearance.BorderSize = 0;
            this.buttonDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDown.ImageIndex = 5;
            this.buttonDown.ImageList = this.imageListButtoonIcons;
            this.buttonDown.Location = new System.Drawing.Point(45, 103);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(48, 52);
            this.buttonDown.TabIndex = 7;
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseDown);
            this.buttonDown.MouseEnter += new System.EventHandler(this.button_OnMouseEnter);
            this.buttonDown.MouseLeave += new System.EventHandler(this.button_OnMouseLeave);
            this.buttonDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseUp);
            // 
            // buttonDownRight
            // 
            this.buttonDownRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonDownRight.Enabled = false;
            this.buttonDownRight.FlatAppearance.BorderSize = 0;
            this.buttonDownRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDownRight.ImageIndex = 11;
            this.buttonDownRight.ImageList = this.imageListButtoonIcons;
            this.buttonDownRight.Location = new System.Drawing.Point(80, 87);
            this.buttonDownRight.Name = "buttonDownRight";
            this.buttonDownRight.Size = new System.Drawing.Size(48, 52);
            this.buttonDownRight.TabIndex = 8;
            this.buttonDownRight.UseVisualStyleBackColor = true;
            this.buttonDownRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseDown);
            this.buttonDownRight.MouseEnter += new System.EventHandler(this.button_OnMouseEnter);
            this.buttonDownRight.MouseLeave += new System.EventHandler(this.button_OnMouseLeave);
            this.buttonDownRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_OnMouseUp);
            // 
            // imageListButtoonIcons
            // 
            this.imageListButtoonIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtoonIcons.ImageStream")));
            this.imageListButtoonIcons.TransparentColor = System.Drawing.Color.Black;
            this.imageListButtoonIcons.Images.SetKeyName(0, "DL.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(1, "DLClick.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(2, "DLDisable.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(3, "DLMouseOn.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(4, "Down.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(5, "DownClick.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(6, "DownDisable.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(7, "DownMouseOn.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(8, "DR.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(9, "DRClick.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(10, "DRDisable.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(11, "DRMouseOn.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(12, "Left.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(13, "LeftClick.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(14, "LeftDisable.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(15, "LeftMouseOn.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(16, "Right.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(17, "RightClick.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(18, "RightDisable.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(19, "RightMouseOn.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(20, "UL.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(21, "ULClick.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(22, "ULDisable.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(23, "ULMouseOn.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(24, "Up.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(25, "UpClick.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(26, "UpDisable.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(27, "UpMouseOn.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(28, "UR.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(29, "URClick.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(30, "URDisable.bmp");
            this.imageListButtoonIcons.Images.SetKeyName(31, "URMouseOn.bmp");
            // 
            // imageListCruise
            // 
            this.imageListCruise.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCruise.ImageStream")));
            this.imageListCruise.TransparentColor = System.Drawing.Color.Black;
            this.imageListCruise.Images.SetKeyName(0, "Cruise.bmp");
            this.imageListCruise.Images.SetKeyName(1, "CruiseClick.bmp");
            this.imageListCruise.Images.SetKeyName(2, "CruiseDisable.bmp");
            this.imageListCruise.Images.SetKeyName(3, "CruiseMouseOn.bmp");
            // 
            // PTZControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.buttonRight);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.buttonDownRight);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonDownLeft);
            this.Controls.Add(this.buttonLeft);
            this.Controls.Add(this.buttonUpRight);
            this.Controls.Add(this.buttonUpLeft);
            this.Controls.Add(this.buttonCruise);
            this.Name = "PTZControl";
            this.Size = new System.Drawing.Size(169, 196);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonUpLeft;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonUpRight;
        private System.Windows.Forms.Button buttonLeft;
        private System.Windows.Forms.Button buttonCruise;
        private System.Windows.Forms.Button buttonRight;
        private System.Windows.Forms.Button buttonDownLeft;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonDownRight;
        private System.Windows.Forms.ImageList imageListButtoonIcons;
        private System.Windows.Forms.ImageList imageListCruise;
    }
}
