/*
 * Compares ListView rows by the text of one sub-item column. Texts that both parse as numbers are
 * compared numerically, all others case-insensitively as strings. The result is then kept, negated
 * or replaced by 0 according to Order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace EvneTra
{
/// <summary>
/// 此类是 ListView 控件的排序器，可以对列表控件中的各列进行排序。ListView 的 ListViewItemSorter 
/// 属性设置为此类，再调用 Sort 方法时，控件会调用此类的 IComparer.Compare 方法来比较排序。
/// </summary>
public class ListViewColumnSorter : IComparer
{
    /// <summary>
    /// 指定按照哪个列排序。
    /// </summary>
    public int SortColumn { set; get; }

    /// <summary>
    /// 指定排序的方式（递增或递减）。
    /// </summary>
    public SortOrder Order { set; get; }

    /// <summary>
    /// 声明CaseInsensitiveComparer类对象，不区分大小写的字符串比较对象
    /// </summary>
    private CaseInsensitiveComparer ObjectCompare;

    /// <summary>
    /// 构造函数。
    /// </summary>
    public ListViewColumnSorter()
    {
        SortColumn = 0;     // 默认按第一列排序

        Order = SortOrder.None;     // 排序方法为不排序

        ObjectCompare = new CaseInsensitiveComparer();   // 初始化CaseInsensitiveComparer类对象
    }

    int IComparer.Compare(object x, object y)
    {
        //得到两个待排序对象
        ListViewItem lhs = x as ListViewItem;
        ListViewItem rhs = y as ListViewItem;
        // A column index missing from either row makes the pair compare equal instead of throwing.
        if (SortColumn < 0 || SortColumn >= lhs.SubItems.Count || SortColumn >= rhs.SubItems.Count)
            return 0;
        //得到lhs对象中需要比较的子项的Text内容
        string l = lhs.SubItems[SortColumn].Text;
        //得到rhs对象中需要比较的子项的Text内容
        string r = rhs.SubItems[SortColumn].Text;

        int compareResult = 0;
        //将需要比较的两个对象的子项的Text内容都转为double类型数据（是为了排序不会出错）
        double leftVal = 0;
        double rightVal = 0;
        // TryParse uses the current culture. Numeric comparison puts "9" before "10", which string
        // comparison would reverse; if either text fails to parse, both fall back to string
        // comparison.
        if (double.TryParse(l, out leftVal) && double.TryParse(r, out rightVal))
        {
            compareResult = leftVal == rightVal ? 0 : leftVal > rightVal ? 1 : -1;
        }
        else
        {
            compareResult = ObjectCompare.Compare(l, r);
        }

        if (Order == SortOrder.Ascending)
        {
            return compareResult;
        }
        else if (Order == SortOrder.Descending)
        {
            return (-compareResult);
        }
        else
        {
            // SortOrder.None makes every pair compare equal.
            return 0;
        }
    }
}
}
