/*
 * A single-line TextBox that filters keyboard and clipboard input by a character mode, and in
 * digit mode keeps its text shaped as a fixed-point number. Input enters through WndProc (typed
 * characters, paste, copy, cut, clear), ProcessCmdKey (Ctrl+V, Ctrl+C), OnKeyDown (Delete,
 * Backspace) and OnKeyPress (caret and selection adjustments before a digit lands). Deletions from
 * all of these go through ClearSelection and DeleteText, which keep the decimal separator and a
 * leading integer digit in place. Formatting uses the "F<n>" string in m_valueFormatStr, so
 * SetValueFormatStr must run whenever the decimal length changes. An optional UTF-8 byte budget is
 * checked before any typed character or paste is accepted.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace SelraRix
{
	/// <summary>
	/// Reuses the TextBox toolbox icon; colour handling and the Version property come from
	/// TTextBoxEx.
	/// </summary>
	[ToolboxBitmap(typeof(TextBox)), ToolboxItem(true)]
    public class TNumEditBox : TTextBoxEx
	{
        /// <summary>
        /// 数值型字符串的最大小数长度
        /// </summary>
        const int m_MaxDecimalLength = 10;
        /// <summary>
        /// 数值型字符串的最大长度
        /// </summary>
        const int m_MaxValueLength = 27;

        // 用击键指示字符允许的编辑组合
        const int  ALLOWCHAR_DIGIT			= 0x00;         // 只允许数字
		const int  ALLOWCHAR_DIGIT_LETTER	= 0x01;         // 只允许数字和字母
		/// <summary>
		/// Mode 2 has no branch in IsValidInputChar, so like any unlisted value it accepts every
		/// character.
		/// </summary>
		const int  ALLOWCHAR_ANY			= 0x02;         // 允许任何字符
		/// <summary>
		/// Accepts everything except the characters listed in IsValidInputChar, which also bars '%'
		/// and space.
		/// </summary>
		const int  ALLOWCHAR_WIN_LEGAL		= 0x03;         // 过滤掉Windows下文件名非法字符外都允许
        /// <summary>
        /// Unlike digit mode, float mode only filters characters; OnKeyPress applies no caret or
        /// decimal-count rules to it.
        /// </summary>
        const int  ALLOWCHAR_FLOAT          = 0x04;         // 允许输入4字节有符号浮点数

        /// <summary>
        /// WM_CHAR 0x0102
        /// </summary>
        const int WM_CHAR = 258;
        /// <summary>
        /// WM_CUT 0x0300
        /// </summary>
        const int WM_CUT = 768;
        /// <summary>
        /// WM_COPY 0x0301
        /// </summary>
        const int WM_COPY = 769;
        /// <summary>
        /// WM_PASTE 0x0302
        /// </summary>
        const int WM_PASTE = 770;
        /// <summary>
        /// WM_CLEAR 0x0303
        /// </summary>
        const int WM_CLEAR = 771;

        /// <summary>
        /// 小数长度
        /// </summary>
        private int m_decimalLength;
        /// <summary>
        /// 最大字节长度
        /// </summary>
        private int m_MaxByteLength;

        /// <summary>
        /// 是否允许为负值，默认为True
        /// </summary>
        private bool m_allowNegative = true;
        /// <summary>
        /// 数字格式化字符串
        /// </summary>
        private string m_valueFormatStr = string.Empty;
        /// <summary>
        /// 小数分隔符
        /// </summary>
        private char m_decimalSeparator = '.';
        /// <summary>
        /// 负号
        /// </summary>
        private char m_negativeSign = '-';
        /// <summary>
        /// 允许输入的字符，0为数字，1为数字和字母，    4(0x04)为数字和小数符号        2(0x02)为不受限制
        /// </summary>
        private int m_iAllowedCharMode = ALLOWCHAR_DIGIT_LETTER;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TNumEditBox()
        {
            //控件版本号
            this.Version = "1.3";
            // The digit-mode editing logic assumes one line; the getter-only Multiline below keeps
            // code using this type from switching it back.
            base.Multiline = false;
            if (m_iAllowedCharMode == ALLOWCHAR_DIGIT)
            {
                base.Text = "0";
            }

            //根据当前区域设置初始化小数点和负号
            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Only the first character of the culture's currency decimal separator is kept, and
            // every later comparison is against that one char, e.g. ',' under cultures that write
            // 1,5.
            m_decimalSeparator = ci.NumberFormat.CurrencyDecimalSeparator[0];
            // Likewise only the first character of the culture's negative sign is kept.
            m_negativeSign = ci.NumberFormat.NegativeSign[0];

            //初始化数字格式化字符串 
            this.SetValueFormatStr();

        }

        #region 隐藏基类属性
        /// <summary>
        /// These getter-only new properties hide the setters and designer entries for settings the
        /// numeric editing does not handle; the hiding applies only where the control is referenced
        /// as TNumEditBox.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new string[] Lines
        {
            get
            {
                return base.Lines;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new char PasswordChar
        {
            get
            {
                return base.PasswordChar;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new bool UseSystemPasswordChar
        {
            get
            {
                return base.UseSystemPasswordChar;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new bool Multiline
        {
            get
            {
                return base.Multiline;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get
            {
                return base.AutoCompleteCustomSource;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new AutoCompleteMode AutoCompleteMode
        {
            get
            {
                return base.AutoCompleteMode;
            }
            // Unlike its neighbours this one keeps a setter, so it can still be assigned through
            // this type.
            set
            {
                base.AutoCompleteMode = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new AutoCompleteSource AutoCompleteSource
        {
            get
            {
                return base.AutoCompleteSource;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new CharacterCasing CharacterCasing
        {
            get
            {
                return base.CharacterCasing;
            }
        }

        [DefaultValue("")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // 如果只能输入数字，Text的值限定为数字
                if (m_iAllowedCharMode == ALLOWCHAR_DIGIT)
                {
                    decimal temp = 0;
                    // In digit mode every assignment is parsed with the current culture and
                    // reformatted: with DecimalLength 2, "3.14159" becomes "3.14" and "abc"
                    // becomes "0.00".
                    if (decimal.TryParse(value, out temp))
                    {
                        base.Text = temp.ToString(m_valueFormatStr);
                    }
                    else
                    {
                        base.Text = (0).ToString(m_valueFormatStr);
                    }
                }
                else
                {
                    // Other modes store the value as given; programmatic assignments are not
                    // filtered by IsValidInputChar.
                    base.Text = value;
                }
            }
        }

        /// <summary>
        /// Getter only here; length limits go through MaxByteLength instead.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int MaxLength
        {
            get 
            {
                return base.MaxLength;
            }
        }
        #endregion

        #region 自定义属性
        /// <summary>
        /// 获取或设置表示当前数值型字符串数据的小数点后保留有效数字的位数
        /// </summary>
        [DefaultValue(0)]
        [Category("Custom")]
        [Description("Set/Get dot length(0 is integer, 10 is maximum).")]
        public int DecimalLength
        {
            get
            {
                return m_decimalLength;
            }
            set
            {
                // Only a real change reformats. An out-of-range value such as 12 or -1 resets to 0
                // rather than being clamped to 10. The text is then rewritten from Value in every
                // mode, not only digit mode: "1.5" with a new length of 2 becomes "1.50", and
                // 1.567 with length 1 becomes "1.6".
                if (m_decimalLength != value)
                {
                    if (value < 0 || value > m_MaxDecimalLength)
                    {
                        this.m_decimalLength = 0;
                    }
                    else
                    {
                        this.m_decimalLength = value;
                    }

                    //设置数字格式化字符串
                    this.SetValueFormatStr();

                    //重新设置Text格式
                    base.Text = this.Value.ToString(m_valueFormatStr);
                }
            }
        }

        /// <summary>
        /// 获取 当前数值型字符串的十进制数值
        /// </summary>
        [Category("Custom")]
        [Description("Get decimal value of textbox.")]
        public decimal Value
        {
            get
            {
                decimal tmpValue;
                // Parses whatever is shown using the current culture; empty or unparsable text
                // such as "-" yields 0 rather than an error.
                if (decimal.TryParse(this.Text, out tmpValue))
                {
                    return tmpValue;
                }
                return 0;
            }
        }
        /// <summary>
        /// 获取当前数值型字符串的整型数值
        /// </summary>
        [Category("Custom")]
        [Description("Get integer value of textbox.")]
        public int IntValue
        {
            get
            {
                decimal tmpValue = this.Value;
                // The explicit cast drops the fraction toward zero (-2.7 gives -2) and throws
                // OverflowException when the value lies outside the int range.
                return (int)tmpValue;
            }
        }
        
        /// <summary>
        /// 获取或设置是否允许为负值（默认为True)。减号符号跟着启动时操作系统区域语言设置的格式
        /// </summary>
        [DefaultValue(true)]
        [Category("Custom")]
        [Description("Number can be negative or not.")]
        public bool AllowNegative
        {
            get
            {
                return m_allowNegative;
            }
            set
            {
                // Changing this leaves the current text alone; a sign already present stays until
                // the user removes it.
                if (m_allowNegative != value)
                {
                    m_allowNegative = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置用户可在文本框控件中键入或粘贴的最大字节数。
        ///0 为允许无限长度。
        /// </summary>
        [Description("获取或设置用户可在文本框控件中键入或粘贴的最大字节数。0 为允许无限长度。")]
        [Category("Custom")]
        public int MaxByteLength
        {
            get
            {
                return m_MaxByteLength;
            }
            set
            {
                // Not validated. The byte checks in WndProc and PasteHandle run only when this is
                // above 0, while RealText treats only exactly 0 as unlimited.
                m_MaxByteLength = value;
            }
        }

        /// <summary>
        /// 获取或设置合法的输入字符模式
        /// </summary>
        [Description("获取合法的输入字符。0 为数字，1为数字+字母，2为任何值, 4为浮点数。")]
        [Category("Custom")]
        public int AllowedCharMode
        {
            get
            {
                return m_iAllowedCharMode;
            }
            set
            {
                // Stored without validation and without reformatting the current text; a value
                // outside the mode constants falls through IsValidInputChar and accepts any
                // character.
                m_iAllowedCharMode = value; 
            }
        }
        
        /// <summary>
        /// 调用显示的文本
        /// </summary>
        [Browsable(false)]
        public string RealText
        {
            get
            {
                if (m_MaxByteLength == 0)
                {
                    return this.Text;
                }
                else
                {
                    if (m_MaxByteLength >= GetByteLength(this.Text))
                    {
                        return this.Text;
                    }
                    else
                    {
                        string result = this.Text;
                        if (string.IsNullOrEmpty(result))
                        {
                            return result;
                        }
                        // Characters are kept from the start while the running UTF-8 total stays
                        // within MaxByteLength. With a budget of 5, "ab中c" sums to 1, 2, 5, 6,
                        // giving "ab中".
                        char[] cnt = result.ToCharArray();
                        StringBuilder sb = new StringBuilder();
                        int mac = 0;
                        for (int i = 0; i < cnt.Length; i++)
                        {
                            mac = mac + GetByteLength(cnt[i].ToString());
                            // Once the total passes the budget it only grows, so every later
                            // character is skipped as well, even though the loop keeps running.
                            if (m_MaxByteLength >= mac)
                            {
                                sb.Append(cnt[i]);
                            }
                        }
                        return sb.ToString();
                    }
                }
            }
        }
        #endregion


        #region 方法

        /// <summary>
        /// 处理粘贴
        /// </summary>
        private bool PasteHandle(ref Message m)
        {
            // first we get the data in the clipboard.
            System.Windows.Forms.IDataObject data = Clipboard.GetDataObject();
            // is there any text in the data?  if not we return
            if (!data.GetDataPresent(System.Windows.Forms.DataFormats.Text)) return true;
            // grab the text
            string text = (string)(data.GetData(System.Windows.Forms.DataFormats.Text));

            // The whole paste is measured against the text that would remain after the selection
            // is replaced. If it would exceed the budget, nothing is inserted and true tells
            // WndProc that no change happened.
            if (this.m_MaxByteLength > 0)
            {
                if (CheckByteLengthFlow(text))
                {
                    m.Result = IntPtr.Zero;
                    return true;
                }
            }

            // clear any currently selected text
            ClearSelection();
            // for each character if it is an accepted character we send
            // it to the textbox, otherwise we bail out
            for (int i = 0; i < text.Length; i++)
            {
                // Characters are fed one at a time through SendCharKey, which calls base.WndProc
                // directly and so skips this class's WM_CHAR filter; the validity test here takes
                // its place.
                if (IsValidInputChar(text[i]))
                {
                    SendCharKey(text[i]);
                }
                else
                {
                    // The first rejected character ends the paste, but characters already sent
                    // stay inserted: pasting "12a3" in digit mode adds only "12".
                    return false;
                }
            }
            // Both this exit and the early stop return false, so WndProc raises TextChanged; only
            // missing clipboard text or a byte overflow returns true.
            return false;

        }
        /// <summary>
        /// 消息处理函数
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
           
            switch (m.Msg)
            {
                //处理字符输入
                case WM_CHAR:
                    int iChar = (int)m.WParam;
                    bool bBack = (iChar == 8);
                    // The delete character is DEL (127); 46 is the period, which is checked like
                    // any other typed character.
                    bool bDelete = (iChar == 127);
                    bool isCtrl = (iChar == 24 | iChar == 22 | iChar == 26 | iChar == 03); //ctrl+x,V,Z,c
                    // Backspace, DEL and these control codes skip both the byte check and
                    // IsValidInputChar and go straight to base handling.
                    if (!bBack && !bDelete && !isCtrl)
                    {
                        char c = (char)(iChar);
                        if (this.m_MaxByteLength > 0)
                        {
                            // A single character is weighed against the text minus the current
                            // selection, since typing replaces the selection.
                            if (CheckByteLengthFlow(c.ToString()))
                            {
                                // Returning without calling base.WndProc drops the character, so
                                // the TextBox never receives it.
                                return;
                            }
                        }
                        //过滤非法字符
                        if (!this.IsValidInputChar(c))
                        {
                            return;
                        }
                    }
                    base.WndProc(ref m);
                    break;
                //粘贴 paste
                case WM_PASTE:
                    // Paste is handled entirely here and never reaches base, so the default paste
                    // cannot insert unfiltered text; a false result means the text may have
                    // changed, so TextChanged is raised by hand.
                    if (!this.PasteHandle(ref m))
                    {
                        base.OnTextChanged(EventArgs.Empty);
                    }
                    break;
                //复制Copy
                case WM_COPY:
                    // Copy is done here instead of by base; an empty selection copies nothing and
                    // leaves the clipboard as it was.
                    if (this.SelectedText.Length > 0)
                    {
                        Clipboard.SetText(this.SelectedText);
                    }
                    break;
                //剪切 cut
                case WM_CUT:
                    if (this.SelectedText.Length > 0)
                    {
                        Clipboard.SetText(this.SelectedText);
                    }
                    // Cut removes the selection through ClearSelection, so the digit-mode rules
                    // apply: the separator is kept and removed decimals are padded with trailing
                    // zeros.
                    this.ClearSelection();
                    base.OnTextChanged(EventArgs.Empty);
                    break;
                //清除 clear
                case WM_CLEAR:
                    // Clear shares the deletion path used by cut but copies nothing.
                    this.ClearSelection();
                    base.OnTextChanged(EventArgs.Empty);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
           }
        }

        /// <summary>
        /// 钩子函数，处理  ctrl V  粘贴 ；ctrl c 复制
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //粘贴
            if ((keyData) == (Keys.V | Keys.Control))
            {
                // Ctrl+V is caught here before any WM_PASTE or WM_CHAR, and returning true
                // consumes the key; PasteHandle's result is ignored, so this path raises no extra
                // TextChanged.
                PasteHandle(ref msg);
                return true;
            }
            //复制
            if (keyData == (Keys.C | Keys.Control))
            {
                // Ctrl+C is likewise consumed after copying; other shortcuts, Ctrl+X included, go
                // on to base processing.
                if (this.SelectedText.Length > 0)
                {
                    Clipboard.SetText(this.SelectedText);
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// OnKeyDown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // read-only not supported
            if (this.ReadOnly)
            {
                // A read-only box skips the custom deletion below and keeps the default key
                // handling.
                return;
            }

            // special keys are not handled by OnKeyPress
            if (e.KeyData == Keys.Delete || e.KeyData == Keys.Back)
            {
                // KeyData must match exactly, so Shift+Delete or Ctrl+Back carry modifiers and
                // fall to the default handling. With a selection the whole run is deleted through
                // ClearSelection; otherwise one character goes through DeleteText.
                if (this.SelectionLength > 0)
                {
                    ClearSelection();
                }
                else
                {
                    DeleteText(e.KeyData);
                }
                // The deletion has already been applied to Text, so the key press is suppressed to
                // keep the TextBox from deleting a second time.
                e.SuppressKeyPress = true;
            }
        }


        /// <summary>
        /// OnKeyPress
        /// </summary>
        /// <param name="e"></param>
       protected override void OnKeyPress(KeyPressEventArgs e)
       {
           base.OnKeyPress(e);

           if (this.ReadOnly)
           {
               return;
           }

           // Enter and the Ctrl+C, Ctrl+V and Ctrl+X characters are left unhandled; copy and paste
           // are already dealt with in ProcessCmdKey and WndProc.
           if (e.KeyChar == '\r' || e.KeyChar == (char)3 || e.KeyChar == (char)22 || e.KeyChar == (char)24)
           {
               return;
           }

           //如果只能输入允许范围内的数字字符
           if (m_iAllowedCharMode == ALLOWCHAR_DIGIT)
           {
               // when decimal is not allowed we need to ignore the key completly
               if (m_decimalLength == 0 && e.KeyChar == m_decimalSeparator)
               {
                   e.Handled = true;
                   return;
               }

               // when negative is not allowed we need to ignore the key completly
               if (!m_allowNegative && e.KeyChar == m_negativeSign && this.Text.IndexOf(m_negativeSign) < 0)
               {
                   // Rejected only while no sign is present; if the text already has one, the key
                   // passes and the toggle below removes it even with AllowNegative false.
                   e.Handled = true;
                   return;
               }

               // accept allowed key combination of digits, decimal separator and negative number mark
               // ensure the key press is a decimal char, a decimal separator or a negative mark
               if (!char.IsDigit(e.KeyChar) && e.KeyChar != m_negativeSign && e.KeyChar != m_decimalSeparator)
               {
                   e.Handled = true;
                   return;
               }

               //如果长度已达到最大长度且按下的键不是负数，阻止按下
               if (this.Text.Length >= m_MaxValueLength && e.KeyChar != m_negativeSign)
               {
                   // Length counts characters, separator and sign included. At 27 the sign key
                   // still passes, so adding a sign can take the text to 28.
                   e.Handled = true;
                   return;
               }

               // The separator and sign keys never insert at the caret, so for them a selection is
               // only collapsed, not deleted; a digit first deletes the selection under the
               // digit-mode rules.
               if (e.KeyChar == m_decimalSeparator || e.KeyChar == m_negativeSign)
               {
                   this.SelectionLength = 0;
               }
               else
               {
                   ClearSelection();
               }

               //判断是否有-
               bool bHasNegativeMark = (this.Text.Length > 0 && this.Text[0] == m_negativeSign) ? true : false;

               //如果有-且光标在最前端则右移一位。因为-前面无法输入
               if (bHasNegativeMark && this.SelectionStart == 0)
               {
                   // For example, in "-12" with the caret at 0, a digit then goes in after the
                   // sign.
                   this.SelectionStart = 1;
               }

               int iHeadSelectStart = 0;
               int iTailSelectStart = 0;
               // The sign key toggles a leading sign and is always consumed: "12" with the caret
               // at 1 becomes "-12" with the caret at 2, and pressing again gives "12" with the
               // caret at 1.
               if (e.KeyChar == m_negativeSign)
               {
                   iHeadSelectStart = this.SelectionStart;
                   if (!bHasNegativeMark)
                   {
                       base.Text = m_negativeSign + this.Text;
                       this.SelectionStart = iHeadSelectStart + 1;
                   }
                   else
                   {
                       base.Text = this.Text.Substring(1, this.Text.Length - 1);

                       if (iHeadSelectStart >= 1)
                       {
                           this.SelectionStart = iHeadSelectStart - 1;
                       }
                       else
                       {
                           this.SelectionStart = 0;
                       }
                   }
                   e.Handled = true;
                   return;
               }
               else
               {
                   //小数点当前位置
                   iTailSelectStart = this.Text.IndexOf(m_decimalSeparator) + 1;

                   // iTailSelectStart is the index just past the separator, or 0 when there is
                   // none; for "12.34" it is 3. The separator key only moves the caret there and
                   // never types a separator, so in this mode a separator appears only through
                   // formatting.
                   if (e.KeyChar == m_decimalSeparator)
                   {
                       if (iTailSelectStart > 0)
                       {
                           this.SelectionStart = iTailSelectStart;
                       }

                       e.Handled = true;
                       return;
                   }
                   else
                   {
                       // A lone zero is selected so the typed digit replaces it: "0" then 5 gives
                       // "5", and "-0" then 5 gives "-5". Returning without setting Handled lets
                       // the default insertion happen.
                       if (this.Text == "0")
                       {
                           this.SelectionStart = 0;
                           this.SelectionLength = 1;
                           return;
                       }
                       else if (this.Text == m_negativeSign + "0")
                       {
                           this.SelectionStart = 1;
                           this.SelectionLength = 1;
                           return;
                       }

                       // With decimals, the effect of a typed digit depends on the caret. In
                       // "0.25" with the caret at 0 or 1 the zero is selected, so 7 gives "7.25";
                       // "-0.25" is treated the same way one position to the right.
                       if (m_decimalLength > 0)
                       {
                           //以0.xxxx开始的情况将全选0
                           if ((this.Text.Length > 0) && (this.Text[0] == '0') && (iTailSelectStart == 2) && (this.SelectionStart <= 1))
                           {
                               this.SelectionStart = 0;
                               this.SelectionLength = 1;
                               return;
                           }
                           //以-0.xxxx开始的情况将全选0
                           else if ((this.Text.Length >= 2) && (this.Text.Substring(0, 2) == m_negativeSign + "0") && (iTailSelectStart == 3) && (this.SelectionStart <= 2))
                           {
                               this.SelectionStart = 1;
                               this.SelectionLength = 1;
                               return;
                           }

                           //如果输入超过小数位则取消输入
                           if (this.SelectionStart == iTailSelectStart + m_decimalLength)
                           {
                               // At the end of the decimals the digit is refused: for "1.25" with
                               // DecimalLength 2 that is caret 2 + 2 = 4.
                               e.Handled = true;//取消
                               return;
                           }
                           else if (this.SelectionStart >= iTailSelectStart)
                           {
                               //如果已经过了小数点位置，则默认新的输入覆盖之前的值，且会去掉一位小数位
                               this.SelectionLength = 1;
                               // Inside the decimals one character is selected so the digit
                               // overwrites it: "1.25" with the caret at 2 and key 9 gives "1.95",
                               // keeping two decimals.
                               return;
                           }
                           else if (this.SelectionStart < iTailSelectStart - 1)
                           {
                               //在原来输入项插入新值则会增加一位小数位
                               this.SelectionLength = 0;
                               // Before the last integer digit the digit is inserted: "1.25" with
                               // the caret at 0 and key 3 gives "31.25". With the caret just
                               // before the separator no branch applies, and the default insertion
                               // also adds the digit, giving "13.25".
                               return;
                           }
                       }
                   }
               }
           }
           else if (m_iAllowedCharMode == ALLOWCHAR_DIGIT_LETTER)
           {
               // Letter mode re-checks the key; every other mode accepts the key press unchanged
               // here.
               if (this.IsValidInputChar(e.KeyChar))
               {
                   e.Handled = false;
               }
               else
               {
                   e.Handled = true;
               }
           }
       }
       
       /// <summary>
       /// OnLeave
       /// </summary>
       /// <param name="e"></param>
       protected override void OnLeave(EventArgs e)
       {
           // when value is empty or contains a single decimal separator set to zero
           // 如果是输入模式0；只允许输入数字
           if (m_iAllowedCharMode == ALLOWCHAR_DIGIT)
           {
               // Empty text becomes zero in the current format, e.g. "0.00" for DecimalLength 2.
               if (string.IsNullOrEmpty(this.Text))
               {
                   base.Text = (0).ToString(m_valueFormatStr);
               }
               else
               {
                   // Anything else is reparsed and reformatted, so a leftover "-" becomes "0.00"
                   // and "5" becomes "5.00".
                   base.Text = this.Value.ToString(m_valueFormatStr);
               }
           }
           // Normalising before base.OnLeave means Leave handlers already see the formatted text.
           base.OnLeave(e);
        }
       
        /// <summary>
        /// 设置数字格式化字符串
        /// </summary>
        private void SetValueFormatStr()
        {
            // For DecimalLength 3 this yields "F3", which prints 1.5 as "1.500" with the culture's
            // separator.
            m_valueFormatStr = "F" + this.m_decimalLength.ToString();
        }

        /// <summary>
        /// 发送字符键
        /// </summary>
        /// <param name="c"></param>
        private void SendCharKey(char c)
        {
            // The character code goes in WParam with LParam zero, which is what WndProc reads back
            // as iChar; sending to base.WndProc hands it straight to the base message handling,
            // bypassing this class's byte and character checks.
            Message msg = new Message();
            msg.HWnd = this.Handle;
            msg.Msg = WM_CHAR;
            msg.WParam = (IntPtr)c;
            msg.LParam = IntPtr.Zero;
            base.WndProc(ref msg); 
        }

        /// <summary>
        /// 删除文本信息
        /// </summary>
        /// <param name="key"></param>
        private void DeleteText(Keys key)
        {
            //最初光标选择位置
            int iInitialSelectionStart = this.SelectionStart;
            //下移光标
            if (key == Keys.Delete)
            {
                // Delete targets the character to the right of the caret, so its 1-based position
                // is caret + 1; past the end there is nothing to delete.
                iInitialSelectionStart++;
                if (iInitialSelectionStart > this.Text.Length)
                {
                    return;
                }
                // In digit mode a separator is stepped over instead of removed: "1.25" with the
                // caret at 1 and Delete moves from position 2 to 3 and deletes the '2', giving
                // "1.50".
                if ((m_iAllowedCharMode == ALLOWCHAR_DIGIT) && (this.IsSeparator(iInitialSelectionStart - 1)))
                {
                    iInitialSelectionStart++;
                }
            }
            else //往上移一格
            {
                // Backspace targets the character to the left of the caret, whose 1-based position
                // equals the caret; at the start there is none.
                if (iInitialSelectionStart == 0)
                {
                    return;
                }
                // Backspace just after the separator skips left over it: in "1.25" with the caret
                // at 2 it deletes the '1', which turns into "0.25" below.
                if ((m_iAllowedCharMode == ALLOWCHAR_DIGIT) && (this.IsSeparator(iInitialSelectionStart - 1)))
                {
                    iInitialSelectionStart--;
                }
            }

            // Stepping over a separator can land on 0 or past the end; both cases leave the text
            // unchanged.
            if (iInitialSelectionStart == 0 || iInitialSelectionStart > this.Text.Length)
            {
                return;
            }

            if (m_iAllowedCharMode == ALLOWCHAR_DIGIT)
            {
                //小数点当前位置
                int iTailSelectStart = this.Text.IndexOf(m_decimalSeparator);
                //判断是否有-
                bool bHasNegativeMark = (this.Text.IndexOf(m_negativeSign) >= 0) ? true : false;

                //光标在小数点右边时，删除该位并在末尾补0
                if (iInitialSelectionStart > iTailSelectStart && iTailSelectStart >= 0)
                {
                    // A decimal digit is removed and a "0" appended so the decimal count stays
                    // fixed: Backspace at the end of "1.25" gives "1.20" with the caret at 3. Here
                    // iTailSelectStart is the separator's own index, not one past it as in
                    // OnKeyPress.
                    base.Text = this.Text.Substring(0, iInitialSelectionStart - 1) + this.Text.Substring(iInitialSelectionStart, this.Text.Length - iInitialSelectionStart) + "0";
                    this.SelectionStart = iInitialSelectionStart - 1;
                    return;
                }

                //光标选择整数第一位
                if (iInitialSelectionStart == 1)
                {
                    //如果首位为负号
                    if (bHasNegativeMark)
                    {
                        // Position 1 with a sign present removes the sign: "-" becomes "0", "-.5"
                        // becomes "0.5" so a digit still leads the separator, and "-12" becomes
                        // "12".
                        if (this.Text.Length == 1)
                        {
                            base.Text = "0";
                        }
                        else if (iTailSelectStart == 1)
                        {
                            //小于0的情况保留小数点
                            base.Text = "0" + this.Text.Substring(1, this.Text.Length - 1);
                        }
                        else
                        {
                            base.Text = this.Text.Substring(1, this.Text.Length - 1);
                        }

                        this.SelectionStart = 0;

                        return;
                    }
                }

                //大于1的情况不用判断哪个存在在第1位
                if (iInitialSelectionStart == 1)
                {
                    // Without a sign, deleting the only integer digit before the separator, or the
                    // only character, leaves a "0" in its place: "5.25" becomes "0.25" and "5"
                    // becomes "0".
                    if (iTailSelectStart == 1 || this.Text.Length == 1)
                    {
                        base.Text = "0" + this.Text.Substring(1, this.Text.Length - 1);
                        this.SelectionStart = 1;
                        return;
                    }
                }

                //-1时backSpace一下变为-0                
                if (bHasNegativeMark && iInitialSelectionStart == 2 && this.Text.Length == 2)
                {
                    // Backspace on "-1" gives "-0" rather than a bare sign.
                    base.Text = m_negativeSign + "0";
                    this.SelectionStart = 1;
                    return;
                }

                if (bHasNegativeMark && iInitialSelectionStart == 2 && iTailSelectStart == 2)
                {
                    // Likewise "-5.25" loses the 5 but keeps a zero, giving "-0.25".
                    base.Text = m_negativeSign + "0" + this.Text.Substring(2, this.Text.Length - 2);
                    this.SelectionStart = 1;
                    return;
                }

                // Any other digit is simply removed, e.g. "123" with Backspace at caret 2 gives
                // "13" with the caret at 1.
                base.Text = this.Text.Substring(0, iInitialSelectionStart - 1) + this.Text.Substring(iInitialSelectionStart, this.Text.Length - iInitialSelectionStart);
                this.SelectionStart = iInitialSelectionStart - 1;
            }
            else
            {
                // Other modes delete the one character with no placeholder rules.
                base.Text = this.Text.Substring(0, iInitialSelectionStart - 1) + this.Text.Substring(iInitialSelectionStart, this.Text.Length - iInitialSelectionStart);
                this.SelectionStart = iInitialSelectionStart - 1;
            }
        }

        /// <summary>
        /// 清除选择
        /// </summary>
        private void ClearSelection()
        {
            if (this.SelectionLength == 0)
            {
                return;
            }

            // With the whole text selected, digit mode starts again from zero in its format
            // ("0.00" for DecimalLength 2), so the separator and all decimals stay in place.
            if (m_iAllowedCharMode == ALLOWCHAR_DIGIT && this.SelectedText.Length == this.Text.Length)
            {
                base.Text = (0).ToString(m_valueFormatStr);
                return;
            }

            int selectionLength = this.SelectedText.Length;
            //小数点不会被删除，所以这里减去1个长度
            if (m_iAllowedCharMode == ALLOWCHAR_DIGIT && this.SelectedText.IndexOf(m_decimalSeparator) >= 0)
            {
                // Backspace steps over the separator instead of deleting it, so a selection that
                // spans it needs one fewer deletion.
                selectionLength--;
            }

            // Deletion runs leftward from the selection's end. Example: "12.34" with "2.3"
            // selected gives two Backspaces; the first turns "12.34" into "12.40", and the second
            // skips the separator and removes the '2', leaving "1.40".
            this.SelectionStart = this.SelectionStart + this.SelectedText.Length;
            this.SelectionLength = 0;

            //逐位退格删除选中内容
            for (int i = 1; i <= selectionLength; i++)
            {
                this.DeleteText(System.Windows.Forms.Keys.Back);
            }
        }

        /// <summary>
        /// 判断索引处的字符是不是数字格式的分隔符
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool IsSeparator(int index)
        {
            // The index must lie within Text; DeleteText checks the bounds before calling.
            return this.IsSeparator(this.Text[index]);
        }
        /// <summary>
        /// 判断字符是不是数字格式的分隔符
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private bool IsSeparator(char c)
        {
            // Only the decimal separator counts; group separators and the sign do not.
            if (c == m_decimalSeparator)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查字节是否溢出
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private bool CheckByteLengthFlow(string text)
        {
            int temlen = this.GetByteLength(text);
            int len = this.GetByteLength(this.Text);
            int selectlen = this.GetByteLength(this.SelectedText);
            // True means the text would exceed the budget once the selection is replaced: with
            // budget 10, 8 bytes present, 2 selected and "中" (3 bytes) incoming, 8 - 2 + 3 = 9 is
            // allowed.
            return this.m_MaxByteLength < (len - selectlen + temlen);
        }

        private int GetByteLength(string text)
        {
            // Counts UTF-8 bytes, so ASCII characters weigh 1 and common CJK characters weigh 3.
            return Encoding.UTF8.GetBytes(text).Length;
        }

        /// <summary>
        /// 判断合法字符
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private bool IsValidInputChar(char c)
        {
            if (m_iAllowedCharMode == ALLOWCHAR_DIGIT_LETTER)
            {
                // Only ASCII letters, digits and underscore pass, so accented letters or
                // full-width digits are refused.
                string strDefaultAllowedText = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ_";
                if (strDefaultAllowedText.IndexOf(c) >= 0)
                {
                    return true;
                }
                return false;

            }
            else if (m_iAllowedCharMode == ALLOWCHAR_WIN_LEGAL)
            {
                // Here the list holds refused characters; anything not in it, including letters of
                // any script, passes.
                string strDefaultAllowedText = "\\/:*?\"<>|% ";
                if (strDefaultAllowedText.IndexOf(c) == -1)
                {
                    return true;
                }
                return false;
            }
            else if (m_iAllowedCharMode == ALLOWCHAR_DIGIT)
            {
                // char.IsDigit accepts any Unicode decimal digit, not just 0-9; the sign and
                // separator pass only when negatives and decimals are enabled.
                if (char.IsDigit(c))
                {
                    return true;
                }
                else if (m_allowNegative && m_negativeSign == c)
                {
                    return true;
                }
                else if (m_decimalLength > 0 && m_decimalSeparator == c)
                {
                    return true;
                }
                return false;
            }
            else if (m_iAllowedCharMode == ALLOWCHAR_FLOAT)
            {
                // 判断浮点数
                if (char.IsDigit(c) || c.Equals(m_decimalSeparator))
                {
                    // Float mode accepts the separator whatever DecimalLength is, and OnKeyPress
                    // adds no position rules for it.
                    return true;
                }
                else if (m_allowNegative && m_negativeSign == c)
                {
                    return true;
                }
                else if (m_decimalLength > 0 && m_decimalSeparator == c)
                {
                    return true;
                }
                return false;

            }

            // ALLOWCHAR_ANY and any unrecognised mode value accept every character.
            return true;
        }
	    #endregion
    }
}
