/*
 * Shows, in a dialog, the devices and channels a user may reach, built from the user's resource
 * list plus an optional group list added by addGroupResource. Two radio buttons pick the view: the
 * config view lists a device node for each entry carrying the config flag, and the browse view
 * lists each entry's device with its permitted channels below it. Each rebuild clears the tree,
 * adds user entries first, then merges group entries by matching node names case-insensitively so
 * a device or channel already present is not added again, then sorts with ShowResourceTreeSort.
 * Device and channel icons use the four image indices declared as constants, which the comparer
 * also reads to tell node kinds apart. The owner-drawn text splits device labels into a black name
 * and a gray id.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager
{
    /// <summary>
    /// Holds no tree state beyond the lists handed in; every view change clears the tree and
    /// rebuilds it from those lists.
    /// </summary>
    public class ShowResource : Form
    {
        /// <summary>
        /// Each item is cast to UserGroupInfo.ResourceInfo; both loaders walk this list before the
        /// group list.
        /// </summary>
        private ArrayList m_resource;
        private ManagerGlobalParam m_globalParam;
        private ArrayList m_userNoPermissionPu;
        /// <summary>
        /// Stays null until addGroupResource runs; both loaders return early when it is null,
        /// leaving just the user entries in the tree.
        /// </summary>
        private ArrayList m_groupResource;
        private ArrayList m_groupNoPermissionPu;

        private System.ComponentModel.IContainer components;
        private RadioButton radioDevConfig;
        private RadioButton radioDevBrowse;
        private Label labelUnappearHint;
        private TreeView treeViewResource;
        private ImageList imageListDevice;
        private SearchTree m_searchTree;

        /// <summary>
        /// These values are image indices into imageListDevice (0 device online, 1 device offline,
        /// 2 channel online, 3 channel offline) and also serve as node-kind markers for
        /// ShowResourceTreeSort, so they must stay in step with the image list order.
        /// </summary>
        public const int PU_ONLINE = 0;
        public const int PU_OFFLINE = 1;
        public const int CHANNEL_ONLINE = 2;
        public const int CHANNEL_OFFLINE = 3;

        public ShowResource(ArrayList resource, ManagerGlobalParam global, ArrayList noPermissionPu)
        {
            this.InitializeComponent();

            m_resource = resource;
            m_globalParam = global;
            m_userNoPermissionPu = noPermissionPu;

            // Checking the radio raises radioDevConfig_CheckedChanged, which rebuilds the tree
            // from m_resource at once, so the fields above must already be set.
            radioDevConfig.Checked = true;

            m_searchTree.SetTree(treeViewResource, false);
            // ShowResourceTreeSort casts Tag to int for channel nodes, which is why every channel
            // node this form adds stores its number in Tag.
            treeViewResource.TreeViewNodeSorter = new ShowResourceTreeSort();
        }

        /// <summary>
        /// Call before the form loads for group entries to appear in the first view: the Load
        /// handler rebuilds the config tree from whatever lists are stored, as does each later
        /// radio switch.
        /// </summary>
        public void addGroupResource(ArrayList groupResource, ArrayList noPermissionPu)
        {
            m_groupResource = groupResource;
            m_groupNoPermissionPu = noPermissionPu;
        }

        /// <summary>
        /// Rebuilds the config view again so group entries stored by addGroupResource after
        /// construction are included, then calls ChangeLanguage.
        /// </summary>
        private void ShowResource_Load(object sender, EventArgs e)
        {
            this.LoadResouceConfig();
            ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        private void LoadShowConfig()
        {
            bool show = false;
            if (m_userNoPermissionPu != null)
            {
                foreach (UserGroupInfo.ResourceInfo res in m_userNoPermissionPu)
                {
                    if (res.config == true)
                    {
                        show = true;
                        break;
                    }
                }
            }
            if (m_groupNoPermissionPu != null)
            {
                foreach (UserGroupInfo.ResourceInfo res in m_groupNoPermissionPu)
                {
                    if (res.config == true)
                    {
                        show = true;
                        break;
                    }
                }
            }

            treeViewResource.Nodes.Clear();
            for (int i = 0; i < m_resource.Count; i++)
            {
                UserGroupInfo.ResourceInfo resInfo = (UserGroupInfo.ResourceInfo)m_resource[i];
                if (resInfo.config == true)
                {
                    CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, resInfo.puId);
                    if (pu != null && pu.ConfigPermission == true)
                    {
                        addPuNode(pu);
                    }
                    else
                    {
                        show = true;
                    }
                }
            }
            labelUnappearHint.Visible = show;

            if (m_groupResource == null)
            {
                return;
            }
            for (int i = 0; i < m_groupResource.Count; i++)
            {
                UserGroupInfo.ResourceInfo resInfo = (UserGroupInfo.ResourceInfo)m_groupResource[i];
                if (resInfo.config == true)
                {
                    bool match = false;
                    for (int k = 0; k < treeViewResource.Nodes.Count; k++)
                    {
                        if (treeViewResource.Nodes[k].Name.Equals(resInfo.puId, StringComparison.CurrentCultureIgnoreCase))
                        {
                            match = true;
                            break;
                        }
                    }
                    if (match == false)
                    {
                        CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, resInfo.puId);
                        if (pu != null && pu.ConfigPermission == true)
                        {
                            addPuNode(pu);
                        }
                        else
                        {
                            show = true;
                        }
                    }
                }
            }
            treeViewResource.Sort();
        }

        /// <summary>
        /// CheckedChanged fires both when a button is checked and when it is unchecked, so the
        /// guard rebuilds only for the newly chosen view; the search control is handed the tree
        /// again after the rebuild.
        /// </summary>
        private void radioDevConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (radioDevConfig.Checked == true)
            {
                this.LoadResouceConfig();
                m_searchTree.SetTree(treeViewResource, false);
            }
        }

        private void LoadShowBrowse()
        {
            bool show = false;
            if (m_userNoPermissionPu != null ||
                m_groupNoPermissionPu != null)
            {
                show = true;
            }

            treeViewResource.Nodes.Clear();
            for (int i = 0; i < m_resource.Count; i++)
            {
                UserGroupInfo.ResourceInfo resInfo = (UserGroupInfo.ResourceInfo)m_resource[i];
                if (resInfo.noPermissionChannel != null)
                {
                    show = true;
                }

                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, resInfo.puId);
                if (pu != null)
                {
                    TreeNode puNode = addPuNode(pu);
                    for (int j = 0; j < pu.channel.deviceInfo.Count; j++)
                    {
                        CuSession.Channel channel = (CuSession.Channel)pu.channel.deviceInfo[j];
                        for (int k = 0; k < resInfo.channel.Count; k++)
                        {
                            UserGroupInfo.ChannelPermission  resChlInfo = (UserGroupInfo.ChannelPermission)resInfo.channel[k];
                            if (channel.channelNo == resChlInfo.channelNo)
                            {
                                addChannelNode(puNode, channel);
                            }
                        }
                    }
                }
                else
                {
                    show = true;
                }
                if (resInfo.noPermissionChannel != null)
                {
                    show = true;
                }
            }
            labelUnappearHint.Visible = show;

            if (m_groupResource == null)
            {
                return;
            }
            for (int i = 0; i < m_groupResource.Count; i++ )
            {
                UserGroupInfo.ResourceInfo resInfo = (UserGroupInfo.ResourceInfo)m_groupResource[i];
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, resInfo.puId);
                if (pu == null || resInfo.noPermissionChannel != null)
                {
                    show = true;
                    continue;
                }

                bool match = false;
                for (int k = 0; k < treeViewResource.Nodes.Count; k++)
                {
                    if (treeViewResource.Nodes[k].Name.Equals(resInfo.puId, StringComparison.CurrentCultureIgnoreCase))
                    {
                        for (int j = 0; j < resInfo.channel.Count; j++)
                        {
                            UserGroupInfo.ChannelPermission resChlInfo = (UserGroupInfo.ChannelPermission)resInfo.channel[j];
                            bool channelMatch = false;
                            for (int channelIndex = 0; channelIndex < treeViewResource.Nodes[k].Nodes.Count; channelIndex++)
                            {
                                if (treeViewResource.Nodes[k].Nodes[channelIndex].Name.Equals(resChlInfo.channelNo.ToString()))
                                {
                                    channelMatch = true;
                                    break;
                                }
                            }
                            if (channelMatch == false)
                            {
                                CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, resInfo.puId, resChlInfo.channelNo);
                                if (channel != null)
                                {
                                    addChannelNode(treeViewResource.Nodes[k], channel);
                                }
                            }
                        }
                        match = true;
                        break;
                    }
                }
                if (match == false)
                {
                    TreeNode puNode = addPuNode(pu);
                    for (int j = 0; j < pu.channel.deviceInfo.Count; j++)
                    {
                        CuSession.Channel channel = (CuSession.Channel)pu.channel.deviceInfo[j];
                        for (int k = 0; k < resInfo.channel.Count; k++)
                        {
                            UserGroupInfo.ChannelPermission resChlInfo = (UserGroupInfo.ChannelPermission)resInfo.channel[k];
                            if (resChlInfo.channelNo == channel.channelNo)
                            {
                                addChannelNode(puNode, channel);
                                break;
                            }
                        }
                    }
                }
            }

            treeViewResource.Sort();
        }

        private TreeNode addPuNode(CuSession.Pu pu)
        {
            TreeNode node = new TreeNode(pu.Name);
            if (pu.onlineStatus == true)
            {
                node.ImageIndex = node.SelectedImageIndex = PU_ONLINE;
            }
            else
            {
                node.ImageIndex = node.SelectedImageIndex = PU_OFFLINE;
            }
            node.Name = pu.id;
            treeViewResource.Nodes.Add(node);

            return node;
        }

        /// <summary>
        /// Name holds the channel number as text so the browse merge can find an existing channel
        /// by string compare, and Tag holds the same number as an int for the comparer's
        /// subtraction.
        /// </summary>
        private void addChannelNode(TreeNode puNode, CuSession.Channel channel)
        {
            TreeNode node = new TreeNode(channel.channelName);
            node.Name = channel.channelNo.ToString();
            node.Tag = channel.channelNo;
            if (channel.onlineStatus == true)
            {
                node.ImageIndex = node.SelectedImageIndex = CHANNEL_ONLINE;
            }
            else
            {
                node.ImageIndex = node.SelectedImageIndex = CHANNEL_OFFLINE;
            }

            puNode.Nodes.Add(node);
        }

        /// <summary>
        /// Same pattern as the config button: rebuild only when this button becomes checked, then
        /// hand the tree to the search control again.
        /// </summary>
        private void radioDevBrowse_CheckedChanged(object sender, EventArgs e)
        {
            if (radioDevBrowse.Checked == true)
            {
                this.LoadResourceBrowse();
                m_searchTree.SetTree(treeViewResource, false);
            }
        }

        /// <summary>
        /// Escape closes the dialog; this handler and ShowResource_KeyUp together make it work
        /// whether or not the tree has focus.
        /// </summary>
        private void treeViewResource_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Cancelling every BeforeCheck keeps check state in the tree from ever changing, so the
        /// list stays read-only.
        /// </summary>
        private void treeViewResource_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void ShowResource_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }


        /// <summary>
        /// Adds one root device node and returns it so the caller can hang channel nodes under it.
        /// </summary>
        private TreeNode AddResDeviceNode(string szPuId)
        {
            // An empty id adds nothing and returns null, which AddResChannelNode treats as a
            // signal to add no channels.
            if (szPuId == string.Empty)
            {
                return null;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, szPuId);
            TreeNode node = new TreeNode();
            // The shown id is the second '_' segment when there is one, e.g. "ab_0007_x" shows
            // "0007", while "0007" alone shows "0007".
            string[] deviceID = szPuId.Split('_');
            string puid = string.Empty;
            if (deviceID.Length < 2)
            {
                puid = szPuId;
            }
            else
            {
                puid = deviceID[1];
            }
            if (pu != null)
            {
                // The "[|]" marker separates name from id for treeViewResource_DrawNode, e.g. name
                // Gate and id 0007 give "Gate[|](0007)", drawn as black Gate followed by gray
                // (0007).
                node.Text = string.Format("{0}[|]({1})",  pu.Name, puid);
            }
            else 
            {
                node.Text = string.Format("({0})", puid);
            }

            // A device missing from the session gets the offline icon, which SubAddResChannel
            // later copies onto its placeholder channels.
            if (pu != null && pu.onlineStatus == true)
            {
                node.ImageIndex = node.SelectedImageIndex = PU_ONLINE;
            }
            else
            {
                node.ImageIndex = node.SelectedImageIndex = PU_OFFLINE;
            }
            // Name keeps the full unsplit id, since the merge loops compare it against puId and
            // SubAddResChannel looks the device up by it.
            node.Name = szPuId;
            treeViewResource.Nodes.Add(node);

            return node;
        }

        /// <summary>
        /// Adds one child per permission entry through SubAddResChannel; a null device node or a
        /// null channel list adds nothing.
        /// </summary>
        private void AddResChannelNode(TreeNode DeviceNode, ArrayList resChannelList)
        {
            if (DeviceNode == null || resChannelList == null)
            {
                return;
            }
            for (int i = 0; i < resChannelList.Count; i++)
            {
                UserGroupInfo.ChannelPermission resChlInfo = (UserGroupInfo.ChannelPermission)resChannelList[i];
                SubAddResChannel(DeviceNode, resChlInfo.channelNo);
            }
        }


        private void SubAddResChannel(TreeNode DeviceNode, int iChannelNo)
        {
            if (DeviceNode == null)
            {
                if (iChannelNo < 0 || iChannelNo > ushort.MaxValue)
                {
                    return;
                }
            }
            // Looks the device up by the node's Name, the full id set in AddResDeviceNode.
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, DeviceNode.Name);
            if (pu != null)
            {
                // With the device known, each of its channels whose number equals iChannelNo is
                // added with its real name and status; if none matches, nothing is added.
                for (int i = 0; i < pu.channel.deviceInfo.Count; i++)
                {
                    CuSession.Channel channel = (CuSession.Channel)pu.channel.deviceInfo[i];
                    if (channel.channelNo == iChannelNo)
                    {
                        addChannelNode(DeviceNode, channel);
                    }
                }
            }
            else
            {
                // Device unknown to the session: a placeholder named by the number is added, e.g.
                // channel 3 gives text "3", Name "3" and Tag 3, and its icon follows the parent
                // device node's online or offline icon.
                TreeNode node = new TreeNode(iChannelNo.ToString());
                node.Name = iChannelNo.ToString();
                node.Tag = iChannelNo;
                if (DeviceNode.ImageIndex == PU_ONLINE)
                {
                    node.ImageIndex = node.SelectedImageIndex = CHANNEL_ONLINE;
                }
                else
                {
                    node.ImageIndex = node.SelectedImageIndex = CHANNEL_OFFLINE;
                }
                DeviceNode.Nodes.Add(node);
            }
        }

        private void LoadResouceConfig()
        {
            // Config view: device nodes only, no channels below them.
            treeViewResource.Nodes.Clear();
            if (m_resource != null)
            {
                for (int i = 0; i < m_resource.Count; i++)
                {
                    SelraRix.UserGroupInfo.ResourceInfo resInfo = (SelraRix.UserGroupInfo.ResourceInfo)m_resource[i];
                    // Only entries flagged for config get a device node.
                    if (resInfo.config == true)
                    {
                        AddResDeviceNode(resInfo.puId);                        
                    }
                }
            }

            if (m_groupResource == null)
            {
                return;
            }
            for (int i = 0; i < m_groupResource.Count; i++)
            {
                SelraRix.UserGroupInfo.ResourceInfo resInfo = (SelraRix.UserGroupInfo.ResourceInfo)m_groupResource[i];
                if (resInfo.config == true)
                {
                    // A group entry whose id already names a root node, ignoring case, is skipped
                    // so a device reachable through both user and group appears once; entries
                    // repeated within the user list are not merged.
                    bool match = false;
                    for (int k = 0; k < treeViewResource.Nodes.Count; k++)
                    {
                        if (treeViewResource.Nodes[k].Name.Equals(resInfo.puId, StringComparison.CurrentCultureIgnoreCase))
                        {
                            match = true;
                            break;
                        }
                    }
                    if (match == false)
                    {
                        AddResDeviceNode(resInfo.puId);                        
                    }
                }
            }
            treeViewResource.Sort();
        }

        private void LoadResourceBrowse()
        {
            treeViewResource.Nodes.Clear();
            if (m_resource != null)
            {
                for (int i = 0; i < m_resource.Count; i++)
                {
                    UserGroupInfo.ResourceInfo resInfo = (UserGroupInfo.ResourceInfo)m_resource[i];
                    // In this view each user entry is added whatever its config flag, device
                    // first, then its channels under the returned node.
                    AddResChannelNode(AddResDeviceNode(resInfo.puId),resInfo.channel);
                }
            }

            if (m_groupResource == null)
            {
                return;
            }
            for (int i = 0; i < m_groupResource.Count; i++)
            {
                UserGroupInfo.ResourceInfo resInfo = (UserGroupInfo.ResourceInfo)m_groupResource[i];
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, resInfo.puId);

                bool match = false;
                // If the group device is already in the tree, only its missing channels are added
                // beneath the existing node; otherwise a new device node with its channels is
                // created below.
                for (int k = 0; k < treeViewResource.Nodes.Count; k++)
                {
                    if (treeViewResource.Nodes[k].Name.Equals(resInfo.puId, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // resInfo.channel may be null here, in which case the existing device node
                        // is left as it is.
                        for (int j = 0; resInfo.channel != null && j < resInfo.channel.Count; j++)
                        {
                            UserGroupInfo.ChannelPermission resChlInfo = (UserGroupInfo.ChannelPermission)resInfo.channel[j];
                            bool channelMatch = false;
                            for (int channelIndex = 0; channelIndex < treeViewResource.Nodes[k].Nodes.Count; channelIndex++)
                            {
                                // Channel node Names are the number as text in both addChannelNode
                                // and placeholder nodes, so this compare finds either kind.
                                if (treeViewResource.Nodes[k].Nodes[channelIndex].Name.Equals(resChlInfo.channelNo.ToString()))
                                {
                                    channelMatch = true;
                                    break;
                                }
                            }
                            if (channelMatch == false)
                            {
                                SubAddResChannel(treeViewResource.Nodes[k], resChlInfo.channelNo);
                            }
                        }
                        match = true;
                        break;
                    }
                }
                if (match == false)
                {
                    AddResChannelNode(AddResDeviceNode(resInfo.puId), resInfo.channel);
                }
            }

            treeViewResource.Sort();
        }

        /// <summary>
        /// With OwnerDrawText set and DrawDefault left false, only the text drawn here appears for
        /// each node, while icons and lines are drawn by the control.
        /// </summary>
        private void treeViewResource_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || String.IsNullOrEmpty(e.Node.Text) == true)
            {
                return;
            }

            string delimiterStr = "[|]";
            char[] delimiter = delimiterStr.ToCharArray();
            // Split takes '[', '|' and ']' as separate delimiters and drops empty pieces, so
            // "Gate[|](0007)" gives {"Gate", "(0007)"}; a name holding one of these characters
            // splits into more pieces and only the first two are drawn.
            string[] nodeName = e.Node.Text.Split(delimiter,StringSplitOptions.RemoveEmptyEntries);
            Font fontName = treeViewResource.Font;

            if (nodeName.Length > 1)
            {
                e.Graphics.DrawString(nodeName[0], fontName, Brushes.Black, e.Bounds.Location);
                SizeF sizeName = e.Graphics.MeasureString(nodeName[0], fontName);
                // The id starts at the measured width of the name, pulled back 7 pixels, on the
                // same top line.
                e.Graphics.DrawString(nodeName[1], fontName, Brushes.Gray, new PointF(e.Bounds.Left + sizeName.Width - 7, e.Bounds.Top));
                
            }
            else
            {
                // A root node with a single piece, such as "(0007)" for a device missing from the
                // session, is drawn gray, and only when its bounds have a positive X.
                if (e.Node.Parent == null)
                {
                    Rectangle nodeRec = e.Node.Bounds;
                    if (nodeRec.X > 0)
                    {
                        e.Graphics.DrawString(nodeName[0], fontName, Brushes.Gray, e.Bounds.Location);
                    }
                }
                // Child nodes, the channels, are drawn black only when they sit to the right of
                // their parent.
                if (e.Node.Parent != null)
                {
                    Rectangle parentRec = e.Node.Parent.Bounds;
                    if (parentRec.X < e.Bounds.X)
                    {
                        e.Graphics.DrawString(nodeName[0], fontName, Brushes.Black, e.Bounds.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Disposing the container also releases imageListDevice, which was created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowResource));
            this.radioDevConfig = new System.Windows.Forms.RadioButton();
            this.radioDevBrowse = new System.Windows.Forms.RadioButton();
            this.labelUnappearHint = new System.Windows.Forms.Label();
            this.treeViewResource = new System.Windows.Forms.TreeView();
            this.imageListDevice = new System.Windows.Forms.ImageList(this.components);
            this.m_searchTree = new SelraRix.SearchTree();
            this.SuspendLayout();
            // 
            // radioDevConfig
            // 
            this.radioDevConfig.AutoSize = true;
            this.radioDevConfig.Location = new System.Drawing.Point(40, 0);
            this.radioDevConfig.Name = "radioDevConfig";
            this.radioDevConfig.Size = new System.Drawing.Size(83, 16);
            this.radioDevConfig.TabIndex = 4;
            this.radioDevConfig.TabStop = true;
            this.radioDevConfig.Text = "可配置设备";
            this.radioDevConfig.UseVisualStyleBackColor = true;
            this.radioDevConfig.CheckedChanged += new System.EventHandler(this.radioDevConfig_CheckedChanged);
            // 
            // radioDevBrowse
            // 
            this.radioDevBrowse.AutoSize = true;
            this.radioDevBrowse.Location = new System.Drawing.Point(244, 0);
            this.radioDevBrowse.Name = "radioDevBrowse";
            this.radioDevBrowse.Size = new System.Drawing.Size(83, 16);
            this.radioDevBrowse.TabIndex = 5;
            this.radioDevBrowse.TabStop = true;
            this.radioDevBrowse.Text = "可浏览设备";
            this.radioDevBrowse.UseVisualStyleBackColor = true;
            this.radioDevBrowse.CheckedChanged += new System.EventHandler(this.radioDevBrowse_CheckedChanged);
            // 
            // labelUnappearHint
            // 
            this.labelUnappearHint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnappearHint.AutoSize = true;
            this.labelUnappearHint.Location = new System.Drawing.Point(62, 440);
            this.labelUnappearHint.Name = "labelUnappearHint";
            this.labelUnappearHint.Size = new System.Drawing.Size(209, 12);
            this.labelUnappearHint.TabIndex = 6;
            this.labelUnappearHint.Text = "因为当前用户的权限，某些资源未显示";
            this.labelUnappearHint.Visible = false;
            // 
            // treeViewResource
            // 
            this.treeViewResource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewResource.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewResource.HideSelection = false;
            this.treeViewResource.ImageIndex = 0;
            this.treeViewResource.ImageList = this.imageListDevice;
            this.treeViewResource.Location = new System.Drawing.Point(2, 54);
            this.treeViewResource.Name = "treeViewResource";
            this.treeViewResource.SelectedImageIndex = 0;
            this.treeViewResource.Size = new System.Drawing.Size(368, 383);
            this.treeViewResource.TabIndex = 0;
            this.treeViewResource.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewResource_BeforeCheck);
            this.treeViewResource.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewResource_DrawNode);
            this.treeViewResource.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeViewResource_KeyUp);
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
            // m_searchTree
            // 
            this.m_searchTree.Location = new System.Drawing.Point(2, 21);
            this.m_searchTree.Name = "m_searchTree";
            this.m_searchTree.Size = new System.Drawing.Size(368, 27);
            this.m_searchTree.TabIndex = 7;
            // 
            // ShowResource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 458);
            this.Controls.Add(this.m_searchTree);
            this.Controls.Add(this.treeViewResource);
            this.Controls.Add(this.labelUnappearHint);
            this.Controls.Add(this.radioDevBrowse);
            this.Controls.Add(this.radioDevConfig);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(391, 496);
            this.Name = "ShowResource";
            this.ShowInTaskbar = false;
            this.Text = "可用设备列表";
            this.Load += new System.EventHandler(this.ShowResource_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ShowResource_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Serves as the TreeViewNodeSorter, which compares sibling nodes, so channels are compared
    /// with channels under one device and devices with devices at the root.
    /// </summary>
    public class ShowResourceTreeSort : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode nodeX = x as TreeNode;
            TreeNode nodeY = y as TreeNode;
            if (null == nodeX || null == nodeY)
            {
                return 0;
            }

            // Channels with the same status order by channel number, e.g. Tags 5 and 2 give 3,
            // placing channel 2 first; an online channel and an offline channel compare as 0.
            if (ShowResource.CHANNEL_ONLINE == nodeX.ImageIndex && ShowResource.CHANNEL_ONLINE == nodeY.ImageIndex)
            {
                return ((int)nodeX.Tag - (int)nodeY.Tag);
            }
            else if (ShowResource.CHANNEL_OFFLINE == nodeX.ImageIndex && ShowResource.CHANNEL_OFFLINE == nodeY.ImageIndex)
            {
                return ((int)nodeX.Tag - (int)nodeY.Tag);
            }
            else if (ShowResource.PU_ONLINE == nodeX.ImageIndex && ShowResource.PU_OFFLINE == nodeY.ImageIndex)
            {
                return -1;
            }
            else if (ShowResource.PU_OFFLINE == nodeX.ImageIndex && ShowResource.PU_ONLINE == nodeY.ImageIndex)
            {
                return 1;
            }
            else if (ShowResource.PU_ONLINE == nodeX.ImageIndex && ShowResource.PU_ONLINE == nodeY.ImageIndex)
            {
                return nodeX.Text.CompareTo(nodeY.Text);
            }
            else if (ShowResource.PU_OFFLINE == nodeX.ImageIndex && ShowResource.PU_OFFLINE == nodeY.ImageIndex)
            {
                return nodeX.Text.CompareTo(nodeY.Text);
            }

            // Any other pairing, such as a node whose ImageIndex is outside the four constants,
            // compares equal.
            return 0;
        }
    }
}
