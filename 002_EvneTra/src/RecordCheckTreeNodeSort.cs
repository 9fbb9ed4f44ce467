/*
 * Supplies three IComparer implementations for ordering TreeView nodes. LocalTreeNodeSort groups
 * by ImageIndex, ordering index 1 nodes by their integer Tag and index 0 nodes by text.
 * DeviceRecordTreeNodeSort and RemoteRecordTreeNodeSort hold identical logic: online nodes first,
 * then Channel nodes by ChannelNo and Pu nodes by text. Any pair outside the same category, or not
 * of the expected node type, compares as equal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace EvneTra
{
    class RecordCheckTreeNodeSort
    {
        public class LocalTreeNodeSort : IComparer
        {
            public int Compare(Object x, Object y)
            {
                // The as casts yield null for other object types, which leads to a return of 0.
                TreeNode treeNodex = x as TreeNode;
                TreeNode treeNodey = y as TreeNode;

                if (treeNodex == null || treeNodey == null)
                {
                    return 0;
                }

                // Both Tags must hold a boxed int or the cast throws; Tags 3 and 7 give -4, so the
                // node tagged 3 comes first.
                if (1 == treeNodex.ImageIndex && 1 == treeNodey.ImageIndex)
                {
                    return (int)treeNodex.Tag - (int)treeNodey.Tag;
                }
                else if (0 == treeNodex.ImageIndex && 0 == treeNodey.ImageIndex)
                {
                    // String.CompareTo uses a culture-sensitive comparison of the node texts.
                    return treeNodex.Text.CompareTo(treeNodey.Text);
                }

                // Mixed ImageIndex pairs, or indexes other than 0 and 1, compare as equal, so
                // their order is left to the sort.
                return 0;
            }
        }

        public class DeviceRecordTreeNodeSort : IComparer
        {
            public int Compare(Object x, Object y)
            {
                TreeNodeInType treeNodex = x as TreeNodeInType;
                TreeNodeInType treeNodey = y as TreeNodeInType;

                if (treeNodex == null || treeNodey == null)
                {
                    return 0;
                }

                // 在线节点排在前面
                if (treeNodex.Online > treeNodey.Online)
                {
                    return -1;
                }
                else if (treeNodex.Online < treeNodey.Online)
                {
                    return 1;
                }


                if (TreeNodeInType.Type.Channel == treeNodex.type && 
                    TreeNodeInType.Type.Channel == treeNodey.type)
                {
                    // ChannelNo 2 against 5 returns -3, so channel 2 comes first.
                    return treeNodex.ChannelNo - treeNodey.ChannelNo;
                }
                else if (TreeNodeInType.Type.Pu == treeNodex.type &&
                         TreeNodeInType.Type.Pu == treeNodey.type)
                {
                    return treeNodex.Text.CompareTo(treeNodey.Text);
                }
                // A Channel and a Pu node with equal Online values compare as equal.
                return 0;
            }    
        }

        public class RemoteRecordTreeNodeSort : IComparer
        {
            public int Compare(Object x, Object y)
            {
                TreeNodeInType treeNodex = x as TreeNodeInType;
                TreeNodeInType treeNodey = y as TreeNodeInType;

                if (treeNodex == null || treeNodey == null)
                {
                    return 0;
                }

                // 在线节点排在前面
                if (treeNodex.Online > treeNodey.Online)
                {
                    return -1;
                }
                else if (treeNodex.Online < treeNodey.Online)
                {
                    return 1;
                }


                if (TreeNodeInType.Type.Channel == treeNodex.type && 
                    TreeNodeInType.Type.Channel == treeNodey.type)
                {
                    return treeNodex.ChannelNo - treeNodey.ChannelNo;
                }
                else if (TreeNodeInType.Type.Pu == treeNodex.type &&
                         TreeNodeInType.Type.Pu == treeNodey.type)
                {
                    return treeNodex.Text.CompareTo(treeNodey.Text);
                }
                return 0;
            }
        }
    }
}
