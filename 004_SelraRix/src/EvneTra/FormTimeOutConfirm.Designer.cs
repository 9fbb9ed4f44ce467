using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
namespace EvneTra
{
    public partial class FormTimeOutConfirm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Timer timer;

        private int m_timeOutTime;
        private int m_escapedTime;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.checkBoxIgnore = new System.Windows.Forms.CheckBox();
            this.tNumEditBoxName = new SelraRix.TNumEditBox();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(252, 228);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(89, 31);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(358, 228);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 31);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMessage.Location = new System.Drawing.Point(12, 29);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(62, 16);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Text = "      ";
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // checkBoxIgnore
            // 
            this.checkBoxIgnore.AutoSize = true;
            this.checkBoxIgnore.Location = new System.Drawing.Point(14, 164);
            this.checkBoxIgnore.Name = "checkBoxIgnore";
            this.checkBoxIgnore.Size = new System.Drawing.Size(192, 16);
            this.checkBoxIgnore.TabIndex = 4;
            this.checkBoxIgnore.Text = "不再显示该对话框，并自动拒绝";
            this.checkBoxIgnore.UseVisualStyleBackColor = true;
            this.checkBoxIgnore.Visible = false;
            // 
            // tNumEditBoxName
            // 
            this.tNumEditBoxName.AllowedCharMode = 2;
            this.tNumEditBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tNumEditBoxName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxName.Location = new System.Drawing.Point(12, 125);
            this.tNumEditBoxName.MaxByteLength = 63;
            this.tNumEditBoxName.Name = "tNumEditBoxName";
            this.tNumEditBoxName.Size = new System.Drawing.Size(434, 21);
            this.tNumEditBoxName.TabIndex = 3;
            this.tNumEditBoxName.Visible = false;
            // 
            // FormTimeOutConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 271);
            this.Controls.Add(this.checkBoxIgnore);
            this.Controls.Add(this.tNumEditBoxName);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTimeOutConfirm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下线通知";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormTimeOutConfirm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public FormTimeOutConfirm(int timeOut, string msg,bool showTextBox=false,bool showCheckBox=false)
        {
            m_timeOutTime = timeOut;
            m_escapedTime = 0;
            InitializeComponent();
            labelMessage.Text = msg;
            tNumEditBoxName.Visible = showTextBox;
            if(showCheckBox)//插话提示框 不再显示该对话框，并自动拒绝
            {
                checkBoxIgnore.Visible = true;
                buttonCancel.Text = "拒绝";
            }

        }

        void timer_Tick(object sender, EventArgs e)
        {
            m_escapedTime++;
            if (m_escapedTime >= m_timeOutTime)
            {
                this.Close();
            }
            else
            {
                buttonOK.Text = "确定(" + (m_timeOutTime - m_escapedTime).ToString() + ")";
                if (checkBoxIgnore.Visible)//插话提示框 不再显示该对话框，并自动拒绝
                {
                    buttonOK.Text = "允许(" + (m_timeOutTime - m_escapedTime).ToString() + ")"; ;
                }
            }
        }

        private TNumEditBox tNumEditBoxName;
        public string UserInput
        {
            get
            {
                return this.tNumEditBoxName.Text;
            }
        }

        private CheckBox checkBoxIgnore;
        public bool bIgnore
        {
            get
            {
                return this.checkBoxIgnore.Checked;
            }
        }

        private void FormTimeOutConfirm_Load(object sender, EventArgs e)
        {
            this.ChangeLanguage();
            this.Text = MultiLanguage.ConvertString("CuKickout", "OffLineNotify", "下线通知");
        }

        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        public void showCancelBtn(bool bShow)
        {
            buttonCancel.Visible = bShow;
        }
    }
}
