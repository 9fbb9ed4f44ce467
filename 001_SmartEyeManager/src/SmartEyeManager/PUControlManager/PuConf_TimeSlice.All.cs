/*
 * Sets up the time-slice editor. The constructor runs the designer layout first, because
 * initialDes needs the grid that InitializeComponent creates. It then fills the day and period
 * combo boxes with wrapper items that show translated names, and localizes the control texts. Load
 * applies the multilingual font, and checking the everyday box asks the grid to apply the same
 * setting to every day.
 */
using System.Resources;
using SelraRix;
using System.Windows.Forms;
using System;
namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_TimeSlice
    {
        public PuConf_TimeSlice()
        {
            InitializeComponent();
            initialDes();
            comboBox_Week.Items.Clear();
            foreach (Enum_Week item in weekArray)
            {
                comboBox_Week.Items.Add((Enum_WeekC)item);
            }
            comboBox_Week.SelectedIndex = 0;
            comboBox_TimeDate.Items.Clear();
            foreach (Enum_Period item in periodArray)
            {
                comboBox_TimeDate.Items.Add((Enum_PeriodC)item);
            }

            // This selection raises SelectedIndexChanged with both boxes filled, so the grid
            // focuses Sunday's first period; when the day box was selected above, no period was
            // selected yet and the handler returned early.
            comboBox_TimeDate.SelectedIndex = 0;
            changeControlsLanguage();
        }

        private void PuConf_TimeSlice_Load(object sender, EventArgs e)
        {
            MultiLanguage.ChangeFont(this);
        }

        private void checkBox_Everyday_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Everyday.Checked)
            {
                puConf_TimeSliceInStance.SameSet();
            }
        }
    }

}
