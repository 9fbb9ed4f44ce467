/*
 * Modal dialog that collects one driver's name, gender, age, ID number, certificate number and
 * issuing body. The caller reads the trimmed values through the read-only properties after the
 * dialog closes with OK. The OK button sets DialogResult only when the name is non-empty, and
 * Cancel closes through its preset DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 车辆信息中添加驾驶员的对话框：姓名、性别、年龄、身份证号、资格证号和发证机关。
    /// </summary>
    public class FormAddDriverInfo : Form
    {
        private TextBox textBoxName;
        private ComboBox comboBoxGender;
        private NumericUpDown numericUpDownAge;
        private TextBox textBoxCardId;
        private TextBox textBoxCertificateID;
        private TextBox textBoxIssuingAgency;
        private Button buttonOK;
        private Button buttonCancel;

        public FormAddDriverInfo()
        {
            InitializeComponent();
            // Gender choices are the two localized strings, and index 0 is selected so that
            // DriverGender starts with a value.
            comboBoxGender.Items.AddRange(new object[] {
                MultiLanguage.ConvertString("PuConf_CarInfo", "strMale", "男"),
                MultiLanguage.ConvertString("PuConf_CarInfo", "strFemale", "女") });
            comboBoxGender.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.textBoxName = new TextBox();
            this.comboBoxGender = new ComboBox();
            this.numericUpDownAge = new NumericUpDown();
            this.textBoxCardId = new TextBox();
            this.textBoxCertificateID = new TextBox();
            this.textBoxIssuingAgency = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            string[] labels = { "姓名:", "性别:", "年龄:", "身份证号:", "资格证号:", "发证机关:" };
            Control[] inputs = { this.textBoxName, this.comboBoxGender, this.numericUpDownAge, this.textBoxCardId, this.textBoxCertificateID, this.textBoxIssuingAgency };
            for (int i = 0; i < labels.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(20, 20 + i * 32);
                label.Name = "label" + i;
                label.Text = labels[i];
                inputs[i].Location = new Point(110, 16 + i * 32);
                inputs[i].Width = 200;
                this.Controls.Add(label);
                this.Controls.Add(inputs[i]);
            }
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.MaxLength = 63;
            this.comboBoxGender.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxGender.Name = "comboBoxGender";
            this.numericUpDownAge.Maximum = 150;
            this.numericUpDownAge.Minimum = 18;
            this.numericUpDownAge.Name = "numericUpDownAge";
            this.textBoxCardId.MaxLength = 31;
            this.textBoxCardId.Name = "textBoxCardId";
            this.textBoxCertificateID.MaxLength = 31;
            this.textBoxCertificateID.Name = "textBoxCertificateID";
            this.textBoxIssuingAgency.MaxLength = 63;
            this.textBoxIssuingAgency.Name = "textBoxIssuingAgency";
            this.buttonOK.Location = new Point(154, 214);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(235, 214);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "取消";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(330, 250);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddDriverInfo";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加驾驶员";
            this.Load += new EventHandler(this.FormAddDriverInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string DriverName { get { return textBoxName.Text.Trim(); } }
        public string DriverGender { get { return comboBoxGender.Text; } }
        /// <summary>
        /// Age is the spinner value, limited to 18 through 150, returned as its decimal text.
        /// </summary>
        public string DriverAge { get { return numericUpDownAge.Value.ToString(); } }
        public string DriverCardId { get { return textBoxCardId.Text.Trim(); } }
        public string DriverCertificateID { get { return textBoxCertificateID.Text.Trim(); } }
        public string DriverIssuingAgency { get { return textBoxIssuingAgency.Text.Trim(); } }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (DriverName.Length == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("PuConf_CarInfo", "DRIVER_NAME_NULL", "驾驶员姓名不能为空"), MessageBoxIcon.Warning, MessageBoxButtons.OK);
                return;
            }
            // Setting DialogResult closes the modal dialog, while the empty-name return above
            // keeps it open.
            DialogResult = DialogResult.OK;
        }

        private void FormAddDriverInfo_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
