/*
 * A WinForms user control that shows one received conference chat message as a row with an avatar
 * picture, a sender-name label and a content sub-control. It places these three children on the
 * left or right depending on whether the message is mine or someone else's, scales the name font,
 * builds the sender text from the conference user list, group tree or session, and passes content,
 * progress, error text, GPS points and width limits to the content control. The designer wires
 * SizeChanged to a handler that snaps the content width to 20-pixel steps and then moves any
 * registered child control directly below this one, passing the move down the chain. The
 * constructor must read the designer spacing through initial() before anything moves.
 * SetGlobalParam must run before displayContent, because freshName casts and reads m_globalParam.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using static EvneTra.ConferenceFileUpDownLoad;
using SelraRix;
using static SelraRix.BVMapAdapter;
using static SelraRix.CuSession;
using static SelraRix.UserGroupInfo;

namespace EvneTra
{
    public partial class ConferenceDialogReceivedItem : UserControl
        , ConferenceDialogControlLocation
        , IControlScale
    {
        /// <summary>
        /// NONE is only the starting state, so the first assignment of MINE or OTHERS differs from
        /// it and is not skipped by the equality check in MessageBelongTo.
        /// </summary>
        [Description("设置消息是Mine还是Others，会调整位置")]
        [DefaultValue(typeof(MessageBelong), "OTHERS")]
        public enum MessageBelong
        { 
            MINE,
            OTHERS,
            NONE
        }

        /// <summary>
        /// While this is NONE, resize() moves nothing and the designer (left-side) positions stay
        /// in place.
        /// </summary>
        private MessageBelong _messageBelong = MessageBelong.NONE;
        
        private Conference.Conf m_conf;

        /// <summary>
        /// retry() calls into this object, so it must be assigned before any retry.
        /// </summary>
        public ConferenceFile FileData;
        private GlobalParam m_globalParam;
        private ConferenceDialogReceived m_parent;
        /// <summary>
        /// Assigned in displayContent; FreshName and modChatPanelUserName read it to find out who
        /// sent the message.
        /// </summary>
        ConferenceDialogReceived.ReceivedData m_listData;

        /// <summary>
        /// Holds the last progress value passed on, so IPercentProcess can skip repeats.
        /// </summary>
        private int ICurrentPercentProcess = 0;

        /// <summary>
        /// Width step in pixels used by the resize handler; the content width only changes when
        /// Width / 20 moves to another step.
        /// </summary>
        private static int MAX_OVERFLOW = 20;

        /// <summary>
        /// A _maxWidth of 0 turns AutoSize off and collapses the item to 0×0. Setting MaxWidth
        /// changes Width, which raises SizeChanged and runs the resize handler before lastWidth and
        /// lastHeigth are recorded here.
        /// </summary>
        public ConferenceDialogReceivedItem(int _maxWidth, Conference.Conf conf)
        {
            InitializeComponent();
            // Must come right after InitializeComponent, so the gaps are measured from the
            // designer positions before any layout code moves the children.
            initial();
            if (_maxWidth==0)
            {
                this.AutoSize = false;
                this.Height = 0;
                this.Width = 0;
            }
            this.MaxWidth = _maxWidth;
            lastHeigth = this.Height;
            lastWidth = this.Width;
            m_conf = conf;

            m_tempHeight = 0;
            this.BackColor = Color.FromArgb(230, 237, 245);
        }


        /// <summary>
        /// Coordinates arrive as integers scaled by 1e7, so an iLatitude of 301234567 becomes
        /// 30.1234567 degrees. Items of other types and null items are ignored.
        /// </summary>
        public void SetGpsLocationData(ConferenceDialogReceived.ReceivedDataItem item)
        {
            if (item!=null && item.m_EDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_GPS)
            {
                BVMAP_Point point = new BVMAP_Point();
                point.dLat = item.singleIMMsgData.stGpsData.iLatitude / (float)1e7;
                point.dLng = item.singleIMMsgData.stGpsData.iLongitude / (float)1e7;
                conferenceDialogReceivedItemContent.SetGpsLocationData(point);
            }
        }

        /// <summary>
        /// ChatScale is a percentage, so 125 gives a scale of 1.25. The content control gets the
        /// parameters first, and scaling runs last so positions use the scaled sizes.
        /// </summary>
        public void SetGlobalParam(GlobalParam globalParam, GARNEMEX_IM_TYPE ImType)
        {
            m_globalParam = globalParam;
            conferenceDialogReceivedItemContent.SetGlobalParam(m_globalParam,ImType);
            //先进行缩放计算，再决定控件相对位置
            ScaleControlSize((float)m_globalParam.config.ChatScale / 100.0f);
        }

        #region IControlScale 成员

        /// <summary>
        /// Keeps the current font family and sets the size to 11 × scale (1.25 gives 13.75 pt).
        /// Because the label auto-sizes, its new Width and Height are used to place it.
        /// </summary>
        public void ScaleControlSize(float scale)
        {
            //计算名字控件字体大小
            String fontFamilyName = labelName.Font.FontFamily.Name;
            Single fontSize = 11 * scale;
            labelName.Font = new Font(fontFamilyName, fontSize);

            // For MINE, the label's right edge is aligned with the content's right edge.
            if (_messageBelong == MessageBelong.MINE)
            {
                int controlX = conferenceDialogReceivedItemContent.Location.X +
                    conferenceDialogReceivedItemContent.Width - labelName.Width;
                labelName.Location = new Point(controlX, labelName.Location.Y);
            }
            // Puts the content 5 px below the label's new bottom, so a larger font pushes the
            // message down.
            conferenceDialogReceivedItemContent.Location = 
                new Point(conferenceDialogReceivedItemContent.Location.X,labelName.Location.Y+labelName.Height+5);
            conferenceDialogReceivedItemContent.ScaleControlSize(scale);
        }

        #endregion   

        /// <summary>
        /// Resets the cached progress so that values reported before the retry, including the -1
        /// failure mark, are passed on again.
        /// </summary>
        public void retry()
        {
            ICurrentPercentProcess = 0;
            FileData.retry(FileData);
        }

        /// <summary>
        /// The content may use the full width minus the left margin, avatar and gap. With the
        /// designer values (9 + 38 + 9 = 56), a width of 284 leaves 228.
        /// </summary>
        public int MaxWidth
        {
            set {
                this.Width = value;
                int fileContentMaxWidth = value - (_IXIntervalHead + pictureBoxHead.Width + _IXIntervalMessage);
                conferenceDialogReceivedItemContent.setMaxWidth = fileContentMaxWidth;
            }
        }

        public ConferenceDialogReceived.ReceivedData ListData
        {
            get { return m_listData; }
        }

        /// <summary>
        /// freshName reads its argument, not m_listData, so it can run before the field is
        /// assigned. The parent is kept for ReLocationHBar.
        /// </summary>
        public void displayContent(ConferenceDialogReceived.ReceivedData listData, ConferenceDialogReceived parent)
        {
            m_parent = parent;
            freshName(listData);
            m_listData = listData;
            conferenceDialogReceivedItemContent.displayContent(listData, this);
        }

        public ConferenceDialogFile GetFileDialog()
        {
            return conferenceDialogReceivedItemContent.GetFileDialog();
        }

        public ConferenceDialogAudio GetAudioDialog()
        {
            return conferenceDialogReceivedItemContent.GetAudioDialog();
        }


        /// <summary>
        /// 刷新自身的组名或者发言人名字
        /// </summary>
        /// <param name="conf"></param>
        public void FreshName(Conference.Conf conf)
        {
            // Finds the conference user with the same id and PID. If that user's aliasName
            // differs, the stored user is replaced and the scan goes on; an equal alias ends the
            // scan. The label is then rebuilt and laid out again, since its width may change.
            if (m_listData == null || m_listData.user == null || conf == null || conf.userList == null)
                return;
            foreach (Conference.User user in conf.userList)
            {
                if (user.id == m_listData.user.id && user.PID == m_listData.user.PID)
                {
                    if (m_listData.user.aliasName != user.aliasName)
                    {
                        m_listData.user = user;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            freshName(m_listData);
            resize();
        }


        /// <summary>
        /// The layout is applied with the new value before it is stored, and setting the same value
        /// again does nothing.
        /// </summary>
        public MessageBelong MessageBelongTo
        {
            get { return _messageBelong; }
            set {
                if (_messageBelong == value)
                    return;
                //调整位置
                locationControls(value);
                _messageBelong = value;
            }  
        }

        /// <summary>
        /// A value of -1 marks a failed transfer (see onTransferFaild).
        /// </summary>
        public int IPercentProcess
        {
            set {
                if (ICurrentPercentProcess == value)
                    return;
                ICurrentPercentProcess = value;
                conferenceDialogReceivedItemContent.IPercentProcess = value;
            }
        }

        public string StrErrorDes
        {
            set { conferenceDialogReceivedItemContent.strErrDes = value; }
        }

        public void resetImage(String path)
        {
            conferenceDialogReceivedItemContent.resetImage(path);
        }

        /// <summary>
        /// Applies the current side's layout again, for example after the label text or the width
        /// has changed.
        /// </summary>
        public void resize()
        {
            locationControls(_messageBelong);
        }

        /// <summary>
        /// MINE mirrors the layout against the right edge with Top|Right anchors, so the children
        /// stay right-aligned when the width changes. With Width 284 the avatar is at 284 − 38 − 9
        /// = 237, and a 225-wide content is at 237 − 225 − 9 = 3. OTHERS restores the designer
        /// offsets from the left. NONE changes nothing.
        /// </summary>
        private void locationControls(MessageBelong messageBelong)
        {
            if (messageBelong == MessageBelong.MINE)
            {
                pictureBoxHead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Right)));
                pictureBoxHead.Left = this.Width - pictureBoxHead.Width - _IXIntervalHead;
                conferenceDialogReceivedItemContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                conferenceDialogReceivedItemContent.Left = pictureBoxHead.Left - conferenceDialogReceivedItemContent.Width - _IXIntervalMessage;
                labelName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                labelName.Left = pictureBoxHead.Left - labelName.Width - _IXIntervalName;
            }
            else if (messageBelong == MessageBelong.OTHERS)
            {
                pictureBoxHead.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top| System.Windows.Forms.AnchorStyles.Left));
                pictureBoxHead.Left = _IXIntervalHead;
                conferenceDialogReceivedItemContent.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
                conferenceDialogReceivedItemContent.Left = pictureBoxHead.Left + pictureBoxHead.Width + _IXIntervalMessage;
                labelName.Left = pictureBoxHead.Left + pictureBoxHead.Width + _IXIntervalName;
                labelName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
            }
        }

        /// <summary>
        /// When formMessageManager is null the row belongs to a conference call or chat and the
        /// name is built here; otherwise the message-manager name carried by the message is shown
        /// as it is.
        /// </summary>
        private void freshName(ConferenceDialogReceived.ReceivedData listData)
        {
            // 会议通话，会议聊天
            if (((MonitorGlobalParam)m_globalParam).formMessageManager == null)
            {
                string strDisplay = "";
                string strName = "";
                string strUserId = "";
                string strGroupName = "";
                // A known user is handled by the prefix of its id: CU_/UA_ users are looked up by
                // cuUserName and shown as "Name(id)<group path>", for example "Name(CU_7)<Root /
                // Team>"; PU_ uses the alias or CuItemText; Server shows the raw id. Any other
                // prefix leaves strDisplay empty, so the label is cleared.
                if (listData.user != null)
                {
                    if (listData.user.id.StartsWith("CU_") || listData.user.id.StartsWith("UA_"))
                    {   // 调度员ID
                        UserInfo cuUser = m_globalParam.userGroupInfo.getUser(listData.user.cuUserName);
                        if (cuUser != null)
                        {
                            strName = cuUser.Name;
                            if (cuUser.groupInfo != null)
                            {
                                GetPreGroupName(cuUser.groupInfo, ref strGroupName);
                            }
                        }
                        // Prefers cuUserName as the shown id. If the lookup found no name, the id
                        // is used as the name too.
                        strUserId = (listData.user.cuUserName != null && listData.user.cuUserName.Length > 0) ? listData.user.cuUserName : listData.user.id;
                        if (strName == "")
                            strName = strUserId;
                        // 拼装显示内容
                        if (strGroupName == "")
                            strDisplay = strName + "(" + strUserId + ")";
                        else
                            strDisplay = strName + "(" + strUserId + ")" + "<" + strGroupName + ">";
                    }
                    else if (listData.user.id.StartsWith("PU_"))
                    {
                        strUserId = (listData.user.cuUserName != null && listData.user.cuUserName.Length > 0) ? listData.user.cuUserName : listData.user.id;
                        strName = (listData.user.aliasName != null && listData.user.aliasName.Length > 0) ? listData.user.aliasName : listData.user.CuItemText;
                        strDisplay = String.Format("{0}({1})", strName, strUserId);
                    }
                    else if (listData.user.id.StartsWith("Server"))
                    {
                        labelName.Text = listData.user.id;
                        return;
                    }
                    labelName.Text = strDisplay;
                }
                else
                {
                    // 如果当前会议的用户表中没有接收到消息的发送用户，就用消息中的ID显示
                    if (listData.m_SendDevID.StartsWith("CU_") || listData.m_SendDevID.StartsWith("UA_"))
                    {   // 调度员ID
                        UserInfo cuUser = m_globalParam.userGroupInfo.getUser(listData.m_SendUserID);
                        if (cuUser != null)
                        {
                            strName = cuUser.Name;
                            if (cuUser.groupInfo != null)
                            {
                                GetPreGroupName(cuUser.groupInfo, ref strGroupName);
                            }
                        }
                        strUserId = listData.m_SendUserID;
                        // If there is neither a looked-up name nor a user id, the device id is
                        // used as the name.
                        if (strName == "")
                        {
                            if (!string.IsNullOrEmpty(strUserId))
                                strName = strUserId;
                            else
                                strName = listData.m_SendDevID;

                        }
                        // 拼装显示内容
                        if (strGroupName == "")
                            strDisplay = strName + "(" + strUserId + ")";
                        else
                            strDisplay = strName + "(" + strUserId + ")" + "<" + strGroupName + ">";
                    }
                    else if (listData.m_SendDevID.StartsWith("PU_"))
                    {
                        if (m_globalParam.garnemexSession.DefaultSession != null)
                        {
                            Pu emmPU = m_globalParam.garnemexSession.DefaultSession.GetPuByID(listData.m_SendDevID);
                            if (emmPU != null)
                            {
                                strName = emmPU.Name;
                            }
                        }
                        strUserId = listData.m_SendDevID;
                        if (strName == "")
                            strName = strUserId;
                        strDisplay = String.Format("{0}({1})", strName, strUserId);
                    }
                    labelName.Text = strDisplay;
                }
            }
            else
            {
                // 消息管理
                labelName.Text = listData.SendMsgUserName;
            }
        }

        /// <summary>
        /// Walks up the parent chain and puts each group in front, preferring Abbreviation over
        /// Name. For Team under Root the value goes "Team", " / Team", "Root / Team".
        /// </summary>
        private void GetPreGroupName(GroupInfo parentGroup, ref string name)
        {
            if (parentGroup != null)
            {
                if (string.IsNullOrEmpty(parentGroup.Abbreviation))
                {
                    name = name.Insert(0, parentGroup.Name);
                }
                else
                {
                    name = name.Insert(0, parentGroup.Abbreviation);
                }
                if (parentGroup.parentInfo != null)
                {
                    name = name.Insert(0, " / ");
                    GetPreGroupName(parentGroup.parentInfo, ref name);
                }
            }
        }

        /// <summary>
        /// Matches userInfo.id against cuUserName when the message has a user, otherwise against
        /// m_SendUserID.
        /// </summary>
        public void modChatPanelUserName(UserInfo userInfo)
        {
            bool blVar = false;
            if(m_listData != null && m_listData.user != null)
            {
                if (m_listData.user.cuUserName != null && m_listData.user.cuUserName.Length > 0 && m_listData.user.cuUserName.Equals(userInfo.id))
                    blVar = true;
            }else if( m_listData != null && m_listData.m_SendUserID != null && m_listData.m_SendUserID.Length > 0 && m_listData.m_SendUserID.Equals(userInfo.id))
            {
                blVar = true;
            }

            // The label starts with the id only when no name was found and the id was used as the
            // name, so only that fallback text is replaced once a name is known. Layout is not
            // redone here.
            if (blVar && labelName.Text.StartsWith(userInfo.id))
            {
                UserInfo user = m_globalParam.userGroupInfo.getUser(userInfo.id);
                String strGroupName = "";
                if (user != null && user.groupInfo != null)
                {
                    GetPreGroupName(user.groupInfo, ref strGroupName);
                }
                // 拼装显示内容
                if (strGroupName == "")
                    labelName.Text = userInfo.Name + "(" + userInfo.id + ")";
                else
                    labelName.Text = userInfo.Name + "(" + userInfo.id + ")" + "<" + strGroupName + ">";
            }
        }

        /// <summary>
        /// Gap between the avatar's right edge and the content (9 with the designer values).
        /// </summary>
        private int _IXIntervalMessage;

        /// <summary>
        /// Gap between the avatar's right edge and the name label (53 − 9 − 38 = 6).
        /// </summary>
        private int _IXIntervalName;

        /// <summary>
        /// The avatar's offset from the near edge (9).
        /// </summary>
        private int _IXIntervalHead;
        public int IHeadInterval;

        /// <summary>
        /// Measures all gaps from the designer positions; IHeadInterval comes to 9 + 38 + 9 = 56.
        /// </summary>
        private void initial()
        {            
            _IXIntervalMessage = conferenceDialogReceivedItemContent.Location.X - pictureBoxHead.Location.X - pictureBoxHead.Width;
            _IXIntervalName = labelName.Location.X - pictureBoxHead.Location.X - pictureBoxHead.Width;
            _IXIntervalHead = pictureBoxHead.Location.X;
            IHeadInterval = _IXIntervalHead + pictureBoxHead.Width + _IXIntervalMessage;
        }

        #region ConferenceDialogControlLocation 成员
        /// <summary>
        /// The next control stacked below this item. ReLocation moves it and then asks it to move
        /// its own child, so a height change travels down the whole chain.
        /// </summary>
        Control itemChild = null;
        public void RegisterForAChile(Control cc)
        {
            itemChild = cc;
        }

        /// <summary>
        /// Only Y changes: the child's top goes to this item's bottom, and its X is kept.
        /// </summary>
        public void ReLocation()
        {
            if (itemChild == null) return;

            itemChild.Location = new Point(itemChild.Location.X,this.Location.Y + this.Height);
            if(itemChild as ConferenceDialogControlLocation!=null)
                (itemChild as ConferenceDialogControlLocation).ReLocation();
        }

        public Control getItemChild()
        { 
            return itemChild;
        }
        #endregion

        /// <summary>
        /// The step is Width / 20. Content width is recalculated only when the step changes or on
        /// the first run. When growing it is 20 × step − avatar − 3 gaps: 284 gives step 14, so 280
        /// − 38 − 27 = 215. When shrinking, one step less is used. lastModValue and lastWidth are
        /// updated only when the content width really changes.
        /// </summary>
        private void ConferenceDialogReceivedItem_Resize(object sender, EventArgs e)
        {
            int _itemAuto = this.Width / MAX_OVERFLOW;
            if (_itemAuto != lastModValue || lastModValue == -1)
            {
                int _width = 0;
                if (this.Width - lastWidth > 0)
                {
                    _width = MAX_OVERFLOW * _itemAuto - pictureBoxHead.Width - 3 * _IXIntervalMessage;

                }
                else if (this.Width - lastWidth < 0)
                {
                    _width = MAX_OVERFLOW * (_itemAuto - 1) - pictureBoxHead.Width - 3 * _IXIntervalMessage;

                }
                if (_width != conferenceDialogReceivedItemContent.Width)
                {
                    conferenceDialogReceivedItemContent.Width = _width;
                    lastModValue = _itemAuto;
                    lastWidth = this.Width;
                    resize();

                }

            }
            // A new non-zero height is recorded and the chained child is moved below; collapsed
            // (zero-height) items are skipped.
            if (this.Height != lastHeigth)
            {
                if (this.Height != 0)
                {
                    lastHeigth = this.Height;
                    if (lastHeigth != 0)
                        ReLocation();
                }

            }
        }
        int lastHeigth;
        int lastModValue = -1;

        int m_tempHeight;
        /// <summary>
        /// Changes this item's height so that it ends exactly at the content's bottom. The change
        /// is content Y + value − Height: 29 + 60 − 69 = +20, giving 89. Items of height 0 stay
        /// collapsed. The height change raises SizeChanged, which moves the chained child.
        /// </summary>
        public int ContentHeight
        {
            set
            {
                int _tempHeight = conferenceDialogReceivedItemContent.Location.Y + value - this.Height;
                if (this.Height != 0)
                {
                    if (_tempHeight != 0)
                    {
                        this.Height += _tempHeight;
                    }            
                }
            }
        }


        int lastWidth;
        /// <summary>
        /// Needs m_parent, which is set by displayContent.
        /// </summary>
        internal void ReLocationHBar()
        {
            m_parent.reLocationScollBar();
        }

        /// <summary>
        /// The error text is passed on first, then progress is set to -1 to mark the failure.
        /// </summary>
        internal void onTransferFaild(LoadType m_ELoadType, string strErrDes)
        {
            StrErrorDes = strErrDes;
            IPercentProcess = -1;
        }

        public Conference.Conf GetConf()
        {
            return m_conf;
        }

        public void Finish()
        {
            conferenceDialogReceivedItemContent.Finish();
        }

        /// <summary>
        /// Wired to SizeChanged in the designer, so every size change, including those made by
        /// MaxWidth and ContentHeight, goes through the step and chain logic.
        /// </summary>
        private void ConferenceDialogReceivedItem_SizeChanged(object sender, EventArgs e)
        {
            ConferenceDialogReceivedItem_Resize(sender, e);
        }
    }
}
