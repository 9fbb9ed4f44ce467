/*
 * A two-thumb range bar built from two narrow buttons that are dragged sideways over a disabled
 * background button. Mouse down marks a thumb's tag as dragging. Each mouse move while held shifts
 * the thumb by the cursor's screen-space movement since the last move and clamps it inside the
 * control. It then raises ValueChanged with both fractions. Thumbs may cross: PercentLeft reads
 * whichever thumb has the smaller X and PercentRight whichever has the larger right edge. Mouse up
 * clears the drag state and raises ButtonMouseUp.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRix
{
    public class BVTrackBar : UserControl
    {
        public BVTrackBar()
        {
            InitializeComponent();

            this.mBtnBarTwo.BackColor = Color.YellowGreen;

            // Each thumb gets its own tag for drag state, and the mouse handlers do nothing for a
            // button without one.
            this.mBtnBarOne.Tag = new ButtonBarTag();
            this.mBtnBarTwo.Tag = new ButtonBarTag();
        }

        #region 属性
        /// <summary>
        /// 左侧滚动条的值(0-1)
        /// </summary>
        public double PercentLeft
        {
            get
            {
                Button btn = null;
                // On a tie, thumb one counts as the left thumb.
                if( ( this.mBtnBarOne.Location.X ) <= ( this.mBtnBarTwo.Location.X ) )
                {
                    btn = this.mBtnBarOne;
                }
                else
                {
                    btn = this.mBtnBarTwo;
                }
                // Left edge over control width; with the designer values, X 44 and width 145 give
                // about 0.303.
                return 1.0 * btn.Location.X / this.Width;
            }
            set
            {
                Button btn = null;
                if( ( this.mBtnBarOne.Location.X ) <= ( this.mBtnBarTwo.Location.X ) )
                {
                    btn = this.mBtnBarOne;
                }
                else
                {
                    btn = this.mBtnBarTwo;
                }
                // The value is truncated to whole pixels, and unlike dragging, this setter neither
                // clamps the position nor raises ValueChanged.
                int x = (int)( value * this.Width );
                btn.Location = new Point( x, btn.Location.Y );
            }
        }

        /// <summary>
        /// 右侧滚动条的值(0-1)
        /// </summary>
        public double PercentRight
        {
            get
            {
                Button btn = null;
                if( ( this.mBtnBarOne.Location.X + this.mBtnBarOne.Width ) >= ( this.mBtnBarTwo.Location.X + this.mBtnBarTwo.Width ) )
                {
                    btn = this.mBtnBarOne;
                }
                else
                {
                    btn = this.mBtnBarTwo;
                }
                // Uses the right edge: X 96 plus width 5 gives 101, and 101 / 145 is about 0.697.
                return 1.0 * ( btn.Location.X + btn.Width ) / this.Width;
            }
            set
            {
                Button btn = null;
                if( ( this.mBtnBarOne.Location.X + this.mBtnBarOne.Width ) >= ( this.mBtnBarTwo.Location.X + this.mBtnBarTwo.Width ) )
                {
                    btn = this.mBtnBarOne;
                }
                else
                {
                    btn = this.mBtnBarTwo;
                }
                // The width is subtracted so the right edge, not the left, lands on the fraction:
                // 0.5 × 145 − 5 = 67.5, truncated to 67.
                int x = (int)( value * this.Width - btn.Width );
                btn.Location = new Point( x, btn.Location.Y );
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 滚动条的值改变事件
        /// </summary>
        /// <param name="leftValue">左侧的值(0-1)</param>
        /// <param name="rightValue">右侧的值(0-1)</param>
        public delegate void HandlerValueChanged( double leftValue, double rightValue );
        public event HandlerValueChanged ValueChanged;

        /// <summary>
        /// 没有使用按钮鼠标左键按下而弹起事件
        /// </summary>
        public delegate void HandlerButtonMouseUp();
        public event HandlerButtonMouseUp ButtonMouseUp;

        private void mBtnBarMouseDown( object sender, MouseEventArgs e )
        {
            Button btn = sender as Button;
            if( btn != null )
            {
                ButtonBarTag tag = btn.Tag as ButtonBarTag;
                if( tag != null )
                {
                    tag.IsMouseDown = true;
                }
            }
        }

        private void mBtnBarMouseUp( object sender, MouseEventArgs e )
        {
            Button btn = sender as Button;
            if( btn != null )
            {
                ButtonBarTag tag = btn.Tag as ButtonBarTag;
                if( tag != null )
                {
                    tag.IsMouseDown = false;
                    // Resetting to the empty point makes the next drag start by recording the
                    // cursor instead of jumping by the distance moved between drags.
                    tag.LastCursorPostion = new Point();
                    if( ButtonMouseUp != null )
                        ButtonMouseUp();
                }
            }
        }

        private void mBtnBarMouseMove( object sender, MouseEventArgs e )
        {
            Button btn = sender as Button;
            ButtonBarTag tag = null;
            if( btn != null )
            {
                tag = btn.Tag as ButtonBarTag;
            }
            if( tag == null )
            {
                return;
            }
            if( tag.IsMouseDown )
            {
                // The first move after mouse down only records the cursor. Because Empty means
                // (0,0), a cursor exactly at the screen origin is also treated as unrecorded.
                if( tag.LastCursorPostion.IsEmpty )
                {
                    tag.LastCursorPostion = Cursor.Position;
                    return;
                }
                // Screen coordinates keep the delta stable while the button moves under the
                // cursor; from 300 to 307 gives 7, moving a thumb at 44 to 51.
                int x = Cursor.Position.X - tag.LastCursorPostion.X;
                tag.LastCursorPostion = Cursor.Position;
                Point p = new Point( btn.Location.X + x, btn.Location.Y );
                // With control width 145 and thumb width 5, X stays within 0 to 140.
                if( p.X < 0 )
                {
                    p = new Point( 0, btn.Location.Y );
                }
                else if( ( p.X + btn.Width ) > this.Width )
                {
                    p = new Point( ( this.Width - btn.Width ), btn.Location.Y );
                }
                btn.Location = p;
                if( ValueChanged != null )
                {
                    ValueChanged( this.PercentLeft, this.PercentRight );
                }
            }
        }
        #endregion

        private class ButtonBarTag
        {
            public bool IsMouseDown { get; set; }
            public Point LastCursorPostion { get; set; }
        }

        private IContainer components;
        private Button mBtnBarOne;
        private Button mBtnBarTwo;
        private Button mBtnBackground;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The thumbs are added before the background, so they sit above it in z-order. The
        /// background is anchored on all sides so it stretches as the track.
        /// </summary>
        private void InitializeComponent()
        {
            this.mBtnBarOne = new System.Windows.Forms.Button();
            this.mBtnBarTwo = new System.Windows.Forms.Button();
            this.mBtnBackground = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mBtnBarOne
            // 
            this.mBtnBarOne.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) ) );
            this.mBtnBarOne.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.mBtnBarOne.Location = new System.Drawing.Point( 44, 0 );
            this.mBtnBarOne.Margin = new System.Windows.Forms.Padding( 0 );
            this.mBtnBarOne.Name = "mBtnBarOne";
            this.mBtnBarOne.Size = new System.Drawing.Size( 5, 18 );
            this.mBtnBarOne.TabIndex = 0;
            this.mBtnBarOne.UseVisualStyleBackColor = true;
            this.mBtnBarOne.MouseDown += new System.Windows.Forms.MouseEventHandler( this.mBtnBarMouseDown );
            this.mBtnBarOne.MouseMove += new System.Windows.Forms.MouseEventHandler( this.mBtnBarMouseMove );
            this.mBtnBarOne.MouseUp += new System.Windows.Forms.MouseEventHandler( this.mBtnBarMouseUp );
            // 
            // mBtnBarTwo
            // 
            this.mBtnBarTwo.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) ) );
            this.mBtnBarTwo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.mBtnBarTwo.Location = new System.Drawing.Point( 96, 0 );
            this.mBtnBarTwo.Margin = new System.Windows.Forms.Padding( 0 );
            this.mBtnBarTwo.Name = "mBtnBarTwo";
            this.mBtnBarTwo.Size = new System.Drawing.Size( 5, 18 );
            this.mBtnBarTwo.TabIndex = 1;
            this.mBtnBarTwo.UseVisualStyleBackColor = true;
            this.mBtnBarTwo.MouseDown += new System.Windows.Forms.MouseEventHandler( this.mBtnBarMouseDown );
            this.mBtnBarTwo.MouseMove += new System.Windows.Forms.MouseEventHandler( this.mBtnBarMouseMove );
            this.mBtnBarTwo.MouseUp += new System.Windows.Forms.MouseEventHandler( this.mBtnBarMouseUp );
            // 
            // mBtnBackground
            // 
            this.mBtnBackground.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.mBtnBackground.Enabled = false;
            this.mBtnBackground.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.mBtnBackground.Location = new System.Drawing.Point( 3, 3 );
            this.mBtnBackground.Name = "mBtnBackground";
            this.mBtnBackground.Size = new System.Drawing.Size( 139, 12 );
            this.mBtnBackground.TabIndex = 2;
            this.mBtnBackground.UseVisualStyleBackColor = true;
            // 
            // BVTrackBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.mBtnBarTwo );
            this.Controls.Add( this.mBtnBarOne );
            this.Controls.Add( this.mBtnBackground );
            this.Name = "BVTrackBar";
            this.Size = new System.Drawing.Size( 145, 18 );
            this.ResumeLayout( false );
        }
    }
}
