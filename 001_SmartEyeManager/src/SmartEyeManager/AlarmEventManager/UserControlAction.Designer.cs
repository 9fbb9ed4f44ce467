namespace SmartEyeManager.AlarmEventManager
{
    partial class UserControlAction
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
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listViewAction = new System.Windows.Forms.ListView();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTarget = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTimes = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // buttonDel
            // 
            this.buttonDel.Location = new System.Drawing.Point(116, 3);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(75, 23);
            this.buttonDel.TabIndex = 5;
            this.buttonDel.Text = "删除";
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(3, 3);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(107, 23);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "增加动作...";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listViewAction
            // 
            this.listViewAction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewAction.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderType,
            this.columnHeaderTarget,
            this.columnHeaderTimes});
            this.listViewAction.FullRowSelect = true;
            this.listViewAction.GridLines = true;
            this.listViewAction.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewAction.Location = new System.Drawing.Point(3, 32);
            this.listViewAction.MultiSelect = false;
            this.listViewAction.Name = "listViewAction";
            this.listViewAction.ShowItemToolTips = true;
            this.listViewAction.Size = new System.Drawing.Size(455, 419);
            this.listViewAction.TabIndex = 3;
            this.listViewAction.UseCompatibleStateImageBehavior = false;
            this.listViewAction.View = System.Windows.Forms.View.Details;
            this.listViewAction.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewAction_MouseDoubleClick);
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "类型";
            this.columnHeaderType.Width = 139;
            // 
            // columnHeaderTarget
            // 
            this.columnHeaderTarget.Text = "动作对象";
            this.columnHeaderTarget.Width = 139;
            // 
            // columnHeaderTimes
            // 
            this.columnHeaderTimes.Text = "动作次数";
            this.columnHeaderTimes.Width = 109;
            // 
            // UserControlAction
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listViewAction);
            this.Name = "UserControlAction";
            this.Size = new System.Drawing.Size(458, 454);
            this.Load += new System.EventHandler(this.UserControlAction_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonDel;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ListView listViewAction;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderTarget;
        private System.Windows.Forms.ColumnHeader columnHeaderTimes;
    }
}
