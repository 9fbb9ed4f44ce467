/*
 * Combines a text box with a drop-down button that opens a full list popup (PopForm), plus a
 * suggestion popup (PopFitForm) that lists entries matching the typed text. Text changes drive the
 * suggestion popup. Hiding it through hideShowFitForm re-enables Enter-to-login on the attached
 * FormLogin and re-selects the list entry equal to the text, raising SelectionChangeCommitted on a
 * match. Up, Down and Return in the text box are passed on to the suggestion popup. Suggestions
 * stay off until setFormLogin or SetInputType changes the input type from OTHER.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace spLoginControlLib
{
    public partial class LoginPannel : UserControl
    {
        public PictureBox PBUpDown;
        /// <summary>
        /// True while the full list is open from the button; pbUpDown_MouseDown toggles it, and
        /// while it is true hovering does not swap the button image.
        /// </summary>
        public bool IsMouseDown;
        internal CPopForm PopForm;
        internal CPopAdaptForm PopFitForm;
        public TextBox TbxText;
        /// <summary>
        /// The constructor subscribes LoginPannel_ItemClick, so invoking this with an item's text
        /// copies that text into the text box.
        /// </summary>
        public DItemClick ItemClick;
        /// <summary>
        /// Raised with the item text as sender and null event args.
        /// </summary>
        public event EventHandler SelectionChangeCommitted;
        /// <summary>
        /// Relayed from the inner text box with the text box as sender; Leave below works the same
        /// way.
        /// </summary>
        public event EventHandler Enter;
        public event EventHandler Leave;

        private char[] charsToTrim = { '.', ' ' };
        /// <summary>
        /// When false, the next TextChanged shows no suggestions and then sets it back to true, so
        /// a single programmatic change (such as an item click) does not pop suggestions.
        /// </summary>
        private bool isNeedToScan;
        /// <summary>
        /// Defaults to OTHER, which disables suggestions until setFormLogin or SetInputType is
        /// called.
        /// </summary>
        private EInputType eInputType;

        public delegate void DItemClick(string itemData, ItemClickType type);

        public enum EInputType
        {
            OTHER = 0,
            SERVER_IP = 1,
            NeedToScan = 2,
        }

        /// <summary>
        /// Stays null until setFormLogin; while null, the Text setter does no scan and the popups
        /// send no notifications to a login form.
        /// </summary>
        private FormLogin m_FormLogin;
        public LoginPannel()
        {
            InitializeComponent();
            PopForm = new CPopForm();
            PopForm.RootForm = this;
            IsMouseDown = false;


            PopFitForm = new CPopAdaptForm();
            PopFitForm.RootForm = this;
            // Hovering over the suggestion popup gives it focus, and leaving it returns focus to
            // the text box so typing can continue.
            PopFitForm.MouseCaptureChanged += new EventHandler(PopFitForm_MouseCaptureChanged);
            PopFitForm.MouseHover += new EventHandler(PopFitForm_MouseHover);
            PopFitForm.MouseLeave += new EventHandler(PopFitForm_MouseLeave);


            ItemClick += new DItemClick(LoginPannel_ItemClick);

            m_bAutoInputText = false;
        }

        private void PopFitForm_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (PopFitForm.Focused)
            {
                PopFitForm.clearBackgroundColor();
            }
        }

        private void PopFitForm_MouseLeave(object sender, EventArgs e)
        {
            TbxText.Focus();
        }

        private void PopFitForm_MouseHover(object sender, EventArgs e)
        {
            PopFitForm.Focus();
        }
        /// <summary>
        /// Ignores null. Clears isNeedToScan before setting the text so the TextChanged this
        /// triggers does not reopen suggestions.
        /// </summary>
        private void LoginPannel_ItemClick(string itemData, ItemClickType type)
        {
            if (itemData != null)
            {
                isNeedToScan = false;
                TbxText.Text = itemData;
                if (SelectionChangeCommitted != null)
                {
                    SelectionChangeCommitted(itemData, null);
                }
                TbxText.Focus();
            }
        }



        /// <summary>
        /// Fixes the height at 25 and makes the button a square the height of the text box,
        /// overlapping the text box's right edge by 2px. For example, with width 152 and a 21px
        /// text box: button 21x21, text box width 131, button at x=129.
        /// </summary>
        private void LoginPannel_Load(object sender, EventArgs e)
        {
            this.IsMouseDown = false;
            this.Height = 25;
            this.PBUpDown.Height = this.PBUpDown.Width = this.TbxText.Height;
            this.TbxText.Width = this.Width - this.PBUpDown.Width;
            this.TbxText.Location = new Point(0, 0);
            this.PBUpDown.Location = new Point(this.TbxText.Width - 2, 0);

            this.PBUpDown.Image = Resources.login_inputbtn_normal;

            MultiLanguage.ChangeFont(this);
        }

        private void pbUpDown_MouseEnter(object sender, EventArgs e)
        {
            if (this.IsMouseDown == false)
                this.PBUpDown.Image = Resources.login_inputbtn_highlight;
        }

        private void pbUpDown_MouseLeave(object sender, EventArgs e)
        {
            if (this.IsMouseDown == false)
                this.PBUpDown.Image = Resources.login_inputbtn_normal;
        }

        /// <summary>
        /// Decides whether this click should close or open the list. A list focus loss within 50 ms
        /// counts as caused by this same click, so the open state is kept and the click closes it.
        /// An older focus loss means the list closed some other way, so the state is reset and the
        /// click reopens it. Example: focus lost at 1000 ms, click at 1030 ms, diff 30 &lt; 50,
        /// IsMouseDown stays true, list hides.
        /// </summary>
        private void pbUpDown_MouseDown(object sender, MouseEventArgs e)
        {

            {
                long lostFocusTime = this.PopForm.ltvList.LostFocusTime;
                // Milliseconds derived from DateTime ticks; the comparison requires LostFocusTime
                // to be in the same unit.
                long now      = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
                bool bTrigger = ((now - lostFocusTime) < 50) ? true : false;
                System.Console.WriteLine("lostFocusTime:" + lostFocusTime + "  now:" + now + " diff:" + (now - lostFocusTime));
                if (bTrigger)
                {
                    System.Console.WriteLine("鼠标触发失去焦点");
                }
                else
                {
                    System.Console.WriteLine("其他触发失去焦点");
                    this.IsMouseDown = false;
                }
            }

            if (this.IsMouseDown == true)
            {
                this.IsMouseDown = false;
                this.PopForm.Hide();
                this.PBUpDown.Image = Resources.login_inputbtn_normal;
            }
            else
            {
                this.IsMouseDown = true;
                this.PBUpDown.Image = Resources.login_inputbtn_down;

                // Opens the list 5px narrower than the control and closes any suggestion popup so
                // both are never shown at once.
                this.PopForm.Width = this.Width - 5;
                this.PopForm.Show();

                this.hideShowFitForm();

                Point itemPopUp = this.TbxText.Location;
                // Just below the text box, 1px right, converted to screen coordinates because the
                // popup is a separate form.
                Point location = new Point(itemPopUp.X + 1, this.TbxText.Location.Y + this.TbxText.Height);
                this.PopForm.Location = this.PointToScreen(location);

            }

        }

        private void PBUpDown_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Exposes the full list's nodes directly; adding to this collection fills the drop-down.
        /// </summary>
        public TreeNodeCollection Items
        {
            get { return this.PopForm.ltvList.Nodes; }
        }


        /// <summary>
        /// The getter returns trimmed text, but the setter stores the value unchanged. The setter
        /// rescans for a matching item only when a login form is attached.
        /// </summary>
        public string Text
        {
            get
            {
                return this.TbxText.Text.Trim(this.charsToTrim);
            }
            set
            {
                TbxText.Text = value;
                if ( m_FormLogin != null )
                    this.scanServerIp();
            }
        }

        /// <summary>
        /// Compares the exact, untrimmed node text.
        /// </summary>
        public void RemoveItem(string itemData)
        {
            for (int i = 0; i < PopForm.ltvList.Nodes.Count; i++)
            {
                if (PopForm.ltvList.Nodes[i].Text.Equals(itemData))
                {
                    PopForm.ltvList.Nodes.RemoveAt(i);
                }
            }
        }


        /// <summary>
        /// Returns -1 when nothing is selected. The setter ignores out-of-range values and copies
        /// the item text into the text box, which raises TextChanged.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (this.PopForm.ltvList.SelectedNode == null)
                    return -1;
                else
                    return this.PopForm.ltvList.SelectedNode.Index;
            }
            set
            {
                if (value >= 0 && value < this.PopForm.ltvList.Nodes.Count)
                {
                    this.PopForm.ltvList.SelectedNode = this.PopForm.ltvList.Nodes[value];
                    this.TbxText.Text = this.PopForm.ltvList.Nodes[value].Text;
                }
            }
        }

        /// <summary>
        /// The setter clears the selection first, so with no match (or a null value) nothing stays
        /// selected; with duplicates the last match wins.
        /// </summary>
        public string SelectedItem
        {
            get
            {
                if (this.PopForm.ltvList.SelectedNode == null)
                    return null;
                else
                    return this.PopForm.ltvList.SelectedNode.Text;
            }
            set
            {
                this.PopForm.ltvList.SelectedNode = null;
                for (int i = 0; i < this.PopForm.ltvList.Nodes.Count; i++)
                {
                    TreeNode item = this.PopForm.ltvList.Nodes[i];
                    if (item.Text.Equals(value))
                    {
                        this.PopForm.ltvList.SelectedNode = item;
                    }
                }
            }
        }

        public override Color ForeColor
        {
            get
            {
                return TbxText.ForeColor;
            }
            set
            {
                TbxText.ForeColor = value;
            }
        }

        private void TbxText_Enter(object sender, EventArgs e)
        {
            if (Enter != null)
                Enter(sender, e);
        }

        private void TbxText_Leave(object sender, EventArgs e)
        {
            if (Leave != null)
                Leave(sender, e);
        }

        public void HideListView()
        {
            PopForm.Hide();
        }

        /// <summary>
        /// Subscribers attach straight to the inner text box's TextChanged.
        /// </summary>
        public event EventHandler TextChanged
        {
            add
            {
                this.TbxText.TextChanged += value;
            }
            remove
            {
                this.TbxText.TextChanged -= value;
            }
        }

        public void IsEnableFitScan(bool isEnable)
        {
            if ( isNeedToScan != isEnable )
                isNeedToScan = isEnable;
        }

        /// <summary>
        /// Attaching a login form also switches the control to SERVER_IP mode, enabling
        /// suggestions.
        /// </summary>
        public void setFormLogin(FormLogin formLogin)
        {
            m_FormLogin = formLogin;

            eInputType = EInputType.SERVER_IP;
        }




        public delegate void MyDelegate();
        /// <summary>
        /// Raised at the end of every TbxText_TextChanged, after popup handling.
        /// </summary>
        public event MyDelegate TextChangedEvent;

        private bool m_bAutoInputText;
        public TreeNode SelectedNode
        {
            get { return PopForm.ltvList.SelectedNode; }
            set { PopForm.ltvList.SelectedNode = value; }
        }
        /// <summary>
        /// TextChanged fires synchronously inside the assignment, so the flag is set while the
        /// handler runs and makes it treat the text as having no partial match, hiding suggestions.
        /// </summary>
        public void AutoInputText(string text)
        {
            m_bAutoInputText = true;
            this.TbxText.Text = text;
            m_bAutoInputText = false;
        }

        /// <summary>
        /// Tracks whether the suggestion popup is shown; showPopFitForm and hideShowFitForm rely on
        /// it to act only on a state change.
        /// </summary>
        private bool isShowFitForm = false;
        private void TbxText_TextChanged(object sender, EventArgs e)
        {
            bool haveSameIpInList = false;
            foreach (TreeNode treeNode in PopForm.ltvList.Nodes)
            {
                if (treeNode.Text.Length > 0 && treeNode.Text.StartsWith(Text) && treeNode.Text != Text)
                    haveSameIpInList = true;
            }
            if (m_bAutoInputText == true)
                haveSameIpInList = false;

            // Needs SERVER_IP or NeedToScan mode, scanning enabled, a partial match and more than
            // one list item.
            if ((eInputType == EInputType.SERVER_IP || eInputType == EInputType.NeedToScan) && isNeedToScan == true
                && haveSameIpInList == true && PopForm.ltvList.Nodes.Count > 1 )
            {
                List<string> ipStringList = new List<string>();
                foreach (TreeNode treeNode in PopForm.ltvList.Nodes)
                {
                    // The two tests together accept any item that contains the text anywhere, not
                    // only as a prefix.
                    if (treeNode.Text.StartsWith(Text) || (treeNode.Text.StartsWith(Text) == false && treeNode.Text.Contains(Text)))
                    {
                        if (treeNode.Text != Text)
                            ipStringList.Add(treeNode.Text);
                    }
                }
                if (ipStringList.Count > 0 && Text.Trim().Length > 0)
                {
                    this.showPopFitForm(ipStringList);
                    PopFitForm.ltvList.SelectedNode = null;
                    this.TbxText.Focus();
                }
                else
                {
                    // Setting the flag first forces hideShowFitForm into its hide branch, so
                    // Enter-to-login is re-enabled and the scan runs even if no popup was shown.
                    this.isShowFitForm = true;
                    hideShowFitForm();
                }
            }
            else if (haveSameIpInList == false)
            {
                this.isShowFitForm = true;
                hideShowFitForm();
            }

            // Re-arms suggestions after a change that was exempted by clearing isNeedToScan.
            if (isNeedToScan == false)
                isNeedToScan = true;
            if (TextChangedEvent != null)
                TextChangedEvent();
        }


        /// <summary>
        /// 暂时功能是弹出IP模糊搜索显示列表的
        /// </summary>
        private void showPopFitForm(List<string> ipStringList)
        {
            // Refills the suggestions on every call, but only sizes, shows and positions the popup
            // when it is not already shown; each call disables Enter-to-login on the form.
            PopFitForm.ltvList.Nodes.Clear();
            for (int j = 0; j < ipStringList.Count; j++)
                PopFitForm.ltvList.Nodes.Add(ipStringList[j]);
            if (false == isShowFitForm)
            {
                PopFitForm.Width = TbxText.Width;
                Point itemPopUp = TbxText.Location;
                Point location = new Point(itemPopUp.X + 1, this.TbxText.Location.Y + this.TbxText.Height);

                // The form is shown before its location is set, placed below the text box like the
                // full list.
                PopFitForm.Show();
                PopFitForm.Location = this.PointToScreen(location);
                this.isShowFitForm = true;
                if ( m_FormLogin != null )
                    m_FormLogin.resetLocationChange();
            }
            if ( m_FormLogin != null )
                m_FormLogin.isEnableEnterLogin(false);
        }

        /// <summary>
        /// Does nothing unless the suggestion popup is flagged as shown.
        /// </summary>
        public void hideShowFitForm()
        {
            if (isShowFitForm == true)
            {
                PopFitForm.Hide();
                this.isShowFitForm = false;
                if ( m_FormLogin != null )
                    m_FormLogin.isEnableEnterLogin(true);
                this.scanServerIp();
            }
        }

        /// <summary>
        /// Selects the list item equal to the trimmed text; SelectionChangeCommitted is raised only
        /// when such an item exists.
        /// </summary>
        public void scanServerIp()
        {
            if (Text.Length > 0)
            {
                this.SelectedItem = Text;
                if (PopForm.ltvList.SelectedNode != null)
                {
                    if (SelectionChangeCommitted != null)
                    {
                        SelectionChangeCommitted(this.Text, null);
                    }
                }
            }
        }



        /// <summary>
        /// Only Up, Down and Return are handled; other keys reach the text box normally.
        /// </summary>
        private void TbxText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
            {
            
                this.procKeyDown(e.KeyCode);
            }
        }

        private void procKeyDown(Keys key)
        {
            if (key == Keys.Return)
            {
                // When the suggestion popup returns a value, it replaces the text, which raises
                // TextChanged, and the caret moves to the end.
                string serverIP = PopFitForm.getServerIP();
                if (serverIP != null)
                {
                    Text = serverIP;
                    TbxText.SelectionStart = Text.Length;
                }
                this.hideShowFitForm();
            }

            if (key == Keys.Up || key == Keys.Down)
            {
                PopFitForm.procKeyDown(key);
            }
        }

        /// <summary>
        /// Puts the caret back at the end of the text after Up or Down.
        /// </summary>
        private void TbxText_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                TbxText.SelectionStart = Text.Length;
            }
        }

        /// <summary>
        /// Enables suggestions without attaching a login form.
        /// </summary>
        public void SetInputType()
        {
            eInputType = EInputType.NeedToScan;
        }

        /// <summary>
        /// Unlike hideShowFitForm, this hides unconditionally and neither re-enables Enter-to-login
        /// nor rescans.
        /// </summary>
        public void HideShowFitFormForAll()
        {
            PopFitForm.Hide();
            this.isShowFitForm = false;
        }
    }
}
