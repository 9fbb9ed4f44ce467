using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// A node of the device tree: a session, a local PU folder, a remote PU group, a PU or one of
    /// its channels. The sorters order nodes by type, alarm flicker, online state and channel.
    /// </summary>
    public class TreeNodeInType : TreeNode
    {
        public enum Type
        {
            Normal,
            Session,
            PuFolder,
            RemoteGroup,
            Pu,
            Channel,
        }

        public Type type;

        /// <summary>1 while the PU is online, 0 otherwise.</summary>
        public int Online;

        public int ChannelNo;

        /// <summary>Set while the node blinks for an alarm.</summary>
        public bool bFlicker;

        public TreeNodeInType(Type type)
        {
            this.type = type;
        }

        public int Flicker
        {
            get { return bFlicker ? 1 : 0; }
        }

        public TreeNodeInType SessionNode
        {
            get { return findSelfOrParent(Type.Session); }
        }

        public TreeNodeInType PuNode
        {
            get { return findSelfOrParent(Type.Pu); }
        }

        public TreeNodeInType PuFolderNode
        {
            get { return findSelfOrParent(Type.PuFolder); }
        }

        private TreeNodeInType findSelfOrParent(Type nodeType)
        {
            for (TreeNode node = this; node != null; node = node.Parent)
            {
                TreeNodeInType typed = node as TreeNodeInType;
                if (typed != null && typed.type == nodeType)
                {
                    return typed;
                }
            }
            return null;
        }
    }
}
