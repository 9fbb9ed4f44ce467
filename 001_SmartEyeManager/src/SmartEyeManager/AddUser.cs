/*
 * Runs a wizard dialog that creates or edits a user or a user group and sends the result as one
 * network command. The constructor chosen sets the mode: an AddUserOne or AddGroupOne control
 * fills the first page, and m_group, m_user2Modify and m_modifyGroup steer every later branch.
 * Pages 1 and 2 reuse treeViewResourceList, first for configurable Pu nodes and then for browsable
 * channels. On each page change the tree's node objects are parked in m_configDeviceTree or
 * m_browseDeviceTree, so checks survive navigation. buttonOK_Click marshals the checked nodes into
 * unmanaged structs for netCmdSender, and a search box shows linked copies in
 * treeViewSearchDisplay.
 */
namespace SmartEyeManager
{
    #region usings

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using SelraRix;
    using static SelraRix.CuSession;
    using static SelraRix.UserGroupInfo;
    using SmartEyeManager.CustomControls;
    using static SelraRix.NetworkCmdSend;
    using SmartEyeManager.Properties;
    
    #endregion

    /// <summary>
    /// 添加用户
    /// </summary>
    public class AddUser : Form
    {
        #region Constants and Fields

        /// <summary>
        /// 添加用户步骤
        /// </summary>
        private const int STEP_FILL_USR_INFO = 0;

        /// <summary>
        /// 添加用户步骤
        /// </summary>
        private const int STEP_CONFIG_DEVICE = 1;

        /// <summary>
        /// 添加用户步骤
        /// </summary>
        private const int STEP_BROWSE_DEVICE = 2;

        /// <summary>
        /// 添加用户图片索引
        /// </summary>
        public const int IMAGE_IDX_PU_ON = 0;

        /// <summary>
        /// 添加用户图片索引
        /// </summary>
        public const int IMAGE_IDX_PU_OFF = 1;

        /// <summary>
        /// 添加用户图片索引
        /// </summary>
        private const int IMAGE_IDX_CHANNEL_ON = 2;

        /// <summary>
        /// 添加用户图片索引
        /// </summary>
        private const int IMAGE_IDX_CHANNEL_OFF = 3;

        /// <summary>
        /// 添加用户Tree视图层次
        /// </summary>
        private const int TREE_VIEW_LEVEL_PU = 0;

        /// <summary>
        /// 添加用户视图层次
        /// </summary>
        private const int TREE_VIEW_LEVEL_CHANNEL = 1;

        /// <summary>
        /// 设备正常图片
        /// </summary>
        private const int IMG_DEVICE_IDX_PU = 0;

        /// <summary>
        /// 设备掉线图片
        /// </summary>
        private const int IMG_DEVICE_IDX_OFFLINE = 1;

        /// <summary>
        /// 通道正常图片
        /// </summary>
        public const int IMG_DEVICE_IDX_CHANNEL = 2;

        /// <summary>
        /// 通道掉线图片
        /// </summary>
        public const int IMG_DEVICE_IDX_CHANNEL_OFFLINE = 3;

        /// <summary>
        /// TreeNode的层次，对应设备
        /// </summary>
        private const int TREE_NODE_LEVEL_PU = 0;

        /// <summary>
        /// TreeNode的层次，对应通道
        /// </summary>
        private const int TREE_NODE_LEVEL_CHANNEL = 1;

        /// <summary>
        /// 一周中包含的天数
        /// </summary>
        private const int WEEK_HAS_SEVEN_DAY = 7;

        /// <summary>
        /// 组信息
        /// </summary>
        private GroupInfo m_group; 

        /// <summary>
        /// 添加用户页面
        /// </summary>
        private AddUserOne m_addUsrOne;
        
        /// <summary>
        /// 全局变量
        /// </summary>
        private ManagerGlobalParam m_globalParam;

        /// <summary>
        /// 添加用户步骤索引
        /// </summary>
        private int m_step;

        /// <summary>
        /// 配置资源树
        /// </summary>
        private ArrayList m_configDeviceTree;

        /// <summary>
        /// 浏览资源树
        /// </summary>
        private ArrayList m_browseDeviceTree;

        /// <summary>
        /// 配置设备隐藏提示
        /// </summary>
        private bool m_configDeviceUnappearHint;

        /// <summary>
        /// 浏览设备隐藏提示
        /// </summary>
        private bool m_browseDeviceUnappearHint;
        
        /// <summary>
        /// 用户信息
        /// </summary>
        private UserInfo m_user2Modify; 

        /// <summary>
        /// 添加设备页面
        /// </summary>
        private AddGroupOne m_addGroupOne;

        /// <summary>
        /// 是否修改组
        /// </summary>
        private bool m_modifyGroup;

        /// <summary>
        /// 设置是否勾选pu节点
        /// </summary>
        private bool m_skipPuNodeCheck; 

        /// <summary>
        /// Owns imageListPu, imageListDevice and toolTip1, which InitializeComponent creates with
        /// it; Dispose releases them through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts both trees, the query controls, the select labels and whichever info control the
        /// constructor docks in; page changes only toggle the visibility of these children and
        /// never remove them.
        /// </summary>
        private System.Windows.Forms.Panel panelConfigUser;
        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Button buttonNext;
        /// <summary>
        /// AcceptButton of the form, so Enter also runs buttonOK_Click; InitializeComponent leaves
        /// it disabled until a constructor enables it.
        /// </summary>
        private System.Windows.Forms.Button buttonOK;
        /// <summary>
        /// CancelButton of the form with DialogResult Cancel, so it closes the dialog without
        /// building or sending anything.
        /// </summary>
        private System.Windows.Forms.Button buttonCannel;
        /// <summary>
        /// Shown only on the tree pages, where its visibility follows m_configDeviceUnappearHint or
        /// m_browseDeviceUnappearHint at the end of the page build.
        /// </summary>
        private System.Windows.Forms.Label labelUnappearHint;
        /// <summary>
        /// Sits on the form outside panelConfigUser; the tree pages and resourceInvalid write their
        /// messages into it, and ChangePage hides it on the first page.
        /// </summary>
        private System.Windows.Forms.Label labelHint;
        private System.Windows.Forms.ImageList imageListDevice;
        private System.Windows.Forms.Label labelCancelSelect;
        private System.Windows.Forms.Label labelSelectAll;
        private SelraRix.SearchTree m_searchTree;
        /// <summary>
        /// The one tree reused by both tree pages: level 0 holds Pu nodes whose Name is the Pu id,
        /// level 1 holds channel nodes whose Name is the channel number as text. Its node objects
        /// move back and forth between it and the two backup lists.
        /// </summary>
        private SmartEyeManager.CustomControls.TriStateTreeView treeViewResourceList;
        /// <summary>
        /// Seven images: positions 0 to 3 are the Pu and channel icons, online and offline, and
        /// positions 4 to 6 are the custom check-box images set up in initElement and
        /// InitTreeViewSearchDisplay.
        /// </summary>
        private System.Windows.Forms.ImageList imageListPu;
        private System.Windows.Forms.Label labelCloseQuery;
        private System.Windows.Forms.TextBox textBoxQueryContent;
        /// <summary>
        /// Has the same location and size as treeViewResourceList and is shown in its place while
        /// searching; its nodes are copies whose UserData points to the original node in the main
        /// tree.
        /// </summary>
        private SmartEyeManager.CustomControls.TriStateTreeView treeViewSearchDisplay;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// 组资源节点的背景色
        /// </summary>
        private Color GROUP_RESOURCE_COLOR = Color.Chocolate;

        /// <summary>
        /// 窗体标题
        /// </summary>
        private string thisTitle = "";
        #endregion


        /// <summary>
        /// 9. 添加组信息（配置资源）
        /// </summary>
        public AddUser(GroupInfo group, ManagerGlobalParam global)
        {
            // Opens the dialog to add a new user into group. m_user2Modify stays null, so
            // buttonOK_Click takes the add-user branch, and fillTreeView reads the group's
            // resources from m_group.
            this.m_group = group;
            this.m_globalParam = global;
            this.InitializeComponent();

            // The title from InitializeComponent is captured first but replaced further down;
            // AddUser_Load copies thisTitle into Text after ChangeLanguage, so the translated
            // string chosen here is what the window shows.
            thisTitle = this.Text;

            // Passes true where the edit path in AddUsrOneToControl passes false. The control is
            // docked to fill panelConfigUser and is later only shown or hidden, never removed.
            this.m_addUsrOne = new AddUserOne(this.m_globalParam, group, true);
            this.m_addUsrOne.Dock = DockStyle.Fill;
            this.panelConfigUser.Controls.Add(this.m_addUsrOne);
            // initElement has to follow InitializeComponent because it configures
            // treeViewResourceList. It also puts m_step on the info page and creates the two empty
            // backup lists that the page methods test.
            this.initElement();

            this.m_searchTree.Visible = false;
            // The search tree is attached to the resource tree now; the page methods later detach
            // it with SetTree(null, false) while they rebuild the nodes and attach it again once
            // the tree is final.
            this.m_searchTree.SetTree(this.treeViewResourceList, false);
           thisTitle = MultiLanguage.ConvertString("AddUser", "strAddUser", "添加用户");
            
             // Both buttons are enabled, so the user may also finish from the first page; in that
             // case buttonOK_Click builds both tree pages itself before anything is sent.
             this.buttonNext.Enabled = true;
            this.buttonOK.Enabled = true;
            InitTreeViewSearchDisplay();
        }

        /// <summary>
        /// 添加设备初始化
        /// </summary>
        private void initElement()
        {
            // Every constructor calls this after InitializeComponent, so each dialog starts on the
            // info page with empty backups. An empty m_configDeviceTree or m_browseDeviceTree
            // later means that page has not been built yet and must be filled from the data.
            this.m_step = STEP_FILL_USR_INFO;

            this.m_configDeviceTree = new ArrayList();
            this.m_browseDeviceTree = new ArrayList();

            // Check-box images 4, 5 and 6 are the selected, subselected and unselected pictures at
            // those positions of imageListPu, the list both trees use; positions 0 to 3 of the
            // same list are the node icons.
            this.treeViewResourceList.CheckedImageIndex = 4;
            this.treeViewResourceList.IndeterminateImageIndex = 5;
            this.treeViewResourceList.UncheckedImageIndex = 6;
            this.treeViewResourceList.UseCustomImages = true;
            // Sort() at the end of each page build orders the nodes with this comparer;
            // treeViewSearchDisplay receives the same comparer, so search results come out in the
            // same order.
            this.treeViewResourceList.TreeViewNodeSorter = new SmartEyeManager.UserControlMnager.ResourceTreeSort();
        }

        /// <summary>
        /// 8. 添加用户信息(配置资源)，修改本组或者子组用户信息
        /// </summary>
        public AddUser(UserInfo userInfo, ManagerGlobalParam global)
        {
            // Opens the dialog to edit an existing user. m_group stays null, so fillTreeView and
            // buttonOK_Click take the m_user2Modify branches, and userInfo.groupInfo must be
            // non-null because several of those branches read its id and resource lists.
            this.m_user2Modify = userInfo;
            this.m_globalParam = global;
            this.InitializeComponent();

            thisTitle = this.Text;

            this.AddUsrOneToControl(userInfo.groupInfo);

            this.initElement();

            // The edit form is filled only after initElement, once the tree and the backups exist;
            // the window title then switches to the translated edit-user string.
            this.m_addUsrOne.setModifyUserInterface(userInfo);
            thisTitle = MultiLanguage.ConvertString2("AddUser", "修改用户");

            this.buttonNext.Enabled = true;
            this.buttonOK.Enabled = true;
            InitTreeViewSearchDisplay();
        }

        /// <summary>
        /// 添加通用的用户界面
        /// </summary>
        /// <param name="group"></param>
        private void AddUsrOneToControl(GroupInfo group)
        {
            // Shared by the edit-user path. The control is created with false for its third
            // argument, and it is docked to fill the panel just like the add-user control.
            this.m_addUsrOne = new AddUserOne(this.m_globalParam, group, false);
            this.m_addUsrOne.Dock = DockStyle.Fill;
            this.panelConfigUser.Controls.Add(this.m_addUsrOne);
        }

        /// <summary>
        /// 6. 添加组信息(无资源),修改指定组的信息
        /// </summary>
        public AddUser(GroupInfo group, ManagerGlobalParam global, bool modifyGroup)
        {
            // Opens the group dialog. It either adds a child group under group, or a top-level
            // group when group is null, or, with modifyGroup, edits group itself. m_addUsrOne
            // stays null, so later branches test m_addGroupOne instead.
            this.m_group = group;
            this.m_globalParam = global;
            this.m_modifyGroup = modifyGroup;

            this.InitializeComponent();
            thisTitle = this.Text;

            // The parent label passed to AddGroupOne defaults to a translated top-level name in
            // parentheses and is replaced by group.id when a group is given; in edit mode that is
            // the edited group's own id.
            string tmpName = "(" + MultiLanguage.ConvertString2("AddUser", "顶级组") + ")";
            if (null != group)
            {
                tmpName = group.id;
            }

            this.AddGroupOneToControl(tmpName);

            this.initElement();

            if (modifyGroup)
            {
                // Only edit mode loads the existing group into the form. In both modes buttonNext
                // keeps its initial enabled state, and buttonOK is enabled further down.
                this.m_addGroupOne.setModifyGroupInterface(this.m_group);
            }
            if (modifyGroup)
            {
                thisTitle = MultiLanguage.ConvertString("AddUser", "strModifyUserGroup","修改用户组");
            }
            else
            { 
                thisTitle = MultiLanguage.ConvertString2("AddUser","添加用户组");
            }

            this.buttonOK.Enabled = true;
            InitTreeViewSearchDisplay();
        }

        /// <summary>
        /// 添加通用的组用户界面
        /// </summary>
        /// <param name="groupName"></param>
        private void AddGroupOneToControl(string groupName)
        {
            this.m_addGroupOne = new AddGroupOne(this.m_globalParam, groupName);
            this.m_addGroupOne.Dock = DockStyle.Fill;
            this.panelConfigUser.Controls.Add(this.m_addGroupOne);
        }

        /// <summary>
        /// 上一步按钮事件响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPrev_Click(object sender, EventArgs e)
        {
            // Decrements with no lower bound of its own; it relies on ChangePage disabling
            // buttonPrev whenever the first page is shown.
            this.m_step--;
            this.ChangePage();
        }

        /// <summary>
        /// 下一步按钮事件响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Validation runs only when leaving the info page. Whichever info control exists must
            // report ValidInput, otherwise the step stays where it is.
            if (STEP_FILL_USR_INFO == this.m_step)
            {
                if ((null != this.m_addUsrOne) && (!this.m_addUsrOne.ValidInput))
                {
                    return;
                }

                if ((null != this.m_addGroupOne) && (!this.m_addGroupOne.ValidInput))
                {
                    return;
                }
            }
            // The upper bound is kept by ChangePage, which disables buttonNext on the browse page,
            // so this handler never moves m_step past STEP_BROWSE_DEVICE.
            this.m_step++;
            this.ChangePage();
        }

        /// <summary>
        /// 显示填入用户信息页面
        /// </summary>
        private void showFillUsrInfoPage()
        {
            // The info page is reached backwards only from the config page, so the tree then holds
            // config nodes. They are parked in m_configDeviceTree before the tree is emptied, so
            // the choices come back on the next Next.
            this.labelUnappearHint.Visible = false;
            this.treeViewResourceList.Visible = false;
            this.m_searchTree.Visible = false;
            SetQueryCtrlVisible(false);

            this.labelSelectAll.Visible = this.labelCancelSelect.Visible = false;

            //备份配置树
            if (this.treeViewResourceList.Nodes.Count > 0)
            {
                // The backup is cleared first so the same nodes are not listed twice; skipping the
                // whole backup when the tree is empty keeps an earlier config backup intact.
                this.m_configDeviceTree.Clear();
                this.backupTreeViewNode(this.treeViewResourceList.Nodes, this.m_configDeviceTree);
            }
            // Nodes.Clear only detaches the nodes from the tree. The ArrayList still holds them,
            // and that is what lets showConfigDevicePage add the very same objects back later.
            this.treeViewResourceList.Nodes.Clear();

            // Each constructor creates only one of the two info controls, so at most one of these
            // branches can apply.
            if (null != this.m_addGroupOne)
            {
                this.m_addGroupOne.Visible = true;
            }
            else if (null != this.m_addUsrOne)
            {
                this.m_addUsrOne.Visible = true;
            }
        }

        /// <summary>
        /// 通过名称查找设备节点
        /// </summary>
        /// <param name="puId"></param>
        /// <returns></returns>
        private TreeNode findPuNode(string puId)
        {
            // Linear search over top-level nodes only. The first match wins, and null tells
            // callers such as addResource and fillCheckNodes to create the node.
            for (int i = 0; i < this.treeViewResourceList.Nodes.Count; i++)
            {
                ///<名称不区分不区分大小写，使用客户codeId，和PuId的取值相同
                if (this.treeViewResourceList.Nodes[i].Name.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                {
                    return this.treeViewResourceList.Nodes[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 通过通道查找节点名称
        /// </summary>
        /// <param name="puNode"></param>
        /// <param name="channelNo"></param>
        /// <returns></returns>
        private TreeNode findChannelNode(TreeNode puNode, int channelNo)
        {
            // Compares each child's Name with the decimal text of channelNo using exact ordinal
            // equality; for example, 7 matches a node named "7" but not "07". Returns null when
            // puNode has no such channel.
            for (int i = 0; i < puNode.Nodes.Count; i++)
            {
                if (puNode.Nodes[i].Name.Equals(channelNo.ToString()))
                {
                    return puNode.Nodes[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 添加设备
        /// </summary>
        /// <param name="resourceList"></param>
        /// <param name="isBrowse"></param>
        private void addResource(ArrayList resourceList, bool isBrowse)
        {
            // Handles each config entry, or every entry when isBrowse is true. The Pu must be
            // known to the default session, and unknown ids are skipped. A node is created only
            // when browsing or when the current user has ConfigPermission, and in browse mode the
            // browsable channels are added. A config entry on a Pu without ConfigPermission sets
            // m_configDeviceUnappearHint.
            for (int i = 0; i < resourceList.Count; i++)
            {
                ResourceInfo resource = (ResourceInfo)resourceList[i];
                if (resource.config || isBrowse)
                {
                    Pu pu = this.m_globalParam.garnemexSession.getPu(this.m_globalParam.garnemexSession.DefaultSessionName, resource.puId);
                    if (pu != null)
                    {
                        if (isBrowse || pu.ConfigPermission)
                        {
                            TreeNode puNode = this.findPuNode(pu.id);
                            if (puNode == null)
                            {
                                puNode = this.addPuNode(pu);
                            }

                            //添加浏览权限
                            if (isBrowse)
                            {
                                //浏览
                                addBrowseChannelsInPu(puNode, resource);
                            }
                        }
                        //设置了非本人的权限
                        if (!pu.ConfigPermission && resource.config)
                        {
                            this.m_configDeviceUnappearHint = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 根据用户获取TreeView显示树
        /// </summary>
        /// <param name="user"></param>
        /// <param name="isBrowse"></param>
        private void getNormalUserTreeView(UserInfo user, bool isBrowse)
        {
            // Adds the resources the logged-in user may hand out: those of the user's group first,
            // then the user's own. Both go through AddResourceNoCheck, so nothing gets checked,
            // and a Pu present in both lists ends up in the single node found by
            // FindResDeviceNode.
            this.AddResourceNoCheck(user.groupInfo.resourceList, isBrowse);

            this.AddResourceNoCheck(user.resourceList, isBrowse);
        }

        /// <summary>
        /// 添加设备节点
        /// </summary>
        /// <param name="pu"></param>
        /// <returns></returns>
        private TreeNode addPuNode(Pu pu)
        {
            // Builds the node text as the Pu name, the [|] marker and the id suffix in
            // parentheses; treeViewResourceList_DrawNode splits on that marker to paint the suffix
            // in gray.
            TriStateTreeNode puNode = new TriStateTreeNode();
            puNode.Name = pu.id;
            // Example: id "abc_123" splits into "abc" and "123", giving the suffix 123. An id with
            // no underscore keeps the whole id, and "a_b_c" keeps only "b".
            string[] tmp = pu.id.Split(new char[] { '_' });
            string idSuffix = string.Empty;
            if (tmp.Length < 2)
            {
                idSuffix = pu.id;
            }
            else
            {
                idSuffix = tmp[1];
            }
            puNode.Text = string.Format("{0}[|]({1})",pu.Name,idSuffix);
            puNode.ImageIndex = puNode.SelectedImageIndex = IMAGE_IDX_PU_ON;
            puNode.IsContainer = true;
            // An offline Pu sets both image indices to IMAGE_IDX_PU_OFF, so its icon stays the
            // same when the node is selected.
            if (!pu.onlineStatus)
            {
                puNode.SelectedImageIndex = puNode.ImageIndex = IMAGE_IDX_PU_OFF;
            }
            this.treeViewResourceList.Nodes.Add(puNode);
            return puNode;
        }

        /// <summary>
        /// 添加通道节点
        /// </summary>
        /// <param name="puNode"></param>
        /// <param name="channel"></param>
        private TreeNode addChannelNode(TreeNode puNode, Channel channel)
        {
            CustomControls.TriStateTreeNode channelNode = new CustomControls.TriStateTreeNode();
            channelNode.Name = channel.channelNo.ToString();
            // Name is set first, but for channel numbers above 63 the node is discarded and null
            // is returned without touching puNode, so callers must test for null. The cap matches
            // the 64-entry channel byte array that AddResourceToList fills for indices 0 to 63.
            if(channel.channelNo>63)
            {
                return null;
            }

            channelNode.Text = channel.channelName;
            channelNode.ImageIndex = channelNode.SelectedImageIndex = IMAGE_IDX_CHANNEL_ON;
            // Tag keeps the channel number as an int alongside the string Name; AddChannelNode
            // copies it into the search results.
            channelNode.Tag = channel.channelNo;
            channelNode.IsContainer = false;
            if (!channel.onlineStatus)
            {
                channelNode.SelectedImageIndex = channelNode.ImageIndex = IMAGE_IDX_CHANNEL_OFF;
            }
            puNode.Nodes.Add(channelNode);
            return channelNode;
        }

        /// <summary>
        ///  获取管理员用户的资源树
        /// </summary>
        /// <param name="isBrowse"></param>
        private void getAdminUserTreeView(bool isBrowse)
        {
            // Returns without adding anything when the global parameters, the session or its
            // PuList is missing.
            if ((this.m_globalParam == null) || (this.m_globalParam.garnemexSession == null) ||
                (null == this.m_globalParam.garnemexSession.PuList))
            {
                return;
            }

            //管理员拥有客户端浏览到的所有权限
            for (int i = 0; i < this.m_globalParam.garnemexSession.PuList.Count; i++)
            {
                // Every Pu in the session list gets an unchecked node unless one already exists,
                // so nodes that FillCheckNodes created and checked earlier keep their state; null
                // entries are skipped.
                Pu pu = (Pu)this.m_globalParam.garnemexSession.PuList[i];
                if (null == pu)
                {
                    continue;
                }
                TreeNode puNode = this.findPuNode(pu.id);
                if (null == puNode)
                {
                    puNode = this.addPuNode(pu);
                }

                //通道也默认添加
                if (isBrowse && pu.channel != null && pu.channel.deviceInfo != null)
                {
                    // Channels are added only for the browse page and only when not already
                    // present, through addChannelNode, which also drops channel numbers above 63.
                    for (int c = 0; c < pu.channel.deviceInfo.Count; c++)
                    {
                        Channel channel = (Channel)pu.channel.deviceInfo[c];
                        if (channel == null)
                            continue;
                        TreeNode channelNode = this.findChannelNode(puNode, channel.channelNo);
                        if (null == channelNode)
                        {
                            this.addChannelNode(puNode, channel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 批量添加浏览节点
        /// </summary>
        /// <param name="puNode"></param>
        /// <param name="resource"></param>
        private void addBrowseChannelsInPu(TreeNode puNode, ResourceInfo resource, bool groupNode = false, bool userAlreadyChecked = false)
        { 
            // Wrapped in BeginUpdate/EndUpdate so the tree repaints only once. Each permission is
            // looked up by channel number under puNode. Only permissions with browse set can
            // create a node, and only when the session knows that channel; otherwise the entry is
            // skipped.
            this.treeViewResourceList.BeginUpdate();
            for (int i = 0; i < resource.channel.Count; i++)
            {
                ChannelPermission permission = (ChannelPermission)resource.channel[i];
                TreeNode channelNode =
                    this.findChannelNode(puNode, permission.channelNo);
                //配置和浏览权限需要添加通道
                if (permission.browse)
                {
                    if (null == channelNode)
                    {
                        Channel ChannelTmp = this.m_globalParam.garnemexSession.getChannel(this.m_globalParam.garnemexSession.DefaultSessionName, puNode.Name, permission.channelNo);
                        //通道不存在
                        if (ChannelTmp == null)
                        {
                            continue;
                        }
                        // A newly created channel node is checked when the caller already checked
                        // its Pu (userAlreadyChecked) or when it belongs to the group (groupNode);
                        // channel nodes that already existed keep their current state.
                        channelNode = this.addChannelNode(puNode, ChannelTmp);
                        if (channelNode == null)
                            continue;
                        if (userAlreadyChecked || groupNode)
                        {
                            CustomControls.TriStateTreeNode tnode = channelNode as TriStateTreeNode;
                            this.treeViewResourceList.SetNodeState(tnode, true);
                        }
                    }
                }

                if (groupNode)
                {
                    channelNode.BackColor = GROUP_RESOURCE_COLOR;
                }
            }
            this.treeViewResourceList.EndUpdate();
        }


        /// <summary>
        /// 填充选中的设备和通道
        /// </summary>
        /// <param name="resourceList"></param>
        /// <param name="isBrowse"></param>
        private void fillCheckNodes(ArrayList resourceList, bool isBrowse, bool groupNode = false)
        {
            // Lowercase variant of FillCheckNodes. It requires the Pu to be known to the default
            // session and, for config entries, the current user's ConfigPermission; every node it
            // creates or finds is set checked.
            this.treeViewResourceList.BeginUpdate();
            for (int i = 0; i < resourceList.Count; i++)
            {
                ResourceInfo resource = (ResourceInfo)resourceList[i];
                if (resource.config || isBrowse)
                {
                    Pu pu = this.m_globalParam.garnemexSession.getPu(this.m_globalParam.garnemexSession.DefaultSessionName, resource.puId);
                    if (pu != null)
                    {
                        if (isBrowse || pu.ConfigPermission)
                        {
                            TreeNode puNode = this.findPuNode(pu.id);
                            if (puNode == null)
                            {
                                puNode = this.addPuNode(pu);
                            }

                            CustomControls.TriStateTreeNode tnode = puNode as TriStateTreeNode;
                            // The Pu node is checked before its channels are added, so
                            // addBrowseChannelsInPu receives userAlreadyChecked as true and checks
                            // each new channel itself.
                            this.treeViewResourceList.SetNodeState(tnode, true);
                            if (groupNode)
                            {
                                // Coloured nodes mark resources inherited from the group. Both
                                // BeforeCheck handlers cancel any check change on them,
                                // GetUserResource skips coloured config nodes, and
                                // AddResourceToList leaves coloured channels out of the user's own
                                // list.
                                puNode.BackColor = GROUP_RESOURCE_COLOR;
                            }

                            if (isBrowse)
                            {
                                addBrowseChannelsInPu(puNode, resource, groupNode,true);
                            }
                        }
                        //设置了非本人的权限
                        if (resource.config && !pu.ConfigPermission)
                        {
                            this.m_configDeviceUnappearHint = true;
                        }
                    }
                }
            }
            this.treeViewResourceList.EndUpdate();
        }


        /// <summary>
        /// 添加浏览权限
        /// </summary>
        /// <param name="resourceList"></param>
        private void fillCheckNodesBrowse(ArrayList resourceList, bool groupNode = false)
        {
            // Handles only config entries, because a configurable Pu must also be browsable. A Pu
            // missing from the tree is built here together with all of its sound/video and GPS
            // channels.
            for (int i = 0; i < resourceList.Count; i++)
            {
                ResourceInfo resource = (ResourceInfo)resourceList[i];
                if (resource.config)//配置必须得有浏览权限
                {
                    Pu pu = this.m_globalParam.garnemexSession.getPu(this.m_globalParam.garnemexSession.DefaultSessionName, resource.puId);
                    if (pu != null)
                    {
                        if (pu.ConfigPermission)
                        {
                            TreeNode puNode = this.findPuNode(pu.id);
                            if (puNode == null)
                            {
                                //没有找到对应的节点表示没有配置权限，需要添加
                                TriStateTreeNode puNode2 = new TriStateTreeNode();
                                puNode2.Name = pu.id;
                                puNode2.Text = pu.Name;
                                puNode2.ImageIndex = puNode2.SelectedImageIndex = IMAGE_IDX_PU_ON;
                                puNode2.IsContainer = true;

                                if (!pu.onlineStatus)
                                {
                                    // Offline icons sit one place after the online ones: the Pu
                                    // icon 0 becomes 1, and further down the channel icon 2
                                    // becomes 3, matching IMAGE_IDX_PU_OFF and
                                    // IMAGE_IDX_CHANNEL_OFF. Channel icons here follow the Pu's
                                    // online state, not the channel's own.
                                    puNode2.ImageIndex += 1;
                                    puNode2.SelectedImageIndex += 1;
                                }

                                //通道默认添加
                                foreach (Channel channel in pu.channel.deviceInfo)
                                {
                                    if (channel.isSoundVideoChannel || channel.isGpsChannel)
                                    {
                                        TriStateTreeNode channelNode = new TriStateTreeNode();
                                        channelNode.Name = channel.channelNo.ToString();
                                        channelNode.Text = channel.channelName;
                                        channelNode.ImageIndex = channelNode.SelectedImageIndex = IMAGE_IDX_CHANNEL_ON;
                                        channelNode.IsContainer = false;
                                        if (!pu.onlineStatus)
                                        {
                                            channelNode.ImageIndex += 1;
                                            channelNode.SelectedImageIndex += 1;
                                        }

                                        puNode2.Nodes.Add(channelNode);
                                    }
                                }

                                this.treeViewResourceList.Nodes.Add(puNode2);
                            }

                            {
                                CustomControls.TriStateTreeNode tnode = puNode as TriStateTreeNode;
                                this.treeViewResourceList.SetNodeState(tnode, true, true);
                                if (groupNode)
                                {
                                    puNode.BackColor = GROUP_RESOURCE_COLOR;
                                }
                            }
                        }
                        //设置了非本人的权限
                        if (resource.config && !pu.ConfigPermission)
                        {
                            this.m_configDeviceUnappearHint = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 填充使用界面树形列表
        /// </summary>
        /// <param name="isBrowse">是否为浏览树</param>
        private void fillTreeView(bool isBrowse)
        {
            // Clears the tree and refills it in a fixed order. Resources already granted are added
            // first and checked; then every resource the logged-in user could grant is added
            // unchecked. Because the later helpers reuse existing nodes, the checks set first are
            // kept.
            this.treeViewResourceList.Nodes.Clear();

            GroupInfo groupInfo = null;
            // The source group is m_group when the dialog was opened for a group. When editing a
            // user, it is the group chosen in AddUserOne, and the user's own resources are filled
            // first, checked but not coloured.
            if (this.m_group != null)
            {
                groupInfo = this.m_group;
            }
            else if (this.m_addUsrOne != null && this.m_addUsrOne.CurrentUserGroup != null)
            {
                groupInfo = this.m_addUsrOne.CurrentUserGroup;
                this.FillCheckNodes(this.m_user2Modify.resourceList, isBrowse);
            }
            else if (this.m_addGroupOne == null)
            {
                // An add-group dialog for a top-level group passes this test with groupInfo null,
                // so only the grantable resources appear in the tree.
                return;
            }

            if (this.m_addUsrOne != null)
            {
                // In user dialogs the group's resources are coloured, which marks them as
                // inherited and locks their check state.
                this.FillCheckNodes(groupInfo.resourceList, isBrowse, true);

                // The comparison with "Admin" is ordinal and case-sensitive. Members of that group
                // get every Pu of the session through getAdminUserTreeView; everyone else gets
                // only their group's resources and their own.
                if (this.m_globalParam.currentUser.groupInfo.id.Equals("Admin"))//管理员组内包含了所有权限
                {
                    this.getAdminUserTreeView(isBrowse);
                }
                else
                {
                    this.getNormalUserTreeView(this.m_globalParam.currentUser, isBrowse);
                }
            }
            else if (this.m_addGroupOne != null)
            {
                if (groupInfo != null)
                {
                    // In group dialogs the group's existing resources are checked but not
                    // coloured, so they can be unchecked; this is also why GetGroupResource has no
                    // colour filter to apply.
                    this.FillCheckNodes(groupInfo.resourceList, isBrowse);
                }

                if (this.m_globalParam.currentUser.groupInfo.id.Equals("Admin"))//管理员组内包含了所有权限
                {
                    this.getAdminUserTreeView(isBrowse);
                }
                else
                {
                    this.getNormalUserTreeView(this.m_globalParam.currentUser, isBrowse);
                }
            }
        }

        /// <summary>
        /// 显示配置设备界面
        /// </summary>
        private void showConfigDevicePage()
        {
            // Detaches the search tree before any nodes move; it is attached again once the tree
            // is rebuilt and sorted.
            this.m_searchTree.SetTree(null, false);
            this.labelUnappearHint.Visible = false;
            this.m_searchTree.Visible = false;
            SetQueryCtrlVisible(false);
            //是否当前用户的资源
            bool isUserOwnSource = false;
            // An Admin target, meaning m_group when adding or the user's group when editing, needs
            // no selection. The page shows a message and returns before the tree is touched, so
            // m_configDeviceTree stays as it was.
            if ((null != this.m_group && this.m_group.id.Equals("Admin")) ||
                (null != this.m_user2Modify && this.m_user2Modify.groupInfo.id.Equals("Admin")))
            {
                this.resourceInvalid(MultiLanguage.ConvertString2("AddUser", "管理员用户可以配置所有设备"));
                return;
            }
            else
            {
                // When the logged-in account edits itself, the message is shown and the tree is
                // still rebuilt so the backups stay consistent, but isUserOwnSource keeps the tree
                // hidden.
                if (null != this.m_user2Modify && 
                    this.m_user2Modify.id.Equals(this.m_globalParam.config.LoginUsrName))
                {
                    this.resourceInvalid(MultiLanguage.ConvertString2("AddUser", "当前用户的资源不可修改"));
                    isUserOwnSource = true;  
                }
                else
                {
                    this.m_searchTree.Visible = true;
                    SetQueryCtrlVisible(true);
                    // Without the deviceAssign right the tree is shown disabled, so the choices
                    // are visible but cannot be changed; the select-all labels check the same
                    // right.
                    this.treeViewResourceList.Enabled = this.m_globalParam.currentUser.deviceAssign;
                    if (this.m_globalParam.currentUser.deviceAssign)
                    {
                        this.labelHint.Text = MultiLanguage.ConvertString2("AddUser", "选中的设备可以被配置");
                    }
                    else
                    {
                        this.labelHint.Text = MultiLanguage.ConvertString2("AddUser", "当前用户没有设备分配权限");
                    }

                    this.labelHint.Visible = true;
                    this.labelCancelSelect.Visible = true;
                    this.labelSelectAll.Visible = true;

                    if (null != this.m_addUsrOne)
                    {
                        this.m_addUsrOne.Visible = false;
                    }
                    else if (null != this.m_addGroupOne)
                    {
                        this.m_addGroupOne.Visible = false;
                    }
                }
            }


            //备份浏览树
            this.treeViewResourceList.BeginUpdate();
            // Coming back from the browse page, the tree holds browse nodes. They are saved so
            // that showBrowseDevicePage can restore them with the user's edits instead of
            // rebuilding them.
            if (this.treeViewResourceList.Nodes.Count > 0)
            {
                this.m_browseDeviceTree.Clear();
                this.backupTreeViewNode(this.treeViewResourceList.Nodes, this.m_browseDeviceTree);
            }
            this.treeViewResourceList.Nodes.Clear();

            // An empty config backup means this page is being built for the first time, or its
            // earlier tree was empty, so the nodes come from the data; otherwise the parked node
            // objects are restored with their check states.
            if (this.m_configDeviceTree.Count == 0)
            {
                //填充配置树
                this.fillTreeView(false);
                // Any noPermissionPu entry with config set, on the edited user, on that user's
                // group or on m_group, is a configured resource the logged-in user cannot see. One
                // such entry sets the hint flag, and no method in this class clears it again.
                if (!isUserOwnSource)
                {
                    if (this.m_user2Modify != null)
                    {
                        if (null != this.m_user2Modify.noPermissionPu)
                        {
                            foreach (ResourceInfo info in this.m_user2Modify.noPermissionPu)
                            {
                                if (info.config)
                                {
                                    this.m_configDeviceUnappearHint = true;
                                }
                            }
                        }

                        if (null != this.m_user2Modify.groupInfo.noPermissionPu)
                        {
                            foreach (ResourceInfo info in this.m_user2Modify.groupInfo.noPermissionPu)
                            {
                                if (info.config)
                                {
                                    this.m_configDeviceUnappearHint = true;
                                }
                            }
                        }
                    }

                    if (this.m_group != null)
                    {
                        if (null != this.m_group.noPermissionPu)
                        {
                            foreach (ResourceInfo info in this.m_group.noPermissionPu)
                            {
                                if (info.config)
                                {
                                    this.m_configDeviceUnappearHint = true;
                                }
                            }
                        }
                    }
                }
            }
            else //从m_configDeviceTree中恢复树
            {
                // Restoring adds the same node objects back. This works because Nodes.Clear, here
                // and in showFillUsrInfoPage, removed them from the tree first, and a TreeNode
                // cannot be in two collections at once.
                this.backupTreeViewNode(this.m_configDeviceTree, this.treeViewResourceList.Nodes);
            }

            if (!isUserOwnSource)
            {
                this.treeViewResourceList.Visible = true;
            }

            // Sorting runs inside the update block so the tree repaints once. The search tree is
            // attached only after the nodes are final, and the hint label shows the flag
            // accumulated over all visits.
            this.treeViewResourceList.Sort();
            this.treeViewResourceList.EndUpdate();

            this.m_searchTree.SetTree(this.treeViewResourceList, false);
            this.labelUnappearHint.Visible = this.m_configDeviceUnappearHint;
        }


        /// <summary>
        /// 资源不可分配提示
        /// </summary>
        private void resourceInvalid(string msg)
        {
            // Hides only the user info control, not the group control, then hides the tree and
            // puts msg into labelHint; each caller decides separately whether to return or to keep
            // building.
            if (null != this.m_addUsrOne)
            {
                this.m_addUsrOne.Visible = false;
            }

            this.treeViewResourceList.Visible = false;
            this.labelHint.Text = msg;
            this.labelHint.Visible = true;
        }

        /// <summary>
        /// 显示使用通道界面
        /// </summary>
        private void showBrowseDevicePage()
        {
            // Same structure as showConfigDevicePage, but for browsable channels. The page is
            // reached from the config page, or from buttonOK_Click right after
            // showConfigDevicePage, so the tree on entry holds config nodes.
            this.labelUnappearHint.Visible = false;
            //是否当前用户的资源
            bool isUserOwnSource = false;
            // An Admin target again skips the tree entirely. The search controls are hidden here
            // as well, because the early return never reaches the reattach at the end.
            if ((null != this.m_group && this.m_group.id.Equals("Admin")) ||
                (null != this.m_user2Modify && this.m_user2Modify.groupInfo.id.Equals("Admin")))
            {
                this.resourceInvalid(MultiLanguage.ConvertString2("AddUser", "管理员用户可以浏览所有设备"));
                this.m_searchTree.Visible = false;
                SetQueryCtrlVisible(false);
                return;
            }
            else
            {
                this.m_searchTree.Visible = true;
                SetQueryCtrlVisible(true);
                this.m_searchTree.SetTree(null, false);
                // When the logged-in account edits itself, the tree is built but stays hidden, and
                // checkHasInvisibleChannel is skipped further down.
                if (null != this.m_user2Modify && this.m_user2Modify.id.Equals(this.m_globalParam.config.LoginUsrName))
                {
                    this.resourceInvalid(MultiLanguage.ConvertString2("AddUser", "当前用户的资源不可修改"));
                    this.m_searchTree.Visible = false;
                    SetQueryCtrlVisible(false);
                    isUserOwnSource = true;  
                }
                else
                {
                    this.m_searchTree.Visible = true;
                    SetQueryCtrlVisible(true);
                    if (this.m_globalParam.currentUser.deviceAssign)
                    {
                        this.labelHint.Text = MultiLanguage.ConvertString2("AddUser", "选中的通道可以被浏览");
                    }
                    else
                    {
                        this.labelHint.Text = MultiLanguage.ConvertString2("AddUser", "当前用户没有设备分配权限");
                    }
                }
            }

            //备份配置树
            this.m_configDeviceTree.Clear();
            // Unlike on the config page, the config backup is refreshed here without any
            // condition, even when the tree is empty, so it reflects exactly what the config page
            // left; the loop below and the resource builders read it.
            this.backupTreeViewNode(this.treeViewResourceList.Nodes, this.m_configDeviceTree);
            this.treeViewResourceList.BeginUpdate();
            this.treeViewResourceList.Nodes.Clear();
            this.treeViewResourceList.EndUpdate();

            // The first visit builds the browse tree from the data; later visits restore the nodes
            // that showConfigDevicePage parked.
            if (this.m_browseDeviceTree.Count == 0)
            {
                //填充浏览树
                this.treeViewResourceList.BeginUpdate();
                //增加浏览通道权限
                this.fillTreeView(true);
                this.treeViewResourceList.EndUpdate();
                if ((null != this.m_user2Modify) && (!isUserOwnSource))
                {
                    // Only the edited user's resource lists are checked for hidden channels, and
                    // not when the logged-in account edits itself.
                    this.checkHasInvisibleChannel(this.m_user2Modify);
                }
            }
            else//从浏览树中恢复界面
            {
                this.backupTreeViewNode(this.m_browseDeviceTree, this.treeViewResourceList.Nodes);
            }

            this.treeViewResourceList.BeginUpdate();
            //需要加入配置里面有的设备并选中
            for (int i = 0; i < this.m_configDeviceTree.Count; i++)
            {
                // Configuring a Pu implies browsing it, so each Pu checked in the config backup
                // gets its same-named node in the browse tree checked. Example: p1 checked on the
                // config page shows up checked here, and BeforeCheck then refuses to uncheck p1 or
                // any of its channels.
                TreeNode tnode1 = (TreeNode)this.m_configDeviceTree[i];
                CustomControls.TriStateTreeNode ntnode1 = tnode1 as TriStateTreeNode;
                if (ntnode1.Checked)
                {
                    //查找配置PU是否被选中了
                    TreeNode puNode = this.findPuNode(tnode1.Name);
                    CustomControls.TriStateTreeNode ntnode2 = puNode as TriStateTreeNode;
                    if (!ntnode2.Checked)
                    {
                        this.treeViewResourceList.SetNodeState(ntnode2, true);
                    }

                    //勾上选择的通道
                    for (int j = 0; j < puNode.Nodes.Count; j++)
                    {
                        CustomControls.TriStateTreeNode ntnode3 = puNode.Nodes[j] as TriStateTreeNode;
                        if (ntnode3.Checked)
                        {
                            this.treeViewResourceList.SetNodeState(ntnode3, true);
                        }
                    }
                }
            }


            // The browse hint is set whenever either noPermissionPu list exists, even an empty
            // one; the config page instead requires an entry with config set.
            if (null != this.m_user2Modify)
            {
                if ((null != this.m_user2Modify.noPermissionPu) ||
                (null != this.m_user2Modify.groupInfo.noPermissionPu))
                {
                    this.m_browseDeviceUnappearHint = true;
                }
            }


            if (null != this.m_group)
            {
                if (null != this.m_group.noPermissionPu)
                {
                    this.m_browseDeviceUnappearHint = true;
                }
            }

            this.treeViewResourceList.Sort();
            this.treeViewResourceList.EndUpdate();
            this.m_searchTree.SetTree(this.treeViewResourceList, false);
            this.labelUnappearHint.Visible = this.m_browseDeviceUnappearHint;
        }

        /// <summary>
        /// 判断是否存在不可用的通道
        /// </summary>
        /// <param name="user"></param>
        private void checkHasInvisibleChannel(UserInfo user)
        {
            // Sets the browse hint at the first resource that carries a noPermissionChannel list,
            // searching the user's own list first and then the group's, and returns early because
            // one hit is enough. When no resource has such a list, the flag is left unchanged.
            for (int i = 0; i < user.resourceList.Count; i++)
            {
                ResourceInfo res = (ResourceInfo)user.resourceList[i];
                if (null != res.noPermissionChannel)
                {
                    this.m_browseDeviceUnappearHint = true;
                    return;
                }
            }

            for (int i = 0; i < user.groupInfo.resourceList.Count; i++)
            {
                ResourceInfo res = (ResourceInfo)user.groupInfo.resourceList[i];
                if (null != res.noPermissionChannel)
                {
                    this.m_browseDeviceUnappearHint = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 备份TreeView节点
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        private void backupTreeViewNode(ArrayList source, TreeNodeCollection dest)
        {
            // Puts parked nodes back into a tree collection; every element must be a
            // TriStateTreeNode, or the cast in the foreach throws.
            foreach (CustomControls.TriStateTreeNode node in source)
            {
                dest.Add(node);
            }
        }

        /// <summary>
        /// 备份TreeView节点
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        private void backupTreeViewNode(TreeNodeCollection source, ArrayList dest)
        {
            // Parks the nodes of a collection in an ArrayList by reference, so check states and
            // children travel with them. The caller must clear the tree afterwards before these
            // objects can be added to any collection again.
            foreach (CustomControls.TriStateTreeNode node in source)
            {
                dest.Add(node);
            }
        }
        
        /// <summary>
        /// 改变用户添加页面
        /// </summary>
        private void ChangePage()
        {
            // All three buttons are enabled first, and each page then turns off what it must: Prev
            // on the first page and Next on the last. A step outside the three constants matches
            // no case and leaves every button enabled.
            this.buttonPrev.Enabled = true;
            this.buttonNext.Enabled = true;
            this.buttonOK.Enabled = true;
            switch (this.m_step)
            {
                case STEP_FILL_USR_INFO:
                    // labelHint belongs to the form rather than the panel, so it is hidden here
                    // explicitly; the tree pages set its text and show it.
                    this.labelHint.Visible = false;
                    this.showFillUsrInfoPage();
                    this.buttonPrev.Enabled = false;
                    break;
                case STEP_CONFIG_DEVICE:
                    this.showConfigDevicePage();
                    break;
                case STEP_BROWSE_DEVICE:
                    this.showBrowseDevicePage();
                    this.buttonOK.Enabled = true;
                    this.buttonNext.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 设置界面树的是否选中的依赖关系
        /// </summary>
        private void treeViewResourceList_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Coloured nodes carry group resources and can never be toggled. On the browse page, a
            // checked Pu cannot be unchecked when it is checked in the config backup and also
            // present in the current tree; checking a node is always allowed.
            TreeNode node = e.Node;
            if (node.BackColor == GROUP_RESOURCE_COLOR)
            {
                e.Cancel = true;
                return;
            }
            if (STEP_BROWSE_DEVICE == this.m_step)
            {
                if (node.Checked)//已选中，可以取消选择
                {
                    if (node.Level == TREE_NODE_LEVEL_PU)//PU
                    {
                        //已经配置的PU不可以取消选择
                        for (int i = 0; i < this.m_configDeviceTree.Count; i++)
                        {
                            TreeNode configNode = (TreeNode)this.m_configDeviceTree[i];
                            if (configNode.Name.Equals(node.Name) &&
                                configNode.Checked &&
                                (null != this.findPuNode(configNode.Name)))
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    else if (node.Level == TREE_NODE_LEVEL_CHANNEL) //Channel
                    {
                        //已经配置的PU不可以取消选择
                        for (int i = 0; i < this.m_configDeviceTree.Count; i++)
                        {
                            TreeNode configNode = (TreeNode)this.m_configDeviceTree[i];
                            // For a channel the check uses the parent's Name, so every channel
                            // under a configured Pu is locked. Example: with p1 configured,
                            // unchecking channel 3 of p1 is cancelled.
                            if (configNode.Name.Equals(node.Parent.Name) &&
                                configNode.Checked
                                && (null != this.findPuNode(configNode.Name)))
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 勾选后同步设备与通道的勾选状态
        /// </summary>
        private void treeViewResourceList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Keeps parent and child check states consistent after a change. m_skipPuNodeCheck is
            // a one-shot switch: when it is set, this one event is ignored and the switch is
            // reset.
            CustomControls.TriStateTreeNode TriNode = e.Node as TriStateTreeNode;
            if (this.m_skipPuNodeCheck)
            {
                this.m_skipPuNodeCheck = false;
                return;
            }
            // Checking or unchecking a Pu pushes the same state to every child whose state
            // differs; children that already match are not touched.
            if (0 == TriNode.Level)//PU 设置PU节点时，应该选中/取消通道节点,这样设计不方便，不会有同时设置
            {
                for (int i = 0; i < TriNode.Nodes.Count; i++)
                {
                    TreeNode channelNode = TriNode.Nodes[i];
                    if (channelNode.Checked != TriNode.Checked)
                    {
                        CustomControls.TriStateTreeNode tnode = channelNode as TriStateTreeNode;
                        this.treeViewResourceList.SetNodeState(tnode, TriNode.Checked, true);
                    }
                }
            }

            // Unchecking a channel unchecks its Pu only when no sibling remains checked. Example:
            // with channels 1 and 2 under a checked Pu and 1 already unchecked, unchecking 2 finds
            // no checked sibling, so the Pu is unchecked; if 1 were still checked, the loop
            // returns and the Pu stays checked.
            if (1 == TriNode.Level)
            {
                //当前节点非勾选并且父节点被选中，需要检查其他兄弟节点是否都没有默认，没有则设置父节点
                if (!TriNode.Checked && TriNode.Parent.Checked)
                {
                    //否则需要检查其他兄弟节点是否都已经勾选
                    for (int i = 0; i < TriNode.Parent.Nodes.Count; i++)
                    {
                        if (TriNode.Parent.Nodes[i].Checked)
                            return;
                    }
                    //如果都没有勾选，则设置父节点的勾选状态
                    this.treeViewResourceList.SetNodeState(TriNode.Parent as TriStateTreeNode, false, true);
                }
            }
        }

        /// <summary>
        /// 批量添加Pu
        /// </summary>
        /// <param name="TriNode"></param>
        /// <param name="deviceList"></param>
        /// <param name="group"></param>
        private void AddResourceToList(TriStateTreeNode TriNode, ref ArrayList deviceList, bool group = false)
        {
            // Merges the checked channels of one top-level node into deviceList. Entries are
            // matched by sPuID, compared exactly with the node Name. Null arguments or an
            // unchecked node change nothing.
            if (null == TriNode || null == deviceList)
            {
                return;
            }

            if (TriNode.CheckState == CheckState.Unchecked)
            {
                return;
            }

            bool processed = false;
            for (int i = 0; i < deviceList.Count; i++)
            {
                GARNEMEX_UCFG_Resource TmpPu = (GARNEMEX_UCFG_Resource)deviceList[i];

                if (TmpPu.sPuID.Equals(TriNode.Name))
                {
                    // An entry already in the list, normally a config entry the caller made, gets
                    // a fresh 64-byte channel array, so any earlier channel bytes of that entry
                    // are dropped; its config flag is kept.
                    TmpPu.szPermissions.channel = new byte[64];
                    //清除所有的二维数组数据

                    ///添加目标Pu节点上所有通道的勾选状态,如果设定了浏览通道包含配置通道，则该处不需要修改，在函数GetUserResource中处理
                    for (int j = 0; j < TriNode.Nodes.Count; j++)
                    {
                        CustomControls.TriStateTreeNode channelNode = TriNode.Nodes[j] as TriStateTreeNode;

                        // With group false, only the user's own checked channels, the uncoloured
                        // ones, are recorded; with group true, only the coloured ones. For
                        // example, a channel named "5" sets byte 5 to 1, while numbers outside 0
                        // to 63 are ignored.
                        if (!group)
                        {
                            if (channelNode != null && channelNode.Checked && channelNode.BackColor != GROUP_RESOURCE_COLOR)
                            {
                                // Every channel builder in this class sets Name from
                                // channelNo.ToString(), so Convert.ToInt32 receives decimal text
                                // here.
                                int channelNo = Convert.ToInt32(channelNode.Name);
                                if ((channelNo >= 0) && (channelNo < 64))
                                {
                                    TmpPu.szPermissions.channel[channelNo] = 1;
                                }
                            }
                        }
                        else
                        {
                            if (channelNode != null && channelNode.Checked && channelNode.BackColor == GROUP_RESOURCE_COLOR)
                            {
                                int channelNo = Convert.ToInt32(channelNode.Name);
                                if ((channelNo >= 0) && (channelNo < 64))
                                {
                                    TmpPu.szPermissions.channel[channelNo] = 1;
                                }
                            }
                        }
                    }
                    // The updated entry is stored back at its index, and the search stops at the
                    // first match.
                    deviceList[i] = TmpPu;
                    processed = true;
                    break;
                }
            }

            if (processed)
            {
                //补充完成后直接返回
                return;
            }

            // A Pu not yet in the list gets a browse-only entry, with config 0 and iSize set to
            // the marshalled size of AAA_PUPermissions. It is appended only if at least one own
            // channel from 0 to 63 is checked, so a checked Pu whose channels are all coloured
            // adds nothing.
            GARNEMEX_UCFG_Resource Pu;
            Pu = new GARNEMEX_UCFG_Resource();
            //使用过程中需要判断是否配置也添加了
            bool added = false;

            Pu.sPuID = TriNode.Name;
            Pu.szPermissions = new AAA_PUPermissions();
            Pu.szPermissions.config = 0;
            Pu.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
            Pu.szPermissions.channel = new byte[64];

            for (int j = 0; j < TriNode.Nodes.Count; j++)
            {
                CustomControls.TriStateTreeNode channelNode = TriNode.Nodes[j] as TriStateTreeNode;
                if (channelNode != null && channelNode.Checked && channelNode.BackColor != GROUP_RESOURCE_COLOR)
                {
                    int channelNo = Convert.ToInt32(TriNode.Nodes[j].Name);
                    if ((channelNo >= 0) && (channelNo < 64))
                    {
                        Pu.szPermissions.channel[channelNo] = 1;
                        added = true;
                    }
                }
            }
            if (added)
            {
                deviceList.Add(Pu);
            }
        }

        /// <summary>
        /// 获取界面资源表
        /// </summary>
        /// <param name="resPt"></param>
        private int getUserResource(ref IntPtr resPt)
        {
            // Builds a resource list in the same pass order as GetUserResource: config entries
            // from the config backup, then the browse channels merged in through
            // AddResourceToList, then the edited user's hidden channels and Pu entries. It returns
            // the entry count.
            ArrayList tmpList = new ArrayList();
            for (int i = 0; i < this.m_configDeviceTree.Count; i++)
            {
                TreeNode node = (TreeNode)m_configDeviceTree[i];
                CustomControls.TriStateTreeNode tnode = (TreeNode)m_configDeviceTree[i] as TriStateTreeNode;
                if (tnode.Checked && node.BackColor != GROUP_RESOURCE_COLOR)
                {
                    GARNEMEX_UCFG_Resource Pu;
                    Pu = new GARNEMEX_UCFG_Resource();
                    Pu.sPuID = node.Name;
                    Pu.szPermissions = new AAA_PUPermissions();
                    Pu.szPermissions.config = 1;
                    Pu.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                    tmpList.Add(Pu);
                }
            }

            for (int i = 0; i < this.treeViewResourceList.Nodes.Count; i++)
            {
                CustomControls.TriStateTreeNode TriNode = (CustomControls.TriStateTreeNode)this.treeViewResourceList.Nodes[i];
                if (TriNode.CheckState != CheckState.Unchecked)
                {
                    AddResourceToList(TriNode, ref tmpList);
                }
            }

            if (null != this.m_user2Modify)
            {
                for (int i = 0; i < this.m_user2Modify.resourceList.Count; i++)
                {
                    ResourceInfo tmpPu = (ResourceInfo)this.m_user2Modify.resourceList[i];

                    //添加配置通道和不可浏览通道
                    bool added = false;
                    for (int j = 0; j < tmpList.Count; j++)
                    {
                        GARNEMEX_UCFG_Resource exisPu = (GARNEMEX_UCFG_Resource)tmpList[j];
                        if (exisPu.sPuID.Equals(tmpPu.puId, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (tmpPu.noPermissionChannel != null)
                            {
                                foreach (int k in tmpPu.noPermissionChannel)
                                {
                                    if (k < 64)
                                    {
                                        exisPu.szPermissions.channel[k] = 1;
                                    }
                                }

                                tmpList[j] = exisPu;
                            }
                            added = true;
                            break;
                        }
                    }

                    if (!added)
                    {
                        GARNEMEX_UCFG_Resource Pu;
                        Pu = new GARNEMEX_UCFG_Resource();
                        Pu.sPuID = tmpPu.puId;
                        if (tmpPu.noPermissionChannel != null)
                        {
                            foreach (int k in tmpPu.noPermissionChannel)
                            {
                                if (k < 64)
                                {
                                    Pu.szPermissions.channel[k] = 1;
                                }
                            }
                        }

                        tmpList.Add(Pu);
                    }
                }

                //添加完全不可分配通道
                if (null != this.m_user2Modify.noPermissionPu)
                {
                    foreach (ResourceInfo res in this.m_user2Modify.noPermissionPu)
                    {
                        GARNEMEX_UCFG_Resource Pu;
                        Pu = new GARNEMEX_UCFG_Resource();
                        Pu.sPuID = res.puId;

                        Pu.szPermissions = new AAA_PUPermissions();
                        Pu.szPermissions.config = 0;
                        Pu.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                        Pu.szPermissions.channel = new byte[64];
                        for (int i = 0; i < res.channel.Count; i++)//浏览路数通道最多就 24 路
                        {
                            ChannelPermission channelPermission = (ChannelPermission)res.channel[i];
                            if (channelPermission.channelNo < 64)
                            {
                                Pu.szPermissions.channel[channelPermission.channelNo] = 1;
                            }
                        }
                    }
                }
            }


            // Allocates one block of Marshal.SizeOf(GARNEMEX_UCFG_Resource) times the count and
            // fills it entry by entry. The pointer returned through resPt belongs to the caller
            // from then on.
            resPt = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource)) * (tmpList.Count));
            IntPtr t = resPt;
            foreach (GARNEMEX_UCFG_Resource res in tmpList)
            {
                Marshal.StructureToPtr(res, t, false);
                t += Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource));
            }
            return tmpList.Count;
        }

        /// <summary>
        ///  组织添加用户信息发送命令
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Nothing is sent while the default session is missing or its status is false. The
            // dialog simply stays open, as it does on every early return below.
            if ((this.m_globalParam.garnemexSession.DefaultSession == null) ||
                (!this.m_globalParam.garnemexSession.DefaultSession.status))
            {
                return;
            }

            if ((null != this.m_addUsrOne) && (!this.m_addUsrOne.ValidInput))
            {
                return;
            }

            if ((null != this.m_addGroupOne) && (!this.m_addGroupOne.ValidInput))
            {
                return;
            }
            //停留在第一步时，生成浏览树
            if (this.m_step == STEP_FILL_USR_INFO)
            {
                ///填充界面树
                this.showConfigDevicePage();
                // Finishing early still builds the tree pages in order, as Next would: from the
                // info page both of them, from the config page the browse page. Afterwards the
                // tree holds browse nodes and m_configDeviceTree holds config nodes, which is what
                // GetUserResource and GetGroupResource read.
                this.showBrowseDevicePage();
            }
            else if (this.m_step == STEP_CONFIG_DEVICE)
            {
                this.showBrowseDevicePage();
                
            }

            // commandOper is -1 in every branch. commandType, commandData and sendFunction are
            // chosen below, and userData carries the marshalled struct.
            NetCommand netCmd = new NetCommand();
            netCmd.commandOper = -1;

            if (null != this.m_addUsrOne)
            {
                //构造用户申请资源表
                GARNEMEX_UCFG_UserInfo userInfo;
                userInfo = new GARNEMEX_UCFG_UserInfo();
                userInfo.sId = this.m_addUsrOne.UserId;//8 长
                // Each permission checkbox of AddUserOne becomes a byte, 1 when set and 0
                // otherwise, while PtzLevel is cast to a byte as it is.
                userInfo.szSysadmin.devadmin = (m_addUsrOne.DeviceAdmin ? (byte)1 : (byte)0);
                userInfo.szSysadmin.devassign = (m_addUsrOne.DeviceAllocate ? (byte)1 : (byte)0);
                userInfo.szSysadmin.useradmin = (m_addUsrOne.UserAdmin ? (byte)1 : (byte)0);
                userInfo.szSysadmin.groupadmin = (m_addUsrOne.GroupAdmin ? (byte)1 : (byte)0);
                userInfo.szSysadmin.ptz = (byte)m_addUsrOne.PtzLevel;
                userInfo.szSysadmin.NRU = (m_addUsrOne.NRUManager ? (byte)1 : (byte)0);
                userInfo.szSysadmin.VTDU = (m_addUsrOne.VTDUManager ? (byte)1 : (byte)0);
                userInfo.szSysadmin.alarmLinkage = (m_addUsrOne.AlarmLinkageManager ? (byte)1 : (byte)0);
                userInfo.szSysadmin.electricFence = (m_addUsrOne.EctricFenceManager ? (byte)1 : (byte)0);
                userInfo.sName = m_addUsrOne.UserName;
                userInfo.sPhone = m_addUsrOne.Phone;//32
                userInfo.sEmail = m_addUsrOne.Email;//64
                userInfo.sPosition = m_addUsrOne.Position;//32
                userInfo.sDescription = m_addUsrOne.Description;//255
                //统一使用关键字名称
                if (null != this.m_group)
                {
                    // When adding, the password is always sent with bSetPasswd 1, the logged-in
                    // name goes into sAllocateId, and m_group's id becomes the group. The command
                    // uses type 139267, the new id as commandData, and addUserInfoProc to send.
                    userInfo.sPasswd = this.m_addUsrOne.Password;//16
                    userInfo.sAllocateId = this.m_globalParam.config.LoginUsrName;//32
                    userInfo.sGroupId = this.m_group.id;//32
                    userInfo.bSetPasswd = 1;   // 0 修改登录密码 1 重置登录密码
                    netCmd.commandType = 139267;
                    netCmd.commandData = this.m_addUsrOne.UserId;
                    netCmd.sendFunction = this.m_globalParam.userGroupInfo.addUserInfoProc;
                }
                else if (null != this.m_user2Modify)
                {
                    // When editing, a password is sent only when AddUserOne reports it changed;
                    // otherwise bSetPasswd and sPasswd keep the struct's defaults.
                    if (this.m_addUsrOne.ChangePassword)//密码有变化
                    {
                        userInfo.bSetPasswd = 1;   // 0 修改登录密码 1 重置登录密码
                        userInfo.sPasswd = this.m_addUsrOne.Password;//16
                    }

                    if (null == this.m_addUsrOne.CurrentUserGroup)
                    {
                        // With no group chosen in the form, the method returns and nothing is
                        // sent.
                        return;
                    }

                    userInfo.sGroupId = this.m_addUsrOne.CurrentUserGroup.id;//32
                    // Moving the user into Admin forces the four admin bytes to 1, whatever the
                    // checkboxes say.
                    if (userInfo.sGroupId.Equals("Admin"))
                    {
                        userInfo.szSysadmin.devadmin = 1;
                        userInfo.szSysadmin.devassign = 1;
                        userInfo.szSysadmin.useradmin = 1;
                        userInfo.szSysadmin.groupadmin = 1;
                    }

                    // An existing non-empty creator id is kept as sAllocateId; otherwise that
                    // field keeps its default.
                    if ((this.m_user2Modify.createrId != null) && (this.m_user2Modify.createrId != ""))
                    {
                        userInfo.sAllocateId = this.m_user2Modify.createrId;//32
                    }

                    netCmd.commandType = 139268;
                    // commandData is the cached UserInfo from userGroupInfo, looked up by the
                    // edited user's id; if the cache no longer holds that user, nothing is sent.
                    UserInfo tmpUser = this.m_globalParam.userGroupInfo.getUser(this.m_user2Modify.id);
                    if (null == tmpUser)
                    {
                        return;
                    }
                    netCmd.commandData = tmpUser;
                    netCmd.sendFunction = this.m_globalParam.userGroupInfo.modifyUserInfoProc;
                }

                // Users in Admin send no resource array, only a count of 0 and a zero pointer.
                // When editing, the test uses the group the user had when the dialog opened, not
                // the group now chosen in the form; when adding, it uses m_group.
                if ((null != this.m_group && this.m_group.id.Equals("Admin")) ||
                    (null != this.m_user2Modify && this.m_user2Modify.groupInfo.id.Equals("Admin")))
                {
                    userInfo.iResource = 0;
                    userInfo.pResource = IntPtr.Zero;
                }
                else
                {
                    // Otherwise GetUserResource allocates the array, writes its address into
                    // pResource through the ref argument, and returns the entry count.
                    userInfo.iResource = (uint)this.GetUserResource(ref userInfo.pResource);
                }

                // The user struct, including the pResource pointer, is marshalled into its own
                // unmanaged block, and that block is handed over as userData.
                IntPtr userPt = Marshal.AllocHGlobal(Marshal.SizeOf(userInfo));
                Marshal.StructureToPtr(userInfo, userPt, false);
                netCmd.userData = userPt;
            }
            else if (null != this.m_addGroupOne)
            {
                //创建用户组信息
                GARNEMEX_UCFG_UserGroupInfo groupInfo;
                groupInfo = new GARNEMEX_UCFG_UserGroupInfo();
                groupInfo.sId = this.m_addGroupOne.UserId;
                groupInfo.sName = this.m_addGroupOne.UserName;
                groupInfo.sAbbreviation = this.m_addGroupOne.Abbreviation;

                if (this.m_modifyGroup)
                {
                    // Editing sends the group's current parent id, if it has a parent. The command
                    // uses type 139265 with the cached GroupInfo as commandData, and nothing is
                    // sent if the cache no longer holds that group.
                    if (null != this.m_group.parentInfo)
                    {
                        groupInfo.sParentId = this.m_group.parentInfo.id;
                    }

                    netCmd.commandType = 139265;
                    GroupInfo tmpGroup = this.m_globalParam.userGroupInfo.getGroup(this.m_group.id);
                    if (null == tmpGroup)
                    {
                        return;
                    }
                    netCmd.commandData = tmpGroup;
                    netCmd.sendFunction = this.m_globalParam.userGroupInfo.modGroupInfoProc;
                }
                else
                {
                    // Adding places the new group under m_group when one was given; a top-level
                    // group leaves sParentId unset. The command uses type 139264 with the new id
                    // as commandData.
                    if (null != this.m_group)
                    {
                        groupInfo.sParentId = this.m_group.id;
                    }
                    netCmd.commandType = 139264;
                    netCmd.commandData = this.m_addGroupOne.UserId;
                    netCmd.sendFunction = this.m_globalParam.userGroupInfo.addGroupInfoProc;
                }

                groupInfo.sDescription = this.m_addGroupOne.Description;

                // Groups always send a resource array built by GetGroupResource; there is no Admin
                // exception here, unlike in the user branch.
                groupInfo.iResource = (uint)this.GetGroupResource(ref groupInfo.pResource);
                IntPtr groupPt = Marshal.AllocHGlobal(Marshal.SizeOf(groupInfo));
                Marshal.StructureToPtr(groupInfo, groupPt, false);
                netCmd.commandOper = -1;
                netCmd.userData = groupPt;
            }

            // The command is sent at once and the dialog closes. Only this path closes the form;
            // every earlier return leaves it open so the input can be corrected.
            this.m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
            this.Close();

           
        }



        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelSelectAll_Click(object sender, EventArgs e)
        {
            // Acts only when the logged-in user has deviceAssign. While the main tree is showing,
            // every top-level node is set checked through SetNodeState.
            if (this.m_globalParam.currentUser.deviceAssign)
            {
                if (this.treeViewResourceList.Visible && !this.treeViewSearchDisplay.Visible)
                {
                    this.treeViewResourceList.BeginUpdate();
                    for (int i = 0; i < this.treeViewResourceList.Nodes.Count; i++)
                    {
                        this.treeViewResourceList.SetNodeState(this.treeViewResourceList.Nodes[i] as TriStateTreeNode, true);
                    }
                    this.treeViewResourceList.EndUpdate();
                }

                // While a search is showing, each result node is checked, and its original, found
                // through UserData, is set to the same state, so the main tree stays in step with
                // what the search shows.
                if (!this.treeViewResourceList.Visible && this.treeViewSearchDisplay.Visible)
                {
                    this.treeViewSearchDisplay.BeginUpdate();
                    for (int i = 0; i < this.treeViewSearchDisplay.Nodes.Count; i++)
                    {
                        TriStateTreeNode node = this.treeViewSearchDisplay.Nodes[i] as TriStateTreeNode;
                        this.treeViewSearchDisplay.SetNodeState(node, true);
                        if (node != null && node.UserData != null)
                        {
                            TriStateTreeNode nodeOrg = node.UserData as TriStateTreeNode;
                            this.treeViewResourceList.SetNodeState(nodeOrg, node.Checked);
                        }
                    }
                    this.treeViewSearchDisplay.EndUpdate();
                }
            }
        }

        /// <summary>
        /// 全不选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelCancelSelect_Click(object sender, EventArgs e)
        {
            // Mirror of labelSelectAll_Click that unchecks instead, with the same deviceAssign
            // requirement and the same two cases for the main tree and the search results.
            if (this.m_globalParam.currentUser.deviceAssign)
            {
                if (this.treeViewResourceList.Visible && !this.treeViewSearchDisplay.Visible)
                {
                    this.treeViewResourceList.BeginUpdate();
                    for (int i = 0; i < this.treeViewResourceList.Nodes.Count; i++)
                    {
                        this.treeViewResourceList.SetNodeState(this.treeViewResourceList.Nodes[i] as TriStateTreeNode, false);
                    }
                    this.treeViewResourceList.EndUpdate();
                }

                if (!this.treeViewResourceList.Visible && this.treeViewSearchDisplay.Visible)
                {
                    this.treeViewSearchDisplay.BeginUpdate();
                    for (int i = 0; i < this.treeViewSearchDisplay.Nodes.Count; i++)
                    {
                        TriStateTreeNode node = this.treeViewSearchDisplay.Nodes[i] as TriStateTreeNode;
                        this.treeViewSearchDisplay.SetNodeState(node, false);
                        if (node != null && node.UserData != null)
                        {
                            TriStateTreeNode nodeOrg = node.UserData as TriStateTreeNode;
                            this.treeViewResourceList.SetNodeState(nodeOrg, node.Checked);
                        }
                    }
                    this.treeViewSearchDisplay.EndUpdate();
                }
            }
        }

        #region 界面相关操作

        /// <summary>
        /// 载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private void AddUser_Load(object sender, EventArgs e)
        {
            // Text is assigned after ChangeLanguage, so the title chosen by the constructor is the
            // one left on the window, whatever the language pass sets.
            this.ChangeLanguage();
            this.Text = thisTitle;
        }

        /// <summary>
        /// 根据多语言文件修改界面字体
        /// </summary>
        /// <returns></returns>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
            // The tooltip takes labelHint's text only at this point; later changes the page
            // methods make to labelHint.Text do not update it.
            this.toolTip1.SetToolTip(this.labelHint, this.labelHint.Text);
        }
        #endregion

        /// <summary>
        /// 组信息：主要包括，组关系，浏览通道
        /// </summary>
        /// <param name="resPt"></param>
        /// <returns></returns>
        private int GetUserResource(ref IntPtr resPt)
        {
            // Builds the user's resource array in three passes. First, each checked config node
            // that is not coloured becomes an entry with config 1. Second, AddResourceToList
            // merges the checked own channels of each top-level browse node into those entries or
            // into new ones. Third, when editing and the logged-in id is not "admin", resources
            // the logged-in user cannot see are carried over, so saving keeps them.
            ArrayList tmpList = new ArrayList();
            for (int i = 0; i < this.m_configDeviceTree.Count; i++)
            {
                TreeNode node = (TreeNode)m_configDeviceTree[i];
                CustomControls.TriStateTreeNode tnode = (TreeNode)m_configDeviceTree[i] as TriStateTreeNode;
                if (tnode.Checked && node.BackColor != GROUP_RESOURCE_COLOR)
                {
                    GARNEMEX_UCFG_Resource Pu;
                    Pu = new GARNEMEX_UCFG_Resource();
                    Pu.sPuID = node.Name;
                    Pu.szPermissions = new AAA_PUPermissions();
                    Pu.szPermissions.config = 1;
                    Pu.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                    tmpList.Add(Pu);
                }
            }

            // Example: p1 checked on the config page, with channels 0 and 2 checked on the browse
            // page, yields one entry: sPuID p1, config 1, channel bytes 0 and 2 set. p2 with only
            // channel 1 checked yields a second entry with config 0.
            for (int i = 0; i < this.treeViewResourceList.Nodes.Count; i++)
            {
                CustomControls.TriStateTreeNode TriNode = (CustomControls.TriStateTreeNode)this.treeViewResourceList.Nodes[i];
                if (TriNode.CheckState != CheckState.Unchecked)
                {
                    AddResourceToList(TriNode, ref tmpList);
                }
            }

            // The "admin" test is an exact, case-sensitive comparison with the logged-in user's
            // id, unlike the "Admin" group checks elsewhere in this class.
            if (this.m_user2Modify != null && this.m_globalParam.currentUser.id != "admin")
            {
                for (int i = 0; i < this.m_user2Modify.resourceList.Count; i++)
                {
                    ResourceInfo tmpPu = (ResourceInfo)this.m_user2Modify.resourceList[i];

                    //添加配置通道和不可浏览通道
                    bool added = false;
                    // The edited user's noPermissionChannel numbers below 64 are added to the
                    // entry with the same id, matched ignoring case. For example, p1 with hidden
                    // channel 3 gains byte 3 next to the bytes chosen in the tree.
                    for (int j = 0; j < tmpList.Count; j++)
                    {
                        GARNEMEX_UCFG_Resource exisPu = (GARNEMEX_UCFG_Resource)tmpList[j];
                        if (exisPu.sPuID.Equals(tmpPu.puId, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (tmpPu.noPermissionChannel != null)
                            {
                                foreach (int k in tmpPu.noPermissionChannel)
                                {
                                    if (k < 64)
                                    {
                                        exisPu.szPermissions.channel[k] = 1;
                                    }
                                }

                                tmpList[j] = exisPu;
                            }
                            added = true;
                            break;
                        }
                    }

                    // A Pu of the edited user that no pass produced is appended only when it
                    // carries a noPermissionChannel list, with those channels set.
                    if (!added)
                    {
                        GARNEMEX_UCFG_Resource Pu;
                        Pu = new GARNEMEX_UCFG_Resource();
                        Pu.sPuID = tmpPu.puId;
                        Pu.szPermissions.channel = new byte[64];
                        if (tmpPu.noPermissionChannel != null)
                        {
                            foreach (int k in tmpPu.noPermissionChannel)
                            {
                                if (k < 64)
                                {
                                    Pu.szPermissions.channel[k] = 1;
                                }
                            }

                            tmpList.Add(Pu);
                        }
                    }
                }

                //添加完全不可分配通道
                if (null != this.m_user2Modify.noPermissionPu)
                {
                    // Each noPermissionPu entry becomes an entry with config 0, with the byte of
                    // every listed channel number below 64 set, whatever that channel's browse
                    // flag is.
                    foreach (ResourceInfo res in this.m_user2Modify.noPermissionPu)
                    {
                        GARNEMEX_UCFG_Resource Pu;
                        Pu = new GARNEMEX_UCFG_Resource();
                        Pu.sPuID = res.puId;

                        Pu.szPermissions = new AAA_PUPermissions();
                        Pu.szPermissions.config = 0;
                        Pu.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                        Pu.szPermissions.channel = new byte[64];
                        for (int i = 0; i < res.channel.Count; i++)//浏览路数通道最多就 24 路
                        {
                            ChannelPermission channelPermission = (ChannelPermission)res.channel[i];
                            if (channelPermission.channelNo < 64)
                            {
                                Pu.szPermissions.channel[channelPermission.channelNo] = 1;
                            }
                        }

                        tmpList.Add(Pu);
                    }
                }
            }

            // Example: three entries give one block of three struct sizes, written at offsets 0,
            // one size and two sizes; an empty list gives a zero-size block and a return value of
            // 0.
            resPt = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource)) * (tmpList.Count));
            IntPtr t = resPt;
            foreach (GARNEMEX_UCFG_Resource res in tmpList)
            {
                Marshal.StructureToPtr(res, t, false);
                t += Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource));
            }
            return tmpList.Count;
        }

        /// <summary>
        /// 组信息：添加和修改用户组主要包括设备关系和组关系
        /// </summary>
        /// <param name="resPt"></param>
        /// <returns></returns>
        private int GetGroupResource(ref IntPtr resPt)
        {
            // Builds the group's resource array with only the first two passes of GetUserResource.
            // The config pass has no colour filter, because group dialogs never colour nodes, and
            // nothing hidden is carried over.
            ArrayList tmpList = new ArrayList();
            for (int i = 0; i < this.m_configDeviceTree.Count; i++)
            {
                TreeNode node = (TreeNode)m_configDeviceTree[i];
                CustomControls.TriStateTreeNode tnode = (TreeNode)m_configDeviceTree[i] as TriStateTreeNode;
                if (tnode.Checked)
                {
                    GARNEMEX_UCFG_Resource Pu;
                    Pu = new GARNEMEX_UCFG_Resource();
                    Pu.sPuID = node.Name;
                    Pu.szPermissions = new AAA_PUPermissions();
                    Pu.szPermissions.config = 1;
                    Pu.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                    tmpList.Add(Pu);
                }
            }

            for (int i = 0; i < this.treeViewResourceList.Nodes.Count; i++)
            {
                CustomControls.TriStateTreeNode TriNode = (CustomControls.TriStateTreeNode)this.treeViewResourceList.Nodes[i];
                if (TriNode.CheckState != CheckState.Unchecked)
                {
                    AddResourceToList(TriNode, ref tmpList);
                }
            }

            // Same allocation scheme as the user builders; with nothing checked, both the count
            // and the block size are 0.
            resPt = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource)) * (tmpList.Count));
            IntPtr t = resPt;
            foreach (GARNEMEX_UCFG_Resource res in tmpList)
            {
                Marshal.StructureToPtr(res, t, false);
                t += Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource));
            }
            return tmpList.Count;
        }


        /// <summary>
        /// 填充Pu和通道选中的情况
        /// </summary>
        /// <param name="resourceList"></param>
        /// <param name="isBrowse"></param>
        private void FillCheckNodes(ArrayList resourceList, bool isBrowse, bool groupNode = false)
        {
            // Uppercase variant used by fillTreeView. It takes each puId as given and requires
            // neither a session entry for the Pu nor the current user's ConfigPermission, so a
            // resource whose Pu is unknown still appears, labelled by its id and marked offline by
            // AddResDeviceNode.
            this.treeViewResourceList.BeginUpdate();
            for (int i = 0; i < resourceList.Count; i++)
            {
                ResourceInfo resource = (ResourceInfo)resourceList[i];
                if (resource.config || isBrowse)
                {
                    TreeNode puNode = FindResDeviceNode(resource.puId);
                    if (puNode == null)
                    {
                        puNode = AddResDeviceNode(resource.puId);
                    }
                    TriStateTreeNode tnode = puNode as TriStateTreeNode;
                    this.treeViewResourceList.SetNodeState(tnode, true);
                    if (groupNode)
                    {
                        puNode.BackColor = GROUP_RESOURCE_COLOR;
                    }

                    // Browse mode adds the resource's browsable channels, checked because the Pu
                    // was just checked, and coloured when groupNode is set.
                    if (isBrowse)
                    {
                        AddResChannelNode(puNode, resource, groupNode, true);
                    }
                }
            }
            this.treeViewResourceList.EndUpdate();
        }

        /// <summary>
        /// 通过编号查找设备节点
        /// </summary>
        /// <param name="szPuId"></param>
        /// <returns></returns>
        private TreeNode FindResDeviceNode(string szPuId)
        {
            // An empty id is rejected before the search. Otherwise top-level Names are compared
            // ignoring case under the current culture; for example, "AB_1" finds a node named
            // "ab_1".
            if (szPuId == string.Empty)
            {
                return null;
            }

            for (int i = 0; i < this.treeViewResourceList.Nodes.Count; i++)
            {
                //忽略大小写
                if (this.treeViewResourceList.Nodes[i].Name.Equals(szPuId, StringComparison.CurrentCultureIgnoreCase))
                {
                    return this.treeViewResourceList.Nodes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 查找通道节点
        /// </summary>
        /// <param name="ParentNode"></param>
        /// <param name="iChannelNo"></param>
        /// <returns></returns>
        private TreeNode FindResChannelNode(TreeNode ParentNode, int iChannelNo)
        {
            // UShort
            if (ParentNode == null || iChannelNo < 0 || iChannelNo > 0xFFFF)
            {
                return null;
            }

            // Reached only with a non-null parent and a number from 0 to 65535. The child Name is
            // matched exactly against the decimal text of the number, and the first match is
            // returned.
            for (int i = 0; i < ParentNode.Nodes.Count; i++)
            {
                if (ParentNode.Nodes[i].Name.Equals(iChannelNo.ToString()))
                {
                    return ParentNode.Nodes[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 添加设备到树
        /// </summary>
        /// <param name="szPuId"></param>
        /// <returns></returns>
        private TreeNode AddResDeviceNode(string szPuId)
        {
            // Creates and appends an unchecked top-level node for szPuId; an empty id returns null
            // and adds nothing.
            if (szPuId == string.Empty)
            {
                return null;
            }

            TriStateTreeNode puNode = new TriStateTreeNode();
            Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, szPuId);

            puNode.Name = szPuId;
            puNode.IsContainer = true;
            string[] tmp = szPuId.Split(new char[] { '_' });
            string idSuffix = string.Empty;
            if (tmp.Length < 2)
            {
                idSuffix = szPuId;
            }
            else
            {
                idSuffix = tmp[1];
            }
            // A known Pu shows its name plus the id suffix with the [|] marker, and an icon for
            // its online state. An unknown one shows only the suffix in parentheses, with the
            // offline icon. Example: an unknown "dev_42" reads "(42)", which DrawNode paints as
            // one gray piece.
            if (pu != null)
            {
                puNode.Text = string.Format("{0}[|]({1})",pu.Name,idSuffix);
                puNode.ImageIndex = puNode.SelectedImageIndex = (pu.onlineStatus ? IMG_DEVICE_IDX_PU : IMG_DEVICE_IDX_OFFLINE);
            }
            else
            {
                puNode.Text = string.Format("({0})", idSuffix); 
                puNode.ImageIndex = puNode.SelectedImageIndex = IMG_DEVICE_IDX_OFFLINE;
            }

            this.treeViewResourceList.Nodes.Add(puNode);

            return puNode;
        }

        /// <summary>
        /// 添加通道节点
        /// </summary>
        /// <param name="deviceNide"></param>
        /// <param name="iChannelNo"></param>
        /// <returns></returns>
        private TreeNode SubAddResChannelNode(TreeNode deviceNide, int iChannelNo)
        {
            // UShort
            if (deviceNide == null || iChannelNo < 0 || iChannelNo > 0xFFFF)
            {
                return null;
            }

            // Unlike addChannelNode, there is no cap at 63: any number from 0 to 65535 gets a
            // node. The channel is looked up in the default session under the parent's Name.
            Channel channel = this.m_globalParam.garnemexSession.getChannel(this.m_globalParam.garnemexSession.DefaultSessionName, deviceNide.Name, iChannelNo);
            TriStateTreeNode channelNode = new TriStateTreeNode();
            channelNode.Name = iChannelNo.ToString();
            channelNode.Tag = iChannelNo;
            if (null != channel)
            {
                channelNode.Text = channel.channelName;
                channelNode.ImageIndex = channelNode.SelectedImageIndex = (channel.onlineStatus ? IMG_DEVICE_IDX_CHANNEL : IMG_DEVICE_IDX_CHANNEL_OFFLINE);
                channelNode.IsContainer = false;
            }
            else
            {
                //网络连接断掉后obj为null，但资源添加时需要判断树上的节点，PuNode有两种状态：
                //设备上线和设备掉线，后面的设备掉线可以直接使用IMG_DEVICE_IDX_PU图标，而设备
                //上线时又使用了IMG_DEVICE_IDX_OFFLINE图标，通道只有上线这种状态，这种情况判断
                channelNode.Text = iChannelNo.ToString();
                // An unknown channel is named by its number and takes the online channel icon only
                // when its parent shows the online Pu icon. For example, a parent with ImageIndex
                // 0 gives 2, and any other parent gives 3.
                channelNode.ImageIndex = channelNode.SelectedImageIndex = deviceNide.ImageIndex == IMG_DEVICE_IDX_PU ? IMG_DEVICE_IDX_CHANNEL : IMG_DEVICE_IDX_CHANNEL_OFFLINE;
            }

            deviceNide.Nodes.Add(channelNode);
            return channelNode;
        }

        /// <summary>
        /// 添加通道节点到树
        /// </summary>
        /// <param name="puNode"></param>
        /// <param name="resource"></param>
        private void AddResChannelNode(TreeNode puNode, ResourceInfo resource, bool groupNode = false, bool userAlreadyChecked = false)
        {
            // A null resource or channel list adds nothing. A browsable channel missing under
            // puNode is created, and checked when either flag is set; channels already present
            // keep their check state but are still coloured when groupNode is set.
            this.treeViewResourceList.BeginUpdate();
            if ((null != resource) && (null != resource.channel))
            {
                for (int i = 0; i < resource.channel.Count; i++)
                {
                    ChannelPermission permission = (ChannelPermission)resource.channel[i];
                    TreeNode channelNode = FindResChannelNode(puNode, permission.channelNo);
                    //添加通道节点，注意判断是只用于配置的Pu
                    if (permission.browse && (null == channelNode))
                    {
                        channelNode = this.SubAddResChannelNode(puNode, permission.channelNo);
                        if (userAlreadyChecked || groupNode)
                        {
                            CustomControls.TriStateTreeNode tnode = channelNode as TriStateTreeNode;
                            this.treeViewResourceList.SetNodeState(tnode, true);
                        }
                    }

                    if (groupNode && channelNode != null)
                    {
                        channelNode.BackColor = GROUP_RESOURCE_COLOR;
                    }
                }
            }

            this.treeViewResourceList.EndUpdate();
        }

        /// <summary>
        /// 批量添加资源
        /// </summary>
        /// <param name="resourceList"></param>
        /// <param name="isBrowse"></param>
        private void AddResource(ArrayList resourceList, bool isBrowse)
        {
            // Checks each Pu node it finds or creates, but passes no flags to AddResChannelNode,
            // so any new channel nodes stay unchecked.
            this.treeViewResourceList.BeginUpdate();
            for (int i = 0; i < resourceList.Count; i++)
            {
                ResourceInfo resource = (ResourceInfo)resourceList[i];
                if (resource.config || isBrowse)
                {
                    TreeNode puNode = FindResDeviceNode(resource.puId);
                    if (puNode == null)
                    {
                        puNode = AddResDeviceNode(resource.puId);
                    }
                    CustomControls.TriStateTreeNode tnode = puNode as TriStateTreeNode;
                    this.treeViewResourceList.SetNodeState(tnode, true);
                    if (isBrowse)
                    {
                        AddResChannelNode(puNode, resource);
                    }
                }
            }
            this.treeViewResourceList.EndUpdate();
        }


        /// <summary>
        /// 批量添加资源
        /// </summary>
        /// <param name="resourceList"></param>
        /// <param name="isBrowse"></param>
        private void AddResourceNoCheck(ArrayList resourceList, bool isBrowse)
        {
            // Adds nodes without changing any check state. fillTreeView calls it last, through
            // getNormalUserTreeView, so nodes already checked as granted keep their state and only
            // the new ones appear unchecked.
            this.treeViewResourceList.BeginUpdate();
            for (int i = 0; i < resourceList.Count; i++)
            {
                ResourceInfo resource = (ResourceInfo)resourceList[i];
                if (resource.config || isBrowse)
                {
                    TreeNode puNode = FindResDeviceNode(resource.puId);
                    if (puNode == null)
                    {
                        puNode = AddResDeviceNode(resource.puId);
                    }
                    
                    if (isBrowse)
                    {
                        AddResChannelNode(puNode, resource);
                    }
                }
            }
            this.treeViewResourceList.EndUpdate();
        }

        /// <summary>
        /// Owner-drawn text for the resource tree. It returns at once for a null event or node, or
        /// for empty text, and then nothing is painted.
        /// </summary>
        private void treeViewResourceList_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (null == e || null == e.Node || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }

            string mark = "[|]";
            char[] tags = mark.ToCharArray();
            // Split treats '[', '|' and ']' as separate separators and drops empty pieces, so
            // "Cam[|](42)" gives "Cam" and "(42)". Any of those characters inside a name splits it
            // as well.
            string[] tmp = e.Node.Text.Split(tags, StringSplitOptions.RemoveEmptyEntries);

            Font t = this.treeViewResourceList.Font;
            Brush brush = new SolidBrush(Color.White);
            // Equals on the state flags needs exactly Focused plus Selected; any other
            // combination, such as Selected alone, paints a white background.
            if (e.State.Equals(TreeNodeStates.Focused | TreeNodeStates.Selected))
            {
                //自定义浅蓝色
                brush = new SolidBrush(Color.FromArgb(51, 153, 255));
                e.Graphics.FillRectangle(brush, e.Node.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(brush, e.Node.Bounds);
            }

            // With two or more pieces, the first is drawn in black and the second in gray,
            // starting at the measured width of the first minus 7 pixels; any further pieces are
            // not drawn.
            if (tmp.Length > 1)
            {
                e.Graphics.DrawString(tmp[0], t, Brushes.Black, e.Node.Bounds.Location);
                SizeF stringSize1 = e.Graphics.MeasureString(tmp[0], t);
                e.Graphics.DrawString(tmp[1], t, Brushes.Gray, new PointF(e.Node.Bounds.Left + stringSize1.Width - 7, e.Node.Bounds.Top));
            }
            else
            {
                // A single piece is drawn gray for a top-level node and black for a channel. A
                // top-level node is drawn only when its bounds start right of 0, and a channel
                // only when it lies right of its parent; otherwise nothing is painted.
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                    {
                        e.Graphics.DrawString(tmp[0], t, Brushes.Gray, e.Node.Bounds.Location);
                    }
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Bounds.X < e.Node.Bounds.X)
                    {
                        e.Graphics.DrawString(tmp[0], t, Brushes.Black, e.Node.Bounds.Location);
                    }
                }
            }

        }

        private void SetQueryCtrlVisible(bool bVisible)
        {
            this.textBoxQueryContent.Visible = bVisible;
            this.labelCloseQuery.Visible = bVisible;
        }

        /// <summary>
        /// 设置查询控件
        /// </summary>
        private void InitTreeViewSearchDisplay()
        {
            // Gives the search tree the same check images and sorter as treeViewResourceList, so
            // copied nodes look and sort like their originals, and starts with the query controls
            // hidden.
            treeViewSearchDisplay.CheckedImageIndex = 4;
            treeViewSearchDisplay.IndeterminateImageIndex = 5;
            treeViewSearchDisplay.UncheckedImageIndex = 6;
            treeViewSearchDisplay.UseCustomImages = true;
            treeViewSearchDisplay.TreeViewNodeSorter = new SmartEyeManager.UserControlMnager.ResourceTreeSort();

            SetQueryCtrlVisible(false);
        }

        /// <summary>
        /// 查询操作
        /// </summary>
        /// <param name="bQuery"></param>
        private void OnQuery(bool bQuery)
        {
            // Entering search swaps which tree is visible and disables Prev, and also Next except
            // on the browse page, where ChangePage already keeps Next off. Leaving search enables
            // them again under the same rule.
            treeViewResourceList.Visible = !bQuery;
            treeViewSearchDisplay.Visible = bQuery;
            buttonPrev.Enabled = !bQuery;
            if (STEP_BROWSE_DEVICE != m_step)
            {
                buttonNext.Enabled = !bQuery;
            }
        }

        /// <summary>
        /// textBoxQueryContent的Click事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxQueryContent_Click(object sender, EventArgs e)
        {
            // A click enters search mode even before anything is typed; the empty search tree then
            // shows until text arrives.
            OnQuery(true);
        }

        /// <summary>
        /// textBoxQueryContent的Leave事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxQueryContent_Leave(object sender, EventArgs e)
        {
            // Losing focus leaves search mode only when the box is empty; with text present, the
            // results stay until labelCloseQuery is clicked.
            if (string.IsNullOrEmpty(textBoxQueryContent.Text))
            {
                OnQuery(false);
            }
        }

        /// <summary>
        /// 通用搜索节点代码
        /// </summary>
        /// <returns></returns>
        private System.Collections.ArrayList GetSearchNodes()
        {
            // Returns top-level nodes only. A Pu matches when its own Text, including the marker
            // and id suffix, contains the query ignoring case, or when any of its channels does;
            // either way it is added once. Example: "42" matches "Cam[|](42)".
            ArrayList arrSearchNodes = new ArrayList();
            foreach (TreeNode node in treeViewResourceList.Nodes)
            {
                //匹配整个节点
                if (node.Text.IndexOf(textBoxQueryContent.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    arrSearchNodes.Add(node);
                }
                //匹配子节点
                else if (node.Nodes.Count > 0)
                {
                    //匹配子节点
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        if (childNode.Text.IndexOf(textBoxQueryContent.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            arrSearchNodes.Add(node);
                            break;
                        }
                    }
                }
            }
            return arrSearchNodes;
        }

        /// <summary>
        /// 添加设备节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private TriStateTreeNode AddDeviceNode(TriStateTreeNode node)
        {
            // Copies a top-level node's text, icon and colour into the search tree and links the
            // copy back through UserData; its check state is set later by ShowSearchNodes.
            TriStateTreeNode newnode = new TriStateTreeNode();
            newnode.Name = node.Name;
            newnode.IsContainer = node.IsContainer;
            newnode.Text = node.Text;
            newnode.SelectedImageIndex = newnode.ImageIndex = node.ImageIndex;
            newnode.BackColor = node.BackColor;
            newnode.UserData = node;
            treeViewSearchDisplay.Nodes.Add(newnode);
            return newnode;
        }

        /// <summary>
        /// 添加通道节点
        /// </summary>
        /// <param name="deviceNode"></param>
        /// <param name="childNode"></param>
        private TriStateTreeNode AddChannelNode(TriStateTreeNode deviceNode, TriStateTreeNode childNode)
        {
            // Does the same for a channel, also keeping Tag, and adds the copy under the copied
            // Pu.
            TriStateTreeNode newnode = new TriStateTreeNode();
            newnode.Name = childNode.Name;
            newnode.IsContainer = childNode.IsContainer;
            newnode.Text = childNode.Text;
            newnode.SelectedImageIndex = newnode.ImageIndex = childNode.ImageIndex;
            newnode.BackColor = childNode.BackColor;
            newnode.Tag = childNode.Tag;
            newnode.UserData = childNode;
            deviceNode.Nodes.Add(newnode);
            return newnode;
        }

        /// <summary>
        /// 显示搜索节点
        /// </summary>
        private void ShowSearchNodes(System.Collections.ArrayList nodes)
        {
            // Rebuilds the results from scratch. All channels of a matched Pu are copied, not only
            // the matching ones, and their check states are copied by index, which lines up
            // because the copies were added in the same order. A Pu without channels copies its
            // own state; for a Pu with channels, only the channels are set directly.
            if (null == nodes)
                return;
            treeViewSearchDisplay.Nodes.Clear();
            treeViewSearchDisplay.BeginUpdate();
            foreach (TriStateTreeNode node in nodes)
            {
                TriStateTreeNode newnode = AddDeviceNode(node);
                if (node.Nodes.Count > 0)
                {
                    foreach (TriStateTreeNode chilenode in node.Nodes)
                    {
                        AddChannelNode(newnode, chilenode);
                    }

                    for (int i = 0; i < node.Nodes.Count && i < newnode.Nodes.Count; i++)
                    {
                        TriStateTreeNode tnode = newnode.Nodes[i] as TriStateTreeNode;
                        TriStateTreeNode chnode = node.Nodes[i] as TriStateTreeNode;
                        treeViewSearchDisplay.SetNodeState(tnode, chnode.Checked);
                    }
                }
                else
                {
                    treeViewSearchDisplay.SetNodeState(newnode, node.Checked);
                }
            }
            treeViewSearchDisplay.Sort();
            treeViewSearchDisplay.EndUpdate();
        }

        private void textBoxQueryContent_TextChanged(object sender, EventArgs e)
        {
            // Clearing the text empties the results but stays in search mode; any other text
            // reruns the search over the current main tree.
            if (string.IsNullOrEmpty(textBoxQueryContent.Text))
            {
                treeViewSearchDisplay.Nodes.Clear();
                return;
            }
            ArrayList arrNodes = GetSearchNodes();

            ShowSearchNodes(arrNodes);
        }

        /// <summary>
        /// 关闭搜索事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelCloseQuery_Click(object sender, EventArgs e)
        {
            // Clearing the text also fires TextChanged, which empties the results a second time;
            // OnQuery(false) then shows the main tree again whatever happens to the focus.
            labelCloseQuery.Focus();
            textBoxQueryContent.Text = "";
            treeViewSearchDisplay.Nodes.Clear();
            OnQuery(false);
        }

        /// <summary>
        /// 关闭搜索进入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelCloseQuery_MouseEnter(object sender, EventArgs e)
        {
            this.labelCloseQuery.Image = SmartEyeManager.Properties.Resources.close_enter;
        }

        /// <summary>
        /// 关闭搜索退出事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelCloseQuery_MouseLeave(object sender, EventArgs e)
        {
            this.labelCloseQuery.Image = SmartEyeManager.Properties.Resources.close_normal;
        }

        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewSearchDisplay_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking a result copies that result's check state to its original in the main tree.
            // A click that misses every node, or lands on a node without UserData, does nothing.
            TreeNode node = treeViewSearchDisplay.GetNodeAt(new Point(e.X, e.Y));
            if (node != null)
            {
                TriStateTreeNode tnode = node as TriStateTreeNode;
                if (tnode != null && tnode.UserData != null)
                {
                    TriStateTreeNode nodeOrg = tnode.UserData as TriStateTreeNode;
                    treeViewResourceList.SetNodeState(nodeOrg, tnode.Checked);
                }
            }
        }

        /// <summary>
        /// 搜索树勾选之前触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewSearchDisplay_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Applies the same locking rules as treeViewResourceList_BeforeCheck. Copies share
            // Name and BackColor with their originals, so the config-backup and findPuNode lookups
            // against the main tree still work.
            TreeNode node = e.Node;
            if (node.BackColor == GROUP_RESOURCE_COLOR)
            {
                e.Cancel = true;
                return;
            }
            if (STEP_BROWSE_DEVICE == this.m_step)
            {
                if (node.Checked)//已选中，可以取消选择
                {
                    if (node.Level == TREE_NODE_LEVEL_PU)//PU
                    {
                        //已经配置的PU不可以取消选择
                        for (int i = 0; i < this.m_configDeviceTree.Count; i++)
                        {
                            TreeNode configNode = (TreeNode)this.m_configDeviceTree[i];
                            if (configNode.Name.Equals(node.Name) &&
                                configNode.Checked &&
                                (null != this.findPuNode(configNode.Name)))
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    else if (node.Level == TREE_NODE_LEVEL_CHANNEL) //Channel
                    {
                        //已经配置的PU不可以取消选择
                        for (int i = 0; i < this.m_configDeviceTree.Count; i++)
                        {
                            TreeNode configNode = (TreeNode)this.m_configDeviceTree[i];
                            if (configNode.Name.Equals(node.Parent.Name) &&
                                configNode.Checked
                                && (null != this.findPuNode(configNode.Name)))
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 搜索树勾选后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewSearchDisplay_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Applies the same parent and child syncing as the main tree's AfterCheck, but inside
            // the search tree and without the one-shot skip switch.
            CustomControls.TriStateTreeNode TriNode = e.Node as TriStateTreeNode;

            if (0 == TriNode.Level)//PU
            {
                for (int i = 0; i < TriNode.Nodes.Count; i++)
                {
                    TreeNode channelNode = TriNode.Nodes[i];
                    if (channelNode.Checked != TriNode.Checked)
                    {
                        CustomControls.TriStateTreeNode tnode = channelNode as TriStateTreeNode;
                        treeViewSearchDisplay.SetNodeState(tnode, TriNode.Checked, true);
                    }
                }
            }

            if (1 == TriNode.Level)
            {
                //当前节点非勾选并且父节点被选中，需要检查其他兄弟节点是否都没有默认，没有则设置父节点
                if (!TriNode.Checked && TriNode.Parent.Checked)
                {
                    //否则需要检查其他兄弟节点是否都已经勾选
                    for (int i = 0; i < TriNode.Parent.Nodes.Count; i++)
                    {
                        if (TriNode.Parent.Nodes[i].Checked)
                            return;
                    }
                    //如果都没有勾选，则设置父节点的勾选状态
                    treeViewSearchDisplay.SetNodeState(TriNode.Parent as TriStateTreeNode, false, true);
                }
            }
        }

        /// <summary>
        /// 树控件节点绘制事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewSearchDisplay_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Draws results exactly as the main tree does, using the main tree's font.
            if (null == e || null == e.Node || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }

            string mark = "[|]";
            char[] tags = mark.ToCharArray();
            string[] tmp = e.Node.Text.Split(tags, StringSplitOptions.RemoveEmptyEntries);

            Font t = this.treeViewResourceList.Font;
            Brush brush = new SolidBrush(Color.White);
            if (e.State.Equals(TreeNodeStates.Focused | TreeNodeStates.Selected))
            {
                //自定义浅蓝色
                brush = new SolidBrush(Color.FromArgb(51, 153, 255));
                e.Graphics.FillRectangle(brush, e.Node.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(brush, e.Node.Bounds);
            }

            if (tmp.Length > 1)
            {
                e.Graphics.DrawString(tmp[0], t, Brushes.Black, e.Node.Bounds.Location);
                SizeF stringSize1 = e.Graphics.MeasureString(tmp[0], t);
                e.Graphics.DrawString(tmp[1], t, Brushes.Gray, new PointF(e.Node.Bounds.Left + stringSize1.Width - 7, e.Node.Bounds.Top));
            }
            else
            {
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                    {
                        e.Graphics.DrawString(tmp[0], t, Brushes.Gray, e.Node.Bounds.Location);
                    }
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Bounds.X < e.Node.Bounds.X)
                    {
                        e.Graphics.DrawString(tmp[0], t, Brushes.Black, e.Node.Bounds.Location);
                    }
                }
            }
        }

        private void toolTip2_Popup(object sender, PopupEventArgs e)
        {

        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the image lists and the tooltip, then lets Form
            // dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddUser));
            this.panelConfigUser = new System.Windows.Forms.Panel();
            this.treeViewSearchDisplay = new SmartEyeManager.CustomControls.TriStateTreeView();
            this.imageListPu = new System.Windows.Forms.ImageList(this.components);
            this.labelCloseQuery = new System.Windows.Forms.Label();
            this.textBoxQueryContent = new System.Windows.Forms.TextBox();
            this.treeViewResourceList = new SmartEyeManager.CustomControls.TriStateTreeView();
            this.labelCancelSelect = new System.Windows.Forms.Label();
            this.labelSelectAll = new System.Windows.Forms.Label();
            this.labelUnappearHint = new System.Windows.Forms.Label();
            this.m_searchTree = new SelraRix.SearchTree();
            this.labelHint = new System.Windows.Forms.Label();
            this.imageListDevice = new System.Windows.Forms.ImageList(this.components);
            this.buttonPrev = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCannel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelConfigUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelConfigUser
            // 
            this.panelConfigUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelConfigUser.Controls.Add(this.treeViewSearchDisplay);
            this.panelConfigUser.Controls.Add(this.labelCloseQuery);
            this.panelConfigUser.Controls.Add(this.textBoxQueryContent);
            this.panelConfigUser.Controls.Add(this.treeViewResourceList);
            this.panelConfigUser.Controls.Add(this.labelCancelSelect);
            this.panelConfigUser.Controls.Add(this.labelSelectAll);
            this.panelConfigUser.Controls.Add(this.labelUnappearHint);
            this.panelConfigUser.Controls.Add(this.m_searchTree);
            this.panelConfigUser.Location = new System.Drawing.Point(0, 0);
            this.panelConfigUser.Name = "panelConfigUser";
            this.panelConfigUser.Size = new System.Drawing.Size(421, 656);
            this.panelConfigUser.TabIndex = 0;
            // 
            // treeViewSearchDisplay
            // 
            this.treeViewSearchDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.treeViewSearchDisplay.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewSearchDisplay.CheckBoxes = true;
            this.treeViewSearchDisplay.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewSearchDisplay.HideSelection = false;
            this.treeViewSearchDisplay.ImageIndex = 0;
            this.treeViewSearchDisplay.ImageList = this.imageListPu;
            this.treeViewSearchDisplay.Location = new System.Drawing.Point(3, 71);
            this.treeViewSearchDisplay.MinimumSize = new System.Drawing.Size(200, 200);
            this.treeViewSearchDisplay.Name = "treeViewSearchDisplay";
            this.treeViewSearchDisplay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.treeViewSearchDisplay.SelectedImageIndex = 0;
            this.treeViewSearchDisplay.Size = new System.Drawing.Size(415, 570);
            this.treeViewSearchDisplay.TabIndex = 50;
            this.treeViewSearchDisplay.Visible = false;
            this.treeViewSearchDisplay.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewSearchDisplay_BeforeCheck);
            this.treeViewSearchDisplay.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSearchDisplay_AfterCheck);
            this.treeViewSearchDisplay.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewSearchDisplay_DrawNode);
            this.treeViewSearchDisplay.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewSearchDisplay_MouseClick);
            // 
            // imageListPu
            // 
            this.imageListPu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPu.ImageStream")));
            this.imageListPu.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPu.Images.SetKeyName(0, "RecordTreePu.png");
            this.imageListPu.Images.SetKeyName(1, "DeviceOffline.png");
            this.imageListPu.Images.SetKeyName(2, "RecordTreeChannel.png");
            this.imageListPu.Images.SetKeyName(3, "ChannelOffline.png");
            this.imageListPu.Images.SetKeyName(4, "selected.bmp");
            this.imageListPu.Images.SetKeyName(5, "subselected.bmp");
            this.imageListPu.Images.SetKeyName(6, "unselected.bmp");
            // 
            // labelCloseQuery
            // 
            this.labelCloseQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCloseQuery.BackColor = System.Drawing.Color.White;
            this.labelCloseQuery.Image = global::SmartEyeManager.Properties.Resources.close_normal;
            this.labelCloseQuery.Location = new System.Drawing.Point(379, 35);
            this.labelCloseQuery.Name = "labelCloseQuery";
            this.labelCloseQuery.Size = new System.Drawing.Size(21, 21);
            this.labelCloseQuery.TabIndex = 49;
            this.labelCloseQuery.Visible = false;
            this.labelCloseQuery.Click += new System.EventHandler(this.labelCloseQuery_Click);
            this.labelCloseQuery.MouseEnter += new System.EventHandler(this.labelCloseQuery_MouseEnter);
            this.labelCloseQuery.MouseLeave += new System.EventHandler(this.labelCloseQuery_MouseLeave);
            // 
            // textBoxQueryContent
            // 
            this.textBoxQueryContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxQueryContent.Location = new System.Drawing.Point(3, 35);
            this.textBoxQueryContent.Name = "textBoxQueryContent";
            this.textBoxQueryContent.Size = new System.Drawing.Size(376, 21);
            this.textBoxQueryContent.TabIndex = 48;
            this.textBoxQueryContent.Visible = false;
            this.textBoxQueryContent.Click += new System.EventHandler(this.textBoxQueryContent_Click);
            this.textBoxQueryContent.TextChanged += new System.EventHandler(this.textBoxQueryContent_TextChanged);
            this.textBoxQueryContent.Leave += new System.EventHandler(this.textBoxQueryContent_Leave);
            // 
            // treeViewResourceList
            // 
            this.treeViewResourceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));

            this.treeViewResourceList.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewResourceList.CheckBoxes = true;
            this.treeViewResourceList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewResourceList.HideSelection = false;
            this.treeViewResourceList.ImageIndex = 0;
            this.treeViewResourceList.ImageList = this.imageListPu;
            this.treeViewResourceList.Location = new System.Drawing.Point(3, 71);
            this.treeViewResourceList.MinimumSize = new System.Drawing.Size(200, 200);
            this.treeViewResourceList.Name = "treeViewResourceList";
            this.treeViewResourceList.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.treeViewResourceList.SelectedImageIndex = 0;
            this.treeViewResourceList.Size = new System.Drawing.Size(415, 570);
            this.treeViewResourceList.TabIndex = 47;
            this.treeViewResourceList.Visible = false;
            this.treeViewResourceList.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewResourceList_BeforeCheck);
            this.treeViewResourceList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewResourceList_AfterCheck);
            this.treeViewResourceList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewResourceList_DrawNode);
            // 
            // labelCancelSelect
            // 
            this.labelCancelSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCancelSelect.AutoSize = true;
            this.labelCancelSelect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCancelSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCancelSelect.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCancelSelect.Location = new System.Drawing.Point(336, 9);
            this.labelCancelSelect.Name = "labelCancelSelect";
            this.labelCancelSelect.Size = new System.Drawing.Size(43, 14);
            this.labelCancelSelect.TabIndex = 9;
            this.labelCancelSelect.Text = "全不选";
            this.labelCancelSelect.Visible = false;
            this.labelCancelSelect.Click += new System.EventHandler(this.labelCancelSelect_Click);
            // 
            // labelSelectAll
            // 
            this.labelSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSelectAll.AutoSize = true;
            this.labelSelectAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSelectAll.Location = new System.Drawing.Point(272, 9);
            this.labelSelectAll.Name = "labelSelectAll";
            this.labelSelectAll.Size = new System.Drawing.Size(31, 14);
            this.labelSelectAll.TabIndex = 8;
            this.labelSelectAll.Text = "全选";
            this.labelSelectAll.Visible = false;
            this.labelSelectAll.Click += new System.EventHandler(this.labelSelectAll_Click);
            // 
            // labelUnappearHint
            // 
            this.labelUnappearHint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnappearHint.AutoSize = true;
            this.labelUnappearHint.Location = new System.Drawing.Point(94, 644);
            this.labelUnappearHint.Name = "labelUnappearHint";
            this.labelUnappearHint.Size = new System.Drawing.Size(209, 12);
            this.labelUnappearHint.TabIndex = 6;
            this.labelUnappearHint.Text = "因为当前用户的权限，某些资源未显示";
            this.labelUnappearHint.Visible = false;
            // 
            // m_searchTree
            // 
            this.m_searchTree.Location = new System.Drawing.Point(3, 26);
            this.m_searchTree.Name = "m_searchTree";
            this.m_searchTree.Size = new System.Drawing.Size(0, 0);
            this.m_searchTree.TabIndex = 10;
            this.m_searchTree.Visible = false;
            // 
            // labelHint
            // 
            this.labelHint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHint.AutoSize = true;
            this.labelHint.Location = new System.Drawing.Point(12, 9);
            this.labelHint.Name = "labelHint";
            this.labelHint.Size = new System.Drawing.Size(125, 12);
            this.labelHint.TabIndex = 5;
            this.labelHint.Text = "选中的通道可以被浏览";
            this.labelHint.Visible = false;
            // 
            // imageListDevice
            // 
            this.imageListDevice.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDevice.ImageStream")));
            this.imageListDevice.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListDevice.Images.SetKeyName(0, "DeviceOnline.png");
            this.imageListDevice.Images.SetKeyName(1, "DeviceOffline.png");
            this.imageListDevice.Images.SetKeyName(2, "ChannelOnline.png");
            this.imageListDevice.Images.SetKeyName(3, "ChannelOffline.png");
            // 
            // buttonPrev
            // 
            this.buttonPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrev.Enabled = false;
            this.buttonPrev.Location = new System.Drawing.Point(15, 662);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(75, 23);
            this.buttonPrev.TabIndex = 1;
            this.buttonPrev.Text = "上一步";
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNext.Location = new System.Drawing.Point(114, 662);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 0;
            this.buttonNext.Text = "下一步";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(215, 662);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "完成";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCannel
            // 
            this.buttonCannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCannel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCannel.Location = new System.Drawing.Point(316, 662);
            this.buttonCannel.Name = "buttonCannel";
            this.buttonCannel.Size = new System.Drawing.Size(75, 23);
            this.buttonCannel.TabIndex = 4;
            this.buttonCannel.Text = "取消";
            this.buttonCannel.UseVisualStyleBackColor = true;
            // 
            // AddUser
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCannel;
            this.ClientSize = new System.Drawing.Size(422, 691);
            this.Controls.Add(this.buttonCannel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.labelHint);
            this.Controls.Add(this.panelConfigUser);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 500);
            this.Name = "AddUser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加用户";
            this.Load += new System.EventHandler(this.AddUser_Load);
            this.panelConfigUser.ResumeLayout(false);
            this.panelConfigUser.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
