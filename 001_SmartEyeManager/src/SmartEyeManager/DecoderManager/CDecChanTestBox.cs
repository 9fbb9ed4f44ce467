/*
 * Keeps the tooltip equal to the text: each text change updates it before the base raises
 * TextChanged.
 */
using System.Windows.Forms;

namespace SmartEyeManager.DecoderManager
{
    /// <summary>
    /// 解码通道状态文本框：只读显示状态文字，Tag保存状态值，鼠标停留时提示完整文字。
    /// </summary>
    public class CDecChanTestBox : TextBox
    {
        private ToolTip m_toolTip = new ToolTip();

        protected override void OnTextChanged(System.EventArgs e)
        {
            m_toolTip.SetToolTip(this, Text);
            base.OnTextChanged(e);
        }
    }
}
