/*
 * A date-time picker for one end of a time range. START hides the checkbox and begins one day
 * back. ENDDING starts disabled, and endDateTime returns the picker's value only while the box is
 * ticked. Every value change calls one static callback shared by all instances, passing this
 * instance's index.
 */
using System;
using System.Windows.Forms;

namespace SmartEyeManager.LogManager
{
    public partial class DateTimeSet : UserControl
    {
        public delegate bool DeleOnTimeSeted(type index);

        /// <summary>
        /// Static, so setOnTimeSeted replaces the callback for every instance.
        /// </summary>
        private static DeleOnTimeSeted onTimeSeted;
        public enum type
        {
            START,
            ENDDING
        }
        public type index;
        
        public static void setOnTimeSeted(DeleOnTimeSeted onTimeSeted)
        {
            DateTimeSet.onTimeSeted = onTimeSeted;
        }

        public DateTimeSet(type index)
        {
            InitializeComponent();
            if ((int)index == (int)type.START)
            {
                this.index = index;
                this.checkBoxTimeSelect.Visible = false;
                // Setting Value raises ValueChanged, so a callback that is already set runs with
                // START during construction.
                this.dateTimePicker1.Value = DateTime.Now.AddDays(-1);
            }
            else
            {
                this.index = index;
                this.dateTimePicker1.Enabled = false;
                this.checkBoxTimeSelect.Visible = true;    
            }
        }

        public void setValue(DateTime dateTime)
        {
            this.dateTimePicker1.Value = dateTime;
        }

        public DateTime StartDateTime
        {
            get { return this.dateTimePicker1.Value; }
        }

        public DateTime endDateTime
        {
            get
            {
                if (this.checkBoxTimeSelect.Checked == true)
                {
                    return dateTimePicker1.Value;
                }
                else
                {
                    // An unticked end leaves the range open: at 10:00 today this returns 10:00
                    // tomorrow.
                    return DateTime.Now.AddDays(1);
                }
            }
        }

        private void checkBoxTimeSelect_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox check=sender as CheckBox;
            if (check.Checked == true)
            {
                this.dateTimePicker1.Enabled = true;
            }
            else if (check.Checked == false)
            {
                this.dateTimePicker1.Enabled = false;
            }

        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            if (onTimeSeted != null)
            {
                // The callback's bool result is ignored.
                onTimeSeted(this.index);
            }
        }
    }
}
