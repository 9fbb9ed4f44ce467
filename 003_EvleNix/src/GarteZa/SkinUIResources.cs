/*
 * Cuts button artwork from image resources into per-state images and exposes them through static
 * properties grouped by player control. Each image resource is treated as a horizontal strip of
 * four equal frames, and ButtonTools keeps the first three as normal, highlight and pressed. Each
 * control class holds its ButtonTools in static fields, so a strip is cut once when that class is
 * initialized and every later get returns the same Image objects. Most classes expose only the
 * normal frame, while PlaySpeed exposes all three frames for both its slow and fast strips.
 */
using System.Drawing;

namespace GarteZa
{
    /// <summary>
    /// Holds no state and its constructor does nothing; callers reach the images statically through
    /// the nested classes, as in SkinUIResources.PlayCtrl.Stop.Normal.
    /// </summary>
    public class SkinUIResources
    {
        public SkinUIResources()
        {

        }

        public class PlayCtrl
        {
            /// <summary>
            /// Private to PlayCtrl, so only the nested control classes can build or hold one; its
            /// three images are fixed at construction and have no setters.
            /// </summary>
            private class ButtonTools
            {
                private Image mNormal;
                private Image mHighLight;
                private Image mPress;

                /// <summary>
                /// Divides the width by four with integer division and cuts three full-height
                /// frames, each a copy in the source's pixel format. For a 120-pixel-wide strip, w
                /// is 30, so the frames are columns 0–29, 30–59 and 60–89, and columns 90–119 are
                /// not kept. For a width of 122, w is still 30 and columns 90–121 are left out, so
                /// the three frames stay equal in width.
                /// </summary>
                public ButtonTools(Bitmap bitmap)
                {
                    int w = bitmap.Width / 4;
                    mNormal = bitmap.Clone(new Rectangle(0, 0, w, bitmap.Height), bitmap.PixelFormat);
                    mHighLight = bitmap.Clone(new Rectangle(w, 0, w, bitmap.Height), bitmap.PixelFormat);
                    mPress = bitmap.Clone(new Rectangle(w * 2, 0, w, bitmap.Height), bitmap.PixelFormat);
                }

                public Image Normal
                {
                    get
                    {
                        return mNormal;
                    }
                }

                public Image HighLight
                {
                    get
                    {
                        return mHighLight;
                    }
                }

                public Image Press
                {
                    get
                    {
                        return mPress;
                    }
                }
            }

            /// <summary>
            /// 停止！
            /// </summary>
            public class Stop
            {
                /// <summary>
                /// Built during Stop's static initialization; if loading the resource or cutting
                /// the strip throws, the error surfaces as a TypeInitializationException on first
                /// use and the class stays unusable for the rest of the process.
                /// </summary>
                private static ButtonTools tool = new ButtonTools(global::EvleNix.Properties.Resources.play_stop);
                public static Image Normal
                {
                    get
                    {
                        return tool.Normal;
                    }
                }
            }

            /// <summary>
            /// 上一个!
            /// </summary>
            public class Pre
            {
                /// <summary>
                /// Same pattern as Stop: one strip, one cached ButtonTools, and only the normal
                /// frame exposed.
                /// </summary>
                private static ButtonTools tool = new ButtonTools(global::EvleNix.Properties.Resources.play_pre);
                public static Image Normal
                {
                    get
                    {
                        return tool.Normal;
                    }
                }
            }

            /// <summary>
            /// 播放!
            /// </summary>
            public class Play
            {
                private static ButtonTools tool = new ButtonTools(global::EvleNix.Properties.Resources.play_play);
                public static Image Normal
                {
                    get
                    {
                        return tool.Normal;
                    }
                }
            }

            /// <summary>
            /// 暂停!
            /// </summary>
            public class Pause
            {
                private static ButtonTools tool = new ButtonTools(global::EvleNix.Properties.Resources.play_pause);
                public static Image Normal
                {
                    get
                    {
                        return tool.Normal;
                    }
                }
            }

            /// <summary>
            /// Next!
            /// </summary>
            public class Next
            {
                private static ButtonTools tool = new ButtonTools(global::EvleNix.Properties.Resources.play_next);
                public static Image Normal
                {
                    get
                    {
                        return tool.Normal;
                    }
                }
            }

            /// <summary>
            /// 音量按钮 状态
            /// </summary>
            public class Volume
            {
                /// <summary>
                /// Five separate strips, one per volume state, each cut in its own field; only
                /// their normal frames are exposed, so choosing which state to show is left to
                /// callers.
                /// </summary>
                private static ButtonTools tool_no = new ButtonTools(global::EvleNix.Properties.Resources.play_volume_no);
                public static Image NoNormal
                {
                    get
                    {
                        return tool_no.Normal;
                    }
                }

                private static ButtonTools tool_zero = new ButtonTools(global::EvleNix.Properties.Resources.play_volume_zero);
                public static Image ZeroNormal
                {
                    get
                    {
                        return tool_zero.Normal;
                    }
                }
                private static ButtonTools tool_one = new ButtonTools(global::EvleNix.Properties.Resources.play_volume_one);
                public static Image OneNormal
                {
                    get
                    {
                        return tool_one.Normal;
                    }
                }
                private static ButtonTools tool_two = new ButtonTools(global::EvleNix.Properties.Resources.play_volume_two);
                public static Image TwoNormal
                {
                    get
                    {
                        return tool_two.Normal;
                    }
                }
                private static ButtonTools tool_three = new ButtonTools(global::EvleNix.Properties.Resources.play_volume_three);
                public static Image ThreeNormal
                {
                    get
                    {
                        return tool_three.Normal;
                    }
                }
            }

            /// <summary>
            /// 打开文件!
            /// </summary>
            public class OpenFile
            {
                private static ButtonTools tool = new ButtonTools(global::EvleNix.Properties.Resources.play_open);
                public static Image Normal
                {
                    get
                    {
                        return tool.Normal;
                    }
                }
            }

            /// <summary>
            /// 播放历史!
            /// </summary>
            public class PlayHistory
            {
                private static ButtonTools tool = new ButtonTools(global::EvleNix.Properties.Resources.play_history);
                public static Image Normal
                {
                    get
                    {
                        return tool.Normal;
                    }
                }
            }

            /// <summary>
            /// 快放慢放 状态
            /// </summary>
            public class PlaySpeed
            {
                /// <summary>
                /// Both strips are cut and all three frames of each are public, so a caller can
                /// swap the normal, highlight and pressed images to follow the mouse.
                /// </summary>
                private static ButtonTools toolSlow = new ButtonTools(global::EvleNix.Properties.Resources.play_v_slow);
                public static Image SlowNormal
                {
                    get
                    {
                        return toolSlow.Normal;
                    }
                }
                /// <summary>
                /// Returns the second quarter of the slow strip, which is the same Image instance
                /// on every call.
                /// </summary>
                public static Image SlowHighLight
                {
                    get
                    {
                        return toolSlow.HighLight;
                    }
                }
                public static Image SlowPress
                {
                    get
                    {
                        return toolSlow.Press;
                    }
                }

                private static ButtonTools toolFast = new ButtonTools(global::EvleNix.Properties.Resources.play_v_fast);
                public static Image FastNormal
                {
                    get
                    {
                        return toolFast.Normal;
                    }
                }
                public static Image FastHighLight
                {
                    get
                    {
                        return toolFast.HighLight;
                    }
                }
                /// <summary>
                /// Third quarter of the fast strip, starting at x = 2w.
                /// </summary>
                public static Image FastPress
                {
                    get
                    {
                        return toolFast.Press;
                    }
                }
            }

        }

    }
}
