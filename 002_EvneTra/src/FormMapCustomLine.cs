/*
 * Runs a dialog that edits a custom map line's name, description, color, width, opacity and dash
 * style, drawing a live sample of the pen in a preview panel. Assigning MarkLine copies the line's
 * points and shows the filter group, where the Filter button rebuilds a thinned point list and the
 * track bar picks an inclusive start/end range within it. Preview calls UpdateLine, which sends
 * the options and then, when the filter group is shown, the chosen point range through
 * mGlobalParam's map reviewer. Yes and Cancel only set DialogResult and close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.BVMapAdapter;

namespace EvneTra
{
    public partial class FormMapCustomLine : Form
    {
        /// <summary>
        /// UpdateLine reads mapReviewer and bvMapHandle from this, so the caller must set it before
        /// Preview is pressed.
        /// </summary>
        public MonitorGlobalParam mGlobalParam = null;

        /// <summary>
        /// Identifies the line being edited; it is passed to both UpdateCustomMapLine calls in
        /// UpdateLine.
        /// </summary>
        public IntPtr mLineHandle;

        // Filter
        int mStartIndex = 0;

        /// <summary>
        /// mStartIndex and mEndIndex are inclusive indices into mFilterPointList, so the selected
        /// count is 1 + end - start; for example, 0 and 9 select 10 points.
        /// </summary>
        int mEndIndex = 0;

        /// <summary>
        /// Working copy of the points. The MarkLine setter fills it with a full copy and mFilter
        /// rebuilds it, always reading from mMarkLine.PointList, so filtering again starts from the
        /// full line.
        /// </summary>
        List<BVMAP_Point> mFilterPointList = null;

        /// <summary>
        /// mUpdateUILab and mFilter read this line's PointList, so they expect MarkLine to have
        /// been assigned.
        /// </summary>
        CustomMapMarkLine mMarkLine = null;

        /// <summary>
        /// Color combo entry: ToString supplies the shown text and Color is what the preview pen
        /// uses.
        /// </summary>
        class ComBoxMarkItem
        {
            public string Name { get; set; }
            public Color Color { get; set; }

            public ComBoxMarkItem(string name, Color color)
            {
                Name = name;
                Color = color;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Style combo entry: ToString supplies the shown text and Style becomes the preview pen's
        /// DashStyle.
        /// </summary>
        class ComBoxMarkStyle
        {
            public string Name { get; set; }
            public DashStyle Style { get; set; }

            public ComBoxMarkStyle(string name, DashStyle style)
            {
                Name = name;
                Style = style;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Write-only. It resets the selection to the whole line and makes the filter group
        /// visible; with 120 points, mEndIndex becomes 119 and the label reads "120 / 120".
        /// </summary>
        public CustomMapMarkLine MarkLine
        {
            set
            {
                mMarkLine = value;
                mFilterPointList = mMarkLine.PointList.GetRange(0, mMarkLine.PointList.Count);
                mEndIndex = mFilterPointList.Count - 1;

                bvTrackBar.PercentLeft = 0.0;
                bvTrackBar.PercentRight = 1.0;
                mUpdateUILab();
                mGBoxFilter.Visible = true;
            }
        }

        /// <summary>
        /// Returns the inclusive selection; with start 2 and end 5 this is GetRange(2, 4).
        /// </summary>
        public List<BVMAP_Point> NewMarkPointList
        {
            get
            {
                return mFilterPointList.GetRange(mStartIndex, 1 + mEndIndex - mStartIndex);
            }
        }

        public string MarkName
        {
            get
            {
                return mTxtMarkName.Text;
            }
            set
            {
                mTxtMarkName.Text = value;
            }
        }

        public string MarkDesc
        {
            get
            {
                return mTxtMarkDesc.Text;
            }
            set
            {
                mTxtMarkDesc.Text = value;
            }
        }

        /// <summary>
        /// 1-based code: the first combo entry maps to 1. Setting 0 gives SelectedIndex -1, which
        /// clears the selection.
        /// </summary>
        public int MarkColor
        {
            get 
            {
                return mCBoxMarkColor.SelectedIndex + 1;
            }
            set 
            {
                mCBoxMarkColor.SelectedIndex = value - 1;
            }
        }

        /// <summary>
        /// The designer limits the control to whole values from 1 to 10. A value outside that range
        /// makes the NumericUpDown setter throw.
        /// </summary>
        public int MarkWidth
        {
            get
            {
                return (Int32)mNumMarkWidth.Value;
            }
            set
            {
                mNumMarkWidth.Value = value;
            }
        }

        /// <summary>
        /// The designer limits this to 0.01 to 1.00 in steps of 0.1, shown with two decimals.
        /// </summary>
        public float MarkOpacity
        {
            get 
            {
                return (float)mNumMarkOpacity.Value;
            }
            set 
            {
                mNumMarkOpacity.Value = (decimal)value;
            }
        }

        /// <summary>
        /// 1-based code in list order: 1 is solid and 2 is dashed.
        /// </summary>
        public int MarkStyle
        {
            get 
            {
                return mCBoxStyle.SelectedIndex + 1;
            }
            set 
            {
                mCBoxStyle.SelectedIndex = value - 1;
            }
        }

        /// <summary>
        /// The combos are filled here, so the MarkColor and MarkStyle setters work only after
        /// construction. Each label comes from MultiLanguage.ConvertString with a built-in fallback
        /// text.
        /// </summary>
        public FormMapCustomLine()
        {
            InitializeComponent();

            mCBoxMarkColor.Items.Clear();

            string strForm = this.GetType().Name;

            //添加路线颜色
            List<ComBoxMarkItem> lstColor = new List<ComBoxMarkItem>();
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_RED", "纯红"), Color.Red));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_BLUE", "纯蓝"), Color.Blue));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_GREEN", "纯绿"), Color.Green));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_ORANGE", "橙色"), Color.Orange));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_YELLOW", "纯黄"), Color.Yellow));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_BLACK", "纯黑"), Color.Black));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_CADETBLUE", "军蓝"), Color.CadetBlue));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_GRAY", "灰色"), Color.Gray));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_BROWN", "棕色"), Color.Brown));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_CYAN", "青色"), Color.Cyan));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_INDIANRED", "印度红"), Color.IndianRed));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_DARKVIOLET", "深紫罗兰色"), Color.DarkViolet));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_DODGERBLUE", "道奇蓝"), Color.DodgerBlue));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_LIME", "酸橙色"), Color.Lime));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_TAN", "晒黑"), Color.Tan));
            lstColor.Add(new ComBoxMarkItem(MultiLanguage.ConvertString(strForm, "BVMAP_COLOR_GOLD", "金色"), Color.Gold));

            // Insertion order fixes the MarkColor codes: Red is 1, Blue is 2, and so on through
            // Gold, which is 16.
            foreach (ComBoxMarkItem item in lstColor)
            {
                mCBoxMarkColor.Items.Add(item);
            }

            //添加路线样式
            mCBoxStyle.Items.Clear();
            mCBoxStyle.Items.Add(new ComBoxMarkStyle(MultiLanguage.ConvertString(strForm, "BVMAP_LINE_STYLE_SOLID", "实线"), DashStyle.Solid));
            mCBoxStyle.Items.Add(new ComBoxMarkStyle(MultiLanguage.ConvertString(strForm, "BVMAP_LINE_STYLE_DASHED", "虚线"), DashStyle.Dash));

            // The track bar's event is subscribed here rather than in the designer file.
            bvTrackBar.ValueChanged += new BVTrackBar.HandlerValueChanged(bvTrackBar_ValueChanged);
        }

        /// <summary>
        /// Maps each fraction to an index as (int)(fraction * count), clamping to count - 1 when
        /// the fraction is 1. With 50 points, left 0.2 gives 10 and right 1.0 gives 50, which
        /// becomes 49. A fraction outside [0, 1] leaves that index unchanged.
        /// </summary>
        private void bvTrackBar_ValueChanged(double leftValue, double rightValue)
        {
            if (leftValue >= 0.0 && leftValue <= 1.0)
            {
                mStartIndex = (int)(leftValue * mFilterPointList.Count);
                if (mStartIndex == mFilterPointList.Count)
                {
                    mStartIndex = mFilterPointList.Count - 1;
                }
            }

            if (rightValue >= 0.0 && rightValue <= 1.0)
            {
                mEndIndex = (int)(rightValue * mFilterPointList.Count);
                if (mEndIndex == mFilterPointList.Count)
                {
                    mEndIndex = mFilterPointList.Count - 1;
                }
            }

            mUpdateUILab();
        }

        /// <summary>
        /// Shows the selected count against the original line's count, for example "12 / 200" after
        /// filtering.
        /// </summary>
        private void mUpdateUILab()
        {
            mLabDataPointCount.Text = string.Format("{0} / {1}", 1 + mEndIndex - mStartIndex, mMarkLine.PointList.Count);
        }

        private void FormMapCustomLine_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// All four buttons share this handler. Only Yes and Cancel close the dialog; Filter and
        /// Preview leave it open.
        /// </summary>
        private void mButtonClick(object sender, EventArgs e)
        {
            if (sender == mBtnYes)
            {
                DialogResult = DialogResult.Yes;
                Close();
            }
            else if (sender == mBtnCancel)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (sender == mBtnFilter)
            {
                mFilter((double)mNumTwoPointDiff.Value, (double)mNumAngle.Value);
            }
            else if (sender == mBtnPreview)
            {
                UpdateLine();
            }
        }

        /// <summary>
        /// Width and opacity changes repaint the preview.
        /// </summary>
        private void mNumValueChanged(object sender, EventArgs e)
        {
            mPanelResult.Refresh();
        }

        /// <summary>
        /// The designer also wires the color combo here, so color and style changes both repaint
        /// the preview.
        /// </summary>
        private void mCBoxStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            mPanelResult.Refresh();
        }

        private void mPanelResult_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Converts opacity to an alpha byte; 0.5 gives (int)127.5 = 127.
            int opacity = (int)(MarkOpacity * 255);

            // Red is used when no color entry is selected.
            Color color = Color.Red;
            ComBoxMarkItem comBoxItem = mCBoxMarkColor.SelectedItem as ComBoxMarkItem;
            if (comBoxItem != null)
            {
                color = comBoxItem.Color;
            }

            Pen pen = new Pen(Color.FromArgb(opacity, color), MarkWidth);
            ComBoxMarkStyle comBoxStyle = mCBoxStyle.SelectedItem as ComBoxMarkStyle;
            if (comBoxStyle != null)
            {
                pen.DashStyle = comBoxStyle.Style;
            }

            g.Clear(BackColor);

            int x = mPanelResult.Width;
            int y = mPanelResult.Height;

            // Draws a polyline inset 5 pixels: across the top, down the right side, back along the
            // bottom, up to the left middle, then in to the center.
            Point[] points = new Point[] { 
                new Point(5, 5), new Point(x - 5, 5), 
                new Point(x - 5, y - 5), new Point(5, y - 5), 
                new Point(5, y / 2), 
                new Point(x / 2, y / 2) };

            g.DrawLines(pen, points);
        }

        /// <summary>
        /// Returns the first call's error if it fails. Otherwise it returns the point update's
        /// result when the filter group is visible, or else the first call's result.
        /// </summary>
        internal int UpdateLine()
        {
            BVMAP_LineOptions lineOptions = new BVMAP_LineOptions();

            lineOptions.iWeight = MarkWidth;
            lineOptions.iStyle = MarkStyle;
            lineOptions.iColor = MarkColor;
            lineOptions.fOpacity = MarkOpacity;

            // Modify Name Description : property options;
            int err = mGlobalParam.mapReviewer.UpdateCustomMapLine(mGlobalParam.bvMapHandle, mLineHandle, MarkName, MarkDesc, lineOptions);
            if (BVMapAdapter.Success(err) == false)
            {
                return err;
            }

            // The filter group is visible only after MarkLine has been set, so points are sent
            // only for a line that was loaded this way.
            if (mGBoxFilter.Visible)
            {
                // Modify Line Point
                List<BVMAP_Point> pointList = mFilterPointList.GetRange(mStartIndex, 1 + mEndIndex - mStartIndex);
                err = mGlobalParam.mapReviewer.UpdateCustomMapLine(mGlobalParam.bvMapHandle, mLineHandle, pointList);
            }

            return err;
        }

        /// <summary>
        /// The turn between two directions in degrees, the short way round: 350 and 10 are 20
        /// apart, not 340.
        /// </summary>
        private static double mTurn(double angle1, double angle2)
        {
            double diff = Math.Abs(angle1 - angle2);
            return Math.Min(diff, 360 - diff);
        }

        /// <summary>
        /// Thins the original line, keeping the first and last points and indexing element 0, so it
        /// expects at least one point. An interior point is considered only when
        /// GetTwoLatLngDistance from the last kept point exceeds distance. Its heading from that
        /// point is atan(dy/dx) in degrees shifted into [0, 360); for example, dy = dx gives 45.
        /// </summary>
        protected void mFilter(double distance, double angle)
        {
            mFilterPointList.Clear();
            mFilterPointList.Add(mMarkLine.PointList[0]);

            // _first holds the heading set when the last point was kept and _last the heading of
            // the previous far point; -1 means neither has been set yet.
            double _first = -1.0;
            double _last = -1.0;
            BVMAP_Point lastPoint = mMarkLine.PointList[0];

            for (int i = 1; i < mMarkLine.PointList.Count - 1; i++)
            {
                BVMAP_Point currPoint = mMarkLine.PointList[i];

                double lat1 = lastPoint.dLat;
                double lng1 = lastPoint.dLng;
                double lat2 = currPoint.dLat;
                double lng2 = currPoint.dLng;

                if (BVSDKAdapter.GetTwoLatLngDistance(lat1, lng1, lat2, lng2) > distance)
                {
                    double dy = lat2 - lat1;
                    double dx = lng2 - lng1;

                    // The first far point only seeds both headings and is not kept.
                    if (_first == -1)
                    {
                        _first = _last = (Math.Atan(dy / dx) / Math.PI * 180 + 360) % 360;
                    }
                    else
                    {
                        double currang = (Math.Atan(dy / dx) / Math.PI * 180 + 360) % 360;

                        // Keeps the point when its heading turns more than angle from either
                        // stored heading; with angle 1, _first 45 and a current heading of 47, the
                        // turn is 2, so the point is kept and becomes the new reference for
                        // distance and heading.
                        if (mTurn(currang, _first) > angle || mTurn(currang, _last) > angle)
                        {
                            mFilterPointList.Add(currPoint);
                            lastPoint = mMarkLine.PointList[i];
                            _first = currang;
                        }

                        _last = currang;
                    }
                }
            }

            mFilterPointList.Add(mMarkLine.PointList[mMarkLine.PointList.Count - 1]);

            // The selection is reset to the whole filtered list, so the label shows the filtered
            // count against the original.
            mStartIndex = 0;
            mEndIndex = mFilterPointList.Count - 1;

            mUpdateUILab();
        }
    }
}
