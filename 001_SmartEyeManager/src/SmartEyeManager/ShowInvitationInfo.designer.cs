using System;
using System.Windows.Forms;
using static SelraRix.CuSession;
using System.Runtime.InteropServices;
using SelraRix;

namespace SmartEyeManager
{
    /// <summary>
    /// 告警处理——通知通道画面采用邀请方式进行传输
    /// </summary>
    public class ShowInvitationInfo : Form
    {
        #region 变量定义
        public const int GARNEMEX_SUBDEV_INDEXMAJOR_MIN_CHANNEL = 0;   /* 通道最小索引号 */
        public const int GARNEMEX_SUBDEV_INDEXMAJOR_MAX_CHANNEL = 65535;   /* 通道最大索引号 */

        private const int PU_ONLINE = 0;//设备节点状态:在线
        private const int PU_OFFLINE = 1;//设备节点状态:不在线
        private const int CHANNEL_ONLINE = 2;//通道节点状态:在线
        private const int CHANNEL_OFFLINE = 3;//通道节点状态:不在线

        private ManagerGlobalParam m_globalParam;//全局参数
        /// <summary>
        /// 通知通道画面采用邀请方式进行传输的邀请人信息
        /// </summary>
        public string szPuID = "";
        public int iChannelID = -1;

        private int m_iApplierId;//applierid

        private TreeNode m_currentNode;//当前tree节点
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="global">全局参数</param>
        public ShowInvitationInfo(ManagerGlobalParam global, int iApplierID)
        {
            m_globalParam = global;
            m_iApplierId = iApplierID;

            InitializeComponent();
        }

        /// <summary>
        /// 对话框初始化
        /// </summary>
        public void Init()
        {
            MessageBox.Show("对话框初始化");
        }

        /// <summary>
        /// 展示设备列表
        /// </summary>
        public void ShowPUList()
        {
            //用户登录时
            if (m_globalParam.garnemexSession.DefaultSession == null
                || !m_globalParam.garnemexSession.DefaultSession.status)
            {
                return;
            }

            //清楚树节点
            treeViewInvitationInfo.Nodes.Clear();

            //获得默认sessionName
            Session theSession = m_globalParam.garnemexSession.DefaultSession;
            if (null == theSession)//默认session为空
            {
                return;
            }

            //遍历其他session中指定的Pu
            foreach (Pu pu in m_globalParam.garnemexSession.PuList)
            {
                TreeNode puNode = new TreeNode(pu.Name);
                if (pu.id != null)
                {
                    puNode.Name = pu.id;
                }
                else
                {
                    puNode.Name = pu.Name;
                }

                if (pu.onlineStatus == true)
                {
                    puNode.ImageIndex = PU_ONLINE;
                    puNode.Checked = false;
                    treeViewInvitationInfo.Nodes.Add(puNode);
                    for (int j = 0; j < pu.channel.deviceInfo.Count; j++)
                    {
                        //添加通道节点
                        SelraRix.CuSession.Channel channel = (Channel)(pu.channel.deviceInfo[j]);
                        AddChannelNode(puNode, channel);
                    }
                }
            }
        }

        /// <summary>  
        ///  添加设备通道
        /// </summary>   
        private void AddChannelNode(TreeNode puNode, SelraRix.CuSession.Channel channel)
        {
            TreeNode channelNode = new TreeNode(channel.channelName);
            channelNode.Name = channel.channelNo.ToString();
            if (channel.onlineStatus == true)
            {
                channelNode.ImageIndex = channelNode.SelectedImageIndex = CHANNEL_ONLINE;
                if ((channel.channelNo >= 0) && (channel.channelNo <=GARNEMEX_SUBDEV_INDEXMAJOR_MAX_CHANNEL))
                {
                    puNode.Nodes.Insert(channel.channelNo, channelNode);
                }
            }
        }

        /// <summary>
        /// 获取被激发通道像所属Pu是第几个通道
        /// </summary>
        /// <param name="selectedNode">tree节点</param>
        /// <returns>激发通道所属Pu下通道的index值</returns>
        public int getSelectedNodeChannelID(TreeNode selectedNode)
        {
            int channelId = -1;
            if (null == m_globalParam.garnemexSession.DefaultSession)//默认
            {
                return -1;
            }

            if (null == selectedNode)
            {
                return -1;
            }

            Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, selectedNode.Parent.Name);
            if (null == pu)
            {
                return -1;
            }
            channelId = selectedNode.Index;
            return channelId;
        }

        /// <summary>
        /// 获取Node节点id
        /// </summary>
        /// <param name="selectedNode">tree节点</param>
        /// <returns>tree节点id</returns>
        public string getSelectedNodePuID(TreeNode selectedNode)
        {
            //用户登录时
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return null;
            }

            if (null == selectedNode)
            {
                return null;
            }

            if (null == selectedNode.Parent)
            {
                return null;
            }

            SelraRix.CuSession.Pu thePu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, selectedNode.Parent.Name);
            if (null == thePu)
            {
                return null;
            }

            string szID = null;
            szID = thePu.id;
            return szID;
        }

        /// <summary>
        /// 右键选择哪条通道影像
        /// </summary>
        private void treeViewInvitationInfo_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //清空
            m_currentNode = null;
            szPuID = null;
            iChannelID = -1;
            //用户登录时
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            //获取当前右键所在节点
            m_currentNode = e.Node;
            //高亮选中树节点
            treeViewInvitationInfo.SelectedNode = m_currentNode;

            //默认所有菜单项设为不可用
            ToolStripMenuItemVideoAudio.Enabled = false;
            ToolStripMenuItemVideoOnly.Enabled = false;
            ToolStripMenuItemAudioOnly.Enabled = false;
            ToolStripMenuItemTalkOnly.Enabled = false;

            if (null == m_currentNode)
            {
                return;
            }
            //给树结构对应通道根节点不进行处理
            //只对树结构二级节点作处理
            if (null == m_currentNode.Parent)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                //弹出菜单，使用鼠标位置作为参数显示菜单
                contextMenuStripInvitation.Show(MousePosition.X, MousePosition.Y);
                //激发通道信息
                //激发通道设备信息
                TreeNode puNode = m_currentNode.Parent;
                int channelNum = -1;
                channelNum = m_currentNode.Index;

                Pu targetPu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puNode.Name);
                if (null == targetPu)
                {
                    return;
                }
                //激发通道的通道信息
                SelraRix.CuSession.Channel curChannel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, targetPu.id, channelNum);
                if (null == curChannel)
                {
                    contextMenuStripInvitation.Enabled = false;
                    return;
                }
                else
                {
                    contextMenuStripInvitation.Enabled = true;
                }
                
                //根据当前通道支持的音视频方向处理
                if (curChannel.avDirection.videoRecv == true && curChannel.avDirection.audioRecv == true)//同传
                {
                    ToolStripMenuItemVideoAudio.Enabled = true;
                    ToolStripMenuItemVideoOnly.Enabled = true;
                    ToolStripMenuItemAudioOnly.Enabled = true;
                }
                else if (curChannel.avDirection.videoRecv == false && curChannel.avDirection.audioRecv == true)//只有音频
                {
                    ToolStripMenuItemAudioOnly.Enabled = true;
                    ToolStripMenuItemVideoAudio.Enabled = false;
                    ToolStripMenuItemVideoOnly.Enabled = false;
                }
                else if (curChannel.avDirection.videoRecv == true && curChannel.avDirection.audioRecv == false)//只有视频
                {
                    ToolStripMenuItemVideoOnly.Enabled = true;
                    ToolStripMenuItemAudioOnly.Enabled = false;
                    ToolStripMenuItemVideoAudio.Enabled = false;
                }
                if (curChannel.avDirection.audioSnd == true && curChannel.avDirection.audioRecv == true)//对讲
                {
                    ToolStripMenuItemTalkOnly.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 音视频同传
        /// </summary>
        private void ToolStripMenuItemVideoAudio_Click(object sender, EventArgs e)
        {
            //用户登录时
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (null == m_currentNode)//未选择节点
            {
                return;
            }
            if (DialogResult.Cancel == MessageBox.Show("确定邀请观看音视频？", "提示",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }
            szPuID = getSelectedNodePuID(m_currentNode);
            iChannelID = getSelectedNodeChannelID(m_currentNode);

            GARNEMEX_PUCFG_OpenDialog sendData;
            sendData = new GARNEMEX_PUCFG_OpenDialog();

            if (szPuID == null)
            {
                return;
            }
            sendData.szID = szPuID;

            if (-1 == iChannelID)
            {
                return;
            }
            sendData.iChannelIndex = iChannelID;//发起方在Pu上对应的通道ID
            sendData.iStreamIndex = -1;//iStreamIndex
            sendData.iAVStreamDir = 10;
            sendData.bRecord = 0;
            sendData.iApplierID = m_iApplierId;

            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandType = 131084;
            cmd.commandOper = -1;
            IntPtr changeMemPtr = Marshal.AllocHGlobal(Marshal.SizeOf(sendData));
            Marshal.StructureToPtr(sendData, changeMemPtr, false);
            cmd.userData = changeMemPtr;
            cmd.sendFunction = new NetworkCmdSend.NetCommand.SndCommandFunc(m_globalParam.userGroupInfo.InvitationOpenDialogProc);
            if (null != cmd.userData)
            {
                m_globalParam.netCmdSender.sendCmdImmediate(cmd);
            }
        }

        /// <summary>
        /// 单视频图像
        /// </summary>
        private void ToolStripMenuItemVideoOnly_Click(object sender, EventArgs e)
        {
            //用户登录时
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            if (null == m_currentNode)//未选择节点
            {
                return;
            }
            if (DialogResult.Cancel == MessageBox.Show(MultiLanguage.ConvertString("ShowInvitationInfo", "strIsRequestTransferVideo", "确定邀请传输音频？"), MultiLanguage.ConvertString("ShowInvitationInfo", "strToolTip", "提示"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }
            szPuID = getSelectedNodePuID(m_currentNode);
            iChannelID = getSelectedNodeChannelID(m_currentNode);

            GARNEMEX_PUCFG_OpenDialog sendData;
            sendData = new GARNEMEX_PUCFG_OpenDialog();

            if (szPuID == null)
            {
                return;
            }
            sendData.szID = szPuID;

            if (-1 == iChannelID)
            {
                return;
            }
            sendData.iChannelIndex = iChannelID;//发起方在Pu上对应的通道ID
            sendData.iStreamIndex = -1;//iStreamIndex
            sendData.iAVStreamDir = 2;
            sendData.bRecord = 0;
            sendData.iApplierID = m_iApplierId;

            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandType = 131084;
            cmd.commandOper = -1;
            IntPtr changeMemPtr = Marshal.AllocHGlobal(Marshal.SizeOf(sendData));
            Marshal.StructureToPtr(sendData, changeMemPtr, false);
            cmd.userData = changeMemPtr;
            cmd.sendFunction = new NetworkCmdSend.NetCommand.SndCommandFunc(m_globalParam.userGroupInfo.InvitationOpenDialogProc);
            if (null != cmd.userData)
            {
                m_globalParam.netCmdSender.sendCmdImmediate(cmd);
            }
        }

        /// <summary>
        /// 单音频图像
        /// </summary>
        private void ToolStripMenuItemAudioOnly_Click(object sender, EventArgs e)
        {
            //用户登录时
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            if (null == m_currentNode)//未选择节点
            {
                return;
            }
            if (DialogResult.Cancel == MessageBox.Show(MultiLanguage.ConvertString("ShowInvitationInfo", "strIsRequestTransferAudio", "确定邀请传输音频？"), MultiLanguage.ConvertString("ShowInvitationInfo", "strToolTip", "提示"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }
            szPuID = getSelectedNodePuID(m_currentNode);
            iChannelID = getSelectedNodeChannelID(m_currentNode);

            GARNEMEX_PUCFG_OpenDialog sendData;
            sendData = new GARNEMEX_PUCFG_OpenDialog();

            if (szPuID == null)
            {
                return;
            }
            sendData.szID = szPuID;

            if (-1 == iChannelID)
            {
                return;
            }
            sendData.iChannelIndex = iChannelID;//发起方在Pu上对应的通道ID
            sendData.iStreamIndex = -1;//iStreamIndex
            sendData.iAVStreamDir = 8;
            sendData.bRecord = 0;
            sendData.iApplierID = m_iApplierId;

            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandType = 131084;
            cmd.commandOper = -1;
            IntPtr changeMemPtr = Marshal.AllocHGlobal(Marshal.SizeOf(sendData));
            Marshal.StructureToPtr(sendData, changeMemPtr, false);
            cmd.userData = changeMemPtr;
            cmd.sendFunction = new NetworkCmdSend.NetCommand.SndCommandFunc(m_globalParam.userGroupInfo.InvitationOpenDialogProc);
            if (null != cmd.userData)
            {
                m_globalParam.netCmdSender.sendCmdImmediate(cmd);
            }
        }

        /// <summary>
        /// 对讲模式
        /// </summary>
        private void ToolStripMenuItemTalkOnly_Click(object sender, EventArgs e)
        {
            //用户登录时
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            if (null == m_currentNode)//未选择节点
            {
                return;
            }
            if (DialogResult.Cancel == MessageBox.Show(MultiLanguage.ConvertString("ShowInvitationInfo", "strIsRequestTransferVidoe", "确定邀请对讲？"), MultiLanguage.ConvertString("ShowInvitationInfo", "strToolTip", "提示"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }
            szPuID = getSelectedNodePuID(m_currentNode);
            iChannelID = getSelectedNodeChannelID(m_currentNode);

            GARNEMEX_PUCFG_OpenDialog sendData;
            sendData = new GARNEMEX_PUCFG_OpenDialog();

            if (szPuID == null)
            {
                return;
            }
            sendData.szID = szPuID;

            if (-1 == iChannelID)
            {
                return;
            }
            sendData.iChannelIndex = iChannelID;//发起方在Pu上对应的通道ID
            sendData.iStreamIndex = -1;//iStreamIndex
            sendData.iAVStreamDir = 12;
            sendData.bRecord = 0;
            sendData.iApplierID = m_iApplierId;

            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandType = 131084;
            cmd.commandOper = -1;
            IntPtr changeMemPtr = Marshal.AllocHGlobal(Marshal.SizeOf(sendData));
            Marshal.StructureToPtr(sendData, changeMemPtr, false);
            cmd.userData = changeMemPtr;
            cmd.sendFunction = new NetworkCmdSend.NetCommand.SndCommandFunc(m_globalParam.userGroupInfo.InvitationOpenDialogProc);
            if (null != cmd.userData)
            {
                m_globalParam.netCmdSender.sendCmdImmediate(cmd);
            }
        }

        private void ShowInvitationInfo_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowInvitationInfo));
            this.treeViewInvitationInfo = new System.Windows.Forms.TreeView();
            this.imageListInvitation = new System.Windows.Forms.ImageList(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.contextMenuStripInvitation = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemVideoAudio = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemVideoOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAudioOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemTalkOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripInvitation.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewInvitationInfo
            // 
            this.treeViewInvitationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewInvitationInfo.HideSelection = false;
            this.treeViewInvitationInfo.ImageIndex = 0;
            this.treeViewInvitationInfo.ImageList = this.imageListInvitation;
            this.treeViewInvitationInfo.Location = new System.Drawing.Point(3, 38);
            this.treeViewInvitationInfo.Name = "treeViewInvitationInfo";
            this.treeViewInvitationInfo.SelectedImageIndex = 0;
            this.treeViewInvitationInfo.Size = new System.Drawing.Size(368, 372);
            this.treeViewInvitationInfo.TabIndex = 1;
            this.treeViewInvitationInfo.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewInvitationInfo_NodeMouseClick);
            // 
            // imageListInvitation
            // 
            this.imageListInvitation.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListInvitation.ImageStream")));
            this.imageListInvitation.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListInvitation.Images.SetKeyName(0, "DeviceOnline.png");
            this.imageListInvitation.Images.SetKeyName(1, "DeviceOffline.png");
            this.imageListInvitation.Images.SetKeyName(2, "ChannelOnline.png");
            this.imageListInvitation.Images.SetKeyName(3, "ChannelOffline.png");
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(270, 420);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(101, 26);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripInvitation
            // 
            this.contextMenuStripInvitation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemVideoAudio,
            this.ToolStripMenuItemVideoOnly,
            this.ToolStripMenuItemAudioOnly,
            this.ToolStripMenuItemTalkOnly});
            this.contextMenuStripInvitation.Name = "contextMenuStripInvitation";
            this.contextMenuStripInvitation.Size = new System.Drawing.Size(137, 92);
            // 
            // ToolStripMenuItemVideoAudio
            // 
            this.ToolStripMenuItemVideoAudio.Name = "ToolStripMenuItemVideoAudio";
            this.ToolStripMenuItemVideoAudio.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemVideoAudio.Text = "音视频同传";
            this.ToolStripMenuItemVideoAudio.Click += new System.EventHandler(this.ToolStripMenuItemVideoAudio_Click);
            // 
            // ToolStripMenuItemVideoOnly
            // 
            this.ToolStripMenuItemVideoOnly.Name = "ToolStripMenuItemVideoOnly";
            this.ToolStripMenuItemVideoOnly.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemVideoOnly.Text = "只传视频";
            this.ToolStripMenuItemVideoOnly.Click += new System.EventHandler(this.ToolStripMenuItemVideoOnly_Click);
            // 
            // ToolStripMenuItemAudioOnly
            // 
            this.ToolStripMenuItemAudioOnly.Name = "ToolStripMenuItemAudioOnly";
            this.ToolStripMenuItemAudioOnly.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemAudioOnly.Text = "只传音频";
            this.ToolStripMenuItemAudioOnly.Click += new System.EventHandler(this.ToolStripMenuItemAudioOnly_Click);
            // 
            // ToolStripMenuItemTalkOnly
            // 
            this.ToolStripMenuItemTalkOnly.Name = "ToolStripMenuItemTalkOnly";
            this.ToolStripMenuItemTalkOnly.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemTalkOnly.Text = "对讲";
            this.ToolStripMenuItemTalkOnly.Click += new System.EventHandler(this.ToolStripMenuItemTalkOnly_Click);
            // 
            // ShowInvitationInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 458);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.treeViewInvitationInfo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(391, 496);
            this.Name = "ShowInvitationInfo";
            this.ShowInTaskbar = false;
            this.Text = "右键选择您所邀请观看的设备和通道";
            this.Load += new System.EventHandler(this.ShowInvitationInfo_Load);
            this.contextMenuStripInvitation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeViewInvitationInfo;
        private System.Windows.Forms.ImageList imageListInvitation;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripInvitation;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemVideoAudio;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemVideoOnly;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAudioOnly;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemTalkOnly;
        #endregion
        #region 类定义
        public class InvitationInfo
        {
            public string m_szId;
            public int m_iChannelIndex;
            public int m_iStreamIndex;
            /* GARNEMEX_AVStreamDirMask,GARNEMEX_AV_DIR_VIDEO_RECV | GARNEMEX_AV_DIR_AUDIO_RECV */
            public int m_iAvStreamDir;
            public int m_bRecord;/*是否录像*/
            public int m_iAppLierId;

            public InvitationInfo()
            {
                m_szId = "";
                m_iChannelIndex = 0;
                m_iStreamIndex = -1;
                m_iAvStreamDir = 0;
                m_bRecord = 0;
                m_iAppLierId = -1;
            }
        }
        #endregion
    }
}
