using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// the point-to-point message dialog owned by the node of link list, in p2p message display view.
    /// </summary>
    public partial class P2PTalkMsgDialog : UserControl
    {
        P2PTalkMsgNode m_TalkMsgNode = null;//（You can use readonly property TalkMsgNode instead）the message node that the dialog belong to
        int m_iLastHeight;		//如果高度发生变化，则需要调整自己结点后传输对话框的位置 (Adjust the dialog position when its height changed)
        int m_iMaxWidth;	    //the dialog max width set by its parent

        /// <summary>
        /// 自动计算得到的控件之间的左右间隔，当左右改变大小，间隔需要保持不变
        /// </summary>
        int m_iIntervalHead;	    //left interval between left side of head portrait and dialog;right side of head portrait is substracted from interval message.
        int m_iIntervalName;	    //the left interval between head portrait and left side of user name
        int m_iIntervalMessage;	    //the left interval between head portrait and left side of message.

        /// <summary>
        /// for file download animation
        /// </summary>
        public ConferenceFileUpDownLoad.ConferenceFile FileData = null;
        private int ICurrentPercentProcess = 0;

        /// <summary>
        /// Initialize constructor of dialog.
        /// </summary>
        /// <param name="talkMsgNode">the message node object that the dialog belongs to</param>
        public P2PTalkMsgDialog(P2PTalkMsgNode talkMsgNode)
        {
            InitializeComponent();

            m_TalkMsgNode = talkMsgNode;
            m_iLastHeight = Height;
            m_iMaxWidth = Width;

            // The content control is given this dialog before any message is shown, so it knows
            // which dialog to update once an image finishes loading.
            m_MsgContent.SetParentDialog(this);	//set the parent dialog of message content-syecify the dialog to update in response to image load completed

            // This must run after InitializeComponent because it measures the designer layout.
            // With the designer values (head portrait at X=8, width 38; name at X=53; content at
            // X=52), the intervals are 8, 53-8-38=7 and 52-8-38=6.
            Initialize();
        }

        /// <summary>
        ///(Get method)the message node that the dialog belongs to
        /// </summary>
        public P2PTalkMsgNode TalkMsgNode
        {
            get { return m_TalkMsgNode; }
        }

        /// <summary>
        ///计算出控件之间的间隔
        /// 1.left interval between left side of head portrait and dialog;right side of head portrait is substracted from interval message.
        /// 2.the left interval between head portrait and left side of user name
        /// 3.the left interval between head portrait and left side of (2)message.
        /// </summary>
        private void Initialize()
        {
            m_iIntervalHead = m_MsgHeadPortrait.Location.X;
            m_iIntervalName = m_MsgUserName.Location.X - m_MsgHeadPortrait.Location.X - m_MsgHeadPortrait.Width;
            m_iIntervalMessage = m_MsgContent.Location.X - m_MsgHeadPortrait.Location.X - m_MsgHeadPortrait.Width;
        }

        /// <summary>
        /// Call member function of child controls of this dialog “SetMaxWidth”.
        /// Set Maximum Width of UserName, Message content, Head Portrait Picture.
        /// </summary>
        /// <param name="iMaxWidth">Maximum width.</param>
        public void SetMaxWidth(int iMaxWidth)
        {
            Width = iMaxWidth;

            /// 
            /// Message content width = maxWidth - head portrait width and location and interval.
            /// 
            int iMaxMsgContentWidth = iMaxWidth - m_iIntervalHead - m_MsgHeadPortrait.Width - m_iIntervalMessage;
            // The content width comes from the head portrait interval, whichever side the head is on.
            // With an interval of 8 and a maximum width of 225, it is 225-8-38-6=173.
            m_MsgContent.SetMaxWidth(iMaxMsgContentWidth);	    //控件的宽度置为合适大小 (Set the proper width of control)
            /// User name needs no action.
            if (iMaxWidth <= 0)
            {
                // A non-positive maximum collapses the dialog to zero size. The Resize handler and
                // ContentHeight both ignore a zero height, so the dialog stays collapsed.
                this.AutoSize = false;
                this.Height = 0;
                this.Width = 0;
            }
        }

        /// <summary>
        /// update the location of next sibbling node message dialog while the height of this message was changed.
        /// </summary>
        public void UpdateLocation()
        {
            // This stops at the end of the list or at a node with no control.
            if (m_TalkMsgNode == null) return;
            if (m_TalkMsgNode.m_NextMsgNode == null) return;
            UserControl NextMsgNodeControl = m_TalkMsgNode.m_NextMsgNode.GetTalkMsgNodeControl();
            if (NextMsgNodeControl == null)
            {
                return;
            }
            // This keeps the next dialog's X and puts its top at this dialog's bottom. A dialog at
            // Y=100 with height 64 puts the next one at Y=164. The recursive call then pushes
            // every later dialog down in turn.
            NextMsgNodeControl.Location = new Point(NextMsgNodeControl.Location.X, Location.Y+Height);
            m_TalkMsgNode.m_NextMsgNode.UpdateLocation();
        }

        /// <summary>
        /// Update the scroll bar location of p2p message display view.
        /// </summary>
        public void UpdateScrollBarLocation()
        {
            P2PTalkRecv recvDialog = m_TalkMsgNode.GetP2PRecvDialog();
            if (recvDialog != null) recvDialog.UpdateScrollBarLocation();
        }

        /// <summary>
        /// update the location of the three controls,namely talking content,user name and head portrait, that compose this dialog.
        /// The location that different from the other in that it depends on whether the dialog is from or to the user.
        /// </summary>
        /// <param name="msgBelongTo">message belong to or from the dialog</param>
        public void UpdateCtrlsLocation(P2PTalkMsg.MsgDialogType msgBelongTo)
        {
            // From puts the head portrait on the right, with the name and content to its left.
            // Other puts it on the left. Any other type leaves the positions unchanged.
            if (msgBelongTo == P2PTalkMsg.MsgDialogType.From)
            {
                m_MsgHeadPortrait.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                // With width 225, this is 225-38-8=179.
                m_MsgHeadPortrait.Left = Width - m_MsgHeadPortrait.Width - m_iIntervalHead;
                m_MsgContent.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // This uses the content's current width, so a later width change does not move its
                // left edge.
                m_MsgContent.Left = m_MsgHeadPortrait.Left - m_MsgContent.Width - m_iIntervalMessage;
                m_MsgUserName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                m_MsgUserName.Left = m_MsgHeadPortrait.Left - m_MsgUserName.Width - m_iIntervalName;
            }
            else if (msgBelongTo == P2PTalkMsg.MsgDialogType.Other)
            {
                m_MsgHeadPortrait.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // With the measured intervals, this gives head 8, content 8+38+6=52 and name
                // 8+38+7=53, matching the designer layout.
                m_MsgHeadPortrait.Left = m_iIntervalHead;
                m_MsgContent.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                m_MsgContent.Left = m_MsgHeadPortrait.Left + m_MsgHeadPortrait.Width + m_iIntervalMessage;
                m_MsgUserName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                m_MsgUserName.Left = m_MsgHeadPortrait.Left + m_MsgHeadPortrait.Width + m_iIntervalName;
            }
        }

        /// <summary>
        /// Invoke at the time that new message node was established. display user name and message content.
        /// </summary>
        /// <param name="talkMessage">talk message object</param>
        public void RenderTalkMsgContent(P2PTalkMsg talkMessage)
        {
            if (talkMessage == null || m_TalkMsgNode == null)
            {
                return;
            }

            // This is a reference comparison. A message that is not the exact object this node
            // holds is ignored.
            if (m_TalkMsgNode.GetP2PTalkMsg() != talkMessage)//the message node charge of the message object is not the same as invoked
            {
                return;
            }

            /// 
            /// 1.display user name
            /// 2.display message content.
            /// 
            DisplayUserName();
            DisplayMsgContent();
        }

        /// <summary>
        /// Display user name from the user information object the message node bears.
        /// </summary>
        private void DisplayUserName()
        {
            if (m_TalkMsgNode.GetP2PTalkMsg() == null) return;
            P2PTalkMsg talkMsg = m_TalkMsgNode.GetP2PTalkMsg();
            SelraRix.UserGroupInfo.UserInfo msgUserInfo = talkMsg.GetSendUserInfo();
            if (msgUserInfo == null) return;
            m_MsgUserName.Text = msgUserInfo.Name;
        }

        /// <summary>
        ///在合适的位置显示消息内容 (Display the message content at proper location).
        /// </summary>
        private void DisplayMsgContent()
        {
            if (m_TalkMsgNode == null || m_TalkMsgNode.GetP2PTalkMsg() == null)
            {
                return;
            }

            P2PTalkMsg talkMsg = m_TalkMsgNode.GetP2PTalkMsg();
            // Controls are placed before the content is rendered.
            UpdateCtrlsLocation(talkMsg.MsgDialogBelongTo);
            m_MsgContent.DisplayTalkMsgContent(talkMsg);
        }

        /// <summary>
        ///改变了大小，重新调整位置(Resize the dialog,adjust the control location at run time)
        /// </summary>
        private void P2PTalkMsgDialog_Resize(object sender, EventArgs e)
        {
            // Only a real change to a non-zero height is passed on to the following dialogs. A
            // collapsed dialog does not reflow the list.
            if (Height != m_iLastHeight && Height != 0)
	        {
		        m_iLastHeight = Height;
                if (m_iLastHeight != 0)
                {
                    UpdateLocation();
                }
            }
        }

        public int ContentHeight
        {
            set
            {
                // This is the height change that puts the dialog's bottom at the content's bottom.
                // With the content at Y=28, a value of 50 and a height of 64, the delta is 14 and
                // the height becomes 78. The height change raises Resize, which moves the
                // following dialogs.
                int iHeight = m_MsgContent.Location.Y + value - Height;
                // A zero-height (collapsed) dialog is not resized here.
                if (Height != 0)
                {
                    if (iHeight != 0)
                    {
                        Height += iHeight;
                    }
                }
            }
        }

        /// <summary>
        /// (Get method)Get the message node that the dialog belong to.
        /// </summary>
        /// <returns></returns>
        public P2PTalkMsgNode GetTalkMsgNode()
        {
            return m_TalkMsgNode;
        }

        /// <summary>
        /// Retry.
        /// </summary>
        public void retry()
        {
            // This clears the cached progress so the first non-zero value after a retry is passed
            // to the content, even if it equals the value seen before the failure.
            ICurrentPercentProcess = 0;
            this.FileData.retry(FileData);
        }

        /// <summary>
        /// On trasfer faild exception handling fucntion.
        /// </summary>
        /// <param name="m_ELoadType">LoadType</param>
        /// <param name="strErrDes">Error description</param>
        internal void onTransferFaild(ConferenceFileUpDownLoad.LoadType m_ELoadType, string strErrDes)
        {
            // The error text is set before the -1 progress, so it is already in place when the
            // content receives -1.
            this.StrErrorDes = strErrDes;
            // -1 is the failure value passed to the content. A second failure with -1 is not
            // forwarded again.
            this.IPercentProcess = -1;
        }

        /// <summary>
        ///（set method）set upload or download percent process
        /// </summary>
        public int IPercentProcess
        {
                set
                {
                    // Only changed values reach the content, so repeated reports of the same
                    // percentage are dropped.
                    if (ICurrentPercentProcess != value)
                    {
                    ICurrentPercentProcess = value;
                    m_MsgContent.IPercentProcess = value;
                }
            }
        }

        /// <summary>
        /// (Set method)when upload or download faild , the error description will be displayed.
        /// </summary>
        public string StrErrorDes
        {
            set
            {
                m_MsgContent.strErrDes = value;
            }
        }

        public void resetImage(string path)
        {
            m_MsgContent.resetImage(path);
        }

        public ConferenceDialogFile GetFileDialog()
        {
            return m_MsgContent.GetFileDialog();
        }

        public ConferenceDialogAudio GetAudioDialog()
        {
            return m_MsgContent.GetAudioDialog();
        }
    }//end of class
}
