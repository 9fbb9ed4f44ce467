/*
 * A left-hand navigation strip for a settings dialog: a column of MyLabel entries, each tagged
 * with a SettingType, plus two MyButton overlays that snap onto a label and copy its text.
 * Hovering a label moves btn_view over it. Clicking btn_view moves btn_focus there and raises
 * SelectTabpage with that type, and Load does the same for NORMAL. MyButton finds labels through
 * the static MyLabel.myLabels list, which the constructor must create before InitializeComponent
 * builds the labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
    public partial class SettingDialogLeft : UserControl
    {
        #region variable
        private MyLabel buttonNormal;
        private MyLabel buttonEmap;
        private MyLabel buttonOnlineUpgrade;
        private MyLabel buttonStorage;
        private MyLabel buttonArgument;
        private MyLabel buttonAlarm;
        private MyButton btn_focus;
        private MyButton btn_view;

        private MyLabel   buttonGroupPTT;
        private MyLabel buttonKey;
        #endregion
        /// <summary>
        /// 设置页面类型
        /// </summary>
        public enum SettingType
        {
            /// <summary>
            /// GENERALSETTING has the same value as NORMAL, so the two compare equal.
            /// </summary>
            NORMAL, CONNECTION, STORAGE, EMAP, ALARM, GROUPPTT, ONLINEUPDATE, LOCKPWD, KEY,
            GENERALSETTING = NORMAL
        };

        #region 按钮

        public class MyLabel : Label
        {
            SettingType settingType;
            String descrption;
            /// <summary>
            /// Shared by every MyLabel. Each SettingDialogLeft constructor replaces it, so lookups
            /// see only the labels of the most recently built control.
            /// </summary>
            public static List<MyLabel> myLabels;

            public MyLabel()
            {
                // A label built while the list is null is not registered, and findLabel can never
                // find it.
                if (myLabels != null)
                    myLabels.Add(this);
            }
            public static MyLabel findLabel(SettingType settingType)
            {
                // A linear search that returns the first label of the given type, or null if there
                // is none. The list must not be null here.
                foreach (MyLabel label in myLabels)
                {
                    if (label.EnumSettingType == settingType)
                    {
                        return label;
                    }
                }
                return null;
            }

            [Description("设置类型描述")]
            public String StrTip
            {
                get { return descrption; }
                set
                {
                    descrption = value;
                }
            }

            [Description("设置类型")]
            public SettingType EnumSettingType
            {
                get { return settingType; }
                set
                {
                    settingType = value;
                }
            }
        }

        public class MyButton : Button
        {
            SettingType m_SettingType;
            MyLabel myLabel;
            public MyButton()
            {
                UseVisualStyleBackColor = true;
                this.Visible = false;
            }
            [Description("设置类型")]
            public SettingType settingType
            {
                get { return m_SettingType; }
                set
                {
                    m_SettingType = value;
                    // Every assignment, even of the same value, runs moveTo, so the button is laid
                    // out again.
                    moveTo();
                }
            }
            public void backupAction()
            {
                // Assigning the current type to itself triggers moveTo again, rebuilding size and
                // position from the label.
                settingType = m_SettingType;
            }

            public String getDescription()
            {
                return myLabel.StrTip;
            }
            private void moveTo()
            {
                // Shows the previously covered label again before the button moves. The button
                // hides only when the target label changes, and the last line shows it again.
                if (myLabel != null)
                {
                    myLabel.Visible = true;
                }
                MyLabel intr = myLabel;
                myLabel = MyLabel.findLabel(m_SettingType);
                if (intr != myLabel)
                    this.Visible = false;
                // Example: with a parent 120 wide, the button is 108 wide at x = 6, leaving 6
                // pixels on each side. With no parent, the width is 0.
                int width = 0;
                int dis = 12;
                if (this.Parent != null)
                {
                    width = this.Parent.Width;
                    width -= dis;
                }
                // findLabel must have found a label for m_SettingType, since its size, text and Y
                // are read here.
                this.Size = new Size(width, myLabel.Size.Height);
                this.Text = myLabel.Text;
                this.Location = new Point(dis / 2, myLabel.Location.Y);
                this.Visible = true;
            }
        }
        #endregion

        #region 事件
        public delegate void DelegateSelectTabpage(SettingType settingType);
        /// <summary>
        /// Both the public SelectTabpage event and the private selectTabpage event chain into this
        /// delegate.
        /// </summary>
        private DelegateSelectTabpage selectTabpageHandlers;
        public event DelegateSelectTabpage SelectTabpage
        {
            add { this.selectTabpage += value; }
            remove { this.selectTabpage -= value; }
        }
        #endregion
        public SettingDialogLeft()
        {
            MyLabel.myLabels = new List<MyLabel>();
            InitializeComponent();

            // The upgrade label leaves Controls but stays in MyLabel.myLabels, so findLabel can
            // still return it.
            if (AutoUpdateService.IsSupportAutoUpdate() == false)
                this.Controls.Remove(buttonOnlineUpgrade);

            ChangeLanguage();
        }
        
        #region
        public String getStrTip()
        {
            return btn_focus.getDescription();

        }
        public void doBackAction()
        {
            // Places btn_focus on its current label again and notifies subscribers again with the
            // same type.
            btn_focus.backupAction();
            runSelectTabpage();

        }
        #endregion

        public void hideButton()
        {
            btn_view.Visible = false;
            btn_focus.Visible = false;
        }

        private void runSelectTabpage()
        {
            if (selectTabpageHandlers != null)
                selectTabpageHandlers(btn_focus.settingType);
        }

        #region 界面控件组件
        private event DelegateSelectTabpage selectTabpage
        {
            add { selectTabpageHandlers += value; }
            remove { selectTabpageHandlers -= value; }
        }

        private void btn_view_MouseLeave(object sender, EventArgs e)
        {
            btn_view.Visible = false;
        }

        private void buttonNormal_MouseEnter(object sender, EventArgs e)
        {
            // All MyLabels share this handler; the sender's type moves the hover overlay onto that
            // label.
            MyLabel label = sender as MyLabel;
            btn_view.settingType = label.EnumSettingType;

        }

        private void btn_view_Click(object sender, EventArgs e)
        {
            // Commits the hovered type: btn_focus moves to the same label and the selection is
            // raised.
            SettingType entype = btn_view.settingType;
            btn_focus.settingType = entype;
            runSelectTabpage();
        }



        #endregion

        private void SettingDialogLeft_Load(object sender, EventArgs e)
        {
            // Starts on NORMAL and notifies subscribers once, so a page is selected from the
            // outset.
            btn_focus.settingType = SettingType.NORMAL;
            runSelectTabpage();
        }

        #region 语言转换

        public void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);
        }
        #endregion
    }
}
