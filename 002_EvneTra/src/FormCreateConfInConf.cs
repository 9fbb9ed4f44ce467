/*
 * Runs a two-page dialog that builds a new conference from the participants of an existing one.
 * The constructor fills a flat checkbox tree from the given conference's user list before the form
 * is shown. On the first page the user sets a name, a conference mode, a join method and a
 * password. Next validates those fields and moves to the second page, where users are ticked, and
 * OK enforces a selection limit. The caller then reads ConferenceName, BVSDKConferenceMode,
 * Password, ConfAutoStarted and getAllSelectedUser from the closed form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using EvneTra.Properties;

namespace EvneTra
{
    public partial class FormCreateConfInConf : Form
    {
        MonitorGlobalParam m_globalParam = null;

        private const int CONF_PU_ONLINE_IMAGE_IDX = 0;
        private const int CONF_PU_OFFLINE_IMAGE_IDX = 1;
        private const int CONF_IMAGE_IDX = 14;
        private const int CONF_USR_ONLINE_IMAGE_IDX = 15;
        private const int CONF_USR_OFFLINE_IMAGE_IDX = 16;

        Conference.Conf m_nodeConf = null;

        /// <summary>
        /// InitializeComponent must run first so the tree and image lists exist, and both fields
        /// must be assigned before LoadNodeConfUserList, which reads each of them.
        /// </summary>
        public FormCreateConfInConf(Conference.Conf conf, MonitorGlobalParam globalParam)
        {
            InitializeComponent(); 
            m_globalParam = globalParam;
            m_nodeConf = conf;
            LoadNodeConfUserList();
        }

        public string ConferenceName
        {
            get { return tNumEditBoxConfName.Text; }
        }
       
        /// <summary>
        /// Builds a flag value by adding parts: mode (discussion 0, host 1), join method (invite 0,
        /// password 16, free 32), auto-agree 128 and auto-start 256. Host with password join and
        /// both boxes ticked gives 1+16+128+256 = 401. Discussion with free join gives 32, because
        /// choosing discussion disables the auto-start box and so skips both auto flags. If no mode
        /// or no join radio is checked, the result is -1.
        /// </summary>
        public int BVSDKConferenceMode
        {
            get
            {
                int ret = -1;
                if (radioButtonDiscussion.Checked)
                {
                    ret = 0;
                }
                else if (radioButtonHostConference.Checked)
                {
                    ret = 1;
                }
                else
                {
                    return ret;
                }

                if (radioButtonAttendConfInvite.Checked)
                {
                    ret += 0;
                }
                else if (radioButtonAttendConfPsw.Checked)
                {
                    ret += 16;
                }
                else if (radioButtonAttendConfFree.Checked)
                {
                    ret += 32;
                }
                else
                {
                    return -1;
                }

                
                // This tests the auto-start box's Enabled state, not the auto-agree box's. The
                // CheckedChanged handler always sets both Enabled states together, so the two are
                // equivalent here.
                if (radioButtonApplyAutoAgree.Checked && checkBoxConferenceAutoAtart.Enabled)
                {
                    ret += 128;
                }


                if (checkBoxConferenceAutoAtart.Checked && checkBoxConferenceAutoAtart.Enabled)
                {
                    ret += 256;
                }
                else
                {
                    ret += 0;
                }

                return ret;
            }
            
        }

        public string Password
        {
            get { return textBoxPassword.Text; }
        }

        /// <summary>
        /// Returns true only when auto-start is ticked and host mode is chosen, so a ticked box
        /// left over from before switching to discussion does not count.
        /// </summary>
        public bool ConfAutoStarted()
        {
            if (checkBoxConferenceAutoAtart.Checked && radioButtonHostConference.Checked)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// imageListGroupChat already holds images at indices 0–14, so the two user icons appended
        /// here land at 15 and 16, matching CONF_USR_ONLINE_IMAGE_IDX and
        /// CONF_USR_OFFLINE_IMAGE_IDX. Changing the designer list or the order of these adds would
        /// shift those indices.
        /// </summary>
        private void initialImageListGroupChat()
        {
            imageListGroupChat.Images.Add(imageListGroupUser.Images[1]);
            imageListGroupChat.Images.Add(imageListGroupUser.Images[2]);

            imageListGroupUser.Images.Add(Resources.Conference_16);
        }

        private void LoadNodeConfUserList()
        {
            // 初始图标
            this.initialImageListGroupChat();

            //将用户添加到TreeView控件
            this.treeViewConfUser.Nodes.Clear();

            //写入数据
            FormConfAddUser.TreeNodeUsrType userNode;
            // Every node is added at the top level, so the tree stays flat. Online entries are
            // inserted at position 0 and offline ones appended, which puts all online users first,
            // in reverse of their list order. Users that are neither Server nor Client are
            // skipped.
            foreach (Conference.User user in m_nodeConf.userList)
            {
                if (user.type == Conference.User.Type.Server)
                {
                    userNode = new FormConfAddUser.TreeNodeUsrType(FormConfAddUser.TreeNodeUsrType.UserNodeType.Pu);
                    userNode.Name = user.id;

                    // The display ID is the second '_'-separated piece of the id when one exists,
                    // so "A_123" shows "123" and "A_B_C" shows "B". An id with no '_' is shown
                    // whole.
                    string[] strNodeIDTemp = user.id.Split('_');
                    string strPuID = string.Empty;
                    if (strNodeIDTemp.Length < 2)
                    {
                        strPuID = user.id;
                    }
                    else
                    {
                        strPuID = strNodeIDTemp[1];
                    }

                    CuSession.Pu tempPu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, user.id);
                    if (tempPu == null)
                    {
                        // The "[|]" marker separates the black name from the gray suffix when
                        // treeViewConfUser_DrawNode paints the node. If the session has no
                        // matching Pu, the raw id is used as the name.
                        userNode.Text = string.Format("{0}[|]({1})", user.id, strPuID);
                    }
                    else
                    {
                        userNode.Text = string.Format("{0}[|]({1})", tempPu.Name, strPuID);
                    }

                    if (user.StatusCode != 0)
                    {
                        userNode.ImageIndex = userNode.SelectedImageIndex = CONF_PU_ONLINE_IMAGE_IDX;
                        //添加在线用户
                        this.treeViewConfUser.Nodes.Insert(0, userNode);
                    }
                    else
                    {
                        userNode.ImageIndex = userNode.SelectedImageIndex = CONF_PU_OFFLINE_IMAGE_IDX;
                        //添加离线用户
                        this.treeViewConfUser.Nodes.Add(userNode);
                    }
                }
                else if (user.type == Conference.User.Type.Client)
                {
                    //不添加当前登录会话自身的节点
                    if (m_globalParam.currentUser == null || !user.cuUserName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)
                         || !m_globalParam.garnemexSession.DefaultSession.cuId.Equals(user.id, StringComparison.CurrentCultureIgnoreCase)
                        || user.applyID != m_globalParam.garnemexSession.DefaultSession.applyId)
                    {
                        GARNEMEX_UCFG_User_Online cuOnline = new GARNEMEX_UCFG_User_Online();
                        cuOnline.sUserId = user.cuUserName;
                        cuOnline.szDevID = user.id;
                        cuOnline.szAddr = user.cuIp;
                        cuOnline.iApplierID = user.applyID;
                                                
                        userNode = new FormConfAddUser.TreeNodeUsrType(FormConfAddUser.TreeNodeUsrType.UserNodeType.User);
                        userNode.Text = getCuItemText(user);
                        userNode.Name = user.id;
                        // The Tag object is what getAllSelectedUser later casts back for nodes
                        // named with a CU_ or UA_ prefix.
                        userNode.Tag = cuOnline;


                        if (user.StatusCode != 0)
                        {
                            userNode.ImageIndex = userNode.SelectedImageIndex = CONF_USR_ONLINE_IMAGE_IDX;
                            //添加在线用户
                            this.treeViewConfUser.Nodes.Insert(0, userNode);
                        }
                        else
                        {
                            userNode.ImageIndex = userNode.SelectedImageIndex = CONF_USR_OFFLINE_IMAGE_IDX;
                            //添加离线用户
                            this.treeViewConfUser.Nodes.Add(userNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取CU用户列表选项
        /// </summary>
        private string getCuItemText(Conference.User user)
        {
            // The name is looked up first among linked users and then among not-linked users. If
            // neither lookup finds the user, it stays empty, so the text begins with "[|]". Online
            // users also get their apply ID, for example "Alice[|](alice)<3>".
            string strName = "";
            UserGroupInfo.UserInfo tempUser = m_globalParam.userGroupInfo.getUser(user.cuUserName);
            if (tempUser != null)
            {
                strName = tempUser.Name;
            }
            else if (m_nodeConf != null)
            {
                UserGroupInfo.UserInfo notLinkUser = m_globalParam.userGroupInfo.FindNotLinkUser(user.cuUserName);
                if (notLinkUser != null)
                {
                    strName = notLinkUser.Name;
                }
            }
           

            if (user.StatusCode != 0)
            {
                return strName + "[|](" + user.cuUserName + ")<" + user.applyID.ToString() + ">";
            }
            else
            {
                return strName + "[|](" + user.cuUserName + ")";
            }
        }

        private void treeViewConfUser_DrawNode(object sender, System.Windows.Forms.DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }

            string split = "[|]";
            char[] spChar = split.ToCharArray();
            // Split treats '[', '|' and ']' as separate delimiters and drops empty pieces.
            // "Alice[|](alice)<3>" therefore becomes {"Alice", "(alice)<3>"}, while an empty name
            // yields a single piece. Only the first two pieces are ever drawn.
            string[] txt = e.Node.Text.Split(spChar, StringSplitOptions.RemoveEmptyEntries);

            Font nodeFont = this.treeViewConfUser.Font;
            SizeF nodeSize = e.Graphics.MeasureString(txt[0], nodeFont);
            PointF pointText = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - nodeSize.Height) / 2);
            if (txt.Length > 1)
            {
                e.Graphics.DrawString(txt[0], nodeFont, System.Drawing.Brushes.Black, pointText);
                // The gray part starts at the measured width of the name minus 5 pixels, so it
                // sits just after the black name on the same vertically centred baseline.
                e.Graphics.DrawString(txt[1], nodeFont, System.Drawing.Brushes.Gray, new PointF((float)(e.Node.Bounds.Left + (nodeSize.Width - 5)), (float)(e.Node.Bounds.Top + (e.Node.Bounds.Height - nodeSize.Height) / 2)));
            }
            else
            {
                // A single piece is drawn in black. For a root node this happens only while its
                // bounds start at X ≥ 0; for a child node, only while it is indented to the right
                // of its parent.
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X >= 0)
                    {
                        e.Graphics.DrawString(txt[0], nodeFont, System.Drawing.Brushes.Black, pointText);
                    }
                }
                
                if (e.Node.Parent != null && e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    e.Graphics.DrawString(txt[0], nodeFont, System.Drawing.Brushes.Black, pointText);
                }
            }
        }

        private void radioButtonHostConference_CheckedChanged(object sender,EventArgs e)
        {
            // Checking discussion unchecks the host button in the same group box, which raises
            // this handler. Both auto options are therefore disabled in discussion mode and
            // re-enabled in host mode.
            radioButtonApplyAutoAgree.Enabled = !this.radioButtonDiscussion.Checked;
            checkBoxConferenceAutoAtart.Enabled = !this.radioButtonDiscussion.Checked;
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Each failed check shows a message and resets the form's DialogResult to None so the
            // dialog stays open on the first page.
            if (tNumEditBoxConfName.Text.Length == 0)
            {
                //会议名称为空，则提示并不往下执行
                string strInputConfName = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "INPUT_MEETING_NAME", "请输入会议名称");
                SelraRix.CuToInterface.showWinMsgBox(strInputConfName, MessageBoxIcon.Information, MessageBoxButtons.OK);
                this.DialogResult = DialogResult.None;
                return;
            }

            if (radioButtonAttendConfPsw.Checked && textBoxPassword.Text.Length == 0)
            {
                string strPsdNull = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "PSD_NULL", "密码不能为空");
                SelraRix.CuToInterface.showWinMsgBox(strPsdNull,MessageBoxIcon.Error, MessageBoxButtons.OK);
                this.DialogResult = DialogResult.None;
                return;
            }

            // This runs for every join method, so the two password boxes must match even for
            // invite or free join. Two empty boxes pass.
            if (!textBoxPassword.Text.Equals(textBoxPasswordConfirm.Text))
            {
                string strTwoPsdNotEqual = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "TWO_PSD_NOT_EQUAL", "两次密码不一致");
                SelraRix.CuToInterface.showWinMsgBox(strTwoPsdNotEqual, MessageBoxIcon.Error, MessageBoxButtons.OK);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Page two enables OK and Previous and disables Next. buttonPrevious_Click reverses
            // exactly these three states.
            this.tabControlFlowPath.SelectedTab = this.tabPageAddUser;
            this.buttonOK.Enabled = true;
            this.buttonPrevious.Enabled = true;
            this.buttonNext.Enabled = false;
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            this.tabControlFlowPath.SelectedTab = this.tabPageCreateConf;
            this.buttonOK.Enabled = false;
            this.buttonPrevious.Enabled = false;
            this.buttonNext.Enabled = true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            ArrayList noteArray = getAllSelectedNode();

            // buttonOK carries DialogResult.OK, so the form closes with OK unless this resets it.
            // Any selection of 1024 or more nodes keeps the dialog open.
            if (noteArray.Count >= 1024)
            {
                string strOneTimeAdd = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "ONE_TIME_ADD", "一次最多只能添加");
                string strUserNumbers = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "USER_NUMBERS", "个用户");
                SelraRix.CuToInterface.showWinMsgBox(strOneTimeAdd + 1024 + strUserNumbers, MessageBoxIcon.Error, MessageBoxButtons.OK);
                this.DialogResult = DialogResult.None;
                return;
            }
           
        }

        private ArrayList getAllSelectedNode()
        {
            ArrayList array = new ArrayList();
            // Only top-level nodes are inspected, which covers every node because
            // LoadNodeConfUserList never adds children.
            foreach(TreeNode node in treeViewConfUser.Nodes)
            {
                if (node.Checked)
                {
                    array.Add(node);
                }
            }
            return array;
        }

        public ArrayList getAllSelectedUser()
        {
            ArrayList array = new ArrayList();

            for(int i=0; i<treeViewConfUser.Nodes.Count; i++)
            {
                TreeNode node = treeViewConfUser.Nodes[i];
                if (node.Checked)
                {
                    GARNEMEX_Conf_Participator_Info tempUser = new GARNEMEX_Conf_Participator_Info();
                    // Which fields are filled depends on the node name prefix. CU_ and UA_ nodes
                    // copy the details stored in the node's Tag, PU_ nodes supply only their name
                    // as the ID, and ticked nodes with any other name are left out of the result.
                    if (node.Name.StartsWith("CU_") || node.Name.StartsWith("UA_"))
                    {
                        GARNEMEX_UCFG_User_Online cuOnline = (GARNEMEX_UCFG_User_Online)node.Tag;
                        tempUser.szID = cuOnline.szDevID;
                        tempUser.szAddr = cuOnline.szAddr;
                        tempUser.szUserName = cuOnline.sUserId;
                        tempUser.iApplierID = cuOnline.iApplierID;
                    }
                    else if (node.Name.StartsWith("PU_"))
                    {
                        tempUser.szID = node.Name;
                    }
                    else
                    {
                        continue;
                    }
                    
                    // Every returned participant gets status -1 and volume 128, whatever its
                    // online state.
                    tempUser.iStatus = -1;
                    tempUser.iVolume = 128;
                    array.Add(tempUser);
                }
            }
            return array;
        }

		private void FormCreateConfInConf_Load(object sender, EventArgs e)
		{
			// The region is in tab-control coordinates and covers only the page area, from 4,22 at
			// 360×281. The tab header strip lies outside it and is not shown, so pages can be
			// changed only with Next and Previous.
			tabControlFlowPath.Region = new Region(new RectangleF((float)tabPageCreateConf.Left, (float)tabPageCreateConf.Top, (float)tabPageCreateConf.Width, (float)tabPageCreateConf.Height));

			ChangeLanguage();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			Keys key = keyData;

			// Consuming exactly Ctrl+Tab stops keyboard page switching, which would bypass the
			// checks in buttonNext_Click.
			if (key == (Keys.Control | Keys.Tab))
			{
				//禁止使用CTRL+TAB切换页签
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		public virtual void ChangeLanguage()
		{
			SelraRix.MultiLanguage.ReadConvertString(this);

			SelraRix.MultiLanguage.ChangeFont(this);
		}
    }
}
