/*
 * Keeps an editable list of alarm actions for batch use in a details list view, where each row
 * shows an action's type and channel information and holds the AlarmAction itself in its Tag. Rows
 * come from setModifyInfo, which rebuilds the list from an existing ArrayList and skips
 * duplicates, or from the add button, which asks a modal FormCreateActionForBatch for one new
 * action. The delete button removes the selected row, and ActionList reads the Tags back out in
 * display order. The value given to SetGlobalParam is handed to the dialog on every add, and it is
 * null until that call is made.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using static SelraRix.AlarmEventAction;
using SelraRix;

namespace SmartEyeManager.AlarmEventManager
{
    public class UCActionForBatch : UserControl
    {
        // 打开对话框动作类型
        private const int ACTION_TYPE_OPEN_DIALOG = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_OPENDIALOG;
        // GPS动作的通道号范围
        private const int GPS_CHANNEL_BEGIN = 65536;
        /// <summary>
        /// Both bounds are inclusive, so the GPS range covers 256 channel indices, 65536 through
        /// 65791.
        /// </summary>
        private const int GPS_CHANNEL_END = 65791;

        /// <summary>
        /// Used only to initialise the add dialog.
        /// </summary>
        private ManagerGlobalParam m_globalParam;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button buttonDel;
        private Button buttonAdd;
        private ListView listViewAction;
        private ColumnHeader columnHeaderType;
        private ColumnHeader columnHeaderTarget;
        
        /// <summary>
        /// 构造
        /// </summary>
        public UCActionForBatch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置GlobalParam
        /// </summary>
        /// <param name="globalParam"></param>
        public void SetGlobalParam(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }
        
         /// <summary>
        /// 增加动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // A new dialog is created for each click, so nothing carries over between additions.
            FormCreateActionForBatch dialog = new FormCreateActionForBatch();
            // 初始化对话框
            dialog.Inital(m_globalParam);

            // 显示对话框，设置动作
            if(dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // 取得创建的动作
            AlarmAction newAction = dialog.Action;
            // The dialog can close with OK and still hand back no action. That case is reported as
            // a failed add and no empty row is inserted.
            if (null == newAction)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("UCActionForBatch","strAddActionFailed","新增动作失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;

            }

            // 将该动作加入到列表中
            ListViewItem item = new ListViewItem();
            // Rows added here show the action's type as stored, while rows loaded by setModifyInfo
            // show a localised text. No duplicate check is made on this path.
            item.Text = newAction.type;
            item.SubItems.Add(newAction.channelInfo);
            // The Tag holds the action object that ActionList later returns, so the displayed
            // texts are never read back.
            item.Tag = newAction;
            listViewAction.Items.Add(item);
        }

        /// <summary>
        /// Compares against the row's displayed text, not the action's own type field, and both
        /// comparisons are exact, case-sensitive string matches.
        /// </summary>
        private bool IsExistAction(string type, string channelNumber)
        {
            AlarmAction alarmAction;
            foreach (ListViewItem item in listViewAction.Items)
            {
                alarmAction = (AlarmAction)item.Tag;
                if ((item.Text.Equals(type)) &&
                    (alarmAction.channelInfo.Equals(channelNumber)))
                {
                    return true;
                }
            }
            return false;
        }

         // 按照传入的动作列表，初始化和修改界面
        public void setModifyInfo(ArrayList actionList)
        {
            // Rows already present are dropped first, so the list reflects only the passed-in
            // actions.
            listViewAction.Items.Clear();

            ListViewItem item;

            // The foreach casts each element to AlarmAction, so any other object in the list
            // throws.
            foreach (AlarmAction action in actionList)
            {
                item = new ListViewItem();
                // GPS的类型修改特殊处理
                if (ACTION_TYPE_OPEN_DIALOG == action.actionType)
                {
                    // An open-dialog action is assumed to hold a GARNEMEX_Event_Action_OpenDialog; any
                    // other object makes this cast throw.
                    GARNEMEX_Event_Action_OpenDialog dialog = (GARNEMEX_Event_Action_OpenDialog)action.action;
                    // Example: an index of 65600 falls in the range and is shown with the
                    // localised GPS label, while 65792 is outside it and shows the localised
                    // action type.
                    if (GPS_CHANNEL_BEGIN <= dialog.iChannelIndex && GPS_CHANNEL_END >= dialog.iChannelIndex)
                    {
                        item.Text = MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开GPS");
                    }
                    else
                    {
                        item.Text = MultiLanguage.ConvertString2("SHOW_BOX_MSG", action.type);
                    }
                }
                else
                {
                    item.Text = MultiLanguage.ConvertString2("SHOW_BOX_MSG", action.type);
                }

                // Because the check uses the localised text, two input actions with the same
                // displayed type and channel info keep only the first; the rejected row object is
                // discarded.
                if (!IsExistAction(item.Text, action.channelInfo))
                {
                    item.SubItems.Add(action.channelInfo);
                    item.Tag = action;

                    listViewAction.Items.Add(item);
                }
            }

        }

        /// <summary>
        /// 删除动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDel_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected; with none selected the click
            // does nothing.
            if (listViewAction.SelectedItems.Count > 0)
            {
                listViewAction.Items.Remove(listViewAction.SelectedItems[0]);
            }
        }

        public ArrayList ActionList 
        { 
            get
            {
                // A new ArrayList is built on every read, in row order, holding the same action
                // objects that are stored in the Tags.
                ArrayList actionList = new ArrayList();

                foreach(ListViewItem item in listViewAction.Items)
                {
                    actionList.Add(item.Tag);
                }

                return actionList;
            }
        }

        private void UCActionForBatch_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }
           /// <summary>
        /// 界面的文字内容、字体修改
        /// </summary>
        public virtual void ChangeLanguage()
        {
            // The control's texts are converted first, then the two column headers from their
            // current captions, and the font is applied last; the type column uses the
            // UserControlAction section while the channel column uses this control's own section.
            MultiLanguage.ReadConvertString(this);
            columnHeaderType.Text = MultiLanguage.ConvertString("UserControlAction", "columnHeaderType", columnHeaderType.Text);
            columnHeaderTarget.Text = MultiLanguage.ConvertString("UCActionForBatch", "columnHeaderChannelInfo", columnHeaderTarget.Text);

            MultiLanguage.ChangeFont(this);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listViewAction = new System.Windows.Forms.ListView();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTarget = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // buttonDel
            // 
            this.buttonDel.Location = new System.Drawing.Point(115, 5);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(75, 23);
            this.buttonDel.TabIndex = 8;
            this.buttonDel.Text = "删除";
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(2, 5);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(107, 23);
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Text = "增加动作...";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listViewAction
            // 
            this.listViewAction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewAction.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderType,
            this.columnHeaderTarget});
            this.listViewAction.FullRowSelect = true;
            this.listViewAction.GridLines = true;
            this.listViewAction.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewAction.Location = new System.Drawing.Point(2, 32);
            this.listViewAction.MultiSelect = false;
            this.listViewAction.Name = "listViewAction";
            this.listViewAction.ShowItemToolTips = true;
            this.listViewAction.Size = new System.Drawing.Size(455, 419);
            this.listViewAction.TabIndex = 6;
            this.listViewAction.UseCompatibleStateImageBehavior = false;
            this.listViewAction.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "类型";
            this.columnHeaderType.Width = 139;
            // 
            // columnHeaderTarget
            // 
            this.columnHeaderTarget.Text = "通道信息";
            this.columnHeaderTarget.Width = 139;
            // 
            // UCActionForBatch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listViewAction);
            this.Name = "UCActionForBatch";
            this.Size = new System.Drawing.Size(458, 454);
            this.Load += new System.EventHandler(this.UCActionForBatch_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
