/*
 * Keeps a topmost window listing pending ringing alerts, each keyed by a conference id and a
 * message id. AddRingingInstance and DeleteRingingInstance both change the list and then rebuild
 * the whole text box from it. For each sender the display name is taken from the global user
 * directory, then from the conference user's account name, then from the raw source id. Every
 * close path goes through CloseForm, which stops the ringing sound before closing: removing the
 * last entry, pressing OK, or onSessionDisconnect. Before closing, OK first replies to every
 * listed alert through conferenceRight.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvneTra
{
    public partial class FormRinging : Form
    {
        /// <summary>
        /// One pending alert: the conference it came from, its message id, and the sender id and
        /// index that getConfUser uses to find the sender among the conference's users.
        /// </summary>
        public class RingingInstance
        {
            private Conference.Conf m_Conf;
            private long m_MsgId;

            private string m_sourceId;
            private int m_iSourceIndex;

            public RingingInstance(Conference.Conf conf, long iMsgID, string sourceId, int sourceIndex)
            {
                m_Conf = conf;
                m_MsgId = iMsgID;

                m_sourceId = sourceId;
                m_iSourceIndex = sourceIndex;
            }

            public Conference.Conf MyConf
            {
                get { return m_Conf; }
                set { m_Conf = value; }
            }
            
            public long MsgId
            {
                get { return m_MsgId; }
                set { m_MsgId = value; }
            }

            public string SourceId
            {
                get { return m_sourceId; }
                set { m_sourceId = value; }
            }
            public int SourceIndex
            {
                get { return m_iSourceIndex; }
                set { m_iSourceIndex = value; }
            }
        }
        public FormRinging(MonitorGlobalParam globalParam)
        {
            InitializeComponent();
            m_globalParam = globalParam;
            m_RingingInstanceList = new List<RingingInstance>();
        }

        /// <summary>
        /// An alert whose (conf.id, iMsgID) pair is already listed is not added again, but the text
        /// is redrawn either way; conf must be non-null because conf.id is read.
        /// </summary>
        public void AddRingingInstance(Conference.Conf conf, long iMsgID, string sourceId, int sourceIndex)
        {
            if (FindRingingInstance(conf.id, iMsgID) == null)
            {
                RingingInstance instance = new RingingInstance(conf, iMsgID, sourceId, sourceIndex);
                m_RingingInstanceList.Add(instance);
            }

            ShowBeRingingList();
        }

        /// <summary>
        /// Removes only the first entry matching both keys, then redraws. If the list ends up
        /// empty, the form closes and the sound stops. This also happens when nothing matched on a
        /// list that was already empty.
        /// </summary>
        public void DeleteRingingInstance(string confId, long iMsgId)
        {
            for (int i = 0; i < m_RingingInstanceList.Count; i++)
            {
                RingingInstance instance = (RingingInstance)m_RingingInstanceList[i];
                if (instance.MyConf.id.Equals(confId) && (instance.MsgId == iMsgId))
                {
                    m_RingingInstanceList.RemoveAt(i);
                    break;
                }
            }

            ShowBeRingingList();

            if (m_RingingInstanceList.Count == 0)
            {
                CloseForm();
            }
        }   

        /// <summary>
        /// Rebuilds the text from scratch on every call, in list order, with one line and a blank
        /// line per alert; an empty list clears the box.
        /// </summary>
        private void ShowBeRingingList()
        {
            string strBeRingingList = string.Empty;

            for (int i = 0; i < m_RingingInstanceList.Count; i++)
            {
                string str = string.Empty;
                RingingInstance instance = (RingingInstance)m_RingingInstanceList[i];

                Conference.User argUser = getConfUser(instance.MyConf , instance.SourceId , instance.SourceIndex, "");
                if (argUser == null)
                {
                    str = instance.SourceId;
                }
                else
                {
                    SelraRix.UserGroupInfo.UserInfo user = m_globalParam.userGroupInfo.findUserFromAllUserList(argUser.cuUserName);
                    if (user == null)
                    {
                        str = argUser.cuUserName;
                    }
                    else
                    {
                        str = user.Name;
                    }
                }

                strBeRingingList += ("(" + instance.MyConf.name + ")群组的<" + str + ">发起了振铃提醒。\n\n");
            }

            textBoxText.Text = strBeRingingList;
        }

        /// <summary>
        /// Matching rule: a sender id starting with "PU_" matches on user id alone; any other id
        /// matches on id plus applyID when sourceIndex is nonzero, or on cuUserName equal to
        /// userAccount when it is 0. For example, "PU_7" matches a user with id "PU_7" whatever its
        /// applyID. Returns the first match in userList, or null.
        /// </summary>
        private Conference.User getConfUser(Conference.Conf conf, string sendDevID, int sourceIndex, string userAccount)
        {
            foreach (Conference.User user in conf.userList)
            {
                if (sendDevID.StartsWith("PU_"))
                {
                    if (user.id == sendDevID)
                    {
                        return user;
                    }
                }
                else
                {
                    if (sourceIndex != 0)
                    {
                        if (user.id == sendDevID && user.applyID == sourceIndex)
                        {
                            return user;
                        }
                    }
                    else
                    { 
                        if (user.cuUserName == userAccount)
                        {
                            return user;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Linear scan returning the first entry whose conference id and message id both match, or
        /// null; AddRingingInstance relies on it to skip duplicates.
        /// </summary>
        public FormRinging.RingingInstance FindRingingInstance(string confId, long iMsgId)
        {
            RingingInstance instance = null;
            foreach (RingingInstance instance2 in m_RingingInstanceList)
            {
                if (instance2.MyConf.id.Equals(confId) && (instance2.MsgId == iMsgId))
                {
                    instance = instance2;
                    break;
                }
            }
            return instance;
        }

        /// <summary>
        /// Sends one reply per listed alert in insertion order, then closes; the list itself is not
        /// emptied here.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_RingingInstanceList.Count; i++)
            {
                RingingInstance instance = (RingingInstance)m_RingingInstanceList[i];
                m_globalParam.conferenceRight.ReplyRinging(instance.MyConf.id, instance.MsgId);
            }
            CloseForm();
        }

        public void onSessionDisconnect()
        {
            CloseForm();
        }

        /// <summary>
        /// Stopping the sound on the main form before Close means no close path leaves the ring
        /// playing.
        /// </summary>
        private void CloseForm()
        {
            m_globalParam.MonitorMainForm.EndPlayRingingSound();
            this.Close();
        }

        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Insertion order here is the display order and the reply order.
        /// </summary>
        private List<FormRinging.RingingInstance> m_RingingInstanceList;
    }
}
