/*
 * Supplies two non-generic comparers for ordering tree nodes. One ranks account nodes by type
 * tier, then by parent presence, online state and text. The other ranks device nodes by an integer
 * stored in Tag, then by text. Both treat a pair as equal when either argument is not the expected
 * node class, so the cast step itself never throws.
 */
using System.Collections;

namespace EvneTra {

    /// <summary>
    /// 子账户的树结构菜单栏排序的实现类
    /// </summary>
    public class TreeUserListSort : IComparer {
        #region IComparer 成员

        /// <summary>
        /// Nodes are ordered tier by tier: first those whose Type is the enum's default value, then
        /// SuperGroup, then UserGroup, then the rest. Two UserGroup nodes compare by Text, and two
        /// User nodes compare by parent, online state and then Text; any other same-type pair
        /// returns 0. For example, a UserGroup compared with a User returns -1 at step 4.
        /// </summary>
        public int Compare(object x, object y) {
            // The as operator yields null for a non-matching object instead of throwing, and the
            // check below relies on that.
            FormConfAddUser.TreeNodeUsrType tn1 = x as FormConfAddUser.TreeNodeUsrType;
            FormConfAddUser.TreeNodeUsrType tn2 = y as FormConfAddUser.TreeNodeUsrType;

            if (tn1 == null || tn2 == null)
                return 0;

            //有:TreeNod包括的是两个树TreeviewSuperUserList和TreeViewUserList
            //TreeNodeUsrType包括的是TreeViewUserList类型，也包括TreeviewSuperUserList类型。
            //子账号和超级账户分开排序
            //0
            if (tn1.Type == default(FormConfAddUser.TreeNodeUsrType.UserNodeType) && tn2.Type != default(FormConfAddUser.TreeNodeUsrType.UserNodeType))
                return -1;
            //1
            else if (tn1.Type != default(FormConfAddUser.TreeNodeUsrType.UserNodeType) && tn2.Type == default(FormConfAddUser.TreeNodeUsrType.UserNodeType))
                return 1;

            //超级账户一组
            //2
            if (tn1.Type == FormConfAddUser.TreeNodeUsrType.UserNodeType.SuperGroup &&
                tn2.Type != FormConfAddUser.TreeNodeUsrType.UserNodeType.SuperGroup)
                return -1;
            //3
            else if (tn1.Type != FormConfAddUser.TreeNodeUsrType.UserNodeType.SuperGroup &&
                tn2.Type == FormConfAddUser.TreeNodeUsrType.UserNodeType.SuperGroup)
                return 1;

            //子账户组一组
            //4
            if (tn1.Type == FormConfAddUser.TreeNodeUsrType.UserNodeType.UserGroup &&
                tn2.Type != FormConfAddUser.TreeNodeUsrType.UserNodeType.UserGroup)

                return -1;
            //5
            else if (tn1.Type != FormConfAddUser.TreeNodeUsrType.UserNodeType.UserGroup &&
                tn2.Type == FormConfAddUser.TreeNodeUsrType.UserNodeType.UserGroup)

                return 1;

            //End
            else if (tn1.Type == FormConfAddUser.TreeNodeUsrType.UserNodeType.UserGroup &&
                tn2.Type == FormConfAddUser.TreeNodeUsrType.UserNodeType.UserGroup) {
                //按名称排序
                return tn1.Text.CompareTo(tn2.Text);
            }
            else if (tn1.Type == FormConfAddUser.TreeNodeUsrType.UserNodeType.User &&
                tn2.Type == FormConfAddUser.TreeNodeUsrType.UserNodeType.User) {

                // Parent is consulted only when at least one node has one, and a node with a
                // parent sorts before a parentless node. When both nodes have parents, steps 8 and
                // 9 are checked before online state, so Parent is never null there.
                if (tn1.Parent != null || tn2.Parent != null) {
                    //非组，子帐号
                    #region 非组，子帐号

                    //6  有父节点的排在前面
                    if (tn1.Parent != null && tn2.Parent == null)

                        return -1;
                    //7
                    else if (tn1.Parent == null && tn2.Parent != null)

                        return 1;

                    //8
                    else if (tn1.Parent.Nodes.Count > 0 && tn2.Parent.Nodes.Count <= 0)

                        return -1;
                    //9
                    else if (tn2.Parent.Nodes.Count > 0 && tn2.Parent.Nodes.Count <= 0)

                        return 1;
                    #endregion
                }
                //END 在线状态一组
                //10
                if (tn1.IsOnline && !tn2.IsOnline)

                    return -1;
                //11
                else if (!tn1.IsOnline && tn2.IsOnline)

                    return 1;
                else
                    return tn1.Text.CompareTo(tn2.Text);
            }

            //12 默认
            return 0;
        }

        #endregion
    }

    /// <summary>
    /// 设备树结构菜单栏排序的实现类
    /// </summary>
    public class TreeViewPUListSort : IComparer {
        #region IComparer 成员

        /// <summary>
        /// Sorts in descending order of the integer held in Tag, so a node tagged 3 comes before
        /// one tagged 1, and equal tags fall back to ascending Text.
        /// </summary>
        public int Compare(object x, object y) {
            System.Windows.Forms.TreeNode tn1 = x as System.Windows.Forms.TreeNode;
            System.Windows.Forms.TreeNode tn2 = y as System.Windows.Forms.TreeNode;

            if (tn1 == null || tn2 == null)
                return 0;

            //优先级：节点类型值大的靠前显示
            if ((int)tn1.Tag > (int)tn2.Tag) {
                // The unboxing casts above require Tag to hold a boxed int: another type throws
                // InvalidCastException, and a null Tag throws NullReferenceException.
                return -1;
            }
            else if ((int)tn1.Tag < (int)tn2.Tag) {
                return 1;
            }

            // string.CompareTo uses the current culture, so the order of equal-priority nodes can
            // differ between locales.
            return tn1.Text.CompareTo(tn2.Text);
        }

        #endregion
    }
}
