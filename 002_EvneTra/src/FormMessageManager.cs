/*
 * Implements a message-history window that searches for instant messages, either within one
 * conference or between two users, and shows the results page by page. A query click builds a
 * request and filter and hands them to the shared search object; the result comes back through
 * OnGetHistoryMesasge. That method stores the batch in the nested RecordCache and asks it for the
 * current page. The cache either returns cached rows to displayHistoryMesasge, or issues a new
 * search through searchHistoryMesasge for a window of 100 records. The left panel's tree, combos
 * and radio buttons fill the filter, and page buttons reposition within the cached total.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using SelraRix;
using static SelraRix.Event;
using static SelraRix.SearchCommon;
using static SelraRix.SndCmdEventHandler;
using static SelraRix.UserGroupInfo;

namespace EvneTra
{
    /// <summary>
    /// Owns the query controls, the chat display control rebuilt for every page, the page counters
    /// and the record cache. Most state is read and written on the UI thread by event handlers and
    /// by the result callbacks below.
    /// </summary>
    public class FormMessageManager : Form
    {
        /// <summary>
        /// 树节点类型 -- 用户树节点类型
        /// </summary>
        public class TreeNodeUsrType : TreeNode
        {
            /// <summary>
            /// The kind is fixed at construction; treeViewUserList_MouseClick reads it to tell user
            /// nodes, whose Tag holds a UserInfo, from group nodes.
            /// </summary>
            public enum UserNodeType { Server, UserGroup, User, Pu };

            private UserNodeType m_type;

            public UserNodeType Type { get { return m_type; } }

            public TreeNodeUsrType(UserNodeType type)
            {
                m_type = type;
            }
        }

        /// <summary>
        /// Keeps up to INFO_SIZE windows of search results, each recorded with its start position
        /// and count, so that paging can often be served without another search. The two static
        /// delegates connect it back to the form. They are static, so every RecordCache instance
        /// shares them, and the most recently constructed form owns them.
        /// </summary>
        public class RecordCache
        {
            /// <summary>
            /// Number of result windows kept at once; clear allocates exactly this many slots.
            /// </summary>
            public static int INFO_SIZE = 5; //历史记录缓存
            public delegate void DeleShowRecords(ArrayList records);
            /// <summary>
            /// Called with the rows of one page when they are found in the cache; the form points
            /// it at displayHistoryMesasge.
            /// </summary>
            public static DeleShowRecords m_showRecords;
            public delegate void DeleSearchRecords(GARNEMEX_Search_Request request, GARNEMEX_Search_IMMsgFilter msgFilter);
            /// <summary>
            /// Called when a page isn't cached, to fetch a new window; the form points it at
            /// searchHistoryMesasge.
            /// </summary>
            public static DeleSearchRecords m_searchRecords;
            public class Info
            {
                public int iStart;
                public int iCount;
                public ArrayList records;
                public Info()
                {
                    // iStart of -1 marks an empty slot, which getAInfo fills first and getRecords
                    // skips.
                    iStart = -1;
                }
            }
            /// <summary>
            /// Total number of matching records reported by the latest result; paging and page
            /// counts are bounded by it.
            /// </summary>
            public int iTotal;
            /// <summary>
            /// Stays null until the first result arrives and OnGetSearchResult calls clear.
            /// </summary>
            public Info[] szInfo;
            /// <summary>
            /// Size of the window requested when a page misses the cache, independent of the page
            /// size of 20.
            /// </summary>
            private int onceSearchCount = 100;  //一次查询条数 ,客户端设置
            /// <summary>
            /// Filter of the last stored result; a result for any other filter throws the whole
            /// cache away.
            /// </summary>
            GARNEMEX_Search_IMMsgFilter imMsgFilter;

            //查询的记录
            public void OnGetSearchResult(GARNEMEX_SearchInfo searchInfo, GARNEMEX_Search_IMMsgFilter msgFilter, ArrayList records)
            {
                // Because imMsgFilter starts unset, the first result never equals it, so this is
                // also what first allocates szInfo.
                if (!msgFilter.Equals(imMsgFilter))
                {
                    clear();
                }
                // Each result overwrites the total, then replaces one slot chosen by getAInfo with
                // this window's position, count and rows.
                iTotal = searchInfo.iTotalCount;
                Info info = getAInfo(searchInfo);
                info.iStart = searchInfo.iPostition;
                info.iCount = searchInfo.iCount;
                info.records = records;
                imMsgFilter = msgFilter;
            }

            private void clear()
            {
                szInfo = new Info[INFO_SIZE];
                for (int i = 0; i < INFO_SIZE; i++)
                {
                    szInfo[i] = new Info();
                }
            }

            //查找可用的缓存
            private Info getAInfo(GARNEMEX_SearchInfo searchInfo)
            {
                // Picks the slot to overwrite: the first empty slot if any, otherwise the slot
                // whose start lies farthest from the new position. For example, with slots
                // starting at 0, 100 and 200 and a new window at 300, the distances are 300, 200
                // and 100, so the slot at 0 is reused. On equal distances the earlier slot is
                // kept.
                Info info = null;
                int value = 0;
                int tmp = 0;
                foreach (Info i in szInfo)
                {
                    if (i.iStart == -1)
                    {
                        info = i;
                        break;
                    }

                    // value holds the largest distance seen so far; only a strictly larger
                    // distance moves the choice.
                    tmp = Math.Abs(searchInfo.iPostition - i.iStart);
                    if (tmp > value)
                    {
                        info = i;
                        value = tmp;
                    }
                }
                return info;
            }

            /// <summary>
            /// Looks for one cached window that holds the whole requested range, or that runs to
            /// the end of the total and holds the range's tail. It returns null when none fits,
            /// which makes show fetch.
            /// </summary>
            private ArrayList getRecords(int iPosition, int iCount)
            {
                ArrayList lstRecords;
                foreach (Info info in szInfo)
                {
                    if (info.iStart != -1 && info.iStart <= iPosition)
                    {
                        // Full fit: a slot starting at 100 with 100 rows serves position 120 and
                        // count 20, since 200 >= 140, and returns rows 20 to 39 of that slot.
                        if (info.iStart + info.iCount >= iPosition + iCount)
                        {
                            lstRecords = info.records.GetRange(iPosition - info.iStart, iCount);
                            return lstRecords;
                        }
                        else if (info.iStart + info.iCount == iTotal)
                        {
                            // Tail fit for the last page: with a total of 130 and a slot starting
                            // at 100 with 30 rows, position 120 and count 20 yields GetRange(20,
                            // 10), the final 10 records.
                            int start = iPosition - info.iStart;
                            lstRecords = info.records.GetRange(start, info.records.Count - start);
                            return lstRecords;
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Entry point for paging. It serves the range from the cache when it can. Otherwise it
            /// requests onceSearchCount records starting at iPosition with the last stored filter.
            /// That search answers through OnGetHistoryMesasge, which stores the window and calls
            /// show again, and this time the cache hits.
            /// </summary>
            public void show(int iPosition, int iCount)
            {
                // Nothing happens when iPosition is at or beyond iTotal. With a total of 0, no
                // page is shown and no search is issued.
                if (iPosition + iCount <= iTotal || iPosition < iTotal)
                {
                    ArrayList lstRecords = getRecords(iPosition, iCount);
                    if (lstRecords != null)
                    {
                        if (m_showRecords != null)
                        {
                            m_showRecords(lstRecords);
                        }
                    }
                    else
                    {
                        if (m_searchRecords != null)
                        {
                            // The new request starts at the page's own position, so the fetched
                            // window begins exactly where the missing page begins.
                            GARNEMEX_Search_Request request = new GARNEMEX_Search_Request();
                            request.stSearchInfo.iPostition = iPosition;
                            request.stSearchInfo.iCount = onceSearchCount;
                            request.stSearchInfo.iType = (int)BV_SearchInfo_Type.SSIT_IM_MSG;

                            if (m_searchRecords != null)
                            {
                                m_searchRecords(request, imMsgFilter);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared application state supplying the session, the user/group data, the conference
        /// list, the search object and the server clock offset.
        /// </summary>
        private MonitorGlobalParam m_globalParam = null;

        /// <summary>
        /// While a picker's drop-down calendar is open, its flag is false, and the range checks
        /// below postpone their warning and correction until CloseUp.
        /// </summary>
        private bool m_bDateTimePicker_CloseUp = true;     //标记dateTimePickerBegin控件下拉框是否关闭
        private bool m_bDateTimePickerEnd_CloseUp = true;  //标记dateTimePickerEnd控件下拉框是否关闭

        /// <summary>
        /// Chooses which account box a click on a user node fills: true means the user 1 box, false
        /// the user 2 box.
        /// </summary>
        private bool isSendUserText = true;

        /// <summary>
        /// Chat display hosted in panelReceived. It is disposed and recreated for every query and
        /// page change, and is null between those steps.
        /// </summary>
        private ConferenceDialogReceived dialogReceived;

        /// <summary>
        /// Page N covers records (N - 1) * 20 up to 20 more; m_currentPage starts at 1.
        /// </summary>
        private int m_itemsPerPage = 20;//每页展示20条记录
        private int m_currentPage = 1;//当前页
        /// <summary>
        /// Window size of the first search sent by a query click.
        /// </summary>
        private int m_onceSearchCount = 100;  //一次查询条数 ,客户端设置
        /// <summary>
        /// Receives every search result through OnGetHistoryMesasge and decides when more data must
        /// be fetched.
        /// </summary>
        private RecordCache m_RecordCache = new RecordCache();

        /// <summary>
        /// Deleted conferences from the latest onGetDelConfList, listed when the deleted group type
        /// is selected.
        /// </summary>
        private ArrayList m_delConfList;

        private IContainer components = null;

        #region 界面控件定义
        private Panel panelTop;
        private Panel panelLeft;
        private Panel panelRight;
        private Panel panelRightBottom;
        private Label labelAdvanced;
        private TabControl tabControlQueryConditions;
        private TabPage tabPageConference;
        private TabPage tabPageAdvanced;
        private Button button_Frist;
        private Button button_Prev;
        private Button button_Next;
        private Button button_Last;
        private DateTimePicker dateTimePickerBegin;
        private DateTimePicker dateTimePickerEnd;
        private TextBox textBoxUser2Account;
        private TextBox textBoxUser1Account;
        private Label labelUser2ID;
        private Label labelConfID;
        private Label labelUser1ID;
        private CheckBox checkBoxDatePeriodEnable;
        private Button buttonAdvancedQuery;
        private TreeView treeViewUserList;
        private spLoginControlLib.LoginPannel cbxConfList;
        public ImageList imageListGroupUser;
        /// <summary>
        /// Indices into imageListGroupUser, matching the key names set in InitializeComponent:
        /// group, user online, user offline.
        /// </summary>
        private const int GROUP_IMAGE_IDX = 0;
        private const int USR_ONLINE_IMAGE_IDX = 1;
        private const int USR_OFFLINE_IMAGE_IDX = 2;

        private GroupBox groupBoxMsgDirection;
        private RadioButton radioButtonUser1MutualUser2;
        private RadioButton radioButtonUser2ToUser1;
        private RadioButton radioButtonUser1ToUser2;
        private GroupBox groupBoxMessageType;
        private RadioButton radioButtonSingleChat;
        private RadioButton radioButtonConference;
        private RadioButton radioButtonAll;
        private Label labelUpDown2;
        private Label labelUpDown1;
        private Label labelEndTime;
        private Label labelStartTime;
        private Label labelServerCurrentTime;
        private TextBox textBoxServerCurrentTime;
        private spLoginControlLib.LoginPannel cbxConfUserList;
        private GroupBox groupBoxGroupType;
        private RadioButton radioButtonDelete;
        private RadioButton radioButtonManage;
        private RadioButton radioButtonAttend;
        #endregion
        private Panel panelReceived;
        private Label label_CurrentPage;
        private Label label_TotalPage;
        System.Windows.Forms.Timer serverCurrentTimeTimer;

        /// <summary>
        /// Order matters here. The pickers are set relative to the new pickers' own current time,
        /// shifted by the server offset: begin one day back, end one minute ahead. Checking the
        /// conference radio button fires radioButtonConference_CheckedChanged, and checking the
        /// attend radio button fires radioButtonGroupType_CheckedChanged, which fills the
        /// conference combo. Both happen before the combo's text-changed handler is attached and
        /// before initialCtrlLocation lays out the rows.
        /// </summary>
        public FormMessageManager(MonitorGlobalParam globalParam)
        {
            InitializeComponent();
            m_globalParam = globalParam;
            dateTimePickerBegin.Value = dateTimePickerBegin.Value.AddDays(-1).AddSeconds(m_globalParam.serverCurrentTime.DiffSecond);
            dateTimePickerEnd.Value = dateTimePickerEnd.Value.AddMinutes(1).AddSeconds(m_globalParam.serverCurrentTime.DiffSecond);

            loadUserList();

            // These assignments replace the static delegates, so the cache talks to this form
            // instance.
            RecordCache.m_showRecords = displayHistoryMesasge;
            RecordCache.m_searchRecords = searchHistoryMesasge;
            radioButtonConference.Checked = true;
            radioButtonAttend.Checked = true;
            displayServerCurrentTime();
            // The timer must be created before it is started, because startServerCurrentTimeTimer
            // does nothing while the field is null.
            initialServerCurrentTimeTimer();
            startServerCurrentTimeTimer();

            cbxConfList.SetInputType();
            cbxConfUserList.SetInputType();
            cbxConfList.TextChangedEvent += cbxConfListTextChanged;
            initialCtrlLocation();
            m_delConfList = new ArrayList();
        }

        /// <summary>
        /// Creates a fresh chat display sized to the panel and anchored on all four sides, so it
        /// resizes with the form. It replaces whatever the panel held.
        /// </summary>
        private void addReceivedControl()
        {
            panelReceived.Controls.Clear();
            dialogReceived = new ConferenceDialogReceived(m_globalParam);
            dialogReceived.Height = panelReceived.Height;
            dialogReceived.Width = panelReceived.Width;
            panelReceived.Controls.Add(dialogReceived);
            dialogReceived.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        }

        #region ///控件动画
        /// <summary>
        /// Draws a border around labelAdvanced while the pointer is over it; MouseLeave removes the
        /// border again.
        /// </summary>
        private void labelAdvanced_MouseEnter(object sender, System.EventArgs e)
        {
            Label label = (Label)sender;
            if (label == labelAdvanced)
            {
                labelAdvanced.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        private void labelAdvanced_MouseLeave(object sender, System.EventArgs e)
        {
            Label label = (Label)sender;
            if (label == labelAdvanced)
            {
                labelAdvanced.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }
        }

        private void labelAdvanced_Click(object sender, System.EventArgs e)
        {
            Label label = (Label)sender;
            if (label == labelAdvanced)
            {
                labelAdvanced.ForeColor = System.Drawing.Color.FromArgb(0, 0, 110, 170);
                labelAdvanced.Focus();
            }
        }

        #endregion

        /// <summary>
        /// 传递IM历史消息
        /// </summary>
        /// <param name="IMdata"></param>
        public void onGetIMMsg(IMMsgData IMdata)
        {
            // Does nothing when no display exists, which is the case after clearChatRecords and
            // before addReceivedControl. Each batch first calls diaplayAConference with null and
            // then passes the history data.
            if (dialogReceived != null)
            {
                dialogReceived.diaplayAConference(null);
                dialogReceived.onGetIMHistoryMsg(IMdata);

            }
        }

        private void FormMessageManager_Load(object sender, EventArgs e)
        {
            // Clips the tab control to the advanced page's rectangle. The header strip above the
            // page, which starts 22 pixels down, is cut off. Together with the Ctrl+Tab block, the
            // user can't switch to the other page by headers or keyboard.
            tabControlQueryConditions.Region = new Region(
                new RectangleF(
                    tabPageAdvanced.Left, tabPageAdvanced.Top, tabPageAdvanced.Width, 
                    tabPageAdvanced.Height));
            changeLanguage();
        }

        /// <summary>
        ///change language
        ///</summary>
        public void changeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// 屏蔽CTRL+TAB
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Swallows Ctrl+Tab by reporting it handled; every other key goes to the base
            // handling.
            Keys key = (Keys)keyData;
            if (key == (Keys.Tab | Keys.Control))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region dateTimePickerBegin、dateTimePickerEnd控件相关处理
        /// <summary>
        /// Enabling the end picker pulls its value up to the begin value when its date is earlier,
        /// unless its calendar is open.
        /// </summary>
        private void checkBoxDatePeriodEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDatePeriodEnable.Checked)
            {
                dateTimePickerEnd.Enabled = true;
                DateTime dtEnd = dateTimePickerEnd.Value;
                if (dtEnd.Date < dateTimePickerBegin.Value.Date && m_bDateTimePickerEnd_CloseUp)
                {
                    dateTimePickerEnd.Value = dateTimePickerBegin.Value;
                }
            }
            else
            {
                dateTimePickerEnd.Enabled = false;
            }
        }

        /// <summary>
        /// Compares calendar dates only, so a begin time later than the end time on the same day
        /// passes here.
        /// </summary>
        private void checkBeginTime()
        {
            String strMessage;
            DateTime dtBegin = dateTimePickerBegin.Value;
            if (dtBegin.Date > dateTimePickerEnd.Value.Date)
            {
                strMessage = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ENDTIME_BEFOUR_STARTTIME", "开始时间不能在结束时间之后");
                // While the begin calendar is open, the warning and reset wait for CloseUp.
                // Setting the value raises ValueChanged again, and that second check passes
                // because both dates are then equal.
                if (m_bDateTimePicker_CloseUp)
                {
                    CuToInterface.showWinMsgBox(strMessage, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    dateTimePickerBegin.Value = dateTimePickerEnd.Value;
                }
            }
        }

        private void checkEndTime()
        {
            // Compares full date and time values. For example, an end of 10:00 with a begin of
            // 10:05 on the same day is caught here but not by checkBeginTime, and end is reset to
            // 10:05.
            if (dateTimePickerEnd.Value < dateTimePickerBegin.Value)
            {
                String strMessage = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ENDTIME_BEFOUR_STARTTIME", "开始时间不能在结束时间之后");
                if (m_bDateTimePickerEnd_CloseUp)
                {
                    CuToInterface.showWinMsgBox(strMessage, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    dateTimePickerEnd.Value = dateTimePickerBegin.Value;
                }
            }
        }

        /// <summary>
        /// Marks the begin calendar as open so that value changes made while browsing it raise no
        /// warning.
        /// </summary>
        private void dateTimePickerBegin_DropDown(object sender, EventArgs e)
        {
            m_bDateTimePicker_CloseUp = false;
        }

        private void dateTimePickerBegin_CloseUp(object sender, EventArgs e)
        {
            m_bDateTimePicker_CloseUp = true;
            checkBeginTime();
        }

        /// <summary>
        /// Runs on every change, including changes the code makes itself; the open-calendar flag
        /// decides whether the check acts.
        /// </summary>
        private void dateTimePickerBegin_ValueChanged(object sender, EventArgs e)
        {
            checkBeginTime();
        }

        private void dateTimePickerEnd_DropDown(object sender, EventArgs e)
        {
            m_bDateTimePickerEnd_CloseUp = false;
        }

        private void dateTimePickerEnd_CloseUp(object sender, EventArgs e)
        {
            m_bDateTimePickerEnd_CloseUp = true;
            checkEndTime();
        }

        private void dateTimePickerEnd_ValueChanged(object sender, EventArgs e)
        {
            checkEndTime();
        }

        public DateTime BeginDate
        {
            get
            {
                return dateTimePickerBegin.Value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return dateTimePickerEnd.Value;
            }
        }
        #endregion

        #region 添加会议到combox
        /// <summary>
        /// Rebuilds the conference combo from confList and empties both combos first. When bAttend
        /// is true, only conferences of the attend type are listed. A null list leaves both combos
        /// empty and doesn't run initializeControlsText.
        /// </summary>
        public void addConfToCBX(ArrayList confList, bool bAttend)
        {
            cbxConfList.Items.Clear();
            cbxConfList.TbxText.Text = "";
            cbxConfUserList.Items.Clear();
            cbxConfUserList.TbxText.Text = "";
            if (confList != null)
            {
                Conference.Conf conf = null;
                TreeNode[] nodes;
                TreeNode confNode = null;
                foreach (object obj in confList)
                {
                    conf = (Conference.Conf)obj;
                    if (bAttend == true && conf.EConfType != Conference.Conf.ConfType.ATTEND_CONF)
                    {
                        continue;
                    }

                    // Find with false searches only top-level items by Name, so a conference id
                    // already listed is skipped and each id appears once.
                    nodes = cbxConfList.Items.Find(conf.id, false);
                    if (nodes != null && nodes.Length == 0)
                    {
                        confNode = new TreeNode();
                        confNode.Name = conf.id;
                        confNode.Text = conf.name;
                        confNode.Tag = conf;
                        cbxConfList.Items.Add(confNode);
                    }
                }
                // Selects the first conference, fills its user combo and puts the current user
                // into the user 1 box.
                initializeControlsText();
            }
        }

        /// <summary>
        /// Pulls the id out of display text of the form Name(id), as produced throughout this form.
        /// It uses the last parentheses. For example, "Alice(u01)" gives start 5, end 9 and length
        /// 3, returning "u01". Text without both parentheses, or with empty ones, returns "".
        /// </summary>
        public string GetIDFromText(string text)
        {
            int start = text.LastIndexOf("(");
            int end = text.LastIndexOf(")");
            int length = end - 1 - start;
            if (start < 0 || end < 0 || length <= 0)
            {
                return "";
            }
            else
            {
                return text.Substring(start + 1, length);
            }
        }
        #endregion

        /// <summary>
        /// 加载用户列表
        /// </summary>
        public void loadUserList()
        {
            // Rebuilds the user tree from the global group list; each top-level group is added
            // inside its own BeginUpdate/EndUpdate pair to hold off repainting while its subtree
            // is built.
            treeViewUserList.Nodes.Clear();

            for (int i = 0; i < m_globalParam.userGroupInfo.m_groupList.Count; i++)
            {
                SelraRix.UserGroupInfo.GroupInfo group = ((SelraRix.UserGroupInfo.GroupInfo)m_globalParam.userGroupInfo.m_groupList[i]);
                treeViewUserList.BeginUpdate();
                addGroupNode(treeViewUserList.Nodes, group);
                treeViewUserList.EndUpdate();
            }
        }

        /// <summary>
        /// 添加用户组节点
        /// </summary>
        private TreeNodeUsrType addGroupNode(TreeNodeCollection parentNodes, GroupInfo group)
        {
            // Builds a node for the group with its users and child groups, recursively. When
            // LinkGroup is true, child groups nest under this node and the node is added to
            // parentNodes. When it is false, child groups are added to parentNodes instead, and
            // this node is built and stored on the group without being attached to the tree.
            TreeNodeUsrType groupNode = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.UserGroup);
            groupNode.Text = group.Name;
            groupNode.Name = group.id;
            groupNode.ImageIndex = groupNode.SelectedImageIndex = GROUP_IMAGE_IDX;

            if ((group.childGroupList.Count > 0) || (group.userList.Count > 0))
            {
                for (int i = 0; i < group.childGroupList.Count; i++)
                {
                    SelraRix.UserGroupInfo.GroupInfo childGroup = (SelraRix.UserGroupInfo.GroupInfo)group.childGroupList[i];
                    if (group.LinkGroup)
                    {
                        addGroupNode(groupNode.Nodes, childGroup);
                    }
                    else
                    {
                        addGroupNode(parentNodes, childGroup);
                    }
                }

                for (int j = 0; j < group.userList.Count; j++)
                {
                    SelraRix.UserGroupInfo.UserInfo child = (SelraRix.UserGroupInfo.UserInfo)group.userList[j];
                    addUserNode(groupNode.Nodes, child);
                }
            }
            // Stores the built node back on the group object, whether or not it was attached to
            // the tree.
            group.userTreeNode = groupNode;

            if (group.LinkGroup)
            {
                parentNodes.Add(groupNode);
            }

            return groupNode;
        }

        /// <summary>
        /// 添加用户节点
        /// </summary>
        private void addUserNode(TreeNodeCollection parentNodes, UserInfo user)
        {
            // User nodes always get the online image and carry the UserInfo in Tag for
            // treeViewUserList_MouseClick.
            TreeNodeUsrType userNode = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.User);
            // The "[|]" marker separates name from id for treeViewUserList_DrawNode. For example,
            // name "Alice" and id "u01" give "Alice[|](u01)".
            userNode.Text = string.Format("{0}[|]({1})", user.Name, user.id);
            userNode.Name = user.id;
            userNode.ImageIndex = userNode.SelectedImageIndex = USR_ONLINE_IMAGE_IDX;
            userNode.Tag = user;

            parentNodes.Add(userNode);
        }

        /// <summary>
        /// Owner-draws node text. Split treats '[', '|' and ']' each as a separator and drops empty
        /// parts, so "Alice[|](u01)" becomes "Alice" and "(u01)". The name is drawn in black,
        /// vertically centred, and the id in gray just after it, 5 pixels to the left of the name's
        /// measured width. Group text has no markers and gives a single part.
        /// </summary>
        private void treeViewUserList_DrawNode(object sender, System.Windows.Forms.DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }

            string s = "[|]";
            char[] separator = s.ToCharArray();
            string[] array = e.Node.Text.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            Font nodeFont = treeViewUserList.Font;
            SizeF stringSize = e.Graphics.MeasureString(array[0], nodeFont);

            PointF location;
            location = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - stringSize.Height) / 2);

            // Split parts are drawn only when the node is indented past its parent. A user node is
            // always placed under a group node; a split root node is drawn by the group branch.
            if (array.Length > 1 && e.Node.Parent != null)
            {
                if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    e.Graphics.DrawString(array[0], nodeFont, Brushes.Black, location);
                    e.Graphics.DrawString(array[1], nodeFont, Brushes.Gray, new PointF(e.Node.Bounds.Left + stringSize.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - stringSize.Height) / 2));
                }

            }
            else
            {
                // Single-part nodes: a root node is drawn only when its bounds start at or right
                // of the control's left edge, and a child node only when it is indented past its
                // parent.
                if (e.Node.Parent == null && e.Node.Bounds.X >= 0)
                {
                    e.Graphics.DrawString(array[0], nodeFont, Brushes.Black, location);
                }

                if (e.Node.Parent != null && e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    e.Graphics.DrawString(array[0], nodeFont, Brushes.Black, location);
                }
            }
        }

        /// <summary>
        /// Makes the checkboxes act as a single choice. When the clicked node is checked, the
        /// previously checked node is unchecked and this one remembered. For a user node,
        /// "Name(id)" is written into the account box picked by isSendUserText, in the form
        /// GetIDFromText later parses.
        /// </summary>
        private void treeViewUserList_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            TreeNode node = treeViewUserList.GetNodeAt(new Point(e.X, e.Y));
            if (node != null)
            {
                if (node.Checked == true)
                {
                    if (m_preCheckedNode != null && m_preCheckedNode != node)
                    {
                        m_preCheckedNode.Checked = false;
                    }
                    m_preCheckedNode = node;
                    // The cast assumes every node in this tree is a TreeNodeUsrType, which holds
                    // for the nodes built by addGroupNode and addUserNode.
                    if (((TreeNodeUsrType)node).Type == TreeNodeUsrType.UserNodeType.User)
                    {
                        UserInfo nodeValue = (UserInfo)node.Tag;

                        if (isSendUserText)
                        {
                            textBoxUser1Account.Text = string.Format("{0}({1})", nodeValue.Name, nodeValue.id);
                        }
                        else
                        {
                            textBoxUser2Account.Text = string.Format("{0}({1})", nodeValue.Name, nodeValue.id);
                        }
                    }
                }
            }
        }

        private void treeViewUserList_Leave(object sender, EventArgs e)
        {
        }

        // 控件点击时触发此事件
        private void textBoxSendUserAccount_Click(object sender, EventArgs e)
        {
            // Clicking an account box makes it the target of the next tree pick and unchecks the
            // last picked node, so the same user can be checked again.
            isSendUserText = true;
            clearCheckedUserNode();
        }

        // 控件点击时触发此事件
        private void textBoxReceiveUserAccount_Click(object sender, EventArgs e)
        {
            isSendUserText = false;
            clearCheckedUserNode();
        }

        /// <summary>
        /// 清除聊天记录
        /// </summary>
        public void clearChatRecords()
        {
            // Tears down the current display in this order: conference cleanup, thread finish,
            // Dispose, then the reference and the panel are cleared. Calling it again is harmless
            // because of the null test.
            if (dialogReceived != null)
            {
                dialogReceived.onConfDeleted();
                dialogReceived.FinishThread();
                dialogReceived.Dispose();
                dialogReceived = null;
                panelReceived.Controls.Clear();
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public void onSessionDisconnect()
        {
            // After a disconnect, the displayed records are removed and the page labels return to
            // 1 of 1; the cache keeps its contents.
            clearChatRecords();
            resetPageNumber();
        }

        /// <summary>
        /// 查询 根据条件查询历史消息数据
        /// </summary>
        private void buttonAdvancedQuery_Click(object sender, EventArgs e)
        {
            // Both ids are parsed up front because the single-chat check and the filter both use
            // them. Text without parentheses gives "".
            string sendUserID = GetIDFromText(textBoxUser1Account.Text);
            string receiveUserID = GetIDFromText(textBoxUser2Account.Text);

            if (radioButtonConference.Checked)
            {
                // In conference mode, the typed text must exactly match the selected node's text.
                // A partly typed or edited name is rejected even if a node was selected earlier.
                if (cbxConfList.TbxText.Text == "" ||
                    cbxConfList.SelectedNode == null ||
                    !cbxConfList.TbxText.Text.Equals(cbxConfList.SelectedNode.Text))
                {
                    string strMessage = MultiLanguage.ConvertString("FormMessageManager", "CONF_ID_NULL", "群聊不能为空");
                    CuToInterface.showWinMsgBox(strMessage, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                    return;
                }
            }
            else if(radioButtonSingleChat.Checked)
            {
                if (sendUserID == "" || receiveUserID == "")
                {
                    String strMessage = MultiLanguage.ConvertString("FormMessageManager", "USER_ID_NULL", "用户不能为空");
                    CuToInterface.showWinMsgBox(strMessage, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                    return;
                }
            }
            // A new query restarts at page 1 with a fresh display before the search is sent; the
            // result arrives later through OnGetHistoryMesasge.
            clearChatRecords();
            resetPageNumber();
            addReceivedControl();

            // The first search always reads from position 0, with a window of m_onceSearchCount
            // records.
            GARNEMEX_Search_Request request = new GARNEMEX_Search_Request();
            request.stSearchInfo.iPostition = 0;
            request.stSearchInfo.iCount = m_onceSearchCount;
            request.stSearchInfo.iType = (int)BV_SearchInfo_Type.SSIT_IM_MSG;

            GARNEMEX_Search_IMMsgFilter msgFilter = new GARNEMEX_Search_IMMsgFilter();
            if (radioButtonConference.Checked)
            {
                // In conference mode, the sender comes from the conference user combo. An empty or
                // unparsable entry gives "", and the receiver is always "".
                msgFilter.szConfID = cbxConfList.SelectedNode.Name;
                msgFilter.szSendUserID = GetIDFromText(cbxConfUserList.TbxText.Text);
                msgFilter.szRecvUserID = "";
            }
            else
            {
                msgFilter.szConfID = "";
                msgFilter.szSendUserID = sendUserID;
                msgFilter.szRecvUserID = receiveUserID;
            }
            // When the user 2 to user 1 direction is checked, the two account ids are written
            // swapped. This replaces whatever sender and receiver the branch above set.
            if (radioButtonUser2ToUser1.Checked)
            {
                msgFilter.szSendUserID = receiveUserID;
                msgFilter.szRecvUserID = sendUserID;
            }
            msgFilter.iStartTime = m_globalParam.m_SearchConfMsg.getSec(BeginDate, false);//开始时间
            msgFilter.iEndTime = m_globalParam.m_SearchConfMsg.getSec(EndDate, false);//结束时间
            msgFilter.iHasBeenRecv = -1;
            msgFilter.iOption = getIMMsgFilterOption();

            // The filter passed here is what OnGetHistoryMesasge later reads back from the search
            // user data and hands to the cache.
            m_globalParam.m_SearchConfMsg.SearchInterfaceToMsgManager(request, msgFilter, null);
        }

        //生成筛选条件
        private int getIMMsgFilterOption()
        {
            // Combines one message-type value with one direction value by addition. When no type
            // button is checked, the any-message value stays; when no direction button is checked,
            // no direction value is added.
            int iOption = (int)BV_IMMsgFilterOption.FO_ANY_MSG;

            if (radioButtonAll.Checked)
            {
                iOption = (int)BV_IMMsgFilterOption.FO_ANY_MSG;
            }
            else if (radioButtonConference.Checked)
            {
                iOption = (int)BV_IMMsgFilterOption.FO_CONF_MSG;
            }
            else if (radioButtonSingleChat.Checked)
            {
                iOption = (int)BV_IMMsgFilterOption.FO_SINGLE_MSG;
            }

            if (radioButtonUser1MutualUser2.Checked)
            {
                iOption += (int)BV_IMMsgFilterOption.FP_MOUTAL_SEND_AND_RECV;
            }
            else if (radioButtonUser1ToUser2.Checked || radioButtonUser2ToUser1.Checked)
            {
                iOption += (int)BV_IMMsgFilterOption.FP_SEND_TO_RECV;
            }
            return iOption;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="msgFilter"></param>
        private void searchHistoryMesasge(GARNEMEX_Search_Request request, GARNEMEX_Search_IMMsgFilter msgFilter)
        {
            // Used by RecordCache.show to fetch a window that paging needs but the cache lacks.
            m_globalParam.m_SearchConfMsg.SearchInterfaceToMsgManager(request, msgFilter, null);
        }

        /// <summary>
        /// 获取查询结果
        /// </summary>
        /// <param name="lstHistoryMsg"></param>
        public void OnGetHistoryMesasge(ArrayList lstHistoryMsg, IntPtr pUserData, GARNEMEX_SearchInfo searchInfo)
        {
            // A result without user data is ignored, so results from searches that carried none
            // never reach the cache.
            if (pUserData == IntPtr.Zero)
            {
                return;
            }

            // The user data index is carried in the pointer value itself, and the filter stored
            // there identifies which query this result answers.
            SearchUserData userData = (SearchUserData)m_globalParam.m_SearchConfMsg.GetUserDataByIndex((int)pUserData, true);
            GARNEMEX_Search_IMMsgFilter msgFilter = (GARNEMEX_Search_IMMsgFilter)userData.oData;
            //给RecordCache赋值
            m_RecordCache.OnGetSearchResult(searchInfo, msgFilter, lstHistoryMsg);
            // Shows the current page from the new data; for a fresh query that is page 1,
            // positions 0 to 19.
            m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);

            // The no-result notice depends on the count of this window, not on the total.
            if (searchInfo.iCount == 0)
            {
                string strMessage = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(strMessage), CuToInterface.SHOW_MSG_TYPE.SMT_NORMAL);
            }
        }

        //设置总页数，并返回
        private int setCountPage()
        {
            // Rounds the total up to whole pages and clamps the current page into range. A total
            // of 45 gives 45 / 20 = 2, plus 1 for the remainder 5, so 3 pages. A total of 0 still
            // reports 1 page.
            int iTotalPage = 0;
            iTotalPage = (m_RecordCache.iTotal / m_itemsPerPage) + ((m_RecordCache.iTotal % m_itemsPerPage == 0) ? 0 : 1);
            if (iTotalPage == 0)
            {
                iTotalPage = 1;
            }

            // When a smaller total leaves the current page past the end, the page drops to the
            // last page and its label is updated here.
            if (m_currentPage > iTotalPage)
            {
                m_currentPage = iTotalPage;
                label_CurrentPage.Text = MultiLanguage.ConvertString("FormMessageManager", "CurrentPage", "当前页") + ":" + m_currentPage.ToString();
            }

            label_TotalPage.Text = MultiLanguage.ConvertString("FormMessageManager", "TotalPage", "总页数") + ":" + iTotalPage.ToString();
            return iTotalPage;
        }

        /// <summary>
        /// 重置页码，当前页1 总页数1
        /// </summary>
        public void resetPageNumber()
        {
            // Sets both labels to page 1 of 1 without touching the cache or the display.
            m_currentPage = 1;
            label_TotalPage.Text = MultiLanguage.ConvertString("FormMessageManager", "TotalPage", "总页数") + ":1";
            label_CurrentPage.Text = MultiLanguage.ConvertString("FormMessageManager", "CurrentPage", "当前页") + ":" + m_currentPage.ToString();
        }

        
        /// <summary>
        /// 展示IM历史消息
        /// </summary>
        public void displayHistoryMesasge(ArrayList lstHistoryMsg)
        {
            // The page labels are refreshed even when the list is empty, so an empty result still
            // shows correct counts.
            setCountPage();
            label_CurrentPage.Text = MultiLanguage.ConvertString("FormMessageManager", "CurrentPage", "当前页") + ":" + m_currentPage.ToString();
            if (lstHistoryMsg == null || lstHistoryMsg.Count <= 0)
            {
                return;
            }
            ArrayList lstDisplay = new ArrayList();
            // Walks the page backwards and prepends each message, so lstDisplay always holds a run
            // in its original order. A run is sent when the current record is marked as the first
            // or a middle part of a combined message, or when the first record of the page is
            // reached. Each sent batch clears lstDisplay for the next run.
            for (int i = lstHistoryMsg.Count - 1; i >= 0; i--)//倒着展示
            {
                GARNEMEX_History_IMMsg temp = (GARNEMEX_History_IMMsg)lstHistoryMsg[i];
                lstDisplay.Insert(0, temp.stMsg);

                // For example, with records A, B, C and only B marked, C is collected first, then
                // B is prepended and B, C are sent; A is sent alone at index 0.
                if (temp.iCombMsgOrder == (int)BV_IMCombMsgOrder.CMO_MANY_BUT_FIRST ||
                    temp.iCombMsgOrder == (int)BV_IMCombMsgOrder.CMO_MANY_BUT_MIDDLE ||
                    i - 1 < 0)
                {
                    IMMsgData imData = new IMMsgData();
                    GARNEMEX_IM_Msg[] imMsg = new GARNEMEX_IM_Msg[lstDisplay.Count];
                    for (int j = 0; j < lstDisplay.Count; j++)
                    {
                        GARNEMEX_IM_Msg msg = (GARNEMEX_IM_Msg)lstDisplay[j];
                        imMsg[j] = new GARNEMEX_IM_Msg();
                        imMsg[j] = msg;
                    }

                    // The target is the conference id when the record has one; otherwise the
                    // sender's device id is used as the target as well as the source.
                    if (temp.szConfID != null && temp.szConfID != "")
                    {
                        imData.targetId = temp.szConfID;
                    }
                    else
                    {
                        imData.targetId = temp.szSendDevID;
                    }
                    imData.sourceId = temp.szSendDevID;
                    imData.userAccount = temp.szSendUserID;
                    imData.Add_IMMsgDataList(imMsg);
                    // Hands the batch to the current chat display; if none exists, the batch is
                    // dropped. A 1 ms sleep follows each batch.
                    onGetIMMsg(imData);

                    Thread.Sleep(1);
                    lstDisplay.Clear();
                }
            }
        }

        /// <summary>
        /// 首页
        /// </summary>
        private void button_Frist_Click(object sender, EventArgs e)
        {
            // Every page button follows the same steps: leave if the move changes nothing, set the
            // page, rebuild the display, then ask the cache for positions (page - 1) * 20 onward.
            // A rebuilt display is required because onGetIMMsg drops data while dialogReceived is
            // null.
            if (1 == m_currentPage)
            {
                return;
            }
            m_currentPage = 1;
            clearChatRecords();
            addReceivedControl();
            m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
        }

        /// <summary>
        /// 上页
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            if (m_currentPage <= 1)
            {
                return;
            }
            m_currentPage--;
            clearChatRecords();
            addReceivedControl();
            m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
        }

        /// <summary>
        /// 下页
        /// </summary>
        private void button_Next_Click(object sender, EventArgs e)
        {
            // setCountPage recomputes the page count from the cache total, so Next stops at the
            // last page and the labels stay current.
            if (m_currentPage >= setCountPage())
            {
                return;
            }
            m_currentPage++;
            clearChatRecords();
            addReceivedControl();
            m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
        }

        /// <summary>
        /// 末页
        /// </summary>
        private void button_Last_Click(object sender, EventArgs e)
        {
            // With a total of 45, the last page is 3, so show is asked for position 40 and count
            // 20. A window reaching the total returns only the final 5 records.
            int iCountPage = setCountPage(); ;
            if (iCountPage == m_currentPage)
            {
                return;
            }
            m_currentPage = iCountPage;
            clearChatRecords();
            addReceivedControl();
            m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
        }

        private void FormMessageManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // On close, both combos hide their pop-ups, the chat display is torn down and the
            // clock timer is stopped and disposed.
            cbxConfList.HideShowFitFormForAll();
            cbxConfUserList.HideShowFitFormForAll();
            clearChatRecords();
            disposeTimer();
        }

        /// <summary>
        /// Last node checked through the tree; used to keep only one node checked and to uncheck it
        /// when an account box or arrow is clicked.
        /// </summary>
        private TreeNode m_preCheckedNode = null;

        /// <summary>
        /// Each arrow label picks which account box the tree fills, then toggles the shared tree.
        /// Both arrows switch to the down image when the tree opens and back to normal when it
        /// closes.
        /// </summary>
        private void labelUpDown_MouseDown(object sender, MouseEventArgs e)
        {
            Label label = (Label)sender;
            if (label == labelUpDown1)
            {
                isSendUserText = true;
            }
            else if (label == labelUpDown2)
            {
                isSendUserText = false;
            }
            if (treeViewUserList.Visible)
            {
                treeViewUserList.Visible = false;
                labelUpDown1.Image = EvneTra.Properties.Resources.login_inputbtn_normal;
                labelUpDown2.Image = EvneTra.Properties.Resources.login_inputbtn_normal;
            }
            else
            {
                treeViewUserList.Visible = true;
                labelUpDown1.Image = EvneTra.Properties.Resources.login_inputbtn_down;
                labelUpDown2.Image = EvneTra.Properties.Resources.login_inputbtn_down;
                // The tree opens directly below whichever arrow was pressed.
                treeViewUserList.Top = label.Location.Y + label.Height;
            }
            clearCheckedUserNode();
        }

        private void labelUpDown_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            // Hover images change only while the tree is closed, so the down image stays while the
            // tree is open.
            if (!treeViewUserList.Visible)
            {
                if (label == labelUpDown1)
                {
                    labelUpDown1.Image = EvneTra.Properties.Resources.login_inputbtn_highlight;
                }
                else if (label == labelUpDown2)
                {
                    labelUpDown2.Image = EvneTra.Properties.Resources.login_inputbtn_highlight;
                }
            }
        }

        private void labelUpDown_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            if (!treeViewUserList.Visible)
            {
                if (label == labelUpDown1)
                {
                    labelUpDown1.Image = EvneTra.Properties.Resources.login_inputbtn_normal;
                }
                else if (label == labelUpDown2)
                {
                    labelUpDown2.Image = EvneTra.Properties.Resources.login_inputbtn_normal;
                }
            }

        }

        #region 服务器当前时间
        /// <summary>
        /// 初始化服务器当前时间timer
        /// </summary>
        public void initialServerCurrentTimeTimer()
        {
            // A one-second WinForms timer, so ticks run on the UI thread and can update the text
            // box directly.
            serverCurrentTimeTimer = new System.Windows.Forms.Timer();
            serverCurrentTimeTimer.Interval = 1000;
            serverCurrentTimeTimer.Tick += serverCurrentTimeTimer_Tick;
        }

        /// <summary>
        /// 更新界面的服务器当前时间
        /// </summary>
        private void displayServerCurrentTime()
        {
            // Server time is the local clock shifted by DiffSecond seconds, formatted like the
            // pickers' custom format.
            textBoxServerCurrentTime.Text = DateTime.Now.AddSeconds(m_globalParam.serverCurrentTime.DiffSecond).ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void serverCurrentTimeTimer_Tick(object sender, EventArgs e)
        {
            displayServerCurrentTime();
        }

        /// <summary>
        /// 启动服务器当前时间timer
        /// </summary>
        public void startServerCurrentTimeTimer()
        {
            // Does nothing until initialServerCurrentTimeTimer has run.
            if (serverCurrentTimeTimer != null)
            {
                serverCurrentTimeTimer.Start();
            }
        }

        /// <summary>
        /// 释放服务器当前时间timer
        /// </summary>
        public void disposeTimer()
        {
            // The field keeps the disposed timer afterwards, so a later
            // startServerCurrentTimeTimer would pass its null test.
            if (serverCurrentTimeTimer != null)
            {
                serverCurrentTimeTimer.Stop();
                serverCurrentTimeTimer.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Only the conference button is wired to this handler. Checking single chat unchecks
        /// conference and raises it, and that case lands in the second branch. Conference mode
        /// selects the user 1 to user 2 direction, shows the conference controls, empties user 2
        /// and closes the tree. Single chat selects the mutual direction and shows both account
        /// boxes.
        /// </summary>
        private void radioButtonConference_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonConference.Checked)
            {
                radioButtonUser1ToUser2.Checked = radioButtonConference.Checked;
                user2IsEnabled(!radioButtonConference.Checked);
                textBoxUser2Account.Text = "";
                treeViewUserList.Visible = false;
            }
            else if (radioButtonSingleChat.Checked)
            {
                radioButtonUser1MutualUser2.Checked = !radioButtonConference.Checked;
                user2IsEnabled(!radioButtonConference.Checked);
            }
        }

        /// <summary>
        /// 清除选中UserNode
        /// </summary>
        private void clearCheckedUserNode()
        {
            // Only unchecks the node; the reference stays, so the tree can uncheck it again later.
            if (m_preCheckedNode != null)
            {
                m_preCheckedNode.Checked = false;
            }
        }

        /// <summary>
        /// 查询与联系人用控件显示状态
        /// </summary>
        /// <param name="isEnabled">true表示联系人用控件显示</param>
        private void user2IsEnabled(bool isEnabled)
        {
            // Switches the left panel between two layouts. Single chat shows the two account boxes
            // with their arrows; conference shows the conference combo, the conference user combo
            // and the group type box. labelUser1ID is shared, so it moves next to whichever row is
            // active.
            textBoxUser1Account.Visible = isEnabled;
            labelUpDown1.Visible = isEnabled;
            labelUser2ID.Visible = isEnabled;
            textBoxUser2Account.Visible = isEnabled;
            labelUpDown2.Visible = isEnabled;
            labelConfID.Visible = !isEnabled;
            cbxConfList.Visible = !isEnabled;
            cbxConfUserList.Visible = !isEnabled;
            groupBoxGroupType.Visible = !isEnabled;
            if (isEnabled)
            {
                labelUser1ID.Top = textBoxUser1Account.Top;
            }
            else
            {
                labelUser1ID.Top = cbxConfUserList.Top;
            }
        }

        private void initializeControlsText()
        {
            // Selecting the first conference also fills its user combo, so the query is ready
            // without further clicks.
            if (cbxConfList.Items.Count > 0 && cbxConfList.Items[0] != null)
            {
                cbxConfList.SelectedNode = cbxConfList.Items[0];
                cbxConfList.AutoInputText(cbxConfList.Items[0].Text);
                Conference.Conf conf = (Conference.Conf)cbxConfList.Items[0].Tag;
                addUserToCBX(conf);
            }

            // User 1 defaults to the logged-in user, written as Name(id) so GetIDFromText can
            // parse it.
            if (m_globalParam.currentUser != null)
            {
                textBoxUser1Account.Text = string.Format("{0}({1})", m_globalParam.currentUser.Name, m_globalParam.currentUser.id);
            }
        }

        private void cbxConfListTextChanged()
        {
            // Reacts only when the text equals the selected node's text, that is after a full
            // selection, so typing part of a name leaves the user combo untouched.
            if (cbxConfList.SelectedNode != null && cbxConfList.TbxText.Text.Equals(cbxConfList.SelectedNode.Text))
            {
                Conference.Conf conf = (Conference.Conf)cbxConfList.SelectedNode.Tag;
                addUserToCBX(conf);
            }
        }

        public void addUserToCBX(Conference.Conf conf)
        {
            // The user combo is always emptied first, so a null conference or a conference without
            // a user list leaves it blank.
            cbxConfUserList.TbxText.Text = "";
            cbxConfUserList.Items.Clear();
            if (conf == null)
            {
                return;
            }
            // A deleted conference arrives without users. Its details are requested here, and
            // onGetConfInfo calls back into this method once the users have been stored.
            if (conf.userList == null)
            {
                if (Conference.Conf.ConfType.DELETE_CONF == conf.EConfType)
                {
                    GetConfInfo(conf.id, conf.EConfType);
                }

                return;
            }
            TreeNode[] nodes;
            TreeNode userNode;
            foreach (Conference.User u in conf.userList)
            {
                // Only client-type users are listed, and Find on cuUserName keeps each account
                // once.
                if (u.type == Conference.User.Type.Client)
                {
                    nodes = cbxConfUserList.Items.Find(u.cuUserName, false);
                    if (nodes != null && nodes.Length == 0)
                    {
                        userNode = new TreeNode();
                        userNode.Name = u.cuUserName;
                        string usrName = "";
                        if (m_globalParam.userGroupInfo != null)
                        {
                            UserInfo user = m_globalParam.userGroupInfo.getUser(u.cuUserName);
                            if (user != null)
                            {
                                usrName = user.Name;
                            }
                        }

                        // The label keeps the Name(account) form; when no name is found, the
                        // account is used for both parts so GetIDFromText still returns it.
                        if (usrName != "")
                        {
                            userNode.Text = string.Format("{0}({1})", usrName, u.cuUserName);
                        }
                        else
                        {
                            userNode.Text = string.Format("{0}({1})", u.cuUserName, u.cuUserName);
                        }
                        userNode.Tag = u;
                        cbxConfUserList.Items.Add(userNode);
                    }
                }
            }
        }

        /// <summary>
        /// 获取已删除会议列表
        /// </summary>
        public void GetDelConfList()
        {
            // Requests the deleted conference list; without a default session no request is sent,
            // and the answer arrives through onGetDelConfList.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            BVSDKAdapter.ManagedLayer_CuGetDeleteConfList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session);
        }

        /// <summary>
        /// 获取已删除会议列表结果
        /// </summary>
        /// <param name="confBaseList"></param>
        public void onGetDelConfList(ArrayList confBaseList)
        {
            // Replaces the whole deleted list with the new answer. An empty answer leaves the list
            // empty.
            if (m_delConfList == null)
            {
                m_delConfList = new ArrayList();
            }
            m_delConfList.Clear();

            for (int i = 0; i < confBaseList.Count; i++)
            {
                GARNEMEX_Conf_BaseInfo baseInfo = (GARNEMEX_Conf_BaseInfo)confBaseList[i];

                Conference.Conf conf = new Conference.Conf(baseInfo.szID, Conference.Conf.Character.Participator);
                conf.iMode = baseInfo.iMode;
                conf.name = baseInfo.szName;
                conf.iStatus = baseInfo.iConfStatus;
                conf.iRecordingStatus = baseInfo.iRecordStatus;
                conf.recordNRUID = baseInfo.szRecordNRUID;
                conf.iTimeOut = baseInfo.iTimeOut;
                // Every entry is marked as deleted, which addUserToCBX uses to decide that its
                // users must be fetched.
                conf.EConfType = Conference.Conf.ConfType.DELETE_CONF;

                //查询已删除的会议不需要加载conf.userList，在界面点击获取
                conf.userList = null;
                m_delConfList.Add(conf);
            }
        }

        /// <summary>
        /// 查找已删除会议的会议信息
        /// </summary>
        /// <param name="confId"></param>
        /// <returns></returns>
        private Conference.Conf FindConf(string confId)
        {
            // Searches only the deleted conference list, by exact id; returns null when the id
            // isn't there.
            if (m_delConfList != null)
            {
                foreach (Conference.Conf conf in m_delConfList)
                {
                    if (conf.id.Equals(confId))
                    {
                        return conf;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 在combox中获取用户列表
        /// </summary>
        /// <param name="confId"></param>
        private void GetConfInfo(string confId, Conference.Conf.ConfType confType)
        {
            // The id is sent as UTF-8 bytes together with the conference type. Without a session,
            // nothing is sent and the user combo stays empty.
            if (m_globalParam != null && m_globalParam.garnemexSession != null && m_globalParam.garnemexSession.DefaultSession != null)
            {
                BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, UTF8Encoding.UTF8.GetBytes((string)confId), (int)confType);
            }
        }

        /// <summary>
        /// 添加会议信息At已删除模式
        /// </summary>
        /// <param name="info"></param>
        public void onGetConfInfo(ConferenceInfo info)
        {
            // Conference details are applied only to deleted conferences this form knows; replies
            // for other ids are ignored.
            Conference.Conf conf = FindConf(info.baseInfo.szID);
            if (conf == null)
            {
                return;
            }

            if (conf.userList == null)
            {
                conf.userList = new ArrayList();
            }

            // The creator and then each participator are passed to onGetUserInfo together with the
            // conference; the character starts as participant.
            conf.creater = m_globalParam.conference.onGetUserInfo(conf, info.creator);
            conf.character = Conference.Conf.Character.Participator;
            foreach (GARNEMEX_Conf_Participator_Info tmpUser in info.participators)
            {
                m_globalParam.conference.onGetUserInfo(conf, tmpUser);
            }

            // The current user is looked up in the conference by session ids and user id. When
            // found, its PID is copied, and a PID equal to the creator's makes the conference
            // count as created by this user.
            Conference.User myInfo = m_globalParam.conference.getUser(conf, m_globalParam.garnemexSession.DefaultSession.cuId, m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
            if (myInfo != null)
            {
                conf.PID = myInfo.PID;
            }

            if (conf.PID == info.creator.iPID)
            {
                conf.character = Conference.Conf.Character.Creater;
            }

            // The user combo is refreshed only if the form still shows deleted conferences and
            // this conference is selected, so a late reply can't overwrite another selection.
            if (radioButtonConference.Checked && radioButtonDelete.Checked && cbxConfList.SelectedNode != null && cbxConfList.SelectedNode.Name.Equals(conf.id))
            {
                addUserToCBX(conf);
            }
        }

        private void radioButtonGroupType_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio button raises this handler when unchecked too; only the newly checked one
            // refills the combo. The deleted option lists m_delConfList as it stands at that
            // moment.
            RadioButton rdbtn = sender as RadioButton;
            if (rdbtn == radioButtonAttend)
            {
                if (rdbtn.Checked)
                {
                    addConfToCBX(m_globalParam.conference.ConfList, true);
                }
            }
            else if (rdbtn == radioButtonManage)
            {
                if (rdbtn.Checked)
                {
                    addConfToCBX(m_globalParam.conference.ConfList, false);
                }
            }
            else if (rdbtn == radioButtonDelete)
            {
                if (rdbtn.Checked)
                {
                    addConfToCBX(m_delConfList, false);
                }
            }
        }

        //隐藏控件下移后重新布局
        private void initialCtrlLocation()
        {
            // Stacks rows 10 pixels apart below the end picker. With the designer sizes, the end
            // picker ends at 127 + 21 = 148, so user 1 starts at 158, and user 2 at 158 + 21 + 10
            // = 189. The conference user combo goes 10 pixels below the conference combo, at 207 +
            // 25 + 10 = 242, and user 1's label starts there too.
            int bottom = dateTimePickerEnd.Top + dateTimePickerEnd.Height;
            textBoxUser1Account.Top = labelUpDown1.Top = bottom + 10;
            bottom = textBoxUser1Account.Top + textBoxUser1Account.Height;
            labelUser2ID.Top = textBoxUser2Account.Top = labelUpDown2.Top = bottom + 10;
            bottom = cbxConfList.Top + cbxConfList.Height;
            labelUser1ID.Top = cbxConfUserList.Top = bottom + 10;
        }

        protected override void Dispose(bool disposing)
        {
            // Only components registered in the container are released here; the clock timer isn't
            // registered and is disposed in FormClosing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Builds and places the controls and wires their handlers. The tree uses checkboxes and
        /// owner-drawn text. The all-messages button, the direction group and the date-period
        /// checkbox are created at zero size and hidden, so only code changes them. The single-chat
        /// button has no handler of its own.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMessageManager));
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelAdvanced = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.tabControlQueryConditions = new System.Windows.Forms.TabControl();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.treeViewUserList = new System.Windows.Forms.TreeView();
            this.imageListGroupUser = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxGroupType = new System.Windows.Forms.GroupBox();
            this.radioButtonDelete = new System.Windows.Forms.RadioButton();
            this.radioButtonManage = new System.Windows.Forms.RadioButton();
            this.radioButtonAttend = new System.Windows.Forms.RadioButton();
            this.cbxConfUserList = new spLoginControlLib.LoginPannel();
            this.textBoxServerCurrentTime = new System.Windows.Forms.TextBox();
            this.labelServerCurrentTime = new System.Windows.Forms.Label();
            this.labelEndTime = new System.Windows.Forms.Label();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.groupBoxMessageType = new System.Windows.Forms.GroupBox();
            this.radioButtonSingleChat = new System.Windows.Forms.RadioButton();
            this.radioButtonConference = new System.Windows.Forms.RadioButton();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.groupBoxMsgDirection = new System.Windows.Forms.GroupBox();
            this.radioButtonUser1MutualUser2 = new System.Windows.Forms.RadioButton();
            this.radioButtonUser2ToUser1 = new System.Windows.Forms.RadioButton();
            this.radioButtonUser1ToUser2 = new System.Windows.Forms.RadioButton();
            this.labelUpDown2 = new System.Windows.Forms.Label();
            this.labelUpDown1 = new System.Windows.Forms.Label();
            this.cbxConfList = new spLoginControlLib.LoginPannel();
            this.buttonAdvancedQuery = new System.Windows.Forms.Button();
            this.checkBoxDatePeriodEnable = new System.Windows.Forms.CheckBox();
            this.textBoxUser2Account = new System.Windows.Forms.TextBox();
            this.textBoxUser1Account = new System.Windows.Forms.TextBox();
            this.labelUser2ID = new System.Windows.Forms.Label();
            this.labelConfID = new System.Windows.Forms.Label();
            this.labelUser1ID = new System.Windows.Forms.Label();
            this.dateTimePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.tabPageConference = new System.Windows.Forms.TabPage();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelReceived = new System.Windows.Forms.Panel();
            this.panelRightBottom = new System.Windows.Forms.Panel();
            this.label_CurrentPage = new System.Windows.Forms.Label();
            this.label_TotalPage = new System.Windows.Forms.Label();
            this.button_Frist = new System.Windows.Forms.Button();
            this.button_Prev = new System.Windows.Forms.Button();
            this.button_Next = new System.Windows.Forms.Button();
            this.button_Last = new System.Windows.Forms.Button();
            this.panelTop.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.tabControlQueryConditions.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.groupBoxGroupType.SuspendLayout();
            this.groupBoxMessageType.SuspendLayout();
            this.groupBoxMsgDirection.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelRightBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panelTop.Controls.Add(this.labelAdvanced);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(934, 42);
            this.panelTop.TabIndex = 0;
            // 
            // labelAdvanced
            // 
            this.labelAdvanced.Location = new System.Drawing.Point(12, 8);
            this.labelAdvanced.Name = "labelAdvanced";
            this.labelAdvanced.Size = new System.Drawing.Size(60, 25);
            this.labelAdvanced.TabIndex = 0;
            this.labelAdvanced.Text = "高级";
            this.labelAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdvanced.Click += new System.EventHandler(this.labelAdvanced_Click);
            this.labelAdvanced.MouseEnter += new System.EventHandler(this.labelAdvanced_MouseEnter);
            this.labelAdvanced.MouseLeave += new System.EventHandler(this.labelAdvanced_MouseLeave);
            // 
            // panelLeft
            // 
            this.panelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelLeft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelLeft.Controls.Add(this.tabControlQueryConditions);
            this.panelLeft.Location = new System.Drawing.Point(0, 42);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(348, 640);
            this.panelLeft.TabIndex = 1;
            // 
            // tabControlQueryConditions
            // 
            this.tabControlQueryConditions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlQueryConditions.Controls.Add(this.tabPageAdvanced);
            this.tabControlQueryConditions.Controls.Add(this.tabPageConference);
            this.tabControlQueryConditions.Location = new System.Drawing.Point(0, 0);
            this.tabControlQueryConditions.Name = "tabControlQueryConditions";
            this.tabControlQueryConditions.SelectedIndex = 0;
            this.tabControlQueryConditions.Size = new System.Drawing.Size(348, 637);
            this.tabControlQueryConditions.TabIndex = 0;
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageAdvanced.Controls.Add(this.treeViewUserList);
            this.tabPageAdvanced.Controls.Add(this.groupBoxGroupType);
            this.tabPageAdvanced.Controls.Add(this.cbxConfUserList);
            this.tabPageAdvanced.Controls.Add(this.textBoxServerCurrentTime);
            this.tabPageAdvanced.Controls.Add(this.labelServerCurrentTime);
            this.tabPageAdvanced.Controls.Add(this.labelEndTime);
            this.tabPageAdvanced.Controls.Add(this.labelStartTime);
            this.tabPageAdvanced.Controls.Add(this.groupBoxMessageType);
            this.tabPageAdvanced.Controls.Add(this.groupBoxMsgDirection);
            this.tabPageAdvanced.Controls.Add(this.labelUpDown2);
            this.tabPageAdvanced.Controls.Add(this.labelUpDown1);
            this.tabPageAdvanced.Controls.Add(this.cbxConfList);
            this.tabPageAdvanced.Controls.Add(this.buttonAdvancedQuery);
            this.tabPageAdvanced.Controls.Add(this.checkBoxDatePeriodEnable);
            this.tabPageAdvanced.Controls.Add(this.textBoxUser2Account);
            this.tabPageAdvanced.Controls.Add(this.textBoxUser1Account);
            this.tabPageAdvanced.Controls.Add(this.labelUser2ID);
            this.tabPageAdvanced.Controls.Add(this.labelConfID);
            this.tabPageAdvanced.Controls.Add(this.labelUser1ID);
            this.tabPageAdvanced.Controls.Add(this.dateTimePickerBegin);
            this.tabPageAdvanced.Controls.Add(this.dateTimePickerEnd);
            this.tabPageAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdvanced.Size = new System.Drawing.Size(340, 611);
            this.tabPageAdvanced.TabIndex = 1;
            this.tabPageAdvanced.Text = "高级";
            // 
            // treeViewUserList
            // 
            this.treeViewUserList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewUserList.CheckBoxes = true;
            this.treeViewUserList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewUserList.ImageIndex = 0;
            this.treeViewUserList.ImageList = this.imageListGroupUser;
            this.treeViewUserList.ItemHeight = 20;
            this.treeViewUserList.Location = new System.Drawing.Point(95, 259);
            this.treeViewUserList.Name = "treeViewUserList";
            this.treeViewUserList.SelectedImageIndex = 0;
            this.treeViewUserList.Size = new System.Drawing.Size(243, 227);
            this.treeViewUserList.TabIndex = 9;
            this.treeViewUserList.Visible = false;
            this.treeViewUserList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewUserList_DrawNode);
            this.treeViewUserList.Leave += new System.EventHandler(this.treeViewUserList_Leave);
            this.treeViewUserList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewUserList_MouseClick);
            // 
            // imageListGroupUser
            // 
            this.imageListGroupUser.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGroupUser.ImageStream")));
            this.imageListGroupUser.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGroupUser.Images.SetKeyName(0, "GroupEnable_24.png");
            this.imageListGroupUser.Images.SetKeyName(1, "user_online.png");
            this.imageListGroupUser.Images.SetKeyName(2, "user_offline.png");
            this.imageListGroupUser.Images.SetKeyName(3, "ServerOnLine.png");
            this.imageListGroupUser.Images.SetKeyName(4, "ServerOffLine.png");
            // 
            // groupBoxGroupType
            // 
            this.groupBoxGroupType.Controls.Add(this.radioButtonDelete);
            this.groupBoxGroupType.Controls.Add(this.radioButtonManage);
            this.groupBoxGroupType.Controls.Add(this.radioButtonAttend);
            this.groupBoxGroupType.Location = new System.Drawing.Point(8, 154);
            this.groupBoxGroupType.Name = "groupBoxGroupType";
            this.groupBoxGroupType.Size = new System.Drawing.Size(326, 47);
            this.groupBoxGroupType.TabIndex = 33;
            this.groupBoxGroupType.TabStop = false;
            this.groupBoxGroupType.Text = "群组类型";
            // 
            // radioButtonDelete
            // 
            this.radioButtonDelete.AutoSize = true;
            this.radioButtonDelete.Location = new System.Drawing.Point(225, 20);
            this.radioButtonDelete.Name = "radioButtonDelete";
            this.radioButtonDelete.Size = new System.Drawing.Size(59, 16);
            this.radioButtonDelete.TabIndex = 0;
            this.radioButtonDelete.TabStop = true;
            this.radioButtonDelete.Text = "已删除";
            this.radioButtonDelete.UseVisualStyleBackColor = true;
            this.radioButtonDelete.CheckedChanged += new System.EventHandler(this.radioButtonGroupType_CheckedChanged);
            // 
            // radioButtonManage
            // 
            this.radioButtonManage.AutoSize = true;
            this.radioButtonManage.Location = new System.Drawing.Point(116, 20);
            this.radioButtonManage.Name = "radioButtonManage";
            this.radioButtonManage.Size = new System.Drawing.Size(59, 16);
            this.radioButtonManage.TabIndex = 0;
            this.radioButtonManage.TabStop = true;
            this.radioButtonManage.Text = "可管理";
            this.radioButtonManage.UseVisualStyleBackColor = true;
            this.radioButtonManage.CheckedChanged += new System.EventHandler(this.radioButtonGroupType_CheckedChanged);
            // 
            // radioButtonAttend
            // 
            this.radioButtonAttend.AutoSize = true;
            this.radioButtonAttend.Location = new System.Drawing.Point(7, 20);
            this.radioButtonAttend.Name = "radioButtonAttend";
            this.radioButtonAttend.Size = new System.Drawing.Size(59, 16);
            this.radioButtonAttend.TabIndex = 0;
            this.radioButtonAttend.TabStop = true;
            this.radioButtonAttend.Text = "已参加";
            this.radioButtonAttend.UseVisualStyleBackColor = true;
            this.radioButtonAttend.CheckedChanged += new System.EventHandler(this.radioButtonGroupType_CheckedChanged);
            // 
            // cbxConfUserList
            // 
            this.cbxConfUserList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxConfUserList.Location = new System.Drawing.Point(95, 515);
            this.cbxConfUserList.Name = "cbxConfUserList";
            this.cbxConfUserList.SelectedIndex = -1;
            this.cbxConfUserList.SelectedItem = null;
            this.cbxConfUserList.SelectedNode = null;
            this.cbxConfUserList.Size = new System.Drawing.Size(180, 25);
            this.cbxConfUserList.TabIndex = 32;
            // 
            // textBoxServerCurrentTime
            // 
            this.textBoxServerCurrentTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxServerCurrentTime.Enabled = false;
            this.textBoxServerCurrentTime.Location = new System.Drawing.Point(126, 6);
            this.textBoxServerCurrentTime.Name = "textBoxServerCurrentTime";
            this.textBoxServerCurrentTime.Size = new System.Drawing.Size(208, 21);
            this.textBoxServerCurrentTime.TabIndex = 31;
            // 
            // labelServerCurrentTime
            // 
            this.labelServerCurrentTime.AutoSize = true;
            this.labelServerCurrentTime.Location = new System.Drawing.Point(5, 10);
            this.labelServerCurrentTime.Name = "labelServerCurrentTime";
            this.labelServerCurrentTime.Size = new System.Drawing.Size(95, 12);
            this.labelServerCurrentTime.TabIndex = 30;
            this.labelServerCurrentTime.Text = "服务器当前时间:";
            // 
            // labelEndTime
            // 
            this.labelEndTime.AutoSize = true;
            this.labelEndTime.Location = new System.Drawing.Point(6, 133);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new System.Drawing.Size(59, 12);
            this.labelEndTime.TabIndex = 29;
            this.labelEndTime.Text = "结束时间:";
            // 
            // labelStartTime
            // 
            this.labelStartTime.AutoSize = true;
            this.labelStartTime.Location = new System.Drawing.Point(6, 107);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new System.Drawing.Size(59, 12);
            this.labelStartTime.TabIndex = 29;
            this.labelStartTime.Text = "开始时间:";
            // 
            // groupBoxMessageType
            // 
            this.groupBoxMessageType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMessageType.Controls.Add(this.radioButtonSingleChat);
            this.groupBoxMessageType.Controls.Add(this.radioButtonConference);
            this.groupBoxMessageType.Controls.Add(this.radioButtonAll);
            this.groupBoxMessageType.Location = new System.Drawing.Point(8, 42);
            this.groupBoxMessageType.Name = "groupBoxMessageType";
            this.groupBoxMessageType.Size = new System.Drawing.Size(327, 40);
            this.groupBoxMessageType.TabIndex = 27;
            this.groupBoxMessageType.TabStop = false;
            this.groupBoxMessageType.Text = "消息类型";
            // 
            // radioButtonSingleChat
            // 
            this.radioButtonSingleChat.AutoSize = true;
            this.radioButtonSingleChat.Location = new System.Drawing.Point(155, 16);
            this.radioButtonSingleChat.Name = "radioButtonSingleChat";
            this.radioButtonSingleChat.Size = new System.Drawing.Size(47, 16);
            this.radioButtonSingleChat.TabIndex = 0;
            this.radioButtonSingleChat.TabStop = true;
            this.radioButtonSingleChat.Text = "单聊";
            this.radioButtonSingleChat.UseVisualStyleBackColor = true;
            // 
            // radioButtonConference
            // 
            this.radioButtonConference.AutoSize = true;
            this.radioButtonConference.Location = new System.Drawing.Point(10, 16);
            this.radioButtonConference.Name = "radioButtonConference";
            this.radioButtonConference.Size = new System.Drawing.Size(47, 16);
            this.radioButtonConference.TabIndex = 0;
            this.radioButtonConference.Text = "群聊";
            this.radioButtonConference.UseVisualStyleBackColor = true;
            this.radioButtonConference.CheckedChanged += new System.EventHandler(this.radioButtonConference_CheckedChanged);
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.Location = new System.Drawing.Point(6, 16);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(0, 0);
            this.radioButtonAll.TabIndex = 0;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "全部";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            this.radioButtonAll.Visible = false;
            // 
            // groupBoxMsgDirection
            // 
            this.groupBoxMsgDirection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMsgDirection.Controls.Add(this.radioButtonUser1MutualUser2);
            this.groupBoxMsgDirection.Controls.Add(this.radioButtonUser2ToUser1);
            this.groupBoxMsgDirection.Controls.Add(this.radioButtonUser1ToUser2);
            this.groupBoxMsgDirection.Location = new System.Drawing.Point(4, 187);
            this.groupBoxMsgDirection.Name = "groupBoxMsgDirection";
            this.groupBoxMsgDirection.Size = new System.Drawing.Size(0, 0);
            this.groupBoxMsgDirection.TabIndex = 28;
            this.groupBoxMsgDirection.TabStop = false;
            this.groupBoxMsgDirection.Text = "消息方向";
            this.groupBoxMsgDirection.Visible = false;
            // 
            // radioButtonUser1MutualUser2
            // 
            this.radioButtonUser1MutualUser2.AutoSize = true;
            this.radioButtonUser1MutualUser2.Location = new System.Drawing.Point(215, 20);
            this.radioButtonUser1MutualUser2.Name = "radioButtonUser1MutualUser2";
            this.radioButtonUser1MutualUser2.Size = new System.Drawing.Size(101, 16);
            this.radioButtonUser1MutualUser2.TabIndex = 0;
            this.radioButtonUser1MutualUser2.Text = "用户1<->用户2";
            this.radioButtonUser1MutualUser2.UseVisualStyleBackColor = true;
            // 
            // radioButtonUser2ToUser1
            // 
            this.radioButtonUser2ToUser1.AutoSize = true;
            this.radioButtonUser2ToUser1.Location = new System.Drawing.Point(108, 20);
            this.radioButtonUser2ToUser1.Name = "radioButtonUser2ToUser1";
            this.radioButtonUser2ToUser1.Size = new System.Drawing.Size(95, 16);
            this.radioButtonUser2ToUser1.TabIndex = 0;
            this.radioButtonUser2ToUser1.TabStop = true;
            this.radioButtonUser2ToUser1.Text = "用户2->用户1";
            this.radioButtonUser2ToUser1.UseVisualStyleBackColor = true;
            // 
            // radioButtonUser1ToUser2
            // 
            this.radioButtonUser1ToUser2.AutoSize = true;
            this.radioButtonUser1ToUser2.Location = new System.Drawing.Point(4, 20);
            this.radioButtonUser1ToUser2.Name = "radioButtonUser1ToUser2";
            this.radioButtonUser1ToUser2.Size = new System.Drawing.Size(95, 16);
            this.radioButtonUser1ToUser2.TabIndex = 0;
            this.radioButtonUser1ToUser2.TabStop = true;
            this.radioButtonUser1ToUser2.Text = "用户1->用户2";
            this.radioButtonUser1ToUser2.UseVisualStyleBackColor = true;
            // 
            // labelUpDown2
            // 
            this.labelUpDown2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUpDown2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelUpDown2.Image = EvneTra.Properties.Resources.login_inputbtn_normal;
            this.labelUpDown2.Location = new System.Drawing.Point(316, 268);
            this.labelUpDown2.Name = "labelUpDown2";
            this.labelUpDown2.Size = new System.Drawing.Size(21, 21);
            this.labelUpDown2.TabIndex = 26;
            this.labelUpDown2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelUpDown_MouseDown);
            this.labelUpDown2.MouseEnter += new System.EventHandler(this.labelUpDown_MouseEnter);
            this.labelUpDown2.MouseLeave += new System.EventHandler(this.labelUpDown_MouseLeave);
            // 
            // labelUpDown1
            // 
            this.labelUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUpDown1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelUpDown1.Image = EvneTra.Properties.Resources.login_inputbtn_normal;
            this.labelUpDown1.Location = new System.Drawing.Point(317, 238);
            this.labelUpDown1.Name = "labelUpDown1";
            this.labelUpDown1.Size = new System.Drawing.Size(21, 21);
            this.labelUpDown1.TabIndex = 26;
            this.labelUpDown1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelUpDown_MouseDown);
            this.labelUpDown1.MouseEnter += new System.EventHandler(this.labelUpDown_MouseEnter);
            this.labelUpDown1.MouseLeave += new System.EventHandler(this.labelUpDown_MouseLeave);
            // 
            // cbxConfList
            // 
            this.cbxConfList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxConfList.Location = new System.Drawing.Point(95, 207);
            this.cbxConfList.Name = "cbxConfList";
            this.cbxConfList.SelectedIndex = -1;
            this.cbxConfList.SelectedItem = null;
            this.cbxConfList.SelectedNode = null;
            this.cbxConfList.Size = new System.Drawing.Size(180, 25);
            this.cbxConfList.TabIndex = 10;
            // 
            // buttonAdvancedQuery
            // 
            this.buttonAdvancedQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdvancedQuery.Location = new System.Drawing.Point(51, 556);
            this.buttonAdvancedQuery.Name = "buttonAdvancedQuery";
            this.buttonAdvancedQuery.Size = new System.Drawing.Size(242, 30);
            this.buttonAdvancedQuery.TabIndex = 8;
            this.buttonAdvancedQuery.Text = "查询";
            this.buttonAdvancedQuery.UseVisualStyleBackColor = true;
            this.buttonAdvancedQuery.Click += new System.EventHandler(this.buttonAdvancedQuery_Click);
            // 
            // checkBoxDatePeriodEnable
            // 
            this.checkBoxDatePeriodEnable.Location = new System.Drawing.Point(14, 41);
            this.checkBoxDatePeriodEnable.Name = "checkBoxDatePeriodEnable";
            this.checkBoxDatePeriodEnable.Size = new System.Drawing.Size(0, 0);
            this.checkBoxDatePeriodEnable.TabIndex = 7;
            this.checkBoxDatePeriodEnable.UseVisualStyleBackColor = true;
            this.checkBoxDatePeriodEnable.Visible = false;
            this.checkBoxDatePeriodEnable.CheckedChanged += new System.EventHandler(this.checkBoxDatePeriodEnable_CheckedChanged);
            // 
            // textBoxUser2Account
            // 
            this.textBoxUser2Account.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUser2Account.Location = new System.Drawing.Point(95, 268);
            this.textBoxUser2Account.Name = "textBoxUser2Account";
            this.textBoxUser2Account.Size = new System.Drawing.Size(222, 21);
            this.textBoxUser2Account.TabIndex = 6;
            this.textBoxUser2Account.Click += new System.EventHandler(this.textBoxReceiveUserAccount_Click);
            // 
            // textBoxUser1Account
            // 
            this.textBoxUser1Account.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUser1Account.Location = new System.Drawing.Point(95, 238);
            this.textBoxUser1Account.Name = "textBoxUser1Account";
            this.textBoxUser1Account.Size = new System.Drawing.Size(222, 21);
            this.textBoxUser1Account.TabIndex = 6;
            this.textBoxUser1Account.Click += new System.EventHandler(this.textBoxSendUserAccount_Click);
            // 
            // labelUser2ID
            // 
            this.labelUser2ID.AutoSize = true;
            this.labelUser2ID.Location = new System.Drawing.Point(5, 272);
            this.labelUser2ID.Name = "labelUser2ID";
            this.labelUser2ID.Size = new System.Drawing.Size(47, 12);
            this.labelUser2ID.TabIndex = 5;
            this.labelUser2ID.Text = "用户2：";
            // 
            // labelConfID
            // 
            this.labelConfID.AutoSize = true;
            this.labelConfID.Location = new System.Drawing.Point(5, 211);
            this.labelConfID.Name = "labelConfID";
            this.labelConfID.Size = new System.Drawing.Size(41, 12);
            this.labelConfID.TabIndex = 5;
            this.labelConfID.Text = "群聊：";
            // 
            // labelUser1ID
            // 
            this.labelUser1ID.AutoSize = true;
            this.labelUser1ID.Location = new System.Drawing.Point(5, 240);
            this.labelUser1ID.Name = "labelUser1ID";
            this.labelUser1ID.Size = new System.Drawing.Size(47, 12);
            this.labelUser1ID.TabIndex = 5;
            this.labelUser1ID.Text = "用户1：";
            // 
            // dateTimePickerBegin
            // 
            this.dateTimePickerBegin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerBegin.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBegin.Location = new System.Drawing.Point(92, 102);
            this.dateTimePickerBegin.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.Size = new System.Drawing.Size(180, 21);
            this.dateTimePickerBegin.TabIndex = 3;
            this.dateTimePickerBegin.CloseUp += new System.EventHandler(this.dateTimePickerBegin_CloseUp);
            this.dateTimePickerBegin.ValueChanged += new System.EventHandler(this.dateTimePickerBegin_ValueChanged);
            this.dateTimePickerBegin.DropDown += new System.EventHandler(this.dateTimePickerBegin_DropDown);
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEnd.Location = new System.Drawing.Point(92, 127);
            this.dateTimePickerEnd.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(180, 21);
            this.dateTimePickerEnd.TabIndex = 4;
            this.dateTimePickerEnd.CloseUp += new System.EventHandler(this.dateTimePickerEnd_CloseUp);
            this.dateTimePickerEnd.ValueChanged += new System.EventHandler(this.dateTimePickerEnd_ValueChanged);
            this.dateTimePickerEnd.DropDown += new System.EventHandler(this.dateTimePickerEnd_DropDown);
            // 
            // tabPageConference
            // 
            this.tabPageConference.Location = new System.Drawing.Point(4, 22);
            this.tabPageConference.Name = "tabPageConference";
            this.tabPageConference.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageConference.Size = new System.Drawing.Size(340, 611);
            this.tabPageConference.TabIndex = 0;
            this.tabPageConference.Text = "群聊";
            this.tabPageConference.UseVisualStyleBackColor = true;
            // 
            // panelRight
            // 
            this.panelRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRight.BackColor = System.Drawing.Color.White;
            this.panelRight.Controls.Add(this.panelReceived);
            this.panelRight.Controls.Add(this.panelRightBottom);
            this.panelRight.Location = new System.Drawing.Point(354, 42);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(580, 643);
            this.panelRight.TabIndex = 2;
            // 
            // panelReceived
            // 
            this.panelReceived.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelReceived.Location = new System.Drawing.Point(0, 0);
            this.panelReceived.Name = "panelReceived";
            this.panelReceived.Size = new System.Drawing.Size(580, 608);
            this.panelReceived.TabIndex = 1;
            // 
            // panelRightBottom
            // 
            this.panelRightBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRightBottom.Controls.Add(this.label_CurrentPage);
            this.panelRightBottom.Controls.Add(this.label_TotalPage);
            this.panelRightBottom.Controls.Add(this.button_Frist);
            this.panelRightBottom.Controls.Add(this.button_Prev);
            this.panelRightBottom.Controls.Add(this.button_Next);
            this.panelRightBottom.Controls.Add(this.button_Last);
            this.panelRightBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelRightBottom.Location = new System.Drawing.Point(0, 608);
            this.panelRightBottom.Name = "panelRightBottom";
            this.panelRightBottom.Size = new System.Drawing.Size(580, 35);
            this.panelRightBottom.TabIndex = 0;
            // 
            // label_CurrentPage
            // 
            this.label_CurrentPage.AutoSize = true;
            this.label_CurrentPage.Location = new System.Drawing.Point(183, 10);
            this.label_CurrentPage.Name = "label_CurrentPage";
            this.label_CurrentPage.Size = new System.Drawing.Size(53, 12);
            this.label_CurrentPage.TabIndex = 7;
            this.label_CurrentPage.Text = "当前页:1";
            // 
            // label_TotalPage
            // 
            this.label_TotalPage.AutoSize = true;
            this.label_TotalPage.Location = new System.Drawing.Point(14, 10);
            this.label_TotalPage.Name = "label_TotalPage";
            this.label_TotalPage.Size = new System.Drawing.Size(53, 12);
            this.label_TotalPage.TabIndex = 8;
            this.label_TotalPage.Text = "总页数:1";
            // 
            // button_Frist
            // 
            this.button_Frist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Frist.Location = new System.Drawing.Point(373, 5);
            this.button_Frist.Name = "button_Frist";
            this.button_Frist.Size = new System.Drawing.Size(35, 23);
            this.button_Frist.TabIndex = 3;
            this.button_Frist.Text = "<<";
            this.button_Frist.UseVisualStyleBackColor = true;
            this.button_Frist.Click += new System.EventHandler(this.button_Frist_Click);
            // 
            // button_Prev
            // 
            this.button_Prev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Prev.Location = new System.Drawing.Point(423, 5);
            this.button_Prev.Name = "button_Prev";
            this.button_Prev.Size = new System.Drawing.Size(35, 23);
            this.button_Prev.TabIndex = 4;
            this.button_Prev.Text = "|<";
            this.button_Prev.UseVisualStyleBackColor = true;
            this.button_Prev.Click += new System.EventHandler(this.button_Prev_Click);
            // 
            // button_Next
            // 
            this.button_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Next.Location = new System.Drawing.Point(475, 5);
            this.button_Next.Name = "button_Next";
            this.button_Next.Size = new System.Drawing.Size(35, 23);
            this.button_Next.TabIndex = 5;
            this.button_Next.Text = ">|";
            this.button_Next.UseVisualStyleBackColor = true;
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            // 
            // button_Last
            // 
            this.button_Last.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Last.Location = new System.Drawing.Point(522, 5);
            this.button_Last.Name = "button_Last";
            this.button_Last.Size = new System.Drawing.Size(35, 23);
            this.button_Last.TabIndex = 6;
            this.button_Last.Text = ">>";
            this.button_Last.UseVisualStyleBackColor = true;
            this.button_Last.Click += new System.EventHandler(this.button_Last_Click);
            // 
            // FormMessageManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(934, 685);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelTop);
            this.MinimumSize = new System.Drawing.Size(850, 570);
            this.Name = "FormMessageManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消息管理器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMessageManager_FormClosing);
            this.Load += new System.EventHandler(this.FormMessageManager_Load);
            this.panelTop.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.tabControlQueryConditions.ResumeLayout(false);
            this.tabPageAdvanced.ResumeLayout(false);
            this.tabPageAdvanced.PerformLayout();
            this.groupBoxGroupType.ResumeLayout(false);
            this.groupBoxGroupType.PerformLayout();
            this.groupBoxMessageType.ResumeLayout(false);
            this.groupBoxMessageType.PerformLayout();
            this.groupBoxMsgDirection.ResumeLayout(false);
            this.groupBoxMsgDirection.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.panelRightBottom.ResumeLayout(false);
            this.panelRightBottom.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
