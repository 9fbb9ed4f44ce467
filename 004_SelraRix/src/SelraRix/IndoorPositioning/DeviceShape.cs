using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

namespace SelraRix.IndoorPositioning
{
    public class DeviceShape : ShapeBase
    {
        #region 成员变量

        // 图片路径
        private string mImagePath;

        // 图片
        private Image mImage;

        // 对应地图
        private HTTPOperation.IndoorMap mIndoorMap;

        // 设备地图位置
        private HTTPOperation.DeviceMapLocation mDeviceMapLocation;

        // 设备名称
        private String mDeviceName;

        // 绘制字体
        private Font myFont;

        #endregion

        #region 属性

        // 设备图片
        public Image DeviceImage
        {
            get { return mImage; }
            set { mImage = value; }
        }

        // 对应地图
        public HTTPOperation.IndoorMap MyIndoorMap
        {
            get { return mIndoorMap; }
            set { mIndoorMap = value; }
        }

        // 设备地图位置
        public HTTPOperation.DeviceMapLocation MyDeviceMapLocation
        {
            get { return mDeviceMapLocation; }
            set { mDeviceMapLocation = value; }
        }

        // 设备名称
        public String DeviceName
        {
            get { return mDeviceName; }
            set { mDeviceName = value; }
        }

        #endregion

        // 设备图形的中心点
        public PointF DeviceShapeCenterPoint
        {
            get
            {
                float x = rectangle.X;
                float y = rectangle.Y;
                // The map position is used only when the map, the location and the image are all
                // set; otherwise the centre comes from the shape's own rectangle.
                if (mIndoorMap != null && mDeviceMapLocation != null && mImage != null)
                {
                    PointF location = site.GetDeviceShapeLocation(mIndoorMap.image_scale,
                        mDeviceMapLocation.x, mDeviceMapLocation.y, mImage.Width, mImage.Height);
                    x = location.X;
                    y = location.Y;
                }
                // The centre is the top-left corner plus half of the shape's Width and Height, not
                // half of the image's pixel size.
                return new PointF(x + Width / 2f, y + Height / 2f);
            }
        }

        public DeviceShape(GraphControl s)
            : base(s)
        {
            mImage = null;
            mIndoorMap = null;
            mDeviceMapLocation = null;
            mDeviceName = string.Empty;

            initFont();
        }

        const string fontFamily = "宋体";
        const string fontFamily2 = "微软雅黑";

        private void initFont()
        {
            System.Drawing.Text.InstalledFontCollection fontCol = new System.Drawing.Text.InstalledFontCollection();
            // If the first font family is not installed, the second family is used instead.
            FontFamily family = fontCol.Families.Any(f => f.Name == fontFamily2)
                ? new FontFamily(fontFamily2)
                : new FontFamily(fontFamily);
            myFont = new Font(family, 9.0F, FontStyle.Bold);
        }

        // 绘制 shape
        public override void Paint(Graphics g)
        {
            if (mImage != null)
            {
                // 定位的位置坐标
                RectangleF tPaintLocationRect = imageRect();
                g.DrawImage(mImage, tPaintLocationRect);
                StringFormat format = StringFormat.GenericTypographic;
                format.Alignment = StringAlignment.Center;
                SizeF sizeF = g.MeasureString(DeviceName, myFont);
                RectangleF nameRect = labelRect(sizeF);
                g.FillRectangle(Brushes.DarkGray, nameRect);
                // This gives half the margin, 3, so the text sits vertically centred in the grey
                // box.
                float deltaY = (nameRect.Height - sizeF.Height) / 2;

                RectangleF rect2 = new RectangleF(nameRect.X, nameRect.Y + deltaY, nameRect.Width,
                    nameRect.Height - deltaY);
                g.DrawString(DeviceName, myFont, Brushes.White, rect2, format);
            }
            else
            {
                // Without an image, a placeholder box with a fixed caption is drawn at the shape's
                // rectangle.
                g.FillRectangle(shapeBrush, rectangle);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                g.DrawString("Image shape", font, Brushes.Black,
                    rectangle.X + rectangle.Width / 2,
                    rectangle.Y + 3, format);
            }
        }

        /// <summary>
        /// Where the image is drawn: at the mapped position when the map knows the device's
        /// location, else at the shape's rectangle; it keeps the shape's Width and Height.
        /// </summary>
        private RectangleF imageRect()
        {
            if (mIndoorMap != null && mDeviceMapLocation != null && mImage != null)
            {
                PointF location = site.GetDeviceShapeLocation(mIndoorMap.image_scale,
                    mDeviceMapLocation.x, mDeviceMapLocation.y, mImage.Width, mImage.Height);
                return new RectangleF(location.X, location.Y, Width, Height);
            }
            return rectangle;
        }

        /// <summary>
        /// The grey box of the device name, for a text of textSize with a margin of 6. Its left
        /// edge is 8 past half the image's unscaled pixel width, measured from the centre: with a
        /// 64-pixel-wide image it starts 40 right of the centre, whatever the map scale. Its
        /// bottom edge lands exactly on the centre line.
        /// </summary>
        private RectangleF labelRect(SizeF textSize)
        {
            float rectMargin = 6;
            return new RectangleF(DeviceShapeCenterPoint.X + DeviceImage.Width / 2 + 8f,
                DeviceShapeCenterPoint.Y - textSize.Height - rectMargin, textSize.Width + rectMargin, textSize.Height + rectMargin);
        }

        // 刷新图形周围的区域
        public override void Invalidate()
        {
            RectangleF rect = rectangle;
            if (mImage != null)
            {
                rect = RectangleF.Union(rect, imageRect());
                using (Bitmap bmp = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    rect = RectangleF.Union(rect, labelRect(g.MeasureString(DeviceName, myFont)));
                }
            }
            // The area covers the shape, the mapped drawing position and the label; it is then
            // shifted up and left by 5.5 and grown by 20 on every side as a margin.
            rect.Offset(-5.5F, -5.5F);
            rect.Inflate(new SizeF(20, 20));
            Rectangle r = Rectangle.Round(rect);
            site.Invalidate(r);
        }

        public override void Resize(float width, float height)
        {
            base.Resize(width, height);
            // The old area is repainted after the size changes.
            Invalidate();
        }
    }
}
