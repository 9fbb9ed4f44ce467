/*
 * Represents one entry in a peer-to-peer chat transcript as a node in a doubly linked list. Each
 * node holds the message, its owning receive dialog and one display control. The constructor picks
 * that control once from the render type: a message dialog, a time bar or a plain UserControl. The
 * typed getters, UpdateLocation and BuildTalkMsgTime check the render type and forward to the
 * matching control, so a node's behaviour is fixed when it is built. AddMsgNodeToTail sets the
 * links in both directions so the list can be walked forward or backward.
 */
using System.Windows.Forms;

namespace EvneTra
{
    public class P2PTalkMsgNode
    {
        /// <summary>
        /// Any value other than MsgControl or TimeBar goes to the constructor's default branch and
        /// gets a plain UserControl. GetTalkMsgNodeControl returns that control only for Unknow
        /// itself.
        /// </summary>
        public enum RenderType
        {
            MsgControl = 0,
            TimeBar,
            Unknow
        }

        private P2PTalkRecv m_TalkRecvDialog = null;
        private P2PTalkMsgNode.RenderType m_renderType = P2PTalkMsgNode.RenderType.MsgControl;
        private P2PTalkMsg m_TalkMsg = null;
        private P2PTalkMsgDialog m_MsgDialog = null;
        private P2PTalkMsgTimeBar m_MsgTimeBar = null;
        private string m_szMsgTime = null;
        private UserControl m_UnknowUserControl = null;

        public P2PTalkMsgNode m_PrevMsgNode = null;
        public P2PTalkMsgNode m_NextMsgNode = null;

        public P2PTalkMsgNode(P2PTalkRecv talkRecvDialog, P2PTalkMsgNode.RenderType renderType, P2PTalkMsg talkMsg)
        {
            m_TalkRecvDialog = talkRecvDialog;
            m_renderType = renderType;
            m_TalkMsg = talkMsg;

            // Exactly one of the three control fields ends up non-null. The new control is given
            // this node so it can reach the message and the receive dialog.
            switch (renderType)
            {
            case P2PTalkMsgNode.RenderType.MsgControl:
                m_MsgDialog = new P2PTalkMsgDialog(this);
                m_MsgTimeBar = null;
                m_UnknowUserControl = null;
                break;
            case P2PTalkMsgNode.RenderType.TimeBar:
                m_MsgTimeBar = new P2PTalkMsgTimeBar(this);
                m_MsgDialog = null;
                m_UnknowUserControl = null;
                break;
            default:
                m_UnknowUserControl = new UserControl();
                m_MsgTimeBar = null;
                m_MsgDialog = null;
                break;
            }

            m_PrevMsgNode = null;
            m_NextMsgNode = null;
        }

        public P2PTalkMsgNode.RenderType ERenderType
        {
            get
            {
                return m_renderType;
            }
        }

        /// <summary>
        /// Rejects null and linking a node to itself, returning false. Otherwise it sets this
        /// node's forward link and the new node's back link. Any earlier successor is replaced
        /// without its back link being changed, and the new node's own forward link is left as it
        /// was.
        /// </summary>
        public bool AddMsgNodeToTail(P2PTalkMsgNode nextMsgNode)
        {
            if (nextMsgNode == null || nextMsgNode == this)
            {
                return false;   
            }

            m_NextMsgNode = nextMsgNode;
            nextMsgNode.m_PrevMsgNode = this;
            return true;
        }

        public P2PTalkRecv GetP2PRecvDialog()
        {
            return m_TalkRecvDialog;
        }

        public P2PTalkMsg GetP2PTalkMsg()
        {
            return m_TalkMsg;
        }

        /// <summary>
        /// Returns the control built for the current render type. A render type outside the three
        /// enum members returns null.
        /// </summary>
        public UserControl GetTalkMsgNodeControl()
        {
            UserControl resultControl = null;
            switch (m_renderType)
            {
            case P2PTalkMsgNode.RenderType.MsgControl:
                resultControl = m_MsgDialog;
                break;
            case P2PTalkMsgNode.RenderType.TimeBar:
                resultControl = m_MsgTimeBar;
                break;
            case P2PTalkMsgNode.RenderType.Unknow:
                resultControl = m_UnknowUserControl;
                break;
            }

            return resultControl;
        }

        /// <summary>
        /// Returns null for non-message nodes, so callers can tell a node's kind from a null check.
        /// </summary>
        public P2PTalkMsgDialog GetTalkMsgDialog()
        {
            if (m_renderType != P2PTalkMsgNode.RenderType.MsgControl)
            {
                return null;
            }
            return m_MsgDialog;
        }

        /// <summary>
        /// Returns null for anything other than a time-bar node, as GetTalkMsgDialog does for
        /// message nodes.
        /// </summary>
        public P2PTalkMsgTimeBar GetTalkMsgTimeBar()
        {
            if (m_renderType != P2PTalkMsgNode.RenderType.TimeBar)
            {
                return null;
            }

            return m_MsgTimeBar;
        }

        /// <summary>
        /// Only a time-bar node that has both its control and a message asks the control to build
        /// the time text. Every other node returns false without any call.
        /// </summary>
        public bool BuildTalkMsgTime()
        {
            if (m_renderType != P2PTalkMsgNode.RenderType.TimeBar 
                || m_MsgTimeBar == null 
                || m_TalkMsg == null)
            {
                return false;
            }
            return m_MsgTimeBar.BuildTalkMsgTime();
        }

        public void UpdateLocation()
        {
            // Nodes of any other render type have no layout step and are left where they are.
            switch (m_renderType)
            {
            case P2PTalkMsgNode.RenderType.MsgControl:
                UpdateLocation_MsgControl();
                break;
            case P2PTalkMsgNode.RenderType.TimeBar:
                UpdateLocation_TimeBar();
                break;                
            default:
                break;
            }
        }

        private void UpdateLocation_MsgControl()
        {
            // Repeats the dispatcher's type and null check, so calling this helper on the wrong
            // kind of node does nothing.
            if (m_renderType != P2PTalkMsgNode.RenderType.MsgControl || m_MsgDialog == null)
            {
                return;
            }
             m_MsgDialog.UpdateLocation();
        }

        private void UpdateLocation_TimeBar()
        {
            if (m_renderType != P2PTalkMsgNode.RenderType.TimeBar || m_MsgTimeBar == null)
            {
                return;
            }
            m_MsgTimeBar.UpdateLocation();
        }
    }
}
