using System.Drawing;
using System.Globalization;
using System.Resources;

namespace EvleNix.Properties
{
    /// <summary>
    /// The player's images (Resources.resx); written by hand in the form the resource designer gives.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("EvleNix.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Icon Player { get { return (Icon)ResourceManager.GetObject("Player", Culture); } }
        internal static Bitmap bar_button_highlight_1 { get { return (Bitmap)ResourceManager.GetObject("bar_button_highlight_1", Culture); } }
        internal static Bitmap bar_button_highlight_2 { get { return (Bitmap)ResourceManager.GetObject("bar_button_highlight_2", Culture); } }
        internal static Bitmap bar_button_normal { get { return (Bitmap)ResourceManager.GetObject("bar_button_normal", Culture); } }
        internal static Bitmap bar_cyan { get { return (Bitmap)ResourceManager.GetObject("bar_cyan", Culture); } }
        internal static Bitmap bar_gray { get { return (Bitmap)ResourceManager.GetObject("bar_gray", Culture); } }
        internal static Bitmap bar_green { get { return (Bitmap)ResourceManager.GetObject("bar_green", Culture); } }
        internal static Bitmap form_close_highlight { get { return (Bitmap)ResourceManager.GetObject("form_close_highlight", Culture); } }
        internal static Bitmap form_close_normal { get { return (Bitmap)ResourceManager.GetObject("form_close_normal", Culture); } }
        internal static Bitmap form_close_press { get { return (Bitmap)ResourceManager.GetObject("form_close_press", Culture); } }
        internal static Bitmap form_max_highlight { get { return (Bitmap)ResourceManager.GetObject("form_max_highlight", Culture); } }
        internal static Bitmap form_max_normal { get { return (Bitmap)ResourceManager.GetObject("form_max_normal", Culture); } }
        internal static Bitmap form_max_press { get { return (Bitmap)ResourceManager.GetObject("form_max_press", Culture); } }
        internal static Bitmap form_min_highlight { get { return (Bitmap)ResourceManager.GetObject("form_min_highlight", Culture); } }
        internal static Bitmap form_min_normal { get { return (Bitmap)ResourceManager.GetObject("form_min_normal", Culture); } }
        internal static Bitmap form_min_press { get { return (Bitmap)ResourceManager.GetObject("form_min_press", Culture); } }
        internal static Bitmap form_restore_highlight { get { return (Bitmap)ResourceManager.GetObject("form_restore_highlight", Culture); } }
        internal static Bitmap form_restore_normal { get { return (Bitmap)ResourceManager.GetObject("form_restore_normal", Culture); } }
        internal static Bitmap form_restore_press { get { return (Bitmap)ResourceManager.GetObject("form_restore_press", Culture); } }
        internal static Bitmap form_setup_highlight { get { return (Bitmap)ResourceManager.GetObject("form_setup_highlight", Culture); } }
        internal static Bitmap form_setup_normal { get { return (Bitmap)ResourceManager.GetObject("form_setup_normal", Culture); } }
        internal static Bitmap form_setup_press { get { return (Bitmap)ResourceManager.GetObject("form_setup_press", Culture); } }
        internal static Bitmap play_history { get { return (Bitmap)ResourceManager.GetObject("play_history", Culture); } }
        internal static Bitmap play_next { get { return (Bitmap)ResourceManager.GetObject("play_next", Culture); } }
        internal static Bitmap play_open { get { return (Bitmap)ResourceManager.GetObject("play_open", Culture); } }
        internal static Bitmap play_pause { get { return (Bitmap)ResourceManager.GetObject("play_pause", Culture); } }
        internal static Bitmap play_play { get { return (Bitmap)ResourceManager.GetObject("play_play", Culture); } }
        internal static Bitmap play_pre { get { return (Bitmap)ResourceManager.GetObject("play_pre", Culture); } }
        internal static Bitmap play_stop { get { return (Bitmap)ResourceManager.GetObject("play_stop", Culture); } }
        internal static Bitmap play_v_fast { get { return (Bitmap)ResourceManager.GetObject("play_v_fast", Culture); } }
        internal static Bitmap play_v_slow { get { return (Bitmap)ResourceManager.GetObject("play_v_slow", Culture); } }
        internal static Bitmap play_volume_no { get { return (Bitmap)ResourceManager.GetObject("play_volume_no", Culture); } }
        internal static Bitmap play_volume_one { get { return (Bitmap)ResourceManager.GetObject("play_volume_one", Culture); } }
        internal static Bitmap play_volume_three { get { return (Bitmap)ResourceManager.GetObject("play_volume_three", Culture); } }
        internal static Bitmap play_volume_two { get { return (Bitmap)ResourceManager.GetObject("play_volume_two", Culture); } }
        internal static Bitmap play_volume_zero { get { return (Bitmap)ResourceManager.GetObject("play_volume_zero", Culture); } }
    }
}
