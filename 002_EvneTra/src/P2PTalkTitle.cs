using System;
using System.Windows.Forms;

namespace EvneTra
{
    public class P2PTalkTitle : UserControl
    {
    }
}
