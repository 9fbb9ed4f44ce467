/*
 * Holds the pre-alarm and post-alarm recording times of a device-recording action, in seconds.
 * Each time is exposed as a short.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.AlarmEventManager
{
    /// <summary>
    /// 动作参数：设备录像的报警预录和延录时间（秒）。
    /// </summary>
    public class UserControlActionPuRecord : UserControl
    {
        private Label labelPre;
        private NumericUpDown numericUpDownPre;
        private Label labelAfter;
        private NumericUpDown numericUpDownAfter;

        public UserControlActionPuRecord()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelPre = new Label();
            this.numericUpDownPre = new NumericUpDown();
            this.labelAfter = new Label();
            this.numericUpDownAfter = new NumericUpDown();
            this.SuspendLayout();
            this.labelPre.AutoSize = true;
            this.labelPre.Location = new Point(10, 14);
            this.labelPre.Name = "labelPre";
            this.labelPre.Text = "报警预录时间长度:";
            this.numericUpDownPre.Location = new Point(120, 10);
            this.numericUpDownPre.Maximum = 32767;
            this.numericUpDownPre.Name = "numericUpDownPre";
            this.numericUpDownPre.Width = 100;
            this.labelAfter.AutoSize = true;
            this.labelAfter.Location = new Point(10, 44);
            this.labelAfter.Name = "labelAfter";
            this.labelAfter.Text = "报警后延录时间长度:";
            this.numericUpDownAfter.Location = new Point(120, 40);
            this.numericUpDownAfter.Maximum = 32767;
            this.numericUpDownAfter.Name = "numericUpDownAfter";
            this.numericUpDownAfter.Width = 100;
            this.Controls.Add(this.labelPre);
            this.Controls.Add(this.numericUpDownPre);
            this.Controls.Add(this.labelAfter);
            this.Controls.Add(this.numericUpDownAfter);
            this.Name = "UserControlActionPuRecord";
            this.Size = new Size(400, 200);
            this.Load += new EventHandler(this.UserControlActionPuRecord_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public short PreAlarmRecordSecond
        {
            // Maximum 32767 equals short.MaxValue, so the cast from decimal cannot overflow.
            get { return (short)numericUpDownPre.Value; }
            // A negative short is below the default minimum of 0 and throws
            // ArgumentOutOfRangeException.
            set { numericUpDownPre.Value = value; }
        }

        public short AfterAlarmRecordSecond
        {
            get { return (short)numericUpDownAfter.Value; }
            set { numericUpDownAfter.Value = value; }
        }

        private void UserControlActionPuRecord_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
