/*
 * Tree node whose icon is drawn at runtime into the ImageList supplied by its ConfNodeManager.
 * Server nodes get an online or offline picture written at the slot equal to their Index.
 * Conference nodes get a composite written at Index+2. That composite is a 24-pixel conference
 * icon chosen by meeting state and login-user status, plus a round badge with the message count.
 * Each draw replaces the image in that slot.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EvneTra.Properties;
using EvneTra;
using static EvneTra.Conference;

namespace EvneTra
{
    public class TreeNodeConference : TreeNode
    {
        private ConfNodeManager m_NodeManager;
        /// <summary>
        /// Taken from the manager at construction; DrawConferenceNode uses it to find the login
        /// user's status in a conference.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        private bool m_bIsTop;

        public TreeNodeConference(string szName, ConfNodeManager nodeManager) :
            base(szName)
        {
            this.Name = szName;
            this.Text = szName;

            m_NodeManager = nodeManager;
            m_globalParam = m_NodeManager.GetGlobalParam();
            m_bIsTop = false;
        }

        public bool IsTop
        {
            get { return m_bIsTop; }
            set { m_bIsTop = value; }
        }

        /// <summary>
        /// 设置节点为在线状态,绘制服务器在线图标
        /// </summary>
        public bool DrawSessionNodeOnline()
        {
            // The source picture is scaled to 48x24 and drawn at the top-left of a bitmap sized to
            // the image list's ImageSize; anything beyond that size is clipped.
            Image image = Resources.ServerOnLine.GetThumbnailImage(48, 24, null, IntPtr.Zero);
            ImageList imageList = m_NodeManager.GetConfNodeImageList();
            Size size = new Size(imageList.ImageSize.Width, imageList.ImageSize.Height);
            Bitmap bitmap = new Bitmap(imageList.ImageSize.Width, size.Height);
            Graphics graph = Graphics.FromImage(bitmap);

            graph.DrawImage(image, new Point(0, 0));
            graph.Dispose();

            // Index is the node's position among its siblings; DrawSessionNodeOffline writes the
            // same slot, and both methods return true.
            imageList.Images[this.Index] = bitmap;          
            
            return true;
        }

        /// <summary>
        /// 设置节点为离线状态,绘制服务器离线图标
        /// </summary>
        public bool DrawSessionNodeOffline()
        {
            Image image = Resources.ServerOffLine.GetThumbnailImage(48, 24, null, IntPtr.Zero);
            ImageList imageList = m_NodeManager.GetConfNodeImageList();
            Size size = new Size(imageList.ImageSize.Width, imageList.ImageSize.Height);
            Bitmap bitmap = new Bitmap(imageList.ImageSize.Width, size.Height);
            Graphics graph = Graphics.FromImage(bitmap);

            graph.DrawImage(image, new Point(0, 0));
            graph.Dispose();

            imageList.Images[this.Index] = bitmap;            

            return true;
        }

        /// <summary>
        /// 设置节点为会议节点,绘制会议节点图标
        /// </summary>
        /// <returns>正常返回true,否则返回false</returns>
        public bool DrawConferenceNode()
        {
            ImageList imageList = m_NodeManager.GetConfNodeImageList();

            // 获取会议和会议节点附加状态
            ConferenceLeft.ConferenceInfo confInfo = ConferenceLeft.ConferenceInfo.getConferenct(this);
            // A node without ConferenceInfo has nothing to draw, which is reported as false.
            if (confInfo == null)
            {
                return false;
            }
          

            Conference.Conf conf = confInfo.conf;
            // For a started conference, the started icon is drawn if the login user's status code
            // is JOIN or higher, and the stopped icon if the user is missing or below JOIN. Any
            // other conference status draws the disabled icon. The inner draw result is not
            // returned, so reaching the end gives true.
            if (conf.status == Conference.Conf.Status.Started)
            {
                Conference.User user = m_globalParam.conference.getLoginUser(conf); 
                if (null != user && user.StatusCode >= (int)Conference.User.Status.JOIN)  // 已经参加
                {
                    DrawConferenceNode_Started(confInfo.iMessageCount);
                }
                else      // 未参加
                {
                    DrawConferenceNode_Stopped(confInfo.iMessageCount);
                }
            }
            else // 会议已经关闭
            {
                DrawConferenceNode_Disable(confInfo.iMessageCount);
            }

            return true;
        }


        /// <summary>
        /// 设置会议节点绘制--禁用状态
        /// </summary>
        /// <returns>成功--true,失败--false</returns>
        private bool DrawConferenceNode_Disable(int iMessageCount)
        {
            // The disabled, started and stopped variants differ only in the resource image handed
            // to DrawConfNode.
            Image image = Resources.ConfDisable.GetThumbnailImage(24, 24, null, IntPtr.Zero);
            return DrawConfNode(image, iMessageCount);
        }

        /// <summary>
        /// 设置会议节点绘制--已开始状态
        /// </summary>
        /// <returns>成功--true,失败--false</returns>
        private bool DrawConferenceNode_Started(int iMessageCount)
        {
            Image image = Resources.ConfStarted.GetThumbnailImage(24, 24, null, IntPtr.Zero);
            return DrawConfNode(image, iMessageCount);
        }

        /// <summary>
        /// 设置会议节点绘制--已停止状态
        /// </summary>
        /// <returns>成功--true,失败--false</returns>
        private bool DrawConferenceNode_Stopped(int iMessageCount)
        {
            Image image = Resources.ConfStopped.GetThumbnailImage(24, 24, null, IntPtr.Zero);
            return DrawConfNode(image, iMessageCount);
        }

        /// <summary>
        /// 最终绘制节点
        /// </summary>
        /// <param name="image">底图标</param>
        /// <param name="iMsgCount">消息数量</param>
        /// <returns>绘制成功--true,失败--false</returns>
        private bool DrawConfNode(Image image, int iMsgCount)
        {
            if (image == null)
            {
                return false;
            }
            int iCount = (iMsgCount);
            int mg_LeftRight = 2;
            int mg_TopBottom = 2;
            // Translucent blue-green marks a zero count; stronger red marks one or more messages.
            Color color_Green = Color.FromArgb(100, 53, 171, 254);
            Color color_Red = Color.FromArgb(180, 255, 0, 0);           
            Font font = new Font("simsun", 9, FontStyle.Bold);

            ImageList imageList = m_NodeManager.GetConfNodeImageList();
            Image conImage = (image.GetThumbnailImage(24, 24, null, IntPtr.Zero));

            // 消息数量图片
            Size size_Msg = new Size(imageList.ImageSize.Width - conImage.Width, imageList.ImageSize.Height);
            // The badge takes whatever width the image list has beyond the conference icon: with
            // an ImageSize of 48x24 the badge is 24x24, and the ellipse below is 20x20 at (2,2).
            Bitmap bitmap = new Bitmap(imageList.ImageSize.Width, size_Msg.Height);
            Bitmap bitmap_Msg = new Bitmap(size_Msg.Width, size_Msg.Height);
            Graphics graph_count = Graphics.FromImage(bitmap_Msg);

            // Counts above 99 are shown as "99" with a "+" drawn after it, so 150 displays as 99+.
            string strCount = iCount > 99 ? "99" : iCount.ToString();
            SizeF fCount = graph_count.MeasureString(strCount, font);
            // Divisor 2 centres the text horizontally; 3 places it further left to leave room for
            // the "+". Vertically the text is centred and pushed down by 1 pixel (mg_TopBottom /
            // 2).
            int iX = iCount > 99 ? 3 : 2;
            // 文字坐标
            PointF ptCount = new PointF((bitmap_Msg.Width - fCount.Width) / iX, (bitmap_Msg.Height - fCount.Height) / 2 + mg_TopBottom / 2);
            SolidBrush brush = (iCount == 0 ? new SolidBrush(color_Green) : new SolidBrush(color_Red));
            // 设置圆形坐标
            Rectangle rect = new Rectangle(mg_LeftRight, mg_TopBottom, size_Msg.Width - 2 * mg_LeftRight, size_Msg.Height - 2 * mg_TopBottom);
           
            // 坐标，颜色
            Pen pen = (iCount == 0 ? new Pen(color_Green) : new Pen(color_Red));
            // The ellipse is outlined and then filled in the same colour, and the count is drawn
            // in black on top.
            graph_count.DrawEllipse(pen, rect);
            graph_count.FillEllipse(brush, rect);
            graph_count.DrawString(strCount, font, Brushes.Black, ptCount);
            if (iCount > 99) 
            {
                // The "+" starts two thirds of the count text's width to the right of the text
                // start, at y 1.
                PointF tmp = new PointF(ptCount.X + (float)(fCount.Width/1.5), 1);
                graph_count.DrawString("+", new Font("simsun", 8, FontStyle.Bold), Brushes.Black, tmp);
            }
            graph_count.Dispose();

            // 绘制到该节点
            Graphics graph = Graphics.FromImage(bitmap);
            graph.DrawImage(conImage, new Point(0, 0));
            graph.DrawImage(bitmap_Msg, new Point(conImage.Width, 0));
            graph.Dispose();

            m_NodeManager.GetTreeView().BeginUpdate();
            // Conference nodes write slot Index+2. BeginUpdate and EndUpdate hold off tree
            // repainting while the image is replaced.
            imageList.Images[Index+2] = bitmap;
            m_NodeManager.GetTreeView().EndUpdate();

            return true;
        }
    }
}
