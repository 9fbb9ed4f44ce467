using System;
using System.Windows.Forms;

namespace SelraRix
{
    /// <summary>
    /// A text box that takes digits only; TextValue is its number, kept between MinTextValue and
    /// MaxTextValue, and DefaultTextValue when the box is left empty.
    /// </summary>
    public class DigitTextBox : TextBox
    {
        private int m_defaultTextValue = 0;

        public int MinTextValue { get; set; }

        public int MaxTextValue { get; set; } = int.MaxValue;

        public int DefaultTextValue
        {
            get { return m_defaultTextValue; }
            set
            {
                m_defaultTextValue = value;
                if (Text.Length == 0)
                {
                    Text = value.ToString();
                }
            }
        }

        public int TextValue
        {
            get
            {
                int value;
                return int.TryParse(Text, out value) ? value : m_defaultTextValue;
            }
            set { Text = value.ToString(); }
        }

        /// <summary>True when the box is empty or holds a number between MinTextValue and MaxTextValue.</summary>
        public bool ValueValid
        {
            get
            {
                int value;
                return Text.Length == 0 || (int.TryParse(Text, out value) && value >= MinTextValue && value <= MaxTextValue);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            int value = TextValue;
            if (value < MinTextValue)
            {
                value = MinTextValue;
            }
            if (value > MaxTextValue)
            {
                value = MaxTextValue;
            }
            TextValue = value;
            base.OnLeave(e);
        }
    }
}
