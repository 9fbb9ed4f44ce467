using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using SelraRix;
using static SelraRix.BVSDKAdapter;
using static SelraRix.CuSession;
using static SelraRix.BVSearchLogAdapt;
using static SelraRix.NetworkCmdSend;
using static EvneTra.Conference;

namespace EvneTra
{
    public partial class ConferenceLeft : System.Windows.Forms.UserControl
    {

        public const int SESSION_ONLINE_INDEX = 0;
        public const int SESSION_OFFLINE_INDEX = 1;
        public const int CONFERENCE_INDEX = 2;
        private const int iDelayInterval = 1000;
        public const int PANEL_DISPALY_HISTORY_MSG_MAX_COUNT = 100;
        private const int SEARCH_DAY_COUNT = 7;
        private Font simsunFont = new Font("simsun", 9, FontStyle.Bold);

        private MonitorGlobalParam m_globalParam;

        private ImageList imageListTreeView;

        private ConfNodeManager m_ConfNodeManager;

        private Conf m_currentConf;
        private Session m_session;

        private bool m_bHasGetAttendConfList = false;
        private bool m_bGetManagedfList = false;

        //记录加载图片的大小
        private int imageListCountOld = 0;

        System.Windows.Forms.Timer timerDelay;

        private FormSwitchConf m_switchConf;

        string strConfirmTitle;
        string strConfirmContent;

        private FormManageConference manage; // 会议管理窗口

        private ImageList imageListManageConfTreeView; // 管理会议客户端 会议列表显示

        private FormGeneralCall m_FormGeneralCall; //全呼窗口
        private FormConfAddUser m_addUser;

        private FormBeGeneralCall m_FormBeGeneralCall = null; //全呼回复窗口

        private ArrayList m_arrListenConfId = new ArrayList(); //会议侦听状态记录

        private FormCreateConfInConf m_formCreateConfInConf = null;
        private ArrayList m_infoList = null;

        private FormRinging m_formRinging = null;

        private ArrayList m_arrTopGroupId = new ArrayList();

        public Conf CurrentConf
        {
            get { return m_currentConf; }
        }

        public ConferenceLeft(MonitorGlobalParam globalParam)
        {
            InitializeComponent();
            m_globalParam = globalParam;

            m_ConfNodeManager = new ConfNodeManager(this);

            initImageList();
            initialDelayed();

            m_globalParam.p2pTalk = new P2PTalk(globalParam, treeViewP2PTalk);

            //全呼加人窗口
            m_addUser = null;
            m_bHasGetAttendConfList = false;
            m_FormBeGeneralCall = null;
            m_arrListenConfId = new ArrayList();
            m_arrTopGroupId = new ArrayList();
            m_formCreateConfInConf = null;
            m_infoList = null;
            m_globalParam.recordManage = new RecordManage();
            m_formRinging = null;

            treeViewManageConf.TreeViewNodeSorter = new ManageConfTreeViewNodeSorter();

        }

        public MonitorGlobalParam GetGlobalParam()
        {
            return m_globalParam;
        }

        public TreeView GetTreeViewConference()
        {
            return treeView_Conference;
        }

        public bool HasGetAttendConfList
        {
            set { m_bHasGetAttendConfList = value; }
            get { return m_bHasGetAttendConfList; }
        }

        public enum ConfercenTreeNodeType
        {
            CENTER = 0,
            CONFERENCE = 1
        }

        public class ConferenceInfo
        {
            public object info;
            public ConfercenTreeNodeType type;
            public int iImageIndex;
            public int iMessageCount = 0;

            public ConferenceInfo(object info, ConfercenTreeNodeType type)
            {
                this.type = type;
                this.info = info;
                iImageIndex = -1;
                this.iMessageCount = 0;
            }
            public Session session
            {
                get
                {
                    if (type != ConfercenTreeNodeType.CENTER)
                    {
                        return null;
                    }
                    else
                    {
                        return this.info as Session;
                    }
                }
            }

            public Conf conf
            {
                get
                {
                    if (type != ConfercenTreeNodeType.CONFERENCE)
                    {
                        return null;
                    }
                    else
                    {
                        return this.info as Conf;
                    }
                }
            }

            public static ConferenceInfo getConferenct(TreeNode node)
            {
                ConferenceInfo info = node.Tag as ConferenceInfo;
                if (info == null)
                {
                    return null;
                }
                else
                {
                    return info;
                }
            }
        }

        public void onSessionConnectOk(Session session)
        {
            this.m_session = session;

            if (this.Enabled == false)
            {
                this.Enabled = true;
            }

            if (this.treeView_Conference.Nodes.Count == 0)
            {
                this.onConferenceInfoComing(session, ConfercenTreeNodeType.CENTER);
            }
            
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                // 发起会议列表的查询
                ManagedLayer_CuGetConfList(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                (int)SelraRix.GARNEMEX_CONF_TYPE.GARNEMEX_CONF_TYPE_RESTOREABLE_CONF);
            }

            if (this.treeViewManageConf.Nodes.Count == 0)
            {
                this.onManageConfInfoComing(session, ConfercenTreeNodeType.CENTER);
            }

            m_globalParam.conferenceRight.onSessionConnectOk();
        }

        #region 管理会议窗口

        /// <summary>
        /// 获取所有可管理会议
        /// </summary>
        public void GetManagedConfiList()
        {
            if ((m_globalParam == null) || (m_globalParam.garnemexSession == null) || (m_globalParam.garnemexSession.DefaultSession == null))
            {
                return;
            }
            IntPtr session = m_globalParam.garnemexSession.DefaultSession.session;
            if (!m_bGetManagedfList)
            {
                ManagedLayer_CuGetConfList(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                (int)GARNEMEX_CONF_TYPE.GARNEMEX_CONF_TYPE_MANAGEABLE_CONF);
                m_bGetManagedfList = true;
            }
        }

        #endregion 

        public void onSessionDisconnect()
        {
            multipleGroupListenStatusRecord();
            RecordTopGroup();

            if (treeView_Conference.Nodes.Count > 0)
            {
                if (treeView_Conference.Nodes[0] != null)
                {
                    treeView_Conference.Nodes[0].Nodes.Clear();
                    treeView_Conference.Nodes.Clear();
                }
            }

            if (treeViewManageConf.Nodes.Count > 0)
            {
                if (treeViewManageConf.Nodes[0] != null)
                {
                    treeViewManageConf.Nodes[0].Nodes.Clear();
                    treeViewManageConf.Nodes.Clear();
                }
            }

            m_globalParam.conferenceRight.onSessionDisconnect();
            m_globalParam.dispitchWindow.onSessionDisconnect();

            this.Enabled = false;
            m_currentConf = null;
            m_arrListenConfId.Clear();
            m_arrTopGroupId.Clear();
            m_infoList = null;
            manage = null;

            m_globalParam.conference.clearMConfList();

            m_globalParam.formShowUserInfo = null;
            m_globalParam.formShowPUInfo = null;
            if (m_globalParam.generalCallWindow != null)
            {
                m_globalParam.generalCallWindow.onSessionDisconnect();
            }
            if (m_FormBeGeneralCall != null)
            {
                m_FormBeGeneralCall.onSessionDisconnect();
            }
            if (m_formRinging != null)
            {
                m_formRinging.onSessionDisconnect();
            }

            m_bGetManagedfList = false;
            HasGetAttendConfList = false;
        }

        private TreeNode onConferenceInfoComing(object obj, ConfercenTreeNodeType type)
        {
            TreeNode newNode = null;

            /// 中心节点。
            if (type == ConfercenTreeNodeType.CENTER)
            {
                Session session = obj as Session;

                if (treeView_Conference.Nodes.Count == 0)
                {
                    TreeNodeConference newSessionNode = m_ConfNodeManager.CreateSessionNode(session.Name);
                    newSessionNode.Tag = new ConferenceInfo(session, type);
                    newSessionNode.ContextMenuStrip = contextMenuStripCentre;
                    newNode = m_ConfNodeManager.AddSessionNode(newSessionNode);
                    newSessionNode.DrawSessionNodeOnline();
                }
            }

            /// 会议节点。
            else if (type == ConfercenTreeNodeType.CONFERENCE)
            {
                if (treeView_Conference.Nodes.Count <= 0)
                {
                    return null;
                }

                if (treeView_Conference.Nodes[0] == null)
                {
                    return null;
                }

                Conf conf = null;
                Conf refreshConf = obj as Conf;
                TreeNodeConference node = null;
                ConferenceInfo confInfo = null;
                bool isNodeExist = false;

                // 获取会议节点。
                foreach (TreeNodeConference tn in treeView_Conference.Nodes[0].Nodes)
                {
                    confInfo = tn.Tag as ConferenceInfo;
                    conf = confInfo.info as Conf;
                    if (refreshConf.id == conf.id)
                    {
                        node = tn;
                        isNodeExist = true;
                        break;
                    }
                }

                // 非现有会议节点则创建节点。
                if (node == null)
                {
                    node = m_ConfNodeManager.CreateConferenceNode(refreshConf.name);
                }

                if (node == null)
                {
                    return null;
                }

                node.Tag = new ConferenceInfo(refreshConf, ConfercenTreeNodeType.CONFERENCE);

                if (confInfo != null)
                {
                    ConferenceInfo newNodeInfo = node.Tag as ConferenceInfo;
                    newNodeInfo.iMessageCount = confInfo.iMessageCount;
                }

                node.ContextMenuStrip = contextMenuStripNode;

                Conference.User attendUser = m_globalParam.conference.getUser(refreshConf,
                                                                        m_globalParam.garnemexSession.DefaultSession.cuId,
                                                                        m_globalParam.currentUser.id,
                                                                        m_globalParam.garnemexSession.DefaultSession.applyId);
                if (attendUser != null && (attendUser.IsAdmin || attendUser.IsModetator))
                {
                    this.ToolStripMenuItemDelete.Enabled = true;
                }
                else
                {
                    this.ToolStripMenuItemDelete.Enabled = false;
                }
                int indexTopConf = -1;
                if (isNodeExist == false)
                {
                    indexTopConf = this.JudgeIsTopGroup(refreshConf.id);
                    if (indexTopConf >= 0)
                    {
                        m_ConfNodeManager.AddTopConfNode(node, indexTopConf);
                    }
                    else
                    {
                        m_ConfNodeManager.AddConferenceNode(node);
                    }
                }
                if (treeView_Conference.Nodes[0].IsExpanded == false)
                {
                    treeView_Conference.Nodes[0].Expand();
                }

                Conference.User loginUser = null;
                if ((refreshConf.status == Conf.Status.Started)
                    && (null != (loginUser = m_globalParam.conference.getLoginUser(refreshConf)))
                    && (2 <= loginUser.StatusCode))
                {
                    node.ToolTipText = MultiLanguage.ConvertString("ConferenceLeft",
                                                                        "strHaveParticipatedVoiceConf",
                                                                        "已参加语音会议");
                }
                else
                {
                    if (refreshConf.status == Conf.Status.Started)
                    {
                        node.ToolTipText = MultiLanguage.ConvertString("ConferenceLeft",
                                                                            "strNotAttendingVoiceConf",
                                                                            "未参加语音会议");
                    }
                    else
                    {
                        node.ToolTipText = MultiLanguage.ConvertString("ConferenceLeft",
                                                                            "strVoiceConfNotStarted",
                                                                            "语音会议未开始");
                    }
                }
                    

                node.DrawConferenceNode();
                newNode = node;
            }

            return newNode;
        }

        private void initImageList()
        {
            if (imageListTreeView == null)
            {
                imageListTreeView = new ImageList();
                imageListTreeView.ImageSize = (IsWindowsVistaOrNewer) ? new Size(48, 24) : new Size(36, 24);
                imageListTreeView.Images.Add(EvneTra.Properties.Resources.ServerOnLine);
                imageListTreeView.Images.Add(EvneTra.Properties.Resources.ServerOffLine);
                imageListTreeView.Images.Add(EvneTra.Properties.Resources.Conference);
                imageListTreeView.Images.Add(EvneTra.Properties.Resources.ConfStarted);
                imageListTreeView.Images.Add(EvneTra.Properties.Resources.ConfStopped);
                imageListTreeView.Images.Add(EvneTra.Properties.Resources.ConfDisable);
            }

            if (imageListManageConfTreeView == null)
            {
                imageListManageConfTreeView = new ImageList();
                imageListManageConfTreeView.ImageSize = new Size(30, 24);
                imageListManageConfTreeView.Images.Add(EvneTra.Properties.Resources.ServerOnLine);
                imageListManageConfTreeView.Images.Add(EvneTra.Properties.Resources.ServerOffLine);
                imageListManageConfTreeView.Images.Add(EvneTra.Properties.Resources.Conference);

                treeViewManageConf.ImageList = imageListManageConfTreeView;
            }
        }

        private void refreshImageConference(int iIndex, int number, TreeNode node)
        {
            const int borderWidth = 2;
            const int borderHeight = 2;
            Color blueColor = Color.FromArgb(100, 53, 171, 254); //蓝色
            Color redColor = Color.FromArgb(180, 255, 0, 0); //红色
            Image imageBack = EvneTra.Properties.Resources.Conference.GetThumbnailImage(24, 24, null, IntPtr.Zero);
            imageBack = EvneTra.Properties.Resources.ConfStarted.GetThumbnailImage(24, 24, null, IntPtr.Zero);
            ConferenceInfo confInfo = (ConferenceInfo)node.Tag;
            Conf oneConf = confInfo.conf;
            if (oneConf.status == Conf.Status.Started)
            {
                imageBack = EvneTra.Properties.Resources.ConfStopped.GetThumbnailImage(24, 24, null, IntPtr.Zero);
            }
            else
            {
                imageBack = EvneTra.Properties.Resources.ConfDisable.GetThumbnailImage(24, 24, null, IntPtr.Zero);
            }

            Conference.User attendUser = m_globalParam.conference.getLoginUser(oneConf);
            if (null != attendUser)
            {
                if (0 == attendUser.StatusCode)
                {
                    imageBack = EvneTra.Properties.Resources.ConfStopped.GetThumbnailImage(24, 24, null, IntPtr.Zero); ;
                }
                if (1 == attendUser.StatusCode)
                {
                    imageBack = EvneTra.Properties.Resources.ConfStopped.GetThumbnailImage(24, 24, null, IntPtr.Zero); ;
                }
                if (2 == attendUser.StatusCode)
                {
                    imageBack = EvneTra.Properties.Resources.ConfStarted.GetThumbnailImage(24, 24, null, IntPtr.Zero);
                }
            }            

            #region 设置图标

            Size miniSize = new Size(imageListTreeView.ImageSize.Width - imageBack.Width, imageListTreeView.ImageSize.Height);
            Bitmap miniImage = new Bitmap(imageListTreeView.ImageSize.Width, miniSize.Height);
            Bitmap iMessageCountImage = new Bitmap(miniSize.Width, miniSize.Height);
            Graphics graphics = Graphics.FromImage(iMessageCountImage);

            // 消息过多，加"+"号提示
            string strNumber = (number > 99) ? "99" : number.ToString();

            SizeF textSize = graphics.MeasureString(strNumber, simsunFont);
            int iOffsetY = (number > 99) ? 3 : 2;
            PointF tp = new PointF((iMessageCountImage.Width - textSize.Width) / iOffsetY, (iMessageCountImage.Height - textSize.Height) / 2 + borderHeight / 2); //设置未读消息提醒

            Brush brush = (number == 0) ? new SolidBrush(blueColor) : new SolidBrush(redColor);	//画刷
            Rectangle ellipseRect = new Rectangle(borderWidth, borderHeight, miniSize.Width - 2 * borderWidth, miniSize.Height - 2*borderHeight);	//创建矩形
            Pen ellipsePen = (number == 0) ? new Pen(blueColor) : new Pen(redColor);	//创建画笔对象
            graphics.DrawEllipse(ellipsePen, ellipseRect); //绘制圆边框
            graphics.FillEllipse(brush, ellipseRect); //绘制填充圆图形
            graphics.DrawString(strNumber, simsunFont, Brushes.Black, tp);

            if (number > 99)
            {
                PointF pf = new PointF(tp.X + (float)(textSize.Width / 1.5), 1);
                graphics.DrawString("+", new Font("simsun", 8, FontStyle.Bold), Brushes.Black, pf);
            }

            graphics.Dispose();

            Graphics imageGraphics = Graphics.FromImage(miniImage);

            imageGraphics.DrawImage(imageBack, new Point(0, 0));
            imageGraphics.DrawImage(iMessageCountImage, new Point(imageBack.Width, 0));
            imageGraphics.Dispose();

            imageListTreeView.Images[iIndex] = miniImage;
            #endregion
        }

        private void refreshTreeNodeMessageCount(TreeNode node, int iImageIndex)
        {
            int number = 0;
            ConferenceInfo node_info = ConferenceInfo.getConferenct(node);
            number = node_info.iMessageCount;

            refreshImageConference(iImageIndex, number, node);
            node.ImageIndex = node.SelectedImageIndex = iImageIndex;
        }

        //从新分配会议在IMAGELIST中的索引
        private void allocIndexForTreeNodes()
        {
            if (treeView_Conference.Nodes.Count > 0)
            {
                int confCount = treeView_Conference.Nodes[0].Nodes.Count;
                int currentListCount = imageListTreeView.Images.Count - imageListCountOld;
                if (confCount > currentListCount)
                {
                    for (int i = 0; i < confCount - currentListCount; ++i)
                    {
                        imageListTreeView.Images.Add(EvneTra.Properties.Resources.Conference);
                    }
                }
                if (confCount < currentListCount)
                {
                    for (int i = 0; i < currentListCount - confCount; ++i)
                    {
                        imageListTreeView.Images.RemoveAt(imageListTreeView.Images.Count - 1);
                    }
                }
                int indexCount; //从总数为第0个的后面加载会议
                for (int i = 0; i < treeView_Conference.Nodes[0].Nodes.Count; ++i)
                {
                    indexCount = i + imageListCountOld;
                    refreshTreeNodeMessageCount(treeView_Conference.Nodes[0].Nodes[i], indexCount);
                }
            }
        }

        private Image DrawNodeIcon_ConfStarted()
        {
            Color blueColor = Color.FromArgb(100, 53, 171, 254); //蓝色
            Color redColor = Color.FromArgb(180, 255, 0, 0); //红色
            Image imageBack = EvneTra.Properties.Resources.ConfStarted.GetThumbnailImage(24, 24, null, IntPtr.Zero);

            #region 设置图标

            Size miniSize = new Size(imageListTreeView.ImageSize.Width - imageBack.Width, imageListTreeView.ImageSize.Height);
            Bitmap iniImage = new Bitmap(imageListTreeView.ImageSize.Width, miniSize.Height);
            Bitmap iMessageCountImage = new Bitmap(miniSize.Width, miniSize.Height);

            Graphics imageGraphics = Graphics.FromImage(iniImage);
            imageGraphics.DrawImage(imageBack, new Point(0, 0));
            imageGraphics.DrawImage(iMessageCountImage, new Point(imageBack.Width, 0));
            imageGraphics.Dispose();

            Graphics graphics = Graphics.FromImage(iniImage);

            graphics.Dispose();

            return iniImage;

            #endregion
        }

        private bool DrawConfNodeIcon(TreeNode node)
        {
            #region 设置图标
            if (node == null)
            {
                return false;
            }
            ConferenceInfo inf = (ConferenceInfo)node.Tag;
            if (inf == null)
            {
                return false;
            }

            Image imageBack = EvneTra.Properties.Resources.Conference.GetThumbnailImage(24, 24, null, IntPtr.Zero);
            Size miniSize = new Size(imageListTreeView.ImageSize.Width - imageBack.Width, imageListTreeView.ImageSize.Height);
            Bitmap iniImage = new Bitmap(imageListTreeView.ImageSize.Width, miniSize.Height);
            Bitmap iMessageCountImage = new Bitmap(miniSize.Width, miniSize.Height);

            Graphics imageGraphics = Graphics.FromImage(iniImage);
            imageGraphics.DrawImage(imageBack, new Point(0, 0));
            imageGraphics.DrawImage(iMessageCountImage, new Point(imageBack.Width, 0));
            imageGraphics.Dispose();

            return true;
            #endregion
        }

        private bool DrawConfNodeMessaageCount(TreeNode node)
        {
            #region 未读消息提醒
            if (node == null)
            {
                return false;
            }

            return true;
            #endregion
        }

        private static bool IsWindowsVistaOrNewer
        {
            get
            {
                return (Environment.OSVersion.Platform == PlatformID.Win32NT &&
                (Environment.OSVersion.Version.Major >= 6));
            }
        }

        private void ToolStripMenuItem_Create_Conference_Click(object sender, EventArgs e)
        {
            createConference();
        }

        private void createConference()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || false == m_globalParam.garnemexSession.DefaultSession.status)
            {
                return;
            }

            FormCreateConference createConference = new FormCreateConference();
            if (createConference.ShowDialog() == DialogResult.OK)
            {
                IntPtr createInfoPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_BaseInfo)));
                GARNEMEX_Conf_BaseInfo createInfo = new GARNEMEX_Conf_BaseInfo();

                createInfo.iConfStatus = (createConference.ConfAutoStarted()) ? 1 : 0;
                createInfo.szName = createConference.ConferenceName;
                createInfo.iMode = createConference.BVSDKConferenceMode;
                createInfo.szPassword = createConference.Password;
                Marshal.StructureToPtr(createInfo, createInfoPtr, false);

                if (!SUCCEEDED(
                                ManagedLayer_ConfCreate(m_globalParam.garnemexSdkHandle,
                                                    m_globalParam.garnemexSession.DefaultSession.session,
                                                    Encoding.UTF8.GetBytes(m_globalParam.garnemexSession.DefaultSession.id),
                                                    createInfoPtr))
                    )
                {
                    Marshal.FreeHGlobal(createInfoPtr);
                }
            }
        }

        public void onCreateConf(Conf conf)
        {
            if (conf.iTimeOut <= 0)
            {
                m_currentConf = conf;
                refreshConf(conf);
                refreshCurrentConf(conf);
                //添加成员
                if (m_infoList != null)
                {
                    addConfUser(conf);
                }
            }
        }

        private void leaveCurrentConf()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (m_currentConf != null && m_currentConf.status == Conf.Status.Started)
            {
                ManagedLayer_ConfParticipatorLeave(m_globalParam.garnemexSdkHandle,
                                                    m_globalParam.garnemexSession.DefaultSession.session,
                                                    Encoding.UTF8.GetBytes(m_currentConf.id));
            }
        }

        public void onConfDeleted(Conf conf)
        {
            if (treeView_Conference.Nodes.Count > 0)
            {
                foreach (TreeNode node in treeView_Conference.Nodes[0].Nodes)
                {
                    ConferenceInfo oneInfo = node.Tag as ConferenceInfo;
                    Conf oneConf = oneInfo.info as Conf;
                    if (conf.id.Equals(oneConf.id, StringComparison.CurrentCultureIgnoreCase))
                    {
                        m_ConfNodeManager.RemoveConferenceNode(node as TreeNodeConference);
                        break;
                    }
                }
            }

            if (treeViewManageConf.Nodes.Count > 0)
            {
                foreach (TreeNode node in treeViewManageConf.Nodes[0].Nodes)
                {
                    ConferenceInfo oneInfo = node.Tag as ConferenceInfo;
                    Conf oneConf = oneInfo.info as Conf;
                    if (conf.id.Equals(oneConf.id, StringComparison.CurrentCultureIgnoreCase))
                    {
                        treeViewManageConf.Nodes[0].Nodes.Remove(node);
                        break;
                    }
                }
            }

            m_globalParam.conferenceRight.onConfDeleted(conf);
            if (m_FormBeGeneralCall != null)
            {
                m_FormBeGeneralCall.OnDeleteConf(conf);
            }
        }

        public void onGetConfInfo(Conf conf, Conf.ConfType confType)
        {
            if (manage != null)
            {
                manage.onGetConfInfo(conf);
                return;
            }

            if (conf.iTimeOut > 0)
            {
                return;
            }

            if (confType == Conf.ConfType.MANAGEABLE_CONF)
            {
                bool isFirst = false;
                if ((treeViewManageConf.Nodes.Count > 0) && (treeViewManageConf.Nodes[0] != null))
                {
                    isFirst = treeViewManageConf.Nodes[0].Nodes.Count == 0;
                }

                refreshManageConf(conf);

                if ((treeViewManageConf.Nodes.Count > 0) && (treeViewManageConf.Nodes[0] != null))
                {
                    if ((treeViewManageConf.Nodes[0].Nodes.Count > 0) && (treeViewManageConf.Nodes[0].Nodes[0] != null))
                    {
                        if (isFirst == true)
                        {
                            treeViewManageConf.SelectedNode = treeViewManageConf.Nodes[0].Nodes[0];
                        }
                    }
                }
            }
            else
            {
                Conference.User attendUser = m_globalParam.conference.getUser(conf,
                                                                        m_globalParam.garnemexSession.DefaultSession.cuId,
                                                                        m_globalParam.currentUser.id,
                                                                        m_globalParam.garnemexSession.DefaultSession.applyId);
                if (attendUser != null)
                {
                    bool isFirst = false;
                    if ((treeView_Conference.Nodes.Count > 0) && (treeView_Conference.Nodes[0] != null))
                    {
                        isFirst = treeView_Conference.Nodes[0].Nodes.Count == 0;
                    }
                    refreshConf(conf);
                    if (conf.bHasRestoreListenStatus == false)
                    {
                        restoreListenStatus(conf.id);
                    }
                    if ((treeView_Conference.Nodes.Count > 0) && (treeView_Conference.Nodes[0] != null))
                    {
                        if ((treeView_Conference.Nodes[0].Nodes.Count > 0) && (treeView_Conference.Nodes[0].Nodes[0] != null))
                        {
                            if (isFirst == true)
                            {
                                treeView_Conference.SelectedNode = treeView_Conference.Nodes[0].Nodes[0];
                            }
                        }
                    }
                }
            }
        }

        public void refreshCurrentConf(Conf conf)
        {
            if (conf == null)
            {
                return;
            }

            if ((conf.iMode & (int)SelraRix.GARNEMEX_CONF_MODE_DEFINE.GARNEMEX_CONF_MODE_GENERALCALL)>0)
            {
                if (m_globalParam.generalCallWindow != null)
                {
                    m_globalParam.generalCallWindow.displayAConference(conf);
                }
                return;
            }

            if (conf.EConfType == Conf.ConfType.MANAGEABLE_CONF || GetTabCtrlSelectedTab == TabCtrlSelectedTab.TabPageManageConf)
            {
                refreshManageConf(conf);
            }
            else
            {
                refreshConf(conf);
            }
        }

        private void refreshConf(Conf conf, bool bNodeClick = false)
        {
            if (conf.iTimeOut <= 0)
            {
                if (m_currentConf != null)
                {
                    if (m_currentConf.id == conf.id)
                    {
                        TreeNode node = this.onConferenceInfoComing(conf, ConfercenTreeNodeType.CONFERENCE);
                        if (node != treeView_Conference.SelectedNode)
                        {
                            treeView_Conference.SelectedNode = node;
                        }
                        m_globalParam.conferenceRight.displayAConference(node, conf, bNodeClick);
                    }
                    else
                    {
                        m_globalParam.conferenceRight.displayAConference(onConferenceInfoComing(conf, ConfercenTreeNodeType.CONFERENCE), conf, bNodeClick);
                    }
                }
                else
                {
                    m_globalParam.conferenceRight.displayAConference(onConferenceInfoComing(conf, ConfercenTreeNodeType.CONFERENCE), conf, bNodeClick);
                }
            }
            else
            {
                m_globalParam.dispitchWindow.displayAConference(conf);
            }
        }

        private void refreshManageConf(Conf conf)
        {
            m_globalParam.conferenceRight.displayAManageConf(onManageConfInfoComing(conf, ConfercenTreeNodeType.CONFERENCE), conf, false);
        }

        public void switchCurrentConf(Conf conf)
        {
            if (m_currentConf == null || !m_currentConf.id.Equals(conf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                if (conf.status == Conf.Status.Started)
                {
                    m_globalParam.conference.returnConference(conf);
                    m_currentConf = conf;
                    return;
                }
            }

            if ((m_currentConf != null) &&
                (!conf.id.Equals(this.m_currentConf.id, StringComparison.CurrentCultureIgnoreCase)) &&
                (this.m_currentConf.status == Conf.Status.Started))
            {
                ManagedLayer_ConfParticipatorLeave(m_globalParam.garnemexSdkHandle,
                                                    m_globalParam.garnemexSession.DefaultSession.session,
                                                    Encoding.UTF8.GetBytes(this.m_currentConf.id));
            }
            m_currentConf = conf;
        }

        private void initialDelayed()
        {
            if (timerDelay == null)
            {
                timerDelay = new System.Windows.Forms.Timer();
                timerDelay.Tick += new EventHandler(timerDelay_Tick);
            }
        }

        private void timerDelay_Tick(object sender, EventArgs e)
        {
            timerDelay.Stop();
            if (GetTabCtrlSelectedTab == TabCtrlSelectedTab.TabPageGroup)
            {
                if (treeView_Conference.SelectedNode != null)
                {                    
                    doActionAfterDoSend(treeView_Conference.SelectedNode);
                    ConferenceInfo info = ConferenceInfo.getConferenct(treeView_Conference.SelectedNode);
                    if (info != null)
                    {
                        searchHistoryMsg(info.conf);
                    }
                }
            }
            else if (GetTabCtrlSelectedTab == TabCtrlSelectedTab.TabPageManageConf)
            {
                if (treeViewManageConf.SelectedNode != null)
                {
                    doActionAfterDoSend(treeViewManageConf.SelectedNode);
                }
            }

        }
        private void doActionAfterDoSend(TreeNode currentNode)
        {
            ConferenceInfo info = ConferenceInfo.getConferenct(currentNode);

            if (info != null && info.type == ConfercenTreeNodeType.CONFERENCE)
            {
                Conf conf = info.conf;

                if (GetTabCtrlSelectedTab == TabCtrlSelectedTab.TabPageGroup)
                {
                    info.iMessageCount = 0;
                    refreshConf(conf);
                    m_globalParam.conferenceRight.displayAConferenceOfClickTreeNode(currentNode, conf);
                }
                else if (GetTabCtrlSelectedTab == TabCtrlSelectedTab.TabPageManageConf)
                {
                    m_globalParam.conferenceRight.displayAManageConf(currentNode, conf, false);
                }

                //设置右边的语音操作按钮是否灰掉
                if (m_globalParam.conferenceRight != null)
                {
                    m_globalParam.conferenceRight.SpeakBtnIsEnabled(true);
                }
            }
        }

        public void onUserJoint(Conference.User user)
        {
            if ((m_globalParam.garnemexSession.DefaultSession == null) || (user == null))
            {
                return;
            }

            if ((user.parent.iMode & (int)GARNEMEX_CONF_MODE_DEFINE.GARNEMEX_CONF_MODE_GENERALCALL) <= 0)
            {
                m_globalParam.conferenceRight.onUserJoint(user);
                m_globalParam.dispitchWindow.onUserJointed(user);
            }
            else
            {
                if (m_globalParam.generalCallWindow != null)
                {
                    m_globalParam.generalCallWindow.onUserJointed(user);
                }
            }
        }

        private void toolStripMenuItemAttendConf_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (m_switchConf != null)
            {
                m_switchConf.Dispose();
                m_switchConf = null;
            }

            string title = MultiLanguage.ConvertString("FormSwitchConf", "strAttendGroup", "加入群组");
            m_switchConf = new FormSwitchConf(m_globalParam, title, FormSwitchConf.Mode.UnAttendConfList, m_currentConf);
            if (m_switchConf.ShowDialog() == DialogResult.OK)
            {
                Conf selectedConf = m_globalParam.conference.getConf(m_switchConf.SelectedConfId);
                if (selectedConf == null)
                {
                    return;
                }
                string password = "";
                if (selectedConf.attendMode == Conf.AttendMode.Password)
                {
                    FormPswInput pswInput = new FormPswInput("加入会议请输入密码");
                    if (pswInput.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    password = pswInput.Password;
                }

                IntPtr attendParamPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Join)));
                GARNEMEX_Conf_Participator_Join attendParam = new GARNEMEX_Conf_Participator_Join();
                attendParam.szPassword = password;
                Marshal.StructureToPtr(attendParam, attendParamPtr, false);

                if (!SUCCEEDED(
                    ManagedLayer_ConfJoint(m_globalParam.garnemexSdkHandle,
                                            m_globalParam.garnemexSession.DefaultSession.session,
                                            Encoding.UTF8.GetBytes(selectedConf.id),

                                            attendParamPtr))
                    )
                {
                    Marshal.FreeHGlobal(attendParamPtr);
                }
            }
            m_switchConf = null;
        }

        /// <summary>
        /// 获取会议组信息函数调用
        /// </summary>
        /// <param name="obj"></param>
        private void GetConferenceInfo(string conferenceID, int conferenceType)
        {
            NetCommand command = new NetCommand();
            command.commandType = (int)NetEnum.NET_ENUM_COMMAND.NETCMD_SERVICE;
            command.commandOper = -(int)NetEnum.NetServiceCommand.NETCMD_SERVICE_GETACONFINFO;
            command.commandData = conferenceID;
            command.userData = conferenceType;
            command.sendFunction = new NetCommand.SndCommandFunc(GetConferenceInfoProc);
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }
        /// <summary>
        /// 获取会议组信息的回调函数，能否获取会议信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public Object GetConferenceInfoProc(object obj)
        {
            if (obj == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return null;
            }
            NetCommand command = (NetCommand)obj;
            SelraRix.CuSession.Session currentSession = m_globalParam.garnemexSession.DefaultSession;
            string strConferenceID = (string)command.commandData;
            int conferenceType = (int)command.userData;
            if ((m_globalParam.garnemexSession.DefaultSession != null) &&
                (!SUCCEEDED(
                                ManagedLayer_CuGetConfInfo(
                                                            m_globalParam.garnemexSdkHandle,
                                                            currentSession.session,
                                                            System.Text.Encoding.UTF8.GetBytes(strConferenceID),
                                                            conferenceType)))
                )
            {
                string strText = "Get conference info failed.";
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strText),
                                                                CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_STATUS);
                return 10002;
            }

            return 10001;
        }

        public void onGetConfList(ArrayList confList, FormSwitchConf.EnumGetConfList eList)
        {
            if (m_switchConf != null)
            {
                if (eList == FormSwitchConf.EnumGetConfList.UNATTEND_CONF)
                {
                    m_switchConf.onGetConfList(confList);
                    // the one picked must be known when it is joined
                    foreach (Conf oneConf in confList)
                        ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(oneConf.id), (int)eList);
                }
            }

            if (eList == FormSwitchConf.EnumGetConfList.ATTEND_CONF)
            {
                HasGetAttendConfList = true;//是否已经得到参加的会议list

                multipleGroupListenStatusRestore(); //文件中多画面会议侦听状态恢复,在获取到军参加会议列表之后
                GetTopGroupRecord(); //记录的群组置顶显示记录
                for (int i = 0; i < confList.Count; ++i)
                {
                    Conf oneConf = (Conf)confList[i];
                    ManagedLayer_CuGetConfInfo(
                                                m_globalParam.garnemexSdkHandle,
                                                m_globalParam.garnemexSession.DefaultSession.session,
                                                Encoding.UTF8.GetBytes(oneConf.id),
                                                (int)GARNEMEX_CONF_TYPE.GARNEMEX_CONF_TYPE_RESTOREABLE_CONF);
                }
                if (m_globalParam.m_SearchConfMsg != null)
                {
                    long num = m_globalParam.m_SearchConfMsg.SearchCount;
                    if (num <= 0)
                    {
                        m_globalParam.m_SearchConfMsg.SearchHistoryMessage_UserName(m_globalParam.garnemexSession.DefaultSession.userName);
                    }
                }
            }
            if (eList == FormSwitchConf.EnumGetConfList.MANAGEABLE_CONF)
            {
                m_bGetManagedfList = true; // got (the manage dialog's own request too): GetManagedConfiList asks it no more
                for (int i = 0; i < confList.Count; ++i)
                {
                    Conf oneConf = (Conf)confList[i];
                    ManagedLayer_CuGetConfInfo(
                                                m_globalParam.garnemexSdkHandle,
                                                m_globalParam.garnemexSession.DefaultSession.session,
                                                Encoding.UTF8.GetBytes(oneConf.id),
                                                (int)GARNEMEX_CONF_TYPE.GARNEMEX_CONF_TYPE_MANAGEABLE_CONF);
                }
            }
            if (this.manage != null && eList == FormSwitchConf.EnumGetConfList.MANAGEABLE_CONF)
            {
                this.manage.onGetConfList(confList);
            }
        }

        public void onReturnConf(Conf conf)
        {
            refreshConf(conf);
        }

        /// <summary>
        /// 收到聊天消息.
        /// </summary>
        /// <param name="data">收到的IM</param>
        public void onGetIMMsg(IMMsgData IMdata, bool bHasNotBeenRecv = true)//用来处理 IM 消息
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            bool bHasRing = false;
            Conf oneConf = null;
            if (IMdata.targetId.StartsWith("CONF_"))
            {
                TreeNodeConference treeNode = getConfNodeByConid(IMdata.targetId);

                //处理系统发起的全呼会议通知
                if (IMMsgData.IM_MSG_TIME_TYPE.IM_MSG_TIME_INIT == IMdata.Msg_TimeType && 
                    IMdata.MsgList.Count > 0 && IMdata.MsgList[0] != null)
                {
                    if (SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_NOTIFY == IMdata.MsgList[0].imMsgType ||
                        SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_CTRL == IMdata.MsgList[0].imMsgType)
                    {
                        if (treeNode != null)
                        {
                            ConferenceInfo tempInfo = treeNode.Tag as ConferenceInfo;
                            oneConf = tempInfo.info as Conf;

                            if (UserIsListenConf(oneConf))
                            {
                                if (SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_NOTIFY == IMdata.MsgList[0].imMsgType)
                                {
                                    const int iGeneralCallResult = int.MinValue; //BVSDK库文件中的定义
                                    if (iGeneralCallResult == IMdata.MsgList[0].m_stIMNotify.iContent)
                                    {
                                        //获取oneConf中的用户信息
                                        if (m_formRinging == null)
                                        {
                                            bHasRing = true;
                                        }
                                        else
                                        {
                                            m_formRinging.AddRingingInstance(oneConf, IMdata.MsgList[0].imMsg.iMsgID, IMdata.sourceId, IMdata.iSourceIndex);
                                        }
                                    }
                                }
                                else if (SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_CTRL == IMdata.MsgList[0].imMsgType)
                                {
                                    if ((int)SelraRix.GARNEMEX_IM_CTRL_TYPE.GARNEMEX_IM_CTRL_TYPE_UPDATE == IMdata.MsgList[0].m_stIMCtrl.iOperate)
                                    {
                                        if (m_formRinging != null)
                                        {
                                            m_formRinging.DeleteRingingInstance(IMdata.targetId, IMdata.MsgList[0].m_stIMCtrl.iMsgID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if ((treeNode != treeView_Conference.SelectedNode) && (treeNode != null))
                {
                    if (bHasNotBeenRecv)
                    {
                        ConferenceInfo.getConferenct(treeNode).iMessageCount++;
                        treeNode.DrawConferenceNode();
                    }
                }

                if (treeNode == null)
                {
                    m_globalParam.dispitchWindow.onGetIMMsg(IMdata);
                    if (m_FormBeGeneralCall != null)
                    {
                        m_FormBeGeneralCall.onGetIMMsg(IMdata);
                    }
                }
                else
                {
                    m_globalParam.conferenceRight.onGetIMMsg(IMdata);
                }
            }
            else if (m_globalParam.p2pTalk != null) //一对一聊天
            {
                m_globalParam.p2pTalk.onGetIMMsg(IMdata);
            }

            if (bHasRing)
            {
                ShowFormRinging(oneConf, IMdata.MsgList[0].imMsg.iMsgID, IMdata.sourceId, IMdata.iSourceIndex);
            }

        }

        #region 消息管理器查找历史消息接口
        //根据会议Id在消息管理器查找历史聊天消息
        public void recordFileToIMMsg(BVSearchResponse searchRecordResponse)
        {
            if (searchRecordResponse.searchInfo.iType == (int)SelraRix.GARNEMEX_SEARCH.GARNEMEX_SEARCH_FILE_INFO)
            {
                if (searchRecordResponse.fileInfo.Count > 0)
                {
                    if (searchRecordResponse.fileInfo[0].iFileType == (int)SelraRix.GARNEMEX_INTFILE_TYPE.GARNEMEX_INTFILE_TYPE_CONF_MSG)
                    {
                        string sourceId = "Server";//只在系统消息中才会调用
                        string sFileName = searchRecordResponse.fileInfo[0].filePath;
                        sFileName = sFileName.Substring(sFileName.LastIndexOf(@"/") + 1);
                        string[] refreshNode = (sFileName.Split(new char[] { '_' }));
                        string targetId = refreshNode[0] + "_" + refreshNode[1]; //刷新对应节点的消息数
                        IMMsgData searchIMdata;
                        foreach (GARNEMEX_Search_FileInfo item in searchRecordResponse.fileInfo)
                        {
                            searchIMdata = new IMMsgData(targetId, sourceId, item);
                            onGetIMMsg(searchIMdata, false);
                        }
                    }
                }
            }
        }
        private Conf getConfByConfId(string confId) //Id查找未开启的会议
        {
            TreeNode node = this.getTreeNodeByConfid(confId);
            if (node != null)
            {
                ConferenceInfo info = ConferenceInfo.getConferenct(node);
                return info.conf;
            }
            else
                return null;
        }

        private TreeNode getTreeNodeByConfid(string confId) //id查找对应会议的节点
        {
            if (treeView_Conference.Nodes.Count == 0)
            {
                return null;
            }
            ConferenceInfo oneInfo;
            foreach (TreeNode node in treeView_Conference.Nodes[0].Nodes)
            {
                oneInfo = node.Tag as ConferenceInfo;
                if (oneInfo.type == ConfercenTreeNodeType.CONFERENCE && oneInfo.conf.id == confId)
                {
                    return node;
                }
            }
            return null;
        }
        private TreeNodeConference getConfNodeByConid(string confId)
        {
            if (treeView_Conference.Nodes.Count == 0)
            {
                return null;
            }
            ConferenceInfo oneInfo;
            foreach (TreeNodeConference node in treeView_Conference.Nodes[0].Nodes)
            {
                oneInfo = node.Tag as ConferenceInfo;
                if (oneInfo.type == ConfercenTreeNodeType.CONFERENCE && oneInfo.conf.id == confId)
                {
                    return node;
                }
            }
            return null;
        }

        #endregion

        public void onDeleteUser(string confId, GARNEMEX_Conf_Participator_Info info)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            Conf conf = getConfByConfId(confId);
            if (conf == null)
            {//falll into this means the node has been removed 
                return;
            }

            Conference.User deletedUser = m_globalParam.conference.getUser(conf,
                                                                    m_globalParam.garnemexSession.DefaultSession.cuId,
                                                                    m_globalParam.currentUser.id,
                                                                    m_globalParam.garnemexSession.DefaultSession.applyId);
            if (deletedUser == null) //删除会议节点
            {
                TreeNode deletedNode = getTreeNodeByConfid(confId);
                treeView_Conference.Nodes[0].Nodes.Remove(deletedNode);
                m_globalParam.conferenceRight.onConfDeleted(conf);
                if (tabControlConfOrSingle.SelectedTab == tabPageManageConference)
                {
                    ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                                                m_globalParam.garnemexSession.DefaultSession.session,
                                                Encoding.UTF8.GetBytes(confId),
                                                (int)GARNEMEX_CONF_TYPE.GARNEMEX_CONF_TYPE_MANAGEABLE_CONF);
                }
            }
            else if (m_currentConf == conf)
            {
                m_globalParam.conferenceRight.onDeleteUser(conf, info);
            }
        }

        public void MoveToConference()
        {
            FormMonitorMain mainForm = (FormMonitorMain)m_globalParam.mainForm;
            mainForm.leftPanelShiftButton.changeToConference();
        }

        private void treeView_Conference_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && treeView_Conference.GetNodeAt(e.X, e.Y) != null)
            {
                treeView_Conference.SelectedNode = treeView_Conference.GetNodeAt(e.X, e.Y);
            }
            m_globalParam.MonitorMainForm.StopTrayIconBlink();
        }

        private void ToolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            if (CuToInterface.showWinMsgBox(strConfirmContent, MessageBoxIcon.Warning, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                if (GetTabCtrlSelectedTab == TabCtrlSelectedTab.TabPageGroup)
                {
                    ConferenceInfo node_info = ConferenceInfo.getConferenct(treeView_Conference.SelectedNode);
                    if (node_info != null && node_info.type == ConfercenTreeNodeType.CONFERENCE)
                    {
                        bool bSucceed = m_globalParam.conference.deleteConference(node_info.conf.id, Conference.EExitStyle.DELETE);
                        if (!bSucceed)
                        {
                            treeView_Conference.Nodes[0].Nodes.Remove(treeView_Conference.SelectedNode);
                        }
                    }
                }
                else if (GetTabCtrlSelectedTab == TabCtrlSelectedTab.TabPageManageConf)
                {
                    ConferenceInfo node_info = ConferenceInfo.getConferenct(treeViewManageConf.SelectedNode);
                    if (node_info != null && node_info.type == ConfercenTreeNodeType.CONFERENCE)
                    {
                        bool bSucceed = m_globalParam.conference.deleteConference(node_info.conf.id, Conference.EExitStyle.DELETE);
                        if (!bSucceed)
                        {
                            treeViewManageConf.Nodes[0].Nodes.Remove(treeViewManageConf.SelectedNode);
                        }
                    }
                }

            }
        }

        public void onDeleteConf(string id)
        {
            Conf oneConf = null;
            foreach (TreeNode node in treeView_Conference.Nodes[0].Nodes)
            {
                ConferenceInfo oneInfo = node.Tag as ConferenceInfo;
                oneConf = oneInfo.info as Conf;
                if (id.Equals(oneConf.id, StringComparison.CurrentCultureIgnoreCase))
                {
                    m_ConfNodeManager.RemoveConferenceNode(node as TreeNodeConference);
                    break;
                }
            }

            foreach (TreeNode node in treeViewManageConf.Nodes[0].Nodes)
            {
                ConferenceInfo oneInfo = node.Tag as ConferenceInfo;
                oneConf = oneInfo.info as Conf;
                if (id.Equals(oneConf.id, StringComparison.CurrentCultureIgnoreCase))
                {
                    treeViewManageConf.Nodes[0].Nodes.Remove(node);
                    break;
                }
            }
            if (oneConf != null && id.Equals(oneConf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                m_globalParam.conferenceRight.onConfDeleted(oneConf);
            }
        }

        private void toolStripMenuItemFresh_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                m_globalParam.conference.clearMConfList();

                ManagedLayer_CuGetConfList(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                (int)SelraRix.GARNEMEX_CONF_TYPE.GARNEMEX_CONF_TYPE_RESTOREABLE_CONF);
            }
        }

        /// <summary>
        /// 根据树节点是否被选择，自定义树节点的绘图状态.
        /// </summary>
        private void treeView_Conference_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Rectangle rectangle = e.Node.Bounds;
            Font nodeFont = e.Node.NodeFont;
            if (nodeFont == null)
            {
                nodeFont = ((TreeView)sender).Font;
            }
            Brush textBrush = SystemBrushes.WindowText;

            Rectangle backgroundRectangle = Rectangle.Inflate(rectangle, 2, 0);
            if (e.Node == treeView_Conference.SelectedNode)
            {
                e.Graphics.FillRectangle(Brushes.CadetBlue, backgroundRectangle);
                textBrush = SystemBrushes.Window;
            }

            SizeF textSize = e.Graphics.MeasureString(e.Node.Text, nodeFont);
            Point textLocation = new Point(backgroundRectangle.X,
                                            backgroundRectangle.Y + (int)((backgroundRectangle.Height - textSize.Height) / 2));

            e.Graphics.DrawString(e.Node.Text, nodeFont, textBrush, textLocation.X, textLocation.Y);

        }

        private void ConferenceLeft_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        internal void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);//强制设置,使窗体的text能够转换

            this.strConfirmTitle = MultiLanguage.ConvertString("ConferenceLeft",
                                                                "strConfirmTitle",
                                                                "警告");
            strConfirmContent = MultiLanguage.ConvertString("ConferenceLeft",
                                                                "strConfirmContent",
                                                                "删除选中的会议？");
            m_globalParam.conferenceRight.ChangeLanguage();

            tabPageGroup.Text = MultiLanguage.ConvertString("ConferenceLeft",
                                                                "tabPageGroupText",
                                                                "群组");
            tabPageManageConference.Text = MultiLanguage.ConvertString("ConferenceLeft",
                                                                "tabPageManageConferenceText",
                                                                "管理群组");

            MultiLanguage.ChangeFont(this);
        }

        private void ToolStripMenuItemManage_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            manage = new FormManageConference(this.m_globalParam, m_session);
            manage.ShowDialog();
            manage = null;
        }

        public enum TabCtrlSelectedTab
        {
            TabPageGroup = 0,
            TabPageManageConf = 1,
            TabPageP2PTalk = 2,
            Other,
            TabPageConference = TabPageGroup,
            TabPageConfMonitor = TabPageGroup,
        };

        public TabCtrlSelectedTab GetTabCtrlSelectedTab
        {
            get
            {
                if (this.tabControlConfOrSingle.SelectedTab == tabPageGroup)
                {
                    return TabCtrlSelectedTab.TabPageGroup;
                }
                else if (this.tabControlConfOrSingle.SelectedTab == tabPageManageConference)
                {
                    return TabCtrlSelectedTab.TabPageManageConf;
                }
                else if (this.tabControlConfOrSingle.SelectedTab == tabPageP2PTalk)
                {
                    return TabCtrlSelectedTab.TabPageP2PTalk;
                }
                else
                {
                    return TabCtrlSelectedTab.Other;
                }
            }
        }

        private void tabControlConfOrSingle_Selected(object sender, TabControlEventArgs e)
        {
            //右边面板的会议列表随着左边会议列表的切换而变化
            if (this.tabControlConfOrSingle.SelectedTab == tabPageGroup)
            {
                if (treeView_Conference.SelectedNode != null && treeView_Conference.SelectedNode != this.treeView_Conference.Nodes[0])
                {
                    doActionAfterDoSend(treeView_Conference.SelectedNode);
                }
                else if (treeView_Conference.Nodes.Count > 0 && treeView_Conference.Nodes[0] != null && 
                    treeView_Conference.Nodes[0].Nodes.Count > 0 && treeView_Conference.Nodes[0].Nodes[0] != null)
                {
                    treeView_Conference.SelectedNode = treeView_Conference.Nodes[0].Nodes[0];
                }
                m_globalParam.conferenceRight.inviteYourselfAndMonitorIsVisible(false);
                m_globalParam.conferenceRight.ChangeToConferenceChat();

                m_globalParam.conferenceRight.LeftPanelSelectedConfPage();
            }
            else if (this.tabControlConfOrSingle.SelectedTab == tabPageManageConference)
            {
                if (!m_bGetManagedfList)
                {
                    GetManagedConfiList();
                }
                else
                {
                    if (treeViewManageConf.SelectedNode != null && treeViewManageConf.SelectedNode != this.treeViewManageConf.Nodes[0])
                    {
                        doActionAfterDoSend(treeViewManageConf.SelectedNode);
                    }
                    else if (treeViewManageConf.Nodes.Count > 0 && treeViewManageConf.Nodes[0] != null && 
                        treeViewManageConf.Nodes[0].Nodes.Count > 0 && treeViewManageConf.Nodes[0].Nodes[0] != null)
                    {
                        treeViewManageConf.SelectedNode = treeViewManageConf.Nodes[0].Nodes[0];
                    }
                    m_globalParam.conferenceRight.inviteYourselfAndMonitorIsVisible(true);
                    m_globalParam.conferenceRight.ChangeToConferenceChat();

                }
            }
            else if (this.tabControlConfOrSingle.SelectedTab == tabPageP2PTalk)
            {
                m_globalParam.conferenceRight.ChangeToP2PTalk();
                m_globalParam.p2pTalkMain.LeftPanelSelectedP2PTalkPage();
            }
        }

        private TreeNode onManageConfInfoComing(object obj, ConfercenTreeNodeType type)
        {
            TreeNode newNode = null;

            /// 中心节点。
            if (type == ConfercenTreeNodeType.CENTER)
            {
                Session session = obj as Session;
                if (treeViewManageConf.Nodes.Count == 0)
                {
                    TreeNode sessionNode = new TreeNode(session.Name);
                    sessionNode.ImageIndex = sessionNode.SelectedImageIndex = SESSION_ONLINE_INDEX;
                    sessionNode.Tag = new ConferenceInfo(session, type);
                    sessionNode.ContextMenuStrip = contextMenuStripManageConfSession;
                    this.treeViewManageConf.Nodes.Add(sessionNode);
                    newNode = sessionNode;
                }
            }

            /// 会议节点。
            else if (type == ConfercenTreeNodeType.CONFERENCE)
            {
                if (treeViewManageConf.Nodes.Count <= 0)
                {
                    return null;
                }

                if (treeViewManageConf.Nodes[0] == null)
                {
                    return null;
                }

                Conf conf = null;
                Conf refreshConf = obj as Conf;
                TreeNode node = null;
                ConferenceInfo confInfo = null;
                bool isFirstInsert = false;

                // 获取会议节点。
                foreach (TreeNode tn in treeViewManageConf.Nodes[0].Nodes)
                {
                    confInfo = tn.Tag as ConferenceInfo;
                    conf = confInfo.info as Conf;
                    if (refreshConf.id == conf.id)
                    {
                        node = tn;
                        isFirstInsert = true;
                        break;
                    }
                }

                // 非现有会议节点则创建节点。
                if (node == null)
                {
                    node = new TreeNode();
                }
                node.Text = refreshConf.name;

                node.Tag = new ConferenceInfo(refreshConf, ConfercenTreeNodeType.CONFERENCE);
                node.ImageIndex = node.SelectedImageIndex = CONFERENCE_INDEX; ;
                node.ContextMenuStrip = contextMenuStripNode;
                this.ToolStripMenuItemDelete.Enabled = true;

                if (isFirstInsert == false)
                {
                    treeViewManageConf.Nodes[0].Nodes.Add(node);
                }
                if (treeViewManageConf.Nodes[0].IsExpanded == false)
                {
                    treeViewManageConf.Nodes[0].Expand();
                }

                newNode = node;
            }

            return newNode;
        }

        public void isRefreshManageConfInfo()
        {
            if (GetTabCtrlSelectedTab == TabCtrlSelectedTab.TabPageManageConf)
            {
                ConferenceInfo node_info = ConferenceInfo.getConferenct(treeViewManageConf.SelectedNode);
                if (node_info != null && node_info.type == ConfercenTreeNodeType.CONFERENCE)
                {
                    Conf conf = node_info.conf;
                    ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                                                m_globalParam.garnemexSession.DefaultSession.session,
                                                Encoding.UTF8.GetBytes(conf.id),
                                                (int)GARNEMEX_CONF_TYPE.GARNEMEX_CONF_TYPE_MANAGEABLE_CONF);
                }
            }
        }

        private void treeViewManageConf_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ConferenceInfo info = ConferenceInfo.getConferenct(e.Node);
            if (info != null && info.type == ConfercenTreeNodeType.CONFERENCE)
            {
                timerDelay.Interval = iDelayInterval;
                timerDelay.Start();
            }
        }

        private void treeViewManageConf_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && (this.treeViewManageConf.GetNodeAt(e.X, e.Y) != null))
            {
                this.treeViewManageConf.SelectedNode = this.treeViewManageConf.GetNodeAt(e.X, e.Y);
            }
        }

        private void toolStripMenuItemMsgManager_Click(object sender, EventArgs e)
        {
            if (m_globalParam.formMessageManager == null)
            {
                m_globalParam.formMessageManager = new FormMessageManager(m_globalParam);

                m_globalParam.formMessageManager.GetDelConfList();
                m_globalParam.formMessageManager.ShowDialog();
                m_globalParam.formMessageManager = null;
            }
        }

        /// <summary>
        /// 判断选中的会议节点是否显示
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        public bool isDisplayConf(TreeNode treeNode)
        {
            bool bDisplayConf = false;

            if (tabControlConfOrSingle.SelectedTab == tabPageGroup)
            {
                if (this.treeView_Conference.SelectedNode == treeNode)
                {
                    bDisplayConf = true;
                }
            }
            else if (tabControlConfOrSingle.SelectedTab == tabPageManageConference)
            {
                if (this.treeViewManageConf.SelectedNode == treeNode)
                {
                    bDisplayConf = true;
                }
            }

            return bDisplayConf;
        }

        private void toolStripMenuItemManageConfFresh_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                m_globalParam.conference.clearMConfList();

                ManagedLayer_CuGetConfList(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                (int)SelraRix.GARNEMEX_CONF_TYPE.GARNEMEX_CONF_TYPE_MANAGEABLE_CONF);
            }
        }

        /// <summary>
        /// 图集管理消息管理器查找历史记录的接口
        /// </summary>
        /// <param name="conf"></param>
        private void searchHistoryMsg(Conf conf)
        {
            if (conf != null && conf.IsSendHistoryMsgSearch == false && conf.HistoryMsgList.Count < PANEL_DISPALY_HISTORY_MSG_MAX_COUNT && m_globalParam.m_SearchConfMsg != null)
            {
                bool bSucceed = false;
                GARNEMEX_Search_Request request = new GARNEMEX_Search_Request();
                request.stSearchInfo.iPostition = 0;
                request.stSearchInfo.iCount = PANEL_DISPALY_HISTORY_MSG_MAX_COUNT - conf.HistoryMsgList.Count;
                request.stSearchInfo.iType = (int)GARNEMEX_SEARCH.GARNEMEX_SEARCH_MSG_IM;
                GARNEMEX_Search_IMMsgFilter imMsg = new GARNEMEX_Search_IMMsgFilter();
                imMsg.szConfID = conf.id;
                imMsg.szSendUserID = "";
                imMsg.szRecvUserID = "";
                if (conf.HistoryMsgList.Count > 0)
                {
                    GARNEMEX_History_IMMsg oneMsg = (GARNEMEX_History_IMMsg)conf.HistoryMsgList[conf.HistoryMsgList.Count - 1];
                    GARNEMEX_WallTime time = oneMsg.stMsg.msgSendTime;
                    DateTime historyStartTime = new DateTime((int)time.iYear, (int)time.iMonth, (int)time.iDay, (int)time.iHour, (int)time.iMinute, (int)time.iSecond);
                    imMsg.iStartTime = m_globalParam.m_SearchConfMsg.getSec(historyStartTime.AddDays(-SEARCH_DAY_COUNT).AddSeconds(-1), true); //搜索时间段为历史消息时间的前一周，开始时间比历史消息时间少一秒
                    imMsg.iEndTime = m_globalParam.m_SearchConfMsg.getSec(historyStartTime.AddSeconds(-1), true);
                }
                else //没有历史消息
                {
                    ConferenceDialogReceived.ReceivedData firstMsg = getChatPanelFirstMsg(conf.id);
                    if (firstMsg != null)
                    {
                        GARNEMEX_WallTime time = firstMsg.listData[0].singleIMMsgData.imMsg.msgSendTime;
                        DateTime historyStartTime = new DateTime((int)time.iYear, (int)time.iMonth, (int)time.iDay, (int)time.iHour, (int)time.iMinute, (int)time.iSecond);
                        imMsg.iStartTime = m_globalParam.m_SearchConfMsg.getSec(historyStartTime.AddDays(-SEARCH_DAY_COUNT).AddSeconds(-1), true);
                        imMsg.iEndTime = m_globalParam.m_SearchConfMsg.getSec(historyStartTime.AddSeconds(-1), true);
                    }
                    else
                    {
                        DateTime endTime = System.DateTime.Now;
                        endTime = endTime.AddDays(-SEARCH_DAY_COUNT);
                        imMsg.iStartTime = m_globalParam.m_SearchConfMsg.getSec(endTime, false);
                    }
                }

                imMsg.iHasBeenRecv = -1;
                imMsg.iOption = (int)GARNEMEX_SEARCH_FLAG.GARNEMEX_SEARCH_FLAG_MSG_IM;
                bSucceed = m_globalParam.m_SearchConfMsg.SearchInterfaceToMsgManager(request, imMsg, null);

                if (bSucceed)
                {
                    conf.IsSendHistoryMsgSearch = true;
                }
            }
        }

        /// <summary>
        /// 聊天面板中最早的消息
        /// </summary>
        /// <param name="confId"></param>
        /// <returns></returns>
        public ConferenceDialogReceived.ReceivedData getChatPanelFirstMsg(string confId)
        {
            return m_globalParam.conferenceRight.getChatPanelFirstMsg(confId);
        }
        /// <summary>
        /// 设置“查看更多历史消息”按钮是否显示
        /// </summary>
        /// <param name="confId"></param>
        /// <param name="bVisible"></param>
        public void seeMoreMsgControlIsVisible(string confId, bool bVisible)
        {
            m_globalParam.conferenceRight.seeMoreMsgControlIsVisible(confId, bVisible);
        }

        private void treeView_Conference_MouseMove(object sender, MouseEventArgs e)
        {
            m_globalParam.IfAdapter.StopTrayIconBlink();
        }
        private void treeViewManageConf_MouseMove(object sender, MouseEventArgs e)
        {
            m_globalParam.IfAdapter.StopTrayIconBlink();
        }


        private void treeView_Conference_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (ClickNodeIcon(e.Location, e.Node.Bounds))
            {

                TreeNodeConference node = (TreeNodeConference)e.Node;
                if (node == treeView_Conference.Nodes[0]) //会话节点
                {
                    return;
                }

                ConferenceInfo info = ConferenceInfo.getConferenct(node);
                if (info == null)
                {
                    return;
                }

                Conf conf = info.conf;
                m_currentConf = conf;

                if (conf.status == Conf.Status.Started)
                {
                    Conference.User loginUser = m_globalParam.conference.getLoginUser(conf);
                    if (loginUser != null && loginUser.StatusCode >= 2)
                    {
                        m_globalParam.conference.leaveConference(conf);
                    }
                    else
                    {
                        m_globalParam.conference.returnConference(conf);
                    }
                }
            }

            m_globalParam.conferenceRight.ChangeToConferenceChat();
        }

        //判断是否点击在节点图标上
        private bool ClickNodeIcon(Point clickPoint, Rectangle nodeRect)
        {
            const int  imageWidth = 48;
            const int imageHeight = 24;

            int imageStartX = 0;
            int imageStartY = 0;

            int iOffset = clickPoint.X - nodeRect.X;
            if (iOffset >= 0) //获取第一个Image
            {
                return false;
            }
            imageStartX = imageWidth + iOffset;
            imageStartY = clickPoint.Y;
            if (imageStartX >= 0 && imageStartX <= imageHeight && imageStartY >= 0 && imageStartY <= (nodeRect.Height + nodeRect.Location.Y))
            {
                return true;
            }
            return false;
        }

        private void treeView_Conference_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ConferenceInfo info = ConferenceInfo.getConferenct(e.Node);
            if (info != null && info.type == ConfercenTreeNodeType.CONFERENCE)
            {
                if (this.m_currentConf != null && !this.m_currentConf.id.Equals(info.conf.id))
                {
                    //切换操作，需切换显示
                    if (this.m_globalParam.conferenceRight != null)
                    {
                        this.m_globalParam.conferenceRight.SpeakBtnIsEnabled(false);
                    }
                }

                this.m_currentConf = info.conf;

                timerDelay.Interval = iDelayInterval;
                timerDelay.Start();
            }

        }

        public void onReturnConfFailed(string id)
        {
            if (id.Length <= 0)
            {
                return;
            }

            Conf conf = m_globalParam.conference.getConf(id);
            if (conf == null)
            {
                return;
            }
            conf.m_bWantReturn = false;
        }

        public TreeNode GetSelectedConferenceNode()
        {
            return treeView_Conference.SelectedNode;
        }

        public void SelectedConferenctNode(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            if (treeView_Conference.Nodes.Count <= 0 || treeView_Conference.Nodes[0].Nodes.Count <= 0)
            {
                return;
            }
            treeView_Conference.SelectedNode = node;
        }

        public TreeView GetTreeView_Conference
        {
            get { return this.treeView_Conference; }
        }

        #region P2PTalk 点对点聊天

        private void treeViewP2PTalk_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            m_globalParam.p2pTalk.OnTreeView_DrawNode(sender, e);
        }

        private void treeViewP2PTalk_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            m_globalParam.p2pTalk.P2PTalk_NodeMouseClick(sender, e);
        }

        private void treeViewP2PTalk_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            m_globalParam.p2pTalk.P2PTalk_NodeMouseDoubleClick(sender, e);
        }

        public void SelectTabPageP2PTalk()
        {
            this.tabControlConfOrSingle.SelectedTab = this.tabPageP2PTalk;
        }

        private void toolStripMenuItemP2PMsgManager_Click(object sender, EventArgs e)
        {
            if (m_globalParam.formMessageManager == null)
            {
                m_globalParam.formMessageManager = new FormMessageManager(m_globalParam);

                m_globalParam.formMessageManager.GetDelConfList();
                m_globalParam.formMessageManager.ShowDialog();
                m_globalParam.formMessageManager = null;
            }
        }

        public ContextMenuStrip GetContextMenuStripP2PTalkSession()
        {
            return this.contextMenuStripP2PTalkSession;
        }
        #endregion


        #region 全呼功能

        private void formGeneralCallInitial()
        {
            m_FormGeneralCall = new FormGeneralCall(m_globalParam);
        }

        //全呼功能
        private void toolStripMenuItemGeneralCall_Click(object sender, EventArgs e)
        {
            if (m_FormGeneralCall != null)
            {
                ArrayList oldListen = LeaveListenConf();
                m_FormGeneralCall.CreateConfAndStart(oldListen);
            }
        }

        public void onCreateConfForGeneralCall(Conf conf)
        {
            if (m_globalParam.generalCallWindow != null)
            {
                m_globalParam.generalCallWindow.onCreateConf(conf);
            }
        }

        public void onGetOnlineUserList(ArrayList onlineuserList)
        {
            if (m_FormGeneralCall != null)
            {
                m_FormGeneralCall.onGetOnlineUserList(onlineuserList);
            }

            if (m_addUser != null && !m_addUser.IsDisposed)
            {
                m_addUser.onGetOnlineUserList(onlineuserList);
            }

            if (m_globalParam.generalCallWindow != null)
            {
                m_globalParam.generalCallWindow.onGetOnlineUserList(onlineuserList);
            }
        }

        public void OnStartOrEndSpeak(Conference.User user, int submethod)
        {
            if (m_globalParam.generalCallWindow != null)
            {
                m_globalParam.generalCallWindow.OnStartOrEndSpeak(user, submethod);
            }

            if (m_FormBeGeneralCall != null)
            {
                m_FormBeGeneralCall.OnStartOrEndSpeak(user, submethod);
            }
        }

        public void OnUserLoginOrLogout(GARNEMEX_Event_Source source)
        {
        }

        public void OnConfUserLoginOut(Conf conf, GARNEMEX_Conf_Participator_Info partInfo, int submethod, int iOldParticipatorStatus)
        {
            if (m_globalParam.generalCallWindow != null)
            {
                m_globalParam.generalCallWindow.OnConfUserLoginOut(conf, partInfo, submethod, iOldParticipatorStatus);
            }

            if (m_FormBeGeneralCall != null)
            {
                m_FormBeGeneralCall.OnConfUserLoginOut(conf, partInfo, submethod);
            }
        }

        #endregion

        private void toolStripMenuItemGeneralCallV2_Click(object sender, EventArgs e)
        {
            if (m_addUser != null)
            {
                m_addUser.Dispose();
                m_addUser = null;
            }

            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            //向服务器获取在线终端列表
            if (!SUCCEEDED(ManagedLayer_CuGetOnlineUserList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session)))
            {
                return;
            }


            m_addUser = new FormConfAddUser(this.m_globalParam, null, FormConfAddUser.EFunctionType.SelectUser);
            m_addUser.SetInterfaceDisplay();
            if (m_addUser.ShowDialog() == DialogResult.OK)
            {
                if (m_globalParam.generalCallWindow != null)
                {
                    //离开当前正侦听的组并记录下来以便停止发言时重新自动加入
                    ArrayList oldListen = LeaveListenConf();
                    ArrayList newPlaybackList = new ArrayList();
                    newPlaybackList = m_addUser.GetAllSelectedUser();
                    m_globalParam.generalCallWindow.CreateConfAndStart(oldListen, newPlaybackList);
                }
            }
            m_addUser.Dispose();
            m_addUser = null;
        }
        


        public FormBeGeneralCall GetFormBeGeneralCall()
        {
            return m_FormBeGeneralCall;
        }

        public void ShowFormBeGeneralCall(ArrayList listenConfList, string confId, bool needGetConfInfo)
        {
            if (m_FormBeGeneralCall == null)
            {
                m_FormBeGeneralCall = new FormBeGeneralCall(m_globalParam, listenConfList);
            }

            if (needGetConfInfo)
            {
                ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                                            m_globalParam.garnemexSession.DefaultSession.session,
                                            Encoding.UTF8.GetBytes(confId),
                                            (int)GARNEMEX_CONF_TYPE.GARNEMEX_CONF_TYPE_RESTOREABLE_CONF);
            }
            m_FormBeGeneralCall.AddDialogReceived();
            m_FormBeGeneralCall.ShowDialog();

            m_FormBeGeneralCall = null;
        }

        public void OnGetConfInfoForFormBeGeneralCall(Conf conf)
        {
            if (m_FormBeGeneralCall != null)
            {
                m_FormBeGeneralCall.OnGetConfInfo(conf);
            }
        }

        public void OnGetUserInfoOfConf(Conf conf, UserGroupInfo.UserInfo userInfo)
        {
            if (m_FormBeGeneralCall != null)
            {
                m_FormBeGeneralCall.OnGetUserInfoOfConf(conf, userInfo);
            }
        }

        /// <summary>
        /// 保存会场离开了的会场列表并离开
        /// </summary>
        /// <returns></returns>
        public ArrayList LeaveListenConf()
        {
            ArrayList listLeave = new ArrayList();
            if (this.treeView_Conference.Nodes.Count > 0)
            {
                if (this.treeView_Conference.Nodes[0] != null)
                {
                    ConferenceInfo info;
                    Conf oneConf;
                    foreach (TreeNode oneNode in this.treeView_Conference.Nodes[0].Nodes)
                    {
                        info = oneNode.Tag as ConferenceInfo;
                        oneConf = info.info as Conf;
                        if (oneConf.status == Conf.Status.Started)
                        {
                            foreach (Conference.User item in oneConf.userList)
                            {
                                if (item.id.Equals(m_globalParam.garnemexSession.DefaultSession.cuId, StringComparison.CurrentCultureIgnoreCase) &&
                                    item.cuUserName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase) &&
                                    item.applyID == m_globalParam.garnemexSession.DefaultSession.applyId)
                                {
                                    if (item.UserStatus == Conference.User.Status.INSEAT || item.UserStatus == Conference.User.Status.SPEAKING)
                                    {
                                        //纪录离开前的会场列表
                                        m_globalParam.conference.leaveConference(oneConf);
                                        listLeave.Add(oneConf);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return listLeave;
        }

        /// <summary>
        /// 记录多画面会议侦听状态
        /// </summary>
        public void multipleGroupListenStatusRecord()
        {
            if (this.m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            ArrayList listOnlist = new ArrayList();

            //在获取当前用户下的会议进行记录保存
            if (this.treeView_Conference.Nodes.Count > 0)
            {
                if (this.treeView_Conference.Nodes[0] != null)
                {
                    ConferenceInfo info;
                    Conf oneConf;
                    foreach (TreeNode oneNode in this.treeView_Conference.Nodes[0].Nodes)
                    {
                        info = oneNode.Tag as ConferenceInfo;
                        oneConf = info.info as Conf;
                        if (oneConf.status == Conf.Status.Started)
                        {
                            foreach (Conference.User item in oneConf.userList)
                            {
                                if (item.id.Equals(m_globalParam.garnemexSession.DefaultSession.cuId, StringComparison.CurrentCultureIgnoreCase) &&
                                    item.cuUserName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)
                                    && item.applyID == m_globalParam.garnemexSession.DefaultSession.applyId)
                                {
                                    //记录当前用户参加的会议，只记录发言或收听的会议
                                    if (item.UserStatus == Conference.User.Status.INSEAT
                                        || item.UserStatus == Conference.User.Status.SPEAKING)
                                    {
                                        listOnlist.Add(oneConf.id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            try
            {
                if (m_globalParam.garnemexSession.DefaultSession == null || !(m_globalParam.garnemexSession.DefaultSession.status))
                {
                    return;
                }

                string strLocalPath = m_globalParam.localData.ClientRecordSaveLocation(
                                                                    m_globalParam.garnemexSession.DefaultSession.ip,
                                                                    m_globalParam.garnemexSession.DefaultSession.port,
                                                                    m_globalParam.currentUser.id);
                if (Directory.Exists(strLocalPath) == false)
                {
                    Directory.CreateDirectory(strLocalPath);
                }
                string strSaveLocalPath = strLocalPath + @"multipleGroupListenStatus.txt";
                if (listOnlist.Count > 0)
                {
                    StreamWriter sw = new StreamWriter(strSaveLocalPath, false, Encoding.Default); //false 表示覆盖写
                    foreach (string item in listOnlist)
                    {
                        sw.WriteLine(item);
                    }
                    sw.Close();
                    sw.Dispose();
                }
                else
                {
                    FileOperation.FileDelete(strSaveLocalPath);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 恢复多画面会议侦听状态
        /// </summary>
        private void multipleGroupListenStatusRestore()
        {
            //用户不允许控制否
            if (m_globalParam.config.RestoreMultipleGroupListenStatus == false)
            {
                return;
            }

            //从文件读取保存的记录
            try
            {
                string strLocalPath = m_globalParam.localData.ClientRecordSaveLocation(
                                                                    m_globalParam.garnemexSession.DefaultSession.ip,
                                                                    m_globalParam.garnemexSession.DefaultSession.port,
                                                                    m_globalParam.currentUser.id);

                string file = strLocalPath + @"multipleGroupListenStatus.txt";
                if (System.IO.File.Exists(file) == false)
                {
                    strLocalPath = m_globalParam.localData.MultipleGroupListenStatusLocation();
                    file = strLocalPath + m_globalParam.garnemexSession.DefaultSession.ip + @"_"
                                    + Convert.ToString(m_globalParam.garnemexSession.DefaultSession.port) + @"_"
                                    + m_globalParam.currentUser.id + @".txt";

                    if (System.IO.File.Exists(file) == false)
                    {
                        return;
                    }
                }

                if (System.IO.File.Exists(file))
                {
                    m_arrListenConfId = new ArrayList();
                    StreamReader sr = new StreamReader(file, Encoding.Default, true);
                    string line = "";
                    while ((line = sr.ReadLine()) != null)
                    {
                        m_arrListenConfId.Add(line);
                    }
                    sr.Close();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 恢复会议侦听状态
        /// </summary>
        /// <param name="confId"></param>
        private void restoreListenStatus(string confId)
        {
            foreach (string item in m_arrListenConfId)
            {
                if (item.Equals(confId))
                {
                    Conf conf = m_globalParam.conference.getConf(confId);
                    if (conf != null)
                    {
                        sendRestoreCmd(confId);
                    }
                    conf.bHasRestoreListenStatus = true;
                }
            }
        }

        /// <summary>
        /// 恢复会议侦听状态
        /// </summary>
        /// <param name="confId"></param>
        private void sendRestoreCmd(string confId)
        {
            if (this.treeView_Conference.Nodes.Count > 0)
            {
                if (this.treeView_Conference.Nodes[0] != null)
                {
                    Conf conf;
                    ConferenceInfo info;
                    foreach (TreeNode oneNode in this.treeView_Conference.Nodes[0].Nodes)
                    {
                        info = oneNode.Tag as ConferenceInfo;
                        conf = info.info as Conf;
                        if (confId.Equals(conf.id) && conf.status == Conf.Status.Started)
                        {
                            m_globalParam.conference.returnConference(conf);
                        }
                    }
                }
            }
        }


        #region 在某个会议中创建会议

        /// <summary>
        /// 在该会议中创建会议
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCreateConf_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || false == m_globalParam.garnemexSession.DefaultSession.status)
            {
                return;
            }

            if (m_formCreateConfInConf == null)
            {
                ConferenceInfo conferenceInfo = null;
                if (GetTabCtrlSelectedTab == TabCtrlSelectedTab.TabPageGroup)
                {
                    conferenceInfo = ConferenceInfo.getConferenct(treeView_Conference.SelectedNode);
                }
                else if (GetTabCtrlSelectedTab == TabCtrlSelectedTab.TabPageManageConf)
                {
                    conferenceInfo = ConferenceInfo.getConferenct(treeViewManageConf.SelectedNode);
                }

                if (conferenceInfo != null && conferenceInfo.type == ConfercenTreeNodeType.CONFERENCE && conferenceInfo.conf != null)
                {
                    m_formCreateConfInConf = new FormCreateConfInConf(conferenceInfo.conf, m_globalParam);

                    if (m_formCreateConfInConf.ShowDialog() == DialogResult.OK)
                    {
                        IntPtr createInfoPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_BaseInfo)));
                        GARNEMEX_Conf_BaseInfo createInfo = new GARNEMEX_Conf_BaseInfo();

                        createInfo.iConfStatus = (m_formCreateConfInConf.ConfAutoStarted()) ? 1 : 0;
                        createInfo.szName = m_formCreateConfInConf.ConferenceName;
                        createInfo.iMode = m_formCreateConfInConf.BVSDKConferenceMode;
                        createInfo.szPassword = m_formCreateConfInConf.Password;
                        Marshal.StructureToPtr(createInfo, createInfoPtr, false);


                        if (!SUCCEEDED(
                                        ManagedLayer_ConfCreate(m_globalParam.garnemexSdkHandle,
                                                            m_globalParam.garnemexSession.DefaultSession.session,
                                                            Encoding.UTF8.GetBytes(m_globalParam.garnemexSession.DefaultSession.id),
                                                            createInfoPtr))
                            )
                        {
                            Marshal.FreeHGlobal(createInfoPtr);
                        }
                        else
                        {
                            m_infoList = m_formCreateConfInConf.getAllSelectedUser();
                        }
                    }
                }
                m_formCreateConfInConf.Dispose();
                m_formCreateConfInConf = null;
            }
        }

        /// <summary>
        /// 添加会议组
        /// </summary>
        /// <param name="conf"></param>
        public void addConfUser(Conf conf)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || conf == null || m_infoList.Count <= 0)
            {
                return;
            }

            IntPtr addConfUserPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)) * (m_infoList.Count));
            IntPtr currentPtr = addConfUserPtr;
            foreach (GARNEMEX_Conf_Participator_Info info in m_infoList)
            {
                Marshal.StructureToPtr(info, currentPtr, false);
                currentPtr += Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info));
            }
            if (!SUCCEEDED(ManagedLayer_ConfAddParticipator(
                                                m_globalParam.garnemexSdkHandle,
                                                m_globalParam.garnemexSession.DefaultSession.session,
                                                Encoding.UTF8.GetBytes(conf.id), addConfUserPtr,
                                                m_infoList.Count))
                )
            {
                Marshal.FreeHGlobal(addConfUserPtr);
            }
            m_infoList = null;

        }

        public int GetUnReadConferenceMsg()
        {
            if (treeView_Conference.Nodes.Count <= 0 || treeView_Conference.Nodes[0].Nodes.Count <= 0)
            {
                return 0;
            }
            int unread = 0;
            TreeNodeConference node = (TreeNodeConference)treeView_Conference.Nodes[0];
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                TreeNodeConference temp = (TreeNodeConference)node.Nodes[i];
                if ((unread = ConferenceInfo.getConferenct(temp).iMessageCount) > 0)
                {
                    break;
                }
            }
            return unread;
        }

        public TreeNode GetUnReadConferenceNode()
        {
            if (treeView_Conference.Nodes.Count <= 0 || treeView_Conference.Nodes[0].Nodes.Count <= 0)
            {
                return null;
            }

            TreeNodeConference node = (TreeNodeConference)treeView_Conference.Nodes[0]; //会话节点
            TreeNodeConference searchNode = null;
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                TreeNodeConference temp = (TreeNodeConference)node.Nodes[i];
                if (ConferenceInfo.getConferenct(temp).iMessageCount > 0)
                {
                    searchNode = temp;
                    break;
                }
            }
            return searchNode;
        }

        /// <summary>
        /// 切换到群组选项卡
        /// </summary>
        public void SelectConferenctTabPage()
        {
            tabControlConfOrSingle.SelectedTab = tabControlConfOrSingle.SelectedTab != tabPageGroup ? tabPageGroup : tabControlConfOrSingle.SelectedTab;
        }
        /// <summary>
        /// 切换到点对点聊天选项卡
        /// </summary>
        public void SelectP2PTalkTabPage()
        {
            tabControlConfOrSingle.SelectedTab = tabControlConfOrSingle.SelectedTab != tabPageP2PTalk ? tabPageP2PTalk : tabControlConfOrSingle.SelectedTab;
            m_globalParam.conferenceRight.ChangeToP2PTalk();
            m_globalParam.p2pTalkMain.LeftPanelSelectedP2PTalkPage();
            m_globalParam.p2pTalkMain.AutoSelectP2PTalkNodeDialog();
        }
        #endregion

        public void ShowFormRinging(Conf conf, long iMsgId, string sourceId, int sourceIndex)
        {
            if (m_formRinging == null)
            {
                m_formRinging = new FormRinging(m_globalParam);
            }
            m_formRinging.AddRingingInstance(conf, iMsgId, sourceId, sourceIndex);
            m_globalParam.MonitorMainForm.StartPlayRingingSound();

            m_formRinging.ShowDialog();
            m_formRinging.Dispose();
            m_formRinging = null;
        }

        private bool UserIsListenConf(Conf oneConf)
        {
            
            bool bResult = false;
            if (oneConf.status == Conf.Status.Started)
            {
                
                foreach (Conference.User item in oneConf.userList)
                {
                    if (item.id.Equals(m_globalParam.garnemexSession.DefaultSession.cuId, StringComparison.CurrentCultureIgnoreCase) 
                        && item.cuUserName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)
                        && item.applyID == m_globalParam.garnemexSession.DefaultSession.applyId)
                    {
                        if (item.UserStatus == Conference.User.Status.INSEAT || item.UserStatus == Conference.User.Status.SPEAKING)
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }
            
            return bResult;
        }

        private void toolStripMenuItemTop_Click(object sender, EventArgs e)
        {
            ConferenceInfo info = ConferenceInfo.getConferenct(treeView_Conference.SelectedNode);
            if (info != null && info.type == ConfercenTreeNodeType.CONFERENCE)
            {
                TreeNodeConference node = (TreeNodeConference)treeView_Conference.SelectedNode;

                if (node.IsTop)
                {
                    //当前置顶节点下移
                    TreeNodeMoveDown(node);
                    node.IsTop = false;
                }
                else
                {
                    node.IsTop = true;
                    TreeNodeMoveUp(node);
                }
            }

        }

        private void TreeNodeMoveUp(TreeNodeConference node)
        {
            if (node.Index == 0)
            {
                return;
            }
 
            m_ConfNodeManager.RemoveConfNode(node);
            m_ConfNodeManager.InsertConferenceNode(0, node,true);

        }

        private void TreeNodeMoveDown(TreeNodeConference node)
        {
            //每次从第一个位置往下查找第一个非置顶节点的位置
            int iFirstNoTopNodeIndex = GetFirstNoTopNodeIndex();
            if ((1 == (iFirstNoTopNodeIndex - node.Index))//已经是最后置顶节点
                || (-1 == iFirstNoTopNodeIndex && node == treeView_Conference.Nodes[0].LastNode))//已经是最后节点
            {
                return;
            }
            else
            {
                m_ConfNodeManager.RemoveConfNode(node);
                int insertIndex = 0;
                if (-1 != iFirstNoTopNodeIndex)
                {
                    insertIndex = iFirstNoTopNodeIndex - 1;
                }
                else
                {
                    insertIndex = treeView_Conference.Nodes[0].Nodes.Count;
                }
                m_ConfNodeManager.InsertConferenceNode(insertIndex, node, false);
            }
        }

        private int GetFirstNoTopNodeIndex()
        {
            int index = -1;
            for (int i = 0; i < treeView_Conference.Nodes[0].Nodes.Count; i++)
            {
                TreeNodeConference tempNode = (TreeNodeConference)treeView_Conference.Nodes[0].Nodes[i];
                if (!tempNode.IsTop)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        private void treeView_Conference_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNode node = treeView_Conference.GetNodeAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right && node != null)
            {
                ConferenceInfo info = ConferenceInfo.getConferenct(node);
                if (info != null && info.type == ConfercenTreeNodeType.CONFERENCE)
                {
                    toolStripMenuItemTop.Visible = true;

                    TreeNodeConference tempNode = (TreeNodeConference)node;
                    if (tempNode.IsTop)
                    {
                        this.toolStripMenuItemTop.Text = MultiLanguage.ConvertString("ConferenceLeft", "strCancelGroupTop", "取消置顶");
                    }
                    else
                    {
                        this.toolStripMenuItemTop.Text = MultiLanguage.ConvertString("ConferenceLeft", "strGroupTop", "置顶");
                    }
                }
            }
        }

        private void treeViewManageConf_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNode node = treeViewManageConf.GetNodeAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right && node != null)
            {
                this.toolStripMenuItemTop.Visible = false;
            }
        }

        public void RecordTopGroup()
        {
            ArrayList listOnlist = new ArrayList();

            //在获取当前用户下的会议进行记录保存
            if (this.treeView_Conference.Nodes.Count > 0)
            {
                if (this.treeView_Conference.Nodes[0] != null)
                {
                    foreach (TreeNodeConference node in this.treeView_Conference.Nodes[0].Nodes)
                    {
                        ConferenceInfo info = node.Tag as ConferenceInfo;
                        Conf oneConf = info.info as Conf;

                        if (node.IsTop)
                        {
                            listOnlist.Add(oneConf.id);
                        }
                    }
                }
            }
            try
            {
                if (m_globalParam.garnemexSession.DefaultSession == null || !(m_globalParam.garnemexSession.DefaultSession.status))
                {
                    return;
                }

                string strLocalPath = m_globalParam.localData.ClientRecordSaveLocation(
                                                                    m_globalParam.garnemexSession.DefaultSession.ip,
                                                                    m_globalParam.garnemexSession.DefaultSession.port,
                                                                    m_globalParam.currentUser.id);
                if (Directory.Exists(strLocalPath) == false)
                {
                    Directory.CreateDirectory(strLocalPath);
                }
                string strSaveLocalPath = strLocalPath + @"topGroup.txt";
                if (listOnlist.Count > 0)
                {
                    StreamWriter sw = new StreamWriter(strSaveLocalPath, false, Encoding.Default); //false 表示覆盖写
                    foreach (string item in listOnlist)
                    {
                        sw.WriteLine(item);
                    }
                    sw.Close();
                    sw.Dispose();
                }
                else
                {
                    FileOperation.FileDelete(strSaveLocalPath);
                }
            }
            catch
            { }
        }

        private void GetTopGroupRecord()
        {
            //从文件读取保存的记录
            try
            {
                string strLocalPath = m_globalParam.localData.ClientRecordSaveLocation(
                                                                    m_globalParam.garnemexSession.DefaultSession.ip,
                                                                    m_globalParam.garnemexSession.DefaultSession.port,
                                                                    m_globalParam.currentUser.id);

                string file = strLocalPath + @"topGroup.txt";
                if (System.IO.File.Exists(file))
                {
                    m_arrTopGroupId = new ArrayList();
                    StreamReader sr = new StreamReader(file, Encoding.Default, true);
                    string line = "";
                    while ((line = sr.ReadLine()) != null)
                    {
                        m_arrTopGroupId.Add(line);
                    }
                    sr.Close();
                }
            }
            catch
            { }
        }

        private int JudgeIsTopGroup(string confId)
        {
            int index = -1;
            for (int i = 0; i < m_arrTopGroupId.Count; i++)
            {
                if (m_arrTopGroupId[i].Equals(confId))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
    }
}
