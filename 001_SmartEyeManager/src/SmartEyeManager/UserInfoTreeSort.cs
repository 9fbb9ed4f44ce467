/*
 * Orders nodes of the user-management tree by a fixed precedence: system nodes first, then any
 * node named Admin ignoring case, then groups, which sort by text among themselves. Two user nodes
 * are ranked by whether each has a parent and then by whether the parents have children, before
 * falling back to text. Arguments that are not both of the node type compare equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace SmartEyeManager
{
    class UserInfoTreeSort : IComparer
    {
        public int Compare(object x, object y)
        {
            UserManageLeftSetting.TreeNodeUsrType Tx = x as UserManageLeftSetting.TreeNodeUsrType;
            UserManageLeftSetting.TreeNodeUsrType Ty = y as UserManageLeftSetting.TreeNodeUsrType;
            // A null or differently typed argument counts as equal instead of throwing.
            if (Tx == null || Ty == null)
            {
                return 0;
            }

            if (Tx.Type == UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserSystem
                && Ty.Type != UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserSystem)
            {
                return -1;
            }
            else if (Tx.Type != UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserSystem
                && Ty.Type == UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserSystem)
            {
                return 1;
            }
            else if (Tx.Name.Equals("Admin", StringComparison.CurrentCultureIgnoreCase)
                && !Ty.Name.Equals("Admin", StringComparison.CurrentCultureIgnoreCase))
            {
                return -1;
            }
            else if (Ty.Name.Equals("Admin", StringComparison.CurrentCultureIgnoreCase)
                && !Tx.Name.Equals("Admin", StringComparison.CurrentCultureIgnoreCase))
            {
                return 1;
            }
            else if (Tx.Type == UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserGroup && Ty.Type != UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserGroup)
            {
                return -1;
            }
            else if (Tx.Type != UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserGroup && Ty.Type == UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserGroup)
            {
                return 1;
            }
            else if (Tx.Type == UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserGroup && Ty.Type == UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserGroup)
            {
                return Tx.Text.CompareTo(Ty.Text);
            }
            else if (Tx.Type == UserManageLeftSetting.TreeNodeUsrType.UserNodeType.User && Ty.Type == UserManageLeftSetting.TreeNodeUsrType.UserNodeType.User)
            {
                // By the time Nodes counts are read, both parents are non-null, because the
                // one-null cases return first.
                if (Tx.Parent != null || Ty.Parent != null)
                {
                    if (Tx.Parent != null && Ty.Parent == null)
                    {
                        return -1;
                    }
                    else if (Tx.Parent == null && Ty.Parent != null)
                    {
                        return 1;
                    }
                    else if (Tx.Parent.Nodes.Count > 0 && Ty.Parent.Nodes.Count <= 0)
                    {
                        return -1;
                    }
                    else if (Ty.Parent.Nodes.Count > 0 && Ty.Parent.Nodes.Count <= 0)
                    {
                        return 1;
                    }
                }
                
                // Reached when both parents are null or no parent rule decided the order.
                return Tx.Text.CompareTo(Ty.Text);
            }
            else
            {
                // Remaining pairs, such as a user against a type other than system or group, are
                // left unordered.
                return 0;
            }
        }
    }
}
