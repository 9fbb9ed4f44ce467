/*
 * Provides a settings panel for a snapshot alarm action, covering capture duration, local saving,
 * upload to an NRU, and email details. The constructor fills the NRU combo box from
 * `m_globalParam.nruManager.NruList` in list order, so combo index i stands for list entry i, and
 * `UploadNru` depends on that. The checkbox handlers turn the dependent controls on or off, and
 * all of those controls start disabled. On Load the email section is hidden and language strings
 * and fonts are applied. The public properties read and write the control values directly, with no
 * copy kept in fields.
 */
namespace SmartEyeManager.AlarmEventManager
{
    using SelraRix;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class UserControlActionSnapshot : UserControl
    {
        /// <summary>
        /// 抄送
        /// </summary>
        private TNumEditBox tNumEditBoxCopyTo;
        /// <summary>
        /// 发送到
        /// </summary>
        private TNumEditBox tNumEditBoxSendTo;
        /// <summary>
        /// 暗送
        /// </summary>
        private TNumEditBox tNumEditBoxSilentCopyTo;
        private IContainer components = null;
        private CheckBox checkBoxEmailAttach;
        private CheckBox checkBoxLocalSave;
        private CheckBox checkBoxSendEmail;
        private CheckBox checkBoxUpload;
        private ComboBox comboBoxNruList;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        /// <summary>
        /// Holds the global parameters that supply the NRU list, read once in the constructor and
        /// again on each `UploadNru` get.
        /// </summary>
        private ManagerGlobalParam m_globalParam = null;
        private NumericUpDown numericUpDownDuration;

        private TextBox textBoxEmail;

        public UserControlActionSnapshot(ManagerGlobalParam global)
        {
            this.m_globalParam = global;
            this.InitializeComponent();
            foreach (NruManage.Nru nru in this.m_globalParam.nruManager.NruList)
            {
                // Each item shows the NRU's `Name`, or its `id` when the name is empty.
                string item = (nru.Name.Length > 0) ? nru.Name : nru.id;
                this.comboBoxNruList.Items.Add(item);
            }
            // Selecting index 0 gives `UploadNru` a valid index. With an empty list
            // `SelectedIndex` stays -1, which `UploadNru` handles by returning null.
            if (this.comboBoxNruList.Items.Count > 0)
            {
                this.comboBoxNruList.SelectedIndex = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void checkBoxSendEmail_CheckedChanged(object sender, EventArgs e)
        {
            // One chained assignment sets `Enabled` on the attach checkbox, the three address
            // boxes and the body box to the send-email state. Checking the box enables all five,
            // and unchecking disables them again.
            this.checkBoxEmailAttach.Enabled = this.tNumEditBoxCopyTo.Enabled = this.tNumEditBoxSendTo.Enabled = this.tNumEditBoxSilentCopyTo.Enabled = this.textBoxEmail.Enabled = this.checkBoxSendEmail.Checked;
        }

        private void checkBoxUpload_CheckedChanged(object sender, EventArgs e)
        {
            // The NRU combo box is created disabled and can only be used while upload is checked.
            // Its selection is kept either way.
            this.comboBoxNruList.Enabled = this.checkBoxUpload.Checked;
        }

        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        private void HideControl(Control c)
        {
            c.Visible = false;
        }

        /// <summary>
        /// Hides the send-email checkbox, the attach checkbox, labels 3–6, the three address boxes
        /// and the body box. The email properties still read and write these hidden controls.
        /// </summary>
        private void HideControls()
        {
            this.HideControl(this.checkBoxSendEmail);
            this.HideControl(this.checkBoxEmailAttach);
            this.HideControl(this.label3);
            this.HideControl(this.tNumEditBoxSendTo);
            this.HideControl(this.label4);
            this.HideControl(this.tNumEditBoxCopyTo);
            this.HideControl(this.label5);
            this.HideControl(this.tNumEditBoxSilentCopyTo);
            this.HideControl(this.label6);
            this.HideControl(this.textBoxEmail);
        }
        /// <summary>
        /// 初始化空间
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.numericUpDownDuration = new NumericUpDown();
            this.label2 = new Label();
            this.checkBoxLocalSave = new CheckBox();
            this.checkBoxUpload = new CheckBox();
            this.comboBoxNruList = new ComboBox();
            this.checkBoxSendEmail = new CheckBox();
            this.checkBoxEmailAttach = new CheckBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.textBoxEmail = new TextBox();
            this.tNumEditBoxSilentCopyTo = new TNumEditBox();
            this.tNumEditBoxCopyTo = new TNumEditBox();
            this.tNumEditBoxSendTo = new TNumEditBox();
            ((ISupportInitialize)this.numericUpDownDuration).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "持续时间: ";
            this.numericUpDownDuration.Location = new Point(0x4a, 3);
            NumericUpDown updown2 = this.numericUpDownDuration;
            int[] bits = new int[4];
            bits[0] = 0x3e8;
            updown2.Maximum = new decimal(bits);
            this.numericUpDownDuration.Name = "numericUpDownDuration";
            this.numericUpDownDuration.Size = new Size(120, 0x15);
            this.numericUpDownDuration.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(200, 5);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x11, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "秒";
            this.checkBoxLocalSave.AutoSize = true;
            this.checkBoxLocalSave.Location = new Point(5, 30);
            this.checkBoxLocalSave.Name = "checkBoxLocalSave";
            this.checkBoxLocalSave.Size = new Size(120, 0x10);
            this.checkBoxLocalSave.TabIndex = 3;
            this.checkBoxLocalSave.Text = "本地存储抓拍图片";
            this.checkBoxLocalSave.UseVisualStyleBackColor = true;
            this.checkBoxUpload.AutoSize = true;
            this.checkBoxUpload.Location = new Point(5, 0x36);
            this.checkBoxUpload.Name = "checkBoxUpload";
            this.checkBoxUpload.Size = new Size(0x60, 0x10);
            this.checkBoxUpload.TabIndex = 4;
            this.checkBoxUpload.Text = "上传抓拍图片";
            this.checkBoxUpload.UseVisualStyleBackColor = true;
            this.checkBoxUpload.CheckedChanged += new EventHandler(this.checkBoxUpload_CheckedChanged);
            this.comboBoxNruList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxNruList.Enabled = false;
            this.comboBoxNruList.FormattingEnabled = true;
            this.comboBoxNruList.Location = new Point(0x6b, 0x34);
            this.comboBoxNruList.Name = "comboBoxNruList";
            this.comboBoxNruList.Size = new Size(0x79, 20);
            this.comboBoxNruList.TabIndex = 5;
            this.checkBoxSendEmail.AutoSize = true;
            this.checkBoxSendEmail.Location = new Point(5, 0x4e);
            this.checkBoxSendEmail.Name = "checkBoxSendEmail";
            this.checkBoxSendEmail.Size = new Size(0x4e, 0x10);
            this.checkBoxSendEmail.TabIndex = 6;
            this.checkBoxSendEmail.Text = "发送Email";
            this.checkBoxSendEmail.UseVisualStyleBackColor = true;
            this.checkBoxSendEmail.CheckedChanged += new EventHandler(this.checkBoxSendEmail_CheckedChanged);
            this.checkBoxEmailAttach.AutoSize = true;
            this.checkBoxEmailAttach.Enabled = false;
            this.checkBoxEmailAttach.Location = new Point(0x59, 0x4e);
            this.checkBoxEmailAttach.Name = "checkBoxEmailAttach";
            this.checkBoxEmailAttach.Size = new Size(0x60, 0x10);
            this.checkBoxEmailAttach.TabIndex = 7;
            this.checkBoxEmailAttach.Text = "图片作为附件";
            this.checkBoxEmailAttach.UseVisualStyleBackColor = true;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(3, 0x67);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x35, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "发送到: ";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(3, 130);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x29, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "抄送: ";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(3, 0x9d);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x29, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "暗送: ";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(3, 0xb8);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x41, 12);
            this.label6.TabIndex = 0x10;
            this.label6.Text = "邮件正文: ";
            this.textBoxEmail.Anchor = ((AnchorStyles.Right | AnchorStyles.Left) | AnchorStyles.Top);
            this.textBoxEmail.Enabled = false;
            this.textBoxEmail.Location = new Point(0x4a, 0xb5);
            this.textBoxEmail.MaxLength = 0x80;
            this.textBoxEmail.Multiline = true;
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new Size(0x102, 0x5d);
            this.textBoxEmail.TabIndex = 0x11;
            this.tNumEditBoxSilentCopyTo.AllowedCharMode = 2;
            this.tNumEditBoxSilentCopyTo.Enabled = false;
            this.tNumEditBoxSilentCopyTo.ForeColor = SystemColors.WindowText;
            this.tNumEditBoxSilentCopyTo.Location = new Point(0x4a, 0x9a);
            this.tNumEditBoxSilentCopyTo.MaxByteLength = 0x7f;
            this.tNumEditBoxSilentCopyTo.Name = "tNumEditBoxSilentCopyTo";
            this.tNumEditBoxSilentCopyTo.Size = new Size(0xe0, 0x15);
            this.tNumEditBoxSilentCopyTo.TabIndex = 15;
            this.tNumEditBoxCopyTo.AllowedCharMode = 2;
            this.tNumEditBoxCopyTo.Enabled = false;
            this.tNumEditBoxCopyTo.ForeColor = SystemColors.WindowText;
            this.tNumEditBoxCopyTo.Location = new Point(0x4a, 0x7f);
            this.tNumEditBoxCopyTo.MaxByteLength = 0x7f;
            this.tNumEditBoxCopyTo.Name = "tNumEditBoxCopyTo";
            this.tNumEditBoxCopyTo.Size = new Size(0xe0, 0x15);
            this.tNumEditBoxCopyTo.TabIndex = 14;
            this.tNumEditBoxSendTo.AllowedCharMode = 2;
            this.tNumEditBoxSendTo.Enabled = false;
            this.tNumEditBoxSendTo.ForeColor = SystemColors.WindowText;
            this.tNumEditBoxSendTo.Location = new Point(0x4a, 100);
            this.tNumEditBoxSendTo.MaxByteLength = 0x7f;
            this.tNumEditBoxSendTo.Name = "tNumEditBoxSendTo";
            this.tNumEditBoxSendTo.Size = new Size(0xe0, 0x15);
            this.tNumEditBoxSendTo.TabIndex = 8;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoScroll = true;
            base.Controls.Add(this.textBoxEmail);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.tNumEditBoxSilentCopyTo);
            base.Controls.Add(this.tNumEditBoxCopyTo);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.tNumEditBoxSendTo);
            base.Controls.Add(this.checkBoxEmailAttach);
            base.Controls.Add(this.checkBoxSendEmail);
            base.Controls.Add(this.comboBoxNruList);
            base.Controls.Add(this.checkBoxUpload);
            base.Controls.Add(this.checkBoxLocalSave);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.numericUpDownDuration);
            base.Controls.Add(this.label1);
            this.Name = "UserControlActionSnapshot";
            base.Size = new Size(0x14f, 0x115);
            base.Load += new EventHandler(this.UserControlActionSnapshot_Load);
            ((ISupportInitialize)this.numericUpDownDuration).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Hides the email section before `ChangeLanguage` runs, so both steps happen on every
        /// Load.
        /// </summary>
        private void UserControlActionSnapshot_Load(object sender, EventArgs e)
        {
            this.HideControls();
            this.ChangeLanguage();
        }

        public bool SendAttach
        {
            get
            {
                return this.checkBoxEmailAttach.Checked;
            }
            set
            {
                this.checkBoxEmailAttach.Checked = value;
            }
        }

        public bool SendEmail
        {
            get
            {
                return this.checkBoxSendEmail.Checked;
            }
            set
            {
                this.checkBoxSendEmail.Checked = value;
            }
        }

        /// <summary>
        /// The spinner range is 0 to 1000, because `Maximum` is built from `bits[0] = 0x3e8`.
        /// Setting a value outside that range makes `NumericUpDown.Value` throw
        /// `ArgumentOutOfRangeException`. The getter casts the decimal to int.
        /// </summary>
        public int DuringTime
        {
            get
            {
                return (int) this.numericUpDownDuration.Value;
            }
            set
            {
                this.numericUpDownDuration.Value = value;
            }
        }

        /// <summary>
        /// Maps to the "send to" address box, which accepts up to 0x7f (127) bytes under
        /// `AllowedCharMode` 2.
        /// </summary>
        public string EmailAddr
        {
            get
            {
                return this.tNumEditBoxSendTo.Text;
            }
            set
            {
                this.tNumEditBoxSendTo.Text = value;
            }
        }

        /// <summary>
        /// The body box is multiline and limited to 0x80 (128) characters, so longer text is cut
        /// off when typed.
        /// </summary>
        public string EmailText
        {
            get
            {
                return this.textBoxEmail.Text;
            }
            set
            {
                this.textBoxEmail.Text = value;
            }
        }

        public bool LocalSave
        {
            get
            {
                return this.checkBoxLocalSave.Checked;
            }
            set
            {
                this.checkBoxLocalSave.Checked = value;
            }
        }

        public string Copy2Addr
        {
            get
            {
                return this.tNumEditBoxCopyTo.Text;
            }
            set
            {
                this.tNumEditBoxCopyTo.Text = value;
            }
        }

        public string SilentCopy2Addr
        {
            get
            {
                return this.tNumEditBoxSilentCopyTo.Text;
            }
            set
            {
                this.tNumEditBoxSilentCopyTo.Text = value;
            }
        }

        public bool Upload2Nru
        {
            get
            {
                return this.checkBoxUpload.Checked;
            }
            set
            {
                this.checkBoxUpload.Checked = value;
            }
        }

        /// <summary>
        /// Has no setter; the selection is changed only through the combo box.
        /// </summary>
        public NruManage.Nru UploadNru
        {
            get
            {
                // Returns null when no NRU was listed at construction.
                if (this.comboBoxNruList.Items.Count == 0)
                {
                    return null;
                }
                // Uses the combo's `SelectedIndex` as an index into the live `NruList`. The result
                // is correct only while that list has the same order and length as when the combo
                // was filled.
                return (NruManage.Nru) this.m_globalParam.nruManager.NruList[this.comboBoxNruList.SelectedIndex];
            }
        }
    }
}
