using System.Windows.Forms;

namespace GarteZa
{
    /// <summary>
    /// 皮肤窗口: a window without the system frame; the skinned forms draw their own title bar.
    /// </summary>
    public class SkinForm : Form
    {
        public SkinForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
        }
    }
}
