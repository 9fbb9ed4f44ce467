/*
 * A dialog that shows one conference user's alias and role for editing. After it closes with OK or
 * Cancel, the caller reads the edited values through AliasName and PowerCode.
 */
using System;
using System.Windows.Forms;

namespace EvneTra
{
    public partial class FormConfUserMod : Form
    {
        #region 会议用户类
          Conference.User m_user = null;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="user">会议用户</param>
        /// <param name="disableRadio">是否屏蔽权限单选框</param>
        public FormConfUserMod(Conference.User user,bool disableRadio=false)
        {
            m_user = user;
            // InitializeComponent must run before the lines below, which write into the controls
            // it creates. The user passed in must not be null.
            InitializeComponent();
            this.tNumEditBoxUsrName.Text = user.aliasName;
            // Admin takes precedence over moderator when both flags are set. This also overwrites
            // the designer's default check on the ordinary-user button.
            if (user.IsAdmin)
            {
                this.radioButtonAdmin.Checked=true;
            }
            else if (user.IsModetator)
            {
                this.radioButtonModerator.Checked = true;
            }
            else
            {
                this.radioButtonUser.Checked = true;
            }
            // While the group is disabled, the radios keep the user's current role, so PowerCode
            // reports that role unchanged.
            this.groupBoxUserRights.Enabled = !disableRadio;
        }
        /// <summary>
        /// 权限编号
        /// </summary>
        public int PowerCode
        {
            get
            {
                // Maps the checked radio to a code: administrator 1, moderator 2, anything else 0.
                if (this.radioButtonAdmin.Checked)
                {
                    return 1;
                }
                else if (this.radioButtonModerator.Checked)
                {
                    return 2;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 用户别名
        /// </summary>
        public string AliasName
        {
            get
            {
                // Returns the text as typed; the designer limits it to 63 bytes.
                return this.tNumEditBoxUsrName.Text;
            }
        }

        private void FormConfUserMod_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);
        }
    }
}
