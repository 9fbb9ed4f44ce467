using System;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// The alarm list shown at the bottom of the main window (menu "alarm information"): one row per
    /// alarm event that an alarm action puts in the list (CuToInterface.InsertAlarmList), newest
    /// first.
    /// </summary>
    public class UserControlAlarmInfo : UserControl
    {
        private ListView m_listView = new ListView();

        public UserControlAlarmInfo()
        {
            Height = 150;
            Visible = false;
            m_listView.Dock = DockStyle.Fill;
            m_listView.View = View.Details;
            m_listView.FullRowSelect = true;
            m_listView.Columns.Add(MultiLanguage.ConvertString("UserControlAlarmInfo", "Time", "时间"), 140);
            m_listView.Columns.Add(MultiLanguage.ConvertString("UserControlAlarmInfo", "Device", "设备"), 160);
            m_listView.Columns.Add(MultiLanguage.ConvertString("UserControlAlarmInfo", "Channel", "通道"), 50);
            m_listView.Columns.Add(MultiLanguage.ConvertString("UserControlAlarmInfo", "Type", "报警类型"), 120);
            m_listView.Columns.Add(MultiLanguage.ConvertString("UserControlAlarmInfo", "Description", "描述"), 300);
            Controls.Add(m_listView);
        }

        /// <summary>True while the list is shown in the main window.</summary>
        public bool bShow
        {
            get { return Parent != null && Visible; }
        }

        public void ShowAlarmInfo(GARNEMEX_Event_Source source)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<GARNEMEX_Event_Source>(ShowAlarmInfo), source);
                return;
            }
            GARNEMEX_WallTime t = source.stTime;
            ListViewItem item = new ListViewItem(string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}", t.iYear, t.iMonth, t.iDay, t.iHour, t.iMinute, t.iSecond));
            item.SubItems.Add(source.szID);
            item.SubItems.Add(source.iSubDevIdx.ToString());
            item.SubItems.Add(BVSDKAdapter.ConvertEventType2String(source.iEventType));
            item.SubItems.Add(source.szEventDesc);
            m_listView.Items.Insert(0, item);
        }

        public void ClearAlarmList()
        {
            m_listView.Items.Clear();
        }
    }
}
