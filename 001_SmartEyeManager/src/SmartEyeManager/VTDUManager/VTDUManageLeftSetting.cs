/*
 * Shows the VTDU list as a tree in a left-hand panel and passes clicks on to a shared detail view.
 * getVtduList sends a list request through the SDK adapter, and onGetVtduList later rebuilds the
 * tree from the reply. A click stores the node as the current node, puts the vtduInfo view into
 * the main panel, clears it, and sends info and channel-status requests for that VTDU. The replies
 * come back through onGetVtduInfo and onGetChannelStatusInfo, which show data only when the
 * reply's ID matches the current node, so replies for an earlier click are dropped. The session,
 * SDK handle and main page are shared through ManagerGlobalParam.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

#endregion

namespace SmartEyeManager.VTDUManager
{
    public class VTDUManageLeftSetting : UserControl
    {
        #region 构造、析构函数

        /// <summary>
        /// The shared parameter object is stored after the designer setup and is used by every
        /// request and display method below.
        /// </summary>
        public VTDUManageLeftSetting(ManagerGlobalParam globalParam)
        {
            InitializeComponent();
            this.m_globalParam = globalParam;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(VTDUManageLeftSetting));
            this.treeViewVTDUList = new TreeView();
            this.imageListVTDU = new ImageList(this.components);
            this.SuspendLayout();
            // 
            // treeViewVTDUList
            // 
            this.treeViewVTDUList.Dock = DockStyle.Fill;
            this.treeViewVTDUList.HideSelection = false;
            this.treeViewVTDUList.ImageIndex = 0;
            this.treeViewVTDUList.ImageList = this.imageListVTDU;
            this.treeViewVTDUList.Location = new Point(0, 0);
            this.treeViewVTDUList.Name = "treeViewVTDUList";
            this.treeViewVTDUList.SelectedImageIndex = 0;
            this.treeViewVTDUList.Size = new Size(285, 502);
            this.treeViewVTDUList.TabIndex = 0;
            this.treeViewVTDUList.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeViewVTDUList_NodeMouseClick);
            // 
            // imageListVTDU
            // 
            this.imageListVTDU.ImageStream = (ImageListStreamer)resources.GetObject("imageListVTDU.ImageStream");
            this.imageListVTDU.TransparentColor = Color.Transparent;
            this.imageListVTDU.Images.SetKeyName(0, "Vtdu.png");
            this.imageListVTDU.Images.SetKeyName(1, "VtduOffline.png");
            // 
            // VTDUManageLeftSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treeViewVTDUList);
            this.Name = "VTDUManageLeftSetting";
            this.Size = new Size(285, 502);
            this.Load += new EventHandler(this.VTDUManageLeftSetting_Load);
            this.ResumeLayout(false);
        }

        #endregion

        #region VTDU管理左树方法

        /// <summary>
        /// 执行BVCU_Method_VtduGetList，获取VTDU列表
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object getVtduList(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            // A non-null obj that is not a NetCommand, or whose commandData is not a Session,
            // throws InvalidCastException here.
            var cmd = (SelraRix.NetworkCmdSend.NetCommand) obj;
            var data = (SelraRix.CuSession.Session) cmd.commandData;

            // Without a default session no request is sent and the tree stays as it is.
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                //向BVCU发送获取VTDU列表请求
                SelraRix.BVSDKAdapter.ManagedLayer_VtduGetList(
                    m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session);
            }

            // The same value 10002 is returned whether or not a request was sent, so the caller
            // cannot use it to tell if a session existed.
            return 10002;
        }

        /// <summary>
        /// 根据VTDU列表创建树节点
        /// </summary>
        /// <param name="vtduList"></param>
        public void onGetVtduList(SelraRix.GARNEMEX_VTDUCFG_VTDUItem[] vtduList)
        {
            // The tree is rebuilt from scratch on each reply, so the list shown is always the
            // latest reply and duplicates never build up.
            treeViewVTDUList.Nodes.Clear();
            //要创建的节点、和值
            foreach (var item in vtduList)
            {
                #region VTDU列表并显示

                // The node's Name holds the VTDU ID, and the click handler and both reply filters
                // match on it.
                var node = new TreeNode();
                //获得VTDU的ID作为节点的名称
                node.Name = item.szID;
                // For example, szName "" with szID "v1" shows "v1". An iOnlineStatus of 1 picks
                // the online icon, and any other value picks the offline icon.
                if(item.szName.Length > 0)
                    //判断名称是否存在，存在的话返回名称
                    node.Text = item.szName;
                else
                    //若不存在，显示ID
                    node.Text = item.szID;
                //判断VTDU是否在线
                node.ImageIndex = node.SelectedImageIndex = item.iOnlineStatus == 1 ? IMG_IDX_VTDU_ONLINE : IMG_IDX_VTDU_OFFLINE;
                treeViewVTDUList.Nodes.Add(node);
                node.Expand();
                #endregion
            }
        }

        /// <summary>
        /// 请求获取指定VTDU的通道状态
        /// </summary>
        void getChannelStatus(string id)
        {
            var context = IntPtr.Zero;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                // The VTDU ID and channel index -1 are put into the struct and are also passed
                // directly as arguments to the SDK call below.
                var dialogInfo = new SelraRix.GARNEMEX_CMSCFG_DialogInfo
                {
                    szVTDUID = id,
                    iChannelIndex = -1
                };

                //非托管代码申请内存
                context = Marshal.AllocHGlobal(Marshal.SizeOf(dialogInfo));
                //将托管代码复制到申请的内存中
                Marshal.StructureToPtr(dialogInfo, context, false);

                // context points to an unmanaged copy of dialogInfo. When the call reports
                // failure, an error box is shown and the memory is released.
                if (!SelraRix.BVSDKAdapter.SUCCEEDED(
                    SelraRix.BVSDKAdapter.ManagedLayer_getLoginCMSChannelInfo(m_globalParam.garnemexSdkHandle,
                                                                              m_globalParam.garnemexSession.
                                                                                  DefaultSession.session,
                                                                              Encoding.UTF8.GetBytes(id),
                                                                              -1, context)))
                {
                    var msg = SelraRix.MultiLanguage.ConvertString("VTDUManageLeftSetting", "GET_CHANNEL_STATUS_FAILED",
                                                                   "获取通道状态失败");
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg),
                                                               SelraRix.CuToInterface.SHOW_MSG_TYPE.msg_show_box_err);
                    Marshal.FreeHGlobal(context);
                }
            }
        }

        /// <summary>
        /// The current node is set before the session check, so later replies are matched to the
        /// last node clicked even when no request could be sent.
        /// </summary>
        private void treeViewVTDUList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //每次点击 更新当前节点
            m_currentNode = e.Node;
            //Vtdu的ID，获得当前点击对象的Name
            m_globalParam.globalPage.vtduInfo.m_vtduId = m_currentNode.Name;
            // When there is no session, the method returns before the main panel is changed,
            // although the VTDU ID was already stored.
            if (m_globalParam == null || m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            //每次点击按钮 首先清除之前选中的
            m_globalParam.globalPage.panelMainPage.Controls.Clear();
            //改变对应窗口方向 填满父窗口
            m_globalParam.globalPage.vtduInfo.Dock = DockStyle.Fill;
            // The view is added and then cleared before any request goes out, so data from the
            // previous VTDU is not shown while new replies are pending.
            m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.vtduInfo);
            //清除VTDU管理模式（基本信息） vtdu
            m_globalParam.globalPage.vtduInfo.clearResource();
            //清除VTDU通道状态信息   vntd
            m_globalParam.globalPage.vtduInfo.clearChannelStatusResource();
            if (e.Node.Name != null)
            {
                //点击一个VTDU后，对应发送一个请求获取对应信息
                SelraRix.BVSDKAdapter.ManagedLayer_VtduGetInfo(m_globalParam.garnemexSdkHandle,
                                                               m_globalParam.garnemexSession.DefaultSession.session,
                                                               Encoding.UTF8.GetBytes(e.Node.Name));
                //当前的VTDU状态
                getChannelStatus(e.Node.Name);
            }
        }

        /// <summary>
        /// 根据VTDU ID显示对应信息
        /// </summary>
        /// <param name="vtdu"></param>
        public void onGetVtduInfo(SelraRix.GARNEMEX_VTDUCFG_VTDUInfo vtdu)
        {
            if (vtdu.szID == null)
            {
                return;
            }
            // Info for a VTDU other than the last one clicked is ignored.
            if (vtdu.szID.Equals(m_currentNode.Name))
            {
                m_globalParam.globalPage.vtduInfo.showVtduInfo(vtdu);
            }
        }

        public void onGetChannelStatusInfo(string vtduId, SelraRix.GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray)
        {
            if (vtduId == null)
            {
                return;
            }
            // Channel status is shown only for the current node, using the same rule as the info
            // reply.
            if (vtduId.Equals(m_currentNode.Name))
            {
                m_globalParam.globalPage.vtduInfo.showChannelStatusInfo(vtduId, dialogInfoArray);
            }
        }

        public void clearResource()
        {
            // Clears only the tree. m_currentNode keeps its last value.
            treeViewVTDUList.Nodes.Clear();
        }

        private void VTDUManageLeftSetting_Load(object sender, EventArgs e)
        {
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        #endregion

        #region 全局变量

        /// <summary>
        /// Indices 0 and 1 follow the image list key order set in InitializeComponent: Vtdu.png,
        /// then VtduOffline.png.
        /// </summary>
        private const int IMG_IDX_VTDU_ONLINE = 0; //VTDU在线图标序列号
        private const int IMG_IDX_VTDU_OFFLINE = 1; //VTDU离线图标序列号

        private IContainer components;
        private TreeView treeViewVTDUList;
        private ImageList imageListVTDU;
        private ManagerGlobalParam m_globalParam;
        private TreeNode m_currentNode; //当前节点，每次点击树的时候都会被赋值

        #endregion



    }
}
