/*
 * Holds one piece of a message, either text or a face image, with its type, content, index and
 * layout rectangle; passing true to the constructor also creates a GifBox for the face.
 */
using System.Drawing;

namespace EvneTra
{
    public class TextAndFaceInfo
    {
        public enum MsgType
        {
            MsgType_Unknow = 0,
            MsgType_Text = 1,
            MsgType_Face = 2
        };

        public class MsgContent
        {
            public MsgContent()
            {
                m_szText = string.Empty;
                m_Image = null;
                m_PointF = PointF.Empty;
                m_szImageCode = " \0\0\0";
                m_GifFace = null;
            }

            public void CreateGifFace()
            {
                // Creates the GifBox only once, so repeated calls keep the existing instance.
                if (m_GifFace == null)
                {
                    m_GifFace = new GifBox(GifBox.DrawType.DrawType_Event);
                }
            }

            public string m_szText;//文本内容
            public Image m_Image;//表情图片
            public string m_szImageCode;//表情编码

            public GifBox m_GifFace;//新表情
            public PointF m_PointF;//表情绘制点
        }       

        public TextAndFaceInfo(bool bFaceMsg)
        {
            //设置初始数据
            m_MsgType = MsgType.MsgType_Unknow;
            m_MsgContent = new MsgContent();
            // Index starts at -1 and the rectangle at zero size until the caller sets them.
            m_iIndex = -1;
            m_Rect = new Rectangle(0, 0, 0, 0);

            // Only face messages get a GifBox; the type stays unknown either way until the caller
            // sets it.
            if (bFaceMsg)
            {
                //表情信息
                m_MsgContent.CreateGifFace();
            }
        }        

        public MsgType m_MsgType;//信息类型
        public MsgContent m_MsgContent;//信息内容
        public int m_iIndex;//索引号
        public Rectangle m_Rect;//位置
    }  
}
