/*
 * Collects an ID, name and description for a new device group under a given parent ID, and lets
 * the user check which devices from the session's device list belong to it. The constructor fills
 * a checkbox tree with one node per device, keyed by its full id and labelled "name[|](suffix)".
 * The two owner-draw handlers split that label to draw the name in black and the suffix in gray.
 * Typing in the query box fills a second tree with copies of the matching nodes, and each copy
 * keeps its original in Tag so that clicks can carry the check state back. Closing with OK runs
 * checkValid and cancels the close if any check fails; the caller then reads GroupID, GroupName,
 * GroupDescription and PuNameList.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using static SelraRix.CuSession;

namespace SmartEyeManager.PUControlManager
{
    using SelraRix;
    using SmartEyeManager.Properties;
    using System.Drawing;
    using System.ComponentModel;

    public class FormCreateRemotePuGroup : Form
    {
        /// <summary>
        /// Indexes into imageListPu for online and offline devices; they must match the order of
        /// the images loaded in InitializeComponent.
        /// </summary>
        public const int IMAGE_IDX_PU_ON = 0;
        public const int IMAGE_IDX_PU_OFF = 1;
        /// <summary>
        /// Shared state that supplies the device session (device list and per-id lookup) and the
        /// existing remote groups used for the duplicate-ID check.
        /// </summary>
        private ManagerGlobalParam m_globalParam;

        private System.ComponentModel.IContainer components;
        private TNumEditBox tNumEditBoxID;
        private Label label1;
        private Label label2;
        private TNumEditBox tNumEditBoxGroupName;
        private Label label3;
        private TNumEditBox tNumEditBoxParentId;
        private Label label4;
        private TextBox textBoxDescription;
        private Button buttonOK;
        private Button buttonCancel;
        private TreeViewEx treeViewExPuList;
        private ImageList imageListPu;
        private Label labelCloseQuery;
        private TextBox textBoxQueryContent;
        private TreeViewEx treeViewExSearchDisplay;

        /// <summary>
        /// parentId is only displayed, because its edit box is disabled, and it is not read back by
        /// any property here.
        /// </summary>
        public FormCreateRemotePuGroup(string parentId, ManagerGlobalParam global)
        {
            this.InitializeComponent();

            this.tNumEditBoxParentId.Text = parentId;
            this.m_globalParam = global;
            this.treeViewExPuList.TreeViewNodeSorter = new TreeNodeSorter();
            this.treeViewExSearchDisplay.TreeViewNodeSorter = new TreeNodeSorter();
            TreeNode node;
            foreach (Pu pu in m_globalParam.garnemexSession.PuList)
            {
                node = new TreeNode();
                // Example: id "ab_12" gives ["ab","12"], so the label shows "12"; an id with no
                // '_' is shown whole; "a_b_c" shows only "b".
                string[] strArr = pu.id.Split('_');
                string strPuId = string.Empty;
                if (strArr.Length < 2)
                {
                    strPuId = pu.id;
                }
                else
                {
                    strPuId = strArr[1];
                }
                // The draw handlers split this text on each of '[', '|' and ']' and drop empty
                // parts, so "Cam[|](12)" is drawn as "Cam" followed by "(12)".
                node.Text = string.Format("{0}[|]({1})", pu.Name, strPuId);
                // Name keeps the full, unsplit id; PuNameList returns it and checkValid looks
                // devices up by it.
                node.Name = pu.id;
                if (true == pu.onlineStatus)
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_PU_ON;
                }
                else
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_PU_OFF;
                }

                this.treeViewExPuList.Nodes.Add(node);
            }
            // Sorting runs once, after every node has been added.
            this.treeViewExPuList.Sort();
        }

        public string GroupID
        {
            get { return tNumEditBoxID.Text; }
        }

        public string GroupName
        {
            get { return tNumEditBoxGroupName.Text; }
        }

        public string GroupDescription
        {
            get { return this.textBoxDescription.Text; }
        }

        /// <summary>
        /// Returns the full ids of the checked top-level nodes in the main tree, or an empty list
        /// if none are checked. Checks made in the search tree count only after the MouseClick
        /// handler has copied them back here.
        /// </summary>
        public ArrayList PuNameList
        {
            get
            {
                ArrayList puList = new ArrayList();
                foreach (TreeNode node in this.treeViewExPuList.Nodes)
                {
                    if (true == node.Checked)
                    {
                        puList.Add(node.Name);
                    }
                }
                return puList;
            }
        }

        /// <summary>
        /// Runs the checks in this order and stops at the first failure, showing a message: empty
        /// ID, empty name, ID already present in remotePuGroup, description longer than 1023 UTF-8
        /// bytes, and any checked device that the session no longer knows.
        /// </summary>
        public bool checkValid()
        {
            if (this.tNumEditBoxID.Text.Length == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请输入设备组ID"),
                                      System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }

            if (tNumEditBoxGroupName.Text.Length == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请输入设备组名"),
                                        System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }

            // 检查插入的设备组是否已存在
            if (m_globalParam.remotePuGroup.getGroup(tNumEditBoxID.Text) != null)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备组ID已存在"),
                                        System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }

            // 检查描述长度
            if (System.Text.Encoding.UTF8.GetByteCount(textBoxDescription.Text) > 1023)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "描述内容超长"),
                    System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }

            // 校验设备组成员是否存在
            Pu pu;
            foreach (TreeNode node in this.treeViewExPuList.Nodes)
            {
                // Every node is looked up by its full id in the default session, but only a
                // missing device that is also checked causes a failure.
                pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);
                if (null == pu && true == node.Checked)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备组已不存在: ") + node.Text,
                        System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxButtons.OK);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A Cancel close skips validation. When an OK close fails validation, the close is
        /// cancelled so the dialog stays open with its input intact.
        /// </summary>
        private void FormCreateRemotePuGroup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            if (false == checkValid())
            {
                e.Cancel = true;
            }
        }

        private void FormCreateRemotePuGroup_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// Draws node text without the "[|]" marker. The name is drawn black at the node's origin
        /// and the suffix gray right after it. Text with no marker is drawn gray only for root
        /// nodes whose bounds start at a positive X.
        /// </summary>
        private void treeViewExPuList_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (null == e || null == e.Node || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }

            string split = "[|]";
            char[] seperators = split.ToCharArray();

            string[] arrString = e.Node.Text.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
            Font font = this.treeViewExPuList.Font;
            if (arrString.Length > 1)
            {
                e.Graphics.DrawString(arrString[0], font, Brushes.Black, e.Bounds.Location);
                SizeF size = e.Graphics.MeasureString(arrString[0], font);
                // The suffix x position is the left edge plus the measured name width minus 5
                // pixels, so it overlaps the name's trailing padding.
                e.Graphics.DrawString(arrString[1], font, Brushes.Gray, new PointF((float)(e.Bounds.Left + size.Width - 5), (float)e.Bounds.Top));
            }
            else
            {
                if (null == e.Node.Parent)
                {
                    Rectangle rect = e.Node.Bounds;
                    if (rect.X > 0)
                    {
                        e.Graphics.DrawString(arrString[0], font, Brushes.Gray, e.Bounds.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Both trees have the same location and size, so switching their visibility swaps which
        /// one the user sees.
        /// </summary>
        private void OnQuery(bool bQuery)
        {
            this.treeViewExPuList.Visible = !bQuery;
            this.treeViewExSearchDisplay.Visible = bQuery;
        }

        /// <summary>
        /// Clicking into the box shows the search tree even before anything is typed.
        /// </summary>
        private void textBoxQueryContent_Click(object sender, EventArgs e)
        {
            OnQuery(true);
        }

        /// <summary>
        /// Leaving the box returns to the full list only when the query is empty; a non-empty query
        /// keeps its results on screen.
        /// </summary>
        private void textBoxQueryContent_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBoxQueryContent.Text))
            {
                OnQuery(false);
            }
        }

        /// <summary>
        /// Does a case-insensitive substring match against the whole label, marker and suffix
        /// included, so a query can match either the name or the id suffix. Only top-level nodes
        /// are searched.
        /// </summary>
        private ArrayList GetSearchNodes()
        {
            //关键字查询
            ArrayList searchNodes = new ArrayList();
            foreach (TreeNode tn in this.treeViewExPuList.Nodes)
            {
                if (tn.Text.IndexOf(this.textBoxQueryContent.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    searchNodes.Add(tn);
                }
            }
            return searchNodes;
        }

        /// <summary>
        /// Rebuilds the search tree from scratch. Each copy takes the original's check state at
        /// build time and keeps the original in Tag.
        /// </summary>
        private void ShowSearchNodes(ArrayList searchNodes)
        {
            if (null == searchNodes)
            {
                return;
            }

            this.treeViewExSearchDisplay.Nodes.Clear();
            this.treeViewExSearchDisplay.BeginUpdate();

            TreeNode tn;
            foreach (TreeNode node in searchNodes)
            {
                tn = new TreeNode();
                tn.Text = node.Text;
                tn.Name = node.Name;
                tn.ImageIndex = tn.SelectedImageIndex = node.ImageIndex;
                tn.Checked = node.Checked;
                tn.Tag = node;
                this.treeViewExSearchDisplay.Nodes.Add(tn);
            }
            // Sorting happens inside the BeginUpdate/EndUpdate pair, so the tree repaints once
            // rather than for every added node.
            this.treeViewExSearchDisplay.Sort();
            this.treeViewExSearchDisplay.EndUpdate();
        }

        /// <summary>
        /// An empty query clears the results but does not switch back to the full list; that
        /// happens on Leave or through the close label.
        /// </summary>
        private void textBoxQueryContent_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBoxQueryContent.Text))
            {
                this.treeViewExSearchDisplay.Nodes.Clear();
                return;
            }

            ArrayList searchNodes = GetSearchNodes();
            ShowSearchNodes(searchNodes);
        }

        /// <summary>
        /// Clears the query and the results, then shows the full list again. Checks made earlier in
        /// the search tree remain on the original nodes they were copied to.
        /// </summary>
        private void labelCloseQuery_Click(object sender, EventArgs e)
        {
            this.labelCloseQuery.Focus();
            this.textBoxQueryContent.Text = "";
            this.treeViewExSearchDisplay.Nodes.Clear();
            OnQuery(false);
        }

        private void labelCloseQuery_MouseEnter(object sender, EventArgs e)
        {
            this.labelCloseQuery.Image = Resources.close_enter;
        }

        private void labelCloseQuery_MouseLeave(object sender, EventArgs e)
        {
            this.labelCloseQuery.Image = Resources.close_normal;
        }

        /// <summary>
        /// Whichever node lies under the click point has its current check state copied to the
        /// original node held in Tag.
        /// </summary>
        private void treeViewExSearchDisplay_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode node = this.treeViewExSearchDisplay.GetNodeAt(new Point(e.X, e.Y));
            if (null != node)
            {
                TreeNode originalNode = (TreeNode)node.Tag;
                originalNode.Checked = node.Checked;
            }
        }

        /// <summary>
        /// Works the same way as the main tree's handler and uses the main tree's font, so both
        /// lists look alike.
        /// </summary>
        private void treeViewExSearchDisplay_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (null == e || null == e.Node || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }

            string split = "[|]";
            char[] seperators = split.ToCharArray();

            string[] arrString = e.Node.Text.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
            Font font = this.treeViewExPuList.Font;
            if (arrString.Length > 1)
            {
                e.Graphics.DrawString(arrString[0], font, Brushes.Black, e.Bounds.Location);
                SizeF size = e.Graphics.MeasureString(arrString[0], font);
                e.Graphics.DrawString(arrString[1], font, Brushes.Gray, new PointF((float)(e.Bounds.Left + size.Width - 5), (float)e.Bounds.Top));
            }
            else
            {
                if (null == e.Node.Parent)
                {
                    Rectangle rect = e.Node.Bounds;
                    if (rect.X > 0)
                    {
                        e.Graphics.DrawString(arrString[0], font, Brushes.Gray, e.Bounds.Location);
                    }
                }
            }
        }

        #region Windows Form Designer generated code

        #region InitializeComponent

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both trees are placed at (14,276) with size 337x196, and the search tree starts hidden.
        /// The OK and Cancel buttons set the DialogResult that FormClosing reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateRemotePuGroup));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tNumEditBoxParentId = new SelraRix.TNumEditBox();
            this.tNumEditBoxGroupName = new SelraRix.TNumEditBox();
            this.tNumEditBoxID = new SelraRix.TNumEditBox();
            this.imageListPu = new System.Windows.Forms.ImageList(this.components);
            this.labelCloseQuery = new System.Windows.Forms.Label();
            this.textBoxQueryContent = new System.Windows.Forms.TextBox();
            this.treeViewExSearchDisplay = new TreeViewEx();
            this.treeViewExPuList = new TreeViewEx();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "组ID:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "组名称:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "上级组名称:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "组描述:";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(89, 93);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(262, 130);
            this.textBoxDescription.TabIndex = 7;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(195, 478);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(276, 478);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tNumEditBoxParentId
            // 
            this.tNumEditBoxParentId.AllowedCharMode = 1;
            this.tNumEditBoxParentId.AllowNegative = false;
            this.tNumEditBoxParentId.Enabled = false;
            this.tNumEditBoxParentId.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxParentId.Location = new System.Drawing.Point(89, 66);
            this.tNumEditBoxParentId.MaxByteLength = 31;
            this.tNumEditBoxParentId.Name = "tNumEditBoxParentId";
            this.tNumEditBoxParentId.Size = new System.Drawing.Size(205, 21);
            this.tNumEditBoxParentId.TabIndex = 4;
            // 
            // tNumEditBoxGroupName
            // 
            this.tNumEditBoxGroupName.AllowedCharMode = 2;
            this.tNumEditBoxGroupName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxGroupName.Location = new System.Drawing.Point(89, 39);
            this.tNumEditBoxGroupName.MaxByteLength = 63;
            this.tNumEditBoxGroupName.Name = "tNumEditBoxGroupName";
            this.tNumEditBoxGroupName.Size = new System.Drawing.Size(205, 21);
            this.tNumEditBoxGroupName.TabIndex = 2;
            // 
            // tNumEditBoxID
            // 
            this.tNumEditBoxID.AllowedCharMode = 1;
            this.tNumEditBoxID.AllowNegative = false;
            this.tNumEditBoxID.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxID.Location = new System.Drawing.Point(89, 12);
            this.tNumEditBoxID.MaxByteLength = 31;
            this.tNumEditBoxID.Name = "tNumEditBoxID";
            this.tNumEditBoxID.Size = new System.Drawing.Size(205, 21);
            this.tNumEditBoxID.TabIndex = 0;
            // 
            // imageListPu
            // 
            this.imageListPu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPu.ImageStream")));
            this.imageListPu.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPu.Images.SetKeyName(0, "RecordTreePu.png");
            this.imageListPu.Images.SetKeyName(1, "DeviceOffline.png");
            this.imageListPu.Images.SetKeyName(2, "RecordTreeChannel.png");
            this.imageListPu.Images.SetKeyName(3, "ChannelOffline.png");
            this.imageListPu.Images.SetKeyName(4, "selected.bmp");
            this.imageListPu.Images.SetKeyName(5, "subselected.bmp");
            this.imageListPu.Images.SetKeyName(6, "unselected.bmp");
            // 
            // labelCloseQuery
            // 
            this.labelCloseQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCloseQuery.BackColor = System.Drawing.Color.White;
            this.labelCloseQuery.Image = global::SmartEyeManager.Properties.Resources.close_normal;
            this.labelCloseQuery.Location = new System.Drawing.Point(317, 244);
            this.labelCloseQuery.Name = "labelCloseQuery";
            this.labelCloseQuery.Size = new System.Drawing.Size(21, 21);
            this.labelCloseQuery.TabIndex = 51;
            this.labelCloseQuery.Click += new System.EventHandler(this.labelCloseQuery_Click);
            this.labelCloseQuery.MouseEnter += new System.EventHandler(this.labelCloseQuery_MouseEnter);
            this.labelCloseQuery.MouseLeave += new System.EventHandler(this.labelCloseQuery_MouseLeave);
            // 
            // textBoxQueryContent
            // 
            this.textBoxQueryContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxQueryContent.Location = new System.Drawing.Point(14, 244);
            this.textBoxQueryContent.Name = "textBoxQueryContent";
            this.textBoxQueryContent.Size = new System.Drawing.Size(303, 21);
            this.textBoxQueryContent.TabIndex = 50;
            this.textBoxQueryContent.Click += new System.EventHandler(this.textBoxQueryContent_Click);
            this.textBoxQueryContent.TextChanged += new System.EventHandler(this.textBoxQueryContent_TextChanged);
            this.textBoxQueryContent.Leave += new System.EventHandler(this.textBoxQueryContent_Leave);
            // 
            // treeViewExSearchDisplay
            // 
            this.treeViewExSearchDisplay.CheckBoxes = true;
            this.treeViewExSearchDisplay.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewExSearchDisplay.ImageIndex = 0;
            this.treeViewExSearchDisplay.ImageList = this.imageListPu;
            this.treeViewExSearchDisplay.Location = new System.Drawing.Point(14, 276);
            this.treeViewExSearchDisplay.Name = "treeViewExSearchDisplay";
            this.treeViewExSearchDisplay.SelectedImageIndex = 0;
            this.treeViewExSearchDisplay.Size = new System.Drawing.Size(337, 196);
            this.treeViewExSearchDisplay.TabIndex = 52;
            this.treeViewExSearchDisplay.Visible = false;
            this.treeViewExSearchDisplay.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewExSearchDisplay_DrawNode);
            this.treeViewExSearchDisplay.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewExSearchDisplay_MouseClick);
            // 
            // treeViewExPuList
            // 
            this.treeViewExPuList.CheckBoxes = true;
            this.treeViewExPuList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewExPuList.ImageIndex = 0;
            this.treeViewExPuList.ImageList = this.imageListPu;
            this.treeViewExPuList.Location = new System.Drawing.Point(14, 276);
            this.treeViewExPuList.Name = "treeViewExPuList";
            this.treeViewExPuList.SelectedImageIndex = 0;
            this.treeViewExPuList.Size = new System.Drawing.Size(337, 196);
            this.treeViewExPuList.TabIndex = 11;
            this.treeViewExPuList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewExPuList_DrawNode);
            // 
            // FormCreateRemotePuGroup
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(363, 509);
            this.Controls.Add(this.treeViewExSearchDisplay);
            this.Controls.Add(this.labelCloseQuery);
            this.Controls.Add(this.textBoxQueryContent);
            this.Controls.Add(this.treeViewExPuList);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tNumEditBoxParentId);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tNumEditBoxGroupName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tNumEditBoxID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormCreateRemotePuGroup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新建设备组";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCreateRemotePuGroup_FormClosing);
            this.Load += new System.EventHandler(this.FormCreateRemotePuGroup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion InitializeComponent

        #endregion Windows Form Designer generated code
    }

}
