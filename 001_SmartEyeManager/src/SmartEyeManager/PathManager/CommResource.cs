/*
 * Builds, on first use, one shared ImageList of six 16×16 icons, each a filled circle in one
 * colour, for the path-management and route-planning trees. A tree picks an icon by an
 * ICOSelectIndex constant, which only works because the colours are added in the same order as
 * those constants.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelraRix
{
    /// <summary>
    /// 路径管理和路线规划树共用的图标列表（单例），下标见ICOSelectIndex。
    /// </summary>
    public class CommResource
    {
        public static class ICOSelectIndex
        {
            public const int PuServerOnLine = 0;
            public const int PuServerOffline = 1;
            public const int pathPlanning = 2;
            public const int path = 3;
            public const int fencingPlanning = 4;
            public const int fencing = 5;
        }

        private static CommResource m_instance;

        public static CommResource Instance
        {
            get
            {
                // The instance is created on the first read of Instance and reused after that.
                if (m_instance == null)
                {
                    m_instance = new CommResource();
                }
                return m_instance;
            }
        }

        public ImageList ICOImgList { get; private set; }

        private CommResource()
        {
            ICOImgList = new ImageList();
            ICOImgList.ColorDepth = ColorDepth.Depth32Bit;
            ICOImgList.ImageSize = new Size(16, 16);
            // 顺序与ICOSelectIndex一致
            Color[] colors = { Color.ForestGreen, Color.Gray, Color.Goldenrod, Color.RoyalBlue, Color.DarkOrange, Color.Firebrick };
            // Each colour becomes the next image index, so Gray lands at index 1, which is
            // PuServerOffline.
            foreach (Color color in colors)
            {
                Bitmap bitmap = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bitmap))
                using (Brush brush = new SolidBrush(color))
                {
                    g.FillEllipse(brush, 2, 2, 12, 12);
                }
                ICOImgList.Images.Add(bitmap);
            }
        }
    }
}
