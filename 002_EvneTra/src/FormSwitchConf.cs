/*
 * Shows a dialog that lists conferences in a tree so the user can pick one. The constructor asks
 * the SDK for the conference list, and onGetConfList later rebuilds the tree from an ArrayList of
 * Conference.Conf, keeping only the conferences that match the dialog's Mode. Each node's Name
 * holds the conference id, and SelectedConfId reads it back. In DeleteConfList mode each node gets
 * the context menu; treeView_MouseUp records the clicked node in m_currentMouseNode and selects
 * it, so the menu handlers act on that node. FormClosing stores the selection in m_selectedConfId,
 * so SelectedConfId still answers after the dialog closes.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

using SelraRix;
using BrariDex;

namespace EvneTra
{
    public partial class FormSwitchConf : Form
    {
        /// <summary>
        /// Cast to int and passed as the list filter to ManagedLayer_CuGetConfList. Both the
        /// constructor and the Refresh button request UNATTEND_CONF.
        /// </summary>
        public enum EnumGetConfList
        {
            /// <summary>
            /// unlimited cu
            /// </summary>
            All_OF_CONF = 0,
            /// <summary>
            /// attended
            /// </summary>
            ATTEND_CONF = 1,
            /// <summary>
            /// unattend(default)
            /// </summary>
            UNATTEND_CONF = 2,
            /// <summary>
            /// manageable
            /// </summary>
            MANAGEABLE_CONF = 3
        };
        /// <summary>
        /// Chooses which conferences onGetConfList keeps and whether their nodes get the context
        /// menu.
        /// </summary>
        public enum Mode
        {
            /// <summary>
            /// 显示未加入的会议列表
            /// </summary>
            UnAttendConfList,
            /// <summary>
            /// 显示加入的会议列表
            /// </summary>
            AttendedConfList,
            /// <summary>
            /// 显示删除的会议列表，用于快速登录
            /// </summary>
            DeleteConfList
        }
        MonitorGlobalParam m_globalParam;
        Mode m_mode;
        /// <summary>
        /// Replaced by the "进入会议" menu item and read in FormClosing.
        /// </summary>
        Conference.Conf m_currentConf = null;
        string m_title;
        public FormSwitchConf(MonitorGlobalParam global,string title, Mode mode, Conference.Conf currentConf)
        {
            m_currentConf = currentConf;

            m_globalParam = global;
            // Controls must exist before Text is set and before a list reply can fill treeView.
            InitializeComponent();
            this.Text = m_title = title;
            this.m_mode = mode;
            // Requested whatever the mode is; the filtering by m_mode happens when the reply
            // reaches onGetConfList.
            refreshConfList(EnumGetConfList.UNATTEND_CONF);

        }
        /// <summary>
        /// 刷新会议列表
        /// </summary>
        private void refreshConfList(EnumGetConfList eTag)
        {
            // With no default session there is nothing to send through, so the request is skipped
            // silently and the tree keeps its current nodes.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            BVSDKAdapter.ManagedLayer_CuGetConfList(m_globalParam.garnemexSdkHandle,
                                       m_globalParam.garnemexSession.DefaultSession.session,
                                       (int)eTag);
        }
        /// <summary>
        /// 得到选中的会议ID
        /// </summary>
        /// <value>The selected conf id.</value>
        public string SelectedConfId { get {
            // Node names are conference ids (set in onGetConfList). With no node selected, the id
            // saved at closing is returned, which is "" until FormClosing has run.
            return this.treeView.SelectedNode == null ? m_selectedConfId : this.treeView.SelectedNode.Name;
        } } 

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            refreshConfList(EnumGetConfList.UNATTEND_CONF);
        }

        public void onGetConfList(ArrayList confList)
        {

            // The tree is cleared first, so each reply replaces the whole list rather than
            // appending to it.
            this.treeView.Nodes.Clear();
            foreach (Conference.Conf conf in confList)
            {
                // Conferences with a positive iTimeOut are never shown.
                if (conf.iTimeOut > 0)
                {
                    continue;
                }
                
                // UnAttendConfList keeps unattended conferences unless they are invite-only.
                // AttendedConfList and DeleteConfList both keep every conference whose character
                // is not UnAttend.
                if ((m_mode == Mode.UnAttendConfList && conf.character == Conference.Conf.Character.UnAttend && conf.attendMode != Conference.Conf.AttendMode.Invite)||
                    (m_mode == Mode.AttendedConfList && conf.character != Conference.Conf.Character.UnAttend)||
                    (m_mode == Mode.DeleteConfList && conf.character != Conference.Conf.Character.UnAttend))
                {

                    TreeNode tNode = new TreeNode();
                    tNode.Name = conf.id;
                    tNode.Text = conf.name;
                    // The status number picks the icon: in imageList, 0 is ConfStop and 1 is
                    // ConfStart.
                    tNode.ImageIndex = tNode.SelectedImageIndex = (int)conf.status;
                    if (m_mode == Mode.DeleteConfList)
                    {
                        // Only this mode offers the enter, info and exit menu on a node.
                        tNode.ContextMenuStrip = this.contextMenuStripOnConf;
                    }
                    this.treeView.Nodes.Add(tNode);

                }

            }

        }

        private void toolStripMenuItemDelConf_Click(object sender, EventArgs e)
        {
            if (m_currentMouseNode == null)
            {
                return;
            }
            // The node is removed from the tree only when the conference object can still be
            // looked up. Nothing is sent to the SDK here.
            Conference.Conf conf = m_globalParam.conference.getConf(m_currentMouseNode.Name);
            if (conf != null)
            {
                this.treeView.Nodes.Remove(m_currentMouseNode);
                m_currentMouseNode = null;
            }
        }
        /// <summary>
        /// The node under the cursor at the last mouse-up, or null if the click landed on empty
        /// space.
        /// </summary>
        TreeNode m_currentMouseNode = null;
        private void treeView_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNode tNode = treeView.GetNodeAt(e.Location);
            m_currentMouseNode = tNode;
            // Selecting the node on every mouse-up, right clicks included, keeps SelectedConfId in
            // step with the node whose menu is open. A click on empty space clears the selection.
            treeView.SelectedNode = m_currentMouseNode;
        }

        private void toolStripMenuItemReturnConf_Click(object sender, EventArgs e)
        {
            Conference.Conf conf = m_globalParam.conference.getConf(this.SelectedConfId);
            if (conf == null)
            {
                return;
            }
            // Choosing the conference that is already current leaves m_currentConf as it is.
            if (conf == m_currentConf)
            {
                return;
            }

            m_currentConf = conf;
        }

        private void toolStripMenuItemGetInfo_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            Conference.Conf conf = m_globalParam.conference.getConf(this.SelectedConfId);
            if (conf == null)
            {
                return;
            }
            // The conference id travels as UTF-8 bytes, together with the SDK handle and the
            // default session.
            BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                                       m_globalParam.garnemexSession.DefaultSession.session,
                                       Encoding.UTF8.GetBytes(conf.id),
                                       2);
        }

        private string m_selectedConfId = ""; // the pick as the dialog closes: Mono drops a TreeView's selection with its window
        private void FormSwitchConf_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Read before the window goes away, so SelectedConfId can fall back to this value.
            m_selectedConfId = SelectedConfId;
            // Returns early when any of the objects the user check needs is missing.
            if(m_globalParam.formConference.CurrentConf==null ||
                m_globalParam.garnemexSession.DefaultSession==null||
                m_globalParam.currentUser==null||
                m_globalParam.formConference.CurrentConf==null ||
                m_currentConf==null)
                return;

            foreach (Conference.User user in m_globalParam.formConference.CurrentConf.userList)
            {
                if (user.id.Equals(m_globalParam.garnemexSession.DefaultSession.cuId,StringComparison.CurrentCultureIgnoreCase) &&
                    user.cuUserName.Equals(m_globalParam.currentUser.id,StringComparison.CurrentCultureIgnoreCase) && 
                    user.PID == m_currentConf.PID)
                {
                    break;
                }
            }
        }
        private void FormSwitchConf_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            // Sets the window text back to the constructor's title after the translation pass, so
            // the window shows that title whatever the pass put in Text.
            this.Text = m_title;
            MultiLanguage.ChangeFont(this);
        }
    }
}
