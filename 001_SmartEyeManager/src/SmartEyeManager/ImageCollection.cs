/*
 * Declares two internal enums with explicit values: the kind of a user-tree node and its
 * connecting-line type.
 */
namespace SmartEyeManager
{
    /// <summary>
    /// 用户组节点类型
    /// </summary>
    enum UserControlManagerType
    {
        /// <summary>
        /// Being 0, this is what an unset field of this type holds.
        /// </summary>
        UNKNOWN = 0,
        USERINFO = 1,
        GROUPINFO = 2
    }
}

namespace SmartEyeManager.CustomControls
{
    /// <summary>
    /// 用户组节点连线类型
    /// </summary>
    enum NodeLineType
    {
        /// <summary>
        /// Being 0, this is what an unset field of this type holds.
        /// </summary>
        None = 0,
        Straight = 1,
        WithChildren = 2
    }
}
