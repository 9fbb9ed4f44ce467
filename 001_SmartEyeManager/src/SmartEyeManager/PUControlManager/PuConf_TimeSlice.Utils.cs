/*
 * Nested helper types that pair a day or period value with its translated text. The two Label
 * subclasses rewrite their Text whenever the value is assigned. The two wrapper classes are the
 * items the combo boxes hold: they show the translated name through ToString and convert
 * implicitly from the raw enum, so the constructor can add items with a cast.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SelraRix;
namespace SmartEyeManager.PUControlManager
{
    partial class PuConf_TimeSlice
    {
        #region "class LabelEx"
        private class WeekLabel : Label
        {
            private Enum_Week _eWeek;

            [Category("Week"),
            Description("描述星期"),
            DefaultValue("E_SUNDAY")]
            public Enum_Week eWeek
            {
                get { return _eWeek; }
                set
                {
                    _eWeek = value;
                    // Assigning a day also rewrites Text with its translation, so the caption
                    // always follows the value; PeriodLabel does the same for periods.
                    Text = LabelExtensions.EnumTranslate(_eWeek);
                }
            }
        }

        private class PeriodLabel : Label
        {
            private Enum_Period _ePeriod;

            [Category("Period"),
            Description("描述时间段"),
            DefaultValue("First")]
            public Enum_Period ePeriod
            {
                get { return _ePeriod; }
                set
                {
                    _ePeriod = value;
                    Text = LabelExtensions.EnumTranslate(_ePeriod);
                }
            }
        }

        private class Enum_WeekC
        {
            public Enum_Week EWeek;

            public Enum_WeekC(Enum_Week eWeek)
            {
                EWeek = eWeek;
            }

            public override string ToString()
            {
                return LabelExtensions.EnumTranslate(EWeek);
            }

            /// <summary>
            /// Every conversion builds a new wrapper, so two wrappers for the same day are
            /// different objects; the combo box lookups therefore compare EWeek rather than
            /// references.
            /// </summary>
            public static implicit operator Enum_WeekC(Enum_Week eWeek)
            {
                return new Enum_WeekC(eWeek);
            }
        }

        private class Enum_PeriodC
        {
            public Enum_Period EPeriod;

            public Enum_PeriodC(Enum_Period ePeriod)
            {
                EPeriod = ePeriod;
            }

            public override string ToString()
            {
                return LabelExtensions.EnumTranslate(EPeriod);
            }

            public static implicit operator Enum_PeriodC(Enum_Period ePeriod)
            {
                return new Enum_PeriodC(ePeriod);
            }
        }
        #endregion label_ex
    }
}
