/*
 * Saves and restores named layouts of open video windows, called review groups, in an XML file
 * under the monitor data folder. loadXml must run first to fill the list. It keeps the default
 * session's groups for the logged-in user in GroupList and sets every other session's groups
 * aside, so that a save writes them back unchanged. saveReviewGroup records which channel plays in
 * each window position, and each add or delete rewrites the whole file through saveXml.
 * openReviewGroup applies a group's split layout and reopens each saved channel in its position.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using static SelraRix.CuSession;

namespace EvneTra
{
	public class ReviewGroup
	{
        private const string REVIEW_GROUP_FILE = "Review_Group.xml";

        private MonitorGlobalParam m_globalParam;

        private string REVIEW_GROUP_DIRECTORY_NAME;

        /// <summary>
        /// Groups of the default session for the current user; this is the only list the public
        /// methods read or change.
        /// </summary>
        private ArrayList m_groupList;	//class Group

        /// <summary>
        /// Sessions with other names or users read from the file, kept only so that saveXml can
        /// write them back.
        /// </summary>
        private ArrayList m_sessionList;
		
		public ReviewGroup(MonitorGlobalParam global)
		{
            m_globalParam = global;
            REVIEW_GROUP_DIRECTORY_NAME = m_globalParam.localData.MonitorDataLocation;
            m_groupList = new ArrayList();
			m_sessionList = new ArrayList();
		}

		/// <summary>
		/// the group list
		/// </summary>
		public ArrayList GroupList
		{
			get
			{
				return m_groupList;
			}
		}

		/// <summary>
		/// save the review group
		/// </summary>
		public void saveReviewGroup(Group group)
		{
			int position;
			// Only dialogs for which getVideoIndex returns a position other than -1 are recorded;
			// e.g. two dialogs at positions 0 and 3 give two Video entries. Names are not checked
			// for duplicates.
			foreach(SelraRix.CuDialog.Dialog dialog in m_globalParam.garnemexDialog.DialogList)
			{
				position = m_globalParam.monitors.getVideoIndex(dialog.playDialog);
				if(position != -1)
				{
					Group.Video v = new Group.Video();
					v.channelNo = dialog.channel.channelNo;
					v.puId = dialog.channel.parent.id;
					v.position = position;
					group.video.Add(v);
				}
			}
			// A group with no placed video is neither kept nor saved.
			if(group.video.Count > 0)
			{
				m_groupList.Add(group);
				saveXml();
			}
		}

		/// <summary>
		/// delete the review group
		/// </summary>
		/// <param name="name">the delete group's name</param>
		public void delReviewGroup(string name)
		{
			Group group = findGroup(name);
			if(group == null) return;

			m_groupList.Remove(group);
			saveXml();
		}

		public void loadReviewGroup(string groupName)
		{
			Group group = findGroup(groupName);
		}

		private Group findGroup(string groupName)
		{
			foreach(Group group in m_groupList)
			{
				// The match is case-sensitive and the first group with the name wins, so a
				// duplicate name hides later groups; null means not found.
				if(group.name.Equals(groupName))
				{
					return group;
				}
			}
			return null;
		}

		/// <summary>
		/// save the group's information into XML file
		/// </summary>
		private void saveXml()
		{
			string fullName = REVIEW_GROUP_DIRECTORY_NAME + "\\" + REVIEW_GROUP_FILE;
			if(!Directory.Exists(REVIEW_GROUP_DIRECTORY_NAME))
			{
				Directory.CreateDirectory(REVIEW_GROUP_DIRECTORY_NAME);
			}
			// The old file is removed before rewriting, so an empty group list with no other
			// sessions leaves no file on disk, and loadXml then loads nothing.
			SelraRix.FileOperation.FileDelete(fullName);
			if(m_groupList.Count == 0 && m_sessionList.Count == 0) return;
			XmlDocument doc = new XmlDocument();
			XmlNode node = doc.CreateXmlDeclaration("1.0", "utf-8", null);
			doc.AppendChild(node);

			XmlElement root = doc.CreateElement("ReviewGroup");
			doc.AppendChild(root);

			// Other sessions are written first, and the current session is written last under the
			// current user's id, even with no groups when other sessions exist.
			foreach(Session session in m_sessionList)
			{
				root.AppendChild(getSessionElment(doc, session.sessionName, session.userId, session.groups));
			}

			root.AppendChild(getSessionElment(doc, m_globalParam.garnemexSession.DefaultSessionName,
                                                m_globalParam.currentUser.id, m_groupList));

			doc.Save(fullName);
		}

		private XmlElement getSessionElment(XmlDocument xmlDoc, string sessionName, string userId, ArrayList groupList)
		{
			XmlElement root = xmlDoc.CreateElement("Session");
			root.SetAttribute("Name", sessionName);
			root.SetAttribute("User", userId);
			foreach(Group group in groupList)
			{
				XmlElement element = xmlDoc.CreateElement("Group");
				element.SetAttribute("Name", group.name);
				element.SetAttribute("DivideType", group.divideType.ToString());
				foreach(Group.Video video in group.video)
				{
					XmlElement child = xmlDoc.CreateElement("Video");
					child.SetAttribute("PuId", video.puId);
					child.SetAttribute("ChannelNo", video.channelNo.ToString());
					child.SetAttribute("Position", video.position.ToString());
					element.AppendChild(child);
				}
				root.AppendChild(element);
			}
			return root;
		}
		
		/// <summary>
		/// load the XML file's information
		/// </summary>
		public void loadXml()
		{
			m_groupList.Clear();
			m_sessionList.Clear();
			string fullName = REVIEW_GROUP_DIRECTORY_NAME + "\\" + REVIEW_GROUP_FILE;
			if ( !Directory.Exists(REVIEW_GROUP_DIRECTORY_NAME) ||
				 !File.Exists(fullName) )
			{
				return;
			}
			
			XmlDocument doc = new XmlDocument();
			// With no resolver, loading does not fetch external resources such as DTDs.
			doc.XmlResolver = null;
			doc.Load(fullName);	//load XML file

			XmlNode root = doc.SelectSingleNode("ReviewGroup");
			foreach(XmlNode node in root.ChildNodes)
			{
				// The root is expected to hold Session elements, each holding Group elements, as
				// saveXml writes them.
				XmlElement xNode = (XmlElement)node;
				Session session = new Session(xNode.GetAttribute("Name"), xNode.GetAttribute("User"));
				foreach(XmlNode child in node.ChildNodes)
				{
					XmlElement xChild = (XmlElement)child;
					Group group = new Group(xChild.GetAttribute("Name"));
					try
					{
						// A DivideType that does not parse drops the whole group, while a bad
						// ChannelNo or Position drops only that video.
						group.divideType = Int32.Parse(xChild.GetAttribute("DivideType"));
						foreach(XmlNode videoNode in child.ChildNodes)
						{
							XmlElement video = (XmlElement)videoNode;
							Group.Video v = new Group.Video();
							try
							{
								v.puId = video.GetAttribute("PuId");
								v.channelNo = Int32.Parse(video.GetAttribute("ChannelNo"));
								v.position = Int32.Parse(video.GetAttribute("Position"));
							}
							catch
							{
								continue;
							}
							group.video.Add(v);
						}
					}
					catch
					{
						continue;
					}
					// The session name must match exactly, but the user name is compared ignoring
					// case. Matching groups become the editable list, and the rest stay with their
					// session.
					if(session.sessionName.Equals(m_globalParam.garnemexSession.DefaultSessionName)
                        && session.userId.Equals(m_globalParam.config.LoginUsrName, StringComparison.CurrentCultureIgnoreCase))
					{
						m_groupList.Add(group);
					}
					else
					{
						session.groups.Add(group);
					}
				}
				// A session whose groups all went to m_groupList has none left and is not kept, so
				// saveXml writes it only once.
				if(session.groups.Count > 0)
				{
					m_sessionList.Add(session);
				}
			}
		}

		/// <summary>
		/// open a group
		/// </summary>
		/// <param name="groupName">the group's name</param>
		public void openReviewGroup(string groupName)
		{
			Group group = findGroup(groupName);
			if(group == null) return;
			m_globalParam.monitors.closeAll();

			m_globalParam.monitors.changeDisplayPattern(group.divideType, m_globalParam.MonitorMainForm.VideoPreviewPanel);	//change the display pattern
			m_globalParam.MonitorMainForm.setComboVideoArrangeOnPatternChange(group.divideType);

			// Channels are looked up in the default session by PuId and channel number, and a
			// video is skipped when either lookup returns null.
			foreach(Group.Video video in group.video)
			{
				//find the channel
				Channel channel = m_globalParam.garnemexSession.getChannel(
                    m_globalParam.garnemexSession.DefaultSessionName, video.puId, video.channelNo);
				VideoDialog vDialog = m_globalParam.monitors.getVideoDialog(video.position);
				if(channel != null && vDialog != null)
				{
					m_globalParam.monitors.openBrowse(channel, vDialog, 1);
				}
			}

		}

		/// <summary>
		/// save the group information
		/// </summary>
		/// <remarks>only save the group's information, not included the thread,etc.
		/// these may be initialize when open the group</remarks>
		public class Group
		{
			/// <summary>
			/// Split layout passed to changeDisplayPattern and to the arrange combo when the group
			/// opens.
			/// </summary>
			public int divideType;
			public ArrayList video;
			internal string name;

			public Group(string name)
			{
				this.name = name;
				video = new ArrayList();
			}

			public class Video
			{
				public int position;
				public string puId;
				public int channelNo;

				public Video()
				{

				}
			}
		}

		private class Session
		{
			public string sessionName;
			public string userId;
			public ArrayList groups;

			public Session(string ss, string id)
			{
				sessionName = ss;
				userId = id;
				groups = new ArrayList();
			}
		}
	}
}
