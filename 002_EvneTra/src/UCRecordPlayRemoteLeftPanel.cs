/*
 * Builds and drives the left side of the remote record playback view. Two tabs each hold a tree of
 * session, unit and channel nodes: tab 0 is the platform tree (mTreePuListPlay) and tab 1 the
 * device tree (mTreePuListPlayDev). Selecting a node stores its ControlTag in mFilterTag or
 * mFilterTagDev. The query button, the context menu or a double-click then validates that tag and
 * the picker time range, calls BVSDKAdapter.ManagedLayer_SearchRecord and hands the result display
 * to RightPanel. The trees are built on a background task and swapped in on the UI thread through
 * BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using static SelraRix.CuSession;
using SelraRix;
using System.Threading.Tasks;
using System.Linq;

namespace EvneTra
{
    public partial class UCRecordPlayRemoteLeftPanel : UserControl
    {
        /// <summary>
        /// Used with no null check by searches and onServerDisconnect, so it must be assigned
        /// before the user can query or the server can disconnect.
        /// </summary>
        public UCRecordPlayRemote RightPanel
        {
            get;
            set;
        }

        public UCRecordPlayRemoteLeftPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared click handler for the query button; the same button serves both tabs, and the
        /// selected tab decides which stored tag and which search path are used.
        /// </summary>
        private void mOnButtonClick(object sender, EventArgs e)
        {
            if(sender == mBtnFilter)
            {
                // Index 0 is the platform tab and index 1 the device tab, matching the order the
                // tab pages are added to mTabRemotePlay.
                if (mTabRemotePlay.SelectedIndex == 0)
                    mSearchRecord(mFilterTag);
                else if (mTabRemotePlay.SelectedIndex == 1)
                    mSearchRecordDev(mFilterTagDev);
            }
        }

        /// <summary>
        /// Tells which reference a ControlTag carries; every tree node built by UpdatePuList and
        /// UpdatePuListDev gets one of these three kinds.
        /// </summary>
        public enum TagDataType
        {
            SESSION,
            PU,
            CHANEL
        }
        
        /// <summary>
        /// Attached to TreeNode.Tag. Only the reference that matches Type is set: TagSession for
        /// SESSION, TagPu for PU, TagChanel for CHANEL; the others stay null.
        /// </summary>
        class ControlTag
        {
            public TagDataType Type { get; set; }
            public Pu TagPu { get; set; }
            public Session TagSession { get; set; }
            public Channel TagChanel { get; set; }
            public ControlTag(TagDataType type)
            {
                this.Type = type;
            }
        }
        
        /// <summary>
        /// Runs a platform record search for the selected node. Bad input (no selection, a unit
        /// instead of a channel, start not before end) ends in a RightPanel warning. A missing
        /// default session ends silently. Success passes the device id and channel to
        /// RightPanel.QueryRecord.
        /// </summary>
        private void mSearchRecord(ControlTag tag)
        {
            if(tag == null)
            {
                RightPanel.ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择设备通道"));
                return;
            }

            // Without a default session there is no session handle to pass to the search, so the
            // method returns without a warning.
            var param = GlobalParam.GetInstance();
            if (param.garnemexSession.DefaultSession == null)
                return;

            string deviceId = null;
            int nChannel = -1;
            long tBeginDate = 0;
            long tEndDate = 0;

            // A unit node is rejected because searches work per channel; the id is read but never
            // used, since the method returns right after the warning.
            if(tag.Type == TagDataType.PU && tag.TagPu != null)
            {
                deviceId = tag.TagPu.id;
                RightPanel.ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "仅支持通道查询"));
                return;
            }
            else if(tag.Type == TagDataType.CHANEL && tag.TagChanel != null)
            {
                // A channel's device id comes from its parent unit, and its channel number is
                // videoInIndex cast to int. Any other tag kind leaves deviceId null, so nothing is
                // sent.
                deviceId = tag.TagChanel.parent.id;
                nChannel = (int)tag.TagChanel.videoInIndex;
            }

            var endTime = mDateFilterEnd.Value;
            var startTime = mDateFilterStart.Value;
            // Equal times are rejected as well as reversed ones, so a range of zero length never
            // reaches the search.
            if (startTime >= endTime)
            {
                RightPanel.ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "开始时间, 结束时间错误"));
                return;
            }

            // The picker values are converted through DateHelper.ConvertDateTimeInt and widened to
            // long, the type the search call expects.
            tBeginDate = (long)DateHelper.ConvertDateTimeInt(startTime);
            tEndDate = (long)DateHelper.ConvertDateTimeInt(endTime);

            if(deviceId != null)
            {
                // RightPanel gets the final say before the search starts; when CheckQueryRecord
                // returns false the query is dropped with no message here.
                if (!RightPanel.CheckQueryRecord())
                    return;

                // Platform search: the first id argument is the fixed UTF-8 bytes of "NRU_". The
                // device path passes the device id in that slot instead. Any nonzero return is
                // shown to the user as an error code and skips QueryRecord.
                int nRet = BVSDKAdapter.ManagedLayer_SearchRecord(param.garnemexSdkHandle, param.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes("NRU_"), Encoding.UTF8.GetBytes(deviceId), nChannel, tBeginDate, tEndDate);
                if (nRet != 0)
                {
                    RightPanel.ShowWarn(string.Format("{0} {1}", MultiLanguage.ConvertString2("SHOW_BOX_MSG", "检索失败! 错误码:"), nRet));
                    return;
                }
                RightPanel.QueryRecord(deviceId, nChannel);
            }
        }

        /// <summary>
        /// Device-tab copy of mSearchRecord, with the same checks, order and warnings; it differs
        /// only in the first id argument it passes to the search.
        /// </summary>
        private void mSearchRecordDev(ControlTag tag)
        {
            if (tag == null)
            {
                RightPanel.ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择设备通道"));
                return;
            }

            var param = GlobalParam.GetInstance();
            if (param.garnemexSession.DefaultSession == null)
                return;

            string deviceId = null;
            int nChannel = -1;
            long tBeginDate = 0;
            long tEndDate = 0;

            if (tag.Type == TagDataType.PU && tag.TagPu != null)
            {
                deviceId = tag.TagPu.id;
                RightPanel.ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "仅支持通道查询"));
                return;
            }
            else if (tag.Type == TagDataType.CHANEL && tag.TagChanel != null)
            {
                deviceId = tag.TagChanel.parent.id;
                nChannel = (int)tag.TagChanel.videoInIndex;
            }

            var endTime = mDateFilterEnd.Value;
            var startTime = mDateFilterStart.Value;
            if (startTime >= endTime)
            {
                RightPanel.ShowWarn(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "开始时间, 结束时间错误"));
                return;
            }

            tBeginDate = (long)DateHelper.ConvertDateTimeInt(startTime);
            tEndDate = (long)DateHelper.ConvertDateTimeInt(endTime);

            if (deviceId != null)
            {
                if (!RightPanel.CheckQueryRecord())
                    return;

                // Here the device id is passed in both id slots, where the platform search passes
                // "NRU_" in the first one.
                int nRet = BVSDKAdapter.ManagedLayer_SearchRecord(param.garnemexSdkHandle, param.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(deviceId), Encoding.UTF8.GetBytes(deviceId), nChannel, tBeginDate, tEndDate);
                if (nRet != 0)
                {
                    RightPanel.ShowWarn(string.Format("{0} {1}", MultiLanguage.ConvertString2("SHOW_BOX_MSG", "检索失败! 错误码:"), nRet));
                    return;
                }
                RightPanel.QueryRecord(deviceId, nChannel);
            }
        }

        /// <summary>
        /// Before the language pass runs, the calendar is set to cover all of today.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            var curTime = DateTime.Now;
            // Subtracting TimeOfDay gives midnight of the current day; for example, at 14:30 the
            // start becomes 00:00:00 of that day.
            mMonthCalendarFilter.SelectionStart = curTime.Subtract(curTime.TimeOfDay);
            // 24 * 60 * 60 - 1 = 86399 seconds after midnight, so the selection ends at 23:59:59
            // of the same day.
            mMonthCalendarFilter.SelectionEnd = mMonthCalendarFilter.SelectionStart.AddSeconds(24 * 60 * 60 - 1);

            ChangeLanguage();
        }

        /// <summary>
        /// Applies the current language's strings and font to this control and its children; it
        /// runs on each load.
        /// </summary>
        private void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont((Control)this);
        }

        /// <summary>
        /// Copies the calendar's selected range into the two pickers, and mSearchRecord and
        /// mSearchRecordDev read their times from those pickers.
        /// </summary>
        private void mMonthCalendarFilter_DateChanged(object sender, DateRangeEventArgs e)
        {
            mDateFilterStart.Value = e.Start;
            mDateFilterEnd.Value = e.End;
        }

        /// <summary>
        /// The thin label between the trees and the filter area works as a toggle; each click hides
        /// or shows the calendar and time pickers in Panel2.
        /// </summary>
        private void mLabColl_Click(object sender, EventArgs e)
        {
            mSplitRecordFilter.Panel2Collapsed = !mSplitRecordFilter.Panel2Collapsed;
        }

        /// <summary>
        /// Records a platform-tree selection. A null tag leaves the previous selection unchanged. A
        /// unit or channel tag with its reference set becomes mFilterTag and is shown in
        /// mTxtFilterPu. Anything else, such as the session node, clears both.
        /// </summary>
        private void mOnSelectTreeNode(ControlTag tag)
        {
            if (tag == null)
                return;

            if (tag.Type == TagDataType.PU && tag.TagPu != null)
            {
                mTxtFilterPu.Text = tag.TagPu.Name;
                mFilterTag = tag;
            }
            else if (tag.Type == TagDataType.CHANEL && tag.TagChanel != null)
            {
                // Channels are shown as "unit name:channel name" so channels with the same name on
                // different units can be told apart.
                mTxtFilterPu.Text = string.Format("{0}:{1}", tag.TagChanel.parent.Name, tag.TagChanel.channelName);
                mFilterTag = tag;
            }
            else
            {
                mTxtFilterPu.Text = string.Empty;
                mFilterTag = null;
            }
        }
        /// <summary>
        /// Device-tree copy of mOnSelectTreeNode. It writes mFilterTagDev but shares the
        /// mTxtFilterPu box, so that box shows the last node picked in either tree while each tab
        /// keeps its own tag.
        /// </summary>
        private void mOnSelectTreeNodeDev(ControlTag tag)
        {
            if (tag == null)
                return;

            if (tag.Type == TagDataType.PU && tag.TagPu != null)
            {
                mTxtFilterPu.Text = tag.TagPu.Name;
                mFilterTagDev = tag;
            }
            else if (tag.Type == TagDataType.CHANEL && tag.TagChanel != null)
            {
                mTxtFilterPu.Text = string.Format("{0}:{1}", tag.TagChanel.parent.Name, tag.TagChanel.channelName);
                mFilterTagDev = tag;
            }
            else
            {
                mTxtFilterPu.Text = string.Empty;
                mFilterTagDev = null;
            }
        }

        /// <summary>
        /// Single selection only records the tag; the search starts from the button, the menu or a
        /// double-click.
        /// </summary>
        private void mTreePuListPlay_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var tag = e.Node.Tag as ControlTag;
            mOnSelectTreeNode(tag);
        }

        private void mTreePuListPlayDev_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var tag = e.Node.Tag as ControlTag;
            mOnSelectTreeNodeDev(tag);
        }

        /// <summary>
        /// A double-click first records the selection so the text box stays in step, then searches
        /// at once, but only for channel nodes; double-clicking a unit or session only selects it.
        /// </summary>
        private void mTreePuListPlay_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var tag = e.Node.Tag as ControlTag;
            mOnSelectTreeNode(tag);
            if (tag != null && tag.Type == TagDataType.CHANEL && tag.TagChanel != null)
                mSearchRecord(tag);
        }

        private void mTreePuListPlayDev_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var tag = e.Node.Tag as ControlTag;
            mOnSelectTreeNodeDev(tag);
            if (tag != null && tag.Type == TagDataType.CHANEL && tag.TagChanel != null)
                mSearchRecordDev(tag);
        }

        /// <summary>
        /// 更新PU， Chanel 列表
        /// </summary>
        public void UpdatePuList(Session sess, bool force = false, string puFilter = null)
        {
            // Nothing to show for a missing or empty unit list; the existing tree is left as it
            // is, not cleared.
            if (sess == null || sess.puList == null || sess.puList.Count == 0)
                return;

            // A call that is not forced only fills an empty tree. Refresh, filter and session
            // changes pass force = true to rebuild it.
            if (!force && mTreePuListPlay.Nodes.Count > 0)
                return;

            // Runs off the UI thread and builds a detached TreeNode hierarchy; no control is
            // touched until the continuation marshals the result back.
            var calcFunc = new Func<object, TreeNode>((obj) => {
                var session = obj as Session;
                if (session == null)
                    return null;

                var onlinePuList = new List<Pu>();
                var offlinePuList = new List<Pu>();
                
                for (int i = 0; i < session.puList.Count; i++)
                {
                    var pu = session.puList[i] as Pu;
                    if (pu != null)
                    {
                        // Filter rule: null or blank after trimming matches every unit. Otherwise
                        // it is a case-insensitive substring test on Name or id; for example,
                        // "cam" matches a unit named "Camera 1" or one whose id contains "CAM".
                        var bFilter = false;
                        if(puFilter != null)
                        {
                            puFilter = puFilter.Trim();
                            if (puFilter.Length == 0)
                                bFilter = true;
                            else if (pu.Name.ToUpper().Contains(puFilter.ToUpper())
                                || pu.id.ToUpper().Contains(puFilter.ToUpper()))
                                bFilter = true;
                        }
                        else
                            bFilter = true;

                        if (bFilter)
                        {
                            if (pu.onlineStatus)
                                onlinePuList.Add(pu);
                            else
                                offlinePuList.Add(pu);
                        }
                    }
                }

                // Sorts by Name; when either unit or name is null the two are treated as equal and
                // keep no fixed order.
                Comparison<SelraRix.CuSession.Pu> nameCompare = (SelraRix.CuSession.Pu a, SelraRix.CuSession.Pu b) => {
                    if (a != null && b != null && a.Name != null && b.Name != null)
                        return a.Name.CompareTo(b.Name);
                    return 0;
                };

                // Online units are sorted and added before offline ones, so the tree lists all
                // online units by name first and then the offline units by name.
                onlinePuList.Sort(nameCompare);
                offlinePuList.Sort(nameCompare);

                // Fills nodeArray slot for slot from puList. The lists hold only non-null units,
                // so every slot receives a node before the arrays are added.
                var AddNodes = new Action<List<Pu>, TreeNode[]>((puList, nodeArray) =>
                {
                    for (int i = 0; i < puList.Count; i++)
                    {
                        var pu = puList[i];
                        if (pu != null)
                        {
                            var puNode = new TreeNode();
                            puNode.Tag = new ControlTag(TagDataType.PU)
                            {
                                TagPu = pu
                            };
                            puNode.Text = string.Format("{0}({1})", pu.Name, pu.id);
                            // Green marks an online unit and gray an offline one, repeating the
                            // split made above.
                            puNode.ForeColor = (pu.onlineStatus) ? Color.Green : Color.Gray;

                            for (int j = 0; j < pu.channel.deviceInfo.Count; j++)
                            {

                                var chanel = (Channel)pu.channel.deviceInfo[j];
                                // Only channels flagged isSoundVideoChannel get a child node, so a
                                // unit can show with no channels under it.
                                if (chanel != null && chanel.isSoundVideoChannel)
                                {
                                    var chanelNode = new TreeNode();
                                    chanelNode.Tag = new ControlTag(TagDataType.CHANEL)
                                    {
                                        TagChanel = chanel
                                    };
                                    chanelNode.Text = chanel.channelName;
                                    puNode.Nodes.Add(chanelNode);
                                }
                            }

                            nodeArray[i] = puNode;
                        }
                    }
                });

                // Arrays are only made for non-empty lists, and AddRange is skipped when an array
                // stays null, so a filter that matches nothing leaves a session node with no
                // children.
                TreeNode[] onlineNodeArray = null;
                TreeNode[] offlineNodeArray = null;
                if (onlinePuList.Count > 0)
                {
                    onlineNodeArray = new TreeNode[onlinePuList.Count];
                    AddNodes.Invoke(onlinePuList, onlineNodeArray);
                }

                if (offlinePuList.Count > 0)
                {
                    offlineNodeArray = new TreeNode[offlinePuList.Count];
                    AddNodes.Invoke(offlinePuList, offlineNodeArray);
                }

                // The single root node carries the session tag; selecting it clears the current
                // filter tag in mOnSelectTreeNode.
                var sessionNode = new TreeNode();
                sessionNode.Tag = new ControlTag(TagDataType.SESSION)
                {
                    TagSession = session
                };
                sessionNode.Text = session.Name;

                if (onlineNodeArray != null)
                    sessionNode.Nodes.AddRange(onlineNodeArray);

                if (offlineNodeArray != null)
                    sessionNode.Nodes.AddRange(offlineNodeArray);


                return sessionNode;
            });

            // LongRunning gives the build its own thread. Each call starts a separate task, so
            // with rapid filter changes the tree shows whichever build finished last.
            var task = Task<TreeNode>.Factory.StartNew(calcFunc, sess, TaskCreationOptions.LongRunning);
            task.ContinueWith(t => {
                // Checking IsFaulted first avoids reading Result on a failed task, which would
                // throw inside the continuation.
                if (task.IsFaulted || t.Result == null)
                    return;

                // BeginInvoke needs a window handle; before the handle exists or after it is gone,
                // the built tree is dropped.
                if (this.IsHandleCreated)
                {
                    Action<TreeNode> update = null;
                    update = (node) => {
                        mTreePuListPlay.Nodes.Clear();
                        mTreePuListPlay.Nodes.Add(node);
                        node.Expand();
                    };
                    // Clear-then-add replaces the whole tree on the UI thread, and the root is
                    // expanded so the unit list is visible at once.
                    this.BeginInvoke(update, t.Result);
                }
            });
        }

        /// <summary>
        /// Device-tab copy of UpdatePuList with the same filter, sort, coloring and async update.
        /// It writes to mTreePuListPlayDev and checks that tree for the not-forced early return.
        /// </summary>
        public void UpdatePuListDev(Session sess, bool force = false, string puFilter = null)
        {
            if (sess == null || sess.puList == null || sess.puList.Count == 0)
                return;

            if (!force && mTreePuListPlayDev.Nodes.Count > 0)
                return;

            var calcFunc = new Func<object, TreeNode>((obj) => {
                var session = obj as Session;
                if (session == null)
                    return null;

                var onlinePuList = new List<Pu>();
                var offlinePuList = new List<Pu>();

                for (int i = 0; i < session.puList.Count; i++)
                {
                    var pu = session.puList[i] as Pu;
                    if (pu != null)
                    {
                        var bFilter = false;
                        if (puFilter != null)
                        {
                            puFilter = puFilter.Trim();
                            if (puFilter.Length == 0)
                                bFilter = true;
                            else if (pu.Name.ToUpper().Contains(puFilter.ToUpper())
                                || pu.id.ToUpper().Contains(puFilter.ToUpper()))
                                bFilter = true;
                        }
                        else
                            bFilter = true;

                        if (bFilter)
                        {
                            if (pu.onlineStatus)
                                onlinePuList.Add(pu);
                            else
                                offlinePuList.Add(pu);
                        }
                    }
                }

                Comparison<SelraRix.CuSession.Pu> nameCompare = (SelraRix.CuSession.Pu a, SelraRix.CuSession.Pu b) => {
                    if (a != null && b != null && a.Name != null && b.Name != null)
                        return a.Name.CompareTo(b.Name);
                    return 0;
                };

                onlinePuList.Sort(nameCompare);
                offlinePuList.Sort(nameCompare);

                var AddNodes = new Action<List<Pu>, TreeNode[]>((puList, nodeArray) =>
                {
                    for (int i = 0; i < puList.Count; i++)
                    {
                        var pu = puList[i];
                        if (pu != null)
                        {
                            var puNode = new TreeNode();
                            puNode.Tag = new ControlTag(TagDataType.PU)
                            {
                                TagPu = pu
                            };
                            puNode.Text = string.Format("{0}({1})", pu.Name, pu.id);
                            puNode.ForeColor = (pu.onlineStatus) ? Color.Green : Color.Gray;

                            for (int j = 0; j < pu.channel.deviceInfo.Count; j++)
                            {

                                var chanel = (Channel)pu.channel.deviceInfo[j];
                                if (chanel != null && chanel.isSoundVideoChannel)
                                {
                                    var chanelNode = new TreeNode();
                                    chanelNode.Tag = new ControlTag(TagDataType.CHANEL)
                                    {
                                        TagChanel = chanel
                                    };
                                    chanelNode.Text = chanel.channelName;
                                    puNode.Nodes.Add(chanelNode);
                                }
                            }

                            nodeArray[i] = puNode;
                        }
                    }
                });

                TreeNode[] onlineNodeArray = null;
                TreeNode[] offlineNodeArray = null;
                if (onlinePuList.Count > 0)
                {
                    onlineNodeArray = new TreeNode[onlinePuList.Count];
                    AddNodes.Invoke(onlinePuList, onlineNodeArray);
                }

                if (offlinePuList.Count > 0)
                {
                    offlineNodeArray = new TreeNode[offlinePuList.Count];
                    AddNodes.Invoke(offlinePuList, offlineNodeArray);
                }

                var sessionNode = new TreeNode();
                sessionNode.Tag = new ControlTag(TagDataType.SESSION)
                {
                    TagSession = session
                };
                sessionNode.Text = session.Name;

                if (onlineNodeArray != null)
                    sessionNode.Nodes.AddRange(onlineNodeArray);

                if (offlineNodeArray != null)
                    sessionNode.Nodes.AddRange(offlineNodeArray);


                return sessionNode;
            });

            var task = Task<TreeNode>.Factory.StartNew(calcFunc, sess, TaskCreationOptions.LongRunning);
            task.ContinueWith(t => {
                if (task.IsFaulted || t.Result == null)
                    return;

                if (this.IsHandleCreated)
                {
                    Action<TreeNode> update = null;
                    update = (node) => {
                        mTreePuListPlayDev.Nodes.Clear();
                        mTreePuListPlayDev.Nodes.Add(node);
                        node.Expand();
                    };
                    this.BeginInvoke(update, t.Result);
                }
            });
        }

        /// <summary>
        /// Handles both items of the platform context menu; the query item is wired to this method
        /// too, so the sender decides what runs.
        /// </summary>
        private void mMenuItemRef_Click(object sender, EventArgs e)
        {
            if(sender == mMenuItemRef)
            {
                var param = GlobalParam.GetInstance();
                if (param != null)
                {
                    var sess = param.garnemexSession.DefaultSession;
                    // A forced rebuild with no filter argument shows every unit, even if
                    // mTxtPuFilter still holds text.
                    UpdatePuList(sess, true);
                }
            }
            else if(sender == mMenuItemFilter)
            {
                // The menu query uses the stored selection, the same as the button does on tab 0.
                mSearchRecord(mFilterTag);
            }
        }

        /// <summary>
        /// Device-menu counterpart of mMenuItemRef_Click, dispatching refresh or query by sender in
        /// the same way.
        /// </summary>
        private void mMenuItemRefDev_Click(object sender, EventArgs e)
        {
            if (sender == mMenuItemRefDev)
            {
                var param = GlobalParam.GetInstance();
                if (param != null)
                {
                    var sess = param.garnemexSession.DefaultSession;
                    UpdatePuListDev(sess, true);
                }
            }
            else if (sender == mMenuItemFilterDev)
            {
                mSearchRecordDev(mFilterTagDev);
            }
        }

        /// <summary>
        /// Rebuilds both trees from the given session with no filter, replacing whatever they show.
        /// </summary>
        public void refreshSession(Session session)
        {
            UpdatePuList(session, true);
            UpdatePuListDev(session, true);
        }

        /// <summary>
        /// Rebuilds the platform tree as the filter text changes, comparing the trimmed text with
        /// the last value applied.
        /// </summary>
        private void mTxtPuFilter_TextChanged(object sender, EventArgs e)
        {
            var filterText = mTxtPuFilter.Text.Trim();
            // The trimmed comparison skips rebuilds for whitespace-only edits, such as adding a
            // trailing space. mLastPuFilter starts null, so the first change, even to an empty
            // box, always rebuilds.
            if(mLastPuFilter != filterText)
            {
                mLastPuFilter = filterText;
                var param = GlobalParam.GetInstance();
                if (param != null)
                {
                    var sess = param.garnemexSession.DefaultSession;
                    UpdatePuList(sess, true, filterText);
                }
            }
        }

        /// <summary>
        /// Device-tab counterpart, tracking its own last value in mLastPuFilterDev.
        /// </summary>
        private void mTxtPuFilterDev_TextChanged(object sender, EventArgs e)
        {
            var filterText = mTxtPuFilterDev.Text.Trim();
            if (mLastPuFilterDev != filterText)
            {
                mLastPuFilterDev = filterText;
                var param = GlobalParam.GetInstance();
                if (param != null)
                {
                    var sess = param.garnemexSession.DefaultSession;
                    UpdatePuListDev(sess, true, filterText);
                }
            }
        }

        /// <summary>
        /// Empties both trees and passes the disconnect on to RightPanel. The stored filter tags
        /// and mTxtFilterPu are left unchanged.
        /// </summary>
        public void onServerDisconnect()
        {
            mTreePuListPlay.Nodes.Clear();
            mTreePuListPlayDev.Nodes.Clear();
            RightPanel.onServerDisconnect();
            // Setting the text raises mTxtPuFilter_TextChanged. If the last filter was non-empty,
            // that calls UpdatePuList with the default session, which rebuilds the tree whenever
            // that session still lists units.
            mTxtPuFilter.Text = string.Empty;
        }
    }
}
