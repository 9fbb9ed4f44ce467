/*
 * Shows the online user agents of a personnel tree as a checkable tree and keeps a numbered ready
 * list of the checked ones, opening or closing one audio dialog per listed agent.
 * displayUserTreeList copies group and online-agent nodes from a caller's tree and restores
 * earlier checks by DeviceID. Every check change passes through treeViewUAList_AfterCheck, which
 * cascades group checks to children, closes dialogs of agents now unchecked and rebuilds the list
 * from the tree. The start button opens a dialog for each list row; closing the form only hides it
 * and closes any dialogs still found for its online agents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
	public partial class FormPropagandaUA : Form
	{
		/// <summary>
		/// Indexes into imageListGroupUser, matching the key order set in the designer; only the
		/// group and user-agent entries are used here.
		/// </summary>
		private const int GROUP_IMAGE_IDX = 0;
		private const int USER_ONLINE_IMAGE_IDX = 1;
		private const int USER_OFFLINE_IMAGE_IDX = 2;
		private const int SESSION_ONLINE_IMAGE_IDX = 3;
		private const int SESSION_OFFLINE_IMAGE_IDX = 4;
		private const int USER_AGENT_IMAGE_IDX = 5;

		private MonitorGlobalParam m_globalParam;
		private PersonnalList.TreeNodePersonnal m_currentSelectedNode;
		/// <summary>
		/// DeviceIDs of the rows in the ready list, captured before the tree is rebuilt so their
		/// checks can be restored afterwards.
		/// </summary>
		private List<string> m_CheckedNodeDeviceIdList;
		/// <summary>
		/// Running row number for the ready list; reset to 0 on each rebuild so rows read 1..n in
		/// tree order.
		/// </summary>
		private int m_serialNumber;

		public FormPropagandaUA(MonitorGlobalParam globalParam)
		{
			InitializeComponent();

			m_globalParam = globalParam;
			m_serialNumber = 0;
			m_CheckedNodeDeviceIdList = new List<string>();

			initial();
		}

		private void initial()
		{
			btn_StartPropaganda.Image = EvneTra.Properties.Resources.Microphone;

			inialListViewImageList();
		}

		private void inialListViewImageList()
		{
			// Index 0 is the success image and index 1 the error image, which is the order
			// getImageIndex relies on.
			listViewPropagandaUA.SmallImageList = new ImageList();
			listViewPropagandaUA.SmallImageList.Images.Add(EvneTra.Properties.Resources.PropagandaOk);
			listViewPropagandaUA.SmallImageList.Images.Add(EvneTra.Properties.Resources.PropagandaError);
		}

		public void GetOnlineUserList(PersonnalList.TreeNodePersonnal selectedNode)
		{
			m_currentSelectedNode = selectedNode;

			m_globalParam.personnalList.GetOnlineUserList(m_globalParam.garnemexSession.DefaultSession);
		}

		public void OnGetOnlineUserList(System.Collections.ArrayList onlineUserList)
		{
		}
		public void displayUserTreeList(TreeView userTreeView)
		{
			// The node selected in the caller's tree is remembered so its agent can be pre-checked
			// after the copy.
			m_currentSelectedNode = (PersonnalList.TreeNodePersonnal)userTreeView.SelectedNode;

			if (userTreeView.Nodes.Count > 0 && userTreeView.Nodes[0] != null)
			{
				// The list must be read before the tree is cleared, because the rebuild at the end
				// regenerates the list from the new tree and would lose these checks.
				if (listViewPropagandaUA.Items.Count > 0)
				{
					getCheckedNodeDeviceIdList();
				}
				else
				{
					m_CheckedNodeDeviceIdList.Clear();
				}

				// Only children of the caller's first root node are copied, and a group is added
				// only if some descendant is an online agent, so empty groups never appear.
				treeViewUAList.Nodes.Clear();

				//只显示一级组下的人员(不显示每次登录时的层级组)
				for (int i = 0; i < userTreeView.Nodes[0].Nodes.Count; i++)
				{
					PersonnalList.TreeNodePersonnal sourceGroupNode = (PersonnalList.TreeNodePersonnal)userTreeView.Nodes[0].Nodes[i];

					if (isHasOnlineUANode(sourceGroupNode))
					{
						treeViewUAList.BeginUpdate();

						addGroupNode(treeViewUAList.Nodes, sourceGroupNode);

						treeViewUAList.EndUpdate();
					}
				}
			}

			if (m_currentSelectedNode != null)
			{
				// Checking fires AfterCheck, which itself rebuilds the list; the explicit rebuild
				// below still covers the case where nothing was checked.
				isSelectUANode(m_currentSelectedNode.DeviceID, true);
			}

			RecoverOldCheckedNodeStatus();

			updateReadyListView();
		}

		private void getCheckedNodeDeviceIdList()
		{
			m_CheckedNodeDeviceIdList.Clear();

			foreach (ListViewItem item in listViewPropagandaUA.Items)
			{
				m_CheckedNodeDeviceIdList.Add(item.Name);
			}
		}

		private void RecoverOldCheckedNodeStatus()
		{
			foreach (string deviceId in m_CheckedNodeDeviceIdList)
			{
				isSelectUANode(deviceId, true);
			}
		}

		/// <summary>
		/// Depth-first search that succeeds as soon as any descendant agent is online, recursing
		/// through both group node types; an empty group returns false.
		/// </summary>
		private bool isHasOnlineUANode(PersonnalList.TreeNodePersonnal groupNode)
		{
			for (int i = 0; i < groupNode.Nodes.Count; i++)
			{
				PersonnalList.TreeNodePersonnal sourceNode = (PersonnalList.TreeNodePersonnal)groupNode.Nodes[i];

				if (sourceNode.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent && sourceNode.IsOnline)
				{
					return true;
				}

				if (sourceNode.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.SuperGroup || sourceNode.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group)
				{
					if (isHasOnlineUANode(sourceNode))
					{
						return true;
					}
				}
			}

			return false;
		}

		private PersonnalList.TreeNodePersonnal addGroupNode(TreeNodeCollection parentNodes, PersonnalList.TreeNodePersonnal sourceGroupNode)
		{
			PersonnalList.TreeNodePersonnal groupNode;
			// A source group named "Admin" in any letter case becomes a SuperGroup; every other
			// copied group becomes a plain Group.
			if (sourceGroupNode.Name.Equals("Admin", StringComparison.CurrentCultureIgnoreCase))
			{
				groupNode = new PersonnalList.TreeNodePersonnal(PersonnalList.TreeNodePersonnal.NodeType.SuperGroup);
			}
			else
			{
				groupNode = new PersonnalList.TreeNodePersonnal(PersonnalList.TreeNodePersonnal.NodeType.Group);
			}

			groupNode.Text = sourceGroupNode.Text;
			groupNode.Name = sourceGroupNode.Name;

			groupNode.ImageIndex = groupNode.SelectedImageIndex = GROUP_IMAGE_IDX;

			// The copy is added before its children so nested groups and agents land under it;
			// only plain Group children recurse, and only if they contain an online agent.
			parentNodes.Add(groupNode);

			for (int i = 0; i < sourceGroupNode.Nodes.Count; i++)
			{
				PersonnalList.TreeNodePersonnal sourceNode = (PersonnalList.TreeNodePersonnal)sourceGroupNode.Nodes[i];
				if (sourceNode.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group && isHasOnlineUANode(sourceNode))
				{
					addGroupNode(groupNode.Nodes, sourceNode);
				}

				if (sourceNode.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent && sourceNode.IsOnline)
				{
					addUserNode(groupNode.Nodes, sourceNode);
				}
			}

			return groupNode;
		}

		private void addUserNode(TreeNodeCollection parentNodes, PersonnalList.TreeNodePersonnal sourceUserNode)
		{
			PersonnalList.TreeNodePersonnal userNode = new PersonnalList.TreeNodePersonnal(PersonnalList.TreeNodePersonnal.NodeType.UserAgent);

			// Splits on any of the characters '[', '|' and ']' and keeps the first non-empty
			// field, so "Alice[1001]" becomes "Alice"; the source text must contain at least one
			// non-separator character.
			string separator = "[|]";
			char[] splitChar = separator.ToCharArray();
			string[] fields = sourceUserNode.Text.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);

			userNode.Text = fields[0];
			userNode.Name = sourceUserNode.Name;
			userNode.DeviceID = sourceUserNode.DeviceID;

			userNode.SelectedImageIndex = userNode.ImageIndex = USER_AGENT_IMAGE_IDX;

			userNode.IsOnline = true;

			parentNodes.Add(userNode);

			// Must follow the Add: only then is Parent the new group node, and expanding up to the
			// root makes every added agent visible.
			expandParentNode(userNode.Parent);
		}

		private void isSelectUANode(string deviceId, bool bChecked)
		{
			// Unknown DeviceIDs are ignored, so restoring checks for agents that went offline does
			// nothing.
			PersonnalList.TreeNodePersonnal selectNode = FindNode(treeViewUAList.Nodes, deviceId, PersonnalList.TreeNodePersonnal.NodeType.UserAgent);
			if (selectNode != null)
			{
				selectNode.Checked = bChecked;
			}
		}

		/// <summary>
		/// Pre-order depth-first search returning the first node whose DeviceID and type both
		/// match; deviceId must not be null because Equals is called on it.
		/// </summary>
		private PersonnalList.TreeNodePersonnal FindNode(TreeNodeCollection nodes, string deviceId, PersonnalList.TreeNodePersonnal.NodeType type)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				PersonnalList.TreeNodePersonnal node = (PersonnalList.TreeNodePersonnal)nodes[i];

				if (deviceId.Equals(node.DeviceID) && node.GetNodeType() == type)
				{
					return (PersonnalList.TreeNodePersonnal)nodes[i];
				}

				if (node.Nodes.Count > 0)
				{
					PersonnalList.TreeNodePersonnal subNode = FindNode(node.Nodes, deviceId, type);
					if (subNode != null)
					{
						return subNode;
					}
				}
			}

			return null;
		}

		public void updateReadyListView()
		{
			m_serialNumber = 0;

			listViewPropagandaUA.BeginUpdate();

			// The list is always rebuilt from scratch from the tree's check states, so the tree is
			// the single source of which agents are ready.
			listViewPropagandaUA.Items.Clear();

			showNodesSelectStatus(treeViewUAList.Nodes);

			listViewPropagandaUA.EndUpdate();
		}

		private void showNodesSelectStatus(TreeNodeCollection nodes)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				PersonnalList.TreeNodePersonnal node = (PersonnalList.TreeNodePersonnal)nodes[i];
				
				// Checked online agents get a row and bold green text, unchecked ones plain black;
				// recursion only descends into group nodes.
				if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent && node.IsOnline)
				{
					if (node.Checked)
					{
						m_serialNumber++;

						ListViewItem listItem = formatListViewItem(node, m_serialNumber);
						listViewPropagandaUA.Items.Add(listItem);

						node.NodeFont = new Font("simsun", 12, FontStyle.Bold);
						node.ForeColor = Color.Green;
						node.Text = node.Text;

					}
					else
					{
						node.NodeFont = new Font("simsun", 12);
						node.ForeColor = Color.Black;
					}
				}

				if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.SuperGroup || node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group)
				{
					showNodesSelectStatus(node.Nodes);
				}
			}
		}

		private SelraRix.DialogParam getDialogParam(string Name, string DeviceID)
		{
			// Every dialog lookup, open and close in this form builds its parameters here with the
			// default session name and DOT_None, then sets the DMD_S2C_Audio direction.
			return m_globalParam.personnalList.BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName, Name, DeviceID, (int)SelraRix.DIALOG_OP_TYPE.DOT_None, this);
		}

		private int getImageIndex(PersonnalList.TreeNodePersonnal node)
		{
			int imageIdx = 1;

			if (node == null)
			{
				imageIdx = 1;
			}

			if (node.Name.Length <= 0 || node.GetNodeType() != PersonnalList.TreeNodePersonnal.NodeType.UserAgent)
			{
				imageIdx = 1;
			}

			if (node.DeviceID.Length <= 0 || !node.DeviceID.StartsWith("UA_"))
			{
				imageIdx = 1;
			}

			SelraRix.DialogParam dialogParam = getDialogParam(node.Name, node.DeviceID);
			if (dialogParam == null)
			{
				return 1;
			}

			// A row shows image 0 (success) when this agent's DMD_S2C_Audio dialog is open,
			// otherwise image 1 (error), including when no parameters could be built.
			dialogParam.MediaDirection = (int)SelraRix.DIALOG_MEDIA_DIRECTION.DMD_S2C_Audio;
			if (!m_globalParam.dialogManager.IsOpenDialog(dialogParam))
			{
				imageIdx = 1;
			}
			else
			{
				imageIdx = 0;
			}

			return imageIdx;
		}

		private ListViewItem formatListViewItem(PersonnalList.TreeNodePersonnal node, int serialNumber)
		{
			// Name holds the DeviceID and is the key used to find the tree node again; subitem 1
			// is the display text and subitem 2 the account name that the start button passes on.
			return new ListViewItem() { Text = " " + serialNumber.ToString(), Name = node.DeviceID, SubItems = { node.Text, node.Name }, ImageIndex = getImageIndex(node) };
		}

		private void expandParentNode(TreeNode node)
		{
			// Walks upward, expanding each ancestor until a node without a parent is reached.
			node.Expand();

			if (node.Parent != null)
			{
				expandParentNode(node.Parent);
			}
		}

		public void displayTheControl()
		{
			this.Show();
			this.WindowState = FormWindowState.Normal;
			this.Focus();
		}


		private void FormPropagandaUA_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancelling keeps the form instance alive so displayTheControl can show it again with
			// its tree intact.
			e.Cancel = true;
			this.Visible = false;

			// Dialogs are closed for every online agent, checked or not, as long as a dialog node
			// is found for it.
			closeAllPorpagandaDialog(treeViewUAList.Nodes);
		}

		private void closeAllPorpagandaDialog(TreeNodeCollection nodes)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				PersonnalList.TreeNodePersonnal node = (PersonnalList.TreeNodePersonnal)nodes[i];

				if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent && node.IsOnline)
				{
					SelraRix.DialogParam dialogParam = getDialogParam(node.Name, node.DeviceID);
					if (dialogParam == null)
					{
						continue;
					}
					dialogParam.MediaDirection = (int)SelraRix.DIALOG_MEDIA_DIRECTION.DMD_S2C_Audio;
					SelraRix.DialogNode dialogNode = m_globalParam.dialogManager.FindDialogNodeWithData(dialogParam);
					if (dialogNode != null)
					{
						ClosePropagandaDialog(node);
					}
				}

				if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.SuperGroup || node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group)
				{
					closeAllPorpagandaDialog(node.Nodes);
				}
			}
		}

		private void treeViewUAList_AfterCheck(object sender, TreeViewEventArgs e)
		{
			PersonnalList.TreeNodePersonnal node = (PersonnalList.TreeNodePersonnal)e.Node;
			
			// Setting Checked on each child raises AfterCheck again for that child, so a group
			// check cascades through all nested groups and agents.
			if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.SuperGroup || node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group)
			{
				//所属与选定组相同
				for (int i = 0; i < node.Nodes.Count; i++)
				{
					node.Nodes[i].Checked = node.Checked;
				}
			}
			else
			{
				updateReadyListView();
			}


			// Runs after any check change so that unchecking an agent, directly or through its
			// group, closes its dialog before the list is rebuilt.
			closeUncheckedPorpagandaDialog(treeViewUAList.Nodes);

			updateReadyListView();
		}

		private void closeUncheckedPorpagandaDialog(TreeNodeCollection nodes)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				PersonnalList.TreeNodePersonnal node = (PersonnalList.TreeNodePersonnal)nodes[i];

				if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent && node.IsOnline && !node.Checked)
				{
					SelraRix.DialogParam dialogParam = getDialogParam(node.Name, node.DeviceID);
					if (dialogParam == null)
					{
						continue;
					}
					dialogParam.MediaDirection = (int)SelraRix.DIALOG_MEDIA_DIRECTION.DMD_S2C_Audio;
					SelraRix.DialogNode dialogNode = m_globalParam.dialogManager.FindDialogNodeWithData(dialogParam);
					if (dialogNode != null)
					{
						ClosePropagandaDialog(node);
					}
				}

				if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.SuperGroup || node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group)
				{
					closeUncheckedPorpagandaDialog(node.Nodes);
				}
			}
		}

		private void addOrRemoveAllUANode(bool bChecked)
		{
			// Only top-level groups are set; the AfterCheck cascade checks or unchecks everything
			// beneath them and rebuilds the list.
			for (int i = 0; i < treeViewUAList.Nodes.Count; i++)
			{
				PersonnalList.TreeNodePersonnal node = (PersonnalList.TreeNodePersonnal)treeViewUAList.Nodes[i];
				if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.SuperGroup || node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group)
				{
					node.Checked = bChecked;
				}
			}
		}

		private void addAllUAToReadyList_Click(object sender, EventArgs e)
		{
			addOrRemoveAllUANode(true);
		}

		private void removeAllUAFromReadyList_Click(object sender, EventArgs e)
		{
			addOrRemoveAllUANode(false);
			updateReadyListView();
		}

		private void treeViewUAList_DoubleClick(object sender, EventArgs e)
		{
			PersonnalList.TreeNodePersonnal node = (PersonnalList.TreeNodePersonnal)treeViewUAList.SelectedNode;

			if (node != null && node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent)
			{
				// Toggling Checked raises AfterCheck, which updates the list and closes the dialog
				// if the agent became unchecked.
				treeViewUAList.SelectedNode.Checked = !treeViewUAList.SelectedNode.Checked;
			}
		}

		private void btn_StartPropaganda_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in listViewPropagandaUA.Items)
			{
				// Subitem 2 is the account Name and item.Name the DeviceID, as laid out by
				// formatListViewItem.
				OpenPorpagandaDialog(item.SubItems[2].Text, item.Name);
			}
		}

		private void OpenPorpagandaDialog(string Name, string DeviceID)
		{
			if (m_globalParam.garnemexSession.DefaultSession == null)
			{
				return;
			}

			if (Name.Length <= 0)
			{
				return;
			}

			// Only DeviceIDs starting with "UA_" are treated as user agents; others are skipped
			// silently.
			if (DeviceID.Length <= 0 || !DeviceID.StartsWith("UA_"))
			{
				return;
			}

			SelraRix.DialogParam dialogParam = getDialogParam(Name, DeviceID);
			if (dialogParam == null)
			{
				return;
			}

			dialogParam.MediaDirection = (int)SelraRix.DIALOG_MEDIA_DIRECTION.DMD_S2C_Audio;
			// Skips agents whose dialog is already open, so pressing start twice does not open
			// duplicates.
			if (!m_globalParam.dialogManager.IsOpenDialog(dialogParam))
			{
				m_globalParam.dialogManager.OpenDialog(dialogParam);
			}
		}

		public void OnOpenPropagandaUADialog()
		{
			// Rebuilding recomputes each row's status image from the dialog manager's current
			// state.
			updateReadyListView();
		}

		private void ClosePropagandaDialog(PersonnalList.TreeNodePersonnal node)
		{
			if (m_globalParam.garnemexSession.DefaultSession == null)
			{
				return;
			}

			if (node == null)
			{
				return;
			}

			if (node.Name.Length <= 0)
			{
				return;
			}

			if (node.DeviceID.Length <= 0 || !node.DeviceID.StartsWith("UA_"))
			{
				return;
			}

			SelraRix.DialogParam dialogParam = getDialogParam(node.Name, node.DeviceID);
			if (dialogParam == null)
			{
				return;
			}

			dialogParam.MediaDirection = (int)SelraRix.DIALOG_MEDIA_DIRECTION.DMD_S2C_Audio;
			SelraRix.DialogNode dialogNode = m_globalParam.dialogManager.FindDialogNodeWithData(dialogParam);
			if (dialogNode != null)
			{
				// The dialog node is flagged as manually closed before CloseDialog is called.
				dialogNode.ManuallyClose = true;
			}

			if (m_globalParam.dialogManager.IsOpenDialog(dialogParam))
			{
				m_globalParam.dialogManager.CloseDialog(dialogParam);
			}
		}

		public void onLogout()
		{
			if (this.Visible)
			{
				// Close goes through FormPropagandaUA_FormClosing, which hides the form and closes
				// dialogs while the tree still holds the agents; clearing the tree first would
				// leave those dialogs open.
				this.Close();

				treeViewUAList.Nodes.Clear();
				listViewPropagandaUA.Items.Clear();

				m_serialNumber = 0;
				m_CheckedNodeDeviceIdList.Clear();
			}
		}

		#region load Language

		private void FormPropagandaUA_Load(object sender, EventArgs e)
		{
			ChangeLanguage();
		}

		public void ChangeLanguage()
		{
			SelraRix.MultiLanguage.ReadConvertString(this);
			// Column headers are reset after the form-wide conversion, each with the designer's
			// text as its third argument.
			columnHeaderStatus.Text = SelraRix.MultiLanguage.ConvertString("FormPropagandaUA", "strStatus", "状态");
			columnHeaderName.Text = SelraRix.MultiLanguage.ConvertString("FormPropagandaUA", "strName", "姓名");
			columnHeaderAccount.Text = SelraRix.MultiLanguage.ConvertString("FormPropagandaUA", "strAccount", "账号");
			SelraRix.MultiLanguage.ChangeFont(this);
		}

		#endregion
		
		private void listViewPropagandaUA_DoubleClick(object sender, EventArgs e)
		{
			if (listViewPropagandaUA.SelectedItems.Count > 0)
			{
				ListViewItem listViewItem = listViewPropagandaUA.SelectedItems[0];
				string DeviceID = listViewItem.Name;
				// Unchecking the tree node raises AfterCheck, which closes that agent's dialog and
				// rebuilds the list without this row.
				isSelectUANode(DeviceID, false);
			}
		}
	}
}
