using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SelraRix
{
    /// <summary>
    /// UI text by section and key. Creating an instance on a file makes it the file that the static
    /// calls read: first config.ini (section cu_config, key language gives the language file), then
    /// Language\&lt;language&gt;.lang. A key that no file holds gives the caller's text back.
    /// </summary>
    public class MultiLanguage
    {
        public enum LanguageType
        {
            Chinese,
            English,
            Arabic,
            Indonesia,
            Uzbek,
            Russian,
            LanguageCN,
            LanguageTw,
            LanguageAmE,
            LanguageItalian,
            Languageuzbek,
            LanguagePolish,
            LanguageRussian
        }

        public const string SECTION_PROMPT = "Prompt";
        public const string KEY_CREATE_MSGREC_DATANASE_FAILD = "CreateMsgRecDatabaseFailed";
        public const string KEY_CREATE_MAP_CONFIG = "CreateMapConfig";
        private const string SECTION_DYNAMIC = "DynamicString";

        private static string languageFile = null;
        private static string softwareName = null;
        private static LanguageType languageType = LanguageType.LanguageCN;

        public MultiLanguage(string fileName)
        {
            languageFile = fileName;
            string name = Path.GetFileName(fileName.Replace('\\', '/'));
            if (name.EndsWith(".lang", StringComparison.OrdinalIgnoreCase))
            {
                ELanguageType = TypeOfFile(name);
            }
        }

        private static LanguageType TypeOfFile(string name)
        {
            switch (name)
            {
                case "English.lang": return LanguageType.LanguageAmE;
                case "Italian.lang": return LanguageType.LanguageItalian;
                case "O'zbek.lang": return LanguageType.Languageuzbek;
                case "Polish.lang": return LanguageType.LanguagePolish;
                case "Russian.lang": return LanguageType.LanguageRussian;
                case "TradiChinese.lang": return LanguageType.LanguageTw;
                default: return LanguageType.LanguageCN;
            }
        }

        public static LanguageType ELanguageType
        {
            get { return languageType; }
            set { languageType = value; }
        }

        public static bool bEnglish
        {
            get { return languageType == LanguageType.English || languageType == LanguageType.LanguageAmE; }
        }

        public static bool Russian
        {
            get { return languageType == LanguageType.Russian || languageType == LanguageType.LanguageRussian; }
        }

        /// <summary>
        /// The name the user gave the software stands for the product name in every text.
        /// </summary>
        public static void setSoftwareName(string name)
        {
            softwareName = name;
        }

        public static string ConvertString(string section, string key, string defaultText)
        {
            string text = defaultText;
            if (languageFile != null && !string.IsNullOrEmpty(section) && !string.IsNullOrEmpty(key))
            {
                text = IniFileAdapter.GetIniKeyValue(section, key, defaultText, 4096, languageFile);
            }
            if (text != null && !string.IsNullOrEmpty(softwareName))
            {
                text = text.Replace(BVSDKAdapter.PRODUCT_NAME_DEFAULT, softwareName);
            }
            return text;
        }

        /// <summary>
        /// Empty when the key is absent, so the caller can keep its own text.
        /// </summary>
        public static string ConvertString(string section, string key)
        {
            return ConvertString(section, key, "");
        }

        /// <summary>
        /// A status number looked up as its text; the number itself when the key is absent.
        /// </summary>
        public static string ConvertString(string section, int key, int defaultValue)
        {
            return ConvertString(section, key.ToString(), defaultValue.ToString());
        }

        /// <summary>
        /// The text is its own key.
        /// </summary>
        public static string ConvertString2(string section, string text)
        {
            return ConvertString(section, text, text);
        }

        public static string ConvertDynamicString(string key)
        {
            return ConvertString(SECTION_DYNAMIC, key, key);
        }

        /// <summary>
        /// Relabels a form or control and everything in it: the section is the control's name, the
        /// keys are "name.Ct" (text), "name.ColHeader" (list column), "name.TSMI" (menu item) and
        /// "name.DGVTBCHeader" (grid column).
        /// </summary>
        public static void ReadConvertString(Control control)
        {
            string section = string.IsNullOrEmpty(control.Name) ? control.GetType().Name : control.Name;
            if (control is Form)
            {
                control.Text = ConvertString(section, section + ".Ct", control.Text);
            }
            ReadControls(section, control);
            if (control is Form && ((Form)control).MainMenuStrip != null)
            {
                ReadItems(section, ((Form)control).MainMenuStrip.Items);
            }
            if (control.ContextMenuStrip != null)
            {
                ReadItems(section, control.ContextMenuStrip.Items);
            }
        }

        private static void ReadControls(string section, Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                // unchanged text is not written back: a DateTimePicker would move to midnight
                string text = string.IsNullOrEmpty(c.Name) ? c.Text : ConvertString(section, c.Name + ".Ct", c.Text);
                if (text != c.Text)
                {
                    c.Text = text;
                }
                if (c is ListView)
                {
                    foreach (ColumnHeader col in ((ListView)c).Columns)
                    {
                        if (!string.IsNullOrEmpty(col.Name))
                        {
                            col.Text = ConvertString(section, col.Name + ".ColHeader", col.Text);
                        }
                    }
                }
                else if (c is DataGridView)
                {
                    foreach (DataGridViewColumn col in ((DataGridView)c).Columns)
                    {
                        col.HeaderText = ConvertString(section, col.Name + ".DGVTBCHeader", col.HeaderText);
                    }
                }
                else if (c is ToolStrip)
                {
                    ReadItems(section, ((ToolStrip)c).Items);
                }
                if (c.ContextMenuStrip != null)
                {
                    ReadItems(section, c.ContextMenuStrip.Items);
                }
                ReadControls(section, c);
            }
        }

        private static void ReadItems(string section, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    item.Text = ConvertString(section, item.Name + ".TSMI", item.Text);
                }
                if (item is ToolStripDropDownItem)
                {
                    ReadItems(section, ((ToolStripDropDownItem)item).DropDownItems);
                }
            }
        }

        /// <summary>
        /// Russian and English texts take the fonts that show them (the login form's choice); Chinese
        /// keeps the designer's fonts.
        /// </summary>
        public static void ChangeFont(Control control)
        {
            string family = null;
            if (Russian)
            {
                family = "Tahoma";
            }
            if (bEnglish)
            {
                family = "Microsoft YaHei";
            }
            if (family != null)
            {
                SetFont(control, family);
            }
        }

        private static void SetFont(Control control, string family)
        {
            Font font = control.Font;
            if (font.Name != family)
            {
                control.Font = new Font(family, font.Size, font.Style, font.Unit);
            }
            foreach (Control c in control.Controls)
            {
                SetFont(c, family);
            }
        }
    }
}
