using System;
using System.Windows.Forms;

namespace EvneTra
{
    public interface IControlScale
    {
    }
}
