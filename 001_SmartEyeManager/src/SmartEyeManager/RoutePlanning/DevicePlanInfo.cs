/*
 * A user control for editing one device route plan: a plan name, an action type picked from three
 * localized entries, an enable flag and a start/end time window. Both constructors run
 * InitializeComponent and then ChangeLanguage before setting any values, because ChangeLanguage
 * clears and refills the type list. getDeviceInfo reads the controls back into a DevicePlanAttr,
 * and setEnable makes every field view-only. One ValueChanged handler serves both date pickers and
 * keeps the window at less than one day with the end not before the start.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SmartEyeManager.RoutePlanning
{
    public partial class DevicePlanInfo : UserControl
    {
        /// <summary>
        /// Error text shown by getDeviceInfo when the plan name is empty.
        /// </summary>
        private String strCMSNameInvalue = SelraRix.MultiLanguage.ConvertString(
         "FormMapRegion", "strCMSNameInvalue", "不能为空");

        public DevicePlanInfo()
        {
            InitializeComponent();

            // 多国语言转换
            this.ChangeLanguage();

            // Start changes from the designer's 1970 value, so the handler fires. The end is still
            // 2099-12-31, more than a day away, so the handler pulls it to today 23:59:59.
            mDateFilterStart.Value = DateTime.Today;
            mDateFilterEnd.Value = DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59);

            // Index 1 is the second item added by ChangeLanguage. It must be set after that call,
            // since clearing the items resets the selection.
            comboBoxType.SelectedIndex = 1;

            groupBoxRouteInfo.Visible = false;
        }

        public void SetPlanName(string name)
        {
            textBoxPlanName.Text = name;
        }

        public DevicePlanInfo(FormRouteMapRegion.devicePlanParam deviceParam)
        {
            InitializeComponent();

            // 多国语言转换
            this.ChangeLanguage();

            textBoxPlanName.Text = deviceParam.routePlanParam.szName;
            // iActionType is used directly as the index. A value outside 0–2 makes SelectedIndex
            // throw.
            comboBoxType.SelectedIndex = deviceParam.routePlanParam.iActionType;
            // Each assignment may fire the date handler. If the stored end is more than a day
            // after the stored start, setting the end pulls the start to midnight of the end's
            // day.
            mDateFilterStart.Value = deviceParam.startTime;
            mDateFilterEnd.Value = deviceParam.endTime;
            checkBoxEnablbe.Checked = deviceParam.routePlanParam.bEnable == 1;
        }

        internal FormAddDevicePlan.DevicePlanAttr getDeviceInfo()
        {
            // Returns null so callers can stop. The error provider flags the name box.
            if (textBoxPlanName.Text == "")
            {
                showInfoOnLabel(textBoxPlanName, strCMSNameInvalue, true);
                return null;
            }
            // The enable flag becomes 1/0, matching the bEnable == 1 check in the constructor.
            FormAddDevicePlan.DevicePlanAttr devicePlan = new FormAddDevicePlan.DevicePlanAttr(
                                                                        textBoxPlanName.Text, 
                                                                        checkBoxEnablbe.Checked ? 1 : 0,
                                                                        mDateFilterStart.Value,
                                                                        mDateFilterEnd.Value,
                                                                        comboBoxType.SelectedIndex);
            return devicePlan;
        }

        private void showInfoOnLabel(
                    System.Windows.Forms.Control control, 
                    String str, bool isDelay = true)
        {
            // When true, the message shows as an error-provider icon; when false, it replaces the
            // control's own text.
            if (isDelay)
            {
                errorProviderDevicePlan.SetError(control, str);
            }
            else
            {
                control.Text = str;
            }
        }

        private void dateTimePickerValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dateTimePicker = sender as DateTimePicker;

            if (dateTimePicker == mDateFilterStart)
            {
                
                TimeSpan ts = this.mDateFilterEnd.Value.Subtract(this.mDateFilterStart.Value);
                double totalDaySpan = ts.TotalDays;

                // For example, if the end is 09:00 on day D and the start moves to 10:00 on D, the
                // span is negative, so the end becomes D 23:59:59.
                if (totalDaySpan < 0 || totalDaySpan >= 1)
                {
                    mDateFilterEnd.Value = new DateTime(
                           this.mDateFilterStart.Value.Year,
                           this.mDateFilterStart.Value.Month,
                           this.mDateFilterStart.Value.Day).AddHours(23).AddMinutes(59).AddSeconds(59);

                }
            }
            else if (dateTimePicker == mDateFilterEnd)
            {
                TimeSpan ts = this.mDateFilterEnd.Value.Subtract(this.mDateFilterStart.Value);
                double totalDaySpan = ts.TotalDays;

                if (totalDaySpan < 0 || totalDaySpan >= 1)
                {
                    // The start becomes midnight of the end's day. Its own ValueChanged then sees
                    // a span of 0 to under 1 day and changes nothing more.
                    mDateFilterStart.Value = new DateTime(
                            this.mDateFilterEnd.Value.Year,
                            this.mDateFilterEnd.Value.Month,
                            this.mDateFilterEnd.Value.Day);
                }
            }
        }

        private void DevicePlanInfo_Load(object sender, EventArgs e)
        {
          
        }

        // 语言转换
        public virtual void ChangeLanguage()
        {
            // 多国语言转换
            SelraRix.MultiLanguage.ReadConvertString(this);

            String strNone = SelraRix.MultiLanguage.ConvertString(
                "DevicePlan", "None.item");
            String strNoOut = SelraRix.MultiLanguage.ConvertString(
                "DevicePlan", "NoOut.item");
            String strNoIn = SelraRix.MultiLanguage.ConvertString(
                                  "DevicePlan", "NoIn.item");

            // The add order sets the meaning of the stored action type: 0 none, 1 no-out, 2 no-in.
            comboBoxType.Items.Clear();
            comboBoxType.Items.Add(strNone);
            comboBoxType.Items.Add(strNoOut);
            comboBoxType.Items.Add(strNoIn);

            // 设置字体
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        internal void setEnable()
        {
            // Text boxes become read-only, and the pickers, checkbox and combo are disabled.
            textBoxPlanName.ReadOnly = true;
            textBoxRouteID.ReadOnly = true;

            mDateFilterStart.Enabled = false;
            mDateFilterEnd.Enabled = false;
            checkBoxEnablbe.Enabled = false;
            textBoxRouteName.ReadOnly = true;
            textBoxRouteID.ReadOnly = true;

            comboBoxType.Enabled = false;
        }
    }
}
