using System;
using System.Windows.Forms;

namespace EvneTra
{
    public class PicCompareTreeNodeSort : System.Collections.IComparer
    {
    }
}
