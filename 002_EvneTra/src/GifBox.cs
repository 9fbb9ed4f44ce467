using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// An animated emoji in a chat message or in the input box. The input box hands it over as a
    /// COM object pointer (REOBJECT.poleobj), so it is COM-visible.
    /// </summary>
    [ComVisible(true)]
    public class GifBox : PictureBox
    {
        public enum DrawType
        {
            /// <summary>Drawn by the control itself, animation driven by its paint events.</summary>
            DrawType_Event,
        }

        private DrawType m_drawType;
        private SelraRix.GlobalParam m_globalParam;

        public GifBox(DrawType drawType)
        {
            m_drawType = drawType;
            SizeMode = PictureBoxSizeMode.Zoom;
            BackColor = Color.Transparent;
        }

        /// <summary>The face file name, e.g. "f003.gif".</summary>
        public string ImageName { get; set; }

        public Color AttrBackGroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        /// <summary>Faces in received messages follow the chat zoom setting.</summary>
        public void SetGlobalParam(SelraRix.GlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        public void StopAnimate()
        {
            Enabled = false;
        }
    }
}
