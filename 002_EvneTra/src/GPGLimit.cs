/*
 * Groups a path's menu item, base region, path info and map line handle into one record.
 */
using System;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    class GPGLimit
    {
        public ToolStripMenuItem SunPathMenuItem { get; set; }
        public GARNEMEX_Region_Base BaseRegion { get; set; }
        public GARNEMEX_Path_Info PathInfo { get; set; }
        public IntPtr MapLineHandle { get; set; }
    }
}
