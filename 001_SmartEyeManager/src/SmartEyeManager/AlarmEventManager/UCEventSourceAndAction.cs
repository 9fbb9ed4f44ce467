/*
 * Hosts an alarm source panel and an action panel side by side and exposes both to callers.
 * SetGlobalParam hands the shared parameters to the action panel only. On Load, the multi-language
 * strings and font are applied to this control.
 */
using System;
using System.Windows.Forms;


namespace SmartEyeManager.AlarmEventManager
{
    public partial class UCEventSourceAndAction : UserControl
    {
        public UCEventSourceAndAction()
        {
            InitializeComponent();
        }

        public void SetGlobalParam(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            // The alarm source panel is not given the parameters here.
            ucActionForBatch.SetGlobalParam(m_globalParam);
        }

        public UCAlarmSourceForBatch MyUCAlarmSourceForBatch 
        {
            get { return ucAlarmSourceForBatch; }
        }

        public UCActionForBatch MyUCActionForBatch
        {
            get { return ucActionForBatch; }
        }

        private ManagerGlobalParam m_globalParam = null;

        #region 多语言处理相关

        /// <summary>
        /// Runs on Load, so the language conversion happens after InitializeComponent has created
        /// the child panels.
        /// </summary>
        private void UCEventSourceAndAction_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        //修改控件的语言
        public virtual void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);
        }
        #endregion
    }
}
