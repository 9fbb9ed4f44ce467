/*
 * Shows and edits which devices a user or group may manage and browse, as two checkbox trees on
 * one tab page that a caller's tab control adds and removes. addGroupResource or
 * addGroupBaseResource stores the resource lists. It then rebuilds the manage tree from config
 * entries and the browse tree from devices with per-channel browse flags, and hands both node
 * collections to the global page's user or group info. A check change in the manage tree sets the
 * matching browse device and its channels, and every check change reports the changed tree to the
 * user or group info chosen by the type recorded in addTabPages_DeviceAuth. The show-all checkbox
 * appends every session device missing from the trees, and clearing it rebuilds the visible tree
 * from the stored lists.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using static SelraRix.UserGroupInfo;
using static SelraRix.CuSession;
using SmartEyeManager.CustomControls;
using SmartEyeManager.UserControlMnager;
using SelraRix;

namespace SmartEyeManager
{
    /// <summary>
    /// Callers show tabPageDeviceAuth, not this control: addTabPages_DeviceAuth moves the page into
    /// their tab control, so its trees and handlers run there while the stored lists and
    /// currentType stay in this object.
    /// </summary>
    public class DeviceAuth : UserControl
    {
        /// <summary>
        /// These values serve both as node states and as imageListPu indexes: slots 0 to 3 hold the
        /// PU, device offline, channel and channel offline images.
        /// </summary>
        public const int PU_ONLINE = 0;         //PU在线
        public const int PU_OFFLINE = 1;        //PU离线
        public const int CHANNEL_ONLINE = 2;    //Channel在线
        public const int CHANNEL_OFFLINE = 3;   //Channel离线
        /// <summary>
        /// These equal PU_ONLINE and PU_OFFLINE, so device nodes and the sorter can use either pair
        /// of names for the same image.
        /// </summary>
        private const int IMG_DEVICE_IDX_PU = 0;
        private const int IMG_DEVICE_IDX_OFFLINE = 1;

        /// <summary>
        /// Designer container that owns both image lists; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControlDeviceAuth;
        public TabPage tabPageDeviceAuth;
        private System.Windows.Forms.TabControl tabControlDetailAuth;
        private System.Windows.Forms.TabPage tabPageManager;
        private System.Windows.Forms.TabPage tabPageBrowse;
        private System.Windows.Forms.ImageList imageListDevice;
        /// <summary>
        /// Search box bound to whichever tree is in view, through SetTree in addGroupResource and
        /// on each tab switch.
        /// </summary>
        private SelraRix.SearchTree m_searchTree;
        /// <summary>
        /// When checked, every session device is appended to the trees, not only the devices in the
        /// stored resource lists.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxAllDevice;
        private SmartEyeManager.CustomControls.TriStateTreeView treeViewBrowse;
        private SmartEyeManager.CustomControls.TriStateTreeView treeViewManager;
        /// <summary>
        /// Shared by both trees: slots 0 to 3 are device and channel images, and slots 4 to 6 are
        /// the checked, partly checked and unchecked box images that initElement assigns.
        /// </summary>
        private System.Windows.Forms.ImageList imageListPu;

        /// <summary>
        /// Back color that FillCheckNodes gives to manage-tree nodes added for group resources.
        /// </summary>
        private Color GROUP_RESOURCE_COLOR = (Color)Color.Chocolate;

        //资源信息列表
        private ArrayList m_resource;

        //全局变量
        private ManagerGlobalParam m_globalParam;

        //用户未授权资源
        private ArrayList m_userNoPermissionPu;

        //群组资源信息列表
        private ArrayList m_groupResource;

        //群组未授权资源
        private ArrayList m_groupNoPermissionPu;

        //当前用户类型
        private UserControlManagerType currentType;

        /// <summary>
        /// Disposes the designer container, and with it the image lists created on it, before the
        /// base disposal.
        /// </summary>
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
        /// Designer layout: builds the outer tab with the search box, the show-all checkbox and the
        /// inner manage and browse tabs. It wires the check, draw and tab-change handlers, and both
        /// trees draw their own text through treeViewDeviceInfo_DrawNode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceAuth));
            this.tabControlDeviceAuth = new System.Windows.Forms.TabControl();
            this.tabPageDeviceAuth = new System.Windows.Forms.TabPage();
            this.checkBoxAllDevice = new System.Windows.Forms.CheckBox();
            this.m_searchTree = new SelraRix.SearchTree();
            this.tabControlDetailAuth = new System.Windows.Forms.TabControl();
            this.tabPageManager = new System.Windows.Forms.TabPage();
            this.treeViewManager = new SmartEyeManager.CustomControls.TriStateTreeView();
            this.imageListPu = new System.Windows.Forms.ImageList(this.components);
            this.tabPageBrowse = new System.Windows.Forms.TabPage();
            this.treeViewBrowse = new SmartEyeManager.CustomControls.TriStateTreeView();
            this.imageListDevice = new System.Windows.Forms.ImageList(this.components);
            this.tabControlDeviceAuth.SuspendLayout();
            this.tabPageDeviceAuth.SuspendLayout();
            this.tabControlDetailAuth.SuspendLayout();
            this.tabPageManager.SuspendLayout();
            this.tabPageBrowse.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlDeviceAuth
            // 
            this.tabControlDeviceAuth.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlDeviceAuth.Controls.Add(this.tabPageDeviceAuth);
            this.tabControlDeviceAuth.Location = new System.Drawing.Point(0, 0);
            this.tabControlDeviceAuth.Name = "tabControlDeviceAuth";
            this.tabControlDeviceAuth.SelectedIndex = 0;
            this.tabControlDeviceAuth.Size = new System.Drawing.Size(526, 350);
            this.tabControlDeviceAuth.TabIndex = 0;
            // 
            // tabPageDeviceAuth
            // 
            this.tabPageDeviceAuth.Controls.Add(this.checkBoxAllDevice);
            this.tabPageDeviceAuth.Controls.Add(this.m_searchTree);
            this.tabPageDeviceAuth.Controls.Add(this.tabControlDetailAuth);
            this.tabPageDeviceAuth.Location = new System.Drawing.Point(4, 22);
            this.tabPageDeviceAuth.Name = "tabPageDeviceAuth";
            this.tabPageDeviceAuth.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDeviceAuth.Size = new System.Drawing.Size(518, 324);
            this.tabPageDeviceAuth.TabIndex = 0;
            this.tabPageDeviceAuth.Text = "设备权限";
            this.tabPageDeviceAuth.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllDevice
            // 
            this.checkBoxAllDevice.AutoSize = true;
            this.checkBoxAllDevice.Location = new System.Drawing.Point(415, 17);
            this.checkBoxAllDevice.Name = "checkBoxAllDevice";
            this.checkBoxAllDevice.Size = new System.Drawing.Size(96, 16);
            this.checkBoxAllDevice.TabIndex = 9;
            this.checkBoxAllDevice.Text = "显示所有设备";
            this.checkBoxAllDevice.UseVisualStyleBackColor = true;
            this.checkBoxAllDevice.CheckedChanged += new System.EventHandler(this.checkBoxAllDevice_CheckedChanged);
            // 
            // m_searchTree
            // 
            this.m_searchTree.Location = new System.Drawing.Point(6, 6);
            this.m_searchTree.Name = "m_searchTree";
            this.m_searchTree.Size = new System.Drawing.Size(408, 27);
            this.m_searchTree.TabIndex = 8;
            // 
            // tabControlDetailAuth
            // 
            this.tabControlDetailAuth.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlDetailAuth.Controls.Add(this.tabPageManager);
            this.tabControlDetailAuth.Controls.Add(this.tabPageBrowse);
            this.tabControlDetailAuth.Location = new System.Drawing.Point(3, 39);
            this.tabControlDetailAuth.Name = "tabControlDetailAuth";
            this.tabControlDetailAuth.SelectedIndex = 0;
            this.tabControlDetailAuth.Size = new System.Drawing.Size(512, 282);
            this.tabControlDetailAuth.TabIndex = 0;
            this.tabControlDetailAuth.SelectedIndexChanged += new System.EventHandler(this.tabControlDetailAuth_SelectedIndexChanged);
            // 
            // tabPageManager
            // 
            this.tabPageManager.Controls.Add(this.treeViewManager);
            this.tabPageManager.Location = new System.Drawing.Point(4, 22);
            this.tabPageManager.Name = "tabPageManager";
            this.tabPageManager.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageManager.Size = new System.Drawing.Size(504, 256);
            this.tabPageManager.TabIndex = 0;
            this.tabPageManager.Text = "可管理";
            this.tabPageManager.UseVisualStyleBackColor = true;
            // 
            // treeViewManager
            // 
            this.treeViewManager.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewManager.CheckBoxes = true;
            this.treeViewManager.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewManager.ImageIndex = 0;
            this.treeViewManager.ImageList = this.imageListPu;
            this.treeViewManager.Location = new System.Drawing.Point(3, 3);
            this.treeViewManager.Name = "treeViewManager";
            this.treeViewManager.SelectedImageIndex = 0;
            this.treeViewManager.Size = new System.Drawing.Size(498, 250);
            this.treeViewManager.TabIndex = 0;
            this.treeViewManager.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewManager_AfterCheck);
            this.treeViewManager.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewDeviceInfo_DrawNode);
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
            // tabPageBrowse
            // 
            this.tabPageBrowse.Controls.Add(this.treeViewBrowse);
            this.tabPageBrowse.Location = new System.Drawing.Point(4, 22);
            this.tabPageBrowse.Name = "tabPageBrowse";
            this.tabPageBrowse.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBrowse.Size = new System.Drawing.Size(504, 256);
            this.tabPageBrowse.TabIndex = 1;
            this.tabPageBrowse.Text = "可浏览";
            this.tabPageBrowse.UseVisualStyleBackColor = true;
            // 
            // treeViewBrowse
            // 
            this.treeViewBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewBrowse.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewBrowse.CheckBoxes = true;
            this.treeViewBrowse.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewBrowse.ImageIndex = 0;
            this.treeViewBrowse.ImageList = this.imageListPu;
            this.treeViewBrowse.Location = new System.Drawing.Point(3, 3);
            this.treeViewBrowse.MinimumSize = new System.Drawing.Size(200, 200);
            this.treeViewBrowse.Name = "treeViewBrowse";
            this.treeViewBrowse.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.treeViewBrowse.SelectedImageIndex = 0;
            this.treeViewBrowse.Size = new System.Drawing.Size(498, 250);
            this.treeViewBrowse.TabIndex = 48;
            this.treeViewBrowse.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewBrowse_AfterCheck);
            this.treeViewBrowse.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewDeviceInfo_DrawNode);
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
            // DeviceAuth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlDeviceAuth);
            this.Name = "DeviceAuth";
            this.Size = new System.Drawing.Size(526, 350);
            this.tabControlDeviceAuth.ResumeLayout(false);
            this.tabPageDeviceAuth.ResumeLayout(false);
            this.tabPageDeviceAuth.PerformLayout();
            this.tabControlDetailAuth.ResumeLayout(false);
            this.tabPageManager.ResumeLayout(false);
            this.tabPageBrowse.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 资源树点击事件排序
        /// </summary>
        public class ShowDeviceAuthTreeSort : IComparer
        {
            /// <summary>
            /// Orders channel nodes by the int channel number in Tag and puts online devices before
            /// offline ones. Devices in the same state are ordered by text, and every other pair
            /// compares equal. For channel Tags 3 and 7 the result is 3 - 7 = -4, so channel 3
            /// comes first.
            /// </summary>
            public int Compare(object x, object y)
            {
                TreeNode nx = x as TreeNode;
                TreeNode ny = y as TreeNode;
                // Items that are not tree nodes compare equal instead of throwing.
                if (nx == null || ny == null)
                {
                    return 0;
                }

                // Tag must hold a boxed int here; addChannelNode and SubAddResChannel set it to
                // the channel number.
                if (CHANNEL_ONLINE == nx.ImageIndex && CHANNEL_ONLINE == ny.ImageIndex)
                {
                    return (int)nx.Tag - (int)ny.Tag;
                }
                else if (CHANNEL_OFFLINE == nx.ImageIndex && CHANNEL_OFFLINE == ny.ImageIndex)
                {
                    return (int)nx.Tag - (int)ny.Tag;
                }
                else if (nx.ImageIndex == PU_ONLINE && IMG_DEVICE_IDX_OFFLINE == ny.ImageIndex)
                {
                    return -1;
                }
                else if (IMG_DEVICE_IDX_OFFLINE == nx.ImageIndex && ny.ImageIndex == PU_ONLINE)
                {
                    return 1;
                }
                else if (nx.ImageIndex == PU_ONLINE && ny.ImageIndex == PU_ONLINE)
                {
                    // Compares the whole node text under the current culture, including the name
                    // before the [|] marker.
                    return nx.Text.CompareTo(ny.Text);
                }
                else if (IMG_DEVICE_IDX_OFFLINE == nx.ImageIndex && IMG_DEVICE_IDX_OFFLINE == ny.ImageIndex)
                {
                    return nx.Text.CompareTo(ny.Text);
                }
                

                // Reached for mixed pairs, such as a device against a channel or an online channel
                // against an offline one, which keep no defined order.
                return 0;
            }
        }

        /**
         * 功能：构造函数
         * 参数：Global-相应的属性及访问相应的函数
         * 返回：
         * 修改：
         */
        public DeviceAuth(ManagerGlobalParam Global)
        {
            m_globalParam = Global;
            InitializeComponent();
            // Must follow InitializeComponent, because it configures the trees that call creates.
            initElement();
        }

        /**
         * 功能：清空树
         * 参数：
         * 返回：
         * 修改：
         */
        private void clearTreeData()
        {

        }

        /**
         * 功能：初始化控件
         * 参数：
         * 返回：
         * 修改：
         */

        private void initElement()
        {
            // Points the tri-state box images at imageListPu slots 4, 5 and 6 and sorts with
            // ResourceTreeSort; addGroupResource later replaces the manage tree's sorter.
            this.treeViewBrowse.CheckedImageIndex = 4;
            this.treeViewBrowse.IndeterminateImageIndex = 5;
            this.treeViewBrowse.UncheckedImageIndex = 6;
            this.treeViewBrowse.UseCustomImages = true;
            this.treeViewBrowse.TreeViewNodeSorter = new SmartEyeManager.UserControlMnager.ResourceTreeSort();

            this.treeViewManager.CheckedImageIndex = 4;
            this.treeViewManager.IndeterminateImageIndex = 5;
            this.treeViewManager.UncheckedImageIndex = 6;
            this.treeViewManager.UseCustomImages = true;
            this.treeViewManager.TreeViewNodeSorter = new SmartEyeManager.UserControlMnager.ResourceTreeSort();
        }

        /**
         * 功能：在对应的属性页中添加设备权限分配页
         * 参数：tabControlBaseInfo-对应的属性页
         * 返回：
         * 修改：
         */
        internal void addTabPages_DeviceAuth(TabControl tabControlBaseInfo, UserControlManagerType type)
        {
            // Adds the page only once. A second call while the page is present changes nothing,
            // not even currentType.
            if (!tabControlBaseInfo.TabPages.Contains(this.tabPageDeviceAuth))
            {
                ChangeLanguage();
                currentType = type;
                tabControlBaseInfo.TabPages.Add(this.tabPageDeviceAuth);
                // Resetting the show-all box raises CheckedChanged only if it was checked; that
                // handler then rebuilds the visible tree from the stored lists.
                checkBoxAllDevice.Checked = false;
            }
            
        }

        /**
         * 功能：清除对应的属性页中添加设备权限分配页
         * 参数：tabControl-对应的属性页
         * 返回：
         * 修改：
         */
        internal void clearTabPages_DeviceAuth(TabControl tabControl)
        {
            if (tabControl.TabPages.Contains(this.tabPageDeviceAuth))
            {
                // The page reopens on the manage tab. If the index actually changes,
                // SelectedIndexChanged reloads the manage tree before the page is removed.
                this.tabControlDetailAuth.SelectedIndex = 0;
                tabControl.TabPages.Remove(this.tabPageDeviceAuth);
            }
        }

        /// <summary>
        /// 加载通道到可浏览权限树的PU节点下
        /// </summary>
        /// <param name="puNode"></param>
        /// <param name="channel"></param>
        private void addChannelNode(TreeNode puNode, Channel channel)
        {
            // Name holds the channel number as text for findChannelNode, and Tag holds it as an
            // int for the sorter. The image follows the channel's reported online state.
            TriStateTreeNode channelNode = new TriStateTreeNode(channel.channelName);
            channelNode.Name = channel.channelNo.ToString();
            channelNode.Tag = channel.channelNo;
            if(channel.onlineStatus)
            {
                channelNode.ImageIndex = channelNode.SelectedImageIndex = CHANNEL_ONLINE;
            }
            else
            {
                channelNode.ImageIndex = channelNode.SelectedImageIndex = CHANNEL_OFFLINE;
            }
            puNode.Nodes.Add(channelNode);
        }

        /// <summary>
        /// Adds the child nodes for one permitted channel number under a device node, using the
        /// session's channel data when the device is known.
        /// </summary>
        private void SubAddResChannel(TreeNode DeviceNode, int iChannelNo)
        {
            if (null == DeviceNode)
            {
                if (iChannelNo < 0 || iChannelNo > 65535)
                {
                    return;
                }
            }
    
            // Looks the device up in the default session by the node's Name, which holds the full
            // device id.
            Pu puItem = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, DeviceNode.Name);
            if (null != puItem)
            {
                //分配通道权限时保证通道序号的正确性
                for (int j = 0; j < puItem.channel.deviceInfo.Count; ++j)
                {
                    Channel channelItem = (Channel)puItem.channel.deviceInfo[j];
                    // Adds a child for each reported channel with this number. A number the device
                    // does not report adds nothing, and a number reported twice adds two children.
                    if (channelItem.channelNo == iChannelNo)
                    {
                        addChannelNode(DeviceNode, channelItem);
                    }
                }
            }
            else
            {
                // When the session does not know the device, a bare child labelled with the number
                // is added. It shows as online only when the device node carries the online device
                // image.
                TriStateTreeNode channelNode = new TriStateTreeNode(iChannelNo.ToString());
                channelNode.Name = iChannelNo.ToString();
                channelNode.Tag = iChannelNo;

                if (IMG_DEVICE_IDX_PU == DeviceNode.ImageIndex)
                {
                    channelNode.ImageIndex = channelNode.SelectedImageIndex = CHANNEL_ONLINE;
                }
                else
                {
                    channelNode.ImageIndex = channelNode.SelectedImageIndex = CHANNEL_OFFLINE;
                }
                DeviceNode.Nodes.Add(channelNode);
            }
        }

        /// <summary>
        /// Each permission's state goes to DeviceNode's child with its channel number; a number the
        /// device does not report has no child and sets nothing.
        /// </summary>
        private void AddResChannelNode(TreeNode DeviceNode, ArrayList resChannelList)
        {
            // A null device node comes from AddResBrowseDeviceNode given an empty id; nothing is
            // added then.
            if (null == DeviceNode || null == resChannelList)
            {
                return;
            }

            for (int j = 0; j < resChannelList.Count; ++j)
            {
                ChannelPermission channel = (ChannelPermission)resChannelList[j];
                // SubAddResChannel does not check for an existing child, so a number the node
                // already has would be added again. LoadResourceBrowse checks before passing group
                // channels. When the session lacks the device, the bare child added there still
                // receives the permission's state below.
                SubAddResChannel(DeviceNode, channel.channelNo);
                TriStateTreeNode channelNode = null;
                if (DeviceNode.Nodes.Count > 0)
                {
                    // Finds the first child with the number, so when there are duplicates only
                    // that child receives the state.
                    channelNode = findChannelNode(DeviceNode, channel.channelNo) as TriStateTreeNode;
                }
                if (null != channelNode)
                {
                    treeViewBrowse.SetNodeState(channelNode, channel.browse, false);
                }
            }

        }

        /**
         * 功能：加载设备节点
         * 参数：
         * 返回：节点对象
         * 修改：
         **/
        private TreeNode AddResBrowseDeviceNode(string szPuId)
        {
            // An empty id gives no node; callers pass the null on to AddResChannelNode, which then
            // does nothing.
            if (szPuId == string.Empty)
            {
                return null;
            }
    
            Pu puItem = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, szPuId);
            
            TriStateTreeNode puNode = new TriStateTreeNode();
            // The shown id is the part after the first underscore: 'abc_123' shows as 123 and
            // 'a_b_c' as b, and an id with no underscore is shown whole.
            string[] puNodeId = szPuId.Split('_');
            string strPuId = string.Empty;
            if (puNodeId.Length < 2)
            {
                strPuId = szPuId;
            }
            else
            {
                strPuId = puNodeId[1];
            }
            if (puItem != null)
            {
                // The [|] marker separates name and id for the owner-draw handler, which paints
                // the name black and the id gray. A device missing from the session shows only the
                // bracketed id.
                puNode.Text = string.Format("{0}[|]({1})", puItem.Name, strPuId);
            }
            else
            {
                puNode.Text = string.Format("({0})", strPuId);
            }
            // Devices missing from the session get the offline image as well.
            if(null != puItem && puItem.onlineStatus)
            {
                puNode.ImageIndex = puNode.SelectedImageIndex = IMG_DEVICE_IDX_PU;
            }
            else
            {
                puNode.ImageIndex = puNode.SelectedImageIndex = IMG_DEVICE_IDX_OFFLINE;
            }
            // Name keeps the full id, the key that every device lookup here compares ignoring
            // case.
            puNode.Name = szPuId;
            treeViewBrowse.Nodes.Add(puNode);

            // Set before AddResChannelNode applies each channel's browse flag, so the channel
            // states are applied after the device's.
            treeViewBrowse.SetNodeState(puNode, true, false);
            return puNode;
        }

        /// <summary>
        /// 用户所有的管理树节点
        /// </summary>
        private void getAdminUserTreeView(bool isBrowse)
        {
            // Returns early when there is no session or device list.
            if (null == m_globalParam || null == m_globalParam.garnemexSession || null == m_globalParam.garnemexSession.PuList)
            {
                return;
            }
            for (int i = 0; i < m_globalParam.garnemexSession.PuList.Count; ++i)
            {
                Pu puItem = (Pu)(m_globalParam.garnemexSession.PuList[i]);
                if (null != puItem)
                {
                    // Each non-null session device reuses the node findPuNode returns, or gets a
                    // new one from addPuNode.
                    TreeNode puNode = findPuNode(puItem.id);
                    if (null == puNode)
                    {
                        puNode = addPuNode(puItem);
                    }
                    if (isBrowse)
                    {
                        if (null != puItem.channel && null != puItem.channel.deviceInfo)
                        {
                            for (int j = 0; j < puItem.channel.deviceInfo.Count; j++)
                            {
                                Channel channelItem = (Channel)puItem.channel.deviceInfo[j];
                                // Channels already present by number are skipped, so repeated
                                // calls add no duplicates.
                                if (null != channelItem && null == findChannelNode(puNode, channelItem.channelNo))
                                {
                                    addChannelNode(puNode, channelItem);
                                }
                            }
                        }
                    }
                }
            }
        }

        /**
         * 功能：生成用户所拥有的浏览树
         * 参数：
         * 返回：
         * 修改：
         */
        private void LoadResourceBrowse()  
        {
            // The browse tree is rebuilt in full from m_resource first, then from m_groupResource.
            treeViewBrowse.Nodes.Clear();
            //节点添加
            if (null != m_resource)
            {
                for (int i = 0; i < m_resource.Count; ++i)
                {
                    ResourceInfo resItem = (ResourceInfo)m_resource[i];
                    // A device with no channel entries is expanded to all its reported channels,
                    // each with browse false and a number within 0 to 65535. The entries are added
                    // to the stored resource item itself, so later reloads find a non-empty list
                    // and skip this step.
                    if (0 == resItem.channel.Count)
                    {
                        Pu puItem = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, resItem.puId);
                        if (null != puItem)
                        {
                            for (int j = 0; j < puItem.channel.deviceInfo.Count; ++j)
                            {
                                Channel channelItem = (Channel)puItem.channel.deviceInfo[j];
                                ChannelPermission resChannelItem = new ChannelPermission();
                                resChannelItem.browse = false;
                                resChannelItem.channelNo = channelItem.channelNo;
                                if (resChannelItem.channelNo >= 0 && resChannelItem.channelNo <= 65535)
                                {
                                    resItem.channel.Add(resChannelItem);
                                }
                            }
                        }
                    }
                    // A device node is still created when its channel list stays empty, for
                    // example when the session does not know the device.
                    AddResChannelNode(AddResBrowseDeviceNode(resItem.puId), resItem.channel);
                }
            }

            //群节点添加
            if (null == m_groupResource)
            {
                return;
            }

            for (int i = 0; i < m_groupResource.Count; ++i)
            {
                ResourceInfo groupResItem = (ResourceInfo)m_groupResource[i];
                Pu puItem = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, groupResItem.puId);
                {
                    bool isExist = false;
                    for (int j = 0; j < treeViewBrowse.Nodes.Count; ++j)
                    {
                        // A device the user list already added gets only the group channels it
                        // lacks, matched by channel number text; other devices get a new node with
                        // all group channels. For a user node with channels 1 and 2 and a group
                        // entry with 2 and 5, only 5 is added.
                        if (treeViewBrowse.Nodes[j].Name.Equals(groupResItem.puId, StringComparison.CurrentCultureIgnoreCase))
                        {
                            for (int k = 0; k < groupResItem.channel.Count; ++k)
                            {
                                ChannelPermission groupChannel = (ChannelPermission)groupResItem.channel[k];
                                bool isExistChan = false;
                                for(int m = 0; m < treeViewBrowse.Nodes[j].Nodes.Count; ++m)
                                {
                                    if (treeViewBrowse.Nodes[j].Nodes[m].Name.Equals(groupChannel.channelNo.ToString()))
                                    {
                                        isExistChan = true;
                                        break;
                                    }
                                }
                                if(!isExistChan)
                                {
                                    // Wraps the single permission in a list to fit
                                    // AddResChannelNode, whose browse flag then sets the new
                                    // child's state.
                                    AddResChannelNode(treeViewBrowse.Nodes[j], new ArrayList { groupChannel });
                                }
                            }
                            isExist = true;
                            break;
                        }
                    }
                    if (!isExist)
                    {
                        AddResChannelNode(AddResBrowseDeviceNode(groupResItem.puId), groupResItem.channel);
                    }
                }
            }

            // Sorted by the browse tree's ResourceTreeSort set in initElement.
            treeViewBrowse.Sort();  
            
        }


        /// <summary>
        /// 在可管理树中查找设备节点
        /// </summary>
        /// <param name="szPuId"></param>
        /// <returns></returns>
        private TreeNode FindResDeviceNode(string szPuId)
        {
            if (szPuId == string.Empty)
            {
                return null;
            }
            // Linear search of the manage tree's root nodes, ignoring case on the full id. A null
            // id matches nothing, and a nested node is never returned.
            for (int i = 0; i < treeViewManager.Nodes.Count; ++i)
            {
                if (treeViewManager.Nodes[i].Name.Equals(szPuId, StringComparison.CurrentCultureIgnoreCase))
                {
                    return treeViewManager.Nodes[i];
                }
            }
            return null;
        }

        /**
         * 功能：填充可管理、可浏览设备树
         * 参数：
         * 返回：
         * 修改：
         */
        private void FillCheckNodes(ArrayList resourceList, bool isBrowse, bool groupNode = false) //设置节点的选中状态
        {
            // BeginUpdate and EndUpdate hold off manage-tree redraws while nodes are found, added
            // and set.
            treeViewManager.BeginUpdate();

            for (int i = 0; i < resourceList.Count; ++i)
            {
                ResourceInfo resource = (ResourceInfo)resourceList[i];
                // In browse mode every resource is taken; otherwise only the resources marked
                // config are taken.
                if (resource.config || isBrowse)
                {
                    // Reuses an existing device node, so a device listed twice, or in both user
                    // and group lists, keeps one node.
                    TreeNode node = FindResDeviceNode(resource.puId);
                    if (null == node)
                    {
                        node = this.AddResManagerDeviceNode(resource.puId);
                    }
                    TriStateTreeNode checkNode = node as TriStateTreeNode;
                    treeViewManager.SetNodeState(checkNode, true, false);
                    if(groupNode)
                    {
                        // Only nodes reached during a group pass get the group color; nodes from a
                        // user pass keep theirs.
                        node.BackColor = GROUP_RESOURCE_COLOR;
                    }
                }
            }

            treeViewManager.EndUpdate();
        }

        /**
         * 功能：加载设备节点
         * 参数：
         * 返回：节点对象
         * 修改：
         **/
        private TreeNode AddResManagerDeviceNode(string szPuId)
        {
            // Mirrors AddResBrowseDeviceNode for the manage tree: an empty id gives null, the text
            // is the name, the [|] marker and the id part after the first underscore, and missing
            // or offline devices get the offline image. Manage-tree device nodes carry no
            // channels.
            if (szPuId == string.Empty)
            {
                return null;
            }

            Pu puItem = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, szPuId);

            TriStateTreeNode puNode = new TriStateTreeNode();
            string[] puNodeId = szPuId.Split('_');
            string strPuId = string.Empty;
            if (puNodeId.Length < 2)
            {
                strPuId = szPuId;
            }
            else
            {
                strPuId = puNodeId[1];
            }
            if (puItem != null)
            {
                puNode.Text = string.Format("{0}[|]({1})", puItem.Name, strPuId);
            }
            else
            {
                puNode.Text = string.Format("({0})", strPuId);
            }
            if (null != puItem && puItem.onlineStatus)
            {
                puNode.ImageIndex = puNode.SelectedImageIndex = IMG_DEVICE_IDX_PU;
            }
            else
            {
                puNode.ImageIndex = puNode.SelectedImageIndex = IMG_DEVICE_IDX_OFFLINE;
            }
            puNode.Name = szPuId;
            treeViewManager.Nodes.Add(puNode);

            treeViewManager.SetNodeState(puNode, true, false);
            return puNode;
        }

        /**
         * 功能：生成用户所拥有的可管理树
         * 参数：
         * 返回：
         * 修改：
         */
        private void LoadResouceConfig()
        {
            // The manage tree holds device nodes only, one per config resource.
            treeViewManager.Nodes.Clear();
            if (null != m_resource)
            {
                for (int i = 0; i < m_resource.Count; ++i)
                {
                    ResourceInfo resourceItem = (ResourceInfo)m_resource[i];
                    if (resourceItem.config)
                    {
                        // User entries are not checked against each other, so the same id twice in
                        // m_resource gives two nodes.
                        AddResManagerDeviceNode(resourceItem.puId);
                    }
                }
            }

            if (null == m_groupResource)
            {
                return;
            }

            for (int i = 0; i < m_groupResource.Count; ++i)
            {
                ResourceInfo groupResourceItem = (ResourceInfo)m_groupResource[i];
                // A group config device is added only when no root node with the same id, ignoring
                // case, exists yet.
                if (groupResourceItem.config)
                {
                    bool isExisted = false;
                    for (int j = 0; j < treeViewManager.Nodes.Count; ++j)
                    {
                        if (treeViewManager.Nodes[j].Name.Equals(groupResourceItem.puId, StringComparison.CurrentCultureIgnoreCase))
                        {
                            isExisted = true;
                            break;
                        }
                    }
                    if (!isExisted)
                    {
                        AddResManagerDeviceNode(groupResourceItem.puId);
                    }
                }
            }

            // Uses the sorter in place at the time: ResourceTreeSort until addGroupResource
            // installs ShowDeviceAuthTreeSort.
            treeViewManager.Sort();

        }

        /**
         * 功能：加载设备权限信息
         * 参数：
         * 返回：
         * 修改：
         */
        internal void addGroupResource(UserInfo userInfo)
        {
            // The ArrayList references are kept, not copied, so the channel expansion in
            // LoadResourceBrowse writes into the caller's user info.
            m_resource = userInfo.resourceList;
            m_userNoPermissionPu = userInfo.noPermissionPu;
            m_groupResource = userInfo.groupInfo.resourceList;
            m_groupNoPermissionPu = userInfo.groupInfo.noPermissionPu;
            
            // Both trees are rebuilt before their node collections are handed to the user info.
            LoadResouceConfig();
            LoadResourceBrowse();
            m_globalParam.globalPage.userInfo.getManagerTreeChangeDate(treeViewManager.Nodes);
            m_globalParam.globalPage.userInfo.getBrowseTreeChangeDate(treeViewBrowse.Nodes);

            // The search box starts on the manage tree, matching the manage tab that is shown
            // first.
            m_searchTree.SetTree(treeViewManager, false);

            // Installed after this call's load, so the manage-tree sort just done used
            // ResourceTreeSort and later sorts use ShowDeviceAuthTreeSort.
            this.treeViewManager.TreeViewNodeSorter = new ShowDeviceAuthTreeSort();

        }

        /**
         * 功能：多语言改变
         * 参数：
         * 返回：
         * 修改：
         */
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        internal void addGroupBaseResource(GroupInfo groupInfo)
        {
            // Only the primary lists are replaced. m_groupResource and m_groupNoPermissionPu keep
            // what an earlier addGroupResource stored, and the loads below still merge that group
            // list.
            m_resource = groupInfo.resourceList;
            m_userNoPermissionPu = groupInfo.noPermissionPu;
            
            LoadResouceConfig();
            LoadResourceBrowse();
            // Reports to the group info instead of the user info.
            m_globalParam.globalPage.groupInfo.getManagerTreeChangeDate(treeViewManager.Nodes);
            m_globalParam.globalPage.groupInfo.getBrowseTreeChangeDate(treeViewBrowse.Nodes);
        }

        /// <summary>
        /// 点击事件响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlDetailAuth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With show-all checked, missing session devices are appended to the existing tree;
            // otherwise the tree is rebuilt from the stored lists.
            if (this.tabControlDetailAuth.SelectedTab == this.tabPageManager)
            {
                if(this.checkBoxAllDevice.Checked)
                {
                    showManagerDevice();
                }
                else
                {
                    LoadResouceConfig();
                }
                // The search box follows the tree that is now visible.
                m_searchTree.SetTree(treeViewManager, false);
            }
            else if (this.tabControlDetailAuth.SelectedTab == this.tabPageBrowse)
            {
                if (this.checkBoxAllDevice.Checked)
                {
                    showBrowseDevice();
                }
                else
                {
                    LoadResourceBrowse();
                }
                m_searchTree.SetTree(treeViewBrowse, false);
            }
            
            
        }

        /// <summary>
        /// 资源树显示事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewDeviceAuth_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Same text layout as treeViewDeviceInfo_DrawNode but without painting a background,
            // and placed from e.Bounds instead of the node bounds.
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }
            string sep = "[|]";
            char[] sp = sep.ToCharArray();
            // Split treats the three characters as separate separators, so 'Cam[|](123)' gives
            // 'Cam' and '(123)'. A name containing [, | or ] splits further, and only the first
            // two pieces are drawn.
            string[] textArr = e.Node.Text.Split(sp, StringSplitOptions.RemoveEmptyEntries);
          
            Font font = this.treeViewManager.Font;

            if (textArr.Length > 1)
            {
                e.Graphics.DrawString(textArr[0], font, Brushes.Black, e.Bounds.Location);
                SizeF size = e.Graphics.MeasureString(textArr[0], font);
                // The id is drawn at the name's measured width less 7 pixels from the node's left
                // edge, on the same baseline.
                e.Graphics.DrawString(textArr[1], font, Brushes.Gray,
                    new PointF(e.Bounds.Left + size.Width - 7.0f, e.Bounds.Top));
            }
            else
            {
                //无父节点显示
                if (null == e.Node.Parent)
                {
                    Rectangle boundRect = e.Node.Bounds;
                    // A root node with a single text piece is drawn in gray, and only when its
                    // bounds start right of zero.
                    if (boundRect.X > 0)
                    {
                        e.Graphics.DrawString(textArr[0], font, Brushes.Gray, e.Bounds.Location);
                    }
                }
                
                if (null != e.Node.Parent)
                {
                    Rectangle boundRect = e.Node.Parent.Bounds;//判断父节点的坐标
                    // A child with a single text piece is drawn in black, and only when it sits to
                    // the right of its parent.
                    if (boundRect.X < e.Bounds.X)//说明为子节点
                    {
                        e.Graphics.DrawString(textArr[0], font, Brushes.Black, e.Bounds.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Cancelling blocks every check change of the node the event is raised for.
        /// </summary>
        private void treeViewManager_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// 查找通道节点
        /// </summary>
        /// <param name="puNode"></param>
        /// <param name="channelId"></param>
        /// <returns></returns>
        private TreeNode findChannelNode(TreeNode puNode, int channelId)
        {
            // Compares the Name text exactly, so channel 5 matches Name '5' only; the first match
            // wins.
            for (int i = 0; i < puNode.Nodes.Count; i++)
            {
                if (puNode.Nodes[i].Name.Equals(channelId.ToString()))
                {
                    return puNode.Nodes[i];
                }
            }
            return null;
        }

        //在可管理树加载一个设备树节点
        private void showManagerAllDevice(Pu pu)
        {
            //主PU
            TriStateTreeNode puNode = new TriStateTreeNode();
            // Show-all manage node: same text and image rules as the other device builders, but it
            // gets no check state and no channels.
            puNode.Name = pu.id;
            string[] puNodeId = pu.id.Split('_');
            string strPuId = string.Empty;
            if (puNodeId.Length < 2)
            {
                strPuId = pu.id;
            }
            else
            {
                strPuId = puNodeId[1];
            }
            puNode.Text = string.Format("{0}[|]({1})",pu.Name,strPuId);
            puNode.ImageIndex = puNode.SelectedImageIndex = IMG_DEVICE_IDX_PU;
            if(!pu.onlineStatus)
            {
                puNode.ImageIndex = puNode.SelectedImageIndex = IMG_DEVICE_IDX_OFFLINE;
            }
            treeViewManager.Nodes.Add(puNode);
        }

        //在可浏览树加载一个设备树节点（及该PU下的所有通道）
        private void showBrowseAllDevice(Pu pu)
        {
            //主PU
            TriStateTreeNode puNode = new TriStateTreeNode();
            // Show-all browse node, with one child for each reported channel numbered 0 to 65535;
            // no check state is set on it.
            puNode.Name = pu.id;
            string strPuId = string.Empty;
            string[] onlyId = pu.id.Split('_');
            if (onlyId.Length < 2)
            {
                strPuId = pu.id;
            }
            else
            {
                strPuId = onlyId[1];
            }
            puNode.Text = string.Format("{0}[|]({1})", pu.Name, strPuId);
            puNode.ImageIndex = puNode.SelectedImageIndex = IMG_DEVICE_IDX_PU;
            if (!pu.onlineStatus)
            {
                puNode.ImageIndex = puNode.SelectedImageIndex = IMG_DEVICE_IDX_OFFLINE;
            }
            treeViewBrowse.Nodes.Add(puNode);
            //树形改进
            TreeNode TreeNode = puNode;
            //加载该设备所有的通道
            if (null != pu.channel && null != pu.channel.deviceInfo)
            {
                for (int j = 0; j < pu.channel.deviceInfo.Count; j++)
                {
                    Channel channelItem = (Channel)pu.channel.deviceInfo[j];
                    if (null != channelItem && channelItem.channelNo >= 0 && channelItem.channelNo <= 65535)
                    {
                        addChannelNode(TreeNode, channelItem);
                    }
                }
            }

        }

        //添加一个设备树节点
        private TreeNode addPuNode(Pu pu)
        {
            // Builds a browse-tree device node marked IsContainer; the online image is replaced by
            // the offline one when the device is offline.
            TriStateTreeNode puNode = new TriStateTreeNode();
            puNode.Name = pu.id;
            string[] puNodeId = pu.id.Split('_');
            string strPuId = string.Empty;
            if (puNodeId.Length < 2)
            {
                strPuId = pu.id;
            }
            else
            {
                strPuId = puNodeId[1];
            }
            puNode.Text = string.Format("{0}[|]({1})", pu.Name, strPuId);
            puNode.ImageIndex = puNode.SelectedImageIndex = IMG_DEVICE_IDX_PU;
            puNode.IsContainer = true;
            if (!pu.onlineStatus)
            {
                puNode.SelectedImageIndex = puNode.ImageIndex = IMG_DEVICE_IDX_OFFLINE;
            }
            treeViewBrowse.Nodes.Add(puNode);
            
            return puNode;
        }

        private TreeNode findPuNode(string puId)
        {
            // Searches only the manage tree's root nodes, ignoring case.
            for (int i = 0; i < treeViewManager.Nodes.Count; i++)
            {
                if (treeViewManager.Nodes[i].Name.Equals(puId,
                    StringComparison.CurrentCultureIgnoreCase))
                {
                    return treeViewManager.Nodes[i];
                }
            }
            return null;
        }

        private TreeNode findBrowseNode(string puId)
        {
            // Searches only the browse tree's root nodes, ignoring case.
            for (int i = 0; i < treeViewBrowse.Nodes.Count; i++)
            {
                if (treeViewBrowse.Nodes[i].Name.Equals(puId,
                    StringComparison.CurrentCultureIgnoreCase))
                {
                    return treeViewBrowse.Nodes[i];
                }
            }
            return null;
        }

        //加载所有设备可管理模式
        private void showManagerDevice()
        {
            // Appends the session devices that the manage tree lacks. Existing nodes and their
            // check states stay as they were.
            for (int i = 0; i < m_globalParam.garnemexSession.PuList.Count; ++i)
            {
                Pu pu = (Pu)(m_globalParam.garnemexSession.PuList[i]);
                TreeNode puNode = findPuNode(pu.id);
                if (null != pu && null == puNode)
                {
                    showManagerAllDevice(pu);
                }
            }
        }

        //加载所有设备可浏览模式
        private void showBrowseDevice()
        {
            // Appends the session devices, with their channels, that the browse tree lacks.
            // Existing nodes keep their states.
            for (int i = 0; i < m_globalParam.garnemexSession.PuList.Count; ++i)
            {
                Pu pu = (Pu)(m_globalParam.garnemexSession.PuList[i]);
                TreeNode puNode = findBrowseNode(pu.id);
                if (null != pu && null == puNode)
                {
                    showBrowseAllDevice(pu);
                }
            }
        }

        private void showAllDevice()
        {
            // Both trees get the missing devices, not only the visible one.
            showManagerDevice();
            showBrowseDevice();
        }

        private void showAuthDevice()
        {
            // Only the visible tree is rebuilt. The other keeps its show-all nodes until its tab
            // is selected, when SelectedIndexChanged reloads it because the box is then unchecked.
            if(tabControlDetailAuth.SelectedTab == tabPageManager)
            {
                treeViewManager.Nodes.Clear();
                LoadResouceConfig();
            }
            else if(this.tabControlDetailAuth.SelectedTab == tabPageBrowse)
            {
                treeViewBrowse.Nodes.Clear();
                LoadResourceBrowse();
            }
            
        }

        /// <summary>
        /// Checked appends devices to both trees; unchecked rebuilds the visible tree from the
        /// stored permission lists.
        /// </summary>
        private void checkBoxAllDevice_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBoxAllDevice.Checked)
            {
                showAllDevice();
            }
            else
            {
                showAuthDevice();
            }
        }

        /// <summary>
        /// Owner-draw handler wired to both trees. It uses the manage tree's font for both.
        /// </summary>
        private void treeViewDeviceInfo_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }
            string sep = "[|]";
            char[] sp = sep.ToCharArray();
            string[] textArr = e.Node.Text.Split(sp, StringSplitOptions.RemoveEmptyEntries);

            Font font = this.treeViewManager.Font;

            // The text area is filled white, or blue (51, 153, 255) only when the state is exactly
            // focused plus selected; any extra state flag falls back to white.
            Brush brush = new SolidBrush(Color.White);
            if (e.State == (TreeNodeStates.Focused | TreeNodeStates.Selected))
            {
                brush = new SolidBrush(Color.FromArgb(51, 153, 255));
                e.Graphics.FillRectangle(brush, e.Node.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(brush, e.Node.Bounds);
            }


            // Two pieces draw the name in black and the id in gray just after it. One piece is
            // drawn only for an indented root, in gray, or for a child right of its parent, in
            // black.
            if (textArr.Length > 1)
            {
                e.Graphics.DrawString(textArr[0], font, Brushes.Black, e.Node.Bounds.Location);
                SizeF size = e.Graphics.MeasureString(textArr[0], font);
                e.Graphics.DrawString(textArr[1], font, Brushes.Gray,
                    new PointF(e.Node.Bounds.Left + size.Width - 7.0f, e.Node.Bounds.Top));
            }
            else
            {
                //无父节点显示
                if (null == e.Node.Parent)
                {
                    Rectangle boundRect = e.Node.Bounds;
                    if (boundRect.X > 0)
                    {
                        e.Graphics.DrawString(textArr[0], font, Brushes.Gray, e.Node.Bounds.Location);
                    }
                }

                if (null != e.Node.Parent)
                {
                    Rectangle boundRect = e.Node.Parent.Bounds;//判断父节点的坐标
                    if (boundRect.X < e.Node.Bounds.X)//说明为子节点
                    {
                        e.Graphics.DrawString(textArr[0], font, Brushes.Black, e.Node.Bounds.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the browse tree's device node with the same Name as puNode, if it holds one.
        /// Only nodes that are currently checked are changed.
        /// </summary>
        private void CancelBrowseCheck(TriStateTreeNode puNode)
        {
            // Redraw is suspended first, so every exit must call EndUpdate, as the early return
            // does. The lookup uses the manage node's Name, which holds the device id in both
            // trees.
            treeViewBrowse.BeginUpdate();
            //设备树
            TreeNode browseNode = findBrowseNode(puNode.Name);
            TriStateTreeNode browsePuNode = browseNode as TriStateTreeNode;
            // A device missing from the browse tree leaves that tree unchanged.
            if (null == browsePuNode)
            {
                treeViewBrowse.EndUpdate();
                return;
            }
            if (browsePuNode.Checked)
            {
                treeViewBrowse.SetNodeState(browsePuNode, false, false);
            }
            for (int j = 0; j < browseNode.Nodes.Count; ++j)//通道树
            {
                // Children are taken as TriStateTreeNode, the type every builder here creates.
                TriStateTreeNode browseChannelNode = browseNode.Nodes[j] as TriStateTreeNode;
                if (browseChannelNode.Checked)
                {
                    treeViewBrowse.SetNodeState(browseChannelNode, false, false);
                }
            }
            // Re-sorts after the state changes. Unlike configToBrowse, it does not call
            // treeViewBrowse_AfterCheck itself.
            treeViewBrowse.Sort();
            treeViewBrowse.EndUpdate();
        }

        /// <summary>
        /// Counterpart of CancelBrowseCheck: passes true for the matching browse device and for
        /// each of its channels not yet checked.
        /// </summary>
        private void configToBrowse(TriStateTreeNode puNode)
        {
            treeViewBrowse.BeginUpdate();
            TreeNode browseNode = findBrowseNode(puNode.Name);
            TriStateTreeNode browsePuNode = browseNode as TriStateTreeNode;
            if (null == browsePuNode)
            {
                treeViewBrowse.EndUpdate();
                return;
            }
            if (!browsePuNode.Checked)
            {
                treeViewBrowse.SetNodeState(browsePuNode, true, false);
            }

            for (int j = 0; j < browseNode.Nodes.Count; ++j)
            {
                TriStateTreeNode browseChannelNode = browseNode.Nodes[j] as TriStateTreeNode;
                if (!browseChannelNode.Checked)
                {
                    treeViewBrowse.SetNodeState(browseChannelNode, true, false);
                }
            }
            // Calling the browse handler directly pushes the new browse tree to the user or group
            // info; the handler reads neither argument, so nulls pass through.
            treeViewBrowse_AfterCheck(null, null);
            treeViewBrowse.Sort();
            treeViewBrowse.EndUpdate();
        }
        #region treeview 节点状态发生改变的触发事件
        /// <summary>
        /// 树节点选中状态发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewManager_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TriStateTreeNode node = (TriStateTreeNode)e.Node;
            // A manage node left unchecked makes the browse device and its channels checked; any
            // other state, checked or partly checked, unchecks them.
            if (CheckState.Unchecked == node.CheckState)
            {
                configToBrowse(node);
            }
            else
            {
                CancelBrowseCheck(node);
            }
          
            // currentType comes from addTabPages_DeviceAuth. USERINFO reports to the user info,
            // and every other type reports to the group info.
            if (currentType == UserControlManagerType.USERINFO)
            {
                m_globalParam.globalPage.userInfo.getManagerTreeChangeDate(treeViewManager.Nodes);
            }
            else
            {
                m_globalParam.globalPage.groupInfo.getManagerTreeChangeDate(treeViewManager.Nodes);
            }
        }

        /// <summary>
        /// 可浏览树选中状态发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewBrowse_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Reports the whole browse tree after each check change, and after configToBrowse
            // calls it directly.
            if (currentType == UserControlManagerType.USERINFO)
            {
                m_globalParam.globalPage.userInfo.getBrowseTreeChangeDate(treeViewBrowse.Nodes);
            }
            else
            {
                m_globalParam.globalPage.groupInfo.getBrowseTreeChangeDate(treeViewBrowse.Nodes);
            }
          
        }
        #endregion
    }
}
