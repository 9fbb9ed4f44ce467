/*
 * Shows an icon and one status label for a conference ringing message, and localizes itself on
 * Load. Callers pass message data to SetRingingStatusText, which picks a localized string from the
 * message type and one of its fields. Unmatched cases keep the current label text.
 */
using System;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    public partial class ConferenceRinging : UserControl
    {
        public ConferenceRinging()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置振铃状态文本
        /// </summary>
        public void SetRingingStatusText(SingleIMMsgData singleMsgData)
        {
            // A null message changes nothing.
            if (singleMsgData != null)
            {
                if (singleMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_NOTIFY)
                {
                    // Only a notify whose content equals int.MinValue sets the start text.
                    if (singleMsgData.m_stIMNotify.iContent == int.MinValue)
                    {
                        this.labelRingingStatusText.Text = MultiLanguage.ConvertString("ConferenceRinging", "strStartRinging", "发起振铃提醒");
                    }
                }
                else if (singleMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CTRL)
                {
                    // An iOperate of 2 gives the end text and 1 the reply text. Any other value
                    // changes nothing.
                    if (singleMsgData.m_stIMCtrl.iOperate == 2)
                    {
                        this.labelRingingStatusText.Text = MultiLanguage.ConvertString("ConferenceRinging", "strEndRinging", "结束振铃提醒");
                    }
                    else if (singleMsgData.m_stIMCtrl.iOperate == 1)
                    {
                        this.labelRingingStatusText.Text = MultiLanguage.ConvertString("ConferenceRinging", "strReplyRingingMessage", "回复振铃消息");
                    }
                }
            }
        }

        private void ConferenceRinging_Load(object sender, EventArgs e)
        {
            // The language is applied once the control has loaded, not in the constructor.
            changeLanguage();
        }

        public void changeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
