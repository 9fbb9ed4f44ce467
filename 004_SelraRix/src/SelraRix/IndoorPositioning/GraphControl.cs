using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRix.IndoorPositioning
{
    /**
     * The indoor map view: the map image of an indoor map and the devices located on it, drawn at
     * the control's zoom; the shape under the mouse is highlighted.
     */
    public class GraphControl : ScrollableControl
    {
        private List<Entity> m_shapes = new List<Entity>();
        private MapShape m_mapShape = null;
        private float m_zoom = 1F;

        public GraphControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public float Zoom
        {
            get { return m_zoom; }
            set
            {
                m_zoom = value <= 0 ? 1F : value;
                Invalidate();
            }
        }

        public bool ShowGrid { get; set; }

        public RectangleF ZoomRectangleF(RectangleF rect)
        {
            return new RectangleF(rect.X, rect.Y, rect.Width * m_zoom, rect.Height * m_zoom);
        }

        /// <summary>
        /// Where a device image goes for map coordinates (x, y): the map's origin plus the distance at
        /// the map's scale (map units per pixel), y upwards, the image centred on the point.
        /// </summary>
        public PointF GetDeviceShapeLocation(double imageScale, double x, double y, int imageWidth, int imageHeight)
        {
            PointF origin = m_mapShape != null && m_mapShape.MyIndoorMap != null ? m_mapShape.MapCoordinatesOrigin : new PointF(Width / 2f, Height / 2f);
            double scale = imageScale > 0 ? imageScale : 1.0;
            float px = origin.X + (float)(x / scale) * m_zoom;
            float py = origin.Y - (float)(y / scale) * m_zoom;
            return new PointF(px - imageWidth / 2f, py - imageHeight / 2f);
        }

        /// <summary>
        /// Shows the image of the indoor map with its top left corner at leftTop; the map replaces
        /// whatever was shown.
        /// </summary>
        public void AddMapShape(HTTPOperation.IndoorMap indoorMap, PointF leftTop, Image mapImage)
        {
            ClearResource();
            MapShape shape = new MapShape(this);
            shape.MyIndoorMap = indoorMap;
            shape.MapImage = mapImage;
            shape.Move(leftTop);
            shape.Resize(mapImage.Width, mapImage.Height);
            m_mapShape = shape;
            m_shapes.Add(shape);
            AutoScrollMinSize = new Size((int)(leftTop.X + mapImage.Width * m_zoom), (int)(leftTop.Y + mapImage.Height * m_zoom));
            Invalidate();
        }

        /// <summary>
        /// Puts the device at its reported location, moving it when it is there already.
        /// </summary>
        public void AddDeviceShape(string deviceName, HTTPOperation.IndoorMap indoorMap, HTTPOperation.DeviceMapLocation location, Image deviceImage)
        {
            DeviceShape shape = null;
            foreach (Entity entity in m_shapes)
            {
                DeviceShape device = entity as DeviceShape;
                if (device != null && device.MyDeviceMapLocation != null && device.MyDeviceMapLocation.dev_id == location.dev_id)
                {
                    shape = device;
                    break;
                }
            }
            if (shape == null)
            {
                shape = new DeviceShape(this);
                m_shapes.Add(shape);
            }
            shape.DeviceName = deviceName;
            shape.MyIndoorMap = indoorMap;
            shape.MyDeviceMapLocation = location;
            shape.DeviceImage = deviceImage;
            shape.Resize(deviceImage.Width, deviceImage.Height);
            Invalidate();
        }

        /// <summary>
        /// Removes the map and the devices.
        /// </summary>
        public void ClearResource()
        {
            m_shapes.Clear();
            m_mapShape = null;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            if (ShowGrid)
            {
                using (Pen pen = new Pen(Color.Gainsboro))
                {
                    for (int x = 0; x < Width; x += 20)
                    {
                        e.Graphics.DrawLine(pen, x, 0, x, Height);
                    }
                    for (int y = 0; y < Height; y += 20)
                    {
                        e.Graphics.DrawLine(pen, 0, y, Width, y);
                    }
                }
            }
            foreach (Entity entity in m_shapes)
            {
                entity.Paint(e.Graphics);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            PointF p = new PointF(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y);
            foreach (Entity entity in m_shapes)
            {
                bool hit = !(entity is MapShape) && entity.Hit(p);
                if (hit != entity.hovered)
                {
                    entity.hovered = hit;
                    entity.Invalidate();
                }
            }
        }
    }
}
