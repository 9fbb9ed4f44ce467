/*
 * A topmost dialog showing a conference member device's ID, name and default conference, bound to
 * one device ID given at construction. Update calls for any other device ID are ignored, so the
 * window only changes for its own device. onLogout clears that ID and closes the window.
 */
using System;
using System.Windows.Forms;

namespace EvneTra
{
    public partial class FormShowPUInfo : Form
    {

        /// <summary>
        /// The only device whose updates this window accepts.
        /// </summary>
        private string m_CurrentPUId = "";
        public FormShowPUInfo(string puId)
        {
            InitializeComponent();
            m_CurrentPUId = puId;
        }

        /// <summary>
        /// 更新会议成员设备信息的处理
        /// </summary>
        /// <param name="puId"></param>
        /// <param name="puName"></param>
        public void ShowPUInfo(string puId, string puName)
        {
            // An empty or null ID matches no update.
            if (!string.IsNullOrEmpty(m_CurrentPUId)
                && m_CurrentPUId.Equals(puId))
            {
                this.textBoxPUId.Text = puId;
                this.textBoxPUName.Text = puName;
            }
        }


        /// <summary>
        /// 更新会议的默认会议的处理
        /// </summary>
        /// <param name="conf"></param>
        /// <param name="szTargetID"></param>
        public void GetConfParticipatorDefaultConf(SelraRix.GARNEMEX_Conf_BaseInfo conf, string szTargetID)
        {
            if (!string.IsNullOrEmpty(m_CurrentPUId)
                && m_CurrentPUId.Equals(szTargetID))
            {
                // Shown as name followed by ID in parentheses.
                this.textBoxDefaultConf.Text = conf.szName + "(" + conf.szID + ")";
            }    
        }


        /// <summary>
        /// 当登出软件后关闭窗体
        /// </summary>
        public void onLogout()
        {
            // Cleared so that no later update matches before the window closes.
            m_CurrentPUId = null;
            this.Close();
        }

        private void FormShowPUInfo_Load(object sender, EventArgs e)
        {
            // Applies the current language when the form first loads.
            this.ChangeLanguage();
        }

        public void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);
        }
        #region 属性
        #endregion 属性
        #region 变量
        #endregion 变量
        #region 函数
        #endregion 函数

    }
}
