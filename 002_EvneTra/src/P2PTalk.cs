/*
 * Builds and maintains a chat contact tree in a WinForms TreeView. One session node sits on top,
 * with group nodes beneath it, and user nodes are shown as offline, online or UA (a device id
 * starting with "UA_"). Server callbacks for connect, disconnect, online user lists and
 * login/logout events update both the tree and m_onlineUserList, while P2PTalkUserManager tracks
 * each user's login instances and P2PTalkManage holds the open chat talks. Incoming instant
 * messages and history search results reach the shared main panel in m_globalParam through
 * RenderIMMsg or displayHistoryMsg. The voice call handlers keep each talk's call status, the
 * login instance VoiceCall flag and the dialog manager in step.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using SelraRix;
using static SelraRix.CuSession;
using static SelraRix.UserGroupInfo;
using static SelraRix.BVUserData;

namespace EvneTra
{
	/// <summary>
	/// The constructor also installs a P2PTalkMainPanel, wired back to this instance, into the
	/// shared global parameters. So other parts reach this object's behaviour through m_globalParam
	/// as well as directly.
	/// </summary>
	public class P2PTalk
	{
		#region 内部变量
		/// <summary>
		/// These indices are assigned to ImageIndex and SelectedImageIndex of tree nodes to mark
		/// the group, online, offline, session and UA states.
		/// </summary>
		private const int GROUP_IMAGE_IDX					   = 0;		// 组图片索引
		private const int USER_ONLINE_IMAGE_IDX				   = 1;		// 在线用户图片索引
		private const int USER_OFFLINE_IMAGE_IDX			   = 2;		// 离线用户图片索引
		private const int SESSION_ONLINE_IMAGE_IDX			   = 3;		// 会话在线图片索引
		private const int SESSION_OFFLINE_IMAGE_IDX            = 4;		// 会话离线图片索引
		private const int USER_AGENT_IMAGE_IDX                 = 5;     // UA用户图片索引
		/// <summary>
		/// Caps how many history messages a user keeps before searchHistoryMsg stops querying, and
		/// also sets the per-request count. For example, 30 held gives a request for 70.
		/// </summary>
		public const int PANEL_DISPALY_HISTORY_MSG_MAX_COUNT   = 100;   // 会话界面显示的历史消息最大数量
		/// <summary>
		/// Width in days of each history search window.
		/// </summary>
		private const int SEARCH_DAY_COUNT                     = 7;     // 搜索历史消息天数

		private MonitorGlobalParam m_globalParam;						// 全局变量
		private	TreeView				m_TreeViewP2PTalk;              // 视频监控树
		private ImageList				m_imageList;					// 图片列表
		private P2PTalkManage           p2pTalkManager;                 // p2p会话管理方法
		/// <summary>
		/// Holds one GARNEMEX_UCFG_User_Online entry per login (user id, device id, applier id), so
		/// one account can appear several times. OnGetOnlineUserList replaces it wholesale, and
		/// login/logout events edit it.
		/// </summary>
		private ArrayList               m_onlineUserList;               // 在线用户列表
		private P2PTalkUserManager      m_p2pTalkUserManager;           // p2p聊天用户管理
		#endregion

		#region 构造函数
		public P2PTalk( MonitorGlobalParam globalParam, TreeView treeViewP2PTalk)
		{
			// 初始化
			m_globalParam = globalParam;
			
			m_TreeViewP2PTalk = treeViewP2PTalk;

			// 创建图片集合
			m_imageList = new ImageList();
			m_imageList.Images.Add( EvneTra.Properties.Resources.ServerOnLine);		// 服务器在线
			m_imageList.Images.Add( EvneTra.Properties.Resources.ServerOffLine);		// 服务器离线
			m_imageList.Images.Add( EvneTra.Properties.Resources.GroupEnable_24);	    // 用户组
			m_imageList.Images.Add( EvneTra.Properties.Resources.UserEnable_24);	    // 用户

			// 设置监控树视频节点排序规则
			m_TreeViewP2PTalk.TreeViewNodeSorter = new P2PTalkNodeSort();

			p2pTalkManager = new P2PTalkManage(m_globalParam);
			// The main panel receives this instance and is published through m_globalParam, where
			// the handlers here reach it as p2pTalkMain. It must exist before any message or
			// disconnect callback arrives.
			m_globalParam.p2pTalkMain = new P2PTalkMainPanel(m_globalParam, this);
			m_onlineUserList = new ArrayList();
			m_p2pTalkUserManager = new P2PTalkUserManager(globalParam);
		}
		#endregion
		
		#region P2P聊天树形列表界面取数据展示
		/// <summary>
		/// 用户已经登录服务器后，监控树需要添加会话节点
		/// </summary>
		/// <param name="session">连接上的会话</param>
		public void OnSessionConnectOK(Session session)
		{
			// A null session is ignored. Otherwise AddSessionNode adds a top node unless one with
			// the same name already exists.
			if (session == null)
			{
				return;
			}
			AddSessionNode(session);
		}

		public void OnSessionDisconnect()
		{
			// Everything built from the server is dropped here. The tree is rebuilt by the next
			// connect and the next online user list.
			m_TreeViewP2PTalk.Nodes.Clear();
			m_onlineUserList.Clear();
			p2pTalkManager.OnSessionDisconnect();
			m_globalParam.p2pTalkMain.onSessionDisconnect();
			m_p2pTalkUserManager.OnSessionDisconnect();
		}

		public void LoadSearchUserList(ArrayList userList, bool bFirst)
		{
		}

		/// <summary>
		/// 取到在线用户列表后，需要加载用户列表(服务器断开连接后，用户列表产生数据清空，没有重新获取数据)
		/// </summary>
		/// <param name="onlineUserList"></param>
		public void OnGetOnlineUserList(ArrayList onlineUserList)
		{
			// A null or empty list leaves the current list and tree untouched.
			if (onlineUserList == null || onlineUserList.Count <= 0)
			{
				return;
			}
			if (m_onlineUserList == null)
			{
				m_onlineUserList = new ArrayList();
			}
			if (m_onlineUserList.Count > 0)
			{
				m_onlineUserList.Clear();
			}
			// Keeps the caller's ArrayList itself, not a copy, so later login/logout edits change
			// that same object.
			m_onlineUserList = onlineUserList;
			LoadUserList();
		}

		/// <summary>
		/// 加载用户列表 
		/// </summary>
		private void LoadUserList()
		{
			// LoadUserList assumes the session node is Nodes[0]. If the tree was cleared, it first
			// recreates that node from the default session.
			if (m_TreeViewP2PTalk.Nodes.Count == 0)
			{
				AddSessionNode(m_globalParam.garnemexSession.DefaultSession);
			}
			
			P2PTalkTreeNode sessionNode = (P2PTalkTreeNode)m_TreeViewP2PTalk.Nodes[0];
			// Groups are rebuilt from scratch each time, so user nodes reflect only the current
			// m_onlineUserList.
			sessionNode.Nodes.Clear();
			//重新拉取用户时，更新关系
			for (int i = 0; i < m_globalParam.userGroupInfo.m_groupList.Count; i++)
			{
				SelraRix.UserGroupInfo.GroupInfo group = (SelraRix.UserGroupInfo.GroupInfo)m_globalParam.userGroupInfo.m_groupList[i];
				// 增加排序
				m_TreeViewP2PTalk.BeginUpdate();
				// Besides building nodes, AddGroupNode registers each user with
				// m_p2pTalkUserManager and records a login instance for every online record.
				AddGroupNode(sessionNode.Nodes, group);
				m_TreeViewP2PTalk.EndUpdate();
			}

			// Sorting after all groups are added uses the P2PTalkNodeSort set in the constructor.
			m_TreeViewP2PTalk.Sort();
			sessionNode.Expand();

			if (m_onlineUserList != null)
			{
				foreach (GARNEMEX_UCFG_User_Online user in m_onlineUserList)
				{
					// Only users shown as UserAgent nodes get their ancestors expanded, so UA
					// logins are visible without manual expanding. Plain users stay collapsed.
					P2PTalkTreeNode userNode = findNode(m_TreeViewP2PTalk.Nodes[0].Nodes, user.sUserId, P2PTalkTreeNode.P2PTalkNodeType.UserAgent);
					if (userNode != null)
					{
						for (TreeNode parentNode = userNode.Parent; parentNode != null; parentNode = parentNode.Parent)
						{
							parentNode.Expand();
						}
					}
				}
			}
		}

		/// <summary>
		/// 用户登录退出后的处理逻辑
		/// </summary>
		/// <param name="source"></param>
		public void OnUserLoginOut(GARNEMEX_Event_Source source)
		{
			// Events with an empty user id, or with a type other than 0x5000 or 0x5001, are
			// ignored. 0x5000 goes to onUserLogin and 0x5001 to the logout path.
			if (source.szID.Length <= 0 || (source.iEventType != 0x5000 && source.iEventType != 0x5001))
			{
				return;
			}

			if (source.iEventType == 0x5000)
			{
				onUserLogin(source);
			}
			else if (source.iEventType == 0x5001)
			{
				if (m_TreeViewP2PTalk.Nodes.Count <= 0)
				{
					return;
				}
				// onUserLogout runs before the manager's onUserLogout, so the login instance count
				// it reads still includes the instance that is leaving.
				onUserLogout(source);
				P2PTalkNode p2pTalkNode = p2pTalkManager.FindP2PTalk(source.szID);
				m_p2pTalkUserManager.onUserLogout(source.szID, source.szDevID, source.iValue, p2pTalkNode);
			}
		}
		
		/// <summary>
		/// Handles only users whose group already has a tree node. A user without one gets no
		/// update at all, not even an online list entry.
		/// </summary>
		private void onUserLogin(GARNEMEX_Event_Source source)
		{
			P2PTalkTreeNode groupNode = findGroupNode(source.szID);
			if (groupNode != null)
			{
				// The record built here is added to m_onlineUserList at the end, so
				// RemoveOfflineUser can later match it by user, device and applier id.
				GARNEMEX_UCFG_User_Online onlineUser = new GARNEMEX_UCFG_User_Online();
				onlineUser.iApplierID = source.iValue;
				onlineUser.iStatus = (int)SelraRix.OnlineState.OL_ONLINE;
				onlineUser.sUserId = source.szID;
				onlineUser.szDevID = source.szDevID;

				P2PTalkTreeNode userNode = findUserNode(groupNode, source.szID);
				if (userNode != null)
				{
					// An offline node takes this login's device id and applier id. A device id
					// starting with UA_ turns it into a UserAgent node and expands its ancestors.
					if (userNode.IsOnline == false)
					{
						userNode.DeviceID = source.szDevID;
						userNode.Value = source.iValue;
						if(source.szDevID.StartsWith("UA_"))
						{
							userNode.NodeType = P2PTalkTreeNode.P2PTalkNodeType.UserAgent;
							userNode.SelectedImageIndex = userNode.ImageIndex = USER_AGENT_IMAGE_IDX;
							for (TreeNode parentNode = userNode.Parent; parentNode != null; parentNode = parentNode.Parent)
							{
								parentNode.Expand();
							}
						}
						else
						{
							userNode.SelectedImageIndex = userNode.ImageIndex = USER_ONLINE_IMAGE_IDX;
						}
						userNode.IsOnline = true;
					}
					else
					{
						// For a node that is already online, a new UA_ login upgrades a plain user
						// to UserAgent. A non-UA login leaves the node, its device id and its
						// applier id as they were.
						if (source.szDevID.StartsWith("UA_") && userNode.NodeType != P2PTalkTreeNode.P2PTalkNodeType.UserAgent)
						{
							userNode.NodeType = P2PTalkTreeNode.P2PTalkNodeType.UserAgent;
							userNode.SelectedImageIndex = userNode.ImageIndex = USER_AGENT_IMAGE_IDX;
							for (TreeNode parentNode = userNode.Parent; parentNode != null; parentNode = parentNode.Parent)
							{
								parentNode.Expand();
							}
						}
					}
				}
				else
				{
					// No node exists yet, so one is created, and addOnlineUserNode picks the icon
					// itself from the device prefix.
					userNode = addOnlineUserNode(groupNode.Nodes, onlineUser);
					if (source.szDevID.StartsWith("UA_"))
					{
						for (TreeNode parentNode = userNode.Parent; parentNode != null; parentNode = parentNode.Parent)
						{
							parentNode.Expand();
						}
					}
				}
				
				P2PTalkNode p2pTalkNode = p2pTalkManager.FindP2PTalk(source.szID);
				m_p2pTalkUserManager.onUserLogin(onlineUser.sUserId, "", onlineUser.szDevID, onlineUser.iApplierID, userNode, p2pTalkNode);
				// Every login adds a record, even when the node was already online, so one account
				// may hold several entries.
				m_onlineUserList.Add(onlineUser);
			}
		}

		/// <summary>
		/// Chooses the node's new state from how many login instances the manager holds for the
		/// user, counted before this logout is removed.
		/// </summary>
		private void onUserLogout(GARNEMEX_Event_Source source)
		{
			P2PTalkTreeNode groupNode = findGroupNode(source.szID);
			if (groupNode != null)
			{
				P2PTalkUser talkUser = m_p2pTalkUserManager.FindP2PTalkUser(source.szID);
				if (talkUser != null)
				{
					int userLoginInstanceCount = talkUser.UserLoginInstanceList.Count;	// 该用户登录实例数量(对端用户)
					// With no instances known, only the online list entry is dropped and the tree
					// is left as it is.
					if (userLoginInstanceCount == 0)
					{
						RemoveOfflineUser(source);
						return;
					}
					if (userLoginInstanceCount == 1)
					{
						// When the last instance leaves, the node goes offline. The node may be
						// stored as User or UserAgent, so both types are searched. A UserAgent
						// node is turned back into User and loses its context menu.
						P2PTalkTreeNode userNode = findNode(m_TreeViewP2PTalk.Nodes[0].Nodes, source.szID, P2PTalkTreeNode.P2PTalkNodeType.User);
						if (userNode != null)
						{
							userNode.IsOnline = false;
							userNode.Value = 0;
							userNode.DeviceID = string.Empty;
							userNode.SelectedImageIndex = userNode.ImageIndex = USER_OFFLINE_IMAGE_IDX;
						}
						else
						{
							userNode = findNode(m_TreeViewP2PTalk.Nodes[0].Nodes, source.szID, P2PTalkTreeNode.P2PTalkNodeType.UserAgent);
							if (userNode != null)
							{
								userNode.IsOnline = false;
								userNode.Value = 0;
								userNode.DeviceID = string.Empty;
								userNode.NodeType = P2PTalkTreeNode.P2PTalkNodeType.User;
								userNode.SelectedImageIndex = userNode.ImageIndex = USER_OFFLINE_IMAGE_IDX;
								userNode.ContextMenuStrip = null;
							}
						}
					}
					else
					{
						// With several instances, only a UA_ device leaving changes the icon. The
						// node stays UserAgent if another instance, with a different device and a
						// different applier id, also starts with UA_. For example, logins UA_a and
						// PC b with UA_a leaving give isUA false and the online icon.
						P2PTalkTreeNode userNode = findUserNode(groupNode, source.szID);
						if (userNode != null && source.szDevID.StartsWith("UA_"))
						{
							bool isUA = false;
							foreach (P2PTalkUserLoginInstance loginInstance in talkUser.UserLoginInstanceList)
							{
								if (loginInstance.DeviceID.Equals(source.szDevID) == false && loginInstance.ApplierID != source.iValue && loginInstance.DeviceID.StartsWith("UA_"))
								{
									isUA = true;
								}
							}
							if (isUA)
							{
								userNode.NodeType = P2PTalkTreeNode.P2PTalkNodeType.UserAgent;
								userNode.SelectedImageIndex = userNode.ImageIndex = USER_AGENT_IMAGE_IDX;
							}
							else
							{
								userNode.NodeType = P2PTalkTreeNode.P2PTalkNodeType.User;
								userNode.SelectedImageIndex = userNode.ImageIndex = USER_ONLINE_IMAGE_IDX;
							}
						}
					}
					
				}

				// Reached for one or several instances, and also when the manager has no record of
				// the user.
				RemoveOfflineUser(source);
			}
		}

		/// <summary>
		/// Removes only the first entry matching user id, device id and applier id, so duplicates
		/// left by repeated logins stay in the list.
		/// </summary>
		private void RemoveOfflineUser(GARNEMEX_Event_Source source)
		{
			// 从在线用户列表里去除离线用户
			if (m_onlineUserList != null)
			{
				for (int i = 0; i < m_onlineUserList.Count; i++)
				{
					GARNEMEX_UCFG_User_Online onlineUser = (GARNEMEX_UCFG_User_Online)m_onlineUserList[i];
					if (onlineUser.sUserId.Equals(source.szID) && onlineUser.szDevID.Equals(source.szDevID) && onlineUser.iApplierID == source.iValue)
					{
						m_onlineUserList.RemoveAt(i);
						return;
					}
				}
			}
		}

		private void AddSessionNode(Session session)
		{
			if (session == null)
			{
				return;
			}
			// Session nodes are unique by Name, so a second connect for the same session adds
			// nothing.
			P2PTalkTreeNode sessionNode = GetSessionNode(session.Name);

			if (sessionNode != null)
			{
				return;
			}
			sessionNode = new P2PTalkTreeNode(P2PTalkTreeNode.P2PTalkNodeType.Session);
			sessionNode.Text = session.Alias;
			sessionNode.Name = session.Name;
			sessionNode.SelectedImageIndex = sessionNode.ImageIndex = SESSION_ONLINE_IMAGE_IDX;
			sessionNode.ContextMenuStrip = m_globalParam.conferenceLeft.GetContextMenuStripP2PTalkSession();
			m_TreeViewP2PTalk.Nodes.Add(sessionNode);

			// The tree is made visible once it holds a session node.
			if (!m_TreeViewP2PTalk.Visible)
			{
				m_TreeViewP2PTalk.Visible = true;
			}
		}

		/// <summary>
		/// 通过Session名称获取节点
		/// </summary>
		/// <param name="szSessionName">节点名称</param>
		/// <returns></returns>
		private P2PTalkTreeNode GetSessionNode(string szSessionName)
		{
			if (m_TreeViewP2PTalk == null)
			{
				return null;
			}
			// Only top-level nodes are compared.
			for (int i = 0; i < m_TreeViewP2PTalk.Nodes.Count; ++i)
			{
				P2PTalkTreeNode node = ((P2PTalkTreeNode)m_TreeViewP2PTalk.Nodes[i]);
				if (node.Name.Equals(szSessionName))
				{
					return (P2PTalkTreeNode)m_TreeViewP2PTalk.Nodes[i];
				}
			}
			
			return null;
		}

		/// <summary>
		/// Builds a group node recursively and returns it. With LinkGroup set, child groups nest
		/// under the new node and the node is added to parentNodes. With LinkGroup clear, child
		/// groups go to parentNodes directly and the new node is not added to the tree. Its users
		/// are still created under it, and group.p2pTalkNode still points to it.
		/// </summary>
		private P2PTalkTreeNode AddGroupNode(TreeNodeCollection parentNodes, GroupInfo group)
		{
			P2PTalkTreeNode groupNode = new P2PTalkTreeNode(P2PTalkTreeNode.P2PTalkNodeType.Group);
			groupNode.Text = group.Name;
			groupNode.Name = group.id;
			groupNode.ImageIndex = groupNode.SelectedImageIndex = GROUP_IMAGE_IDX;

			if (group.childGroupList.Count > 0 || group.userList.Count > 0)
			{
				for (int i = 0; i < group.childGroupList.Count; i++)
				{
					GroupInfo childGroup = (GroupInfo)group.childGroupList[i];
					if (group.LinkGroup)
					{
						AddGroupNode(groupNode.Nodes, childGroup);
					}
					else
					{
						AddGroupNode(parentNodes, childGroup);
					}
				}

				for (int j = 0; j < group.userList.Count; j++)
				{
					UserInfo user = (UserInfo)group.userList[j];
					// Online records match the account with case-sensitive Equals. Several records
					// mean several logins of the same account.
					ArrayList onlineUserList = getOnlineUserListByAccount(user.id);
					if (onlineUserList.Count > 0)
					{
						// The first online record supplies the node's device id and applier id.
						// All records become login instances in the loop below.
						P2PTalkTreeNode userNode = addOnlineUserNode(groupNode.Nodes, (GARNEMEX_UCFG_User_Online)onlineUserList[0]);
						P2PTalkUser talkUser = m_p2pTalkUserManager.FindP2PTalkUser(user.id);
						if (talkUser == null)
						{
							talkUser = m_p2pTalkUserManager.AddP2PTalkUser(user);
						}

						bool bUA = false;
						if (talkUser != null)
						{
							talkUser.SetTalkTreeNode(userNode);
							foreach (GARNEMEX_UCFG_User_Online onlineUser in onlineUserList)
							{
								// Any UA_ device among the records makes the node a UserAgent,
								// even when the first record is not one.
								if (onlineUser.szDevID.StartsWith("UA_"))
								{
									bUA = true;
								}
								m_p2pTalkUserManager.AddLoginInstance(talkUser, onlineUser.szDevID, onlineUser.iApplierID);	// 把初始化在线用户加入对象实例
							}
						}
						if(bUA && userNode.NodeType != P2PTalkTreeNode.P2PTalkNodeType.UserAgent)
						{
							userNode.NodeType = P2PTalkTreeNode.P2PTalkNodeType.UserAgent;
							userNode.SelectedImageIndex = userNode.ImageIndex = USER_AGENT_IMAGE_IDX;
						}
					}
					else
					{
						// A user with no online record gets an offline node and a talk user bound
						// to it, but no login instances.
						P2PTalkTreeNode userNode = addOfflineUserNode(groupNode.Nodes, user);
						P2PTalkUser talkUser = m_p2pTalkUserManager.FindP2PTalkUser(user.id);
						if (talkUser == null)
						{
							talkUser = m_p2pTalkUserManager.AddP2PTalkUser(user);
						}
						if (talkUser != null)
						{
							talkUser.SetTalkTreeNode(userNode);
						}
					}
				}
			}

			// Stored on the model so findGroupNode can reach the tree node without searching.
			group.p2pTalkNode = groupNode;
			if (group.LinkGroup)
			{
				parentNodes.Add(groupNode);
			}
			return groupNode;
		}

		private void AddUserNode(TreeNodeCollection parentNodes, UserInfo user)
		{
			P2PTalkTreeNode userNode = new P2PTalkTreeNode(P2PTalkTreeNode.P2PTalkNodeType.User);
			userNode.Text = user.Name;
			userNode.Name = user.id;
			userNode.ImageIndex = userNode.SelectedImageIndex = 3;
			parentNodes.Add(userNode);
		}

		/// <summary>
		/// Returns a new list, which is empty when no record matches the account.
		/// </summary>
		private ArrayList getOnlineUserListByAccount(string userAccount)
		{
			ArrayList resultList = new ArrayList();
			foreach (GARNEMEX_UCFG_User_Online user in m_onlineUserList)
			{
				if (user.sUserId.Equals(userAccount))
				{
					resultList.Add(user);
				}
			}
			return resultList;
		}

		/// <summary>
		/// Returns null when the account is unknown to userGroupInfo or the record's status is not
		/// OL_ONLINE.
		/// </summary>
		private P2PTalkTreeNode addOnlineUserNode(TreeNodeCollection parentNodes, GARNEMEX_UCFG_User_Online user)
		{
			UserInfo userInfo = m_globalParam.userGroupInfo.getUser(user.sUserId);
			if (userInfo == null)
			{
				return null;
			}
			if (user.iStatus == (int)SelraRix.OnlineState.OL_ONLINE)
			{
				P2PTalkTreeNode userNode = new P2PTalkTreeNode(P2PTalkTreeNode.P2PTalkNodeType.User);
				// The [|] marker splits the text into the black name and the gray account drawn by
				// OnTreeView_DrawNode, for example "Name[|](acct01)".
				userNode.Text = string.Format("{0}[|]({1})", userInfo.Name, user.sUserId); //用户名[|]帐号
				userNode.Name = user.sUserId;
				userNode.SelectedImageIndex = userNode.ImageIndex = USER_ONLINE_IMAGE_IDX;
				userNode.DeviceID = user.szDevID;
				userNode.Value = user.iApplierID;
				if (user.szDevID.StartsWith("UA_"))
				{
					userNode.NodeType = P2PTalkTreeNode.P2PTalkNodeType.UserAgent;
					userNode.SelectedImageIndex = userNode.ImageIndex = USER_AGENT_IMAGE_IDX;
				}
				userNode.IsOnline = true;
				parentNodes.Add(userNode);
				return userNode;
			}
			else
			{
				return null;
			}
		}

		private P2PTalkTreeNode addOfflineUserNode(TreeNodeCollection parentNodes, UserInfo user)
		{
			P2PTalkTreeNode userNode = new P2PTalkTreeNode(P2PTalkTreeNode.P2PTalkNodeType.User);
			userNode.Text = string.Format("{0}[|]({1})", user.Name, user.id);
			userNode.Name = user.id;
			userNode.ImageIndex = userNode.SelectedImageIndex = USER_OFFLINE_IMAGE_IDX;
			parentNodes.Add(userNode);
			return userNode;
		}

		/// <summary>
		/// 用户组管理器删除组后，会通过回调函数调用此方便更新监控树,
		/// 在方法中需要做的有: 在用户组管理器的节点上找到组，然后删除
		/// </summary>
		/// <param name="groupInfo"></param>
		public void OnDeleteGroup(GroupInfo groupInfo)
		{
			if (groupInfo == null)
			{
				return;
			}
			// The group is removed from its parent's child list, or from the top-level list when
			// it has no parent.
			if (groupInfo.parentInfo != null)
			{
				groupInfo.parentInfo.childGroupList.Remove(groupInfo);
			}
			else
			{
				m_globalParam.userGroupInfo.m_groupList.Remove(groupInfo);
			}
			// The tree search starts under Nodes[0], so a session node must exist. Matching is by
			// id and Group type, ignoring case.
			P2PTalkTreeNode groupNode = findNode(m_TreeViewP2PTalk.Nodes[0].Nodes, groupInfo.id, P2PTalkTreeNode.P2PTalkNodeType.Group);
			if (groupNode != null)
			{
				if (groupNode.Parent != null)
				{
					groupNode.Parent.Nodes.Remove(groupNode);
				}
				else
				{
					m_TreeViewP2PTalk.Nodes[0].Nodes.Remove(groupNode);
				}
			}
		}

		/// <summary>
		/// 用户组管理器删除组后，会通过回调函数调用此方便更新监控树,
		/// 在方法中需要做的有: 在用户组管理器的节点上找到用户，然后删除
		/// </summary>
		/// <param name="usrInfo"></param>
		public void OnDeleteUser(UserInfo usrInfo)
		{
			if (usrInfo == null)
			{
				return;
			}
			// usrInfo.groupInfo must be set. The user leaves the model list before the tree node
			// is looked up.
			usrInfo.groupInfo.userList.Remove(usrInfo);

			P2PTalkTreeNode.P2PTalkNodeType nodeType = P2PTalkTreeNode.P2PTalkNodeType.User;

			// Only nodes of type User are matched here.
			P2PTalkTreeNode userNode = findNode(m_TreeViewP2PTalk.Nodes[0].Nodes, usrInfo.id, nodeType);
			if (userNode != null)
			{
				userNode.Parent.Nodes.Remove(userNode);
			}
		}
		
		/// <summary>
		/// Depth-first preorder search. A node is tested before its children and the first match
		/// wins. The name comparison ignores case under the current culture, and the node type must
		/// match exactly.
		/// </summary>
		private P2PTalkTreeNode findNode(TreeNodeCollection nodes, string name, P2PTalkTreeNode.P2PTalkNodeType type)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				P2PTalkTreeNode node = ((P2PTalkTreeNode)nodes[i]);
				if (name.Equals(node.Name, StringComparison.CurrentCultureIgnoreCase) && node.NodeType == type)
				{
					return (P2PTalkTreeNode)nodes[i];
				}
				if (node.Nodes.Count > 0)
				{
					P2PTalkTreeNode groupNode = findNode(node.Nodes, name, type);
					if (groupNode != null)
					{
						return groupNode;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Reaches the tree node through the model's p2pTalkNode link rather than by searching. It
		/// returns null for an empty id, an unknown user, or a group with no node.
		/// </summary>
		private P2PTalkTreeNode findGroupNode(string szUserID)
		{
			if (szUserID.Length <= 0)
			{
				return null;
			}
			UserInfo userInfo = m_globalParam.userGroupInfo.getUser(szUserID);
			if (userInfo == null || userInfo.groupInfo == null || userInfo.groupInfo.p2pTalkNode == null)
			{
				return null;
			}
			return (P2PTalkTreeNode)userInfo.groupInfo.p2pTalkNode;
		}

		/// <summary>
		/// Resolves the user's group node, then scans only that group's direct children by name,
		/// ignoring case.
		/// </summary>
		public P2PTalkTreeNode findUserNode(string szUserID)
		{
			if (szUserID.Length <= 0)
			{
				return null;
			}
			UserInfo userInfo = m_globalParam.userGroupInfo.getUser(szUserID);
			if (userInfo == null || userInfo.groupInfo == null || userInfo.groupInfo.p2pTalkNode == null)
			{
				return null;
			}
			return findUserNode((P2PTalkTreeNode)userInfo.groupInfo.p2pTalkNode, szUserID);
		}

		private P2PTalkTreeNode findUserNode(P2PTalkTreeNode groupNode, string szUserID)
		{
			if (groupNode == null || szUserID.Length <= 0)
			{
				return null;
			}
			for (int i = 0; i < groupNode.Nodes.Count; i++)
			{
				P2PTalkTreeNode node = (P2PTalkTreeNode)groupNode.Nodes[i];
				if (node.Name.Equals(szUserID, StringComparison.CurrentCultureIgnoreCase))
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>
		/// Works like findNode but matches the account name and the node's Value (applier id)
		/// instead of the node type.
		/// </summary>
		private P2PTalkTreeNode findNodeByConfUserInfo(TreeNodeCollection nodes, string userAccount, int applyId)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				P2PTalkTreeNode node = ((P2PTalkTreeNode)nodes[i]);
				if (userAccount.Equals(node.Name, StringComparison.CurrentCultureIgnoreCase) && node.Value == applyId)
				{
					return (P2PTalkTreeNode)nodes[i];
				}
				if (node.Nodes.Count > 0)
				{
					P2PTalkTreeNode groupNode = findNodeByConfUserInfo(node.Nodes, userAccount, applyId);
					if (groupNode != null)
					{
						return groupNode;
					}
				}
			}
			return null;
		}

		public void OnTreeView_DrawNode(System.Object sender, DrawTreeNodeEventArgs e)
		{
			if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
			{
				return;
			}
			// Split treats "[|]" as three separate delimiter characters and drops empty parts, so
			// "Name[|](acct01)" yields "Name" and "(acct01)". Text without any of these characters
			// gives one part.
			string[] skins = e.Node.Text.Split("[|]".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

			Font font = m_TreeViewP2PTalk.Font;
			// 第一部分
			SizeF drawSize = e.Graphics.MeasureString(skins[0], font);
			// Centres the text vertically in the node bounds as top + (height − text height) / 2.
			// For example, 20 px bounds and 14 px text give an offset of 3.
			PointF drawTip = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - drawSize.Height) / 2);
			
			// Two-part text is drawn only when the node is indented further than its parent. The
			// gray second part starts 5 px before the measured end of the first part.
			if (skins.Length > 1)
			{
				// 显示前半部分
				if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)	// 经过测试，显示名称需要加上父节点的坐标偏移
				{
					e.Graphics.DrawString(skins[0], font, Brushes.Black, drawTip);
					// 显示后半部分
					e.Graphics.DrawString(skins[1], font, Brushes.Gray, new PointF(e.Node.Bounds.Left + drawSize.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - drawSize.Height) / 2));
				}
			}
			else
			{
				// 显示非组节点
				if (e.Node.Parent == null)	// 避免显示空白部分
				{
					// Top-level nodes are drawn only when their bounds start right of x = 0.
					if (e.Node.Bounds.X > 0)
					{
						e.Graphics.DrawString(skins[0], font, Brushes.Black, drawTip);
					}
				}

				if (e.Node.Parent != null)		// 去除换肤带来的文本右偏移
				{
					if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
					{
						e.Graphics.DrawString(skins[0], font, Brushes.Black, drawTip);
					}
				}
			}
		}

        public void OnGetStrangerUser(UserInfo userInfo, Conference.Conf conf)
        {
            if (userInfo == null || conf == null)
            {
                return;
            }
            P2PTalkTreeNode strangerGroupNode = FindStrangerGroupNode();	// 找到再添加
            // Nothing is added unless a stranger group node already exists under the session node.
            // A user already listed there is not added twice.
            if (strangerGroupNode == null)
            {
                return;
            }
            P2PTalkTreeNode userNode = FindStrangerUserNode(userInfo.id);
            if (userNode != null)
            {
                return;
            }

            userNode = new P2PTalkTreeNode(P2PTalkTreeNode.P2PTalkNodeType.StrangeUser);
            userNode.Name = userInfo.id;
            // The text has no [|] marker, so it is drawn as one black string.
            userNode.Text = userInfo.name + " 所属集群: " + conf.name;
            userNode.SelectedImageIndex = userNode.ImageIndex = 3;
            strangerGroupNode.Nodes.Add(userNode);
        }

        /// <summary>
        /// Returns the existing stranger group when there is one, so this method creates at most
        /// one.
        /// </summary>
        private P2PTalkTreeNode AddStrangerGroup(TreeNodeCollection parentNodes)
        {
            if (parentNodes == null)
            {
                return null;
            }
            P2PTalkTreeNode strangerGroupNode = FindStrangerGroupNode();
            if (strangerGroupNode != null)
            {
                return strangerGroupNode;
            }
            strangerGroupNode = new P2PTalkTreeNode(P2PTalkTreeNode.P2PTalkNodeType.StrangerGroup);
            strangerGroupNode.Name = "StrangerGroup";
            strangerGroupNode.Text = "陌生人";
            strangerGroupNode.ImageIndex = strangerGroupNode.SelectedImageIndex = GROUP_IMAGE_IDX;
            parentNodes.Add(strangerGroupNode);
            return strangerGroupNode;
        }

        private P2PTalkTreeNode FindStrangerGroupNode()
        {
            if (m_TreeViewP2PTalk == null || m_TreeViewP2PTalk.Nodes.Count <= 0)
            {
                return null;
            }
            // Only direct children of the first top-level node are scanned. A match needs both the
            // StrangerGroup type and the name StrangerGroup.
            P2PTalkTreeNode sessionNode = m_TreeViewP2PTalk.Nodes[0] as P2PTalkTreeNode;
            if (sessionNode == null || sessionNode.Nodes.Count <= 0)
            {
                return null;
            }
            P2PTalkTreeNode strangerGroupNode = null;
            for (int i = 0; i < sessionNode.Nodes.Count; i++)
            {
                P2PTalkTreeNode node = sessionNode.Nodes[i] as P2PTalkTreeNode;
                if (node.NodeType == P2PTalkTreeNode.P2PTalkNodeType.StrangerGroup && node.Name.Equals("StrangerGroup", StringComparison.CurrentCultureIgnoreCase))
                {
                    strangerGroupNode = node;
                    break;
                }
            }
            return strangerGroupNode;
        }

        private P2PTalkTreeNode FindStrangerUserNode(string userId)
        {
            if (userId.Length <= 0)
            {
                return null;
            }
            P2PTalkTreeNode strangerGroupNode = FindStrangerGroupNode();
            if (strangerGroupNode == null)
            {
                return null;
            }
            P2PTalkTreeNode userNode = null;
            for (int i = 0; i < strangerGroupNode.Nodes.Count; i++)
            {
                P2PTalkTreeNode node = strangerGroupNode.Nodes[i] as P2PTalkTreeNode;
                if (node != null && node.Name.Equals(userId, StringComparison.CurrentCultureIgnoreCase))
                {
                    userNode = node;
                    break;
                }
            }
            return userNode;
        }
		#endregion
		
		#region P2P聊天树形列表界面处理函数
		/// <summary>
		/// 节点被点击选中事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void P2PTalk_NodeMouseClick(System.Object sender, TreeNodeMouseClickEventArgs e)
		{
		}

		/// <summary>
		///  选中节点被双击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void P2PTalk_NodeMouseDoubleClick(System.Object sender, TreeNodeMouseClickEventArgs e)
		{
			// Session, group and stranger group nodes do nothing. User nodes switch the right
			// panel only when P2PTalkSetMainPanel succeeds.
			P2PTalkTreeNode node = e.Node as P2PTalkTreeNode;
			if (node.NodeType == P2PTalkTreeNode.P2PTalkNodeType.Session
				|| node.NodeType == P2PTalkTreeNode.P2PTalkNodeType.Group
                || node.NodeType == P2PTalkTreeNode.P2PTalkNodeType.StrangerGroup)
			{
				return;
			}
			if (P2PTalkSetMainPanel(node))
			{
				m_globalParam.conferenceRight.ChangeToP2PTalk();
			}
		}

		/// <summary>
		/// 设置显示界面
		/// </summary>
		private bool P2PTalkSetMainPanel(P2PTalkTreeNode treeNode)
		{
			if (treeNode == null)
			{
				return false;
			}
			string userAccount = treeNode.Name;
			if (userAccount == string.Empty || userAccount.Length <= 0)
			{
				return false;
			}
			// The account must be known in the full user list, otherwise no talk is opened.
			UserInfo userInfo = m_globalParam.userGroupInfo.findUserFromAllUserList(userAccount);
			if (userInfo == null)
			{
				return false;
			}

			P2PTalkNode p2pTalkNode = p2pTalkManager.FindP2PTalk(userAccount);
			if (p2pTalkNode == null)
			{
				// A new talk starts from the tree node's applier id and device id, which the
				// logout path resets to 0 and empty.
				p2pTalkNode = p2pTalkManager.CreateP2PTalk(userInfo, treeNode.Value, treeNode.DeviceID);
				if (p2pTalkNode == null)
				{
					return false;
				}
				p2pTalkNode.SetTalkTreeNode(treeNode);
				P2PTalkUser talkUser = m_p2pTalkUserManager.FindP2PTalkUser(treeNode.Name);
				if (talkUser != null)
				{
					// Only a newly created talk reloads history: cached messages are cleared and a
					// fresh search is sent.
					talkUser.ClearHistoryMsg();
					talkUser.ClearHistoryCombMsgs();
					searchHistoryMsg(talkUser);
				}
			}
			// The result reflects whether the main panel accepted the talk.
			return m_globalParam.p2pTalkMain.SetCurrentTalkNode(p2pTalkNode);
		}
		#endregion

		#region P2P会话树
		/// <summary>
		/// 获取p2p会话管理方法
		/// </summary>
		/// <returns></returns>
		public P2PTalkManage GetP2PTalkManager()
		{
			return p2pTalkManager;
		}
		
		/// <summary>
		/// 获取P2P聊天树的TreeView
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.TreeView GetP2PTalkTreeView()
		{
			return m_TreeViewP2PTalk;
		}
		#endregion P2P会话树

		#region P2P聊天消息盒子
		public void onGetIMMsg(IMMsgData IMdata)
		{
			UserInfo userInfo = null;

			// Resolves the sender from its device id and index through the login instances the
			// user manager holds.
			userInfo = m_p2pTalkUserManager.GetUserInfo(IMdata.sourceId, IMdata.iSourceIndex);
			if (userInfo != null)
			{
				RenderIMMsg(IMdata, userInfo);
				return;
			}
			else 
			{
				// For an unknown sender of an online message, the user's details are requested
				// from the server with the message attached, and nothing is rendered now.
				if (IMdata.Msg_TimeType == IMMsgData.IM_MSG_TIME_TYPE.IM_ONLINE_MSG)	// 在线消息
				{
					//不在新的聊天列表里，则需要请求信息
					if (m_globalParam.garnemexSession.DefaultSession != null)	// 向服务器请求他的信息
					{
						m_globalParam.userGroupInfo.CmdGetOnLineUserInfo(IMdata);
					}
					return;
				}
                else if (IMdata.Msg_TimeType == IMMsgData.IM_MSG_TIME_TYPE.IM_OFFLINE_MSG)	//离线消息
				{
					// For an offline message, the server is asked for details of targetId, with
					// the message stored under UI_OFFLINE_P2P_IMMSG in the request data. Messages
					// of any other time type from unknown senders are dropped.
					UserInfo msgUserInfo = m_globalParam.userGroupInfo.findUserFromAllUserList(IMdata.targetId);
					if (userInfo == null)	//如果为空,则从服务器请求
					{
						UserInfoData infoData = new UserInfoData();
						infoData.m_Type = UserInfoType.UI_OFFLINE_P2P_IMMSG;
						infoData.m_Obj = IMdata;
						m_globalParam.userGroupInfo.CmdGetNotLinkUserInfo(IMdata.targetId, infoData);
						return;
					}
				}
			}
		}

		private void RenderIMMsg(IMMsgData IMdata, UserInfo userInfo)
		{
			if (IMdata.MsgList.Count > 0 && IMdata.MsgList[0] != null)
			{
				// The message is normally filed under the peer's account. For an IM_Ring message
				// whose caller is the current user and whose target index equals the default
				// session's applyId, the current user's own id is used instead.
				IMdata.IMMsgUserAccount = userInfo.id;
				if (IMdata.MsgList[0].imMsgType == GARNEMEX_IM_TYPE.IM_Ring && m_globalParam.garnemexSession.DefaultSession != null
					&& m_globalParam.currentUser != null
					&& m_globalParam.currentUser.id.Equals(IMdata.MsgList[0].stAVCall.szApplyerUserID)
					&& m_globalParam.garnemexSession.DefaultSession.applyId == IMdata.iTargetIndex
					)
				{
					IMdata.IMMsgUserAccount = IMdata.MsgList[0].stAVCall.szApplyerUserID;
				}
			}

			P2PTalkNode p2pTalkNode = p2pTalkManager.FindP2PTalk(userInfo.id);
			bool bCreate = false;
			if (p2pTalkNode == null)
			{
				// A talk created here uses the message's source index and source id as its applier
				// id and device id.
				p2pTalkNode = p2pTalkManager.CreateP2PTalk(userInfo, IMdata.iSourceIndex, IMdata.sourceId);
				bCreate = true;
			}

			// Rendering happens before the talk user and login instance are updated.
			m_globalParam.p2pTalkMain.onGetIMMsg(p2pTalkNode, IMdata, true);

			//搜索历史消息
			P2PTalkUser talkUser = m_p2pTalkUserManager.FindP2PTalkUser(userInfo.id);
			if (talkUser == null)
			{
				talkUser = m_p2pTalkUserManager.AddP2PTalkUser(userInfo);
			}
			// treeNode is null for users not in the contact tree, and SetTalkTreeNode is still
			// called with it.
			P2PTalkTreeNode treeNode = findUserNode(userInfo.id);
			if (talkUser != null)
			{
				talkUser.SetTalkTreeNode(treeNode);
				// Each message registers its sending device as a login instance, so later messages
				// from that device resolve through GetUserInfo.
				m_p2pTalkUserManager.AddLoginInstance(talkUser, IMdata.sourceId, IMdata.iSourceIndex);	// 添加登录实例
			}

			if (treeNode != null)
			{
				// History is reloaded only for a talk created by this message, and only for users
				// present in the tree.
				if (bCreate && talkUser != null)
				{
					talkUser.ClearHistoryMsg();
					talkUser.ClearHistoryCombMsgs();
					searchHistoryMsg(talkUser);
				}
			}
		}

		/// <summary>
		/// 获取到用户信息并显示该用户单发的消息
		/// </summary>
		/// <param name="onlineUserInfo"></param>
		/// <param name="IMdata"></param>
		public void OnGetOnLineUserInfo(GARNEMEX_UCFG_User_OnlineInfo onlineUserInfo, IMMsgData IMdata)
		{
			// Builds a minimal UserInfo holding only the id and name from the server reply.
			UserInfo userInfo = new UserInfo(onlineUserInfo.BaseInfo.sUserId);
			userInfo.Name = onlineUserInfo.BaseInfo.szUserName;
			RenderIMMsg(IMdata, userInfo);
		}

		public void onGetUserInfoV2(UserInfo userInfo, IMMsgData IMdata)
		{
			RenderIMMsg(IMdata, userInfo);
		}

        public void modChatPanelMsgTime(string szTargetId, int iTargetIndex, GARNEMEX_IM_Msg[] msgArr, int localMsgId)
        {
            // Forwards only when a talk exists for the target and its receive dialog has been
            // created.
            P2PTalkNode node = p2pTalkManager.FindP2PTalk(szTargetId);
            if (node != null)
            {
                P2PTalkRecv talkRecv = node.GetTalkRecvDialog();
                if (talkRecv != null)
                {
                    talkRecv.modChatPanelMsgTime(msgArr, localMsgId);
                }
            }
        }

		public void searchHistoryMsg(P2PTalkUser user)
		{
			// No request is sent for a null user, once 100 messages are held, or when no search
			// service is set.
			if (user != null && user.HistoryMsgList.Count < PANEL_DISPALY_HISTORY_MSG_MAX_COUNT && m_globalParam.m_SearchConfMsg != null) // 历史消息列表小于显示界面数量
			{
				// 发消息
				bool bSearch = false;
				GARNEMEX_Search_Request searchReq = new GARNEMEX_Search_Request();
				searchReq.stSearchInfo.iPostition = 0;
				// Requests only the shortfall, starting at position 0. For example, 40 held gives
				// iCount 60.
				searchReq.stSearchInfo.iCount = PANEL_DISPALY_HISTORY_MSG_MAX_COUNT - user.HistoryMsgList.Count;
				searchReq.stSearchInfo.iType = (int)GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_TYPE_IMMSG;

				GARNEMEX_Search_IMMsgFilter IMMsgFilter = new GARNEMEX_Search_IMMsgFilter();
				// Searches only messages the peer sent to the current user.
				IMMsgFilter.szSendUserID = user.TalkUserInfo.id;
				IMMsgFilter.szRecvUserID = m_globalParam.currentUser.id;

				if (user.HistoryMsgList.Count > 0)	//从最后一个历史消息开始查
				{
					// The window ends one second before the last held message's send time and
					// starts seven days and one second before it. A message at time T gives [T − 7
					// d − 1 s, T − 1 s], so that message itself is not fetched again.
					GARNEMEX_History_IMMsg lastImMsg = (GARNEMEX_History_IMMsg)user.HistoryMsgList[user.HistoryMsgList.Count - 1];
					GARNEMEX_WallTime time = lastImMsg.stMsg.msgSendTime;
					DateTime date = new DateTime(time.iYear, time.iMonth, time.iDay, time.iHour, time.iMinute, time.iSecond);
					IMMsgFilter.iStartTime = m_globalParam.m_SearchConfMsg.getSec(date.AddDays(-SEARCH_DAY_COUNT).AddSeconds(-1), true);
					IMMsgFilter.iEndTime = m_globalParam.m_SearchConfMsg.getSec(date.AddSeconds(-1), true);
				}
				else
				{
					// Without held history, the first message shown in the chat panel anchors the
					// same window. With an empty panel, the search starts seven days before now
					// and no end time is set here.
					P2PTalkMsg p2pTalkMsg = null;
					P2PTalkNode p2pTalkNode = p2pTalkManager.FindP2PTalk(user.TalkUserInfo.id);
					if (p2pTalkNode != null && p2pTalkNode.GetTalkRecvDialog() != null)
					{
						p2pTalkMsg = p2pTalkNode.GetTalkRecvDialog().getChatPanelFirstMsg();
					}

					if (p2pTalkMsg != null)
					{
						GARNEMEX_WallTime time = p2pTalkMsg.m_TalkMsgList[0].m_singleIMMsgData.imMsg.msgSendTime;
						DateTime date = new DateTime(time.iYear, time.iMonth, time.iDay, time.iHour, time.iMinute, time.iSecond);
						IMMsgFilter.iStartTime = m_globalParam.m_SearchConfMsg.getSec(date.AddDays(-SEARCH_DAY_COUNT).AddSeconds(-1), true);
						IMMsgFilter.iEndTime = m_globalParam.m_SearchConfMsg.getSec(date.AddSeconds(-1), true);
					}
					else
					{
						// 从当前时间开始查找历史消息
						DateTime currentTime = DateTime.Now;
						currentTime = currentTime.AddDays(-SEARCH_DAY_COUNT);
						IMMsgFilter.iStartTime = m_globalParam.m_SearchConfMsg.getSec(currentTime, false);
					}
				}

				IMMsgFilter.iHasBeenRecv = (int)GARNEMEX_IM_HASBEENRECEIVE_FLAG.GARNEMEX_HASBEENRECEIVE_FLAG_IGNORE;
				IMMsgFilter.iOption = 17;	//1+16(消息顺序倒着发，消息要根据msgtype来判定是否为单条消息)
				
				bSearch = m_globalParam.m_SearchConfMsg.SearchInterfaceToMsgManager(searchReq, IMMsgFilter, null);
				if (bSearch)
				{
					// Marks that a search went out. AgreeVoiceCallInvitation checks this flag
					// before starting another search.
					user.IsSendHistoryMsgSearch = true;
				}
			}
		}

		public void searchHistoryMsg(string userAccount)
		{
		}

		public void OnGetHistoryMesasge(ArrayList lstHistoryMsg, IntPtr pUserData, GARNEMEX_SearchInfo searchInfo)
		{
			if (lstHistoryMsg == null || lstHistoryMsg.Count <= 0)
			{
				return;
			}
			// With zero pUserData, no stored search data is looked up. The results are walked from
			// the end to the start and grouped into runs.
			if (pUserData == IntPtr.Zero)
			{
				ArrayList combIMMsgList = new ArrayList();
				for (int i = lstHistoryMsg.Count - 1; i >= 0; i--)
				{
					GARNEMEX_History_IMMsg juvenileHistoryMsg = (GARNEMEX_History_IMMsg)lstHistoryMsg[i];
					// Only messages with a null or empty conference id are handled.
					if (juvenileHistoryMsg.szConfID == null || juvenileHistoryMsg.szConfID == "")
					{
						P2PTalkNode p2pNode = null;
						// For senders in the tree, a message is skipped entirely if it is a
						// duplicate or the sender has no talk user. Otherwise it is added through
						// AddHistoryMsg with true, and a talk is found or created.
						if (findUserNode(juvenileHistoryMsg.szSendUserID) != null)	// 历史好友
						{
							P2PTalkUser talkUser = m_p2pTalkUserManager.FindP2PTalkUser(juvenileHistoryMsg.szSendUserID);
							if (talkUser == null)
							{
								continue;
							}
							// 重复消息，不再添加
							if (talkUser.historyMsgIsExist(juvenileHistoryMsg))
							{
								continue;
							}
							// 首尾相接，自动更新消息列表
							talkUser.AddHistoryMsg(juvenileHistoryMsg, true);
							p2pNode = p2pTalkManager.FindP2PTalk(juvenileHistoryMsg.szSendUserID);
							if (p2pNode == null)
							{
								// A talk created from history has applier id 0 and no device id,
								// and it immediately triggers a history search for that user.
								p2pNode = p2pTalkManager.CreateP2PTalk(talkUser.TalkUserInfo, 0, string.Empty);
								searchHistoryMsg(talkUser);//创建后搜一次
							}
                            if (p2pNode != null && p2pNode.GetTalkRecvDialog() != null)
                            {
                                p2pNode.GetTalkRecvDialog().seeMoreMsgControlIsVisible(true);
                            }
						}
						// Inserting at index 0 while walking backwards keeps each run in the
						// list's original order. For example, items 3, 2 and 1 end up as [1, 2,
						// 3].
						combIMMsgList.Insert(0, juvenileHistoryMsg);

                        //无论是否首尾相接，都暂作为历史消息
						if (juvenileHistoryMsg.iCombMsgOrder == (int)IM_HISTORYORDER.HISTORYORDER_FIRST || juvenileHistoryMsg.iCombMsgOrder == 1 || i - 1 < 0)
						{
							// A run is flushed when its order is HISTORYORDER_FIRST or 1, or at
							// index 0. p2pNode comes from the message that closes the run; it is
							// null for senders not in the tree, which sends the run through
							// onGetIMMsg.
							displayHistoryMsg(combIMMsgList, true, p2pNode);
							combIMMsgList.Clear();
						}
					}
				}
			}
			else 
			{
				if (lstHistoryMsg.Count > 0)
				{
					// Non-zero pUserData is an index into the search service's stored request
					// data. Its oData is the filter that was sent, which gives the sender id.
					SelraRix.SearchCommon.SearchUserData userdata = (SelraRix.SearchCommon.SearchUserData)m_globalParam.m_SearchConfMsg.GetUserDataByIndex((int)pUserData, true);
					GARNEMEX_Search_IMMsgFilter IMMsgFilter = (GARNEMEX_Search_IMMsgFilter)userdata.oData;

					if (findUserNode(IMMsgFilter.szSendUserID) == null)
					{
						return;
					}
					P2PTalkUser talkUser = m_p2pTalkUserManager.FindP2PTalkUser(IMMsgFilter.szSendUserID);
					if (talkUser != null)
					{
						// An empty history before this batch marks the first search, and only a
						// first search may replay messages into the panel.
						bool bFirstSearch = (talkUser.HistoryMsgList.Count == 0 ? true : false);

						//每次都刷新，存储用户数据及聊天记录
						ArrayList strCombMsg = new ArrayList();
						for (int i = 0; i < lstHistoryMsg.Count; i++)
						{
							GARNEMEX_History_IMMsg savedHistoryMsg = (GARNEMEX_History_IMMsg)lstHistoryMsg[i];
							if (talkUser.historyMsgIsExist(savedHistoryMsg) == false)
							{
								// New messages are appended with false and collected into combined
								// runs. Each run closes at HISTORYORDER_FIRST, at
								// HISTORYORDER_NONE, or at the batch's last element.
								talkUser.AddHistoryMsg(savedHistoryMsg, false);
								strCombMsg.Add(savedHistoryMsg);
								if (savedHistoryMsg.iCombMsgOrder == (int)IM_HISTORYORDER.HISTORYORDER_FIRST
									|| savedHistoryMsg.iCombMsgOrder == (int)IM_HISTORYORDER.HISTORYORDER_NONE
									|| (i + 1) == lstHistoryMsg.Count)
								{
									talkUser.AddHistoryCombMsg(strCombMsg);
									strCombMsg.Clear();
								}
							}
						}

						//首尾相接显示历史消息
						P2PTalkNode p2pNode = p2pTalkManager.FindP2PTalk(IMMsgFilter.szSendUserID);
						P2PTalkMsg p2pMsg = null;
						if (p2pNode != null && p2pNode.GetTalkRecvDialog() != null)
						{
							p2pNode.GetTalkRecvDialog().seeMoreMsgControlIsVisible(true);
							p2pMsg = p2pNode.GetTalkRecvDialog().getChatPanelFirstMsg();
						}
						// After a first search with an empty chat panel, the stored combined
						// messages are replayed last to first through onGetOfflineIMMsg, which
						// ignores a null talk.
						if (bFirstSearch && p2pMsg == null)
						{
							ArrayList msgArr = new ArrayList();
							msgArr = talkUser.getHistoryCombMsgs();
							for (int i = (msgArr.Count - 1); i >= 0; i--)
							{
								IMMsgData histImMsg = (IMMsgData)msgArr[i];
								onGetOfflineIMMsg(p2pNode, histImMsg);
							}
						}
					}
				}
			}
		}
		
		private void displayHistoryMsg(ArrayList historyMsgList, bool bOfflineMsg, P2PTalkNode p2pTalkNode)
		{
			IMMsgData imMsgData = new IMMsgData();
			GARNEMEX_IM_Msg[] msgArray = new GARNEMEX_IM_Msg[historyMsgList.Count];
			for (int i = 0; i < historyMsgList.Count; i++)
			{
				GARNEMEX_History_IMMsg msg = (GARNEMEX_History_IMMsg)historyMsgList[i];
				msgArray[i] = new GARNEMEX_IM_Msg();
				// The ids are overwritten on each pass, so the IMMsgData carries the sender user
				// and device of the run's last message.
				msgArray[i] = msg.stMsg;
				//添加IMMsgData元素
				imMsgData.targetId = msg.szSendUserID;
				imMsgData.sourceId = msg.szSendDevID;
				imMsgData.userAccount = msg.szSendUserID;
			}

			// bOfflineMsg selects the offline or history time type and is also passed on as the
			// not-yet-received flag.
			if (bOfflineMsg)
			{
				imMsgData.Msg_TimeType = IMMsgData.IM_MSG_TIME_TYPE.IM_OFFLINE_MSG;
			}
			else
			{
				imMsgData.Msg_TimeType = IMMsgData.IM_MSG_TIME_TYPE.IM_HISTORY_MSG;
			}
			imMsgData.Add_IMMsgDataList(msgArray);

			if (p2pTalkNode != null)
			{
				onGetOfflineIMMsg(p2pTalkNode, imMsgData, bOfflineMsg);
			}
			else
			{
				// Without a talk, onGetIMMsg resolves the sender by device id and may create the
				// talk or ask the server.
				onGetIMMsg(imMsgData);
			}
			// Sleeps about one millisecond after each run.
			System.Threading.Thread.Sleep(1);
		}

		public void onGetOfflineIMMsg(P2PTalkNode p2pTalkNode, IMMsgData IMdata, bool bHasNotBeenRecv = true)
		{
			// A null talk drops the message.
			if (p2pTalkNode != null)
			{
				m_globalParam.p2pTalkMain.onGetIMMsg(p2pTalkNode, IMdata, bHasNotBeenRecv);	// 离线消息需要判断是否接收过
			}
		}
		#endregion


		public void Conf_P2PTalk(Conference.User confUser)
		{
			if (confUser == null)
			{
				return;
			}
			
			// Users in the tree go through P2PTalkSetMainPanel, which also reloads history for new
			// talks, and their node is selected.
			P2PTalkTreeNode treeNode = findUserNode(confUser.cuUserName);
			if (treeNode != null)									// 查找列表里在线的用户
			{
				if (P2PTalkSetMainPanel(treeNode))
				{
					m_globalParam.conferenceRight.ChangeToP2PTalk();
					m_TreeViewP2PTalk.SelectedNode = treeNode;
					SelectTabPageP2PTalk();
				}
			}
			else													// 本地用户不在列表里
			{
				// Other users reuse a talk or get one created from the conference user's applyID
				// and id. No history search is sent on this path.
				P2PTalkNode p2pTalkNode = p2pTalkManager.FindP2PTalk(confUser.cuUserName);
				if (p2pTalkNode == null)
				{
					UserInfo userInfo = m_globalParam.userGroupInfo.findUserFromAllUserList(confUser.cuUserName);
					if (userInfo == null)
					{
						return;
					}
					p2pTalkNode = p2pTalkManager.CreateP2PTalk(userInfo, confUser.applyID, confUser.id);
					if (p2pTalkNode == null)
					{
						return;
					}
				}
				
				if (m_globalParam.p2pTalkMain.SetCurrentTalkNode(p2pTalkNode))
				{
					m_globalParam.conferenceRight.ChangeToP2PTalk();
					SelectTabPageP2PTalk();
				}
			}

			// Whichever path ran, a talk user is ensured and bound to the tree node, which is null
			// when the user is not listed.
			P2PTalkUser talkUser = m_p2pTalkUserManager.FindP2PTalkUser(confUser.cuUserName);
			if (talkUser == null)
			{
				UserInfo userInfo = m_globalParam.userGroupInfo.findUserFromAllUserList(confUser.cuUserName);
				talkUser = m_p2pTalkUserManager.AddP2PTalkUser(userInfo);
			}
			if (talkUser != null)
			{
				talkUser.SetTalkTreeNode(treeNode);
				if ((OnlineState)confUser.StatusCode != OnlineState.OL_UNKNOWN)	//与ConfUserLoginOut API保持一致，不能用confUser.iStatus
				{
					m_p2pTalkUserManager.AddLoginInstance(talkUser, confUser.id, confUser.applyID);		// 添加用户登录实例
				}
			}
		}

		private void SelectTabPageP2PTalk()
		{
			// Switches the left panel to the chat tab only when it is not already selected.
			if (m_globalParam.conferenceLeft != null && m_globalParam.conferenceLeft.GetTabCtrlSelectedTab != ConferenceLeft.TabCtrlSelectedTab.TabPageP2PTalk)
			{
				m_globalParam.conferenceLeft.SelectTabPageP2PTalk();
			}
		}

		/// <summary>
		/// 集群用户登录退出回调的处理，判断当前点击的P2P聊天用户是不是此次登录退出的用户
		/// </summary>
		/// <param name="partInfo"></param>
		public void OnConfUserLoginOut(GARNEMEX_Conf_Participator_Info partInfo)
		{
			// The participant's user name becomes the account, its szID the device and iApplierID
			// the applier id. Only these three fields are filled and read.
			GARNEMEX_Event_Source source;
			source.szID = partInfo.szUserName;
			source.szDevID = partInfo.szID;
			source.iValue = partInfo.iApplierID;

			P2PTalkNode p2pTalkNode = p2pTalkManager.FindP2PTalk(source.szID);
			// A positive iStatus counts as a login; zero or negative counts as a logout. Only the
			// user manager is updated: no tree node is passed and the tree is left alone.
			if (partInfo.iStatus > 0)
			{
				m_p2pTalkUserManager.onUserLogin(source.szID, partInfo.szUserName, source.szDevID, source.iValue, null, p2pTalkNode);
			}
			else
			{
				m_p2pTalkUserManager.onUserLogout(source.szID, source.szDevID, source.iValue, p2pTalkNode);
			}	
		}

        public void onSendVoiceCallCmd(int result, GARNEMEX_PUCFG_OpenDialog OpenDialogInfo, UserInfoData userData)
        {
            P2PTalkNode p2pTalkNode = p2pTalkManager.FindP2PTalk(OpenDialogInfo.szApplyeeUserID);
            // Replies for a user without a talk, or carrying a CmdIdentifier other than the talk's
            // current one, are ignored. A late reply to an earlier invite therefore does nothing.
            if (p2pTalkNode == null || p2pTalkNode.CmdIdentifier != userData.CmdIdentifier)
            {
                return;
            }
            string sTip = "";
            // Success opens the voice dialog toward the callee's device and applier id with the
            // call id, and leaves the call state as it is.
            if (result == 0)
            {
                VoiceCallDialog(p2pTalkNode, OpenDialogInfo.szID, OpenDialogInfo.iApplierID, OpenDialogInfo.szCallID);
                return;
            }
            // A failure picks a localized message: user offline shows busy, voice timeout shows
            // cancelled, and anything else shows hang-up. The talk then returns to Normal and the
            // error box is shown.
            if (result == (int)MMCU_ERROR.GARNEMEX_ERR_USER_OFFLINE)
            {
                sTip = MultiLanguage.ConvertString("P2PTalk", "FounderBusy", "对方正忙");
            }
            else if (result == (int)MMCU_ERROR.GARNEMEX_ERR_VOICE_TIMEOUT)
            {
                sTip = MultiLanguage.ConvertString("P2PTalk", "VoiceCallTimeout", "语音通话邀请超时，已取消");
            }
            else
            {
                sTip = MultiLanguage.ConvertString("P2PTalk", "hangUp", "挂断");
            }

            p2pTalkNode.VoiceCallStatus = P2PTalkNode.EVoiceCallStatus.Normal;
            p2pTalkNode.VoiceCallInitiator = false;
            // Panel widgets are updated only when this talk is the one on screen.
            if (p2pTalkNode == m_globalParam.p2pTalkMain.GetCurrentSelectNode())
            {
                p2pTalkNode.GetTalkTitleDialog().voiceCallBtnEnabled(true);
                m_globalParam.p2pTalkMain.GetP2PTalkSendDialog().InviteFailed();
            }
            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(sTip), CuToInterface.SHOW_MSG_TYPE.SMT_ERROR);
        }

		public DialogParam BuildUaDialogParam(string SessionName, string Name, string DeviceID, int applyId, int iChannelNo, string callId, object Owner = null)	// 只支持视频输入通道
		{
			//参数错误
			if (SessionName.Length <= 0 || Name.Length <= 0 || DeviceID.Length <= 0)
			{
				return null;
			}
			//只支持国标的CU,IPC,IPD的子节点
			if(iChannelNo < 0 || iChannelNo > 66047)	//传进来的iNodeIndex是从1开始的
			{
				return null;
			}

			// The nested m_dialogOwner = { … } initializer sets members of the existing owner
			// object instead of replacing it.
			return new DialogParam(m_globalParam)
			{
				SessionName = SessionName,
				Name = Name,
				DeviceID = DeviceID,
				ApplyId = applyId,
				ChannelNo = iChannelNo,
				CallID = callId,
				m_dialogOwner =
				{
					ComponentType = GlobalParam.ComponentType.UA,
					Type = 4,
					Owner = Owner
				}
			};
		}

		public void VoiceCallDialog(P2PTalkNode p2pTalkNode, string deviceId, int applyId, string callId = "")
		{
			// Acts as a toggle. It opens the dialog when none is open for these parameters;
			// otherwise it marks the node as manually closed and closes it. An empty device id
			// makes BuildUaDialogParam return null, and nothing happens.
			DialogParam dialogParam = BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName, p2pTalkNode.TalkUser.id, deviceId, applyId, 0, callId);
			if (dialogParam == null)
			{
				return;
			}
			dialogParam.MediaDirection = (int)GARNEMEX_MEDIA_DIRECTION.GARNEMEX_MEDIA_FORWARD_RECV;
			if (!m_globalParam.dialogManager.IsOpenDialog(dialogParam))
			{
				m_globalParam.dialogManager.OpenDialog(dialogParam);
			}
			else
			{
				DialogNode node = m_globalParam.dialogManager.FindDialogNodeWithData(dialogParam);
                if (node != null)
                {
                    node.ManuallyClose = true;
                }
				m_globalParam.dialogManager.CloseDialog(dialogParam);
			}
		}

		public void OnOpenDialog(string userAccount, string deviceId, int applyId)
		{
			// The opened dialog must match a known login instance. That instance is flagged
			// VoiceCall, which CloseCurrentVoiceCall later uses to find the device to close.
			P2PTalkUserLoginInstance loginInstance = m_p2pTalkUserManager.FindUserLoginInstance(userAccount, deviceId, applyId);
			if (loginInstance == null)
			{
				return;
			}
			loginInstance.VoiceCall = true;

			P2PTalkNode p2pTalkNode = p2pTalkManager.FindP2PTalk(userAccount);
			if (p2pTalkNode == null)
			{
				return;
			}
			p2pTalkNode.VoiceCallStatus = P2PTalkNode.EVoiceCallStatus.Chating;

			if (p2pTalkNode == m_globalParam.p2pTalkMain.GetCurrentSelectNode())
			{
				m_globalParam.p2pTalkMain.GetP2PTalkSendDialog().OnOpenDialog();
			}
		}

		public void OnOpenDialogFailed(string userAccount, int applyId)
		{
			P2PTalkNode p2pTalkNode = p2pTalkManager.FindP2PTalk(userAccount);
			if (p2pTalkNode == null)
			{
				return;
			}
			p2pTalkNode.VoiceCallStatus = P2PTalkNode.EVoiceCallStatus.Normal;
			p2pTalkNode.VoiceCallInitiator = false;

			if (p2pTalkNode == m_globalParam.p2pTalkMain.GetCurrentSelectNode())
			{
				p2pTalkNode.GetTalkTitleDialog().voiceCallBtnEnabled(true);
				m_globalParam.p2pTalkMain.GetP2PTalkSendDialog().OnOpenDialogFailed();
			}

			// After the state reset, sends the voice call command with false and 0, the same call
			// CloseCurrentVoiceCall makes for an inviting call.
			m_globalParam.p2pTalkMain.SendVoiceCallCmd(p2pTalkNode, false, 0);
		}

		public void OnCloseDialog(string userAccount, string deviceId, int applyId)
		{
			// Unknown instances are ignored. Otherwise both the instance flag and the talk status
			// return to idle.
			P2PTalkUserLoginInstance loginInstance = m_p2pTalkUserManager.FindUserLoginInstance(userAccount, deviceId, applyId);
			if (loginInstance == null)
			{
				return;
			}
			loginInstance.VoiceCall = false;

			P2PTalkNode p2pTalkNode = p2pTalkManager.FindP2PTalk(userAccount);
			if (p2pTalkNode == null)
			{
				return;
			}
			p2pTalkNode.VoiceCallStatus = P2PTalkNode.EVoiceCallStatus.Normal;
			p2pTalkNode.VoiceCallInitiator = false;

			if (p2pTalkNode == m_globalParam.p2pTalkMain.GetCurrentSelectNode())
			{
				m_globalParam.p2pTalkMain.HiddenVoiceCallInterface();
			}
		}

		public bool VoiceCallHangUpByApp(string sourceId, int applyId)
		{
			bool bResult = false;
			// Returns true only when the device resolves to a user and that user has a talk. The
			// dialog goes through VoiceCallDialog's toggle, and all call flags are cleared.
			UserInfo userInfo = m_p2pTalkUserManager.GetUserInfo(sourceId, applyId);
			if (userInfo == null)
			{
				return bResult;
			}
			P2PTalkNode node = p2pTalkManager.FindP2PTalk(userInfo.id);
			if (node != null)
            {
				VoiceCallDialog(node, sourceId, applyId);	// 本端tomonitor后挂断驱动关闭流
				P2PTalkUserLoginInstance loginInstance = m_p2pTalkUserManager.FindUserLoginInstance(userInfo.id, sourceId, applyId);
				if (loginInstance != null)
				{
					loginInstance.VoiceCall = false;
				}
				node.VoiceCallStatus = P2PTalkNode.EVoiceCallStatus.Normal;
				node.VoiceCallInitiator = false;
				if (node == m_globalParam.p2pTalkMain.GetCurrentSelectNode())
				{
					node.GetTalkTitleDialog().voiceCallBtnEnabled(true);
					m_globalParam.p2pTalkMain.GetP2PTalkSendDialog().VoiceCallHangUpByApp();
				}
				bResult = true;
            }
			return bResult;
		}

		public P2PTalkNode FindP2PTalkNode(string sourceId, int applyId)
		{
			P2PTalkNode p2pTalkNode = null;
			// Null when the device and applier id resolve to no user, or when the user has no
			// talk.
			UserInfo userInfo = m_p2pTalkUserManager.GetUserInfo(sourceId, applyId);
			if (userInfo != null)
			{
				p2pTalkNode = p2pTalkManager.FindP2PTalk(userInfo.id);
			}
			return p2pTalkNode;
		}

		/// <summary>
		/// 关闭当前正在通话的界面
		/// </summary>
		public void CloseCurrentVoiceCall()
		{
			P2PTalkNode p2pTalkNode = p2pTalkManager.GetCurrentVoiceCallTalkNode();
			if (p2pTalkNode != null)
			{
				// An inviting call only sends the false command. A chatting call also closes the
				// dialog of the instance flagged VoiceCall (the last flagged one when several are)
				// and moves the panel to the Inviting display.
				if (p2pTalkNode.VoiceCallStatus == P2PTalkNode.EVoiceCallStatus.Inviting)
				{
					m_globalParam.p2pTalkMain.SendVoiceCallCmd(p2pTalkNode, false, 0);
				}
				else if (p2pTalkNode.VoiceCallStatus == P2PTalkNode.EVoiceCallStatus.Chating)
				{
                    m_globalParam.p2pTalkMain.SendVoiceCallCmd(p2pTalkNode, false, 0);
                    P2PTalkUser talkUser = FindP2PTalkUser(p2pTalkNode.TalkUser.id);
                    P2PTalkUserLoginInstance loginInstance = null;
                    if (talkUser != null)
                    {
                        foreach (P2PTalkUserLoginInstance instance in talkUser.UserLoginInstanceList)
                        {
                            if (instance.VoiceCall == true)
                            {
                                loginInstance = instance;
                            }
                        }
                    }
                    if (loginInstance != null)
                    {
                        VoiceCallDialog(p2pTalkNode, loginInstance.DeviceID, loginInstance.ApplierID);
                        loginInstance.VoiceCall = false;
                    }
                    else
                    {
                        // Without a flagged instance the device id is empty, so BuildUaDialogParam
                        // returns null and VoiceCallDialog does nothing.
                        VoiceCallDialog(p2pTalkNode, string.Empty, 0);
                    }
                    m_globalParam.p2pTalkMain.ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus.Inviting);
				}

				P2PTalkNode p2pCurrentNode = m_globalParam.p2pTalkMain.GetCurrentSelectNode();
				if (p2pCurrentNode != null && p2pTalkNode == p2pCurrentNode)
				{
					p2pCurrentNode.GetTalkTitleDialog().voiceCallBtnEnabled(true);
				}
				// Any status, including Inviting, ends as Normal with the initiator flag cleared.
				if (p2pTalkNode.VoiceCallStatus != P2PTalkNode.EVoiceCallStatus.Normal)
				{
					p2pTalkNode.VoiceCallStatus = P2PTalkNode.EVoiceCallStatus.Normal;
				}
				if (p2pTalkNode.VoiceCallInitiator == true)
				{
					p2pTalkNode.VoiceCallInitiator = false;
				}
			}
		}

		public void AgreeVoiceCallInvitation(GARNEMEX_Command command, GARNEMEX_PUCFG_OpenDialog stOpenDialog, P2PTalkNode p2pTalkNode)
		{
			//同意时先关闭正在通话界面
			CloseCurrentVoiceCall();

			// The caller's tree node and user info are looked up after the running call is closed.
			// A tree user opens through P2PTalkSetMainPanel; others use the given talk or a new
			// one built from the command's source id and index.
			P2PTalkTreeNode treeNode = findUserNode(stOpenDialog.szApplyerUserID);
			UserInfo userInfo = m_globalParam.userGroupInfo.findUserFromAllUserList(stOpenDialog.szApplyerUserID);
			if (treeNode != null)
			{
				if (P2PTalkSetMainPanel(treeNode))
				{
					m_globalParam.conferenceRight.ChangeToP2PTalk();
					m_TreeViewP2PTalk.SelectedNode = treeNode;
					SelectTabPageP2PTalk();
				}
			}
			else
			{
				if (p2pTalkNode == null)
				{
					if (userInfo == null)
					{
						// An unknown caller gets a UserInfo holding only its id.
						userInfo = new UserInfo(stOpenDialog.szApplyerUserID);
					}
					p2pTalkNode = p2pTalkManager.CreateP2PTalk(userInfo, command.iSourceID, command.szSourceID);
					
					if (p2pTalkNode == null)
					{
						return;
					}
				}
				if (m_globalParam.p2pTalkMain.SetCurrentTalkNode(p2pTalkNode))
				{
					m_globalParam.conferenceRight.ChangeToP2PTalk();
					SelectTabPageP2PTalk();
				}
			}

			// For tree users the p2pTalkNode argument may still be null, so it is fetched by the
			// caller's account.
			if (p2pTalkNode == null)
			{
				p2pTalkNode = p2pTalkManager.FindP2PTalk(stOpenDialog.szApplyerUserID);
			}

			P2PTalkUser talkUser = m_p2pTalkUserManager.FindP2PTalkUser(stOpenDialog.szApplyerUserID);
			if (talkUser == null)
			{
				talkUser = m_p2pTalkUserManager.AddP2PTalkUser(userInfo);
			}
			if (talkUser != null)
			{
				talkUser.SetTalkTreeNode(treeNode);
				// The command's source device becomes a login instance flagged VoiceCall, so the
				// later close paths can find it.
				P2PTalkUserLoginInstance loginInstance= m_p2pTalkUserManager.AddLoginInstance(talkUser, command.szSourceID, command.iSourceID);
				if (loginInstance != null)
				{
					loginInstance.VoiceCall = true;
				}
				// History is searched only when no search has been sent for this user yet.
				if (talkUser.IsSendHistoryMsgSearch == false)
				{
					talkUser.ClearHistoryMsg();
					talkUser.ClearHistoryCombMsgs();
					searchHistoryMsg(talkUser);
				}
			}

			m_globalParam.p2pTalkMain.LeftPanelSelectedP2PTalkPage();
			m_globalParam.MonitorMainForm.SwitchToConferenct();
			m_globalParam.MonitorMainForm.ActivateTheForm();
			// Without a talk, no voice panel or dialog is opened, though the form is still brought
			// forward.
			if (p2pTalkNode != null)
			{
				m_globalParam.p2pTalkMain.ShowVoiceCallPanel(true, P2PTalkNode.EVoiceCallStatus.Chating);
				p2pTalkNode.GetTalkTitleDialog().voiceCallBtnEnabled(false);
				// With no dialog open yet for this device, VoiceCallDialog opens one using the
				// invitation's call id.
				VoiceCallDialog(p2pTalkNode, command.szSourceID, command.iSourceID, stOpenDialog.szCallID);
			}
		}

		public P2PTalkNode GetCurrentVoiceCallTalkNode()
		{
			return p2pTalkManager.GetCurrentVoiceCallTalkNode();
		}

		public P2PTalkUser FindP2PTalkUser(string userAccount)
		{
			return m_p2pTalkUserManager.FindP2PTalkUser(userAccount);
		}

		public bool IsExistUserLoginInstance(string userAccount)
		{
			return m_p2pTalkUserManager.IsExistUserLoginInstance(userAccount);
		}

		public bool IsExistUALoginInstance(string userAccount)
		{
			return m_p2pTalkUserManager.IsExistUALoginInstance(userAccount);
		}

		/// <summary>
		/// 自动选中用户列表中与该P2P聊天界面相关的用户节点
		/// </summary>
		/// <param name="p2pTalkNode"></param>
		public void AutoSelectedTreeNode(P2PTalkNode p2pTalkNode)
		{
			if (p2pTalkNode == null || m_TreeViewP2PTalk.Nodes.Count <= 0)
			{
				return;
			}
			P2PTalkTreeNode sessionNode = (P2PTalkTreeNode)m_TreeViewP2PTalk.Nodes[0];
			if (sessionNode.Nodes.Count <= 0)
			{
				return;
			}
			// Only User-type nodes are matched, so a talk whose user is shown as UserAgent leaves
			// the selection unchanged.
			P2PTalkTreeNode userNode = findNode(sessionNode.Nodes, p2pTalkNode.szTalkUserID, P2PTalkTreeNode.P2PTalkNodeType.User);
			if (userNode != null)
			{
				m_TreeViewP2PTalk.SelectedNode = userNode;
			}
		}
	}
}
