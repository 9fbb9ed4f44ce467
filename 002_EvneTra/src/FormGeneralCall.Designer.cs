namespace EvneTra
{
    partial class FormGeneralCall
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listViewGeneralCall = new System.Windows.Forms.ListView();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAccount = new System.Windows.Forms.ColumnHeader();
            this.buttonEnd = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.btn_StartOrEndGeneralCall = new System.Windows.Forms.Button();
            this.toolTipGeneralCall = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // listViewGeneralCall
            // 
            this.listViewGeneralCall.BackColor = System.Drawing.Color.AliceBlue;
            this.listViewGeneralCall.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderStatus,
            this.columnHeaderName,
            this.columnHeaderAccount});
            this.listViewGeneralCall.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listViewGeneralCall.FullRowSelect = true;
            this.listViewGeneralCall.Location = new System.Drawing.Point(12, 81);
            this.listViewGeneralCall.Name = "listViewGeneralCall";
            this.listViewGeneralCall.Size = new System.Drawing.Size(0, 0);
            this.listViewGeneralCall.TabIndex = 7;
            this.listViewGeneralCall.UseCompatibleStateImageBehavior = false;
            this.listViewGeneralCall.View = System.Windows.Forms.View.Details;
            this.listViewGeneralCall.Visible = false;
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Text = "状态";
            this.columnHeaderStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderStatus.Width = 80;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "姓名";
            this.columnHeaderName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderName.Width = 160;
            // 
            // columnHeaderAccount
            // 
            this.columnHeaderAccount.Text = "账号";
            this.columnHeaderAccount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderAccount.Width = 150;
            // 
            // buttonEnd
            // 
            this.buttonEnd.Location = new System.Drawing.Point(265, 33);
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.Size = new System.Drawing.Size(0, 0);
            this.buttonEnd.TabIndex = 8;
            this.buttonEnd.Text = "结束";
            this.buttonEnd.UseVisualStyleBackColor = true;
            this.buttonEnd.Visible = false;
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(69, 33);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(0, 0);
            this.buttonStart.TabIndex = 8;
            this.buttonStart.Text = "开始";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Visible = false;
            // 
            // btn_StartOrEndGeneralCall
            // 
            this.btn_StartOrEndGeneralCall.Location = new System.Drawing.Point(145, 118);
            this.btn_StartOrEndGeneralCall.Name = "btn_StartOrEndGeneralCall";
            this.btn_StartOrEndGeneralCall.Size = new System.Drawing.Size(128, 135);
            this.btn_StartOrEndGeneralCall.TabIndex = 11;
            this.toolTipGeneralCall.SetToolTip(this.btn_StartOrEndGeneralCall, "开始发言");
            this.btn_StartOrEndGeneralCall.UseVisualStyleBackColor = true;
            this.btn_StartOrEndGeneralCall.Click += new System.EventHandler(this.btn_StartOrEndGeneralCall_Click);
            // 
            // FormGeneralCall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 373);
            this.Controls.Add(this.btn_StartOrEndGeneralCall);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonEnd);
            this.Controls.Add(this.listViewGeneralCall);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormGeneralCall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "全呼";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGeneralCall_FormClosing);
            this.Load += new System.EventHandler(this.FormGeneralCall_Load);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.ListView listViewGeneralCall;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderAccount;
        private System.Windows.Forms.Button buttonEnd;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button btn_StartOrEndGeneralCall;
        private System.Windows.Forms.ToolTip toolTipGeneralCall;
        private string strStartSpeak = "";
        private string strEndSpeak = "";
    }
} 
