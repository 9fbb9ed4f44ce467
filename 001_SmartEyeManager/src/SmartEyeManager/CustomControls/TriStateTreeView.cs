/*
 * Keeps two check values per node in step: each TriStateTreeNode's own Checked and CheckState, and
 * the base TreeNode.Checked the control draws. A user click reaches OnAfterCheck, which copies the
 * base value into the node. syncNodes then walks the whole tree, writing node values back and
 * picking state images, with m_inSync set so the events it causes go nowhere. The image index
 * setters rebuild StateImageList from ImageList.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SmartEyeManager.CustomControls
{
    /// <summary>
    /// 三态复选树：节点为TriStateTreeNode，勾选一个节点时子节点随之改变，父节点据子节点变为选中、部分选中或未选中。
    /// 节点的TreeNode.Checked与三态同步（只有选中状态为true）；UseCustomImages时用ImageList中的三幅图显示状态。
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        /// <summary>
        /// True only while syncNodes runs; its base Checked writes raise BeforeCheck and
        /// AfterCheck, and this flag keeps them from handlers and from starting another sync.
        /// </summary>
        private bool m_inSync = false;
        private bool m_useCustomImages = false;
        /// <summary>
        /// -1 means unset and fails buildStateImages' range check, so no state images exist until
        /// all three indexes are valid.
        /// </summary>
        private int m_checkedImageIndex = -1;
        private int m_indeterminateImageIndex = -1;
        private int m_uncheckedImageIndex = -1;

        public bool UseCustomImages
        {
            get { return m_useCustomImages; }
            set { m_useCustomImages = value; buildStateImages(); }
        }

        public int CheckedImageIndex
        {
            get { return m_checkedImageIndex; }
            set { m_checkedImageIndex = value; buildStateImages(); }
        }

        public int IndeterminateImageIndex
        {
            get { return m_indeterminateImageIndex; }
            set { m_indeterminateImageIndex = value; buildStateImages(); }
        }

        public int UncheckedImageIndex
        {
            get { return m_uncheckedImageIndex; }
            set { m_uncheckedImageIndex = value; buildStateImages(); }
        }

        /// <summary>
        /// 设置节点的勾选状态（子节点和父节点随之改变）；raiseEvent为true时随后引发AfterCheck。
        /// </summary>
        public void SetNodeState(TriStateTreeNode node, bool check, bool raiseEvent = false)
        {
            if (node == null)
            {
                return;
            }
            node.Checked = check;
            syncNodes(Nodes);
            if (raiseEvent)
            {
                // Calls the base handler directly, so handlers get the event without this class's
                // override copying the value and resyncing once more.
                base.OnAfterCheck(new TreeViewEventArgs(node, TreeViewAction.Unknown));
            }
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            // 同步状态引起的勾选变化不通知使用者
            if (!m_inSync)
            {
                base.OnBeforeCheck(e);
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (m_inSync)
            {
                return;
            }
            TriStateTreeNode node = e.Node as TriStateTreeNode;
            if (node != null)
            {
                // The click has already changed the base TreeNode.Checked; the cast reads that
                // value into the node.
                node.Checked = ((TreeNode)node).Checked;
                syncNodes(Nodes);
            }
            base.OnAfterCheck(e);
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            // 双击复选框时保持与三态一致
            TriStateTreeNode node = e.Node as TriStateTreeNode;
            if (node != null && ((TreeNode)node).Checked != node.Checked)
            {
                syncNodes(Nodes);
            }
            base.OnNodeMouseDoubleClick(e);
        }

        private void syncNodes(TreeNodeCollection nodes)
        {
            m_inSync = true;
            try
            {
                syncNodeList(nodes);
            }
            finally
            {
                // Reset in finally so a throwing sync does not leave later user checks ignored.
                m_inSync = false;
            }
        }

        private void syncNodeList(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                TriStateTreeNode node = n as TriStateTreeNode;
                if (node != null)
                {
                    if (n.Checked != node.Checked)
                    {
                        n.Checked = node.Checked;
                    }
                    if (StateImageList != null)
                    {
                        // Indexes follow buildStateImages' order: checked 1, indeterminate 2,
                        // otherwise 0; with no StateImageList the index is left untouched.
                        n.StateImageIndex = node.CheckState == CheckState.Checked ? 1
                            : (node.CheckState == CheckState.Indeterminate ? 2 : 0);
                    }
                }
                syncNodeList(n.Nodes);
            }
        }

        /// <summary>
        /// 状态图依次为未选中、选中、部分选中。
        /// </summary>
        private void buildStateImages()
        {
            if (!m_useCustomImages || ImageList == null)
            {
                return;
            }
            // Example: unchecked 4, checked 0 and indeterminate 2 give a list holding ImageList
            // images 4, 0, 2 at positions 0, 1, 2.
            int[] indexes = { m_uncheckedImageIndex, m_checkedImageIndex, m_indeterminateImageIndex };
            foreach (int index in indexes)
            {
                if (index < 0 || index >= ImageList.Images.Count)
                {
                    return;
                }
            }
            ImageList states = new ImageList();
            states.ImageSize = ImageList.ImageSize;
            states.ColorDepth = ImageList.ColorDepth;
            foreach (int index in indexes)
            {
                states.Images.Add(ImageList.Images[index]);
            }
            // Images added to ImageList later are absent here until one of the four properties is
            // set again.
            StateImageList = states;
            syncNodes(Nodes);
        }
    }
}
