/*
 * Shows, adds, edits and deletes the linked actions of an alarm event in a list view, and returns
 * the collected actions through ActionList. Each row keeps its action object in Tag and a text
 * summary (interval, first-run delay, then the action's "others" text) in both ToolTipText and
 * Name; the double-click handler parses that summary back into strings to pre-fill
 * FormCreateAction. setModifyInfo loads existing actions, while buttonAdd_Click and the
 * double-click handler build new or edited ones through a modal FormCreateAction held in
 * m_createAction. onGetPtzInfo and onGetOnlineCuUsrList pass data on to that dialog only while
 * m_createAction is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.AlarmEventManager
{
    public partial class UserControlAction : UserControl
    {
        #region 变量

        // 动作类型
        private const int PU_RECORD = 0;
        /// <summary>
        /// These values equal the positions of the type names that listViewAction_MouseDoubleClick
        /// adds to typeList. The matched index j is used both as the switch case and as the type
        /// passed to FormCreateAction, so adding or reordering a type means changing both places
        /// together.
        /// </summary>
        private const int ALERT_OUT = 1;
        private const int SNAPSHOT = 2;
        private const int PTZ = 3;
        private const int AUDIO_OUT = 4;
        private const int SMS = 5;
        private const int EMAIL = 6;
        private const int SHOW_MSG = 7;
        private const int EVENT_RECORD = 8;
        private const int OPENDIALOG = 9;
        private const int OPENDIALOGGPS = 10;
        private const int OPENTALKING = 11;

        // 全局参数
        private ManagerGlobalParam m_globalParam;

        // 动作对话框
        public FormCreateAction m_createAction;

        #endregion

      

        /// <summary>
        /// Only stores the shared global parameters and builds the controls. The list starts empty
        /// and is filled by setModifyInfo or by the add button.
        /// </summary>
        public UserControlAction(ManagerGlobalParam global)
        {
            m_globalParam = global;

            InitializeComponent();
        }
       
      
        #region 界面响应函数

        
        // 增加动作
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Type -1 with a null field list opens the dialog for a new action. The double-click
            // path passes a type index and pre-filled values instead.
            FormCreateAction createAction = new FormCreateAction(m_globalParam, -1, null);
            m_createAction = createAction;

            // The flag on the alarm page's left panel is set before the modal dialog opens. Only
            // the two early-return paths below clear it again.
            m_globalParam.globalPage.alarmLeft.m_bGetUserOnline = true;

            // 设置联动动作对话框
            DialogResult result = createAction.ShowDialog();

            // A cancelled dialog adds nothing. m_createAction is cleared so that the PTZ and
            // online-user callbacks stop forwarding to the closed dialog.
            if (result != DialogResult.OK)
            {
                m_createAction = null;
                m_globalParam.globalPage.alarmLeft.m_bGetUserOnline = false;
                return;
            }

            // The dialog can return OK without producing an action. In that case no row is added.
            if (null == m_createAction.Action)
            {
                m_globalParam.globalPage.alarmLeft.m_bGetUserOnline = false;
                return;
            }

            // 生成列表项
            ListViewItem item = new ListViewItem();
            // Column order is type, target, count, which matches the column headers set up in the
            // designer. The double-click handler reads them back by index 0, 1 and 2.
            item.Text = m_createAction.Action.type;
            item.SubItems.Add(m_createAction.Action.target);
            item.SubItems.Add(m_createAction.Action.iCount.ToString());
            item.Tag = m_createAction.Action;
            // The tooltip layout is interval label and value, newline, delay label and value,
            // newline, then the action's "others" text. listViewAction_MouseDoubleClick parses
            // this exact layout, so the format must stay the same here, in setModifyInfo and after
            // an edit.
            item.ToolTipText = SelraRix.MultiLanguage.ConvertString("FormCreateAction", "Interval", "执行间隔:") + m_createAction.Action.iInterval + "\n" + SelraRix.MultiLanguage.ConvertString("FormCreateAction", "FirstTimeDelay", "首次动作延时:") + m_createAction.Action.iDelay + "\n" + m_createAction.Action.others;
            item.Name = SelraRix.MultiLanguage.ConvertString("FormCreateAction", "Interval", "执行间隔:") + m_createAction.Action.iInterval + "\n" + SelraRix.MultiLanguage.ConvertString("FormCreateAction", "FirstTimeDelay", "首次动作延时:") + m_createAction.Action.iDelay + "\n" + m_createAction.Action.others;
            listViewAction.Items.Add(item);

            // 对象释放
            m_createAction = null;
        }

        /// <summary>
        /// Replaces every row with the given actions. Each element is cast to
        /// AlarmEventAction.AlarmAction by the foreach, so any other element type throws
        /// InvalidCastException.
        /// </summary>
        public void setModifyInfo(ArrayList actionList)
        {
            listViewAction.Items.Clear();
            ListViewItem item;
            foreach (AlarmEventAction.AlarmAction action in actionList)
            {
                item = new ListViewItem();
                // Only open-dialog actions get a special label. Their channel index decides
                // whether the row is shown as the GPS variant.
                if (GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_OPENDIALOG == action.actionType) //打开对讲
                {
                    // The cast unboxes action.action. It throws InvalidCastException unless the
                    // value is a boxed GARNEMEX_Event_Action_OpenDialog.
                    GARNEMEX_Event_Action_OpenDialog openDialogParam = (GARNEMEX_Event_Action_OpenDialog)action.action;
                    // The inclusive range 65536 to 65791 covers 256 channel indices. Those rows
                    // get the "打开GPS" label, so a double-click matches them to OPENDIALOGGPS
                    // instead of OPENDIALOG.
                    if (65536 <= openDialogParam.iChannelIndex && 65791 >= openDialogParam.iChannelIndex) //GPS对讲
                    {
                        item.Text = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开GPS");
                    }
                    else
                    {
                        item.Text = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", action.type);
                    }
                }
                else
                {
                    item.Text = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", action.type);
                }
                
                // Target and count become sub-items 1 and 2, the same positions that
                // buttonAdd_Click uses.
                item.SubItems.Add(action.target);
                item.SubItems.Add(action.iCount.ToString());
                item.Tag = action;
                // Name and ToolTipText get the same summary string. The double-click parser reads
                // ToolTipText, so its layout must match what buttonAdd_Click writes.
                item.Name = SelraRix.MultiLanguage.ConvertString("FormCreateAction","Interval", "执行间隔:") + action.iInterval + "\n" + SelraRix.MultiLanguage.ConvertString("FormCreateAction", "FirstTimeDelay", "首次动作延时:") + action.iDelay + "\n" + action.others;
                item.ToolTipText = SelraRix.MultiLanguage.ConvertString("FormCreateAction", "Interval", "执行间隔:") + action.iInterval + "\n" + SelraRix.MultiLanguage.ConvertString("FormCreateAction", "FirstTimeDelay", "首次动作延时:") + action.iDelay + "\n" + action.others;
                listViewAction.Items.Add(item);
            }
        }

        /// <summary>
        /// PTZ data is forwarded only while an add or edit dialog is open. At any other time
        /// m_createAction is null and the data is dropped.
        /// </summary>
        public void onGetPtzInfo(PuPtz puPtz)
        {
            if (m_createAction != null)
            {
                m_createAction.onGetPtzInfo(puPtz);
            }
        }

        /// <summary>
        /// Same forwarding rule as onGetPtzInfo, here for the online user list that the dialog
        /// shows.
        /// </summary>
        public void onGetOnlineCuUsrList(ArrayList userList)
        {
            if (m_createAction != null)
            {
                m_createAction.onGetOnlineCuUsrList(userList);
            }
        }


        /// <summary>
        /// Builds a new ArrayList on each read, in the current row order. It reflects any adds,
        /// edits and deletes made so far.
        /// </summary>
        public ArrayList ActionList
        {
            get
            {
                ArrayList actionList = new ArrayList();

                foreach (ListViewItem item in listViewAction.Items)
                {
                    // Tag holds the action object stored by setModifyInfo, buttonAdd_Click or the
                    // edit path. No conversion is done here.
                    actionList.Add(item.Tag);
                }

                return actionList;
            }
        }

        #endregion

        /// <summary>
        /// MultiSelect is false in the designer, so at most one row is selected. With no selection
        /// the click does nothing.
        /// </summary>
        private void buttonDel_Click(object sender, EventArgs e)
        {
            if (listViewAction.SelectedItems.Count > 0)
            {
                listViewAction.Items.Remove(listViewAction.SelectedItems[0]);
            }
        }

        /// <summary>
        /// Translation is applied at load time, not in the constructor, so the designer's default
        /// texts are in place by then.
        /// </summary>
        private void UserControlAction_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }
        /// <summary>
        /// Virtual so that derived controls can add their own text changes. The column headers are
        /// translated separately, and each lookup falls back to the current header text when no
        /// translation exists.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            this.columnHeaderType.Text = SelraRix.MultiLanguage.ConvertString("UserControlAction", "columnHeaderType", this.columnHeaderType.Text);
            this.columnHeaderTarget.Text = SelraRix.MultiLanguage.ConvertString("UserControlAction", "columnHeaderTarget", this.columnHeaderTarget.Text);
            this.columnHeaderTimes.Text = SelraRix.MultiLanguage.ConvertString("UserControlAction", "columnHeaderTimes", this.columnHeaderTimes.Text);
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// Reopens FormCreateAction pre-filled with the clicked row's values. The row type comes
        /// from matching its text against the translated type names, and the values come from
        /// parsing its tooltip back into strings.
        /// </summary>
        private void listViewAction_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //双击打开动作参数修改对话框
            ArrayList typeList = new ArrayList();
            // The order of these twelve names must match the type constants PU_RECORD (0) to
            // OPENTALKING (11). The matching index j is used as the action type.
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "录像"));
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "报警输出"));
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "抓拍"));
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "移动云台"));
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "播放报警声音"));
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "发送手机短信"));
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "发送电子邮件"));
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "发送文字消息"));
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "平台录像"));
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开会话"));
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开GPS"));
            typeList.Add(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开对讲"));
            // Finds the row under the double-click position.
            ListViewItem item = listViewAction.GetItemAt(e.X, e.Y);
            ArrayList itemInfo = new ArrayList();
            // len bounds the scans that read a field up to the end of the tooltip.
            int len = item.ToolTipText.Length;
            //根据类型不同生成不同的actionselect
            for (int j = 0; j < typeList.Count; j++)
            {
                if (item.Text == (string)(typeList[j]))
                {
                    // itemInfo always begins with five strings: type text, target, count, interval
                    // and delay. The type-specific fields are appended after them.
                    itemInfo.Add(item.SubItems[0].Text);
                    itemInfo.Add(item.SubItems[1].Text);
                    itemInfo.Add(item.SubItems[2].Text);
                    String tmp_interval = "";
                    // Scanning starts at index 5 and keeps only digits up to the first newline.
                    // With the default label "执行间隔:" (five characters), a tooltip
                    // "执行间隔:30\n首次动作延时:5\n..." gives interval "30" and stops on the newline at
                    // index 7.
                    int k = 5;
                    for (; item.ToolTipText[k] != '\n'; k++)
                    {
                        if (Char.IsDigit(item.ToolTipText[k]))
                            tmp_interval += item.ToolTipText[k];
                    }
                    itemInfo.Add(tmp_interval);
                    String tmp_time = "";
                    // Skips the first newline and then collects the delay digits up to the second
                    // newline. In the example above this gives "5", and k is left on that second
                    // newline.
                    k++;
                    for (; item.ToolTipText[k] != '\n'; k++)
                    {
                        if (Char.IsDigit(item.ToolTipText[k]))
                            tmp_time += item.ToolTipText[k];
                    }
                    itemInfo.Add(tmp_time);
                    // Each case reads the "others" part that follows the second newline. AUDIO_OUT
                    // has no case and falls to default, so it passes only the five common fields.
                    switch (j)
                    {
                        // Record takes the digits of the third line as a status, then every digit
                        // up to the end as the channel, giving seven fields in total.
                        case PU_RECORD:
                            {
                                String tmp_status = "";
                                k++;
                                for (; item.ToolTipText[k] != '\n'; k++)
                                {
                                    if (Char.IsDigit(item.ToolTipText[k]))
                                        tmp_status += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_status);
                                String tmp_item_channel = "";
                                k++;
                                for (; len - k > 0; k++)
                                {
                                    if (Char.IsDigit(item.ToolTipText[k]))
                                        tmp_item_channel += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_item_channel);
                            }
                            break;

                        // Alarm output stores only a switch flag. After the first colon in the
                        // others text, the next two characters are compared with "打开".
                        case ALERT_OUT:
                            {
                                String tmp_switch = "";
                                k++;
                                for (; len - k > 0; k++)
                                {
                                    if (item.ToolTipText[k] == ':')
                                    {
                                        tmp_switch += item.ToolTipText[k + 1];
                                        tmp_switch += item.ToolTipText[k + 2];
                                        break;
                                    }
                                }
                                // A match gives "1" and anything else gives "0". If no colon is
                                // found, tmp_switch stays empty and the flag is "0".
                                if (tmp_switch.Equals("打开"))
                                    itemInfo.Add("1");
                                else
                                    itemInfo.Add("0");

                            }
                            break;
                        // Snapshot reads five fields: a count of digits up to a space, the JPEG
                        // size up to a newline, the save type up to a space, then two more
                        // newline-ended values. Each value after the first starts just past a
                        // colon.
                        case SNAPSHOT:
                            {
                                String tmp_ss = "";
                                k++;
                                for (; item.ToolTipText[k] != ' '; k++)
                                {
                                    if (Char.IsDigit(item.ToolTipText[k]))
                                        tmp_ss += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_ss);
                                String tmp_jpeg_size = "";
                                // Skips ahead to the next colon so that the label text before the
                                // value is not collected.
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != '\n'; k++)
                                {
                                    tmp_jpeg_size += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_jpeg_size);
                                String tmp_save_type = "";
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != ' '; k++)
                                {
                                    tmp_save_type += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_save_type);
                                String tmp_open_puvod = "";
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != '\n'; k++)
                                {
                                    tmp_open_puvod += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_open_puvod);
                                String tmp_download = "";
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != '\n'; k++)
                                {
                                    tmp_download += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_download);
                                // When the fourth snapshot field equals "是", four more
                                // colon-prefixed values follow. The last one runs to the end of
                                // the text, so itemInfo grows from 10 to 14 entries.
                                if (tmp_open_puvod == "是")
                                {
                                    String tmp_ip = "";
                                    String tmp_port = "";
                                    String tmp_name = "";
                                    String tmp_pass = "";
                                    for (; item.ToolTipText[k] != ':'; k++) { }
                                    k++;
                                    for (; item.ToolTipText[k] != '\n'; k++)
                                    {
                                        tmp_ip += item.ToolTipText[k];
                                    }
                                    for (; item.ToolTipText[k] != ':'; k++) { }
                                    k++;
                                    for (; item.ToolTipText[k] != '\n'; k++)
                                    {
                                        tmp_port += item.ToolTipText[k];
                                    }
                                    for (; item.ToolTipText[k] != ':'; k++) { }
                                    k++;
                                    for (; item.ToolTipText[k] != '\n'; k++)
                                    {
                                        tmp_name += item.ToolTipText[k];
                                    }
                                    for (; item.ToolTipText[k] != ':'; k++) { }
                                    k++;
                                    for (; len - k > 0; k++)
                                    {
                                        tmp_pass += item.ToolTipText[k];
                                    }
                                    itemInfo.Add(tmp_ip);
                                    itemInfo.Add(tmp_port);
                                    itemInfo.Add(tmp_name);
                                    itemInfo.Add(tmp_pass);
                                }
                            }
                            break;
                        // PTZ has no k++ because k sits on the second newline, and the colon scan
                        // moves past it anyway. The x value ends at a space and the y value runs
                        // to the end of the text.
                        case PTZ:
                            {
                                String tmp_x = "";
                                String tmp_y = "";
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != ' '; k++)
                                {
                                    tmp_x += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_x);
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; len - k > 0; k++)
                                {
                                    tmp_y += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_y);
                            }
                            break;
                        // SMS collects every digit of the remaining text into one number string.
                        case SMS:
                            {
                                String tmp_number = "";
                                k++;
                                for (; len - k > 0; k++)
                                {
                                    if (Char.IsDigit(item.ToolTipText[k]))
                                        tmp_number += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_number);
                            }
                            break;
                        // Email reads four colon-prefixed values. The first three end at newlines
                        // and the last runs to the end of the text, giving nine fields in total.
                        case EMAIL:
                            {
                                String tmp_email = "";
                                String tmp_email_text = "";
                                String tmp_email_image = "";
                                String tmp_email_attach = "";
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != '\n'; k++)
                                {
                                    tmp_email += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_email);
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != '\n'; k++)
                                {
                                    tmp_email_text += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_email_text);
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != '\n'; k++)
                                {
                                    tmp_email_image += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_email_image);
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; len - k > 0; k++)
                                {
                                    tmp_email_attach += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_email_attach);
                            }
                            break;
                        // Show-message reads a text value ending at a newline and a last value
                        // running to the end of the text.
                        case SHOW_MSG:
                            {
                                String tmp_text = "";
                                String tmp_last = "";
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != '\n'; k++)
                                {
                                    tmp_text += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_text);
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; len - k > 0; k++)
                                {
                                    tmp_last += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_last);
                            }
                            break;
                        // Event record reads a colon-prefixed value up to a newline, then every
                        // remaining digit as the kind.
                        case EVENT_RECORD:
                            {
                                String tmp_record = "";
                                String tmp_kind = "";
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != '\n'; k++)
                                {
                                    tmp_record += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_record);
                                // Steps over the newline that ended the record value before
                                // collecting the kind digits.
                                k++;
                                for (; len - k > 0; k++)
                                {
                                    if (Char.IsDigit(item.ToolTipText[k]))
                                        tmp_kind += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_kind);
                            }
                            break;
                        // Open-dialog reads two colon-prefixed values: the first ends at a newline
                        // and the second runs to the end of the text.
                        case OPENDIALOG:
                            {
                                String tmp_play = "";
                                String tmp_loop = "";
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != '\n'; k++)
                                {
                                    tmp_play += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_play);
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; len - k > 0; k++)
                                {
                                    tmp_loop += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_loop);

                            }
                            break;
                        // The GPS variant parses exactly the same two fields as OPENDIALOG. Only
                        // the type index passed to the dialog differs.
                        case OPENDIALOGGPS:
                            {
                                String tmp_play = "";
                                String tmp_loop = "";
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; item.ToolTipText[k] != '\n'; k++)
                                {
                                    tmp_play += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_play);
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; len - k > 0; k++)
                                {
                                    tmp_loop += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_loop);
                            }
                            break;
                        // Open-talking reads a single colon-prefixed value that runs to the end of
                        // the text.
                        case OPENTALKING:
                            {
                                String tmp_talk = "";
                                for (; item.ToolTipText[k] != ':'; k++) { }
                                k++;
                                for (; len - k > 0; k++)
                                {
                                    tmp_talk += item.ToolTipText[k];
                                }
                                itemInfo.Add(tmp_talk);
                            }
                            break;
                        // Reached only by AUDIO_OUT, since the other eleven indices all have
                        // cases.
                        default:
                            break;
                    }
                    // Passing j and the parsed fields opens the dialog in edit mode.
                    // m_createAction is set so that the PTZ and user-list callbacks reach this
                    // dialog while it is shown.
                    FormCreateAction tmp_Action = new FormCreateAction(m_globalParam, j, itemInfo);
                    m_createAction = tmp_Action;
                    DialogResult result = tmp_Action.ShowDialog();
                    // Cancel or an empty result leaves the row unchanged.
                    if (result != DialogResult.OK)
                    {
                        m_createAction = null;
                        return;
                    }
                    if (null == m_createAction.Action)
                    {
                        m_createAction = null;
                        return;
                    }
                    // 生成列表项
                    item.SubItems[1].Text = m_createAction.Action.target.ToString();
                    // Only target, count, Tag, tooltip and Name are rewritten. The row's type text
                    // keeps its current value.
                    item.SubItems[2].Text = m_createAction.Action.iCount.ToString();
                    item.Tag = m_createAction.Action;
                    // The summary is rebuilt in the same layout, so the row can be parsed again on
                    // the next double-click.
                    item.ToolTipText = SelraRix.MultiLanguage.ConvertString("FormCreateAction", "Interval", "执行间隔:") + m_createAction.Action.iInterval + "\n" + SelraRix.MultiLanguage.ConvertString("FormCreateAction", "FirstTimeDelay", "首次动作延时:") + m_createAction.Action.iDelay + "\n" + m_createAction.Action.others;
                    item.Name = SelraRix.MultiLanguage.ConvertString("FormCreateAction", "Interval", "执行间隔:") + m_createAction.Action.iInterval + "\n" + SelraRix.MultiLanguage.ConvertString("FormCreateAction", "FirstTimeDelay", "首次动作延时:") + m_createAction.Action.iDelay + "\n" + m_createAction.Action.others;

                    // 对象释放
                    m_createAction = null;                                       
                    // Returns after the first matching type, so later names in typeList are not
                    // checked.
                    return;
                }
            }
        }
    }
}
