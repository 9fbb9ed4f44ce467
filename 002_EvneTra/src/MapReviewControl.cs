/*
 * Shows the devices of the default session as a checkable tree next to a map, and routes tree
 * clicks, map clicks and context-menu commands to the map reviewer, map panel, dialog manager and
 * SDK adapter held in the shared MonitorGlobalParam. Data arrives through callbacks
 * (onNotifyPuChannel, onGpsDialogData, OnGetPuResionList, OnGetRegion, OnNotify and the onMap...
 * click handlers), which update tree nodes, the per-device GPS flags in mOpenedPuGspList, and map
 * points and lines. Nothing is built until OnMapInitSuccess sets b_map_init_success; before that,
 * showMapGpsPuTree returns at once and MOnGpsShownFlagChange reports UN_INIT. Each map right-click
 * handler saves the clicked object's handle, position and type in fields that the shared handler
 * mMenuItemMapClick reads later, so the click handler must run before its menu item does. An
 * audio/video session is identified by a DialogParam built from session name, device, channel
 * number and a media-direction bit mask.
 */
using System;
using System.Windows.Forms;
using SelraRix;
using System.Collections;
using static SelraRix.BVMapAdapter;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing.Imaging;
using static SelraRix.Event;
using EvneTra.MainLeftPanel;

namespace EvneTra
{
    public partial class MapReview : UserControl
    {
        /// <summary>
        /// Shared application state. Nearly every handler reads the session, map reviewer, map
        /// panel and dialog manager through it. Most handlers dereference it without a check; only
        /// the constructor and a few helpers allow it to be null.
        /// </summary>
        MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Popup for a device point on the outdoor map. It holds only the transmission and intercom
        /// items, and both are routed to MenuPUOperateItemClick.
        /// </summary>
        ContextMenuStrip m_MenuPUOperate;
        /// <summary>
        /// Popup for device points that belong to an indoor map. It is built by
        /// initMenuIndoorMapOperate and shown from onMapPointRClick.
        /// </summary>
        ContextMenuStrip m_MenuIndoorMapOperate;
        ToolStripMenuItem m_MenuItemTransferToIndoorMap;
        /// <summary>
        /// Installed as the tree's TreeViewNodeSorter in the constructor, so sibling order comes
        /// from this comparer rather than from insertion order alone.
        /// </summary>
        MapReviewTreeNodeSort m_treeNodeSort;
        /// <summary>
        /// Device whose map point was right-clicked last. onMapPointRClick sets it, and the
        /// transmission, intercom and indoor-map menu handlers read it later. It stays null until
        /// the first such click.
        /// </summary>
        CuSession.Pu m_mapCurrentRClickPu;
        /// <summary>
        /// Latch that OnMapInitSuccess sets once and that no shown code clears. It gates tree
        /// building, the indoor-map search after login, and the show-on-map callback for device
        /// nodes.
        /// </summary>
        private bool b_map_init_success = false;
        /// <summary>
        /// Tracks the "connect marker points" mode separately from the menu item. onBVMapRClick
        /// copies it back into the item's Checked state each time it rebuilds the map menu, because
        /// the item is removed and re-added on every right-click.
        /// </summary>
        private bool mLoadFromMarkPointIsChecked;
        /// <summary>
        /// Type of the map object clicked last. The shared map menu handler uses it to choose which
        /// store (marker points, lines or marker-point lines) the saved handle is looked up in.
        /// </summary>
        private MapObjectType mLastSelectMapObjectType;
        /// <summary>
        /// Tree node clicked last, set by the mouse-click and double-click handlers. The device and
        /// channel menu handlers resolve their device or channel from its Name and its parent's
        /// Name.
        /// </summary>
        private TreeNode m_currentNode;
        /// <summary>
        /// Per-device GPS flags (show, record, track) keyed by device id. They are kept outside the
        /// tree nodes so that they survive tree rebuilds. mGetPuGpsTrackData creates entries on
        /// demand, and clearPuTree empties the list.
        /// </summary>
        private List<PuGpsTrackData> mOpenedPuGspList = new List<PuGpsTrackData>();

        /// <summary>
        /// One context menu shared by the map background, marker points and lines. Its Items are
        /// cleared and refilled with the subset that fits the clicked object before each Show.
        /// </summary>
        private ContextMenuStrip mMenuMap = new ContextMenuStrip();
        private ToolStripMenuItem mMenuItemAddMapPoint = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemEditMapPoint = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemDelMapPoint = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemEnableDragMapPoint = new ToolStripMenuItem();
        private ToolStripSeparator mMenuSeparator = new ToolStripSeparator();
        private ToolStripSeparator mMenuSeparator2 = new ToolStripSeparator();
        private ToolStripSeparator mMenuSeparator3 = new ToolStripSeparator();
        private ToolStripMenuItem mMenuItemLineStartPoint = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemLineEndPoint = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemLineDelete = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemLinePointDelete = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemLineSetting = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemLineEnableEdit = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemLineImportFromGPSFile = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemLineImportFromOtherXml = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemLineExportFromOtherXml = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemMarkManager = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemLineCreateFromMarkPoint = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemLineCreateFromMarkPoint_AddPoint = new ToolStripMenuItem();
        private ToolStripMenuItem mMenuItemMarkPointLineDelLastPoint = new ToolStripMenuItem();
        private ToolStripMenuItem m_MenuItemStartTransmission = new ToolStripMenuItem();
        private ToolStripMenuItem m_MenuItemStartIntercom = new ToolStripMenuItem();
        /// <summary>
        /// Map coordinate of the last right-click on the background or a line. It is used to add a
        /// marker, as a line endpoint, and as the fallback position when a marker is edited.
        /// </summary>
        private BVMAP_Point mLastMapRClickPos = new BVMAP_Point();
        /// <summary>
        /// Native handle of the custom marker point right-clicked last. The edit, delete and
        /// drag-enable branches of mMenuItemMapClick look the marker up with it.
        /// </summary>
        private IntPtr mLastMapRClickPointHandle = IntPtr.Zero;
        /// <summary>
        /// Native handle of the plain custom line clicked last. Delete, settings and edit-enable
        /// for TYPE_POLYLINE objects use it.
        /// </summary>
        private IntPtr mLastMapRClickLineHandle = IntPtr.Zero;
        /// <summary>
        /// First endpoint saved by "set line start". When "set line end" is chosen later, it is
        /// paired with that right-click's position to create a two-point line.
        /// </summary>
        private BVMAP_Point mMapLineStartPos = new BVMAP_Point();
        /// <summary>
        /// True means the next background menu offers "set line start"; false means it offers "set
        /// line end". The start branch clears it and the end branch sets it again.
        /// </summary>
        private bool mLineIsStartPoint = true;
        /// <summary>
        /// Handle of the marker-point line that is being built or was selected last. IntPtr.Zero
        /// means the next marker click in connect mode creates a new line; onMapPointLClick passes
        /// this field by ref so that CreateLine can fill it in.
        /// </summary>
        private IntPtr mLoadFromMarkPonintLineHandle = IntPtr.Zero;
        /// <summary>
        /// Cache of GPGLimit objects keyed by path id. OnGetRegion reuses a path's submenu item and
        /// drawn line handle across region refreshes, so check states survive. clearPuTree empties
        /// it.
        /// </summary>
        private GPSLimitManage gpsLimitManage = new GPSLimitManage();

        /// <summary>
        /// The callback registration and the sorter are set up before any node exists. All map-menu
        /// items are then put into mMenuMap once so that a single loop can attach the shared Click
        /// handler. Afterwards the right-click handlers show only subsets of these items.
        /// </summary>
        public MapReview(MonitorGlobalParam global)
        {
            m_globalParam = global;
            // The registration goes through the MapReviewTreeType type rather than an instance, so
            // the device-info request it installs is used by every node of that type.
            MapReviewTreeType.RegGetZfyInfoImplementation(new MapReviewTreeType.DelegateBeforeShownDoGetZfyInfo(GetZfyInfo));
            InitializeComponent();
            // Must come after InitializeComponent, which creates both the search box and the tree
            // it is linked to.
            searchTree.SetTree(treeViewGpsPu, false);
            m_treeNodeSort = new MapReviewTreeNodeSort();
            treeViewGpsPu.TreeViewNodeSorter = m_treeNodeSort;
            // The image list comes from MapReviewTreeType rather than the designer's
            // imageListDevice, so node icons follow that type's indices.
            treeViewGpsPu.ImageList = MapReviewTreeType.GetImageList();
            if (m_globalParam != null)
            {
                // The dispatch window is created only when shared state exists. The dispatch
                // button handler later calls CreateConfAndStart on it.
                m_globalParam.dispitchWindow = new DispitchWindow(m_globalParam);
            }
            // The runtime type name is used as the translation section. A subclass would therefore
            // look up its strings under its own name, not under "MapReview".
            string MapReviewTreeName = this.GetType().Name;
            mMenuItemAddMapPoint.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemAddMapMark", "添加地图标记点");
            mMenuItemEditMapPoint.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemEditMapMark", "编辑地图标记");
            mMenuItemDelMapPoint.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemDelMapMark", "删除地图标记");
            mMenuItemEnableDragMapPoint.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemEnableDragMapPoint", "拖动使能");
            mMenuItemEnableDragMapPoint.CheckOnClick = true;

            mMenuItemLineStartPoint.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemLineStartPoint", "设置路线起点");
            mMenuItemLineEndPoint.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemLineEndPoint", "设置路线终点");
            mMenuItemLineDelete.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemLineDelete", "删除路线");
            mMenuItemLinePointDelete.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemLinePointDelete", "删除路线点");
            mMenuItemLineSetting.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemLineSetting", "设置路线属性");
            mMenuItemLineEnableEdit.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemLineEnableEdit", "路线编辑使能");
            mMenuItemLineEnableEdit.CheckOnClick = true;
            mMenuItemLineImportFromGPSFile.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemLineLoadFromFile", "导入GPS轨迹");
            mMenuItemLineImportFromOtherXml.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemLineImportFromOtherXml", "导入自定义标记");
            mMenuItemLineExportFromOtherXml.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemLineExportFromOtherXml", "导出自定义标记");

            mMenuItemMarkManager.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemMarkManager", "管理自定义标记");
            mMenuItemLineCreateFromMarkPoint.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemLineLoadFromMarkPoint", "连接标记点");
            mMenuItemLineCreateFromMarkPoint.CheckOnClick = true;
            mMenuItemLineCreateFromMarkPoint_AddPoint.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemLineCreateFromMarkPoint_AddPoint", "编辑标记线");
            mMenuItemMarkPointLineDelLastPoint.Text = MultiLanguage.ConvertString(MapReviewTreeName, "MenuItemMarkPointLineDelLastPoint", "删除最后一点");
            // This full list exists only so the loop below can attach handlers once.
            // onBVMapRClick, onMapPointRClick and onMapLineRClick clear Items and add back just
            // the entries that apply.
            mMenuMap.Items.AddRange(new ToolStripItem[] {
                mMenuItemAddMapPoint,
                mMenuItemEditMapPoint,
                mMenuItemDelMapPoint,
                mMenuItemEnableDragMapPoint,
                mMenuSeparator,
                mMenuItemLineStartPoint,
                mMenuItemLineEndPoint,
                mMenuItemLineDelete,
                mMenuItemLineSetting,
                mMenuItemLineEnableEdit,
                mMenuItemLineCreateFromMarkPoint,
                mMenuItemLineCreateFromMarkPoint_AddPoint,
                mMenuItemMarkPointLineDelLastPoint,
                mMenuSeparator2,

                mMenuItemLineImportFromGPSFile,
                mMenuItemLineImportFromOtherXml,
                mMenuItemLineExportFromOtherXml,
                mMenuSeparator3,

                mMenuItemMarkManager
            });
            // Attaches mMenuItemMapClick to every menu item while all of them are in Items.
            // Separators fail the ToolStripMenuItem cast and are skipped. Items added later by the
            // right-click handlers reuse these same objects, so they keep this handler.
            for (int i = 0; i < mMenuMap.Items.Count; i++)
            {
                ToolStripMenuItem item = mMenuMap.Items[i] as ToolStripMenuItem;
                if (item != null)
                {
                    item.Click += new EventHandler(mMenuItemMapClick);
                }
            }

            m_mapCurrentRClickPu = null;
            m_MenuPUOperate = new ContextMenuStrip();
            m_MenuItemStartTransmission.Text = MultiLanguage.ConvertString("VideoReviewControl", "strStartTransmission", "开始传输");
            m_MenuItemStartIntercom.Text = MultiLanguage.ConvertString("VideoReviewControl", "strStartIntercom", "开始对讲");
            this.m_MenuPUOperate.Items.AddRange(new ToolStripItem[] {
                m_MenuItemStartTransmission,
                m_MenuItemStartIntercom
           });
            // The same one-handler pattern for the device popup. MenuPUOperateItemClick tells its
            // two items apart by comparing sender with the item fields.
            for (int i = 0; i < m_MenuPUOperate.Items.Count; i++)
            {
                ToolStripMenuItem item = m_MenuPUOperate.Items[i] as ToolStripMenuItem;
                if (item != null)
                {
                    item.Click += new EventHandler(MenuPUOperateItemClick);
                }
            }
            // Builds the indoor-map popup separately, because onMapPointRClick shows it instead of
            // m_MenuPUOperate for indoor points.
            initMenuIndoorMapOperate();
        }

        //地图打点超时30min 停止闪烁
        internal void StopFlckerOnTimeOver(string name)
        {
            // Delegates to doCancelAlarm, which stops the point's flicker and clears its alert
            // text both on the map and in the stored PuPosPoint.
            doCancelAlarm(name);
        }

        /// <summary>
        /// Creates a one-item popup whose only command downloads the indoor map image attached to
        /// the right-clicked device point.
        /// </summary>
        private void initMenuIndoorMapOperate()
        {
            m_MenuIndoorMapOperate = new ContextMenuStrip();
            m_MenuItemTransferToIndoorMap = new ToolStripMenuItem();
            m_MenuItemTransferToIndoorMap.Text = MultiLanguage.ConvertString("MapReview", "strTransferToIndoorMap", "转入室内地图");
            m_MenuItemTransferToIndoorMap.Click += new EventHandler(MenuIndoorMapOperateItemClick);
            m_MenuIndoorMapOperate.Items.Add(m_MenuItemTransferToIndoorMap);
        }

        /// <summary>
        /// Returns quietly when there is no session, and shows a tip when the map is not ready. The
        /// device comes from m_mapCurrentRClickPu, which onMapPointRClick sets before showing this
        /// menu. The download runs only for an indoor point whose ObjData is present; the as-cast
        /// passes null if ObjData is not an IndoorMap.
        /// </summary>
        private void MenuIndoorMapOperateItemClick(object sender, EventArgs e)
        {
            if(m_globalParam == null || m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if(m_globalParam.mapReviewer == null)
            {
                string strMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "MAP_NOT_INIT", "地图未初始化");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(strMai), CuToInterface.SHOW_MSG_TYPE.TIPS);
                return;
            }

            if(m_mapCurrentRClickPu != null)
            {
                MapReviewer.PuPosPoint puPoint = m_globalParam.mapReviewer.getPuPosPoint(m_mapCurrentRClickPu.id);
                if (puPoint != null && puPoint.IsIndoorMapPoint && m_globalParam.mapPanel != null && puPoint.ObjData != null)
                {
                    m_globalParam.mapPanel.DownloadIndoorMapImage(puPoint.ObjData as HTTPOperation.IndoorMap);
                }
            }

        }
        /// <summary>
        /// The sender identity picks the action: the transmission item toggles video for the
        /// right-clicked device's first channel, and the intercom item toggles its intercom dialog.
        /// </summary>
        private void MenuPUOperateItemClick(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (m_globalParam.mapReviewer == null)
            {
                string strMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "MAP_NOT_INIT", "地图未初始化");
                CuToInterface.showWinMsgBox(strMai, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            if (sender == m_MenuItemStartTransmission)
            {
                StartOrStopTransmission();
            }
            else if (sender == m_MenuItemStartIntercom)
            {
                StartOrStopIntercom(m_mapCurrentRClickPu);
            }
        }

        /// <summary>
        /// Builds the key the dialog manager uses to find, open or close a session. It returns null
        /// when any string is empty or the channel is outside 0..0x000101FF (0..66047); for
        /// example, 0x10000 passes and -1 fails. The strings must not be null, because Length is
        /// read without a check. Callers set MediaDirection afterwards.
        /// </summary>
        public DialogParam BuildPuDialogParam(string SessionName, string Name, string DeviceID, int iChannelNo, object Owner = null)
        {
            if (SessionName.Length <= 0 || Name.Length <= 0 || DeviceID.Length <= 0)
            {
                return null;
            }
            if (iChannelNo < 0 || iChannelNo > 0x000101FF)
            {
                return null;
            }

            // The nested m_dialogOwner = { ... } form sets properties on the object that
            // DialogParam already holds rather than assigning a new one, so that member must be
            // created by DialogParam itself.
            return new DialogParam(m_globalParam)
            {
                SessionName = SessionName,
                Name = Name,
                DeviceID = DeviceID,
                ChannelNo = iChannelNo,
                m_dialogOwner =
                {
                    ComponentType = GlobalParam.ComponentType.DIALOG_OWNER_SMARTEYE_ITEM,
                    Type = 0X0003,
                    Owner = Owner,
                }
            };
        }

        /// <summary>
        /// Works only on the first entry of the device's channel list, which the cast requires to
        /// be a CuSession.Channel. If neither video layout is checked it selects the right-hand
        /// layout first, so that showVideoPanel has a place for the video. OpenAV_MultiDialog then
        /// opens or closes the stream with the direction stored on the channel's tree node.
        /// </summary>
        private void StartOrStopTransmission()
        {
            if(m_mapCurrentRClickPu == null || m_mapCurrentRClickPu.channel == null ||
                m_mapCurrentRClickPu.channel.deviceInfo == null || m_mapCurrentRClickPu.channel.deviceInfo.Count < 1 ||
                m_mapCurrentRClickPu.channel.deviceInfo[0] == null)
            {
                return;
            }

            CuSession.Channel channel = (CuSession.Channel)m_mapCurrentRClickPu.channel.deviceInfo[0];
            if(channel != null)
            {
                if(!toolStripMenuItemDispVideo_Right.Checked && !toolStripMenuItemDispVideo_Bottom.Checked)
                {
                    toolStripMenuItemDispVideo_Right.Checked = true;
                }
                m_globalParam.mapPanel.showVideoPanel();
                // findChannelTreeNode searches only devices placed directly under the session
                // node, so a device inside a folder yields null here and nothing is toggled.
                MapReviewTreeType channelNode = findChannelTreeNode(m_mapCurrentRClickPu.id, channel.channelNo);
                if(channelNode != null)
                {
                    OpenAV_MultiDialog(channel, channelNode.MediaDir);
                }
            }
        }

        /// <summary>
        /// An intercom session is keyed on channel 0 with direction 0x0C. The call toggles it: it
        /// opens the session when it is not open, and otherwise marks the node as manually closed
        /// and then closes it. The flag is set before CloseDialog, so it is in place while the
        /// close runs.
        /// </summary>
        private void StartOrStopIntercom(CuSession.Pu pu)
        {
            if(pu == null || pu.channel == null || pu.channel.deviceInfo == null || pu.channel.deviceInfo.Count < 1 ||
                pu.channel.deviceInfo[0] == null)
            {
                return;
            }
            DialogParam dlgParam = BuildPuDialogParam(m_globalParam.garnemexSession.DefaultSessionName, pu.Name, pu.id, 0);
            if(dlgParam == null)
            {
                return;
            }
            dlgParam.MediaDirection = 0x0000000C;
            if(!m_globalParam.dialogManager.IsOpenDialog(dlgParam))
            {
                m_globalParam.dialogManager.OpenDialog(dlgParam);
            }
            else
            {
                DialogNode dlgNode = m_globalParam.dialogManager.FindDialogNodeWithData(dlgParam);
                if(dlgNode != null)
                {
                    dlgNode.ManuallyClose = true;
                }
                m_globalParam.dialogManager.CloseDialog(dlgParam);
            }
        }

        private void mUnEnableMenuItem()
        {
        }

        #region Helper functions
        /// <summary>
        /// The tree has a single root holding the session. This returns that root, or null when the
        /// tree is empty, and every device lookup starts from it.
        /// </summary>
        TreeNode SessionNode {
            get {
                if (treeViewGpsPu.Nodes.Count > 0)
                    return treeViewGpsPu.Nodes[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// Get-or-create: a linear search by exact, case-sensitive id. The first request for an
        /// unknown device adds an entry with all three flags false, so callers always receive a
        /// usable object.
        /// </summary>
        private PuGpsTrackData mGetPuGpsTrackData(string puId)
        {
            foreach(PuGpsTrackData item in mOpenedPuGspList)
            {
                if(item.PuId.Equals(puId))
                {
                    return item;
                }
            }
            PuGpsTrackData newItem = new PuGpsTrackData
            {
                PuId = puId,
                IsShowGps = false,
                IsRecordGps = false,
                IsShowTrack = false,
            };
            mOpenedPuGspList.Add(newItem);
            return newItem;
        }
        /// <summary>
        /// Resets everything tied to the current device set: tree nodes, cached region limits,
        /// per-device GPS flags, the dispatch selection (through dispitchInit) and the shared
        /// GPS-dialog status records.
        /// </summary>
        public void clearPuTree()
        {
            treeViewGpsPu.Nodes.Clear();
            gpsLimitManage.Clear();

            mOpenedPuGspList.Clear();

            dispitchInit();

            MapReviewTreeType.GPSDialogStatusMgr.Clear();
        }
        /// <summary>
        /// Closes all three designer popups in one call.
        /// </summary>
        private void CloseMenu()
        {
            contextMenuStripPu.Close();
            contextMenuStripServer.Close();
            contextMenuStripChannel.Close();
        }

        /// <summary>
        /// Depth-first search through folder nodes. Non-folder nodes are matched when their Name
        /// equals the device id, ignoring case. The first match in tree order is returned, or null
        /// when the subtree has none.
        /// </summary>
        MapReviewTreeType findPuTreeNodeInGroupNode(MapReviewTreeType groupNode, CuSession.Pu pu)
        {
            for(int i = 0; i < groupNode.Nodes.Count; i++)
            {
                MapReviewTreeType node = groupNode.Nodes[i] as MapReviewTreeType;
                if(MapReviewTreeType.NodeType.PuFolder == node.MapReviewNodeType)
                {
                    MapReviewTreeType childFolderPuNode = findPuTreeNodeInGroupNode(node, pu);
                    if(childFolderPuNode != null)
                    {
                        return childFolderPuNode;
                    }
                }
                else if(pu.id.Equals(node.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the string overload below, this one descends into folders through
        /// findPuTreeNodeInGroupNode. It therefore finds devices at any folder depth, and returns
        /// null for a null device or an empty tree.
        /// </summary>
        MapReviewTreeType findPuTreeNode(CuSession.Pu puInfo)
        {
            if (puInfo == null)
                return null;
            if (SessionNode == null)
                return null;
            for (int i = 0; i < SessionNode.Nodes.Count; i++)
            {
                MapReviewTreeType node = SessionNode.Nodes[i] as MapReviewTreeType;
                if(MapReviewTreeType.NodeType.PuFolder == node.MapReviewNodeType)
                {
                    MapReviewTreeType childFolderPuNode = findPuTreeNodeInGroupNode(node, puInfo);
                    if(childFolderPuNode != null)
                    {
                        return childFolderPuNode;
                    }
                }
                else if (puInfo.id.Equals(node.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks only the direct children of the session node and skips folders. A device placed
        /// inside a folder is therefore not found here, even though the Pu overload would find it.
        /// </summary>
        MapReviewTreeType findPuTreeNode(string szPuId)
        {
            if (szPuId == null)
                return null;
            if (SessionNode == null)
                return null;
            for (int i = 0; i < SessionNode.Nodes.Count; i++)
            {
                MapReviewTreeType node = SessionNode.Nodes[i] as MapReviewTreeType;
                if (node.MapReviewNodeType != MapReviewTreeType.NodeType.PuFolder)
                {
                    if (szPuId.Equals(node.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the device through the string overload (top-level devices only), then returns its
        /// first child whose ChannelNo matches, or null.
        /// </summary>
        MapReviewTreeType findChannelTreeNode(string szPuId, int iChannelNumber)
        {
            MapReviewTreeType puNode = findPuTreeNode(szPuId);
            if (puNode == null)
                return null;

            foreach (MapReviewTreeType node in puNode.Nodes)
            {
                if (iChannelNumber == node.ChannelNo)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks at most min(DeviceCount, deviceInfo.Count) entries. Only channel numbers from 0 to
        /// 0xFFFF get a tree node; for example, 65536 (0x10000) is skipped while 3 is added or
        /// refreshed.
        /// </summary>
        void UpdateTreeViewPuInfo(MapReviewTreeType puNode, CuSession.Pu puInfo)
        {
            for (int i = 0; i < puInfo.channel.DeviceCount && i < puInfo.channel.deviceInfo.Count; i++)
            {
                CuSession.Channel channelInfo = puInfo.channel.deviceInfo[i] as CuSession.Channel;
                if ((channelInfo.channelNo >= 0) && (channelInfo.channelNo <= 0xFFFF))
                {
                    CreateChannelTreeNode(puNode, channelInfo);
                }
            }
        }

        /// <summary>
        /// Reuses a child that has the same channel number: it refreshes its info and resets its
        /// media direction to the configured default unless a both-direction session for that
        /// channel is transmitting. A channel with no existing node gets a new node with the
        /// channel menu and the default direction. A null channelInfo falls through to creating a
        /// node.
        /// </summary>
        MapReviewTreeType CreateChannelTreeNode(MapReviewTreeType puNode, CuSession.Channel channelInfo)
        {
            MapReviewTreeType channelNode = null;

            if (channelInfo != null)
            {
                foreach (MapReviewTreeType node in puNode.Nodes)
                {
                    if (node.ChannelNo == channelInfo.channelNo)
                    {
                        channelNode = node;
                        channelNode.UpdateChannelInfo(channelInfo);

                        if (m_globalParam != null && m_globalParam.garnemexSession != null && channelInfo.parent != null)
                        {//保持打开状态
                            DialogParam dlgParam = BuildPuDialogParam(
                            m_globalParam.garnemexSession.DefaultSessionName,
                            channelInfo.parent.Name,
                            channelInfo.parent.id,
                            channelInfo.channelNo);
                            if (dlgParam == null)
                            {
                                // Leaves the loop with channelNode already set, so the matched
                                // node is returned without resetting its direction.
                                break;
                            }
                            // The lookup always uses direction 0x0A (the value
                            // getDefaultChannelMediaDirection returns for both audio and video),
                            // whatever direction the node currently holds.
                            dlgParam.MediaDirection = 0x0000000A;

                            DialogNode dlgNode = m_globalParam.dialogManager.FindDialogNodeWithData(dlgParam);
                            if (dlgNode == null || !dlgNode.GetBeginTrans())
                            {
                                channelNode.MediaDir = getDefaultChannelMediaDirection();
                            }
                        }
                    }
                }
            }

            if (channelNode == null)
            {
                channelNode = new MapReviewTreeType(channelInfo);
                channelNode.ContextMenuStrip = contextMenuStripChannel;
                channelNode.MediaDir = getDefaultChannelMediaDirection();
                puNode.Nodes.Add(channelNode);
            }
            return channelNode;
        }

        /// <summary>
        /// Installed on device nodes as their device-info callback. It passes the node's info text
        /// to the map marker, but only while the node is shown on the map and the map reviewer
        /// exists.
        /// </summary>
        void OnPuGetZFYInfo(MapReviewTreeType node)
        {
            if (node != null && node.BShowOnMap)
            {
                if (m_globalParam != null && m_globalParam.mapReviewer != null)
                {
                    m_globalParam.mapReviewer.updatePuPointZfyInfo(node.Name, node.GetZFYNodeInfo().strZfyInfo);
                }
            }
        }

        /// <summary>
        /// Folder nodes call this when their show-on-map flag changes; it pushes the new flag down
        /// through the whole subtree. For any other node type it does nothing and reports FAIL.
        /// </summary>
        MapReviewTreeType.MapOperateResult MOnFolderGpsShownFlagChange(MapReviewTreeType node)
        {
            if (node.MapReviewNodeType == MapReviewTreeType.NodeType.PuFolder)
            {
                FolderShowCheck(node, node.BShowOnMap);
                return MapReviewTreeType.MapOperateResult.SUCCESS;
            }
            return MapReviewTreeType.MapOperateResult.FAIL;
        }


        /// <summary>
        /// Recursive. An empty folder is always reset to false, so it cannot stay checked with
        /// nothing under it. A device node is told about its parent's new state, and every child,
        /// channel nodes included, is visited; channel nodes match neither branch and only recurse.
        /// </summary>
        void FolderShowCheck(MapReviewTreeType node,  bool bSelectAllPu)
        {
            if(node.MapReviewNodeType == MapReviewTreeType.NodeType.PuFolder)
            {//更新文件夹状态
                if(node.Nodes.Count == 0)
                {
                    node.initStatus(false);
                }
                else
                {
                    node.initStatus(bSelectAllPu);
                }
            }

            if(node.MapReviewNodeType == MapReviewTreeType.NodeType.NODETYPE_DEVICE)
            {//更新设备状态
                node.OnParentCheckChange(bSelectAllPu);
            }

            for (int i = 0; i < node.Nodes.Count; i++)
            {
                MapReviewTreeType childNode = node.Nodes[i] as MapReviewTreeType;
                FolderShowCheck(childNode, bSelectAllPu);
            }
        }

        /// <summary>
        /// Handler for the session node's show flag. It applies the session's new flag to each
        /// top-level child through FolderShowCheck. When the tree has no root it still reports
        /// SUCCESS.
        /// </summary>
        MapReviewTreeType.MapOperateResult MOnSessionGpsShownFlagChange(MapReviewTreeType node)
        {
            if(node.MapReviewNodeType == MapReviewTreeType.NodeType.NODETYPE_SESSION)
            {
                if(SessionNode == null)
                {
                    return MapReviewTreeType.MapOperateResult.SUCCESS;
                }
                bool bSelectAllPu = node.BShowOnMap;

                foreach (TreeNode item in SessionNode.Nodes)
                {
                    MapReviewTreeType childNode = item as MapReviewTreeType;
                    FolderShowCheck(childNode, bSelectAllPu);
                }

                return MapReviewTreeType.MapOperateResult.SUCCESS;
            }
            return MapReviewTreeType.MapOperateResult.FAIL;
        }

        /// <summary>
        /// Show-on-map callback for device nodes. Before the map has loaded it reports UN_INIT.
        /// Showing asks the map panel first; for an online device, when config enables GPS on the
        /// map, the GPS stream is also opened and the result counts as success even if the panel
        /// declined. Hiding removes the point, closes the GPS stream and clears all GPS flags.
        /// </summary>
        MapReviewTreeType.MapOperateResult MOnGpsShownFlagChange(MapReviewTreeType node)
        {
            if(!b_map_init_success)
            {
                return MapReviewTreeType.MapOperateResult.UN_INIT;
            }
            if (node.MapReviewNodeType == MapReviewTreeType.NodeType.NODETYPE_DEVICE)
            {
                if (node.BShowOnMap)
                {
                    bool res = false;
                    res = m_globalParam.mapPanel.OnShouldShowPuOnMap(node.Name, node.GetZFYNodeInfo());
                    if (m_globalParam.config.IsShowGpsInMap && node.BOnline)
                    {
                        CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);
                        mShowPuGps(pu);
                        res = true;
                    }
                    // A failure shows a tip and is also returned, so the node can undo its own
                    // state.
                    if (!res)
                    {
                        string strFaildShow = MultiLanguage.ConvertString("MapReview", "ShowGpsOnMapFalid", "在地图上显示GPS设备失败"); 
                        m_globalParam.cuToInterface.showMessageBox(new EventRecord(strFaildShow), CuToInterface.SHOW_MSG_TYPE.TIPS);
                    }
                    if (!res)
                    {
                        return MapReviewTreeType.MapOperateResult.FAIL;
                    }
                    else
                    {
                        return MapReviewTreeType.MapOperateResult.SUCCESS;
                    }
                }
                else
                {
                    //确定地图不要显示.
                    m_globalParam.mapPanel.OnShouldNotShowPuOnMap(node.Name);
                    //关闭gps.
                    CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);
                    removeGpsPuAndCloseGpsDialog(pu);
                    return MapReviewTreeType.MapOperateResult.SUCCESS;
                }
            }
            return MapReviewTreeType.MapOperateResult.FAIL;
        }

        /// <summary>
        /// Passes a device-info reply to its node. The lookup uses the string overload, so a reply
        /// for a device inside a folder is dropped.
        /// </summary>
        public void OnGetPuZFYInfo(bool bRc, string puId, GARNEMEX_PUCFG_ZFYInfo stZFYInfo)
        {
            MapReviewTreeType node = findPuTreeNode(puId);
            if(node != null)
            {
                node.OnGetZfyInfo(bRc, stZFYInfo);
            }
        }

        /// <summary>
        /// Only the first call builds the tree and starts the indoor-map search. Every call,
        /// including repeats, then notifies each top-level node that the map is ready.
        /// </summary>
        internal void OnMapInitSuccess()
        {
            if (!b_map_init_success)
            {
                b_map_init_success = true;
                showMapGpsPuTree();
                if(m_globalParam != null && m_globalParam.mapPanel != null)
                {
                    m_globalParam.mapPanel.SearchIndoorMap(); 
                }
            }

            if (SessionNode != null && SessionNode.Nodes.Count > 0)
            {
                for (int i = 0; i < SessionNode.Nodes.Count; i++)
                {
                    MapReviewTreeType node = SessionNode.Nodes[i] as MapReviewTreeType;
                    node.OnMapInitSuccess();
                }
            }
            
        }
        /// <summary>
        /// The second if statement is the body of the first, so the indoor-map search after login
        /// runs only once the map has finished initializing.
        /// </summary>
        public void onSessionLoginOk()
        {
            if(b_map_init_success)
            if (m_globalParam != null && m_globalParam.mapPanel != null)
            {
                m_globalParam.mapPanel.SearchIndoorMap();
            }
        }
        /// <summary>
        /// Asks MapReviewTreeType to refresh which GPS dialogs need reopening whenever this view is
        /// selected.
        /// </summary>
        internal void BeSelected()
        {
            MapReviewTreeType.DoFreshGPSDialogReOpenStatus();
        }

        /// <summary>
        /// Sends the device id to the SDK as UTF-8 bytes and returns only whether the request
        /// succeeded; the info itself is not returned here. This is the callback registered in the
        /// constructor, and it requires a default session.
        /// </summary>
        bool GetZfyInfo(string szPuId)
        {
            return BVSDKAdapter.SUCCEEDED(
                BVSDKAdapter.ManagedLayer_CuGetPuZFYInfo(m_globalParam.garnemexSdkHandle, 
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(szPuId)));
        }

        /// <summary>
        /// Looks only among the session node's direct children, comparing Name to the id exactly. A
        /// new node is created but not inserted; addPuNode does that. A new node gets the
        /// show-on-map and device-info callbacks plus the GPS-dialog status hook.
        /// </summary>
        MapReviewTreeType CreatePuTreeNode(CuSession.Pu puInfo)
        {
            MapReviewTreeType puNode = null;

            foreach (TreeNode node in SessionNode.Nodes)
            {
                if (node.Name == puInfo.id)
                {
                    puNode = node as MapReviewTreeType;
                    break;
                }
            }

            if (puNode == null)
            {
                puNode = new MapReviewTreeType(puInfo, MOnGpsShownFlagChange, OnPuGetZFYInfo);
                puNode.OnGpsDailogStatusChange = DeleOnOpenGPSDialogStatusChange;
            }

            return puNode;
        }

        /// <summary>
        /// Maps the GPS dialog state to a short marker string, which onGpsDialogData appends to the
        /// map point's description. An unknown state yields an empty marker. If the node already
        /// holds a GPS record, the record is replayed at once so the marker text updates without
        /// waiting for the next fix.
        /// </summary>
        private void DeleOnOpenGPSDialogStatusChange(MapReviewTreeType.GPSDialogStatusMgr.GPSDialogStatus type, object tag)
        {//可以根据节点下数据 动态实现一些功能
            MapReviewTreeType node = tag as MapReviewTreeType;
            if(node == null)
            {
                return;
            }
            string szStatus = "";
            switch (type)
            {
                case MapReviewTreeType.GPSDialogStatusMgr.GPSDialogStatus.GPS_STATUS_CLOSED:
                    szStatus = "x";
                    break;
                case MapReviewTreeType.GPSDialogStatusMgr.GPSDialogStatus.GPS_STATUS_NEED_REOPEN:
                    szStatus = "√!...";
                    break;
                case MapReviewTreeType.GPSDialogStatusMgr.GPSDialogStatus.GPS_STATUS_OPENING:
                    szStatus = "...";
                    break;
                case MapReviewTreeType.GPSDialogStatusMgr.GPSDialogStatus.GPS_STATUS_OPEN_FAIL:
                    szStatus = "!!!";
                    break;
                case MapReviewTreeType.GPSDialogStatusMgr.GPSDialogStatus.GPS_STATUS_OPEN_SUCCESS:
                    szStatus = "√";
                    break;
                default:
                    break;
            }

            node.gpsDialogStatus = szStatus;
            if(node.BGPSDataHasVaildData())
            {
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);
                onGpsDialogData(pu, node.GpsDataRecord.param, node.GpsDataRecord.data);
            }

            Console.WriteLine("node name {0}, GPS status {1} ", node.Name, type);
            
        }

        /// <summary>
        /// Before the node is created, the device's saved GPS flags are copied back onto the Pu
        /// object, so a rebuilt tree keeps each device's show, track and record state. The node is
        /// inserted at index 0 of its folder, or of the session node when the device has no folder
        /// or the folder node is missing. It returns null when the tree has no root.
        /// </summary>
        MapReviewTreeType addPuNode(CuSession.Pu puInfo)
        {//第一次 是 create 其他每次报 update
            if (SessionNode == null)
            {
                return null;
            }
            //初始化GPS TRACK状态.
            PuGpsTrackData trackData = mGetPuGpsTrackData(puInfo.id);
            puInfo.m_bShowGps = trackData.IsShowGps;
            puInfo.m_bShowTrack = trackData.IsShowTrack;
            puInfo.m_bRecordGps = trackData.IsRecordGps;
            MapReviewTreeType puNode = CreatePuTreeNode(puInfo);

            if (puNode.ContextMenuStrip != contextMenuStripPu)
            {
                puNode.ContextMenuStrip = contextMenuStripPu;
            }
            UpdateTreeViewPuInfo(puNode, puInfo);
            // Folder membership comes from the shared puGroup, so a device moves to its folder's
            // node only when that folder node was built by showMapGpsPuTree.
            PuGroup.PuFolder folder = m_globalParam.puGroup.getPuFolderOnPuId(puInfo.id);

            if(folder == null)
            {
                SessionNode.Nodes.Insert(0, puNode);
            }
            else
            {
                MapReviewTreeType folderNode = getPuFolderNode(SessionNode, folder.id);
                if(folderNode != null)
                {
                    folderNode.Nodes.Insert(0, puNode);
                }
                else//不存在 文件夹树 插在根目录里面
                {
                    SessionNode.Nodes.Insert(0, puNode);
                }
            }
            return puNode;
        }

        /// <summary>
        /// Searches folder nodes recursively, matching the folder id stored in Tag while ignoring
        /// case. The loop variable is typed MapReviewTreeType, so every child visited must be that
        /// type.
        /// </summary>
        MapReviewTreeType getPuFolderNode(TreeNode parentNode, string szFolderID)
        {
            foreach (MapReviewTreeType item in parentNode.Nodes)
            {
                if (item.MapReviewNodeType == MapReviewTreeType.NodeType.PuFolder)
                {
                    string szTag = item.Tag as string;
                    if(szTag.Equals(szFolderID, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return item;
                    }

                    MapReviewTreeType newParent = getPuFolderNode(item, szFolderID);
                    if(newParent != null)
                    {
                        return newParent;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Merges a batch of device updates into the tree. A missing device is added; a failed add
        /// (no root) stops the whole batch, not just that device. Each online device takes the
        /// session node's show-on-map flag, and the dispatch checks are then reapplied to the
        /// refreshed nodes.
        /// </summary>
        public void onNotifyPuChannel(ArrayList puList)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // only support one session()  taken from treeViewGpsPu, not necessary session!!!
            MapReviewTreeType puNode;
            // Captured before the loop; the session node does not change while devices are added.
            MapReviewTreeType sessionNode = GetSessionNode();

            foreach (CuSession.Pu puInfo in puList)
            {
                puNode = findPuTreeNode(puInfo);
                if (puNode == null)
                {
                    puNode = addPuNode(puInfo);
                }
                if (puNode == null)
                {
                    return;
                }
                freshPuOnlineInfo(puNode, puInfo);
                if(sessionNode != null)
                {
                    if(puInfo.onlineStatus)
                    {
                        puNode.ParamsSetShowOnMap(sessionNode.BShowOnMap);
                        puInfo.m_bShowGps = puNode.BShowOnMap;
                    }
                }
            }
            //刷新调度 打开着的窗口状态.
            freshDispitchSelectedPuTreeNodeStatus();
        }

        /// <summary>
        /// When the GPS stream closes without being asked to, the node's status manager is told to
        /// reopen it.
        /// </summary>
        internal void onGpsDialogClosed(CuSession.Pu parent)
        {
            MapReviewTreeType node = findPuTreeNode(parent);
            if(node != null)
            {
                Console.WriteLine("GPS 通道被意外关闭");
                node.DlgStatusMgr.ReOpen();

            }
        }

        /// <summary>
        /// Reports the open result to the node's status manager. If the open failed and the node
        /// holds no valid GPS record, the SDK is asked directly for the device's GPS info, using
        /// the dialog's channel number minus 0x10000; for example, 0x10001 becomes 1.
        /// </summary>
        internal void onOpenGpsDialogHasResult(bool result, CuDialog.Dialog gpsDlg, CuSession.Pu parent, int rcCode = 0)
        {
            MapReviewTreeType node = findPuTreeNode(parent);
            if (node != null && node.DlgStatusMgr != null)
            {
                node.DlgStatusMgr.OnOpenGPSHasResult(result, rcCode);
                if(!result && !node.BGPSDataHasVaildData())
                {//获取历史数据
                    BVSDKAdapter.ManagedLayer_CuGetPuGpsInfo(m_globalParam.garnemexSdkHandle,
                        m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(parent.id),  //NPC_GET_GPS事物 未处理  需要拉取记录
                        gpsDlg.channel.channelNo - 0x10000);
                }
                return;
            }
        }

        /// <summary>
        /// Acts only when the online state actually changes. It refreshes the node and its channels
        /// and moves the node to index 0 of its folder. A parent of type NODETYPE_DEVICE moves it
        /// within the session node instead, and any other parent type leaves the position
        /// unchanged.
        /// </summary>
        void freshPuOnlineInfo(MapReviewTreeType node, CuSession.Pu pu)
        {
            if (node.BOnline != pu.onlineStatus)
            {
                node.UpdatePuInfo(pu);
                UpdateTreeViewPuInfo(node, pu);

                MapReviewTreeType parent = node.Parent as MapReviewTreeType;
                if (parent == null)
                {
                    return;
                }
                if (parent.MapReviewNodeType == MapReviewTreeType.NodeType.PuFolder)
                {
                    parent.Nodes.Remove(node);
                    parent.Nodes.Insert(0, node);
                }
                else if (parent.MapReviewNodeType == MapReviewTreeType.NodeType.NODETYPE_DEVICE)
                {
                    SessionNode.Nodes.Remove(node);
                    SessionNode.Nodes.Insert(0, node);
                }
            }
        }

        /// <summary>
        /// Re-ticks the top-level nodes listed in the dispatch selection after a tree refresh.
        /// isAfterCheck is cleared for the duration, so setting Checked does not run the AfterCheck
        /// logic (marker animation, list edits) again.
        /// </summary>
        private void freshDispitchSelectedPuTreeNodeStatus()
        {
            if (treeViewGpsPu.Nodes.Count > 0 && _szmap_selectd_puid != null)
            {
                isAfterCheck = false;

                bool find_flag = false;
                string puid = "";
                for (int i = 0; i < _szmap_selectd_puid.Count; i++)
                {
                    puid = _szmap_selectd_puid[i];
                    foreach (MapReviewTreeType tvChildNode in treeViewGpsPu.Nodes[0].Nodes)
                    {
                        if (tvChildNode.Name.Equals(puid, StringComparison.CurrentCultureIgnoreCase))
                        {
                            tvChildNode.Checked = true;
                            find_flag = true;
                            break;
                        }
                    }
                    if (!find_flag)
                    {
                        _szmap_selectd_puid.Remove(puid);
                    }
                }

                isAfterCheck = true;
            }
        }

        /// <summary>
        /// Same lookup as SessionNode, but typed, for callers that need MapReviewTreeType members
        /// on the root.
        /// </summary>
        private MapReviewTreeType GetSessionNode()
        {
            MapReviewTreeType sessionNode = null;
            if (treeViewGpsPu.Nodes.Count > 0)
            {
                sessionNode = treeViewGpsPu.Nodes[0] as MapReviewTreeType;
            }
            return sessionNode;
        }
        /// <summary>
        /// Full rebuild of the session subtree: create the root once, re-add folders so that
        /// parents come before children, then add every device that has at least one channel entry.
        /// The tree is hidden while nodes are added so it does not repaint part-way through.
        /// Without a session, the tree is simply cleared.
        /// </summary>
        public void showMapGpsPuTree()
        {
            if (!b_map_init_success)
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                treeViewGpsPu.Nodes.Clear();
                return;
            }
            // 默认创建一个session节点
            if (treeViewGpsPu.Nodes.Count == 0)
            {
                // The root is created only when the tree is empty and is kept across rebuilds, so
                // its show-on-map flag persists while its children are cleared below.
                MapReviewTreeType session = new MapReviewTreeType(m_globalParam.garnemexSession, MOnSessionGpsShownFlagChange);
                treeViewGpsPu.Nodes.Add(session);
            }

            MapReviewTreeType sessionNode = GetSessionNode();

            //以防状态未更新
            treeViewGpsPu.Visible = false;
            SessionNode.Nodes.Clear();
            
            // Folders are added in list order, but a child needs its parent's node to exist first.
            for(int i = 0; i < m_globalParam.puGroup.PuFolderList.Count; i++)
            {
                PuGroup.PuFolder folder = m_globalParam.puGroup.PuFolderList[i] as PuGroup.PuFolder;
                MapReviewTreeType folderNode = new MapReviewTreeType(MOnFolderGpsShownFlagChange);
                folderNode.Text = folder.name;
                folderNode.Tag = folder.id;
                if(folder.parent == null)
                {
                    sessionNode.Nodes.Add(folderNode);
                }
                else
                {
                    MapReviewTreeType parentNode = getLocalFolderNode(sessionNode, folder.parent.id);
                    if(parentNode == null && m_globalParam.puGroup.PuFolderList.Contains(folder.parent))
                    {
                        m_globalParam.puGroup.PuFolderList.Remove(folder);
                        m_globalParam.puGroup.PuFolderList.Add(folder);
                        // A folder whose parent is in the list but has no node yet is moved to the
                        // end of the list, and i steps back so the same index is read again.
                        // Example: [B (parent A), A] becomes [A, B]; A is then added under the
                        // session, and B goes under A on the next pass.
                        i-- ;
                    }
                    else
                    {
                        // A folder whose parent is no longer in the list goes under the session
                        // node, as it does after the list is read again.
                        (parentNode ?? sessionNode).Nodes.Add(folderNode);
                    }
                }
            }
            MapReviewTreeType puNode = null;
            foreach (CuSession.Pu puInfo in m_globalParam.garnemexSession.PuList)
            {
                // Devices with an empty channel list get no node. Each added device takes the
                // session node's show-on-map flag, and its GPS show flag is set to match.
                if (puInfo.channel.deviceInfo.Count > 0)
                {
                    puNode = addPuNode(puInfo);
                    if(sessionNode != null)
                    {
                        puNode.ParamsSetShowOnMap(sessionNode.BShowOnMap);
                        puInfo.m_bShowGps = puNode.BShowOnMap;
                    }
                }
            }
            treeViewGpsPu.Visible = true;
            if (SessionNode != null)
            {
                SessionNode.Expand();
            }

            //刷新调度 打开着的窗口状态.
            freshDispitchSelectedPuTreeNodeStatus();
        }

        /// <summary>
        /// Same search as getPuFolderNode, but with an indexed loop and a hard cast;
        /// showMapGpsPuTree uses it to find a folder's parent while building.
        /// </summary>
        MapReviewTreeType getLocalFolderNode(MapReviewTreeType parentNode, string folderId)
        {
            for (int i = 0; i < parentNode.Nodes.Count; i++)
            {
                MapReviewTreeType node = (MapReviewTreeType)(parentNode.Nodes[i]);
                if (node.MapReviewNodeType == MapReviewTreeType.NodeType.PuFolder)
                {
                    if ((node.Tag as string).Equals(folderId, StringComparison.CurrentCultureIgnoreCase))
                    {//找到 返回
                        return node;
                    }
                    MapReviewTreeType retNode = getLocalFolderNode(node, folderId);
                    if (retNode != null)
                    {
                        return retNode;
                    }
                }
            }
            return null;
        }



        #endregion

        #region  event callback

        private void treeViewGpsPu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_globalParam.mapReviewer == null)
            {
                return;
            }
            int level = treeViewGpsPu.SelectedNode.Level;
        }
        #endregion

        #region Map Right Click Context Menu Event
        //显示地图RClick菜单到主窗口
        private void mMenuItemMapClick(object sender, System.EventArgs e)
        {
            // Every map-menu item lands here, and sender decides the action. Each branch works on
            // the object that the preceding right- or left-click handler saved: mLastMapRClickPos,
            // the point and line handle fields, and mLastSelectMapObjectType.
            if (m_globalParam.mapReviewer == null)
            {
                string strMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "MAP_NOT_INIT", "地图未初始化");
                CuToInterface.showWinMsgBox(strMai, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            if (sender == mMenuItemAddMapPoint)
            {
                //添加点
                mMarkAddPoint(mLastMapRClickPos);
            }
            else if (sender == mMenuItemEditMapPoint)
            {
                // Edit and delete act only when the last right-clicked object was a marker point;
                // otherwise the click does nothing.
                if (mLastSelectMapObjectType == MapObjectType.TYPE_MARK_POINT)
                {
                    CustomMapMarkPoint mark = m_globalParam.localData.mapCustomMarkPoint.GetMark(mLastMapRClickPointHandle);
                    mMarkEditPoint(mark, mLastMapRClickPointHandle);
                }
            }
            else if (sender == mMenuItemDelMapPoint)
            {
                if (mLastSelectMapObjectType == MapObjectType.TYPE_MARK_POINT)
                {
                    CustomMapMarkPoint mark = m_globalParam.localData.mapCustomMarkPoint.GetMark(mLastMapRClickPointHandle);
                    mMarkDelPoint(mark);
                }
            }
            else if (sender == mMenuItemEnableDragMapPoint)
            {
                // The item has CheckOnClick set, so Checked has already flipped when Click fires
                // and holds the new drag state, which is stored on the marker and sent to the map.
                if (mLastSelectMapObjectType == MapObjectType.TYPE_MARK_POINT)
                {
                    CustomMapMarkPoint mark = m_globalParam.localData.mapCustomMarkPoint.GetMark(mLastMapRClickPointHandle);
                    mark.IsDragAble = mMenuItemEnableDragMapPoint.Checked;
                    m_globalParam.mapReviewer.UpdateCustomMapPoint(m_globalParam.bvMapHandle,
                        mLastMapRClickPointHandle, mark.IsDragAble);
                }
            }
            else if (sender == mMenuItemLineStartPoint)
            {
                // Stores the first endpoint and flips the toggle, so the next background
                // right-click offers "set line end" instead.
                mMapLineStartPos = mLastMapRClickPos;
                mLineIsStartPoint = false;
            }
            else if (sender == mMenuItemLineEndPoint)
            {
                // Builds a unique id: "CM_", then fifteen timestamp digits down to milliseconds,
                // then a random number from 0 to 999.
                String id = "CM_" + String.Format("{0}", DateTime.Now.ToString("yyMMddhhmmssfff")) +
                        String.Format("{0}", new Random().Next(1000));
                // New lines start with fixed style values (weight 2, style 1, color 1, full
                // opacity); the settings dialog opened below can change them.
                BVMAP_LineOptions option = new BVMAP_LineOptions();
                option.iWeight = 2;
                option.iStyle = 1;
                option.iColor = 1;
                option.fOpacity = 1f;
                List<BVMAP_Point> pointList = new List<BVMAP_Point>();
                pointList.Add(mMapLineStartPos);
                pointList.Add(mLastMapRClickPos);
                IntPtr lineHandle = IntPtr.Zero;
                // CreateLine writes the new native handle into lineHandle through ref.
                m_globalParam.mapReviewer.CreateLine(IntPtr.Zero, ref lineHandle, id, String.Empty, String.Empty, option, pointList);
                mLineIsStartPoint = true;
                mLastSelectMapObjectType = MapObjectType.TYPE_POLYLINE;
                mLastMapRClickLineHandle = lineHandle;
                mMenuItemLineEnableEdit.Checked = true;
                // The handler calls itself twice. The type and handle are set first, so the
                // edit-enable branch makes the new line editable and the settings branch opens its
                // properties dialog at once.
                mMenuItemMapClick(mMenuItemLineEnableEdit, e);
                mMenuItemMapClick(mMenuItemLineSetting, e);
            }
            else if (sender == mMenuItemLineDelete)
            {
                // Plain lines are found through mLastMapRClickLineHandle; marker-point lines
                // through mLoadFromMarkPonintLineHandle.
                if (mLastSelectMapObjectType == MapObjectType.TYPE_POLYLINE)
                {
                    CustomMapMarkLine mark = m_globalParam.localData.mapCustomMarkLine.GetMark(mLastMapRClickLineHandle);
                    mMarkDelLine(mark);
                }
                else if (mLastSelectMapObjectType == MapObjectType.TYPE_MARK_POINTLINE)
                {
                    CustomMapMarkPointLine mark = m_globalParam.localData.mapCustomMarkPointLine.GetMark(mLoadFromMarkPonintLineHandle);
                    mMarkDelPointLine(mark);
                }
            }
            else if (sender == mMenuItemLinePointDelete)
            {

            }
            else if (sender == mMenuItemLineSetting)
            {
                if (mLastSelectMapObjectType == MapObjectType.TYPE_POLYLINE)
                {
                    CustomMapMarkLine mark = m_globalParam.localData.mapCustomMarkLine.GetMark(mLastMapRClickLineHandle);
                    mMarkLineSetting(mark, mLastMapRClickLineHandle);
                }
                else if (mLastSelectMapObjectType == MapObjectType.TYPE_MARK_POINTLINE)
                {
                    CustomMapMarkPointLine mark = m_globalParam.localData.mapCustomMarkPointLine.GetMark(mLoadFromMarkPonintLineHandle);
                    mMarkPointLineSetting(mark, mLoadFromMarkPonintLineHandle);
                }
            }
            else if (sender == mMenuItemLineEnableEdit)
            {
                // When editing is switched off, the line's vertices are read back from the map so
                // that vertices dragged during editing replace the stored PointList.
                if (mLastSelectMapObjectType == MapObjectType.TYPE_POLYLINE)
                {
                    CustomMapMarkLine line = m_globalParam.localData.mapCustomMarkLine.GetMark(mLastMapRClickLineHandle);
                    if (line != null)
                    {
                        line.IsEditAble = mMenuItemLineEnableEdit.Checked;
                        m_globalParam.mapReviewer.UpdateCustomMapLine(m_globalParam.bvMapHandle,
                            mLastMapRClickLineHandle, mMenuItemLineEnableEdit.Checked);

                        if (!line.IsEditAble)
                        {
                            BVMAP_LineParam param = new BVMAP_LineParam();
                            int ret = ManagedLayer_BVMapGetLineParam(m_globalParam.bvMapHandle, mLastMapRClickLineHandle, ref param);
                            if (Success(ret))
                            {
                                IntPtr ptr = param.pPoint;
                                line.PointList.Clear();
                                // Walks the native vertex array, advancing by the size of
                                // BVMAP_Point each time; with iPoint = 3 it reads offsets 0, s and
                                // 2s, where s is that size.
                                for (int i = 0; i < param.iPoint; i++)
                                {
                                    BVMAP_Point point = (BVMAP_Point)Marshal.PtrToStructure(ptr, typeof(BVMAP_Point));
                                    line.PointList.Add(point);
                                    ptr += Marshal.SizeOf(typeof(BVMAP_Point));
                                }
                            }
                        }
                    }
                }
            }
            else if (sender == mMenuItemLineImportFromGPSFile)
            {
                // The form creates a preview line itself. OK or Yes keeps it (AddLine and
                // UpdateLine); any other result removes the preview with DeleteLine.
                FormMapCustomLineFromFile fCustomLine = new FormMapCustomLineFromFile();
                fCustomLine.mGlobalParam = m_globalParam;
                DialogResult dlgResult = fCustomLine.ShowDialog();
                if (dlgResult == System.Windows.Forms.DialogResult.OK || dlgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    fCustomLine.AddLine();
                    fCustomLine.UpdateLine();
                }
                else
                {
                    fCustomLine.DeleteLine();
                }
            }
            else if (sender == mMenuItemLineCreateFromMarkPoint)
            {
                // The field is toggled here, while Checked has already toggled itself through
                // CheckOnClick. The handle is reset, so the next marker click in this mode starts
                // a new line rather than extending the previous one.
                mLoadFromMarkPointIsChecked = !mLoadFromMarkPointIsChecked;
                if (mMenuItemLineCreateFromMarkPoint.Checked)
                {
                    mLastSelectMapObjectType = MapObjectType.TYPE_MARK_POINTLINE;
                }
                mLoadFromMarkPonintLineHandle = IntPtr.Zero;
            }
            else if (sender == mMenuItemLineCreateFromMarkPoint_AddPoint)
            {
                if (mLastSelectMapObjectType == MapObjectType.TYPE_MARK_POINTLINE)
                {
                    CustomMapMarkPointLine mark = m_globalParam.localData.mapCustomMarkPointLine.GetMark(mLoadFromMarkPonintLineHandle);
                    mMarkPointLineUpdate(mark, mLoadFromMarkPonintLineHandle);
                }
            }
            else if (sender == mMenuItemMarkPointLineDelLastPoint)
            {
                // Removes the last marker only while more than one remains. A line left with one
                // point or fewer is deleted from the map and the store, and connect mode ends.
                // Example: two points → one removed → one left → line deleted. A one-point line is
                // deleted without a removal.
                if (mLastSelectMapObjectType == MapObjectType.TYPE_MARK_POINTLINE)
                {
                    CustomMapMarkPointLine mark = m_globalParam.localData.mapCustomMarkPointLine.GetMark(mLoadFromMarkPonintLineHandle);
                    if (mark != null)
                    {
                        if (mark.PointList.Count > 1)
                        {
                            CustomMapMarkPoint markDel = mark.PointList[mark.PointList.Count - 1];
                            mark.Remove(markDel);
                            m_globalParam.mapReviewer.UpdateCustomMapLine(IntPtr.Zero, mLoadFromMarkPonintLineHandle, mark);
                        }
                        if (mark.PointList.Count <= 1)
                        {
                            m_globalParam.mapReviewer.DeleteMapLine(IntPtr.Zero, mLoadFromMarkPonintLineHandle);
                            m_globalParam.localData.mapCustomMarkPointLine.DelMark(mark);
                            mLoadFromMarkPointIsChecked = false;
                            mLoadFromMarkPonintLineHandle = IntPtr.Zero;
                        }
                    }
                }
            }
            else if (sender == mMenuItemLineImportFromOtherXml)
            {
                // A .kml file is parsed directly. A .bml file is unpacked by InputMapMarkData into
                // separate files: .xml files are imported as marker data, and the others are moved
                // into the map-data folder. A moved file is skipped when a file of that name
                // already exists there. Other extensions are ignored.
                OpenFileDialog _openDialog = new OpenFileDialog();
                _openDialog.Multiselect = false;
                _openDialog.Filter = "地图标记文件|*.bml|谷歌地球标记文件|*.kml|所有文件|*.*";
                DialogResult rs = _openDialog.ShowDialog();
                if (rs == DialogResult.OK || rs == DialogResult.Yes)
                {
                    String szFileName = _openDialog.FileName;
                    if (szFileName.EndsWith(".kml", StringComparison.CurrentCultureIgnoreCase))
                    {
                        mInputKml(szFileName);
                    }
                    else if (szFileName.EndsWith(".bml", StringComparison.CurrentCultureIgnoreCase))
                    {
                        List<string> inputFiles = new List<string>();
                        List<string> tmpFiles = this.m_globalParam.localData.InputMapMarkData(szFileName);
                        if (tmpFiles == null)
                        {
                            return;
                        }
                        foreach (var szFile in tmpFiles)
                        {
                            if(szFile.EndsWith(".xml",StringComparison.CurrentCultureIgnoreCase))
                            {
                                inputFiles.Add(szFile);
                                continue;
                            }
                            FileInfo fileinfo = new FileInfo(szFile);
                            // Target path is the map-data folder plus the file's bare name, joined
                            // with a backslash.
                            string szLocalPath = string.Format("{0}\\{1}", m_globalParam.localData.MonitorMapDataLocation, fileinfo.Name);
                            if(!File.Exists(szLocalPath))
                            {
                                File.Move(szFile, szLocalPath);
                            }
                        }
                        foreach (var szFile in inputFiles)
                        {
                            mImport(szFile);
                        }
                    }
                }
            }
            else if (sender == mMenuItemLineExportFromOtherXml)
            {
                // Export writes all stored marker data to one .bml file, and the result shows a
                // fixed success or failure text.
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = "地图标记文件|*.bml|所有文件|*.*";
                DialogResult rt = saveDialog.ShowDialog();
                if (rt == DialogResult.OK || rt == DialogResult.Yes)
                {
                    bool bRet = m_globalParam.localData.ExportMapMarkData(saveDialog.FileName);
                    EventRecord record = new EventRecord(bRet ? "导出成功" : "导出失败");
                    m_globalParam.cuToInterface.showMessageBox(record, CuToInterface.SHOW_MSG_TYPE.TIPS);
                }
            }
            else if (sender == mMenuItemMarkManager)
            {
                // The manager form is a single shared instance. The callback replaces any earlier
                // one and returns true when the requested operation was carried out.
                FormMapMarkManager info = FormMapMarkManager.Instance();
                info.OnSelectMark = (point, markPotLine, line, type) =>
                {
                    if (type == FormMapMarkManager.OnOptType.Pos)
                    {
                        // (360, 360) means "no position"; centering happens only when a real
                        // position replaced it.
                        BVMAP_Point pos = new BVMAP_Point() { dLng = 360, dLat = 360 };
                        if (point != null)
                        {
                            pos = point.Pos;
                        }

                        else if (markPotLine != null)
                        {
                            if (markPotLine.PointList.Count > 0)
                            {
                                // Uses the middle marker, index Count / 2; five markers give index
                                // 2, and four also give index 2.
                                CustomMapMarkPoint t_point = markPotLine.PointList[markPotLine.PointList.Count / 2];
                                pos = t_point.Pos;
                            }
                        }
                        else if (line != null)
                        {
                            if (line.PointList.Count > 0)
                            {
                                pos = line.PointList[line.PointList.Count / 2];
                            }
                        }
                        if (pos.dLat != 360 && pos.dLng != 360)
                        {
                            m_globalParam.mapReviewer.CenterMapPoint(pos);
                            return true;
                        }
                        else
                            return false;
                    }
                    else if (type == FormMapMarkManager.OnOptType.AddMarkPoint)
                    {
                        // Passes the no-position value, so the add dialog starts at 360/360 unless
                        // the user enters coordinates.
                        BVMAP_Point pos = new BVMAP_Point() { dLng = 360, dLat = 360 };
                        return mMarkAddPoint(pos);
                    }
                    else if (type == FormMapMarkManager.OnOptType.EditMarkPointLinePots)
                    {
                        // Each edit is applied to every live-map reference of the mark; replay-map
                        // references are ignored here.
                        foreach (var refdata in markPotLine.RefList)
                        {
                            if (refdata.Parent == MapObjectParent.TYPE_LIVE_MAP)
                            {
                                mMarkPointLineUpdate(markPotLine, refdata.hand);
                            }
                        }
                        return true;
                    }
                    else if (type == FormMapMarkManager.OnOptType.Edit)
                    {
                        if (point != null)
                        {
                            foreach (var refdata in point.RefList)
                            {
                                if (refdata.Parent == MapObjectParent.TYPE_LIVE_MAP)
                                {
                                    mMarkEditPoint(point, refdata.hand);
                                }
                            }
                            return true;
                        }
                        else if (markPotLine != null)
                        {
                            foreach (var refdata in markPotLine.RefList)
                            {
                                if (refdata.Parent == MapObjectParent.TYPE_LIVE_MAP)
                                {
                                    mMarkPointLineSetting(markPotLine, refdata.hand);
                                }
                            }
                            return true;
                        }
                        else if (line != null)
                        {
                            foreach (var refdata in line.RefList)
                            {
                                if (refdata.Parent == MapObjectParent.TYPE_LIVE_MAP)
                                {
                                    mMarkLineSetting(line, refdata.hand);
                                }
                            }
                            return true;
                        }
                    }
                    else if (type == FormMapMarkManager.OnOptType.Del)
                    {
                        if (point != null)
                        {
                            return mMarkDelPoint(point);
                        }
                        else if (markPotLine != null)
                        {
                            return mMarkDelPointLine(markPotLine);
                        }
                        else if (line != null)
                        {
                            return mMarkDelLine(line);
                        }

                    }
                    return false;
                };
                // Shown non-modal and on top, so the map stays usable while marks are managed.
                info.TopMost = true;
                info.Show();
            }
        }

        /// <summary>
        /// ret starts at -1 and changes only when the dialog is confirmed. When the form returns
        /// non-zero latitude and longitude they are used; if either is zero, the passed point is
        /// used instead. Example: Lat 30, Lng 0 → the passed point is added.
        /// </summary>
        private bool mMarkAddPoint(BVMAP_Point point)
        {
            int ret = -1;
            FormMapCustomPoint fCustom = new FormMapCustomPoint();
            fCustom.Text = MultiLanguage.ConvertString(fCustom.GetType().Name, "CustomMarkAddFormText", "添加标记");
            fCustom.Lat = point.dLat;
            fCustom.Lng = point.dLng;
            fCustom.TopMost = true;
            DialogResult dlgResult = fCustom.ShowDialog();
            if (dlgResult == DialogResult.Yes || dlgResult == System.Windows.Forms.DialogResult.OK)
            {
                if (fCustom.Lat != 0 && fCustom.Lng != 0)
                {
                    BVMAP_Point t_point;
                    t_point = new BVMAP_Point();
                    t_point.dLat = fCustom.Lat;
                    t_point.dLng = fCustom.Lng;
                    ret = m_globalParam.mapReviewer.AddCustomMapPoint(IntPtr.Zero, fCustom.MarkID, fCustom.MarkName,
                        t_point, fCustom.MarkIco, "");
                }
                else
                {
                    ret = m_globalParam.mapReviewer.AddCustomMapPoint(IntPtr.Zero, fCustom.MarkID, fCustom.MarkName,
                        point, fCustom.MarkIco, "");
                }
            }
            return (BVSDKAdapter.SUCCEEDED(ret));
        }

        /// <summary>
        /// Name and icon are sent to the map only when they changed (null otherwise). The position
        /// is the last right-click point unless the form holds non-zero values for both
        /// coordinates. The stored mark is updated only when the map accepted the change.
        /// </summary>
        private CustomMapMarkPoint mMarkEditPoint(CustomMapMarkPoint mark, IntPtr markHand)
        {
            if (mark != null)
            {
                FormMapCustomPoint fCustom = new FormMapCustomPoint();
                fCustom.Text = MultiLanguage.ConvertString(fCustom.GetType().Name, "CustomMarkEditFormText", "编辑标记");
                fCustom.Lat = mark.Pos.dLat;
                fCustom.Lng = mark.Pos.dLng;
                fCustom.MarkID = mark.Id;
                fCustom.MarkName = mark.Name;
                fCustom.MarkIco = mark.Icon;
                fCustom.TopMost = true;
                DialogResult dlgResult = fCustom.ShowDialog();
                if (dlgResult == DialogResult.Yes || dlgResult == System.Windows.Forms.DialogResult.OK)
                {
                    string szName = null;
                    if (!mark.Name.Equals(fCustom.MarkName))
                    {
                        szName = fCustom.MarkName;
                    }
                    // Called from the mark manager, this is still the last map right-click
                    // position, not the mark's own position.
                    BVMAP_Point pos = mLastMapRClickPos;
                    if (fCustom.Lat != 0 && fCustom.Lng != 0)
                    {
                        pos.dLat = fCustom.Lat;
                        pos.dLng = fCustom.Lng;
                    }
                    string szIco = null;
                    if (!mark.Icon.Equals(fCustom.MarkIco))
                    {
                        szIco = fCustom.MarkIco;
                    }

                    int ret = m_globalParam.mapReviewer.UpdateCustomMapPoint(m_globalParam.bvMapHandle, markHand,
                        pos, szName, szIco);
                    if (BVMapAdapter.Success(ret))
                    {
                        mark.Icon = fCustom.MarkIco;
                        mark.Name = fCustom.MarkName;
                        mark.Pos.dLat = fCustom.Lat;
                        mark.Pos.dLng = fCustom.Lng;
                    }
                }
            }
            return mark;
        }

        /// <summary>
        /// First removes the marker from every map that shows it, live or replay, then updates each
        /// marker-point line that contains it. A line left with one point or fewer is deleted
        /// everywhere and connect mode ends; the others are redrawn. The marker is then removed
        /// from the store.
        /// </summary>
        private bool mMarkDelPoint(CustomMapMarkPoint mark)
        {
            if (mark != null)
            {
                foreach (var item in mark.RefList)
                {
                    if (item.Parent == MapObjectParent.TYPE_LIVE_MAP)
                    {
                        m_globalParam.mapReviewer.DeleteMapPoint(m_globalParam.bvMapHandle, item.hand);
                    }
                    else if (item.Parent == MapObjectParent.TYPE_REPLAY_MAP)
                    {
                        m_globalParam.recordPlay.DeleteMapPoint(item.hand);
                    }
                }
                // Iterates over a copy of AtLineList, so the loop is unaffected if removing the
                // marker from a line changes that list.
                List<string> atLineIds = new List<string>(mark.AtLineList);
                for (int i = 0; i < atLineIds.Count; i++)
                {
                    string atLineId = atLineIds[i];
                    CustomMapMarkPointLine atLine = m_globalParam.localData.mapCustomMarkPointLine.GetMark(atLineId);
                    atLine.Remove(mark);
                    if (atLine.PointList.Count <= 1)
                    {
                        foreach (var item in atLine.RefList)
                        {
                            IntPtr hMap = IntPtr.Zero;
                            if (item.Parent == MapObjectParent.TYPE_LIVE_MAP)
                            {
                                hMap = m_globalParam.bvMapHandle;
                            }
                            else if (item.Parent == MapObjectParent.TYPE_REPLAY_MAP)
                            {
                                hMap = m_globalParam.recordPlay.m_mapHandle;
                            }
                            m_globalParam.mapReviewer.DeleteMapLine(hMap, item.hand);
                        }
                        m_globalParam.localData.mapCustomMarkPointLine.DelMark(atLine);
                        mLoadFromMarkPointIsChecked = false;
                    }
                    else
                    {
                        foreach (var item in atLine.RefList)
                        {
                            IntPtr hMap = IntPtr.Zero;
                            if (item.Parent == MapObjectParent.TYPE_LIVE_MAP)
                            {
                                hMap = m_globalParam.bvMapHandle;
                            }
                            else if (item.Parent == MapObjectParent.TYPE_REPLAY_MAP)
                            {
                                hMap = m_globalParam.recordPlay.m_mapHandle;
                            }
                            m_globalParam.mapReviewer.UpdateCustomMapLine(hMap, item.hand, atLine);
                        }
                    }
                }
                m_globalParam.localData.mapCustomMarkPoint.DelMark(mark);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Removes a plain line from every live or replay map that shows it, then from the store.
        /// It returns false only for null.
        /// </summary>
        private bool mMarkDelLine(CustomMapMarkLine mark)
        {
            if (mark != null)
            {
                foreach (var item in mark.RefList)
                {
                    if (item.Parent == MapObjectParent.TYPE_LIVE_MAP)
                    {
                        m_globalParam.mapReviewer.DeleteMapLine(m_globalParam.bvMapHandle, item.hand);
                    }
                    else if (item.Parent == MapObjectParent.TYPE_REPLAY_MAP)
                    {
                        m_globalParam.recordPlay.DeleteMapLine(item.hand);
                    }
                }
                m_globalParam.localData.mapCustomMarkLine.DelMark(mark);
                return true;
            }
            return false;
        }

        /// <summary>
        /// As mMarkDelLine for marker-point lines; it also leaves connect mode and clears the build
        /// handle, so no later click extends a deleted line.
        /// </summary>
        private bool mMarkDelPointLine(CustomMapMarkPointLine markPointLine)
        {
            if (markPointLine != null)
            {
                foreach (var item in markPointLine.RefList)
                {
                    if (item.Parent == MapObjectParent.TYPE_LIVE_MAP)
                    {
                        m_globalParam.mapReviewer.DeleteMapLine(m_globalParam.bvMapHandle, item.hand);
                    }
                    else if (item.Parent == MapObjectParent.TYPE_REPLAY_MAP)
                    {
                        m_globalParam.recordPlay.DeleteMapLine(item.hand);
                    }
                }
                m_globalParam.localData.mapCustomMarkPointLine.DelMark(markPointLine);
                mLoadFromMarkPointIsChecked = false;
                mLoadFromMarkPonintLineHandle = IntPtr.Zero;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The dialog edits the live line directly through its handle so changes can be previewed.
        /// On OK or Yes the final values, including the new point list, are copied into the stored
        /// mark once UpdateLine succeeds. On any other result the map line is redrawn from the
        /// stored options and points, undoing the preview.
        /// </summary>
        private void mMarkLineSetting(CustomMapMarkLine mark, IntPtr markHandle)
        {
            if (mark != null)
            {
                FormMapCustomLine fCustomLine = new FormMapCustomLine();
                fCustomLine.MarkName = mark.Name;
                fCustomLine.MarkDesc = mark.Desc;
                fCustomLine.MarkWidth = mark.Option.iWeight;
                fCustomLine.MarkStyle = mark.Option.iStyle;
                fCustomLine.MarkColor = mark.Option.iColor;
                fCustomLine.MarkLine = mark;
                fCustomLine.mGlobalParam = m_globalParam;
                fCustomLine.mLineHandle = markHandle;
                fCustomLine.TopMost = true;

                DialogResult dlgResult = fCustomLine.ShowDialog();

                if (dlgResult == DialogResult.Yes || dlgResult == System.Windows.Forms.DialogResult.OK)
                {
                    int ret = fCustomLine.UpdateLine();
                    if (BVSDKAdapter.SUCCEEDED(ret))
                    {
                        mark.Name = fCustomLine.MarkName;
                        mark.Desc = fCustomLine.MarkDesc;
                        mark.Option.iWeight = fCustomLine.MarkWidth;
                        mark.Option.iStyle = fCustomLine.MarkStyle;
                        mark.Option.iColor = fCustomLine.MarkColor;
                        mark.Option.fOpacity = fCustomLine.MarkOpacity;
                        mark.PointList = fCustomLine.NewMarkPointList;
                    }
                }
                else
                {
                    BVMAP_LineOptions option = new BVMAP_LineOptions();
                    option.iWeight = mark.Option.iWeight;
                    option.iStyle = mark.Option.iStyle;
                    option.iColor = mark.Option.iColor;
                    option.fOpacity = mark.Option.fOpacity;
                    m_globalParam.mapReviewer.UpdateCustomMapLine(m_globalParam.bvMapHandle, markHandle, mark.Name, mark.Desc, option);
                    m_globalParam.mapReviewer.UpdateCustomMapLine(m_globalParam.bvMapHandle, markHandle, mark.PointList);
                }
            }
        }

        /// <summary>
        /// Same flow as mMarkLineSetting, but the point list is not touched, because a marker-point
        /// line's shape comes from its markers.
        /// </summary>
        private void mMarkPointLineSetting(CustomMapMarkPointLine mark, IntPtr markHandle)
        {
            if (mark != null)
            {
                FormMapCustomLine fCustomLine = new FormMapCustomLine();
                fCustomLine.MarkName = mark.Name;
                fCustomLine.MarkDesc = mark.Desc;
                fCustomLine.MarkWidth = mark.Option.iWeight;
                fCustomLine.MarkStyle = mark.Option.iStyle;
                fCustomLine.MarkColor = mark.Option.iColor;
                fCustomLine.mGlobalParam = m_globalParam;
                fCustomLine.mLineHandle = markHandle;
                fCustomLine.TopMost = true;

                DialogResult dlgResult = fCustomLine.ShowDialog();

                if (dlgResult == DialogResult.Yes || dlgResult == System.Windows.Forms.DialogResult.OK)
                {
                    int ret = fCustomLine.UpdateLine();
                    if (BVSDKAdapter.SUCCEEDED(ret))
                    {
                        mark.Name = fCustomLine.MarkName;
                        mark.Desc = fCustomLine.MarkDesc;
                        mark.Option.iWeight = fCustomLine.MarkWidth;
                        mark.Option.iStyle = fCustomLine.MarkStyle;
                        mark.Option.iColor = fCustomLine.MarkColor;
                        mark.Option.fOpacity = fCustomLine.MarkOpacity;
                    }
                }
                else
                {
                    BVMAP_LineOptions option = new BVMAP_LineOptions();
                    option.iWeight = mark.Option.iWeight;
                    option.iStyle = mark.Option.iStyle;
                    option.iColor = mark.Option.iColor;
                    option.fOpacity = mark.Option.fOpacity;
                    m_globalParam.mapReviewer.UpdateCustomMapLine(m_globalParam.bvMapHandle, markHandle, mark.Name, mark.Desc, option);
                }
            }
        }
        /// <summary>
        /// Needs at least two markers. Old markers are removed one by one from the end through
        /// Remove and the new ones appended through Add, so the mark's own Add and Remove calls run
        /// for each marker. A cancelled dialog, or one that returns fewer than two, leaves the mark
        /// as it was, and only a cancelled dialog redraws it.
        /// </summary>
        private void mMarkPointLineUpdate(CustomMapMarkPointLine mark, IntPtr markHandle)
        {
            if (mark != null)
            {
                FormMapCustomLineFromMarkPoint fCustomLine = new FormMapCustomLineFromMarkPoint();
                fCustomLine.GlobalParam = m_globalParam;
                fCustomLine.Line = mark;
                fCustomLine.mLineHandle = markHandle;
                fCustomLine.TopMost = true;

                DialogResult dlgResult = fCustomLine.ShowDialog();

                if (dlgResult == DialogResult.Yes || dlgResult == System.Windows.Forms.DialogResult.OK)
                {
                    List<CustomMapMarkPoint> points = fCustomLine.NewMarkPointList;
                    if (points.Count >= 2)
                    {
                        while (mark.PointList.Count > 0)
                        {
                            mark.Remove(mark.PointList[mark.PointList.Count - 1]);
                        }
                        foreach (var item in points)
                        {
                            mark.Add(item);
                        }
                        m_globalParam.mapReviewer.UpdateCustomMapLine(m_globalParam.bvMapHandle, markHandle, mark);
                    }
                }
                else
                {
                    m_globalParam.mapReviewer.UpdateCustomMapLine(m_globalParam.bvMapHandle, markHandle, mark);
                }
            }
        }
        private void mInputKml(string filename)
        {
            // Local helper that returns the first direct child with the given element name, or
            // null.
            MyFunc<string, XmlNodeList, XmlNode> tmp = (nodeName, xmlNodeList) =>
            {
                foreach (var item in xmlNodeList)
                {
                    XmlNode node = item as XmlNode;
                    if (node.Name == nodeName)
                        return node;
                }
                return null;
            };

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With XmlResolver set to null, Load does not fetch any external DTD or entity the
                // file refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filename);
                XmlNodeList placemarks = xmlDoc.GetElementsByTagName("Placemark");
                foreach (XmlNode item in placemarks)
                {
                    CustomMapMarkLine line = new CustomMapMarkLine();
                    line.Id = "CM_" + System.Guid.NewGuid().ToString();
                    line.Option = new BVMAP_LineOptions();
                    line.Option.fOpacity = 1;
                    line.Option.iColor = 1;
                    line.Option.iStyle = 1;
                    line.Option.iWeight = 1;

                    XmlNode coordinates = null;
                    // A Placemark becomes a line only if it has LineString/coordinates. Style,
                    // width and name are optional and fall back to the defaults set above.
                    XmlNode linestring = tmp("LineString", item.ChildNodes);
                    if (linestring != null)
                    {
                        coordinates = tmp("coordinates", linestring.ChildNodes);
                        if (coordinates != null)
                        {
                            XmlNode style = tmp("Style", item.ChildNodes);
                            if (style != null)
                            {
                                XmlNode linestyle = tmp("LineStyle", style.ChildNodes);
                                if (linestyle != null)
                                {
                                    XmlNode color_xml = tmp("color", linestyle.ChildNodes);
                                    if (color_xml != null)
                                    {
                                        // KML stores aabbggrr. For "ff0000ff", FromHtml reads
                                        // A=ff, R=00, G=00, B=ff; FromArgb(B, G, R) gives pure
                                        // red; ToWin32 yields 0x0000FF, and the OR with 0xFF000000
                                        // gives 0xFF0000FF. The KML alpha is dropped.
                                        Color color = ColorTranslator.FromHtml("#" + color_xml.InnerText);
                                        //A-B-G-R to A R-G-B
                                        color = Color.FromArgb(color.B, color.G, color.R);
                                        UInt32 a = 0xFF000000;
                                        line.Option.iColor = (int)(ColorTranslator.ToWin32(color) | a);
                                    }
                                    XmlNode width = tmp("width", linestyle.ChildNodes);
                                    if (width != null)
                                    {
                                        int value = 1;
                                        if (int.TryParse(width.InnerText, out value))
                                            line.Option.iWeight = value;
                                    }
                                }
                            }

                            string temp = coordinates.InnerText;

                            // Tuples are separated by spaces only, and each tuple is
                            // lng,lat[,alt]. "120.1,30.2,0 120.3,30.4,0" gives two points (lat
                            // 30.2, lng 120.1) and (lat 30.4, lng 120.3); unparsable tuples are
                            // skipped.
                            string[] pathPoints = temp.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string pointXml in pathPoints)
                            {
                                string[] LngLat = pointXml.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                double lat = 0, lng = 0;
                                if (LngLat != null && LngLat.Length >= 2)
                                {
                                    if (double.TryParse(LngLat[0], out lng) && double.TryParse(LngLat[1], out lat))
                                        line.PointList.Add(new BVMAP_Point() { dLat = lat, dLng = lng });
                                }

                            }

                            XmlNode name = tmp("name", item.ChildNodes);
                            if (name != null)
                            {
                                line.Name = name.InnerText;
                            }

                            // Lines go into the store one by one, and the map is redrawn once
                            // after the loop.
                            m_globalParam.localData.mapCustomMarkLine.AddMark(line);

                        }
                    }
                }

                m_globalParam.mapReviewer.UpdateCustomMark(IntPtr.Zero);
            }
            catch (Exception e)
            {
                // Any load or parse error is reported with its message. Lines stored before the
                // error remain in the store.
                EventRecord record = new EventRecord(string.Empty);
                record.message = string.Format("导入自定义轨迹文件失败 {0}", e.Message);
                m_globalParam.cuToInterface.showMessageBox(record, CuToInterface.SHOW_MSG_TYPE.TIPS);
            }
        }

        /// <summary>
        /// Tries the point, line and marker-point-line stores in order, and the first one that
        /// returns a count of zero or more claims the file. The map is redrawn only for a count
        /// above zero, so a file of the right kind but with no entries reports success without a
        /// redraw.
        /// </summary>
        private void mImport(string fileName)
        {
            EventRecord record = new EventRecord(string.Empty);
            int res = -1;
            if ((res = m_globalParam.localData.mapCustomMarkPoint.LoadMapCustomMark(fileName)) >= 0)
            {
                record.message = string.Format("成功添加标记点 {0}", res);
            }
            else if ((res = m_globalParam.localData.mapCustomMarkLine.LoadMapCustomMark(fileName)) >= 0)
            {
                record.message = string.Format("成功添加自定义线 {0}", res);
            }
            else if ((res = m_globalParam.localData.mapCustomMarkPointLine.LoadMapCustomMark(fileName)) >= 0)
            {
                record.message = string.Format("成功添加标记连线 {0}", res);
            }
            else
            {
                record.message = string.Format("添加失败");
            }
            if (res > 0)
            {
                m_globalParam.mapReviewer.UpdateCustomMark(IntPtr.Zero);
            }
            m_globalParam.cuToInterface.showMessageBox(record, CuToInterface.SHOW_MSG_TYPE.TIPS);
        }


        /// <summary>
        /// Builds the background menu: add marker, connect mode, then either start or end
        /// (whichever mLineIsStartPoint allows), "delete last point" only while a marker-point line
        /// is being built, then import, export and manage. The click position is saved before Show,
        /// because the chosen item reads it.
        /// </summary>
        internal void onBVMapRClick(IntPtr napHandle, BVMAP_Point pointPos)
        {
            mUnEnableMenuItem();
            mMenuMap.Items.Clear();
            mMenuMap.Items.AddRange(new ToolStripItem[]{
                mMenuItemAddMapPoint,
                mMenuSeparator,
                mMenuItemLineCreateFromMarkPoint
            });
            mMenuItemAddMapPoint.Enabled = true;
            mMenuItemLineCreateFromMarkPoint.Enabled = true;
            // Items are re-added on every click, so the check state is taken back from the field
            // here.
            mMenuItemLineCreateFromMarkPoint.Checked = mLoadFromMarkPointIsChecked;
            mMenuItemLineImportFromGPSFile.Enabled = true;
            if (mLineIsStartPoint)
            {
                mMenuMap.Items.Add(mMenuItemLineStartPoint);
                mMenuItemLineStartPoint.Enabled = true;
            }
            else
            {
                mMenuMap.Items.Add(mMenuItemLineEndPoint);
                mMenuItemLineEndPoint.Enabled = true;
            }
            if (mLastSelectMapObjectType == MapObjectType.TYPE_MARK_POINTLINE && mLoadFromMarkPonintLineHandle != IntPtr.Zero)
            {
                mMenuMap.Items.Add(mMenuItemMarkPointLineDelLastPoint);
            }
            mMenuMap.Items.Add(mMenuSeparator2);
            mMenuMap.Items.Add(mMenuItemLineImportFromGPSFile);
            mMenuMap.Items.Add(mMenuItemLineImportFromOtherXml);
            mMenuMap.Items.Add(mMenuItemLineExportFromOtherXml);
            mMenuMap.Items.Add(mMenuSeparator3);
            mMenuMap.Items.Add(mMenuItemMarkManager);

            mLastMapRClickPos = pointPos;
            mMenuMap.Show(Cursor.Position, ToolStripDropDownDirection.BelowLeft);
        }

        /// <summary>
        /// Stores the marker's new position and redraws every marker-point line through it, on each
        /// of that line's map references.
        /// </summary>
        internal void onMapPointDrag(IntPtr pointHandle, BVMAP_Point position)
        {
            CustomMapMarkPoint mark = m_globalParam.localData.mapCustomMarkPoint.GetMark(pointHandle);
            if (mark != null)
            {
                mark.Pos = position;
                for (int i = 0; i < mark.AtLineList.Count; i++)
                {
                    string lineId = mark.AtLineList[i];
                    CustomMapMarkPointLine line = m_globalParam.localData.mapCustomMarkPointLine.GetMark(lineId);
                    foreach (var item in line.RefList)
                    {
                        m_globalParam.mapReviewer.UpdateCustomMapLine(IntPtr.Zero, item.hand, line);
                    }
                }
            }
        }
        /// <summary>
        /// Two independent checks on the same handle. A custom marker gets the edit, delete and
        /// drag menu, with its stored position updated to the click point. A device point gets the
        /// indoor menu or the device menu. The device menu labels show whether transmission and
        /// intercom are currently running.
        /// </summary>
        internal void onMapPointRClick(IntPtr pointHandle, BVMAP_Point pointPos)
        {
            CustomMapMarkPoint mark = m_globalParam.localData.mapCustomMarkPoint.GetMark(pointHandle);
            if (mark != null)
            {
                mUnEnableMenuItem();
                mMenuMap.Items.Clear();
                mMenuMap.Items.AddRange(new ToolStripItem[]{
                    mMenuItemEditMapPoint,
                    mMenuItemDelMapPoint,
                    mMenuItemEnableDragMapPoint
                });
                mMenuItemEditMapPoint.Enabled = true;
                mMenuItemDelMapPoint.Enabled = true;
                mMenuItemEnableDragMapPoint.Enabled = true;
                mMenuItemEnableDragMapPoint.Checked = mark.IsDragAble;
                mLastSelectMapObjectType = MapObjectType.TYPE_MARK_POINT;
                mark.Pos.dLat = pointPos.dLat;
                mark.Pos.dLng = pointPos.dLng;
                mLastMapRClickPointHandle = pointHandle;
                mMenuMap.Show(Cursor.Position, ToolStripDropDownDirection.BelowLeft);
            }

            // dialog list PopUpWindow 管理.
            if (m_globalParam.garnemexSession.DefaultSession == null || m_globalParam.mapReviewer == null)
            {
                return;
            }
            // The device lookup runs even after the marker menu was shown; a handle normally
            // matches only one of the two.
            MapReviewer.PuPosPoint puPoint = m_globalParam.mapReviewer.getPuPosPoint(pointHandle);
            
            if (puPoint != null)
            {
                if (puPoint.IsIndoorMapPoint)
                {
                    m_mapCurrentRClickPu = puPoint.pu;
                    if (m_MenuIndoorMapOperate != null)
                    {
                        m_MenuIndoorMapOperate.Show(Cursor.Position, ToolStripDropDownDirection.BelowRight);
                    }
                }
                else
                {
                    if (treeViewGpsPu.Nodes.Count == 0)
                        return;

                    if (puPoint.pu != null)
                    {
                        // Uses the string overload, so only devices placed directly under the
                        // session node get this menu.
                        MapReviewTreeType node = findPuTreeNode(puPoint.pu.id);
                        if (node != null)
                        {
                            m_mapCurrentRClickPu = puPoint.pu;

                            // Channel 0 with direction 0x0A for transmission, and with 0x0C for
                            // intercom, match the keys that StartOrStopTransmission and
                            // StartOrStopIntercom use.
                            DialogParam dlgParam = BuildPuDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                                                                        puPoint.pu.Name, puPoint.pu.id, 0);
                            if (dlgParam != null)
                            {
                                dlgParam.MediaDirection = 0x0000000A;
                                DialogNode dlgNode = m_globalParam.dialogManager.FindDialogNodeWithData(dlgParam);
                                if (dlgNode != null && dlgNode.GetBeginTrans())
                                {
                                    m_MenuItemStartTransmission.Text = MultiLanguage.ConvertString("VideoReviewControl", "strStopTransmission", "停止传输");
                                }
                                else
                                {
                                    m_MenuItemStartTransmission.Text = MultiLanguage.ConvertString("VideoReviewControl", "strStartTransmission", "开始传输");
                                }

                                dlgParam.MediaDirection = 0x0000000C;
                                dlgNode = m_globalParam.dialogManager.FindDialogNodeWithData(dlgParam);
                                if (dlgNode != null && dlgNode.GetBeginTrans())
                                {
                                    m_MenuItemStartIntercom.Text = MultiLanguage.ConvertString("VideoReviewControl", "strStopIntercom", "停止对讲");
                                }
                                else
                                {
                                    m_MenuItemStartIntercom.Text = MultiLanguage.ConvertString("VideoReviewControl", "strStartIntercom", "开始对讲");
                                }
                            }

                            m_MenuPUOperate.Show(Cursor.Position, ToolStripDropDownDirection.BelowRight);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plain lines get delete, edit-enable and settings; marker-point lines get delete,
        /// settings, edit markers and delete last point. The position is saved even when the handle
        /// matched neither store.
        /// </summary>
        internal void onMapLineRClick(IntPtr lineHandle, BVMAP_Point postion)
        {
            mUnEnableMenuItem();
            CustomMapMarkLine mark = m_globalParam.localData.mapCustomMarkLine.GetMark(lineHandle);
            if (mark != null)
            {
                mMenuMap.Items.Clear();
                mMenuMap.Items.AddRange(new ToolStripItem[]{
                    mMenuItemLineDelete,
                    mMenuItemLineEnableEdit,
                    mMenuItemLineSetting
                });
                mMenuItemLineDelete.Enabled = true;
                mMenuItemLineEnableEdit.Enabled = true;
                mMenuItemLineSetting.Enabled = true;
                mMenuItemLineEnableEdit.Checked = mark.IsEditAble;
                mLastSelectMapObjectType = MapObjectType.TYPE_POLYLINE;
                mLastMapRClickLineHandle = lineHandle;
                mMenuMap.Show(Cursor.Position, ToolStripDropDownDirection.BelowLeft);
            }
            else
            {
                CustomMapMarkPointLine markpot = m_globalParam.localData.mapCustomMarkPointLine.GetMark(lineHandle);
                if (markpot != null)
                {
                    mMenuMap.Items.Clear();
                    mMenuMap.Items.AddRange(new ToolStripItem[]{
                        mMenuItemLineDelete,
                        mMenuItemLineSetting,
                        mMenuItemLineCreateFromMarkPoint_AddPoint,
                        mMenuItemMarkPointLineDelLastPoint
                    });
                    mMenuItemLineDelete.Enabled = true;
                    mMenuItemLineSetting.Enabled = true;
                    mLastSelectMapObjectType = MapObjectType.TYPE_MARK_POINTLINE;
                    mLoadFromMarkPonintLineHandle = lineHandle;
                    mMenuMap.Show(Cursor.Position, ToolStripDropDownDirection.BelowLeft);
                }
            }
            mLastMapRClickPos = postion;
        }

        /// <summary>
        /// A left-click only selects the line, saving its handle and type so that later menu
        /// actions apply to it.
        /// </summary>
        internal void onMapLineLClick(IntPtr lineHandle, BVMAP_Point position)
        {
            CustomMapMarkLine mark = m_globalParam.localData.mapCustomMarkLine.GetMark(lineHandle);
            if (mark != null)
            {
                mLastMapRClickLineHandle = lineHandle;
                mLastSelectMapObjectType = MapObjectType.TYPE_POLYLINE;
            }
            else
            {
                CustomMapMarkPointLine markpot = m_globalParam.localData.mapCustomMarkPointLine.GetMark(lineHandle);
                if (markpot != null)
                {
                    mLoadFromMarkPonintLineHandle = lineHandle;
                    mLastSelectMapObjectType = MapObjectType.TYPE_MARK_POINTLINE;
                }
            }
        }

        /// <summary>
        /// In connect mode, a click on a custom marker builds the line: the first click creates it
        /// (CreateLine fills the handle field by ref), and later clicks append the marker. Any
        /// other point click opens the marker's info box and, for a device, selects it, using the
        /// indoor path or the tree node.
        /// </summary>
        public void onMapPointLClick(IntPtr pointHandle, BVMAP_Point position)
        {
            //如果是 标记点创建 标记线模式
            if (mMenuItemLineCreateFromMarkPoint.Checked && mLastSelectMapObjectType == MapObjectType.TYPE_MARK_POINTLINE)
            {
                CustomMapMarkPoint point = m_globalParam.localData.mapCustomMarkPoint.GetMark(pointHandle);
                if (point != null)
                {
                    if (mLoadFromMarkPonintLineHandle == IntPtr.Zero)
                    {
                        String id = "CM_" + String.Format("{0}", DateTime.Now.ToString("yyMMddhhmmssfff")) +
                            String.Format("{0}", new Random().Next(1000));
                        BVMAP_LineOptions option = new BVMAP_LineOptions();
                        option.iWeight = 2;
                        option.iStyle = 1;
                        option.iColor = 1;
                        option.fOpacity = 1f;
                        List<CustomMapMarkPoint> pointLst = new List<CustomMapMarkPoint>();
                        pointLst.Add(point);
                        m_globalParam.mapReviewer.CreateLine(IntPtr.Zero, ref mLoadFromMarkPonintLineHandle, id,
                            String.Empty, String.Empty, option, pointLst);
                    }
                    else
                    {
                        m_globalParam.mapReviewer.UpdateCustomMapLine(IntPtr.Zero, mLoadFromMarkPonintLineHandle, point);
                    }
                    return;
                }
            }

            // Runs for any point handle, whether it belongs to a custom marker or a device.
            m_globalParam.mapReviewer.SetMapMarkPointMsgBox(pointHandle, true);
            if (m_globalParam.garnemexSession.DefaultSession == null || m_globalParam.mapReviewer == null)
            {
                return;
            }
            MapReviewer.PuPosPoint puPoint = m_globalParam.mapReviewer.getPuPosPoint(pointHandle);
            if (puPoint == null)
            {
                return;
            }
            else if (puPoint.IsIndoorMapPoint)
            {
                m_globalParam.mapReviewer.selectPuPointShowMsgBox(puPoint.pu);
            }
            else
            {
                if (treeViewGpsPu.Nodes.Count == 0)
                    return;
                // Only top-level device nodes are searched, so a device inside a folder is not
                // selected in the tree and its info box is not opened.
                foreach (TreeNode tvChildNodes in treeViewGpsPu.Nodes[0].Nodes)
                {
                    if (m_globalParam.mapReviewer != null && puPoint.pu.id.Equals(tvChildNodes.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        treeViewGpsPu.SelectedNode = tvChildNodes;
                        m_globalParam.mapReviewer.selectPuPointShowMsgBox(puPoint.pu);
                        return;
                    }
                }
            }
        }

        #endregion

        #region pu right menu event
        //显示运动轨迹
        private void toolStripMenuItemShowTrack_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped the item, so Checked is the requested state. At
            // most 15 track lines are allowed: while 15 or more exist and fewer than 15 listed
            // devices are tracked, one line of a device not in that list is deleted and the lines
            // counted again. Example: 15 lines with 3 tracked → one deleted → 14 → tracking
            // starts.
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentNode == null || m_globalParam.mapReviewer == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
            if (pu == null)
            {
                return;
            }
            PuGpsTrackData trackData = mGetPuGpsTrackData(pu.id);
            if (toolStripMenuItemShowTrack.Checked)
            {
                int count = m_globalParam.mapReviewer.getLineCount();
                while (count >= 15)
                {
                    if (getOnlineAndTrackPUCount() >= 15)
                    {
                        break;
                    }
                    deleteAOfflineGPS_PU_Line();
                    count = m_globalParam.mapReviewer.getLineCount();
                }
                // Rechecked after eviction; if the loop stopped because 15 listed devices are
                // tracked, this stays false and the limit message is shown.
                bool bRet = m_globalParam.mapReviewer.getLineCount() < 15;

                if (bRet)
                {
                    m_globalParam.garnemexDialog.openGpsDialog(pu);
                    if (m_globalParam.mapReviewer != null)
                    {
                        m_globalParam.mapReviewer.addShowGpsPu(pu);
                    }
                    // Starting a track also turns GPS display on, in both the Pu and the persisted
                    // flags.
                    pu.m_bShowGps = true;
                    trackData.IsShowGps = true;

                    MapReviewTreeType mapNode = m_currentNode as MapReviewTreeType;
                    // Syncs the tree node: GPSClick runs only when the node was not yet shown on
                    // the map.
                    if (mapNode.BShowOnMap == false)
                    {
                        mapNode.GPSClick();
                    }
                }
                else
                {
                    string strMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "OUT_MAX_CONTRIL_NUMBER", "超过最大轨迹显示数目");
                    CuToInterface.showWinMsgBox(strMai, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return;
                }
            }
            else if (m_globalParam.mapReviewer != null)
            {
                // Unchecking only removes the line; the GPS stream stays open.
                m_globalParam.mapReviewer.deleteLine(pu);
            }
            // Reached only on success or when unchecking; the failure branch returned before this,
            // so the flags keep their previous values.
            pu.m_bShowTrack = toolStripMenuItemShowTrack.Checked;
            trackData.IsShowTrack = toolStripMenuItemShowTrack.Checked;
        }

        /// <summary>
        /// Passes the names from getOnlinePusName; the map reviewer chooses which line to delete
        /// from devices not named there.
        /// </summary>
        private void deleteAOfflineGPS_PU_Line()
        {
            string[] names = getOnlinePusName();
            m_globalParam.mapReviewer.deleteAOfflineGPS_PU_Line(names);
        }

        /// <summary>
        /// Returns the Name of every direct child of the root, in tree order, folders included; the
        /// array is sized by getOnlineGPSPuCount.
        /// </summary>
        private string[] getOnlinePusName()
        {
            string[] names = new string[getOnlineGPSPuCount()];
            if (names.Length == 0)
            {
                return names;
            }
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = treeViewGpsPu.Nodes[0].Nodes[i].Name;
            }
            return names;
        }

        /// <summary>
        /// Tag tree Node 中online 设备数
        /// </summary>
        /// <returns></returns>
        private int getOnlineGPSPuCount()
        {
            // Counts every direct child of the root, folders included. The tree must have a root,
            // because indexing an empty node collection throws rather than returning 0.
            if (treeViewGpsPu.Nodes[0] != null)
            {
                return treeViewGpsPu.Nodes[0].Nodes.Count;
            }
            return 0;
        }

        /// <summary>
        /// Counts how many of the names from getOnlinePusName the map reviewer reports as tracked.
        /// </summary>
        private int getOnlineAndTrackPUCount()
        {
            int cnt = 0;
            string[] puids = getOnlinePusName();
            foreach (string item in puids)
            {
                if (m_globalParam.mapReviewer.isPuBeTracked(item))
                {
                    cnt++;
                }
            }
            return cnt;
        }

        //点击轨迹数据 显示轨迹
        public void showTrack(CuSession.Pu pu)
        {
            // Turns tracking on from outside the menu, and does nothing if the device's track is
            // already shown.
            if (m_globalParam.garnemexSession.DefaultSession == null || pu == null || m_globalParam.mapReviewer == null)
            {
                return;
            }
            // Unlike the menu handler, this makes no room: at the 15-line limit it only shows the
            // message.
            PuGpsTrackData trackData = mGetPuGpsTrackData(pu.id);
            if (trackData.IsShowTrack)
            {
                return;
            }
            bool bRet = m_globalParam.mapReviewer.getLineCount() < 15;

            if (bRet)
            {
                m_globalParam.garnemexDialog.openGpsDialog(pu);
                if (m_globalParam.mapReviewer != null)
                {
                    m_globalParam.mapReviewer.addShowGpsPu(pu);
                }
                pu.m_bShowGps = true;
                trackData.IsShowGps = true;
                // The menu check is synced only when the tracked device is the node the menu was
                // last opened for.
                if (m_currentNode != null && pu.id.Equals(m_currentNode.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    toolStripMenuItemShowTrack.Checked = true;
                }
            }
            else
            {
                string strMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "OUT_MAX_CONTRIL_NUMBER", "超过最大轨迹显示数目");
                CuToInterface.showWinMsgBox(strMai, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            pu.m_bShowTrack = true;
            trackData.IsShowTrack = true;
        }

        /// <summary>
        /// Id of the device the map follows; empty means none. onGpsDialogData recenters the map on
        /// each new fix for this device.
        /// </summary>
        string m_CurrentFollowPuID = string.Empty;
        /// <summary>
        /// Acts as a toggle: choosing the followed device again stops following, and any other
        /// device becomes the new target and is centered at once on its last known position.
        /// </summary>
        private void mMenuItemFollow_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentNode == null || m_globalParam.mapReviewer == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
            if (pu != null)
            {
                if(pu.id.Equals(m_CurrentFollowPuID))
                {
                    m_CurrentFollowPuID = string.Empty;
                    return;
                }
                m_CurrentFollowPuID = pu.id;
                m_globalParam.mapReviewer.CenterMapPoint(pu.position);
            }
        }

        //显示位置实时GPS
        private void toolStripMenuItemShowGps_Click(object sender, EventArgs e)
        {
            // If the item was checked while the node is not on the map, GPSClick is called and the
            // handler returns; the node's show-on-map callback then opens the GPS stream.
            // Otherwise, for a node already shown, Checked opens or closes the stream directly.
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentNode == null || m_globalParam.mapReviewer == null)
            {
                return;
            }
            MapReviewTreeType mapNode = m_currentNode as MapReviewTreeType;
            if (toolStripMenuItemShowGps.Checked && mapNode.BShowOnMap == false)
            {
                mapNode.GPSClick();
                return;
            }
            if(mapNode.BShowOnMap)
            {
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
                if (toolStripMenuItemShowGps.Checked)
                {
                    m_globalParam.garnemexDialog.openGpsDialog(pu);
                }
                else
                {
                    m_globalParam.garnemexDialog.closeGpsDialog(pu, -1);
                }
            }
        }

        /// <summary>
        /// 地图显示gps 
        /// </summary>
        /// <param name="pu"></param>
        private void mShowPuGps(CuSession.Pu pu)
        {
            // Offline devices are ignored. The stream is opened only when the node exists and its
            // GPS dialog is not open, so repeated calls do not reopen it.
            if (pu == null || !pu.onlineStatus)
            {
                return;
            }

            MapReviewTreeType node = findPuTreeNode(pu);
            PuGpsTrackData trackData = mGetPuGpsTrackData(pu.id);
            if (node != null && !node.GPSDialogBeOpened)
            {
                m_globalParam.garnemexDialog.openGpsDialog(pu);
                if (m_globalParam.mapReviewer != null)
                {
                    m_globalParam.mapReviewer.addShowGpsPu(pu);
                }
                pu.m_bShowGps = true;
                trackData.IsShowGps = true;
            }
        }

        /// <summary>
        /// Closes the stream, removes the device from the map's GPS set, and clears all three GPS
        /// flags on both the Pu and the persisted entry.
        /// </summary>
        private void removeGpsPuAndCloseGpsDialog(CuSession.Pu pu)
        {
            if (pu != null)
            {
                PuGpsTrackData trackData = mGetPuGpsTrackData(pu.id);
                if (m_globalParam.mapReviewer != null)
                {
                    m_globalParam.mapReviewer.removeGpsPu(pu);
                }
                m_globalParam.garnemexDialog.closeGpsDialog(pu, -1);
                pu.m_bShowTrack = false;
                pu.m_bRecordGps = false;
                pu.m_bShowGps = false;
                trackData.IsShowGps = false;
                trackData.IsRecordGps = false;
                trackData.IsShowTrack = false;
            }
        }

        /// <summary>
        /// 保存GPS信息回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemRecordGps_Click(object sender, EventArgs e)
        {
            // Recording needs an existing local record folder; without one only an error box is
            // shown. Checking opens the GPS stream and shows the device. Unchecking closes the
            // data file and, unless the track is shown, also stops the GPS stream.
            if (Directory.Exists(m_globalParam.config.LocalRecordPath))
            {
                if (m_globalParam.garnemexSession.DefaultSession == null || m_currentNode == null || m_globalParam.mapReviewer == null)
                {
                    return;
                }
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
                if (pu == null)
                {
                    return;
                }
                PuGpsTrackData trackData = mGetPuGpsTrackData(pu.id);

                if (toolStripMenuItemRecordGps.Checked)
                {
                    m_globalParam.garnemexDialog.openGpsDialog(pu);

                    if (m_globalParam.mapReviewer != null)
                    {
                        m_globalParam.mapReviewer.addShowGpsPu(pu);
                    }
                    pu.m_bShowGps = true;
                    trackData.IsShowGps = true;

                    MapReviewTreeType mapNode = m_currentNode as MapReviewTreeType;
                    if (mapNode.BShowOnMap == false)
                    {
                        mapNode.GPSClick();
                    }
                }
                else
                {
                    pu.closeGpsDataFile();
                    //gps记录和显示gps轨迹不能同时勾选
                    if (!toolStripMenuItemShowTrack.Checked)
                    {//没显示 可以直接关
                        if (m_globalParam.mapReviewer != null)
                        {
                            m_globalParam.mapReviewer.removeGpsPu(pu);
                        }
                        m_globalParam.garnemexDialog.closeGpsDialog(pu, -1);
                        pu.m_bShowGps = false;
                        trackData.IsShowGps = false;
                    }
                }
                // The record flags are set from the menu state on both paths, after the open or
                // close work.
                pu.m_bRecordGps = toolStripMenuItemRecordGps.Checked;
                trackData.IsRecordGps = toolStripMenuItemRecordGps.Checked;
            }
            else
            {
                string strMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NOT_SET_DEFAULT_SAVEPATH", "未设置默认保存路径");
                CuToInterface.showWinMsgBox(strMai, MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }
        
        /// <summary>
        /// Clears only the Pu flags; the persisted entry in mOpenedPuGspList keeps its values.
        /// </summary>
        public void onCloseGpsDlg(CuSession.Pu pu)
        {
            pu.m_bShowTrack = false;
            pu.m_bShowGps = false;
        }

        /// <summary>
        /// When instant GPS is on, a GPS stream is opened for the device of each open dialog. When
        /// it is off, each GPS dialog whose device is in the instant-GPS set is closed through the
        /// SDK and removed from the list.
        /// </summary>
        public void applySettingConfig()
        {
            if (m_globalParam.mapReviewer == null)
            {
                return;
            }
            if (m_globalParam.config.ShowInstantGps)
            {//实时GPS轨迹
                foreach (CuDialog.Dialog dialog in m_globalParam.garnemexDialog.DialogList)
                {
                    m_globalParam.garnemexDialog.openGpsDialog(dialog.channel.parent);
                }
            }
            else
            {
                CuDialog.Dialog gpsDlg = null;
                for (int i = 0; i < m_globalParam.garnemexDialog.GpsDialogList.Count; i++)
                {
                    gpsDlg = (CuDialog.Dialog)(m_globalParam.garnemexDialog.GpsDialogList[i]);
                    if (m_globalParam.mapReviewer != null && m_globalParam.mapReviewer.findInstantGpsPu(gpsDlg.channel.parent) != null)
                    {
                        BVSDKAdapter.ManagedLayer_CuCloseDialog(m_globalParam.garnemexSdkHandle, gpsDlg.dialog);
                        gpsDlg.openOnce = false;
                        m_globalParam.garnemexDialog.GpsDialogList.RemoveAt(i);
                        // Steps back after RemoveAt so that the next entry, which moved into slot
                        // i, is not skipped. Example: [a, b] with a removed → i becomes -1 → the
                        // next pass reads b at 0.
                        i--;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// True when the click's x offset falls in the GPS flag area that MapReviewTreeType draws
        /// for the node bounds.
        /// </summary>
        bool BTargetAreaInGPSArea(int marginLeft, Rectangle stRect)
        {
            return MapReviewTreeType.CheckInGpsFlagRect(marginLeft, stRect);
        }

        #region pu treeview 回调实现
        //TreeView 选择时 获取 Base操作List
        private void treeViewGpsPu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A left click in the GPS flag area toggles show-on-map. Hiding the session clears all
            // lines; hiding a device also stops its track and unticks its parent. A left click
            // elsewhere on a shown node centers the map on it. A right click prepares the channel
            // or device menu before it opens.
            m_currentNode = e.Node;
            MapReviewTreeType node = (MapReviewTreeType)m_currentNode;
            if (BTargetAreaInGPSArea(e.X, e.Node.Bounds) && e.Button == MouseButtons.Left)
            {//Tag中保存session或pu id 
                if (node.BSessionNode())
                {
                    node.GPSClick();
                    if (node.BShowOnMap == false)
                    {
                        // Turning the whole session off removes every track line from the map.
                        m_globalParam.mapReviewer.clearLine();
                    }
                }
                else if (node.BPuNode())
                {
                    node.GPSClick();
                    if (node.BShowOnMap == false)
                    {
                        if (toolStripMenuItemShowTrack != null && toolStripMenuItemShowTrack.Checked)
                        {
                            toolStripMenuItemShowTrack.Checked = false;
                            // Calls the track handler with Checked already false, so it deletes
                            // the track line just as a menu click would.
                            toolStripMenuItemShowTrack_Click(sender, e);
                        }
                        MapReviewTreeType parent = node.Parent as MapReviewTreeType;
                        if (parent != null)
                        {
                            if (parent.BShowOnMap == true)
                            {
                                parent.BShowOnMap = false;
                                parent.initStatus(false);
                            }
                        }
                    }
                }
                else if (node.BPuFolderNode())
                {
                    node.SetPuFolderCheck();
                }
            }
            else if (e.Button == MouseButtons.Left && node.BShowOnMap)
            {
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);
                if (m_globalParam.mapReviewer != null && pu != null)
                {
                    m_globalParam.mapReviewer.centralizePuPoint(pu);
                }
                node.TryGetZfyInfo();
            }
            treeViewGpsPu.SelectedNode = m_currentNode;
            if (e.Button == MouseButtons.Right && node != null)
            {
                if (node.BChannelNode())
                {
                    CuSession.Pu ChannelPu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Parent.Name);
                    if (ChannelPu == null)
                    {
                        return;
                    }
                    // An offline device disables the channel menu, but the code goes on, and
                    // OnRightClickChannelNode re-enables it unless the channel has neither video
                    // nor audio.
                    if (!ChannelPu.onlineStatus)
                    {
                        contextMenuStripChannel.Enabled = false;
                    }
                    CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, ChannelPu.id, node.ChannelNo);
                    if (channel == null || (channel.video == false && channel.audio == false))
                    {
                        contextMenuStripChannel.Enabled = false;
                        return;
                    }
                    OnRightClickChannelNode(node, channel);
                }
                else
                {
                    CuSession.Pu puInfo = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
                    if (puInfo == null)
                    {
                        return;
                    }
                    OnRightClickPuNode(puInfo);

                    ToolStripMenuItem toolStripMenuItem = null;
                    foreach (CuSession.Channel videoChannel in puInfo.channel.deviceInfo)
                    {
                        if (videoChannel.isSoundVideoChannel)
                        {
                            toolStripMenuItem = new ToolStripMenuItem(videoChannel.channelName);
                            toolStripMenuItem.Tag = videoChannel.channelNo;
                            toolStripMenuItem.Click += new EventHandler(toolStripMenuItemChannelVideo_Click);
                        }
                    }
                    // A device without GPS channels gets its track and record items disabled and
                    // unchecked. With GPS, the items mirror the Pu flags, follow is enabled only
                    // while GPS is shown, intercom appears only for online devices, and the
                    // real-time GPS item is removed.
                    if (puInfo.gpsChannelCnt == 0)
                    {
                        toolStripMenuItemShowTrack.Enabled = false;
                        toolStripMenuItemShowTrack.Checked = false;
                        toolStripMenuItemRecordGps.Enabled = false;
                        toolStripMenuItemRecordGps.Checked = false;
                    }
                    else
                    {
                        toolStripMenuItemShowTrack.Enabled = true;
                        toolStripMenuItemShowTrack.Checked = puInfo.m_bShowTrack;
                        toolStripMenuItemRecordGps.Enabled = true;
                        toolStripMenuItemRecordGps.Checked = puInfo.m_bRecordGps;
                        mMenuItemFollow.Enabled = puInfo.m_bShowGps;

                        ModifyContextScriptPu(puInfo.onlineStatus, VideoReview_PUMenu_SpeakCtrl);
                        ModifyContextScriptPu(false, toolStripMenuItemShowGps);
                    }
                }
            }
        }
        /// <summary>
        /// Adds the item at the end of the menu when bShow is true and it is missing, and removes
        /// it when bShow is false and it is present. A re-added item therefore appears at the end,
        /// not at its designer position.
        /// </summary>
        private void ModifyContextScriptPu(bool bShow, ToolStripMenuItem menu)
        {
            bool bExist = contextMenuStripPu.Items.Contains(menu);
            if (bShow)
            {
                if (!bExist)
                {
                    contextMenuStripPu.Items.Add(menu);
                }
            }
            else
            {
                if (bExist)
                {
                    contextMenuStripPu.Items.Remove(menu);
                }
            }
        }
        /// <summary>
        /// The item's Tag holds the channel number as an int. Each channel of the current device
        /// with that number opens video, after a layout is ensured.
        /// </summary>
        private void toolStripMenuItemChannelVideo_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            CuSession.Pu puInfo = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
            if (puInfo == null)
            {
                return;
            }
            foreach (CuSession.Channel channel in puInfo.channel.deviceInfo)
            {
                if (channel.channelNo == (int)item.Tag)
                {
                    if (!toolStripMenuItemDispVideo_Right.Checked && !toolStripMenuItemDispVideo_Bottom.Checked)
                    {
                        toolStripMenuItemDispVideo_Right.Checked = true;
                    }
                    m_globalParam.mapPanel.showVideoPanel();
                    m_globalParam.mapPanel.openVideo(channel);
                }
            }
        }

        /// <summary>
        /// Entry point for actions: it opens video only when the channel's parent device is known
        /// to the default session, and defaults to the right-hand layout when none is chosen.
        /// </summary>
        public void OpenChannelVideoForAction(CuSession.Channel channel)
        {
            CuSession.Pu puInfo = channel.parent;
            if (puInfo == null)
            {
                return;
            }
            CuSession.Pu parentPu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puInfo.id);
            if (parentPu == null)
            {
                return;
            }


            if (!toolStripMenuItemDispVideo_Right.Checked && !toolStripMenuItemDispVideo_Bottom.Checked)
            {
                toolStripMenuItemDispVideo_Right.Checked = true;
            }
            m_globalParam.mapPanel.showVideoPanel();
            m_globalParam.mapPanel.openVideoForAction(channel);
        }

        /// <summary>
        /// Same checks as OpenChannelVideoForAction, but it calls the map panel's plain openVideo.
        /// </summary>
        public void OpenChannelVideo(CuSession.Channel channel)
        {
            CuSession.Pu puInfo = channel.parent as CuSession.Pu;
            if (puInfo == null)
            {
                return;
            }
            CuSession.Pu parentPu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puInfo.id);
            if (parentPu == null)
            {
                return;
            }
            if (!toolStripMenuItemDispVideo_Right.Checked && !toolStripMenuItemDispVideo_Bottom.Checked)
            {
                toolStripMenuItemDispVideo_Right.Checked = true;
            }
            m_globalParam.mapPanel.showVideoPanel();
            m_globalParam.mapPanel.openVideo(channel);
        }
        #endregion

        #region gps
        /// <summary>
        /// Runs on the UI thread through BeginInvoke. For each device point it reads the native
        /// point data into an unmanaged buffer, parses its GPS time and, when that time is 5
        /// minutes or more away from now, resets the icon with direction and speed 0. Times that
        /// fail to parse are ignored, and the buffer is freed on every pass.
        /// </summary>
        private void procTimer()
        {
            if (m_globalParam != null && m_globalParam.mapReviewer != null && m_globalParam.mapReviewer.PuPosPoints != null)
            {
                foreach (MapReviewer.PuPosPoint posPoint in m_globalParam.mapReviewer.PuPosPoints)
                {

                    IntPtr param = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_PointParam)));
                    if (BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapGetPointParam(
                        m_globalParam.bvMapHandle, posPoint.hPoint, param)))
                    {
                        BVMAP_PointParam pointParam = (BVMAP_PointParam)Marshal.PtrToStructure(param, typeof(BVMAP_PointParam));
                        try
                        {
                            DateTime gpstime = DateTime.Parse(pointParam.sGpsTime);
                            TimeSpan gpsSpan = new TimeSpan(gpstime.Ticks);
                            TimeSpan nowSpan = new TimeSpan(DateTime.Now.Ticks);
                            // Duration makes the difference absolute, so a time ahead of now
                            // counts as well. Example: a fix 7 minutes old gives 7, which is at
                            // least 5, so the icon is reset.
                            TimeSpan subSpan = gpsSpan.Subtract(nowSpan).Duration();
                            UInt32 minute = (UInt32)(subSpan.TotalMinutes);
                            if (minute >= 5 && m_globalParam.recordPlay != null)
                            {
                                m_globalParam.recordPlay.updatePointIco(posPoint.hPoint, 0, 0);
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    Marshal.FreeHGlobal(param);
                }
            }
        }
        /// <summary>
        /// Timer callbacks run on a thread-pool thread, so the work is marshalled to the main form.
        /// It is skipped while the form has no window handle; the delegate is created once and
        /// reused.
        /// </summary>
        private void MyTimerCallback(Object state)
        {
            if (m_globalParam != null && m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleTimer == null)
                    deleTimer = new OnTimerDelegate(procTimer);
                m_globalParam.mainForm.BeginInvoke(deleTimer);
            }
        }

        /// <summary>
        /// Signature of procTimer, used to marshal it through BeginInvoke.
        /// </summary>
        private delegate void OnTimerDelegate();
        System.Threading.Timer m_Timer;
        OnTimerDelegate deleTimer;
        /// <summary>
        /// Disposing and nulling the timer lets a later StartTimer create a new one.
        /// </summary>
        public void releaseTimer()
        {
            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }
        }
        /// <summary>
        /// Does nothing when a timer already exists. The first tick fires at once, then every
        /// 60,000 ms (one minute).
        /// </summary>
        public void StartTimer()
        {
            if (m_globalParam != null)
            {
                if (m_Timer == null)
                {
                    m_Timer = new System.Threading.Timer(MyTimerCallback);
                    m_Timer.Change(0, 60000);
                }
            }
        }
        /// <summary>
        /// Each fix passes through these steps in order: start the timer; drop fixes with zero
        /// coordinates; save to file if recording; stop unless the device is in the instant-GPS
        /// set; optionally drop fixes with no satellites; drop a fix whose time equals the point's
        /// current time; build the description; extend the track; update the direction icon; move
        /// the point; recenter if followed; reapply the alert text.
        /// </summary>
        public void onGpsDialogData(CuSession.Pu pu,
            BVMAP_PointParam param, GARNEMEX_PUCFG_GPSData data)
        {
            StartTimer();
            // A fix with both coordinates zero is dropped before recording, so it is neither saved
            // nor shown.
            if (data.iLatitude == 0 && data.iLongitude == 0)
            {
                return;
            }
            if (pu == null)
            {
                return;
            }
            // Written to file only when the device both shows GPS and records it.
            if (pu.m_bShowGps && pu.m_bRecordGps && m_globalParam != null && m_globalParam.config != null)
            {
                pu.saveGpsDataFile(data, m_globalParam.config.LocalRecordPath);
            }
            if (m_globalParam.mapReviewer == null)
            {
                return;
            }
            MapReviewer.ShowInstantGpsPu instantPu = m_globalParam.mapReviewer.findInstantGpsPu(pu);
            if (instantPu == null)
            {
                return;
            }

            // With the satellite-only setting on, fixes with zero satellites are discarded.
            if (data.iStarCount == 0 && m_globalParam.config.ShowGPSPointTypeOnlySATELLITE)
            {
                return;
            }

            MapReviewer.PuPosPoint puPoint = m_globalParam.mapReviewer.getPuPosPoint(pu);
            if (puPoint != null)
            {
                IntPtr puPointParamPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_PointParam)));
                if (BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapGetPointParam(
                    m_globalParam.bvMapHandle, puPoint.hPoint, puPointParamPtr)))
                {
                    BVMAP_PointParam puPointParam = (BVMAP_PointParam)Marshal.PtrToStructure(puPointParamPtr, typeof(BVMAP_PointParam));
                    // If the point already carries this GPS time, the fix is a repeat and is
                    // dropped; the buffer is freed on this path as well.
                    if (puPointParam.sGpsTime.Equals(param.sGpsTime))
                    {//GPS 节点 响应过频 时间不变拦截
                        Marshal.FreeHGlobal(puPointParamPtr);
                        return;
                    }
                }
                Marshal.FreeHGlobal(puPointParamPtr);
            }

            string szSatellitePoint = '[' + MultiLanguage.ConvertString("MapReview", "SatelliteLocation", "卫星定位") + ']';
            string szBaseStationPoint = '[' + MultiLanguage.ConvertString("MapReview", "BaseStationLocation", "基站定位") + ']';

            // The description starts with the satellite label when any satellites were reported,
            // and with the base-station label otherwise.
            param.sDescription = data.iStarCount > 0 ? szSatellitePoint : szBaseStationPoint;
            MapReviewTreeType node = findPuTreeNode(pu.id);
            MapReviewTreeType.Node_ZFY_Info info = null;
            if (node != null)
            {
                node.OnGetGPSData(param, data);
                info = node.GetZFYNodeInfo();
                if(info != null && info.BGetZfyResult)
                {
                    param.sDescription += info.strZfyInfo;
                }
                // The dialog status marker set by DeleOnOpenGPSDialogStatusChange is appended only
                // when the node has valid GPS data and a non-empty marker.
                if(node.BGPSDataHasVaildData() && node.gpsDialogStatus.Length > 0)
                {
                    param.sDescription = param.sDescription +"    "+ node.gpsDialogStatus;
                }
            }
            if (pu.m_bShowTrack)
            {
                MapReviewer.Line line = m_globalParam.mapReviewer.findTrackLine(pu);
                if (line != null)
                {
                    m_globalParam.mapReviewer.addPt2Line(line, pu, param.stPoint);
                    // The first time the device's point is flickering, the track line is set to
                    // flicker as well, and isFlicker keeps this from repeating.
                    if (!line.isFlicker && puPoint != null && puPoint.isFlicker)
                    {
                        BVMapAdapter.ManagedLayer_BVMapControlLineFlicker(m_globalParam.bvMapHandle, line.handle,
                           1, 2600, null);
                        line.isFlicker = true;
                    }
                }
                else
                {
                    m_globalParam.mapReviewer.createLine(pu, param.stPoint);
                }
            }
            // A fix with a direction creates the point if needed and then updates its icon. The
            // first fix after the point is created sends direction and speed 0; later fixes send
            // the reported values.
            if (param.dDirection != 0)
            {
                if (puPoint == null)
                {
                    m_globalParam.mapPanel.addPointOnMap(pu, null);
                }
                puPoint = m_globalParam.mapReviewer.getPuPosPoint(pu);
                if (puPoint == null)
                {
                    return;
                }

                double direction = 0;
                double speed = 0;
                if (puPoint.m_bFirstTimeGetData)
                {
                    puPoint.m_bFirstTimeGetData = false;
                }
                else
                {
                    direction = param.dDirection;
                    speed = param.dSpeed;
                }

                m_globalParam.recordPlay.updatePointIco(puPoint.hPoint, direction, speed);
            }
            m_globalParam.mapReviewer.setPuPoint(pu, param,
                m_globalParam.mapReviewer.GetMarkPointPicPath(param));

            // Sets the latitude of the instant-GPS entry's point to -200 after each processed fix.
            instantPu.point.dLat = -200;

            if (m_CurrentFollowPuID == pu.id)
            {
                m_globalParam.mapReviewer.CenterMapPoint(param.stPoint);
            }

            // Reapplies any stored alert text to the marker once its new parameters are set.
            CheckAlertInfoSetMapMarker(pu.id);
        }
        /// <summary>
        /// When the node's Name is not a device id, the double-click is treated as a transmission
        /// toggle on the selected node, which the transport handler acts on only for channel nodes.
        /// A device node instead centers the map on the device.
        /// </summary>
        private void treeViewGpsPu_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (m_globalParam.mapReviewer == null)
            {
                return;
            }
            m_currentNode = e.Node;
            treeViewGpsPu.SelectedNode = m_currentNode;
            if (m_currentNode == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
            if (pu == null)
            {
                VideoReview_ChannelMenu_TransportCtrl_Click(sender, e);
            }
            else
            {
                if (m_globalParam.mapReviewer != null)
                {
                    m_globalParam.mapReviewer.centralizePuPoint(pu);
                }
            }
        }
        #endregion

        #region Video Display Setting
        /// <summary>
        /// Right and bottom layouts exclude each other. Clicking the checked one unchecks it and
        /// leaves neither chosen, and the panel is refreshed in both cases.
        /// </summary>
        private void toolStripMenuItemDispVideo_Right_Click(object sender, EventArgs e)
        {
            toolStripMenuItemDispVideo_Right.Checked = !toolStripMenuItemDispVideo_Right.Checked;
            if (toolStripMenuItemDispVideo_Right.Checked)
            {
                toolStripMenuItemDispVideo_Bottom.Checked = false;
            }
            m_globalParam.mapPanel.showVideoPanel();
        }

        /// <summary>
        /// Mirror of the right-hand handler for the bottom layout.
        /// </summary>
        private void toolStripMenuItemDispVideo_Bottom_Click(object sender, EventArgs e)
        {
            toolStripMenuItemDispVideo_Bottom.Checked = !toolStripMenuItemDispVideo_Bottom.Checked;
            if (toolStripMenuItemDispVideo_Bottom.Checked)
            {
                toolStripMenuItemDispVideo_Right.Checked = false;
            }
            m_globalParam.mapPanel.showVideoPanel();
        }
        #endregion

        /// <summary>
        /// On first load the texts are translated and the vertical (right-hand) video layout is
        /// selected.
        /// </summary>
        private void MapReview_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
            setVideoPanelMode(MapReviewCtrlsSelection.DisplayMode.VERTICAL);
            mapReviewCtrlsSelection1.ChangeLanguage();
        }

        /// <summary>
        /// Translates the designer texts, the search box and the selector, and applies the language
        /// font to this control.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            searchTree.ChangeLanguage();
            MultiLanguage.ChangeFont(this);
            mapReviewCtrlsSelection1.ChangeLanguage();
        }

        /// <summary>
        /// Win32 tree-view message base; TV_FIRST + 63 is the Unicode form of TVM_SETITEM.
        /// </summary>
        private const int TV_FIRST = 0x1100;
        private const int TVM_SETITEM = TV_FIRST + 63;

        #region
        /// <summary>
        /// TVIF_STATE tells the control to apply the state and stateMask fields.
        /// </summary>
        private const int TVIF_STATE = 0x8;

        /// <summary>
        /// Covers bits 12 to 15, which hold the state-image index; tree-view checkboxes are state
        /// images, so setting these bits to 0 removes the box.
        /// </summary>
        private const int TVIS_STATEIMAGEMASK = 0xF000;

        /// <summary>
        /// Sequential layout matching the Win32 TVITEM structure; CharSet.Auto pairs with the
        /// Unicode message above on current Windows.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct TVITEM
        {
            public int mask;

            public IntPtr hItem;

            public int state;

            public int stateMask;

            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;

            public int cchTextMax;

            public int iImage;

            public int iSelectedImage;

            public int cChildren;

            public IntPtr lParam;

        }

        /// <summary>
        /// Declared with a ref TVITEM, so the structure is marshalled to the tree control for
        /// TVM_SETITEM.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, ref TVITEM lParam);
        #endregion
        /// <summary>
        /// Two-argument function delegate used by mInputKml's local child-node finder.
        /// </summary>
        private delegate TResult MyFunc<in T1, in T2, out TResult>(T1 arg1, T2 arg2);

        /// <summary>
        /// Each opening resets the region submenu and disables it, then asks the SDK for the
        /// device's region list; OnGetPuResionList fills and enables it when the answer arrives.
        /// "Relieve alarm" is enabled only while the device's point flickers, and the follow text
        /// shows whether this device is being followed.
        /// </summary>
        private void contextMenuStripPu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            gPSLimitToolStripMenuItem.DropDownItems.Clear();
            gPSLimitToolStripMenuItem.Enabled = false;

            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentNode == null || m_globalParam.mapReviewer == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
            string szPuID = m_currentNode.Name;
            //打开右键时查询
            BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuRegionList(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(szPuID)));

            MapReviewer.PuPosPoint puPoint = m_globalParam.mapReviewer.getPuPosPoint(szPuID);
            if (puPoint != null && puPoint.isFlicker)
                tsmiRelieveAlarm.Enabled = true;
            else
                tsmiRelieveAlarm.Enabled = false;

            if (pu != null)
            {
                mMenuItemFollow.Text = MultiLanguage.ConvertString(this.GetType().Name, "FOLLOW", "跟踪");

                if(pu.id.Equals(m_CurrentFollowPuID))
                {
                    mMenuItemFollow.Text = MultiLanguage.ConvertString(this.GetType().Name, "FOLLOW_NOT", "停止跟踪");
                }   
            }
            else
            {
                mMenuItemFollow.Text = MultiLanguage.ConvertString(this.GetType().Name, "FOLLOW", "跟踪");
            }
        }
        /// <summary>
        /// Asks the SDK for full details of every region listed; each answer arrives in
        /// OnGetRegion, which enables that region's item.
        /// </summary>
        private void gPSLimitToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            for (int i = 0; i < gPSLimitToolStripMenuItem.DropDownItems.Count; i++)
            {
                ToolStripMenuItem a = gPSLimitToolStripMenuItem.DropDownItems[i] as ToolStripMenuItem;
                if (a != null && a.Tag != null)
                {
                    // Each item's Tag holds the GARNEMEX_Region_Base set in OnGetPuResionList.
                    GARNEMEX_Region_Base baseRegion = (GARNEMEX_Region_Base)(a.Tag);
                    BVSDKAdapter.ManagedLayer_CuGetRegion(m_globalParam.garnemexSdkHandle,
                        m_globalParam.garnemexSession.DefaultSession.session, baseRegion.GetCIntPtr());
                }
            }
        }
        /// <summary>
        /// Checking a path draws it: any line drawn earlier for it is deleted first. Region type 1
        /// is drawn as a line and type 2 as a fence, and the map centers on the first coordinate.
        /// Unchecking deletes the drawn shape. Other region types draw nothing.
        /// </summary>
        private void SunMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem sunMenu = sender as ToolStripMenuItem;
            if (sunMenu == null)
            {
                return;
            }
            GPGLimit limit = sunMenu.Tag as GPGLimit;
            if (limit == null)
            {
                return;
            }

            //显示区域 未知类型
            if (sunMenu.CheckState == CheckState.Checked)
            {
                if (m_globalParam.garnemexSession.DefaultSession == null || m_globalParam.mapReviewer == null)
                {
                    return;
                }
                if (limit.MapLineHandle != IntPtr.Zero)
                {
                    BVMapAdapter.ManagedLayer_BVMapDeleteLine(m_globalParam.bvMapHandle,
                        limit.MapLineHandle);
                    limit.MapLineHandle = IntPtr.Zero;
                }

                IntPtr lineHandle = IntPtr.Zero;
                if (limit.BaseRegion.iRegionType == 1)
                {
                    m_globalParam.mapReviewer.CreateLine(limit.BaseRegion.szName,
                        m_currentNode.Text, limit.PathInfo, out lineHandle);
                }
                else if (limit.BaseRegion.iRegionType == 2)
                {
                    m_globalParam.mapReviewer.CreateFence(limit.BaseRegion.szName,
                        m_currentNode.Text, limit.PathInfo, out lineHandle);
                }

                if (lineHandle != IntPtr.Zero)
                {
                    if (limit.PathInfo.CoordPointList.Count > 0)
                    {
                        BVMAP_Point point;
                        limit.MapLineHandle = lineHandle;
                        // Stored coordinates are scaled integers; dividing by 10,000,000 turns
                        // 312345678 into about 31.2345678.
                        point.dLat = limit.PathInfo.CoordPointList[0].iLatitude / 10000000f;
                        point.dLng = limit.PathInfo.CoordPointList[0].iLongitude / 10000000f;
                        m_globalParam.mapReviewer.centralizeMapAtPoint(point);
                    }
                }
            }
            else
            {
                if (limit.MapLineHandle != IntPtr.Zero)
                {
                    BVMapAdapter.ManagedLayer_BVMapDeleteLine(m_globalParam.bvMapHandle,
                        limit.MapLineHandle);
                    limit.MapLineHandle = IntPtr.Zero;
                }
            }
        }
        /// <summary>
        /// Region items start disabled until their details arrive through OnGetRegion. Type 1
        /// regions are inserted at the top and the others appended, so [fence A, route B, route C]
        /// is listed as C, B, A.
        /// </summary>
        internal void OnGetPuResionList(CuSession.Pu pu, GARNEMEX_Region_Base[] regionBases)
        {
            gPSLimitToolStripMenuItem.DropDownItems.Clear();
            if (regionBases.Length > 0)
            {
                gPSLimitToolStripMenuItem.Enabled = true;
            }


            for (int i = 0; i < regionBases.Length; i++)
            {
                ToolStripMenuItem t = new ToolStripMenuItem();
                t.Enabled = false;
                t.Tag = regionBases[i];
                t.Text = regionBases[i].szName;
                if (regionBases[i].iRegionType == 1)
                {
                    gPSLimitToolStripMenuItem.DropDownItems.Insert(0, t);
                }
                else
                {
                    gPSLimitToolStripMenuItem.DropDownItems.Add(t);
                }
            }
        }
        /// <summary>
        /// Finds the item whose tag id matches the answer; item is reset to null after each
        /// mismatch, so no match means nothing happens. The matched item is enabled and refilled
        /// with one checkable entry per path. Entries come from gpsLimitManage by path id, so their
        /// check state and drawn handle carry over to later answers.
        /// </summary>
        public void OnGetRegion(GARNEMEX_Region_Info regionInfo)
        {
            ToolStripMenuItem item = null;
            for (int i = 0; i < gPSLimitToolStripMenuItem.DropDownItems.Count; i++)
            {
                item = gPSLimitToolStripMenuItem.DropDownItems[i] as ToolStripMenuItem;
                if (item != null)
                {
                    if (((GARNEMEX_Region_Base)item.Tag).szID.Equals(regionInfo.stBase.szID))
                    {
                        break;
                    }
                    item = null;
                }
            }
            if (item == null)
            {
                return;
            }
            item.Enabled = true;
            item.DropDownItems.Clear();
            for (int i = 0; i < regionInfo.PathInfoList.Count; i++)
            {
                GARNEMEX_Path_Info path = (GARNEMEX_Path_Info)regionInfo.PathInfoList[i];
                GPGLimit limit = null;
                if (!gpsLimitManage.Find(path.szBase.szID, out limit))
                {
                    limit = new GPGLimit();
                    gpsLimitManage.Add(limit);
                    limit.SunPathMenuItem = new ToolStripMenuItem();
                    limit.SunPathMenuItem.Tag = limit;
                    limit.BaseRegion = regionInfo.stBase;
                    limit.PathInfo = path;
                    limit.SunPathMenuItem.CheckStateChanged += new EventHandler(SunMenuItem_CheckStateChanged);
                    limit.SunPathMenuItem.CheckOnClick = true;
                }
                limit.SunPathMenuItem.Text = path.szBase.szPathName;
                item.DropDownItems.Add(limit.SunPathMenuItem);
            }
        }

        /// <summary>
        /// Event codes 4107 to 4110 produce a translated message with the device id; other codes
        /// leave it empty. bEnd 1 cancels the alarm. bEnd 0 starts the point flicker and sets the
        /// alert title from the event type. Nothing happens when the map reviewer is missing.
        /// </summary>
        public void OnNotify(GARNEMEX_Event_Source eventSource)
        {
            string szPuID = eventSource.szID;
            string inforStr = "";
            switch (eventSource.iEventType)
            {
                case 4108://离开区域
                    
                    inforStr = string.Format(MultiLanguage.ConvertString("MapReview", "leavesTheDesignatedArea", "设备 {0} 离开指定区域."), szPuID);
                    break;
                case 4107://进入区域
                    inforStr = string.Format(MultiLanguage.ConvertString("MapReview", "enterTheDesignatedArea", "设备 {0} 进入指定区域."), szPuID);
                    break;
                case 4110://超速
                    inforStr = string.Format(MultiLanguage.ConvertString("MapReview", "CarHighSpeed", "设备 {0} 超速."), szPuID);
                    break;
                case 4109://低速
                    inforStr = string.Format(MultiLanguage.ConvertString("MapReview", "CarLowSpeed", "设备 {0} 低速."), szPuID);
                    break;               
                default:
                    break;
            }
            if (m_globalParam.mapReviewer != null)
            {
                if (eventSource.bEnd == 1)//取消报警
                {
                    doCancelAlarm(szPuID);
                }
                else if (eventSource.bEnd == 0)
                {
                    m_globalParam.mapReviewer.PuFlicker(szPuID, inforStr);
                    SetMapMarkerTitleForAlert(szPuID,eventSource.iEventType);
                }
            }
        }

        /// <summary>
        /// If the point has stored alert text, it is applied again to the marker; onGpsDialogData
        /// calls this after moving the point.
        /// </summary>
        private void CheckAlertInfoSetMapMarker(string puId)
        {
            MapReviewer.PuPosPoint puPoint = m_globalParam.mapReviewer.getPuPosPoint(puId);
            if (puPoint != null && puPoint.szAlertInfo != null && puPoint.szAlertInfo.Length > 0)
            {
                m_globalParam.mapReviewer.SetCustomAlertInfo(puId, puPoint.szAlertInfo); 
            }
        }

        /// <summary>
        /// With an event type, the SDK's text for that event is set as the marker title and stored
        /// on the point. The default -1 clears both.
        /// </summary>
        private void SetMapMarkerTitleForAlert(string puId, int iEventType = -1)
        {
            string alertInfo = "";
            if (iEventType != -1)
            {
                alertInfo = BVSDKAdapter.ConvertEventType2String(iEventType);
                m_globalParam.mapReviewer.SetCustomAlertInfo(puId, alertInfo); 
            }
            else
            {
                m_globalParam.mapReviewer.SetCustomAlertInfo(puId, ""); 
            }

            MapReviewer.PuPosPoint puPoint = m_globalParam.mapReviewer.getPuPosPoint(puId);
            if (puPoint != null)
            {
                puPoint.szAlertInfo = alertInfo;
            }
        }

        /// <summary>
        /// Cancels the alarm of the device named by the last clicked tree node.
        /// </summary>
        private void tsmiRelieveAlarm_Click(object sender, EventArgs e)
        {
            if (m_currentNode == null)
            {
                return;
            }
            string szPuID = m_currentNode.Name;
            if (szPuID == null)
            {
                return;
            }
            doCancelAlarm(szPuID);
        }

        /// <summary>
        /// Stops the flicker and clears the alert text; the call to SetMapMarkerTitleForAlert also
        /// clears the text stored on the point.
        /// </summary>
        private void doCancelAlarm(string puID)
        {
            if ((m_globalParam != null) && (m_globalParam.mapReviewer != null))
            {
                m_globalParam.mapReviewer.RelievePuFlicker(puID);
                m_globalParam.mapReviewer.SetCustomAlertInfo(puID, "");
                SetMapMarkerTitleForAlert(puID);
            }
        }

        /// <summary>
        /// Config "VIDEO" gives 0x02 and "AUDIO" gives 0x08. Anything else, or missing config,
        /// gives 0x0A, the two bits combined (0x02 | 0x08). The comparison is case-sensitive, so
        /// "video" falls back to 0x0A.
        /// </summary>
        private int getDefaultChannelMediaDirection()
        {
            int iMediaDir = 0x0000000A;
            if (m_globalParam != null && m_globalParam.config != null)
            {
                if (m_globalParam.config.MediaTranOpt.Equals("VIDEO"))
                {
                    iMediaDir = 0x00000002;
                }
                else if (m_globalParam.config.MediaTranOpt.Equals("AUDIO"))
                {
                    iMediaDir = 0x00000008;
                }
            }
            return iMediaDir;
        }

        /// <summary>
        /// After the media setting changes, every channel node under the top-level nodes takes the
        /// new default. A channel whose both-direction session is transmitting keeps its current
        /// direction.
        /// </summary>
        public void ModifyDefaultChannelMediaDirection()
        {
            if (m_globalParam == null || m_globalParam.garnemexSession == null)
            {
                return;
            }

            if (treeViewGpsPu.Nodes.Count > 0 && treeViewGpsPu.Nodes[0] != null)
            {
                foreach (MapReviewTreeType puNode in treeViewGpsPu.Nodes[0].Nodes)
                {
                    foreach (MapReviewTreeType channelNodes in puNode.Nodes)
                    {
                        CuSession.Channel channelInfo = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName,
                            puNode.Name, channelNodes.ChannelNo);

                        if (channelInfo != null && channelInfo.parent != null)
                        {
                            DialogParam dlgParamMediaDir = BuildPuDialogParam(
                            m_globalParam.garnemexSession.DefaultSessionName,
                            channelInfo.parent.Name,
                            channelInfo.parent.id,
                            channelInfo.channelNo);
                            if (dlgParamMediaDir == null)
                            {
                                continue;
                            }
                            dlgParamMediaDir.MediaDirection = 0x0000000A;
                            DialogNode dlgNodeMediaDir = m_globalParam.dialogManager.FindDialogNodeWithData(dlgParamMediaDir);
                            if (dlgNodeMediaDir == null || !dlgNodeMediaDir.GetBeginTrans())
                            {
                                channelNodes.MediaDir = getDefaultChannelMediaDirection();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables the audio/video choices the channel supports, labels the transport item by
        /// whether a both-direction session is transmitting, and ticks the choice that matches the
        /// running session's direction, or the node's direction when nothing runs. Example: 0x02
        /// has only the video bit, so "only video" is ticked. With neither bit set, the ticks are
        /// left unchanged.
        /// </summary>
        private void OnRightClickChannelNode(MapReviewTreeType node, CuSession.Channel channel)
        {
            if (node == null || channel == null || channel.parent == null)
            {
                return;
            }
            contextMenuStripChannel.Enabled = true;

            if (channel.video && channel.audio)
            {
                VideoReview_ChannelMenu_OnlyAudio.Enabled = true;
                VideoReview_ChannelMenu_BothAV.Enabled = true;
                VideoReview_ChannelMenu_OnlyVideo.Enabled = true;
            }
            else if (channel.video && !channel.audio)
            {
                VideoReview_ChannelMenu_OnlyVideo.Enabled = true;
                VideoReview_ChannelMenu_OnlyAudio.Enabled = false;
                VideoReview_ChannelMenu_BothAV.Enabled = false;
            }
            else if (!channel.video && channel.audio)
            {
                VideoReview_ChannelMenu_OnlyVideo.Enabled = false;
                VideoReview_ChannelMenu_OnlyAudio.Enabled = true;
                VideoReview_ChannelMenu_BothAV.Enabled = false;
            }
            else
            {
                VideoReview_ChannelMenu_OnlyVideo.Enabled = false;
                VideoReview_ChannelMenu_OnlyAudio.Enabled = false;
                VideoReview_ChannelMenu_BothAV.Enabled = false;
            }

            DialogParam dlgParam = BuildPuDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                channel.parent.Name, channel.parent.id, channel.channelNo);
            if (dlgParam == null)
            {
                return;
            }
            dlgParam.MediaDirection = 0x0000000A;
            DialogNode dlgNode = m_globalParam.dialogManager.FindDialogNodeWithData(dlgParam);
            int iMediaDir = 0;
            if (dlgNode != null && dlgNode.GetBeginTrans())
            {
                VideoReview_ChannelMenu_TransportCtrl.Text = MultiLanguage.ConvertString("VideoReviewControl", "strStopTransmission", "停止传输");
                iMediaDir = dlgNode.GetDialogParam().MediaDirection;
            }
            else
            {
                VideoReview_ChannelMenu_TransportCtrl.Text = MultiLanguage.ConvertString("VideoReviewControl", "strStartTransmission", "开始传输");
                iMediaDir = node.MediaDir;
            }

    
            if ((iMediaDir & 0x00000002) == 0x00000002 &&
                (iMediaDir & 0x00000008) == 0x00000008)
            {
                VideoReview_ChannelMenu_BothAV.Checked = true;
                VideoReview_ChannelMenu_OnlyVideo.Checked = false;
                VideoReview_ChannelMenu_OnlyAudio.Checked = false;
            }
            else if ((iMediaDir & 0x00000002) == 0x00000002 &&
                (iMediaDir & 0x00000008) != 0x00000008)
            {
                VideoReview_ChannelMenu_BothAV.Checked = false;
                VideoReview_ChannelMenu_OnlyVideo.Checked = true;
                VideoReview_ChannelMenu_OnlyAudio.Checked = false;
            }
            else if ((iMediaDir & 0x00000002) != 0x00000002 &&
                (iMediaDir & 0x00000008) == 0x00000008)
            {
                VideoReview_ChannelMenu_BothAV.Checked = false;
                VideoReview_ChannelMenu_OnlyVideo.Checked = false;
                VideoReview_ChannelMenu_OnlyAudio.Checked = true;
            }
        }

        /// <summary>
        /// The intercom item reads "stop" while the device's channel-0 intercom session (direction
        /// 0x0C) is transmitting, and "start" otherwise.
        /// </summary>
        private void OnRightClickPuNode(CuSession.Pu pu)
        {
            if (pu == null)
            {
                return;
            }
            DialogParam dlgParam = BuildPuDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                pu.Name, pu.id, 0);
            if (dlgParam == null)
            {
                return;
            }

            dlgParam.MediaDirection = 0x0000000C;
            DialogNode dlgNode = m_globalParam.dialogManager.FindDialogNodeWithData(dlgParam);
            if (dlgNode != null && dlgNode.GetBeginTrans())
            {
                VideoReview_PUMenu_SpeakCtrl.Text = MultiLanguage.ConvertString("VideoReviewControl", "strStopIntercom", "停止对讲");
            }
            else
            {
                VideoReview_PUMenu_SpeakCtrl.Text = MultiLanguage.ConvertString("VideoReviewControl", "strStartIntercom", "开始对讲");
            }
        }

        /// <summary>
        /// Turns the ticked choice into a direction mask. When nothing is ticked it falls back to
        /// both (0x0A) and ticks that item, so the menu and the result agree.
        /// </summary>
        public int MediaDirToolStripMenuItem()
        {
            int iMediaDir = 0;
            if (VideoReview_ChannelMenu_BothAV.Checked)
            {
                iMediaDir = 0x0000000A;
            }
            else if (VideoReview_ChannelMenu_OnlyVideo.Checked)
            {
                iMediaDir = 0x00000002;
            }
            else if (VideoReview_ChannelMenu_OnlyAudio.Checked)
            {
                iMediaDir = 0x00000008;
            }
            if (iMediaDir == 0)
            {
                iMediaDir = 0x0000000A;
                VideoReview_ChannelMenu_BothAV.Checked = true;
            }
            return iMediaDir;
        }

        /// <summary>
        /// Toggle. When no session exists for this key, a free video pane is taken and the session
        /// opens at volume 50; an audio-only session gets the sound-only background. With no free
        /// pane nothing opens. When a session exists, its pane text is cleared, it is marked as
        /// closed manually, and it is closed.
        /// </summary>
        private void OpenAV_MultiDialog(CuSession.Channel channel, int iMediaDir)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (channel == null || channel.parent == null)
            {
                return;
            }
            DialogParam dlgParam = BuildPuDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                channel.parent.Name, channel.parent.id, channel.channelNo);
            if (dlgParam == null)
            {
                return;
            }

            dlgParam.MediaDirection = iMediaDir;
            if (!m_globalParam.dialogManager.IsExistDialog(dlgParam))
            {
                VideoDialog dialog = m_globalParam.mapPanel.getUnUsedDialog();
                if (dialog == null)
                {
                    return;
                }
                dlgParam.PlayControl = dialog;
                dialog.setOpeningText(channel.parent.Name + " " + channel.channelName);
                dialog.Volume = 50;
                m_globalParam.dialogManager.OpenDialog(dlgParam);

                if (iMediaDir == 0x00000008)
                {
                    dialog.BackgroundImage = global::EvneTra.Properties.Resources.SoundOnlyBack;
                    dialog.BackgroundImageLayout = ImageLayout.Center;
                }
            }
            else
            {
                DialogNode dlgNode = m_globalParam.dialogManager.FindDialogNodeWithData(dlgParam);
                if (dlgNode != null)
                {
                    VideoDialog dialog = (VideoDialog)(dlgNode.GetDialogParam().PlayControl);
                    if (dialog != null)
                    {
                        dialog.setOpeningText("");
                    }
                    dlgNode.ManuallyClose = true;
                }
                m_globalParam.dialogManager.CloseDialog(dlgParam);
            }
        }

        /// <summary>
        /// Changes the direction of the selected channel's session only when that session is
        /// already open; it never opens one.
        /// </summary>
        private void UpdateAV_MultiDialog(int iMediaDir)
        {
            MapReviewTreeType node = treeViewGpsPu.SelectedNode as MapReviewTreeType;
            if (node == null)
            {
                return;
            }
            if (!node.BChannelNode())
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Parent.Name);

            if (pu == null || pu.channel == null || pu.channel.deviceInfo == null)
            {
                return;
            }

            foreach (CuSession.Channel channel in pu.channel.deviceInfo)
            {
                if (channel != null && channel.channelNo == node.ChannelNo)
                {
                    DialogParam dlgParam = BuildPuDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                        channel.parent.Name, channel.parent.id, channel.channelNo);
                    if (dlgParam == null)
                    {
                        return;
                    }

                    dlgParam.MediaDirection = iMediaDir;
                    if (m_globalParam.dialogManager.IsOpenDialog(dlgParam))
                    {
                        m_globalParam.dialogManager.UpdateDialog(dlgParam);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Unlike OpenAV_MultiDialog, this never closes. It opens the session if none exists, or
        /// updates an open one only when its direction differs from the requested one.
        /// </summary>
        public void OpenAV_MultiDialog_ForAction(CuSession.Channel channel, int iMediaDir)
        {
            if (channel == null || channel.parent == null)
            {
                return;
            }
            CuSession.Pu puInfo = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, channel.parent.id);
            if (puInfo == null)
            {
                return;
            }

            if (!toolStripMenuItemDispVideo_Right.Checked && !toolStripMenuItemDispVideo_Bottom.Checked)
            {
                toolStripMenuItemDispVideo_Right.Checked = true;
            }
            m_globalParam.mapPanel.showVideoPanel();

            DialogParam dlgParam = BuildPuDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
               puInfo.Name, puInfo.id, channel.channelNo);
            if (dlgParam == null)
            {
                return;
            }
            dlgParam.MediaDirection = iMediaDir;
            if (!m_globalParam.dialogManager.IsExistDialog(dlgParam))
            {
                VideoDialog dialog = m_globalParam.mapPanel.getUnUsedDialog();
                if (dialog == null)
                {
                    return;
                }
                dlgParam.PlayControl = dialog;
                dialog.setOpeningText(channel.parent.Name + " " + channel.channelName);
                dialog.Volume = 50;
                m_globalParam.dialogManager.OpenDialog(dlgParam);
            }
            else
            {
                if (m_globalParam.dialogManager.IsOpenDialog(dlgParam))
                {
                    DialogNode dlgNode = m_globalParam.dialogManager.FindDialogNodeWithData(dlgParam);
                    if (dlgNode != null && dlgNode.GetDialogParam().MediaDirection != iMediaDir)
                    {
                        m_globalParam.dialogManager.UpdateDialog(dlgParam);
                    }
                }
            }
        }

        /// <summary>
        /// Open-only form of StartOrStopIntercom: an intercom that is already open is left running.
        /// </summary>
        public void OpenIntercom_MultiDialog_ForAction(CuSession.Pu pu)
        {
            if (pu == null || pu.channel == null || pu.channel.deviceInfo == null || pu.channel.deviceInfo.Count < 1 ||
                pu.channel.deviceInfo[0] == null)
            {
                return;
            }
            DialogParam dlgParam = BuildPuDialogParam(m_globalParam.garnemexSession.DefaultSessionName, pu.Name, pu.id, 0);
            if (dlgParam == null)
            {
                return;
            }
            dlgParam.MediaDirection = 0x0000000C;
            if (!m_globalParam.dialogManager.IsOpenDialog(dlgParam))
            {
                m_globalParam.dialogManager.OpenDialog(dlgParam);
            }
        }

        #region PU ContextMenu Event
        /// <summary>
        /// Finds the selected channel among its device's channels, ensures a video layout, and
        /// toggles the stream with the node's stored direction.
        /// </summary>
        private void VideoReview_ChannelMenu_TransportCtrl_Click(object sender, EventArgs e)
        {
            MapReviewTreeType node = treeViewGpsPu.SelectedNode as MapReviewTreeType;
            if (node == null)
            {
                return;
            }
            if (!node.BChannelNode())
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Parent.Name);

            if (pu == null || pu.channel == null || pu.channel.deviceInfo == null)
            {
                return;
            }

            foreach (CuSession.Channel channel in pu.channel.deviceInfo)
            {
                if (channel != null && channel.channelNo == node.ChannelNo)
                {
                    if (!toolStripMenuItemDispVideo_Right.Checked && !toolStripMenuItemDispVideo_Bottom.Checked)
                    {
                        toolStripMenuItemDispVideo_Right.Checked = true;
                    }
                    m_globalParam.mapPanel.showVideoPanel();
                    OpenAV_MultiDialog(channel, node.MediaDir);
                    break;
                }
            }
        }

        /// <summary>
        /// Stores the chosen direction on channel nodes only; any other node is left unchanged.
        /// </summary>
        private void modifyChannelNodeMediaDir(MapReviewTreeType node, int iMediaDir)
        {
            if (node != null && node.BChannelNode())
            {
                node.MediaDir = iMediaDir;
            }
        }

        /// <summary>
        /// These items are not CheckOnClick, so Checked still holds the old state, and an
        /// already-ticked choice returns at once. Otherwise the three ticks are made exclusive, a
        /// running session is switched, and the node remembers the direction for the next start.
        /// </summary>
        private void VideoReview_ChannelMenu_BothAV_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (VideoReview_ChannelMenu_BothAV.Checked)
            {//已经是该状态
                return;
            }
            VideoReview_ChannelMenu_BothAV.Checked = true;
            VideoReview_ChannelMenu_OnlyVideo.Checked = false;
            VideoReview_ChannelMenu_OnlyAudio.Checked = false;

            UpdateAV_MultiDialog(0x0000000A);
            if (m_currentNode != null)
            {
                modifyChannelNodeMediaDir(m_currentNode as MapReviewTreeType, 0x0000000A);
            }
        }

        private void VideoReview_ChannelMenu_OnlyVideo_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (VideoReview_ChannelMenu_OnlyVideo.Checked)
            {//已经是该状态
                return;
            }
            VideoReview_ChannelMenu_BothAV.Checked = false;
            VideoReview_ChannelMenu_OnlyVideo.Checked = true;
            VideoReview_ChannelMenu_OnlyAudio.Checked = false;

            UpdateAV_MultiDialog(0x00000002);
            if (m_currentNode != null)
            {
                modifyChannelNodeMediaDir(m_currentNode as MapReviewTreeType, 0x00000002);
            }
        }

        private void VideoReview_ChannelMenu_OnlyAudio_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (VideoReview_ChannelMenu_OnlyAudio.Checked)
            {//已经是该状态
                return;
            }
            VideoReview_ChannelMenu_BothAV.Checked = false;
            VideoReview_ChannelMenu_OnlyVideo.Checked = false;
            VideoReview_ChannelMenu_OnlyAudio.Checked = true;

            UpdateAV_MultiDialog(0x00000008);
            if (m_currentNode != null)
            {
                modifyChannelNodeMediaDir(m_currentNode as MapReviewTreeType, 0x00000008);
            }
        }

        private void VideoReview_PUMenu_SpeakCtrl_Click(object sender, EventArgs e)
        {
            MapReviewTreeType node = treeViewGpsPu.SelectedNode as MapReviewTreeType;
            if (node == null)
            {
                return;
            }
            if (!node.BPuNode())
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);
            StartOrStopIntercom(pu);
        }

        /// <summary>
        /// Device-side capture starts for the selected channel, which is looked up by its parent
        /// device's Name and the node's ChannelNo.
        /// </summary>
        private void VideoReview_ChannelMenu_PuCaptureBegin_Click(object sender, EventArgs e)
        {
            string szErrorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "START_DEVICE_SHOOT_FAIL", "启动设备远端抓图失败");
            MapReviewTreeType node = treeViewGpsPu.SelectedNode as MapReviewTreeType;

            if (node == null || !node.BChannelNode())
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                CuToInterface.showWinMsgBox(szErrorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName,
                node.Parent.Name, node.ChannelNo);
            if (channel == null)
            {
                CuToInterface.showWinMsgBox(szErrorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            m_globalParam.CuAdapter.puCaptureBegin(channel, true);
        }

        /// <summary>
        /// Same lookup as the begin handler; the false argument stops the capture.
        /// </summary>
        private void VideoReview_ChannelMenu_PuCaptureStop_Click(object sender, EventArgs e)
        {
            string szErrorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "START_DEVICE_SHOOT_FAIL", "启动设备远端抓图失败");
            MapReviewTreeType node = treeViewGpsPu.SelectedNode as MapReviewTreeType;

            if (node == null || !node.BChannelNode())
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                CuToInterface.showWinMsgBox(szErrorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName,
                node.Parent.Name, node.ChannelNo);
            if (channel == null)
            {
                CuToInterface.showWinMsgBox(szErrorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            m_globalParam.CuAdapter.puCaptureBegin(channel, false);
        }

        /// <summary>
        /// The "NRU_" argument selects the platform-side capture instead of the device-side one.
        /// </summary>
        private void VideoReview_ChannelMenu_NRUCaptureStart_Click(object sender, EventArgs e)
        {
            string szErrorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "START_DEVICE_SHOOT_FAIL", "启动设备远端抓图失败");
            MapReviewTreeType node = treeViewGpsPu.SelectedNode as MapReviewTreeType;

            if (node == null || !node.BChannelNode())
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                CuToInterface.showWinMsgBox(szErrorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName,
                node.Parent.Name, node.ChannelNo);
            if (channel == null)
            {
                CuToInterface.showWinMsgBox(szErrorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            m_globalParam.CuAdapter.puCaptureBegin(channel, true, "NRU_");
        }

        /// <summary>
        /// Platform-side counterpart of the device stop handler.
        /// </summary>
        private void VideoReview_ChannelMenu_NRUCaptureStop_Click(object sender, EventArgs e)
        {
            string szErrorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "START_DEVICE_SHOOT_FAIL", "启动设备远端抓图失败");
            MapReviewTreeType node = treeViewGpsPu.SelectedNode as MapReviewTreeType;

            if (node == null || !node.BChannelNode())
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                CuToInterface.showWinMsgBox(szErrorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName,
                node.Parent.Name, node.ChannelNo);
            if (channel == null)
            {
                CuToInterface.showWinMsgBox(szErrorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            m_globalParam.CuAdapter.puCaptureBegin(channel, false, "NRU_");
        }

        /// <summary>
        /// The four remote-record handlers share one body, and sender picks device or platform,
        /// start or stop. The channel number is parsed from the node's Name, so channel node names
        /// must be decimal numbers, or int.Parse throws.
        /// </summary>
        private void VideoReview_ChannelMenu_PuRecordBegin_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            MapReviewTreeType node = treeViewGpsPu.SelectedNode as MapReviewTreeType;

            if (node == null || !node.BChannelNode())
            {
                return;
            }
            CuSession.Channel channel = null;

            if (item == null)
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                string szMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NOT_LOGIN_SERVER", "未登录服务器");
                CuToInterface.showWinMsgBox(szMai, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            
            channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, node.Parent.Name, int.Parse(node.Name));
            if (channel == null)
            {
                string strFaild = MultiLanguage.ConvertString("SHOW_BOX_MSG", "FAIL", "失败");
                CuToInterface.showWinMsgBox(item.Text + strFaild + ".", MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            if (item == VideoReview_ChannelMenu_PuRecordBegin)
            {
                m_globalParam.CuAdapter.PuManualRemoteRecord(channel, true);
            }
            else if (item == VideoReview_ChannelMenu_PuRecordEnd)
            {
                m_globalParam.CuAdapter.PuManualRemoteRecord(channel, false);
            }
            else if (item == VideoReview_ChannelMenu_BvRecordBegin)
            {
                m_globalParam.CuAdapter.BvManualRemoteRecord(channel, true);
            }
            else if (item == VideoReview_ChannelMenu_BvRecordEnd)
            {
                m_globalParam.CuAdapter.BvManualRemoteRecord(channel, false);
            }
        }

        /// <summary>
        /// Same body as the record-begin handler; sender being the device-stop item selects the
        /// device stop.
        /// </summary>
        private void VideoReview_ChannelMenu_PuRecordEnd_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            MapReviewTreeType node = treeViewGpsPu.SelectedNode as MapReviewTreeType;

            if (node == null || !node.BChannelNode())
            {
                return;
            }
            CuSession.Channel channel = null;

            if (item == null)
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                string szMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NOT_LOGIN_SERVER", "未登录服务器");
                CuToInterface.showWinMsgBox(szMai, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, node.Parent.Name, int.Parse(node.Name));
            if (channel == null)
            {
                string strFaild = MultiLanguage.ConvertString("SHOW_BOX_MSG", "FAIL", "失败");
                CuToInterface.showWinMsgBox(item.Text + strFaild + ".", MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            if (item == VideoReview_ChannelMenu_PuRecordBegin)
            {
                m_globalParam.CuAdapter.PuManualRemoteRecord(channel, true);
            }
            else if (item == VideoReview_ChannelMenu_PuRecordEnd)
            {
                m_globalParam.CuAdapter.PuManualRemoteRecord(channel, false);
            }
            else if (item == VideoReview_ChannelMenu_BvRecordBegin)
            {
                m_globalParam.CuAdapter.BvManualRemoteRecord(channel, true);
            }
            else if (item == VideoReview_ChannelMenu_BvRecordEnd)
            {
                m_globalParam.CuAdapter.BvManualRemoteRecord(channel, false);
            }
        }

        /// <summary>
        /// Same body again; the platform-start item selects BvManualRemoteRecord with true.
        /// </summary>
        private void VideoReview_ChannelMenu_BvRecordBegin_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            MapReviewTreeType node = treeViewGpsPu.SelectedNode as MapReviewTreeType;

            if (node == null || !node.BChannelNode())
            {
                return;
            }
            CuSession.Channel channel = null;

            if (item == null)
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                string szMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NOT_LOGIN_SERVER", "未登录服务器");
                CuToInterface.showWinMsgBox(szMai, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, node.Parent.Name, int.Parse(node.Name));
            if (channel == null)
            {
                string strFaild = MultiLanguage.ConvertString("SHOW_BOX_MSG", "FAIL", "失败");
                CuToInterface.showWinMsgBox(item.Text + strFaild + ".", MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            if (item == VideoReview_ChannelMenu_PuRecordBegin)
            {
                m_globalParam.CuAdapter.PuManualRemoteRecord(channel, true);
            }
            else if (item == VideoReview_ChannelMenu_PuRecordEnd)
            {
                m_globalParam.CuAdapter.PuManualRemoteRecord(channel, false);
            }
            else if (item == VideoReview_ChannelMenu_BvRecordBegin)
            {
                m_globalParam.CuAdapter.BvManualRemoteRecord(channel, true);
            }
            else if (item == VideoReview_ChannelMenu_BvRecordEnd)
            {
                m_globalParam.CuAdapter.BvManualRemoteRecord(channel, false);
            }
        }

        /// <summary>
        /// Same body; the platform-stop item selects BvManualRemoteRecord with false.
        /// </summary>
        private void VideoReview_ChannelMenu_BvRecordEnd_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            MapReviewTreeType node = treeViewGpsPu.SelectedNode as MapReviewTreeType;

            if (node == null || !node.BChannelNode())
            {
                return;
            }
            CuSession.Channel channel = null;

            if (item == null)
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                string szMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NOT_LOGIN_SERVER", "未登录服务器");
                CuToInterface.showWinMsgBox(szMai, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, node.Parent.Name, int.Parse(node.Name));
            if (channel == null)
            {
                string strFaild = MultiLanguage.ConvertString("SHOW_BOX_MSG", "FAIL", "失败");
                CuToInterface.showWinMsgBox(item.Text + strFaild + ".", MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            if (item == VideoReview_ChannelMenu_PuRecordBegin)
            {
                m_globalParam.CuAdapter.PuManualRemoteRecord(channel, true);
            }
            else if (item == VideoReview_ChannelMenu_PuRecordEnd)
            {
                m_globalParam.CuAdapter.PuManualRemoteRecord(channel, false);
            }
            else if (item == VideoReview_ChannelMenu_BvRecordBegin)
            {
                m_globalParam.CuAdapter.BvManualRemoteRecord(channel, true);
            }
            else if (item == VideoReview_ChannelMenu_BvRecordEnd)
            {
                m_globalParam.CuAdapter.BvManualRemoteRecord(channel, false);
            }
        }
        #endregion

        /// <summary>
        /// Keeps the two layout menu items in line with the selector: HIDE unchecks both,
        /// HORIZONTAL means bottom and VERTICAL means right. The panel is then refreshed.
        /// </summary>
        private void mapReviewCtrlsSelection1_OnDisplayModeChanged(MapReviewCtrlsSelection.DisplayMode mode)
        {
            if (mode == MapReviewCtrlsSelection.DisplayMode.HIDE)
            {
                toolStripMenuItemDispVideo_Right.Checked = false;
                toolStripMenuItemDispVideo_Bottom.Checked = false;
            }
            else if (mode == MapReviewCtrlsSelection.DisplayMode.HORIZONTAL)
            {
                toolStripMenuItemDispVideo_Right.Checked = false;
                toolStripMenuItemDispVideo_Bottom.Checked = true;
            }
            else if (mode == MapReviewCtrlsSelection.DisplayMode.VERTICAL)
            {
                toolStripMenuItemDispVideo_Right.Checked = true;
                toolStripMenuItemDispVideo_Bottom.Checked = false;
            }
            m_globalParam.mapPanel.showVideoPanel();
        }

        /// <summary>
        /// Changing the selector's mode can raise OnDisplayModeChanged, which updates the layout
        /// items.
        /// </summary>
        public void setVideoPanelMode(MapReviewCtrlsSelection.DisplayMode mode)
        {
            mapReviewCtrlsSelection1.SetMode(mode);
        }

        /// <summary>
        /// Rebuilds the map: drops the session state, then destroys and recreates the map panel.
        /// The tree is rebuilt in any case, including when no map reviewer exists.
        /// </summary>
        public void refreshMapPlane()
        {
            if (m_globalParam.mapReviewer != null)
            {
                m_globalParam.mapReviewer.onSessionDisconnect();
                m_globalParam.mapReviewer.delMapPanel(m_globalParam.mapPanel.MapPanel.Panel1);
                m_globalParam.mapReviewer.createMapPanel(m_globalParam.mapPanel.MapPanel.Panel1);
            }
            showMapGpsPuTree();//清理时会销毁红点
        }

        #region dispitch
        /// <summary>
        /// Select toggles device selection on the map. Create-conference starts a conference for
        /// the selected devices, but only when the switch is on and the list is not empty. Refresh
        /// rebuilds the map.
        /// </summary>
        private void mapReviewCtrlsSelection1_OnDispitchOperateClick(MapReviewCtrlsSelection.DispitchOperateMode mode, MapReviewCtrlsSelection.SwitchStatus switchStatus)
        {
            if (mode == MapReviewCtrlsSelection.DispitchOperateMode.SELECT_PU)
            {
                onDoSelectPu();
            }
            else if (mode == MapReviewCtrlsSelection.DispitchOperateMode.CREATE_CONF_AND_SHOW &&
                switchStatus == MapReviewCtrlsSelection.SwitchStatus.ON)
            {
                if (_szmap_selectd_puid != null && _szmap_selectd_puid.Count > 0)
                {
                    m_globalParam.dispitchWindow.CreateConfAndStart(_szmap_selectd_puid);
                }
            }
            else if (mode == MapReviewCtrlsSelection.DispitchOperateMode.REFRESH_MAP)
            {
                if (m_globalParam.mapReviewer != null)
                {
                    refreshMapPlane();
                }
            }
        }

        /// <summary>
        /// The value sent on the next select toggle; it flips only after the map accepts the
        /// request.
        /// </summary>
        bool isSelect = true;
        /// <summary>
        /// The status shown is the value just sent (ON after enabling selection), then the field
        /// flips for the next click.
        /// </summary>
        private void onDoSelectPu()
        {
            if (m_globalParam.mapReviewer != null)
            {
                int ret = m_globalParam.mapReviewer.EnableSelectPu(isSelect);
                if (BVSDKAdapter.SUCCEEDED(ret))
                {
                    mapReviewCtrlsSelection1.SelectPuStatus = isSelect ? MapReviewCtrlsSelection.SwitchStatus.ON : MapReviewCtrlsSelection.SwitchStatus.OFF;
                    isSelect = !isSelect;
                }
            }
        }

        /// <summary>
        /// Device ids chosen for dispatch; null until a map selection or a tree check creates it.
        /// onMapDoSelectPuOver replaces it with the caller's list, which is kept as the same
        /// object, not copied.
        /// </summary>
        List<string> _szmap_selectd_puid;
        /// <summary>
        /// Applies a finished map selection: stores the list, ticks the matching tree nodes and
        /// updates the dispatch button.
        /// </summary>
        public void onMapDoSelectPuOver(List<string> szPuids)
        {
            _szmap_selectd_puid = szPuids;
            updateNodes(szPuids);
            updataDispitch();
        }

        /// <summary>
        /// Empties the selection and switches the dispatch button off.
        /// </summary>
        private void dispitchInit()
        {
            if (_szmap_selectd_puid != null)
                _szmap_selectd_puid.Clear();
            mapReviewCtrlsSelection1.DispitchStatus = MapReviewCtrlsSelection.SwitchStatus.OFF;
        }

        /// <summary>
        /// The button is ON when at least one device is selected and OFF otherwise; the list must
        /// not be null.
        /// </summary>
        private void updataDispitch()
        {
            if (_szmap_selectd_puid.Count > 0)
            {
                mapReviewCtrlsSelection1.DispitchStatus = MapReviewCtrlsSelection.SwitchStatus.ON;
            }
            else
            {
                mapReviewCtrlsSelection1.DispitchStatus = MapReviewCtrlsSelection.SwitchStatus.OFF;
            }
        }

        /// <summary>
        /// Ticks exactly the top-level nodes whose Name is in the list and unticks the rest.
        /// isAfterCheck is off during each change, so AfterCheck does not animate markers or edit
        /// the list.
        /// </summary>
        private void updateNodes(List<string> szPuids)
        {
            if (SessionNode == null) return;
            foreach (MapReviewTreeType item in SessionNode.Nodes)
            {
                isAfterCheck = false;
                item.Checked = false;
                foreach (string id in szPuids)
                {
                    if (item.Name == id)
                    {
                        item.Checked = true;
                        break;
                    }
                }
                isAfterCheck = true;
            }
        }

        /// <summary>
        /// When false, AfterCheck ignores tick changes; code that sets Checked itself clears it.
        /// </summary>
        bool isAfterCheck = true;
        /// <summary>
        /// Ticking the root ticks or unticks every non-folder child, and each of those changes runs
        /// this handler in turn. A child change animates its map marker, adds or removes its id in
        /// the selection without duplicates, and updates the dispatch button.
        /// </summary>
        private void treeViewGpsPu_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (isAfterCheck)
            {
                MapReviewTreeType tvNode = e.Node as MapReviewTreeType;
                if (tvNode != null)
                {
                    if (tvNode == treeViewGpsPu.Nodes[0])
                    {
                        foreach (MapReviewTreeType item in treeViewGpsPu.Nodes[0].Nodes)
                        {
                            if (item.MapReviewNodeType != MapReviewTreeType.NodeType.PuFolder)
                            {
                                item.Checked = tvNode.Checked;
                            }
                        }
                    }
                    else
                    {
                        if (m_globalParam.mapReviewer != null)
                        {
                            m_globalParam.mapReviewer.AnimationOperateMarkerPointByPuid(tvNode.Checked, tvNode.Name);
                        }
                        if (_szmap_selectd_puid == null)
                        {
                            _szmap_selectd_puid = new List<string>();
                        }
                        if (tvNode.Checked)
                        {
                            if (!_szmap_selectd_puid.Contains(tvNode.Name))
                                _szmap_selectd_puid.Add(tvNode.Name);
                        }
                        else
                        {
                            if (_szmap_selectd_puid.Contains(tvNode.Name))
                                _szmap_selectd_puid.Remove(tvNode.Name);
                        }
                        updataDispitch();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Sends TVM_SETITEM with a state-image index of 0, which removes the checkbox from that
        /// node only.
        /// </summary>
        void HideCheckBox(TreeView tvw, TreeNode node)
        {
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            SendMessage(tvw.Handle, (int)TVM_SETITEM, IntPtr.Zero, ref tvi);
        }

        /// <summary>
        /// The tree uses owner-drawn text. The text is split on '[', '|' and ']', with empty parts
        /// dropped: the first part is drawn black, and the second gray, just after it. A single
        /// part is drawn for the root only when the root is scrolled into view, and for a child
        /// only when it is indented beyond its parent; device nodes are gray and others black.
        /// </summary>
        private void treeViewGpsPu_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }

            MapReviewTreeType node = e.Node as MapReviewTreeType;
            if(node.MapReviewNodeType == MapReviewTreeType.NodeType.PuFolder)
            {//隐藏folder的checkbox
                // Runs on each paint of a folder node, so folders never show a checkbox even
                // though CheckBoxes is enabled for the tree.
                HideCheckBox(this.treeViewGpsPu, e.Node);
            }

            // 定义分隔符
            string delimiterStr = "[|]";
            // Three separator characters; "Name[abc]" splits into "Name" and "abc".
            char[] delimiter = delimiterStr.ToCharArray();
            // 分隔目标字符串
            string[] str = e.Node.Text.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
            
            Font font = treeViewGpsPu.Font;
            SizeF size = e.Graphics.MeasureString(str[0], font);
            
            PointF pt; 
            // Centers the text vertically: with a 24-pixel row (the designer's ItemHeight) and
            // text 14 pixels high, it is drawn 5 pixels below the row top.
            pt = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - size.Height) / 2);

            MapReviewTreeType mapNode = e.Node as MapReviewTreeType;
            if (str.Length > 1)
            {
                e.Graphics.DrawString(str[0], font, Brushes.Black, pt);
                e.Graphics.DrawString(str[1], font, Brushes.Gray,
                    new PointF(e.Node.Bounds.Left + size.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - size.Height) / 2));
            }
            else
            {
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                    {
                        e.Graphics.DrawString(str[0], font, Brushes.Black, pt);
                    }
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Bounds.X < e.Node.Bounds.X)
                    {
                        // 这是pu或者设备节点
                        if ((e.Node as MapReviewTreeType).BPuNode())
                        {
                            e.Graphics.DrawString(str[0], font, Brushes.Gray, pt);
                        }
                        else
                        {
                            e.Graphics.DrawString(str[0], font, Brushes.Black, pt);
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// The begin and end items share this handler. The channel comes from the last clicked node
        /// and its parent; the SDK mode is switched to the device-side variant before the request,
        /// and the channel's sound-record status and the begin tick follow the choice.
        /// </summary>
        private void tsmiPuSoundRecord_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            CuSession.Channel channel = null;

            if (item == null)
            {
                return;
            }
            // Without a session or a resolvable channel a tip is shown instead, if the interface
            // object exists.
            if(m_globalParam == null || m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                string strMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NOT_LOGIN_SERVER", "未登录服务器");
                if(m_globalParam.cuToInterface != null)
                {
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(strMai), CuToInterface.SHOW_MSG_TYPE.TIPS);
                }
                return;
            }
            if(m_currentNode != null && m_currentNode.Parent != null)
            {
                channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, 
                    m_currentNode.Parent.Name, int.Parse(m_currentNode.Name));
            }

            if(channel == null)
            {
                string strFaild = MultiLanguage.ConvertString("SHOW_BOX_MSG", "FAIL", "失败");

                if(m_globalParam.cuToInterface != null)
                {
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(item.Text + strFaild + "."), CuToInterface.SHOW_MSG_TYPE.TIPS);
                }
                return;
            }

            // The mode is set before the record call, so the adapter sees the device-side setting
            // when it runs.
            m_globalParam.difVideoAudio = BVSDKAdapter.EDifVideoAudio.eDVA_3rdSDK;

            if (item == tsmiPuSoundRecordBegin)
            {              
                m_globalParam.CuAdapter.PuManualRemoteSoundRecord(channel, true);
                channel.soudRecordStatus = BVSDKAdapter.SOUDRECORDSTATUS.SOUD_REC_PU_BEGIN;
                tsmiPuSoundRecordBegin.Checked = true;
            }
            else if (item == tsmiPuSoundRecordEnd)
            { 
                m_globalParam.CuAdapter.PuManualRemoteSoundRecord(channel, false);
                channel.soudRecordStatus = BVSDKAdapter.SOUDRECORDSTATUS.SOUD_REC_PU_END;
                tsmiPuSoundRecordBegin.Checked = false;
            }
        }

        /// <summary>
        /// Platform-side counterpart of tsmiPuSoundRecord_Click: it sets the other SDK mode, calls
        /// BvManualRemoteSoundRecord and records the platform begin or end status. It reads
        /// m_currentNode and its parent without a null check.
        /// </summary>
        private void VideoReview_ChannelMenu_BvSoundRecord_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            CuSession.Channel channel = null;

            if(item == null)
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                string strMai = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NOT_LOGIN_SERVER", "未登录服务器");
                CuToInterface.showWinMsgBox(strMai, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName,
                m_currentNode.Parent.Name, int.Parse(m_currentNode.Name));
            if(channel == null)
            {
                string strFaild = MultiLanguage.ConvertString("SHOW_BOX_MSG", "FAIL", "失败");
                CuToInterface.showWinMsgBox(item.Text + strFaild + ".", MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            m_globalParam.difVideoAudio = BVSDKAdapter.EDifVideoAudio.eDVA_3rdSight;

            if(item == VideoReview_ChannelMenu_BvSoundRecordBegin)
            {
                m_globalParam.CuAdapter.BvManualRemoteSoundRecord(channel, true);
                channel.soudRecordStatus = BVSDKAdapter.SOUDRECORDSTATUS.SOUD_REC_GB_BEGIN;
                VideoReview_ChannelMenu_BvSoundRecordBegin.Checked = true;
            }
            else if(item == VideoReview_ChannelMenu_BvSoundRecordEnd)
            {
                m_globalParam.CuAdapter.BvManualRemoteSoundRecord(channel, false);
                channel.soudRecordStatus = BVSDKAdapter.SOUDRECORDSTATUS.SOUD_REC_GB_END;
                VideoReview_ChannelMenu_BvSoundRecordBegin.Checked = false;
            }
        }
    }

}
