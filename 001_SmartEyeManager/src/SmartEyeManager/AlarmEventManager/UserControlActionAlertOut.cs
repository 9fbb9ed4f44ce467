/*
 * Lets the user choose whether an alarm output is opened or closed, using two radio buttons
 * exposed through boolean properties.
 */
using System;
using System.Windows.Forms;

namespace SmartEyeManager.AlarmEventManager
{
    public partial class UserControlActionAlertOut : UserControl
    {
         //打开,关闭定义
        public const int OPEN = 0;
        public const int CLOSE = 1;

        public UserControlActionAlertOut()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Reads true when Open is chosen. The two radio buttons share one group box, so setting
        /// this to true clears Close.
        /// </summary>
        public bool DeviceOpen
        {
            get 
            {
                return radioButtonOpen.Checked;
            }
            set
            {
                radioButtonOpen.Checked = value;
            }
        }
        /// <summary>
        /// Write-only; setting it to true selects Close and clears Open.
        /// </summary>
        public bool DeviceClose
        {
            set
            {
                radioButtonClose.Checked = value;
            }
        }
        public virtual void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this as Control);
            SelraRix.MultiLanguage.ChangeFont(this as Control);
        }
        private void UserControlActionAlertOut_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }
    }
}
