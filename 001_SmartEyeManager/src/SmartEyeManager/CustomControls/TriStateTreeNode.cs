/*
 * Gives a WinForms tree node its own Checked, Unchecked or Indeterminate state, kept in a private
 * field instead of the base checkbox. Setting Checked pushes the new state down to every
 * descendant through ChangeChildState, then tells the parent through ChildCheckStateChanged. The
 * parent recomputes its state from its children and passes any change further up toward the root.
 * A separate flag from getCurSelect spreads upward from children, and NodeLineType picks the
 * connector line the tree view draws for nodes whose checkbox is hidden.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace SmartEyeManager.CustomControls
{
    public class TriStateTreeNode : TreeNode
    {
        /// <summary>
        /// The only store of this node's check state, starting as Unchecked; the base
        /// TreeNode.Checked value is never written here.
        /// </summary>
        private CheckState _nodeCheckState;
        private bool _isContainer;
        /// <summary>
        /// Stays 0 until setCheckChannel sets it to 1, and nothing here resets it.
        /// </summary>
        private int CheckChannel;
        private object _userData;
        public object UserData
        {
            get { return _userData; }
            set { _userData = value; }
        }
        private bool _checkboxVisible = true;
        /// <summary>
        /// Starts at 1; getCurSelect can lower it to 0 and never raises it back.
        /// </summary>
        private int m_curSelect = 1;
        ///////////////////////////////////////////////////////////////////

        public TriStateTreeNode() : base()
        {
        }

        public TriStateTreeNode(string text) : base(text)
        {
        }

        public TriStateTreeNode(string text, int imageIndex, int selectedImageIndex) : base(text, imageIndex, selectedImageIndex)
        {
        }

        public TriStateTreeNode(string text, int imageIndex, int selectedImageIndex, TriStateTreeNode[] children) : base(text, imageIndex, selectedImageIndex, children)
        {
        }

        public TriStateTreeNode(string text, TriStateTreeNode[] children) : base(text, children)
        {
        }

        /// <summary>
        /// Hides the base property with new, so code that holds the node as a plain TreeNode still
        /// reaches the base Checked. Reading it gives false for Indeterminate as well as for
        /// Unchecked.
        /// </summary>
        [Browsable(false)]
        public new bool Checked
        {
            get { return (_nodeCheckState == CheckState.Checked); }
            set
            {
                SetCheckedState((value) ? CheckState.Checked : CheckState.Unchecked);
            }
        }

        /// <summary>
        /// Read-only; the state changes only through Checked or SetCheckedState, which keeps the
        /// propagation to parent and children in step.
        /// </summary>
        public new CheckState CheckState { get { return _nodeCheckState; } }
        public void setCheckChannel() { CheckChannel = 1; }
        public int getCheckChannel() { return CheckChannel; }
        /// <summary>
		/// Gets/sets whether this node is sort of a container node that is automatically
		/// managed by child checks.
		/// </summary>
		public bool IsContainer
		{
			get { return _isContainer; }
			set { _isContainer = value; }
		}

		/// <summary>
		/// Gets/sets whether to display checkbox for this node.
		/// </summary>
		public bool CheckboxVisible
		{
			get { return _checkboxVisible; }
			set { _checkboxVisible = value; }
		}

		// Used internally by treeview to determine which connecting line to draw for this node
		// when lines are shown and its checkbox is hidden.
		internal NodeLineType NodeLineType
		{
			get
			{
				// The checks run in order: no tree view, lines turned off, or a visible checkbox
				// all give None; otherwise a node with children gets WithChildren and a leaf gets
				// Straight.
				if (this.TreeView != null)
				{
					if (this.TreeView.ShowLines == false)
						return NodeLineType.None;

					if (this.CheckboxVisible == true)
						return NodeLineType.None;

					if (this.Nodes.Count > 0)
						return NodeLineType.WithChildren;

					return NodeLineType.Straight;
				}
				return NodeLineType.None;
			}
		}

        internal void SetCheckedState(CheckState value)
        {
            CheckStateChanged(_nodeCheckState, value);
        }

        public void setCurSelect(int cueselect)
        {
            m_curSelect = cueselect;
        }

        /// <summary>
        /// Walks the whole subtree depth first, because each child's call checks its own children.
        /// If any descendant returns 0, this node's flag is set to 0 and stays 0 on later calls.
        /// </summary>
        public int getCurSelect()
        {
            TriStateTreeNode curNode;
            for (int i = 0; i < Nodes.Count; i++)
            {
                // The direct cast requires every child to be a TriStateTreeNode, unlike the other
                // loops, which skip other node types.
                curNode = (TriStateTreeNode)Nodes[i];
                if (curNode.getCurSelect() == 0)
                    setCurSelect(0);
            }
            return m_curSelect;
        }

        ///////////////////////////////////////////////////////////////////
        private void ChildCheckStateChanged(CheckState childNewState)
        {
            // Recomputes this node from the one child that changed; the other children's stored
            // states are read where needed.
            bool changeState = false;
            CheckState nodeNewState = _nodeCheckState;
            CheckState oldState = _nodeCheckState;

            switch (childNewState)
            {
                case CheckState.Indeterminate:
                    if (IsContainer)
                    {
                        nodeNewState = CheckState.Indeterminate;
                        changeState = (nodeNewState != oldState);
                    }
                    break;

                case CheckState.Checked:
                    // With a single child, the parent copies it and always marks a change, so the
                    // call reaches further ancestors even when nothing differs.
                    if (Nodes.Count == 1)
                    {
                        nodeNewState = CheckState.Checked;
                        changeState = true;
                    }
                    else
                    {
                        nodeNewState = CheckState.Checked;
                        if (!this.IsContainer)
                            changeState = (nodeNewState != oldState);
                        else
                        {
                            // For a container, every checked child gives Checked. One
                            // TriStateTreeNode child that is not checked gives Indeterminate: for
                            // example, checking the third of three children while one is still
                            // unchecked.
                            foreach (TreeNode n in Nodes)
                            {
                                TriStateTreeNode curNode = n as TriStateTreeNode;
                                if (curNode != null)
                                {
                                    if (curNode.CheckState != CheckState.Checked)
                                    {
                                        nodeNewState = CheckState.Indeterminate;
                                        break;
                                    }
                                }
                            }

                            changeState = (nodeNewState != oldState);
                        }
                    }
                    break;

                case CheckState.Unchecked:
                    // A parent that is not a container keeps its state when a child is unchecked
                    // or set to Indeterminate.
                    if (IsContainer)
                    {
                        if (Nodes.Count == 1)
                        {
                            nodeNewState = CheckState.Unchecked;
                            changeState = true;
                        }
                        else
                        {
                            nodeNewState = CheckState.Unchecked;
                            foreach (TreeNode n in Nodes)
                            {
                                TriStateTreeNode curNode = n as TriStateTreeNode;
                                if (curNode != null)
                                {
                                    if (curNode.CheckState != CheckState.Unchecked)
                                    {
                                        nodeNewState = CheckState.Indeterminate;
                                        break;
                                    }
                                }
                            }

                            changeState = (nodeNewState != oldState);
                        }
                    }
                    break;
            }

            // The chain stops at the first ancestor whose state does not change.
            if (changeState == true)
            {
                _nodeCheckState = nodeNewState;
                if (this.Parent != null)
                {
                    TriStateTreeNode p = this.Parent as TriStateTreeNode;
                    if (p != null)
                        p.ChildCheckStateChanged(_nodeCheckState);
                }
            }
        }

        /// <summary>
        /// Does nothing when the state is unchanged, so setting Checked twice neither re-walks the
        /// subtree nor notifies the parent.
        /// </summary>
        private void CheckStateChanged(CheckState oldState, CheckState newState)
        {
            if (newState != oldState)
            {
                _nodeCheckState = newState;

                if (Nodes != null && Nodes.Count > 0)
                {
                    foreach (TreeNode n in Nodes)
                    {
                        TriStateTreeNode curNode = n as TriStateTreeNode;
                        if (curNode != null)
                            curNode.ChangeChildState(newState);
                    }
                }

                {
                    // The parent is notified only after the whole subtree holds the new state,
                    // because ChildCheckStateChanged reads the siblings' current CheckState.
                    if (this.Parent != null)
                    {
                        TriStateTreeNode p = this.Parent as TriStateTreeNode;
                        if (p != null)
                            p.ChildCheckStateChanged(_nodeCheckState);
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the state without comparing or notifying the parent, so pushing a state down
        /// cannot trigger upward recalculation in the middle of the walk. Children that are not
        /// TriStateTreeNode are skipped, and so are their subtrees.
        /// </summary>
        private void ChangeChildState(CheckState newState)
        {
            _nodeCheckState = newState;

            if (Nodes != null && Nodes.Count > 0)
            {
                foreach (TreeNode n in Nodes)
                {
                    TriStateTreeNode curNode = n as TriStateTreeNode;
                    if (curNode != null)
                        curNode.ChangeChildState(newState);
                }
            }
        }
    }
}
