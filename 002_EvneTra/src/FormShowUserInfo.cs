/*
 * Fills a read-only profile dialog for one account. The constructor stores that account, and
 * showUserInfo and GetConfParticipatorDefaultConf write their fields only when the passed id
 * equals it, so data for any other user is ignored. The department line is built by walking the
 * group's parent chain. onLogout clears the account, so later calls fill nothing, and then closes
 * the form.
 */
using System;
using System.Windows.Forms;
using BrariDex;

namespace EvneTra
{
    //用户信息界面
    public partial class FormShowUserInfo : Form
    {
        public FormShowUserInfo(string userAccount)
        {
            InitializeComponent();
            m_CurrentUserAccount = userAccount;
        }

        /// <summary>
        /// 显示用户信息
        /// </summary>
        /// <param name="userInfo"></param>
        public void showUserInfo(SelraRix.UserGroupInfo.UserInfo userInfo)
        {
            // The match is an exact, case-sensitive string comparison, and an empty stored account
            // never matches.
            if (!String.IsNullOrEmpty(m_CurrentUserAccount) && m_CurrentUserAccount.Equals(userInfo.id))
            {
                this.textBoxUserName.Text = userInfo.name;
                this.textBoxUserId.Text = userInfo.id;
                this.textBoxUserPosition.Text = userInfo.position;
                this.textBoxPhone.Text = userInfo.phone;
                this.textBoxEmail.Text = userInfo.email;
                if (userInfo.groupInfo != null)
                {
                    // Starts empty because GetPreGroupName prepends each ancestor's name to
                    // whatever is already there.
                    string pregroup = "";
                    GetPreGroupName(userInfo.groupInfo, ref pregroup);
                    this.textBoxPreGroup.Text = pregroup;
                }
                else
                {
                    this.textBoxPreGroup.Text = "";
                }
            }
        }

        /// <summary>
        /// Builds the path from root to leaf by prepending. For example, "Dev" with parent
        /// "R&amp;D" gives "Dev", then " / Dev", then "R&amp;D / Dev".
        /// </summary>
        void GetPreGroupName(SelraRix.UserGroupInfo.GroupInfo parentGroup,ref string name)
        {
            if (parentGroup != null)
            {
                name = name.Insert(0, parentGroup.Name);
                // The separator is added only when a parent exists, so the path never starts with
                // " / ".
                if (parentGroup.parentInfo!=null)
                {
                    name = name.Insert(0, " / ");
                    GetPreGroupName(parentGroup.parentInfo, ref name);
                }
            }
        }

        /// <summary>
        /// 会议参会人初始化配置参数(指向该用户的默认会议)
        /// szTargetID:参会人的ID
        /// </summary>
        /// <param name="conf"></param>
        public void GetConfParticipatorDefaultConf(SelraRix.GARNEMEX_Conf_BaseInfo conf, string szTargetID)
        {
            // Uses the same account check as showUserInfo, so the default meeting of another
            // participant is not shown.
            if (!String.IsNullOrEmpty(m_CurrentUserAccount) && m_CurrentUserAccount.Equals(szTargetID))
            {
                this.textBoxDefaultConf.Text = conf.szName+ "(" +conf.szID+ ")";
            }
        }

        private void FormShowUserInfo_Load(object sender, EventArgs e)
        {
            // Translates the labels when the form loads rather than in the constructor.
            this.ChangeLanguage();
        }

        public void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        public void onLogout()
        {
            this.m_CurrentUserAccount = null;
            this.Close();
        }
    }
}
