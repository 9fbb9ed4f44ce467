/*
 * Keeps the client-side state for one peer in a point-to-point conversation: the peer's user info,
 * the peer's login instances, the conversation's tree node, and two paged stores of history. Raw
 * history messages and combined history batches each have a list and a cursor index, and each
 * getter call hands back the next slice of at most ten entries and moves that cursor forward.
 * Inserting a message at the head of the raw list also moves its cursor, so the next page still
 * starts at the first entry not yet handed out. A separate class records one login instance of a
 * user as a device id, an applier id, a kind and a voice-call flag. A third class fills a shared
 * list of chat face images from embedded resources once, on first initialization.
 */
using System;
using System.Linq;
using System.Collections;
using static SelraRix.UserGroupInfo;

using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// Per-peer conversation state. Nothing here locks, so callers on several threads must
    /// coordinate their own access to the lists and cursors.
    /// </summary>
    public class P2PTalkUser
    {
        /// <summary>
        /// Starts with empty lists, no tree node, both flags false and both cursors at zero, so the
        /// first page request starts at the front of each list.
        /// </summary>
        public P2PTalkUser(UserInfo userInfo )
        {
            m_talkUserInfo = userInfo;
            // Typed only as ArrayList, so its element type comes from whatever callers put in it.
            // No method here adds to it or reads from it.
            m_userLoginInstanceList = new ArrayList();

            // Left null so that the first SetTalkTreeNode call is the one that binds the node.
            m_TalkTreeNode = null;

            m_lstHistoryMsg = new ArrayList();
            m_isExistInstantMsg = false;
            m_isSendHistoryMsgSearch = false;
            m_historyMsgStartIndex = 0;

            m_HistoryCombMsgList = new ArrayList();
            m_historyCombMsgStartIndex = 0;
        }
        public UserInfo TalkUserInfo
        {
            get { return m_talkUserInfo; }
            set { m_talkUserInfo = value; }
        }
        public ArrayList UserLoginInstanceList
        {
            get { return m_userLoginInstanceList; }
            set { m_userLoginInstanceList = value; }
        }
        /// <summary>
        /// With bAddToHeader true the message goes in front of everything already stored, and with
        /// false it goes to the tail, where the next getHistoryMsgs call can reach it.
        /// </summary>
        public void AddHistoryMsg(GARNEMEX_History_IMMsg historyMsg,bool bAddToHeader = true)
        {
            if (bAddToHeader)
            {
                m_lstHistoryMsg.Insert(0, historyMsg);

                // Inserting at index 0 shifts every stored entry right by one, so the cursor is
                // bumped to stay on the same entry. Example: 12 entries, cursor at 10 after one
                // page; a head insert gives 13 entries and cursor 11, so the next call returns the
                // same two entries it would have before. The new head entry sits before the cursor
                // and is not returned by paging.
                HistoryMsgStartIndex++;
            }
            else
                m_lstHistoryMsg.Add(historyMsg);
        }
        /// <summary>
        /// Clears in place rather than replacing the list, so any reference obtained earlier from
        /// HistoryMsgList sees the empty list. HistoryMsgStartIndex is not reset here; it stays
        /// where it was until the setter changes it.
        /// </summary>
        public void ClearHistoryMsg()
        {
            if (m_lstHistoryMsg == null)
                m_lstHistoryMsg = new ArrayList();

            m_lstHistoryMsg.Clear();
        }
        public ArrayList HistoryMsgList
        {
            get { return m_lstHistoryMsg; }
        }
        /// <summary>
        /// Plain flag with no logic behind it here; the class only initializes it to false and
        /// exposes it.
        /// </summary>
        public bool IsExistInstantMsg
        {
            get { return m_isExistInstantMsg; }
            set { m_isExistInstantMsg = value; }
        }
        /// <summary>
        /// Plain flag, initialized to false; nothing in this class reads or changes it after
        /// construction.
        /// </summary>
        public bool IsSendHistoryMsgSearch
        {
            get { return m_isSendHistoryMsgSearch; }
            set { m_isSendHistoryMsgSearch = value; }
        }
        public int HistoryMsgStartIndex
        {
            get { return m_historyMsgStartIndex; }
            set { m_historyMsgStartIndex = value; }
        }
        
        /// <summary>
        /// Linear scan that matches on stMsg.iMsgID alone, so two messages with the same id count
        /// as the same message even if their other fields differ. Cost grows with the list length,
        /// and an empty list returns false.
        /// </summary>
        public bool historyMsgIsExist(GARNEMEX_History_IMMsg historyMsg)
        {
            foreach (Object item in m_lstHistoryMsg)
            {
                // Every entry must be a GARNEMEX_History_IMMsg, or this cast throws
                // InvalidCastException.
                GARNEMEX_History_IMMsg stTemp = (GARNEMEX_History_IMMsg)item;
                if (historyMsg.stMsg.iMsgID == stTemp.stMsg.iMsgID)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the next page of raw history starting at HistoryMsgStartIndex and advances that
        /// index past what was returned. Example with 25 entries and cursor 0: calls return entries
        /// 0-9, then 10-19, then the 5 entries 20-24 with the cursor set to 25, and every later
        /// call returns an empty list.
        /// </summary>
        public ArrayList getHistoryMsgs()
        {
            ArrayList retList = new ArrayList();
            // A cursor at or beyond Count, including the empty-list case, skips both branches and
            // returns a new empty list, never null.
            if (HistoryMsgStartIndex < HistoryMsgList.Count)
            {
                if (HistoryMsgStartIndex + EACH_TIME_GET_HISTORY_MSG_NUMBER <= HistoryMsgList.Count)
                {
                    // ArrayList.GetRange returns a view over the source list rather than a copy.
                    // Adding or removing entries in HistoryMsgList afterwards makes the returned
                    // page throw when used, so callers should consume or copy a page before the
                    // list changes.
                    retList = HistoryMsgList.GetRange
                        (HistoryMsgStartIndex, EACH_TIME_GET_HISTORY_MSG_NUMBER);

                    HistoryMsgStartIndex += EACH_TIME_GET_HISTORY_MSG_NUMBER;
                }
                else
                {
                    // Partial last page: takes only the Count minus cursor entries that remain, so
                    // GetRange never reaches past the end.
                    retList = HistoryMsgList.GetRange
                        (HistoryMsgStartIndex,HistoryMsgList.Count - HistoryMsgStartIndex);

                    // Clamps the cursor to Count so later calls take the empty-result path until
                    // more entries are added at the tail.
                    HistoryMsgStartIndex = HistoryMsgList.Count;
                }
                
            }

            return retList;
        }

        public ArrayList HistoryCombMsgList
        {
            get { return m_HistoryCombMsgList; }
        }

        public int HistoryCombMsgStartIndex
        {
            get { return m_historyCombMsgStartIndex; }
        }

        /// <summary>
        /// Packs one whole batch of history messages into a single IMMsgData and appends it as one
        /// entry of the combined list, however many messages the batch held. Every entry in
        /// historyMsgList must be a GARNEMEX_History_IMMsg, or the cast throws.
        /// </summary>
        public void AddHistoryCombMsg(ArrayList historyMsgList)
        {
            IMMsgData immsgdata = new IMMsgData();
            GARNEMEX_IM_Msg[] imMsgArr = new GARNEMEX_IM_Msg[historyMsgList.Count];
            // targetId, sourceId and userAccount are reassigned on every pass, so the batch takes
            // its ids from the last message in the list. An empty list gives a zero-length array
            // and leaves those ids unassigned.
            for (int i = 0; i < historyMsgList.Count; i++)
            {
                GARNEMEX_History_IMMsg historyMsg = (GARNEMEX_History_IMMsg)historyMsgList[i];

                imMsgArr[i] = new GARNEMEX_IM_Msg();
                // The array keeps each message's stMsg in input order, and that order is what
                // Add_IMMsgDataList receives.
                imMsgArr[i] = historyMsg.stMsg;
                immsgdata.targetId = historyMsg.szSendUserID;
                immsgdata.sourceId = historyMsg.szSendDevID;
                immsgdata.userAccount = historyMsg.szSendUserID;
            }

            // Every batch built here is tagged as remote history, whatever the individual messages
            // were.
            immsgdata.Msg_TimeType = IMMsgData.IM_MSG_TIME_TYPE.IM_MSG_FROM_REMOTE_HISTORY;
            immsgdata.Add_IMMsgDataList(imMsgArr);
            m_HistoryCombMsgList.Add(immsgdata);
        }

        /// <summary>
        /// Same paging scheme as getHistoryMsgs, with the same page size of ten, but counted in
        /// batches rather than single messages. Example: 13 batches give pages of 10 and then 3,
        /// and further calls return an empty list.
        /// </summary>
        public ArrayList getHistoryCombMsgs()
        {
            ArrayList retList = new ArrayList();
            if (HistoryCombMsgStartIndex < HistoryCombMsgList.Count)
            {
                if (HistoryCombMsgStartIndex + EACH_TIME_GET_HISTORY_MSG_NUMBER <= HistoryCombMsgList.Count)
                {
                    // This page is also a GetRange view, so it becomes unusable once entries are
                    // added to or removed from HistoryCombMsgList.
                    retList = HistoryCombMsgList.GetRange
                        (HistoryCombMsgStartIndex, EACH_TIME_GET_HISTORY_MSG_NUMBER);

                    // The backing field is updated directly because HistoryCombMsgStartIndex has
                    // no setter; the getter is the only place that moves this cursor.
                    m_historyCombMsgStartIndex += EACH_TIME_GET_HISTORY_MSG_NUMBER;
                }
                else
                {
                    retList = HistoryCombMsgList.GetRange
                        (HistoryCombMsgStartIndex, HistoryCombMsgList.Count - HistoryCombMsgStartIndex);

                    m_historyCombMsgStartIndex = HistoryCombMsgList.Count;
                }

            }

            return retList;
        }
        /// <summary>
        /// Empties the combined list in place. m_historyCombMsgStartIndex keeps its value, and no
        /// shown code can reset it, so paging resumes only once the list grows past that index
        /// again.
        /// </summary>
        public void ClearHistoryCombMsgs()
        {
            if (m_HistoryCombMsgList == null)
                m_HistoryCombMsgList = new ArrayList();

            m_HistoryCombMsgList.Clear();
        }
        /// <summary>
        /// 设置P2P对讲在对讲列表中对应的TreeNode
        /// </summary>
        /// <param name="treeNode"></param>
        public void SetTalkTreeNode(P2PTalkTreeNode treeNode)
        {
            // Binds only once: after a non-null node is stored, later calls are ignored, including
            // calls that pass a different node. Passing null leaves the field null, so a later
            // call can still bind.
            if (m_TalkTreeNode == null)
                m_TalkTreeNode = treeNode;
        }
        /// <summary>
        /// 获得P2P对讲在对讲列表中对应的TreeNode
        /// </summary>
        public P2PTalkTreeNode GetTalkTreeNode()
        {
            return m_TalkTreeNode;
        }

        //用户信息
        private SelraRix.UserGroupInfo.UserInfo m_talkUserInfo;
        //每次加载历史消息的数量
        private const int EACH_TIME_GET_HISTORY_MSG_NUMBER = 10;
        /// <summary>
        /// Element type is not fixed by this class; entries are whatever callers store through
        /// UserLoginInstanceList.
        /// </summary>
        private ArrayList m_userLoginInstanceList; //登陆该用户的实例列表
        private P2PTalkTreeNode m_TalkTreeNode;//对应的树结点对象

        private ArrayList m_lstHistoryMsg;//历史消息
        private bool m_isExistInstantMsg;//是否已经存在及时消息
        private bool m_isSendHistoryMsgSearch;

        /// <summary>
        /// Position of the first raw history entry not yet returned by getHistoryMsgs. It ranges
        /// from 0 to the list count, and head inserts shift it up by one.
        /// </summary>
        private int m_historyMsgStartIndex;
        //历史合并消息
        private ArrayList m_HistoryCombMsgList;
        private int m_historyCombMsgStartIndex;      //历史合并消息开始索引

    }

    /// <summary>
    /// One login of a user, identified by device id and applier id, with the kind of instance and
    /// whether a voice call is active. Every property has a plain setter with no checks, so any
    /// value, null included, is accepted.
    /// </summary>
    public class P2PTalkUserLoginInstance
    {
        /// <summary>
        /// Explicit values 0 and 1 keep casts from integers stable if members are ever reordered.
        /// </summary>
        public enum InstanceType
        {
            Client = 0,
            UA = 1,
        }

        /// <summary>
        /// A new instance always starts as a Client with no voice call; callers change Type or
        /// VoiceCall through the setters when they learn otherwise.
        /// </summary>
        public P2PTalkUserLoginInstance(string deviceId,int applyId)
        {
            m_szDeviceID = deviceId;
            m_iApplierID = applyId;
            m_type = InstanceType.Client;            
            m_bVoiceCall = false;
        }

        public string DeviceID
        {
            get { return m_szDeviceID; }
            set { m_szDeviceID = value; }
        }

        public int ApplierID
        {
            get { return m_iApplierID; }
            set { m_iApplierID = value; }
        }

        public InstanceType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        public bool VoiceCall
        {
            get { return m_bVoiceCall; }
            set { m_bVoiceCall = value; }
        }

        
        private string m_szDeviceID;
        private int m_iApplierID;
        private InstanceType m_type;
        private bool m_bVoiceCall;
    }

    /// <summary>
    /// Holds the chat face images. The list stays null until InitializeTalkFace runs, so that call
    /// has to come before any read of m_TalkFaceImageList.
    /// </summary>
    public class P2PTalkFaceList
    {
        /// <summary>
        /// A value type: every Add into the ArrayList boxes a separate copy, which is what lets
        /// LoadTalkFaceList reuse one local for every entry.
        /// </summary>
        public struct TalkFaceImageInfo
        {
            public string m_szImageName;
            public System.Drawing.Image m_image;
            public Object m_userData;
        }
        public P2PTalkFaceList()
        {
        }

        /// <summary>
        /// Safe to call more than once. It creates the list only when it is null and loads the
        /// images only when the list is empty, so repeated calls do not add the images again.
        /// </summary>
        public void InitializeTalkFace()
        {
            if (m_TalkFaceImageList == null)
                m_TalkFaceImageList = new ArrayList();

            // Count never goes below zero, so this test only passes for an empty list. It also
            // reloads if a caller has cleared the public list since the last load.
            if (m_TalkFaceImageList.Count <= 0)
            {
                LoadTalkFaceList();
            }
        }

        /// <summary>
        /// Appends name and image pairs in a fixed order, so each face's position in the list
        /// follows from its place in this sequence. m_userData is never assigned here and stays
        /// null in every entry.
        /// </summary>
        private void LoadTalkFaceList()
        {
            // One local is reused for every entry. Because it is a struct, each Add stores an
            // independent boxed copy, and overwriting the fields for the next face does not change
            // entries already added.
            TalkFaceImageInfo temp = new TalkFaceImageInfo();

            // Each entry pairs a file name string with the embedded resource image loaded through
            // the generated Properties.Resources accessor. The name is stored text only; nothing
            // here reads it from disk.
            temp.m_szImageName = "f000.gif";
            temp.m_image = Properties.Resources.f000;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f001.gif";
            temp.m_image = Properties.Resources.f001;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f002.gif";
            temp.m_image = Properties.Resources.f002;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f003.gif";
            temp.m_image = Properties.Resources.f003;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f004.gif";
            temp.m_image = Properties.Resources.f004;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f005.gif";
            temp.m_image = Properties.Resources.f005;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f006.gif";
            temp.m_image = Properties.Resources.f006;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f007.gif";
            temp.m_image = Properties.Resources.f007;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f008.gif";
            temp.m_image = Properties.Resources.f008;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f009.gif";
            temp.m_image = Properties.Resources.f009;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f010.gif";
            temp.m_image = Properties.Resources.f010;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f011.gif";
            temp.m_image = Properties.Resources.f011;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f012.gif";
            temp.m_image = Properties.Resources.f012;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f013.gif";
            temp.m_image = Properties.Resources.f013;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f014.gif";
            temp.m_image = Properties.Resources.f014;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f015.gif";
            temp.m_image = Properties.Resources.f015;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f016.gif";
            temp.m_image = Properties.Resources.f016;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f017.gif";
            temp.m_image = Properties.Resources.f017;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f018.gif";
            temp.m_image = Properties.Resources.f018;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f019.gif";
            temp.m_image = Properties.Resources.f019;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f020.gif";
            temp.m_image = Properties.Resources.f020;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f021.gif";
            temp.m_image = Properties.Resources.f021;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f022.gif";
            temp.m_image = Properties.Resources.f022;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f023.gif";
            temp.m_image = Properties.Resources.f023;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f024.gif";
            temp.m_image = Properties.Resources.f024;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f025.gif";
            temp.m_image = Properties.Resources.f025;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f026.gif";
            temp.m_image = Properties.Resources.f026;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f027.gif";
            temp.m_image = Properties.Resources.f027;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f028.gif";
            temp.m_image = Properties.Resources.f028;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f029.gif";
            temp.m_image = Properties.Resources.f029;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f030.gif";
            temp.m_image = Properties.Resources.f030;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f031.gif";
            temp.m_image = Properties.Resources.f031;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f032.gif";
            temp.m_image = Properties.Resources.f032;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f033.gif";
            temp.m_image = Properties.Resources.f033;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f034.gif";
            temp.m_image = Properties.Resources.f034;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f035.gif";
            temp.m_image = Properties.Resources.f035;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f036.gif";
            temp.m_image = Properties.Resources.f036;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f037.gif";
            temp.m_image = Properties.Resources.f037;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f038.gif";
            temp.m_image = Properties.Resources.f038;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f039.gif";
            temp.m_image = Properties.Resources.f039;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f040.gif";
            temp.m_image = Properties.Resources.f040;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f041.gif";
            temp.m_image = Properties.Resources.f041;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f042.gif";
            temp.m_image = Properties.Resources.f042;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f043.gif";
            temp.m_image = Properties.Resources.f043;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f044.gif";
            temp.m_image = Properties.Resources.f044;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f045.gif";
            temp.m_image = Properties.Resources.f045;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f046.gif";
            temp.m_image = Properties.Resources.f046;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f047.gif";
            temp.m_image = Properties.Resources.f047;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f048.gif";
            temp.m_image = Properties.Resources.f048;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f049.gif";
            temp.m_image = Properties.Resources.f049;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f050.gif";
            temp.m_image = Properties.Resources.f050;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f051.gif";
            temp.m_image = Properties.Resources.f051;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f052.gif";
            temp.m_image = Properties.Resources.f052;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f053.gif";
            temp.m_image = Properties.Resources.f053;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f054.gif";
            temp.m_image = Properties.Resources.f054;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f055.gif";
            temp.m_image = Properties.Resources.f055;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f056.gif";
            temp.m_image = Properties.Resources.f056;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f057.gif";
            temp.m_image = Properties.Resources.f057;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f058.gif";
            temp.m_image = Properties.Resources.f058;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f059.gif";
            temp.m_image = Properties.Resources.f059;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f060.gif";
            temp.m_image = Properties.Resources.f060;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f061.gif";
            temp.m_image = Properties.Resources.f061;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f062.gif";
            temp.m_image = Properties.Resources.f062;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f063.gif";
            temp.m_image = Properties.Resources.f063;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f064.gif";
            temp.m_image = Properties.Resources.f064;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f065.gif";
            temp.m_image = Properties.Resources.f065;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f066.gif";
            temp.m_image = Properties.Resources.f066;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f067.gif";
            temp.m_image = Properties.Resources.f067;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f068.gif";
            temp.m_image = Properties.Resources.f068;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f069.gif";
            temp.m_image = Properties.Resources.f069;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f070.gif";
            temp.m_image = Properties.Resources.f070;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f071.gif";
            temp.m_image = Properties.Resources.f071;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f072.gif";
            temp.m_image = Properties.Resources.f072;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f073.gif";
            temp.m_image = Properties.Resources.f073;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f074.gif";
            temp.m_image = Properties.Resources.f074;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f075.gif";
            temp.m_image = Properties.Resources.f075;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f076.gif";
            temp.m_image = Properties.Resources.f076;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f077.gif";
            temp.m_image = Properties.Resources.f077;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f078.gif";
            temp.m_image = Properties.Resources.f078;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f079.gif";
            temp.m_image = Properties.Resources.f079;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f080.gif";
            temp.m_image = Properties.Resources.f080;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f081.gif";
            temp.m_image = Properties.Resources.f081;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f082.gif";
            temp.m_image = Properties.Resources.f082;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f083.gif";
            temp.m_image = Properties.Resources.f083;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f084.gif";
            temp.m_image = Properties.Resources.f084;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f085.gif";
            temp.m_image = Properties.Resources.f085;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f086.gif";
            temp.m_image = Properties.Resources.f086;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f087.gif";
            temp.m_image = Properties.Resources.f087;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f088.gif";
            temp.m_image = Properties.Resources.f088;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f099.gif";
            temp.m_image = Properties.Resources.f099;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f090.gif";
            temp.m_image = Properties.Resources.f090;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f091.gif";
            temp.m_image = Properties.Resources.f091;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f092.gif";
            temp.m_image = Properties.Resources.f092;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f093.gif";
            temp.m_image = Properties.Resources.f093;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f094.gif";
            temp.m_image = Properties.Resources.f094;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f095.gif";
            temp.m_image = Properties.Resources.f095;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f096.gif";
            temp.m_image = Properties.Resources.f096;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f087.gif";
            temp.m_image = Properties.Resources.f087;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f098.gif";
            temp.m_image = Properties.Resources.f098;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f099.gif";
            temp.m_image = Properties.Resources.f099;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f100.gif";
            temp.m_image = Properties.Resources.f100;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f101.gif";
            temp.m_image = Properties.Resources.f101;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f102.gif";
            temp.m_image = Properties.Resources.f102;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f103.gif";
            temp.m_image = Properties.Resources.f103;
            m_TalkFaceImageList.Add(temp);

            temp.m_szImageName = "f104.gif";
            temp.m_image = Properties.Resources.f104;
            m_TalkFaceImageList.Add(temp);
        }

        /// <summary>
        /// Public field holding boxed TalkFaceImageInfo values. Readers must unbox each item to
        /// that struct type, and a cast to any other type throws.
        /// </summary>
        public ArrayList m_TalkFaceImageList;
    }
}
