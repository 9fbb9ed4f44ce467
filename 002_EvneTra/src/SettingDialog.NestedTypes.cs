/*
 * Helper types nested in the settings control: a tab page that resizes and moves its parent
 * control, a coloured strip with a title label laid over a tab control's header, and a tag object
 * that carries session, PU or channel data for controls. SetPictureBox must be called once the
 * picture box already has a parent. It must also run before setText, readText, showControl or
 * hideControl, because those use the label and tab control it stores. The tab page keeps an extra
 * height value that rSize adds to whenever a non-zero height is given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Device.Location;
using SelraRix;
using WebSocketSharp;
using System.Drawing.Imaging;
using static SelraRix.CuSession;
using static EvneTra.AutoUpdateService;

namespace EvneTra
{
    public partial class SettingDialog : System.Windows.Forms.UserControl, IUpdateClient
    {
        private class TabpageOfSetting : TabPage
        {
            private int dynHeight = 0;
            /// <summary>
            /// A point at the left edge just below the parent, since Y equals the parent's height.
            /// </summary>
            public Point buttonLocation
            {
                get
                {
                    return new Point(0,this.Parent.Height);
                }
            }
            public int dynaHeight
            {
                get
                {
                    return dynHeight;
                }
                set
                {
                    dynHeight = value;
                }
            }
            /// <summary>
            /// With a non-zero height, the parent keeps its width and its height becomes dynaHeight
            /// plus height: dynaHeight 100 and height 40 give 140. Otherwise size is applied as
            /// given.
            /// </summary>
            public void rSize(Size size,int height = 0)
            {
                if(height != 0)
                {
                    this.Parent.Size = new Size(this.Parent.Size.Width, dynaHeight + height);
                }
                else
                {
                    this.Parent.Size = size;
                }
            }
            /// <summary>
            /// While dynaHeight is 0, the parent first takes its own parent's size. Then it is
            /// moved, and a non-zero height is passed on to rSize, which ignores the empty Size
            /// argument in that branch.
            /// </summary>
            public void rSetSize(Point location, int height = 0)
            {
                if(dynHeight == 0)
                {
                    this.Parent.Size = this.Parent.Parent.Size;
                }

                this.Parent.Location = location;

                if(height != 0)
                {
                    rSize(new Size(), height);
                }
            }
        }

        private class SettingPictureBox : PictureBox
        {
            private TabControl tabControl;
            private TabPage m_Tabpage;
            private Label label;
            public int hightAppend = 5;
            public int headAppend = 30;
            /// <summary>
            /// Adds the label to this.Parent.Controls, so the box must already be parented or a
            /// NullReferenceException is thrown. The strip is the tab header height plus
            /// hightAppend and as wide as the tab control.
            /// </summary>
            public void SetPictureBox(TabControl tabControl)
            {
                label = new Label();
                label.Width = 200;

                
                this.tabControl = tabControl;
                this.Height = tabControl.ItemSize.Height + hightAppend;
                this.Width = tabControl.Width;

                
                this.BackColor = System.Drawing.Color.FromArgb(222, 232, 239);
                label.BackColor = this.BackColor;

                label.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
                label.Font = new Font("宋体", 13.75F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point,((byte)(134)));

                this.Parent.Controls.Add(label);
                formLocation();

            }
            /// <summary>
            /// Places the box on the tab control and the label headAppend pixels in from the left,
            /// vertically centred and then raised by 3. For a height of 30 and a label height of
            /// 23, integer division gives (30-23)/2-3 = 0. Both are then brought above the tab
            /// control.
            /// </summary>
            private void formLocation()
            {
                this.Location = tabControl.Location;

                label.Width = tabControl.Width/2;
                label.TextAlign = ContentAlignment.TopLeft;

                label.Location = this.Location;
                label.Location = new Point(label.Location.X + headAppend, label.Location.Y + (this.Height - label.Height)/2 - 3);

                this.BringToFront();
                label.BringToFront();
            }
            /// <summary>
            /// Remembers the page so that readText can refresh the caption later.
            /// </summary>
            public void setText(TabPage tabpage)
            {
                this.Location = tabControl.Location;
                m_Tabpage = tabpage;
                label.Text = tabpage.Text;
                formLocation(); 
            }
            /// <summary>
            /// Does nothing until setText has stored a page.
            /// </summary>
            public void readText()
            {
                if (m_Tabpage != null)
                {
                    label.Text = m_Tabpage.Text;
                }
            }
            public void showControl()
            {
                this.Visible = true;
                label.Visible = true;
            }
            public void hideControl()
            {
                label.Visible = false;
                this.Visible = false;
            }
        }
        
        public enum TagDataType
        {
            SESSION,
            PU,
            CHANEL
        }
        /// <summary>
        /// Type is fixed by the constructor. The three data properties start null and are set
        /// separately by callers.
        /// </summary>
        private class ControlTag
        {
            public TagDataType Type { get; set; }

            public SelraRix.CuSession.Pu TagPu { get; set; }
            public Session TagSession { get; set; }
            public SelraRix.CuSession.Channel TagChanel { get; set; }
            public ControlTag(TagDataType type)
            {
                Type = type;
            }
        }
    }
}
