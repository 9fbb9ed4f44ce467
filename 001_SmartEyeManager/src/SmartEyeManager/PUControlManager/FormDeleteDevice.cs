/*
 * Shows the default session's devices as a flat list of check boxes and sends one delete command
 * for each device the user checks. ShowPuList fills treeViewDevices from the session's device
 * list. Each node's text is the device name, a [|] marker and the short ID, and
 * treeViewDevices_DrawNode later splits that text to paint the name in black and the ID in gray.
 * The delete button counts the checked nodes, asks for confirmation, then queues a DELETE_DEVICE
 * command whose send function is DeleteDevice, so the SDK call runs when the command sender
 * executes it. OnDeleteDevice removes list entries whose text matches a node, and the select-all
 * box flips every node through bflagSelectAll.
 */
namespace SmartEyeManager.PUControlManager
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Text;

	using SelraRix;
	using static SelraRix.CuSession;
	using static SelraRix.Event;
	using static SelraRix.NetworkCmdSend;

	/// <summary>
	/// 批量删除设备窗口
	/// </summary>
	public class FormDeleteDevice : System.Windows.Forms.Form
	{
		// 视频输入设备在线时的图标索引
		public const Int32 IMAGE_INDEX_ONLINE = 0;
		// 视频输入设备离线时的图标索引
		public const Int32 IMAGE_INDEX_OFFLINE = 1;
		/// <summary>
		/// Shared application state: the session that holds the device list and default session,
		/// the SDK handle and the command sender all come from here.
		/// </summary>
		private ManagerGlobalParam m_globalParam;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView treeViewDevices;
		private System.Windows.Forms.Button button_DeleteDevice;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.ImageList imageListDevice;
		/// <summary>
		/// Set to 1 by initDeleteDevice and back to 0 by the cancel button.
		/// </summary>
		public Int32 flag = 0;
		private System.Windows.Forms.CheckBox checkBoxSelectAll;

		/// <summary>
		/// Records the state that select-all last applied, so each CheckedChanged alternates
		/// between checking and unchecking all nodes.
		/// </summary>
		private bool bflagSelectAll;

		private DeleteDeviceTreeSort deviceTreeSort;
		private SelraRix.SearchTree m_searchTree;


		/// <summary>
		/// Holds the nodes that OnDeleteDevice collects. DeleteNodes removes them afterwards, so
		/// treeViewDevices.Nodes is not changed while it is being enumerated.
		/// </summary>
		private ArrayList NodeList = new ArrayList();

		public FormDeleteDevice(ManagerGlobalParam globalParam)
		{
			m_globalParam = globalParam;

			InitializeComponent();

			this.deviceTreeSort = new DeleteDeviceTreeSort();
			// The sorter must be set before ShowPuList calls Sort.
			this.treeViewDevices.TreeViewNodeSorter = this.deviceTreeSort;

			// Attaches the search control to the tree, which exists only after
			// InitializeComponent.
			this.m_searchTree.SetTree(treeViewDevices,false);
		}

		public void initDeleteDevice()
		{
			this.flag = 1;		
		}
		#region 显示设备列表
		/// <summary>
		/// 显示设备列表
		/// </summary>
		public void ShowPuList()
		{
            // With no default session, or one whose status is false, the list keeps its current
            // contents.
            if (this.m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

			if (!this.m_globalParam.garnemexSession.DefaultSession.status)
			{
				return;
			}
			// Clearing first lets repeated calls refill the list without duplicate nodes.
			this.treeViewDevices.Nodes.Clear();
          
			foreach (SelraRix.CuSession.Pu PU in this.m_globalParam.garnemexSession.PuList)
			{
				TreeNode newNode = new TreeNode();

				// The part after the first underscore is shown: "ab_123" shows 123 and "a_b_c"
				// shows b. An id without an underscore is shown whole.
				string[] arrId = PU.id.Split('_');
				string strID = string.Empty;
				if (arrId.Length < 2)
				{
					strID = PU.id;
				}
				else
				{
					strID = arrId[1];
				}
			
				// For example Cam1[|](123); treeViewDevices_DrawNode depends on this marker to
				// separate the name from the ID.
				newNode.Text = string.Format(@"{0}[|]({1})",PU.Name, strID);
               
				// Name keeps the full id, which the delete handler uses to look the device up
				// again.
				newNode.Name = PU.id;

				// Offline devices get image 1 and start unchecked, and online devices get image 0,
				// matching IMAGE_INDEX_OFFLINE and IMAGE_INDEX_ONLINE.
				if (PU.onlineStatus == false)
				{
					newNode.SelectedImageIndex = newNode.ImageIndex = 1;
					newNode.Checked = false;
				}
				else
				{
					newNode.SelectedImageIndex = newNode.ImageIndex = 0;
				}
				this.treeViewDevices.Nodes.Add(newNode);
			}
			this.treeViewDevices.Sort();//排序
		}
		#endregion

        #region 设备删除事件
        private void button_DeleteDevice_Click(object sender, EventArgs e)
		{
			// Only top-level nodes are counted. If none is checked, a warning is shown and nothing
			// is sent.
			Int32 selectedNum = 0;
			foreach (TreeNode node in this.treeViewDevices.Nodes)
			{
				if (node.Checked == true)
				{
					selectedNum ++;
				}
			}

			if (selectedNum == 0)
			{
				CuToInterface.showWinMsgBox(
					MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择要批量删除的设备"),
					MessageBoxIcon.Warning, 
					MessageBoxButtons.OKCancel);

				return;
			}

			if (CuToInterface.showWinMsgBox(
				MultiLanguage.ConvertString2("SHOW_BOX_MSG", "确认批量删除这些设备吗？"),
				MessageBoxIcon.Warning, 
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}

			// Each checked node whose id still resolves to a device in the default session gets
			// its own command. Nodes stay in the list here.
			foreach (TreeNode node in this.treeViewDevices.Nodes)
			{
				if(node.Checked == true)
				{
					Pu PU = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);
					if (PU != null)
					{
                        TreeNode selectedNode = node;
                        if ((selectedNode == null) || (m_globalParam.garnemexSession.DefaultSession == null))
                        {
                            return ; 
                        }

                        NetCommand cmd = new NetCommand();
                        cmd.commandType = (int)NETCOMMAND_TYPE.DELETE_DEVICE;
                        cmd.commandOper = (int)NETCOMMAND_DIRECTION.NETCOMMAND_DIR_UNKNOWN;
                        cmd.commandData = PU;
                        // The sender later calls DeleteDevice with this same NetCommand, which is
                        // how the device reaches the SDK call.
                        cmd.sendFunction = new NetCommand.SndCommandFunc(this.DeleteDevice);
                        m_globalParam.netCmdSender.sendCmdImmediate(cmd);
					}
				}
			}
		}

        private Object DeleteDevice(Object obj)
        {
            // If there is no default session, this initial value is what SUCCEEDED tests below.
            Int32 ret = -65536;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetCommand cmdData = (NetCommand)obj;
                Pu PU = (Pu)cmdData.commandData;
                // The device id is passed to the SDK as UTF-8 bytes.
                ret = BVSDKAdapter.ManagedLayer_CuDeletePu(
                              m_globalParam.garnemexSdkHandle,
                              m_globalParam.garnemexSession.DefaultSession.session,
                              Encoding.UTF8.GetBytes(PU.id));
            }

            if (!BVSDKAdapter.SUCCEEDED(ret))
            {
                string t_showInformation = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DEL_DEV_FAIL", "批量删除设备失败");
                EventRecord t_eRecord = new EventRecord(t_showInformation);
                m_globalParam.cuToInterface.showMessageBox(t_eRecord, CuToInterface.SHOW_MSG_TYPE.SHOW_ERROR);

                // Reports the failure to the user and returns 10002; 10001 is returned on success,
                // boxed as Object.
                return 10002;
            }
            return 10001;
        }

		public void OnDeleteDevice(System.Windows.Forms.TreeNode node)
		{
			// With a null node, the only effect is that NodeList is emptied.
			NodeList.Clear();
			if (node != null)
			{
				foreach (System.Windows.Forms.TreeNode t_node in treeViewDevices.Nodes)
				{
					if (node.Text == t_node.Text)
					{
						NodeList.Add(t_node);
					}
				}

				this.DeleteNodes();
			}
		}
		/// <summary>
		/// 删除选择的设备
		/// 同一个设备删除多个时，使未选中的设备也会删除
		/// 通过name判断是否为同一个设备，但是出现同名设备时，还是会出现相同的问题
		/// </summary>
		private void DeleteNodes()
		{
			foreach (System.Windows.Forms.TreeNode node in NodeList)
			{
				this.treeViewDevices.Nodes.Remove(node);
			} 
		}
		#endregion

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			this.Close();
			// The flag is reset after Close returns.
			this.flag = 0;
		}

		private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			// bflagSelectAll starts false, so the first change checks every node.
			if (this.bflagSelectAll)
			{
				foreach (System.Windows.Forms.TreeNode node in this.treeViewDevices.Nodes)
				{
					if (node.Checked)
					{
						node.Checked = false;
					}
				}
				this.bflagSelectAll = false;
			}
			else
			{
				foreach (System.Windows.Forms.TreeNode node in this.treeViewDevices.Nodes)
				{
					if (!node.Checked)
					{
						node.Checked = true;
					}
				}
				this.bflagSelectAll = true;
			}
		}
		/// <summary>
		/// 加载时切换语言
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormDeleteDevice_Load(object sender, EventArgs e)
		{
			this.ChangeLanguage();
		}

		public virtual void ChangeLanguage()
		{
			SelraRix.MultiLanguage.ReadConvertString(this);

			//切换字体
			SelraRix.MultiLanguage.ChangeFont(this);

		}
		//绘制
		private void treeViewDevices_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// Nodes with no text are left undrawn.
			if (e == null||e.Node == null||string.IsNullOrEmpty(e.Node.Text))
				{
					return;
				}
			string strSplit = "[|]";
			// The string becomes three separate separator characters, '[', '|' and ']', and empty
			// pieces are dropped, so Cam1[|](123) yields Cam1 and (123).
			char[] cSplit = strSplit.ToCharArray();
			string[] countSplitByString = e.Node.Text.Split(cSplit, StringSplitOptions.RemoveEmptyEntries);
			Font newFont = this.treeViewDevices.Font;
			if (countSplitByString.Length > 1)  //有两个 第一个 显示设备名 第二个显示设备的ID 
			{
				e.Graphics.DrawString(countSplitByString[0], newFont, Brushes.Black, e.Bounds.Location);

				SizeF firstSize = e.Graphics.MeasureString(countSplitByString[0], newFont);
				// The ID starts right after the measured width of the name, pulled 5 pixels left.
				e.Graphics.DrawString(countSplitByString[1], newFont, Brushes.Gray, new PointF(e.Bounds.Left + firstSize.Width - 5, e.Bounds.Top));
			}
			else
			{
				// Text without the marker is drawn in gray, and only for root nodes.
				if (e.Node.Parent == null) //一级节点——PU
				{
					Rectangle rect = e.Node.Bounds;
					if (rect.X > 0) // 怪：缩小的时候X=-5;扩大时X=24;而判断根节点，只能看是否有父节点
					{
						e.Graphics.DrawString(countSplitByString[0], newFont, Brushes.Gray, e.Bounds.Location);
					}
				}
			}
		}


		#region Windows 窗体设计器生成的代码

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

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeleteDevice));
            this.treeViewDevices = new System.Windows.Forms.TreeView();
            this.imageListDevice = new System.Windows.Forms.ImageList(this.components);
            this.button_DeleteDevice = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.m_searchTree = new SelraRix.SearchTree();
            this.SuspendLayout();
            // 
            // treeViewDevices
            // 
            this.treeViewDevices.CheckBoxes = true;
            this.treeViewDevices.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewDevices.HideSelection = false;
            this.treeViewDevices.ImageKey = "DeviceOnline.png";
            this.treeViewDevices.ImageList = this.imageListDevice;
            this.treeViewDevices.Location = new System.Drawing.Point(13, 42);
            this.treeViewDevices.Name = "treeViewDevices";
            this.treeViewDevices.SelectedImageIndex = 0;
            this.treeViewDevices.Size = new System.Drawing.Size(329, 389);
            this.treeViewDevices.TabIndex = 0;
            this.treeViewDevices.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewDevices_DrawNode);
            // 
            // imageListDevice
            // 
            this.imageListDevice.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDevice.ImageStream")));
            this.imageListDevice.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListDevice.Images.SetKeyName(0, "DeviceOnline.png");
            this.imageListDevice.Images.SetKeyName(1, "DeviceOffline.png");
            // 
            // button_DeleteDevice
            // 
            this.button_DeleteDevice.Location = new System.Drawing.Point(14, 445);
            this.button_DeleteDevice.Name = "button_DeleteDevice";
            this.button_DeleteDevice.Size = new System.Drawing.Size(109, 28);
            this.button_DeleteDevice.TabIndex = 1;
            this.button_DeleteDevice.Text = "删除";
            this.button_DeleteDevice.UseVisualStyleBackColor = true;
            this.button_DeleteDevice.Click += new System.EventHandler(this.button_DeleteDevice_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(229, 445);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(113, 28);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.AutoSize = true;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(13, 12);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new System.Drawing.Size(48, 16);
            this.checkBoxSelectAll.TabIndex = 3;
            this.checkBoxSelectAll.Text = "全选";
            this.checkBoxSelectAll.UseVisualStyleBackColor = true;
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // m_searchTree
            // 
            this.m_searchTree.Location = new System.Drawing.Point(68, 7);
            this.m_searchTree.Name = "m_searchTree";
            this.m_searchTree.Size = new System.Drawing.Size(274, 27);
            this.m_searchTree.TabIndex = 4;
            // 
            // FormDeleteDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 481);
            this.Controls.Add(this.m_searchTree);
            this.Controls.Add(this.checkBoxSelectAll);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_DeleteDevice);
            this.Controls.Add(this.treeViewDevices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormDeleteDevice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " 请勾选要批量删除的设备";
            this.Load += new System.EventHandler(this.FormDeleteDevice_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
