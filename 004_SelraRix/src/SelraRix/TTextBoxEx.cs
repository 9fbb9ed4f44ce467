/*
 * A TextBox that remembers its own background colour and reapplies either it or the system
 * read-only colour whenever the colour, the ReadOnly state or the keep-colour setting changes.
 * Each of those setters funnels into OnBackColorChanged, which picks the colour for base.BackColor
 * and repaints. The constructor briefly switches the box to read-only to record the colour TextBox
 * shows in that state, and OnBackColorChanged uses that recorded colour when
 * KeepBackColorWhenReadOnly is false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SelraRix
{
    /// <summary>
    /// TTextBox 控件扩充，允许用户自定义文本框前景色和背景色
    /// </summary>
    [ToolboxBitmap(typeof(TextBox)), ToolboxItem(true)]
    public class TTextBoxEx : TextBox
    {
        /// <summary>
        /// 版本
        /// </summary>
        string m_version = string.Empty;
        /// <summary>
        /// 文本框背景色
        /// </summary>
        private Color m_backColor = Color.White;
        /// <summary>
        /// 文本框只读属性为True时的背景色
        /// </summary>
        private Color m_backColorWhenReadOnly = Color.White;
        /// <summary>
        /// 是否在文本框只读属性为True时，原来的背景色保持不变
        /// </summary>
        private bool m_keepBackColorWhenReadOnly = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TTextBoxEx()
        {
            //TTextBox 版本号
            m_version = "1.0";

            //文本框默认前景色：蓝色
            this.ForeColor = Color.Blue;

            //文本框背景色
            m_backColor = base.BackColor;

            //将文本框设为只读
            base.ReadOnly = true;
            //记获文本框当前背景色，该背景色带有只读属性
            m_backColorWhenReadOnly = base.BackColor;
            //去除只读
            base.ReadOnly = false;
        }
        /// <summary>
        /// 前景色
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "Blue")]
        new public System.Drawing.Color ForeColor
        {
            // The DefaultValue of Blue matches the constructor's colour, so the designer treats
            // blue as the unchanged default.
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }
        /// <summary>
        /// 背景色
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "Window")]
        new public System.Drawing.Color BackColor
        {
            // Returns the stored colour, which can differ from what is painted while the box is
            // read-only with KeepBackColorWhenReadOnly false.
            get { return m_backColor; }
            set
            {
                if (m_backColor != value)
                {
                    // The new colour reaches the screen only through OnBackColorChanged, which
                    // copies it into base.BackColor.
                    m_backColor = value;
                    //引发OnBackColorChanged方法
                    this.OnBackColorChanged(EventArgs.Empty);
                }
            }
        }
        
        /// <summary>
        /// 属性KeepBackColorWhenReadOnly为True，文本框只读时保持原来的背景色不变；
        /// 属性KeepBackColorWhenReadOnly为False，取消原来的背景色，文本框会呈系统默认的只读背景色
        /// </summary>
        [DefaultValue(true)]
        [Category("Custom")]
        [Description("Set/Get if keep backcolor when textbox is readonly.")]
        public bool KeepBackColorWhenReadOnly
        {
            get { return m_keepBackColorWhenReadOnly; }
            set
            {
                if (m_keepBackColorWhenReadOnly != value)
                {
                    m_keepBackColorWhenReadOnly = value;
                    //引发OnBackColorChanged方法
                    this.OnBackColorChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// TNumberText 版本
        /// </summary>
        [Category("Custom")]
        [Description("Get TNumEditBox Version.")]
        public string Version
        {
            get { return m_version; }

            // The protected setter lets derived controls set their own version, as TNumEditBox
            // does with "1.3".
            protected set { m_version = value; }

        }
        /// <summary>
        /// 文本框正常使用，ReadOnly=False时背景色，默认值为Window
        /// 文本框设为只读，ReadOnly=True时背景色，默认值为Control
        /// </summary>
        new public bool ReadOnly
        {
            get { return base.ReadOnly; }
            set
            {
                // Only changes made through this property reapply the colour; the base ReadOnly
                // setter used in the constructor bypasses it.
                if (base.ReadOnly != value)
                {
                    base.ReadOnly = value;
                    //引发OnBackColorChanged方法
                    this.OnBackColorChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// 已知Windows中Control类的BackColor属性是一个虚拟属性，真正的背景色要在OnPaint事件中绘制；
        /// 文本框控件的背景色（BackColor属性值）在ReadOnly属性值为True,False时各不相同。
        /// 该OnBackColorChanged方法可实现：1）更改文本框背景色；2）点击文本框中的原有文字或光标后，背景色保持不变（ReadOnly设为Flase时）。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);

            // A read-only box shows either the user's colour or the recorded system colour, while
            // an editable box always shows the user's colour.
            if (this.ReadOnly == true)
            {
                if (m_keepBackColorWhenReadOnly == true)
                {            
                    base.BackColor = m_backColor;
                }
                else
                {
                    base.BackColor = m_backColorWhenReadOnly;
                }
            }
            else
            {
                base.BackColor = m_backColor;
            }
            // Forces a repaint so the new background appears at once.
            this.Invalidate();
        }
    }
}
