/*
 * Implements a horizontal slider drawn from skin images, with a PictureBox knob that the user
 * clicks or drags to pick a fraction from 0 to 1. The value is kept in mSkinBarValue. OnPaint
 * turns that value into the knob's left edge with mValueToLeft. A drag goes the other way:
 * mGetXFromCursor turns the cursor into a knob position, and mLeftToValue turns that position into
 * a value. The mIsMouseDown flag is set by the knob's MouseDown and cleared by its MouseUp, and
 * while it is set painting leaves the knob where the cursor put it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GarteZa
{
    public partial class SkinBar : UserControl
    {
        public SkinBar()
        {
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// 进度条背景图片
        /// </summary>
        public Image SkinBarBackgroundImage { get; set; }

        /// <summary>
        /// 进度条前景图片
        /// </summary>
        public Image SkinBarForeImage { get; set; }

        /// <summary>
        /// 进度条按钮正常图片
        /// </summary>
        public Image SkinBarButtonImageNormal { get; set; }

        /// <summary>
        /// 进度条按钮高亮图片
        /// </summary>
        public Image SkinBarButtonImageHightLight { get; set; }
        #endregion

        #region 委托和事件
        /// <summary>
        /// Handlers receive the control and a fraction. SkinBarMoveNotifyEvent fires while hovering
        /// over the bar, SkinBarNotifyEvent fires during a drag, and SkinBarValueEvent fires on a
        /// click or when a drag ends.
        /// </summary>
        public delegate void SkinBarEventHandle(SkinBar sender, double percent);
        public event SkinBarEventHandle SkinBarMoveNotifyEvent;
        public event SkinBarEventHandle SkinBarNotifyEvent;
        public event SkinBarEventHandle SkinBarValueEvent;
        #endregion

        /// <summary>
        /// Margin kept at each end; the knob's centre is mapped onto the span from border to Width
        /// - border.
        /// </summary>
        private int border = 11; //两边圆角的直径

        protected double mSkinBarValue;
        public double SkinBarValue
        {
            get { return mSkinBarValue; }
            // Out-of-range input is clamped, so 1.3 becomes 1.0 and -0.2 becomes 0.0; Invalidate
            // then lets OnPaint move the knob to match.
            set
            {
                mSkinBarValue = value;
                if (mSkinBarValue > 1.0)
                {
                    mSkinBarValue = 1.0;
                }
                else if (mSkinBarValue < 0.0)
                {
                    mSkinBarValue = 0.0;
                }
                this.Invalidate();
            }
        }

        #region 重载函数
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The knob shows nothing until a normal image has been assigned before load.
            if (SkinBarButtonImageNormal != null)
            {
                mPicButton.Image = SkinBarButtonImageNormal;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Without both images nothing is painted, and the knob is not repositioned either.
            if ((SkinBarBackgroundImage == null)
                || (SkinBarForeImage == null))
            {
                return;
            }

            // During a drag the knob already follows the cursor, so its position is not recomputed
            // from the value here.
            if (!mIsMouseDown)
            {
                mPicButton.Location = new Point(mValueToLeft(mSkinBarValue), mPicButton.Location.Y);
            }

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            mDrawStretched(e.Graphics, SkinBarBackgroundImage, this.Width, this.Height);

            // The filled part ends 3 pixels past the knob centre; a knob at 215 that is 36 wide
            // gives 215 + 18 + 3 = 236.
            int foreWidth = mPicButton.Location.X + mPicButton.Width / 2 + 3;
            mDrawStretched(e.Graphics, SkinBarForeImage, foreWidth, this.Height);
        }

        /// <summary>
        /// Draws a three-slice image: 8-pixel end caps are copied at native size and only the
        /// middle is stretched, so rounded ends keep their shape. The image keeps its own height
        /// and is centred vertically, so a 10-pixel image in a 36-pixel control starts at 13.
        /// </summary>
        private static void mDrawStretched(Graphics g,
            Image image, int dstWidth, int dstHeight)
        {
            int imgWidth = image.Width;
            int imgHeight = image.Height;
            int mtop = (dstHeight - imgHeight) / 2;
            int borderWidth = 8;

            //left
            g.DrawImage(image, new Rectangle(0, mtop, borderWidth, imgHeight),
                new Rectangle(0, 0, borderWidth, imgHeight), GraphicsUnit.Pixel);

            //middle
            g.DrawImage(image, new Rectangle(borderWidth, mtop, dstWidth - 2 * borderWidth, imgHeight),
                new Rectangle(borderWidth, 0, imgWidth - 2 * borderWidth, imgHeight), GraphicsUnit.Pixel);

            //right
            g.DrawImage(image, new Rectangle(dstWidth - borderWidth, mtop, borderWidth, imgHeight),
                new Rectangle(imgWidth - borderWidth, 0, borderWidth, imgHeight), GraphicsUnit.Pixel);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Keeps the knob a square as tall as the bar; Invalidate repaints because the knob
            // position depends on the control size.
            this.mPicButton.Width = this.mPicButton.Height = this.Height;
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Converts the click into a knob left edge centred on the cursor. The value is
            // reported but not stored, so the knob moves only if a handler assigns SkinBarValue.
            double percent = mLeftToValue(e.X - mPicButton.Width / 2);
            if (mSkinBarValue != percent)
            {
                this.Invalidate();
                if (SkinBarValueEvent != null)
                {
                    SkinBarValueEvent(this, percent);
                }
            }
        }

        private bool mIsMouseDown = false;
        private void mPicButton_MouseDown(object sender, MouseEventArgs e)
        {
            mIsMouseDown = true;            
        }
        private void mPicButton_MouseUp(object sender, MouseEventArgs e)
        {
            mIsMouseDown = false;
            // Ending a drag reports the value that was reached.
            if (SkinBarValueEvent != null)
            {
                SkinBarValueEvent(this, SkinBarValue);
            }
        }
        private int mGetXFromCursor()
        {
            int mouseX = this.PointToClient(System.Windows.Forms.Cursor.Position).X - mPicButton.Width / 2;
            // Clamps the knob centre to the range border to Width - border. With a 36-wide knob, a
            // cursor at x 5 gives -13; its centre, 5, is below 11, so -7 is returned.
            if (mouseX + mPicButton.Width / 2 < border)
            {
                mouseX = border - mPicButton.Width / 2;
            }
            else if (mouseX + mPicButton.Width / 2 > this.Width - border)
            {
                mouseX = this.Width - border - mPicButton.Width / 2;
            }
            return mouseX;
        }

        private void mPicButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (mIsMouseDown)
            {
                mPicButton.Location = new Point(mGetXFromCursor(), mPicButton.Location.Y);
                // Writes the field directly, bypassing the setter; a position from mGetXFromCursor
                // already maps into 0 to 1.
                mSkinBarValue = mLeftToValue(mPicButton.Location.X);
                this.Invalidate();
                if (SkinBarNotifyEvent != null)
                {
                    // The counter is shared with OnMouseMove and only advances while a handler is
                    // attached; handlers get the first call and every fifth one after it.
                    if (mNotifyTimes++ % 5 == 0)
                    {
                        SkinBarNotifyEvent(this, SkinBarValue);
                    }
                }
            }
        }

        /// <summary>
        /// For a 467-wide bar with a 36-wide knob, 0.5 gives (int)(0.5 * 445 + 11 - 18) = 215.
        /// </summary>
        private int mValueToLeft(double percent)
        {
            return (int)(percent * (this.Width - 2 * border) + border - mPicButton.Width / 2);
        }

        /// <summary>
        /// Inverse of mValueToLeft, taking the knob's left edge. With the same sizes, 215 gives
        /// (215 + 18 - 11) / 445 ≈ 0.499.
        /// </summary>
        private double mLeftToValue(int x)
        {
            return Math.Abs(1.0 * (x + mPicButton.Width / 2 - border) / (this.Width - 2 * border));
        }

        private void mPicButton_MouseEnter(object sender, EventArgs e)
        {
            mPicButton.Image = SkinBarButtonImageHightLight;
            this.Cursor = Cursors.Hand;
        }
        private void mPicButton_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal image, which is null if none was set.
            mPicButton.Image = SkinBarButtonImageNormal;
        }
        private long mNotifyTimes = 0;
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Cursor = Cursors.Hand;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Cursor = Cursors.Default;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (SkinBarMoveNotifyEvent != null)
            {
                if (mNotifyTimes++ % 5 == 0)
                {
                    // Uses the clamped cursor position, so hovering past either end reports 0 or
                    // 1.
                    SkinBarMoveNotifyEvent(this, mLeftToValue(mGetXFromCursor()));
                }
            }
        }
        #endregion
    }
}
