/*
 * Shows the central server connected through the default session as a single tree node, and
 * forwards session and black/white-list events to the shared `centralServerInfo` page.
 * `ShowCentralServerInfo` clears the tree, queries session info through `BVSDKAdapter`, and adds
 * one node whose `Name` is the server ID. It then docks `centralServerInfo` into `panelMainPage`,
 * fills it, and requests the list configuration. That node name is the CMS ID returned by
 * `GetCMSID`. The `On…BWList…` callbacks pass data on only when their `cmsID` matches it. Most
 * methods check every link of the `m_globalParam` chain for null and silently do nothing if one is
 * missing.
 */
namespace SmartEyeManager.CentralServerManager
{
    using SelraRix;
    using static SelraRix.Event;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public class CentralServerManagerLeftSetting : UserControl
    {
        /// <summary>
        /// Image indexes that match the key order set in `InitializeComponent`: 0 is the online
        /// icon and 1 is the offline icon. `ShowCentralServerInfo` uses the literals 0 and 1 for
        /// the same icons.
        /// </summary>
        private const int IMG_IDX_CENTRAL_SERVER_ONLINE = 0;
        private const int IMG_IDX_CENTRAL_SERVER_OFFLINE = 1;
        private IContainer components = null;
        private ImageList imageListCentralServer;
        private ManagerGlobalParam m_globalParam = null;
        private TreeView treeViewCentralServer;

        public CentralServerManagerLeftSetting(ManagerGlobalParam globalParam)
        {
            this.InitializeComponent();
            this.m_globalParam = globalParam;
        }

        private void ClearInfo()
        {
            this.treeViewCentralServer.Nodes.Clear();
        }

        /// <summary>
        /// Returns the first root node's `Name`, which is the server ID stored by
        /// `ShowCentralServerInfo`. It returns `string.Empty` when the tree is empty, such as
        /// before a show or after `ClearInfo`. In that case the forwarding callbacks only pass on a
        /// `cmsID` that is itself empty.
        /// </summary>
        public string GetCMSID()
        {
            if ((this.treeViewCentralServer.Nodes.Count > 0) && (this.treeViewCentralServer.Nodes[0] != null))
            {
                return this.treeViewCentralServer.Nodes[0].Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Sends the list-config request for the current CMS ID, encoded as UTF-8 bytes. Nothing
        /// here handles the returned data; `OnGetBWListConfigInfo` is the handler that forwards
        /// config info.
        /// </summary>
        public void GetBWListConfigInfo()
        {
            // If any link from `m_globalParam` to `DefaultSession` is null, the whole condition is
            // false. The SDK is then never called and no error is shown. The message box appears
            // only when the call runs and `SUCCEEDED` reports failure.
            if ((((this.m_globalParam != null) && (this.m_globalParam.garnemexSession != null)) && (this.m_globalParam.garnemexSession.DefaultSession != null)) && !BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_getBWListConfigInfo(this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(this.GetCMSID()))))
            {
                // Looks up the localized text by section and key, with the Chinese string as the
                // default.
                string str = MultiLanguage.ConvertString("CentralServerManagerLeftSetting", "strGetBWListConfigInfoFailed", "获取黑白名单配置信息失败");
                this.m_globalParam.cuToInterface.showMessageBox(new EventRecord(str), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_TYPE_ERR);
            }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CentralServerManagerLeftSetting));
            this.imageListCentralServer = new ImageList(this.components);
            this.treeViewCentralServer = new TreeView();
            base.SuspendLayout();
            this.imageListCentralServer.ImageStream = (ImageListStreamer) resources.GetObject("imageListCentralServer.ImageStream");
            this.imageListCentralServer.TransparentColor = Color.Transparent;
            this.imageListCentralServer.Images.SetKeyName(0, "CentralServer.png");
            this.imageListCentralServer.Images.SetKeyName(1, "CentralServerOffline.png");
            this.treeViewCentralServer.Dock = DockStyle.Fill;
            this.treeViewCentralServer.HideSelection = false;
            this.treeViewCentralServer.ImageIndex = 0;
            this.treeViewCentralServer.ImageList = this.imageListCentralServer;
            this.treeViewCentralServer.Location = new Point(0, 0);
            this.treeViewCentralServer.Name = "treeViewCentralServer";
            this.treeViewCentralServer.SelectedImageIndex = 0;
            this.treeViewCentralServer.Size = new Size(0x107, 0x1d5);
            this.treeViewCentralServer.TabIndex = 1;
            this.treeViewCentralServer.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeViewCentralServer_NodeMouseClick);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.treeViewCentralServer);
            this.Name = "CentralServerManagerLeftSetting";
            base.Size = new Size(0x107, 0x1d5);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Clears the tree first, so from then on `GetCMSID` returns empty and callbacks carrying
        /// the old server's ID no longer match.
        /// </summary>
        public void onSessionDisconnect()
        {
            this.ClearInfo();
            if (((this.m_globalParam != null) && (this.m_globalParam.globalPage != null)) && (this.m_globalParam.globalPage.centralServerInfo != null))
            {
                this.m_globalParam.globalPage.centralServerInfo.onSessionDisconnect();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void OnAddBWList(string cmsID, GARNEMEX_CMSCFG_BWList bwList, ArrayList itemList)
        {
            // The `cmsID` must equal the displayed node's ID. Because `Equals` is called on
            // `GetCMSID()`, which never returns null, a null `cmsID` simply compares false.
            if (((this.GetCMSID().Equals(cmsID) && (this.m_globalParam != null)) && (this.m_globalParam.globalPage != null)) && (this.m_globalParam.globalPage.centralServerInfo != null))
            {
                this.m_globalParam.globalPage.centralServerInfo.OnAddBWList(bwList, itemList);
            }
        }

        public void OnGetBWList(string cmsID, GARNEMEX_CMSCFG_BWList bwList, ArrayList itemList)
        {
            if (((this.GetCMSID().Equals(cmsID) && (this.m_globalParam != null)) && (this.m_globalParam.globalPage != null)) && (this.m_globalParam.globalPage.centralServerInfo != null))
            {
                this.m_globalParam.globalPage.centralServerInfo.OnGetBWList(bwList, itemList);
            }
        }

        public void OnGetBWListConfigInfo(string cmsID, GARNEMEX_CMSCFG_BWList_Info info)
        {
            if (((this.GetCMSID().Equals(cmsID) && (this.m_globalParam != null)) && (this.m_globalParam.globalPage != null)) && (this.m_globalParam.globalPage.centralServerInfo != null))
            {
                this.m_globalParam.globalPage.centralServerInfo.OnGetBWListConfigInfo(info);
            }
        }

        public void OnSessionLoginOk()
        {
            if (((this.m_globalParam != null) && (this.m_globalParam.globalPage != null)) && (this.m_globalParam.globalPage.centralServerInfo != null))
            {
                this.m_globalParam.globalPage.centralServerInfo.OnSessionLoginOk();
            }
        }

        /// <summary>
        /// Empties the tree and the info page before querying. If the session is missing or the
        /// query fails, both are left empty.
        /// </summary>
        public void ShowCentralServerInfo()
        {
            this.ClearInfo();
            if (((this.m_globalParam != null) && (this.m_globalParam.globalPage != null)) && (this.m_globalParam.globalPage.centralServerInfo != null))
            {
                this.m_globalParam.globalPage.centralServerInfo.ClearServerInfo();
                this.m_globalParam.globalPage.centralServerInfo.ClearBWListConfigInfo();
            }
            // Unlike `GetBWListConfigInfo`, this also requires a non-zero native session handle.
            if ((((this.m_globalParam != null) && (this.m_globalParam.garnemexSession != null)) && (this.m_globalParam.garnemexSession.DefaultSession != null)) && (this.m_globalParam.garnemexSession.DefaultSession.session != IntPtr.Zero))
            {
                GARNEMEX_SessionInfo data = new GARNEMEX_SessionInfo();
                if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetSessionInfo(this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, ref data)))
                {
                    TreeNode node = new TreeNode();
                    // The server ID becomes the node key read by `GetCMSID` and compared in
                    // `treeViewCentralServer_NodeMouseClick`, and the display text falls back to
                    // it when the server name is empty.
                    node.Name = data.szServerID;
                    if (!string.IsNullOrEmpty(data.szServerName))
                    {
                        node.Text = data.szServerName;
                    }
                    else
                    {
                        node.Text = data.szServerID;
                    }
                    // Only `iOnlineStatus` 3 selects the online icon (0). Any other value, such as
                    // 2, selects the offline icon (1).
                    node.ImageIndex = node.SelectedImageIndex = (data.iOnlineStatus == 3) ? 0 : 1;
                    this.treeViewCentralServer.Nodes.Add(node);
                    // Swaps the page in only when `centralServerInfo` is not already hosted, which
                    // removes whatever else `panelMainPage` was showing.
                    if (((this.m_globalParam.globalPage != null) && (this.m_globalParam.globalPage.panelMainPage != null)) && (this.m_globalParam.globalPage.centralServerInfo != null))
                    {
                        if (!this.m_globalParam.globalPage.panelMainPage.Controls.Contains(this.m_globalParam.globalPage.centralServerInfo))
                        {
                            this.m_globalParam.globalPage.panelMainPage.Controls.Clear();
                            this.m_globalParam.globalPage.centralServerInfo.Dock = DockStyle.Fill;
                            this.m_globalParam.globalPage.panelMainPage.Controls.Add(this.m_globalParam.globalPage.centralServerInfo);
                        }
                        this.m_globalParam.globalPage.centralServerInfo.IsEnable();
                        this.m_globalParam.globalPage.centralServerInfo.ShowCentralServerInfo(data);
                        // Runs after the node is added, so `GetCMSID` inside it already returns
                        // this server's ID.
                        this.GetBWListConfigInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the info page on any click, then queries the session again instead of using
        /// stored data. The page is refilled only if the clicked node's name still equals the
        /// current server ID. The tree itself is left unchanged.
        /// </summary>
        private void treeViewCentralServer_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (((this.m_globalParam != null) && (this.m_globalParam.globalPage != null)) && (this.m_globalParam.globalPage.centralServerInfo != null))
            {
                this.m_globalParam.globalPage.centralServerInfo.ClearServerInfo();
                this.m_globalParam.globalPage.centralServerInfo.ClearBWListConfigInfo();
            }
            if ((((this.m_globalParam != null) && (this.m_globalParam.garnemexSession != null)) && (this.m_globalParam.garnemexSession.DefaultSession != null)) && (this.m_globalParam.garnemexSession.DefaultSession.session != IntPtr.Zero))
            {
                GARNEMEX_SessionInfo data = new GARNEMEX_SessionInfo();
                if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetSessionInfo(this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, ref data)))
                {
                    if (((e.Node.Name.Equals(data.szServerID) && (this.m_globalParam.globalPage != null)) && (this.m_globalParam.globalPage.panelMainPage != null)) && (this.m_globalParam.globalPage.centralServerInfo != null))
                    {
                        if (!this.m_globalParam.globalPage.panelMainPage.Controls.Contains(this.m_globalParam.globalPage.centralServerInfo))
                        {
                            this.m_globalParam.globalPage.panelMainPage.Controls.Clear();
                            this.m_globalParam.globalPage.centralServerInfo.Dock = DockStyle.Fill;
                            this.m_globalParam.globalPage.panelMainPage.Controls.Add(this.m_globalParam.globalPage.centralServerInfo);
                        }
                        this.m_globalParam.globalPage.centralServerInfo.IsEnable();
                        this.m_globalParam.globalPage.centralServerInfo.ShowCentralServerInfo(data);
                        this.GetBWListConfigInfo();
                    }
                }
            }
        }
    }
}
