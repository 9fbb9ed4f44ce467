/*
 * Orders the nodes of a chat contact tree by a fixed ranking of node kind, then by parent
 * placement, online state and display text. Compare keeps no state. Each rule returns as soon as
 * it tells the two nodes apart, so earlier rules outrank later ones. Root nodes come first, then
 * nodes named Admin, then groups, user agents and stranger groups, with users after those.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace EvneTra
{
    public class P2PTalkNodeSort :System.Collections.IComparer
    {
        /// <summary>
        /// Returns a negative number when x sorts before y and a positive one when it sorts after.
        /// It returns zero when no rule separates them, including when either argument is null or
        /// not a P2PTalkTreeNode.
        /// </summary>
        public int Compare(System.Object x, System.Object y)
        {
            P2PTalkTreeNode X = x as P2PTalkTreeNode;
            P2PTalkTreeNode Y = y as P2PTalkTreeNode;
            if (X == null || Y == null)
            {
                return 0;
            }

            //Admin置顶 其次为Root下的群组 在为用户
            if (X.NodeType == P2PTalkTreeNode.P2PTalkNodeType.RootNode && Y.NodeType != P2PTalkTreeNode.P2PTalkNodeType.RootNode)
            {
                return -1;
            }
            else if (X.NodeType != P2PTalkTreeNode.P2PTalkNodeType.RootNode && Y.NodeType == P2PTalkTreeNode.P2PTalkNodeType.RootNode)
            {
                return 1;
            }

            // Runs only when both nodes are root nodes or neither is. If both are named Admin, the
            // pair falls through to the type rules.
            if (X.Name.Equals("Admin") && !Y.Name.Equals("Admin"))
            {
                return -1;
            }
            else if (!X.Name.Equals("Admin") && Y.Name.Equals("Admin"))
            {
                return 1;
            }

            // Example: a Group with Text "B" against a UserAgent with Text "A" returns -1 here, so
            // the group comes first whatever the text.
            if (X.NodeType == P2PTalkTreeNode.P2PTalkNodeType.Group && Y.NodeType != P2PTalkTreeNode.P2PTalkNodeType.Group)
            {
                return -1;
            }
            else if (X.NodeType != P2PTalkTreeNode.P2PTalkNodeType.Group && Y.NodeType == P2PTalkTreeNode.P2PTalkNodeType.Group)
            {
                return 1;
            }

            if (X.NodeType == P2PTalkTreeNode.P2PTalkNodeType.UserAgent && Y.NodeType != P2PTalkTreeNode.P2PTalkNodeType.UserAgent)
            {
                return -1;
            }
            else if (X.NodeType != P2PTalkTreeNode.P2PTalkNodeType.UserAgent && Y.NodeType == P2PTalkTreeNode.P2PTalkNodeType.UserAgent)
            {
                return 1;
            }

            // At this point both nodes are groups or neither is, and both are user agents or
            // neither is.
            if (X.NodeType == P2PTalkTreeNode.P2PTalkNodeType.Group && Y.NodeType == P2PTalkTreeNode.P2PTalkNodeType.Group)
            {
                return X.Text.CompareTo(Y.Text);
            }
            else if (X.NodeType == P2PTalkTreeNode.P2PTalkNodeType.UserAgent && Y.NodeType == P2PTalkTreeNode.P2PTalkNodeType.UserAgent)
            {
                // Between two user agents, one with a parent sorts before one without. If both
                // have no parent, this block is skipped.
                if (X.Parent != null || Y.Parent != null)
                {
                    if (X.Parent != null && Y.Parent == null)
                    {
                        return -1;
                    }
                    else if (X.Parent == null && Y.Parent != null)
                    {
                        return 1;
                    }
                    else if (X.Parent.Nodes.Count > 0 && Y.Parent.Nodes.Count <= 0)
                    {
                        return -1;
                    }
                    else if (Y.Parent.Nodes.Count > 0 && Y.Parent.Nodes.Count <= 0)
                    {
                        return 1;
                    }
                }

                // Online nodes come before offline ones. When both share the same online state,
                // the culture-sensitive string order of Text decides.
                if (X.IsOnline && !Y.IsOnline)
                {
                    return -1;
                }
                else if (!X.IsOnline && Y.IsOnline)
                {
                    return 1;
                }
                else
                {
                    return X.Text.CompareTo(Y.Text);
                }
            }
            //陌生人群组 优先于陌生人
            else if (X.NodeType == P2PTalkTreeNode.P2PTalkNodeType.StrangerGroup && Y.NodeType != P2PTalkTreeNode.P2PTalkNodeType.StrangerGroup)
            {
                return -1;
            }
            else if (X.NodeType != P2PTalkTreeNode.P2PTalkNodeType.StrangerGroup && Y.NodeType == P2PTalkTreeNode.P2PTalkNodeType.StrangerGroup)
            {
                return 1;
            }

            if (X.NodeType == P2PTalkTreeNode.P2PTalkNodeType.StrangerGroup && Y.NodeType == P2PTalkTreeNode.P2PTalkNodeType.StrangerGroup)
            {
                return X.Text.CompareTo(Y.Text);
            }
            else if (X.NodeType == P2PTalkTreeNode.P2PTalkNodeType.User && Y.NodeType == P2PTalkTreeNode.P2PTalkNodeType.User)
            {
                // Users follow the same rules as user agents: nodes with a parent first, then
                // online nodes, then order by Text.
                if (X.Parent != null || Y.Parent != null)
                {
                    if (X.Parent != null && Y.Parent == null)
                    {
                        return -1;
                    }
                    else if (X.Parent == null && Y.Parent != null)
                    {
                        return 1;
                    }
                    else if (X.Parent.Nodes.Count > 0 && Y.Parent.Nodes.Count <= 0)
                    {
                        return -1;
                    }
                    else if (Y.Parent.Nodes.Count > 0 && Y.Parent.Nodes.Count <= 0)
                    {
                        return 1;
                    }
                }

                if (X.IsOnline && !Y.IsOnline)
                {
                    return -1;
                }
                else if (!X.IsOnline && Y.IsOnline)
                {
                    return 1;
                }
                else
                {
                    return X.Text.CompareTo(Y.Text);
                }
            }

            // Any other pair is treated as equal, which leaves its relative order to the sort, for
            // example a User against a kind no rule names.
            return 0;
        }
    }
}
