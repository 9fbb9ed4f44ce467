/*
 * Defines the alarm-linkage constants and the panel for a linkage's basic settings. AlarmConstant
 * maps trigger-mode combo indexes, action names to AlarmAction types, and event-type codes to
 * translated names. UserControlBasicInfo collects the name, enable flags, validity period, trigger
 * mode, source interval and a seven-day time-slice schedule. checkValid reports the first invalid
 * field in a message box. GetTimeSlice must run before m_AlarmEventWeekTimes holds the slice
 * control's edits. setModifyInfo loads an existing GARNEMEX_Event_LinkAction and decodes its
 * sentinel years and the sign-bit flag in iSourceInterval.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager.PUControlManager;

namespace SmartEyeManager.AlarmEventManager
{
    /// <summary>
    /// 报警联动（联动和源-动作）的常量。
    /// </summary>
    public static class AlarmConstant
    {
        /// <summary>
        /// 多个事件源的触发条件：AND取最新的源，OR只取1条。
        /// </summary>
        public enum alarmEventLinkage
        {
            /// <summary>
            /// Values equal the combo box item indexes, so a SelectedIndex can be cast to this enum
            /// and back.
            /// </summary>
            AND = 0,
            OR = 1,
        }

        public enum alarmEventAction
        {
            PURecod = AlarmEventAction.AlarmAction.TYPE_RECORD,
            AlarmOut = AlarmEventAction.AlarmAction.TYPE_ALARMOUT,
            TakePic = AlarmEventAction.AlarmAction.TYPE_SNAPSHOT,
            Ptz = AlarmEventAction.AlarmAction.TYPE_PTZ,
            Audio = AlarmEventAction.AlarmAction.TYPE_AUDIO_OUT,
            SMS = AlarmEventAction.AlarmAction.TYPE_SMS,
            Email = AlarmEventAction.AlarmAction.TYPE_EMAIL,
            Popup = AlarmEventAction.AlarmAction.TYPE_SHOW_MSG,
            LinkRecord = AlarmEventAction.AlarmAction.TYPE_EVT_RECORD,
            User = AlarmEventAction.AlarmAction.TYPE_OPEN_DIALOG,
        }

        /// <summary>
        /// 事件源类型的名称（GARNEMEX_Event_Source.iEventType）。
        /// </summary>
        public static string EventTypeText(int eventType)
        {
            string text;
            // Known codes map to Chinese text, which ConvertString2 then translates. For example,
            // 4097 gives the translated "移动侦测".
            switch (eventType)
            {
                case 1: text = "磁盘错误"; break;
                case 3: text = "人脸识别"; break;
                case 4096: text = "视频丢失"; break;
                case 4097: text = "移动侦测"; break;
                case 4098: text = "视频遮挡"; break;
                case 4099: text = "报警输入"; break;
                case 4100: text = "定时"; break;
                case 4101: text = "设备上线"; break;
                case 4102: text = "设备下线"; break;
                case 4103: text = "低温报警"; break;
                case 4104: text = "高温报警"; break;
                case 4105: text = "低速报警"; break;
                case 4106: text = "超速报警"; break;
                case 4107: text = "进入区域"; break;
                case 4108: text = "离开区域"; break;
                case 4109: text = "低电压报警"; break;
                case 4110: text = "高电压报警"; break;
                case 4111: text = "设备静止"; break;
                case 4112: text = "设备倒置"; break;
                case 4113: text = "电池拔出"; break;
                case 4114: text = "设备拆卸"; break;
                case 8192: text = "NRU上线"; break;
                case 8193: text = "NRU下线"; break;
                case 20480: text = "用户登录"; break;
                case 20481: text = "用户登出"; break;
                // Unknown codes return their decimal string without translation; 5 returns "5".
                default: return eventType.ToString();
            }
            return MultiLanguage.ConvertString2("SHOW_BOX_MSG", text);
        }
    }

    /// <summary>
    /// 报警联动的基本信息：名称、启用、生效时间、每周时间段、事件源触发条件和间隔。
    /// </summary>
    public class UserControlBasicInfo : UserControl
    {
        /// <summary>
        /// Limit counted in UTF-8 bytes, not characters. A Chinese character takes 3 bytes, so 21
        /// of them (63 bytes) pass and 22 (66 bytes) fail.
        /// </summary>
        private const int MAX_NAME_BYTES = 63;

        private Label labelName;
        private TextBox textBoxName;
        private CheckBox checkBoxEnable;
        private CheckBox checkBoxInAction;
        private Label labelBegin;
        private DateTimePicker dateTimePickerBegin;
        private CheckBox checkBoxStartTimeUser;
        private Label labelEnd;
        private DateTimePicker dateTimePickerEnd;
        private CheckBox checkBoxEndTimeUser;
        private Label labelCondition;
        private ComboBox comboBoxAlarmContition;
        private Label labelInterval;
        private NumericUpDown numericUpDownInterval;
        private PuConf_TimeSlice puConf_TimeSlice;

        /// <summary>
        /// GetTimeSlice填写的每周时间段（7天）。
        /// </summary>
        public Max_Time_Slice_Count[] m_AlarmEventWeekTimes;

        public UserControlBasicInfo()
        {
            InitializeComponent();
            // Starts in AND mode (index 0) with an empty seven-day schedule.
            comboBoxAlarmContition.SelectedIndex = (int)AlarmConstant.alarmEventLinkage.AND;
            m_AlarmEventWeekTimes = newWeek();
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.checkBoxEnable = new CheckBox();
            this.checkBoxInAction = new CheckBox();
            this.labelBegin = new Label();
            this.dateTimePickerBegin = new DateTimePicker();
            this.checkBoxStartTimeUser = new CheckBox();
            this.labelEnd = new Label();
            this.dateTimePickerEnd = new DateTimePicker();
            this.checkBoxEndTimeUser = new CheckBox();
            this.labelCondition = new Label();
            this.comboBoxAlarmContition = new ComboBox();
            this.labelInterval = new Label();
            this.numericUpDownInterval = new NumericUpDown();
            this.puConf_TimeSlice = new PuConf_TimeSlice();
            this.SuspendLayout();
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(10, 12);
            this.labelName.Name = "labelName";
            this.labelName.Text = "名称:";
            this.textBoxName.Location = new Point(90, 8);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(200, 21);
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Checked = true;
            this.checkBoxEnable.Location = new Point(310, 10);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Text = "启用";
            this.checkBoxInAction.AutoSize = true;
            this.checkBoxInAction.Location = new Point(400, 10);
            this.checkBoxInAction.Name = "checkBoxInAction";
            this.checkBoxInAction.Text = "动作执行期间有效";
            this.labelBegin.AutoSize = true;
            this.labelBegin.Location = new Point(10, 42);
            this.labelBegin.Name = "labelBegin";
            this.labelBegin.Text = "开始时间:";
            this.dateTimePickerBegin.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerBegin.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerBegin.Location = new Point(90, 38);
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.Size = new Size(200, 21);
            this.checkBoxStartTimeUser.AutoSize = true;
            this.checkBoxStartTimeUser.Checked = true;
            this.checkBoxStartTimeUser.Location = new Point(310, 40);
            this.checkBoxStartTimeUser.Name = "checkBoxStartTimeUser";
            this.checkBoxStartTimeUser.Text = "立即开始";
            this.checkBoxStartTimeUser.CheckedChanged += new EventHandler(this.checkBoxTime_CheckedChanged);
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new Point(10, 72);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Text = "结束时间:";
            this.dateTimePickerEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerEnd.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerEnd.Location = new Point(90, 68);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new Size(200, 21);
            this.checkBoxEndTimeUser.AutoSize = true;
            this.checkBoxEndTimeUser.Checked = true;
            this.checkBoxEndTimeUser.Location = new Point(310, 70);
            this.checkBoxEndTimeUser.Name = "checkBoxEndTimeUser";
            this.checkBoxEndTimeUser.Text = "永不结束";
            this.checkBoxEndTimeUser.CheckedChanged += new EventHandler(this.checkBoxTime_CheckedChanged);
            this.labelCondition.AutoSize = true;
            this.labelCondition.Location = new Point(10, 102);
            this.labelCondition.Name = "labelCondition";
            this.labelCondition.Text = "触发条件:";
            this.comboBoxAlarmContition.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxAlarmContition.Items.AddRange(new object[] { "取最新的事件源", "只取1条事件源" });
            this.comboBoxAlarmContition.Location = new Point(90, 98);
            this.comboBoxAlarmContition.Name = "comboBoxAlarmContition";
            this.comboBoxAlarmContition.Size = new Size(200, 20);
            this.labelInterval.AutoSize = true;
            this.labelInterval.Location = new Point(310, 102);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Text = "事件源间隔(秒):";
            this.numericUpDownInterval.Location = new Point(420, 98);
            this.numericUpDownInterval.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.numericUpDownInterval.Name = "numericUpDownInterval";
            this.numericUpDownInterval.Size = new Size(90, 21);
            this.puConf_TimeSlice.Location = new Point(10, 130);
            this.puConf_TimeSlice.Name = "puConf_TimeSlice";
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.checkBoxInAction);
            this.Controls.Add(this.labelBegin);
            this.Controls.Add(this.dateTimePickerBegin);
            this.Controls.Add(this.checkBoxStartTimeUser);
            this.Controls.Add(this.labelEnd);
            this.Controls.Add(this.dateTimePickerEnd);
            this.Controls.Add(this.checkBoxEndTimeUser);
            this.Controls.Add(this.labelCondition);
            this.Controls.Add(this.comboBoxAlarmContition);
            this.Controls.Add(this.labelInterval);
            this.Controls.Add(this.numericUpDownInterval);
            this.Controls.Add(this.puConf_TimeSlice);
            this.Name = "UserControlBasicInfo";
            this.Size = new Size(776, 395);
            this.Load += new EventHandler(this.UserControlBasicInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
            checkBoxTime_CheckedChanged(null, null);
        }

        public string AlarmName
        {
            get { return textBoxName.Text.Trim(); }
        }

        public bool AlarmEnabled
        {
            get { return checkBoxEnable.Checked; }
        }

        public bool AlarmInAction
        {
            get { return checkBoxInAction.Checked; }
        }

        public DateTime BeginTime
        {
            // Returns the picker value even when "start immediately" is checked;
            // IscheckBoxStartTimeUser tells whether the value applies.
            get { return dateTimePickerBegin.Value; }
        }

        public DateTime EndTime
        {
            get { return dateTimePickerEnd.Value; }
        }

        public int EventInterval
        {
            // The maximum is int.MaxValue, so the cast fits, and the value leaves the sign bit
            // clear for the OR flag shown in setModifyInfo.
            get { return (int)numericUpDownInterval.Value; }
        }

        /// <summary>
        /// 勾选时开始时间不限（从1970年开始）。
        /// </summary>
        public bool IscheckBoxStartTimeUser()
        {
            return checkBoxStartTimeUser.Checked;
        }

        /// <summary>
        /// 勾选时结束时间不限（到9999年）。
        /// </summary>
        public bool IscheckBoxEndTimeUser()
        {
            return checkBoxEndTimeUser.Checked;
        }

        /// <summary>
        /// 触发条件的序号（AlarmConstant.alarmEventLinkage）。
        /// </summary>
        public int JugecomboBoxAlarmContitionItem()
        {
            // Because the items are in enum order, 0 means AND and 1 means OR.
            return comboBoxAlarmContition.SelectedIndex;
        }

        /// <summary>
        /// 把时间段控件中的每周时间段读到m_AlarmEventWeekTimes。
        /// </summary>
        public void GetTimeSlice()
        {
            // A fresh array is filled, so an array taken from a shown linkage in setModifyInfo is
            // not written into.
            m_AlarmEventWeekTimes = newWeek();
            puConf_TimeSlice.getTimeSlice(m_AlarmEventWeekTimes);
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a message box and returns
        /// false. The time range is checked only when both ends are bounded, and equal begin and
        /// end times fail.
        /// </summary>
        public bool checkValid()
        {
            if (AlarmName.Length == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "名字不能为空"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(AlarmName) > MAX_NAME_BYTES)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "名称太长"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            if (!checkBoxStartTimeUser.Checked && !checkBoxEndTimeUser.Checked && EndTime <= BeginTime)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "结束时间必须晚于开始时间"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 显示已有的联动；名称不可修改（修改以名称为准）。
        /// </summary>
        public void setModifyInfo(GARNEMEX_Event_LinkAction linkAction)
        {
            textBoxName.Text = linkAction.stBase.szName;
            // The name identifies the linkage being modified, so it is locked.
            textBoxName.ReadOnly = true;
            checkBoxEnable.Checked = linkAction.stBase.bEnable != 0;
            checkBoxInAction.Checked = linkAction.stBase.iType != 0;
            // A year of 1970 or earlier marks an unbounded start. Setting Checked fires
            // CheckedChanged, which enables or disables the picker.
            checkBoxStartTimeUser.Checked = linkAction.stBase.stBegin.iYear <= 1970;
            if (!checkBoxStartTimeUser.Checked)
            {
                // An invalid stored date keeps the picker's current value instead of throwing.
                dateTimePickerBegin.Value = toDateTime(linkAction.stBase.stBegin, dateTimePickerBegin.Value);
            }
            // A year of 9999 or later marks an unbounded end.
            checkBoxEndTimeUser.Checked = linkAction.stBase.stEnd.iYear >= 9999;
            if (!checkBoxEndTimeUser.Checked)
            {
                dateTimePickerEnd.Value = toDateTime(linkAction.stBase.stEnd, dateTimePickerEnd.Value);
            }
            // 最高位表示"只取1条"，其余位是间隔
            comboBoxAlarmContition.SelectedIndex = linkAction.iSourceInterval < 0
                ? (int)AlarmConstant.alarmEventLinkage.OR : (int)AlarmConstant.alarmEventLinkage.AND;
            // Masking with int.MaxValue drops the sign bit. For example, int.MinValue | 30 is
            // negative, so the mode is OR and the interval is 30, while a plain 30 gives AND with
            // 30.
            numericUpDownInterval.Value = linkAction.iSourceInterval & int.MaxValue;
            // A null stWeek keeps the previous schedule. Otherwise the field refers to the
            // linkage's own array until GetTimeSlice replaces it.
            if (linkAction.stWeek != null)
            {
                m_AlarmEventWeekTimes = linkAction.stWeek;
                puConf_TimeSlice.showTimeSlice(linkAction.stWeek);
            }
        }

        private static Max_Time_Slice_Count[] newWeek()
        {
            // Seven days, each with room for six time slices.
            Max_Time_Slice_Count[] week = new Max_Time_Slice_Count[7];
            for (int i = 0; i < week.Length; i++)
            {
                week[i].maxTimeSlice = new GARNEMEX_DayTimeSlice[6];
            }
            return week;
        }

        private static DateTime toDateTime(GARNEMEX_WallTime time, DateTime fallback)
        {
            try
            {
                // Throws ArgumentOutOfRangeException for out-of-range fields such as month 0 or
                // day 31 in April; the catch then returns the fallback.
                return new DateTime(time.iYear, time.iMonth, time.iDay, time.iHour, time.iMinute, time.iSecond);
            }
            catch (ArgumentOutOfRangeException)
            {
                return fallback;
            }
        }

        private void checkBoxTime_CheckedChanged(object sender, EventArgs e)
        {
            // A picker is usable only while its unbounded checkbox is cleared.
            dateTimePickerBegin.Enabled = !checkBoxStartTimeUser.Checked;
            dateTimePickerEnd.Enabled = !checkBoxEndTimeUser.Checked;
        }

        private void UserControlBasicInfo_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
