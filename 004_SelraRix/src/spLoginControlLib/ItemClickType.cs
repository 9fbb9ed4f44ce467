/*
 * Values naming which action a list item click requests.
 */
namespace spLoginControlLib
{
    /// <summary>
    /// 列表项点击类型
    /// </summary>
    public enum ItemClickType
    {
        Select = 0,
        Delete = 1,
        Other = 2
    }
}
