/*
 * Orders nodes of the personal list tree for a sort. Root comes first, then super groups, groups
 * and user agents, with all other types after them. Two groups compare by text. Two user agents,
 * or two users, put a node with a parent before one without, then online before offline, then
 * compare by text. Pairs not covered, such as two roots or two super groups, compare as equal.
 */
using System;
using System.Collections;

namespace EvneTra
{
    public class TreePersonnalListSort : IComparer
    {
        public int Compare(Object x, Object y)
        {
            PersonnalList.TreeNodePersonnal node1 = x as PersonnalList.TreeNodePersonnal;
            PersonnalList.TreeNodePersonnal node2 = y as PersonnalList.TreeNodePersonnal;
            // Anything that is not a TreeNodePersonnal, including null, compares as equal to
            // everything.
            if (node1 == null || node2 == null)
            {
                return 0;
            }

            // Each type tier is tested as a pair of opposite checks, so a node of that type wins
            // against any other type; e.g. Root vs User gives -1, and User vs Root gives 1.
            if (node1.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Root
                && node2.GetNodeType() != PersonnalList.TreeNodePersonnal.NodeType.Root)
            {
                return -1;
            }
            if (node1.GetNodeType() != PersonnalList.TreeNodePersonnal.NodeType.Root
                && node2.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Root)
            {
                return 1;
            }

            // 超级组在普通组前面
            if (node1.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.SuperGroup
                && node2.GetNodeType() != PersonnalList.TreeNodePersonnal.NodeType.SuperGroup)
            {
                return -1;
            }
            if (node1.GetNodeType() != PersonnalList.TreeNodePersonnal.NodeType.SuperGroup
                && node2.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.SuperGroup)
            {
                return 1;
            }

            // 个人组在自己组前面
            if (node1.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group
                && node2.GetNodeType() != PersonnalList.TreeNodePersonnal.NodeType.Group)
            {
                return -1;
            }
            if (node1.GetNodeType() != PersonnalList.TreeNodePersonnal.NodeType.Group
                && node2.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group)
            {
                return 1;
            }

            // 座席在成员前面
            if (node1.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent
                && node2.GetNodeType() != PersonnalList.TreeNodePersonnal.NodeType.UserAgent)
            {
                return -1;
            }
            if (node1.GetNodeType() != PersonnalList.TreeNodePersonnal.NodeType.UserAgent
                && node2.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent)
            {
                return 1;
            }

            // 两个都是个人组
            if (node1.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group
                && node2.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group)
            {
                // String.CompareTo compares using the current culture, so the order of group names
                // depends on the culture.
                return node1.Text.CompareTo(node2.Text);
            }

            // 两个都是座席
            if (node1.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent
                && node2.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent)
            {
                // A node attached to a parent sorts before a detached one; e.g. a parented agent
                // vs a detached agent gives -1.
                if (node1.Parent != null || node2.Parent != null)
                {
                    if (node1.Parent != null && node2.Parent == null)
                    {
                        return -1;
                    }
                    if (node1.Parent == null && node2.Parent != null)
                    {
                        return 1;
                    }
                    if (node1.Parent.Nodes.Count > 0 && node2.Parent.Nodes.Count <= 0)
                    {
                        return -1;
                    }
                    if (node2.Parent.Nodes.Count > 0 && node2.Parent.Nodes.Count <= 0)
                    {
                        return 1;
                    }
                }

                // Online status is checked only after the parent checks; e.g. two parented agents,
                // the first online and the second offline, give -1.
                if (node1.IsOnline && !node2.IsOnline)
                {
                    return -1;
                }
                if (!node1.IsOnline && node2.IsOnline)
                {
                    return 1;
                }

                return node1.Text.CompareTo(node2.Text);
            }


            // 两个都是成员
            if (node1.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.User
                && node2.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.User)
            {
                if (node1.Parent != null || node2.Parent != null)
                {
                    if (node1.Parent != null && node2.Parent == null)
                    {
                        return -1;
                    }
                    if (node1.Parent == null && node2.Parent != null)
                    {
                        return 1;
                    }
                    if (node1.Parent.Nodes.Count > 0 && node2.Parent.Nodes.Count <= 0)
                    {
                        return -1;
                    }
                    if (node2.Parent.Nodes.Count > 0 && node2.Parent.Nodes.Count <= 0)
                    {
                        return 1;
                    }
                }

                if (node1.IsOnline && !node2.IsOnline) 
                {
                    return -1;
                }
                if (!node1.IsOnline && node2.IsOnline)
                {
                    return 1;
                }
                
                // Users that tie on parent and online state fall back to text order, in the same
                // way as user agents.
                return node1.Text.CompareTo(node2.Text);
            }

            // Reached for two roots, two super groups, or pairs of types not listed above;
            // returning 0 leaves their order to the sort algorithm.
            return 0;
        }
    }
}
