/*
 * Shows a dialog for choosing which online units take part in a propaganda broadcast in the
 * default session. A checkbox tree holds the session as its root and one child per online unit
 * that has a propaganda channel. updateReadyList mirrors the checked children into a numbered
 * ready list, and the start button sends a propaganda request for each ID in that list. Unchecking
 * a unit closes its propaganda at once through fiterPu, and closing the form only hides it and
 * closes propaganda for every listed unit. Two flags stop check events and list refreshes from
 * firing again during bulk updates.
 */
namespace EvneTra.MainLeftPanel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Propaganda : Form
    {
        private IContainer components;
        private ListView listViewPropagandaPu;
        private TreeView treeViewPuFinded;
        private Button addAPuToReadyList;
        private Button removeTheSelection;
        private Button btn_StartPropaganda;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private MonitorGlobalParam m_globalParam;
        private ImageList imagelist;
        /// <summary>
        /// While false, treeViewPuFinded_AfterCheck does nothing, so bulk check changes don't run
        /// fiterPu and updateReadyList once per node.
        /// </summary>
        private bool bEnableFresh = true;
        /// <summary>
        /// IDs taken from the ready list's ID column just before the start button sends requests;
        /// it is cleared and refilled on each click.
        /// </summary>
        private List<string> puidList;
        private TreeNode currentSelectNode;
        /// <summary>
        /// Tree source rebuilt by getPuFindeTreeList: index 0 is always the session entry and the
        /// rest are units, in the order of the session's unit list.
        /// </summary>
        private List<TreeNodeInType> puTreeNodeList;
        /// <summary>
        /// Shared by every instance; checked unit nodes get the bold font and unchecked ones the
        /// plain font, compared by reference in updateReadyList.
        /// </summary>
        private static Font tempFontChecked = new Font("simsun", 12f, FontStyle.Bold);
        private static Font tempFontUnchecked = new Font("simsun", 12f);
        /// <summary>
        /// Set false only while fiterPu calls closePropaganda, so any updateReadyList call that
        /// arrives during that call, such as through the delegate set in the constructor, returns
        /// without work.
        /// </summary>
        private bool bEnbaleReadyListFresh = true;
        private List<TreeNodeInType> newPuTreeNodeList = new List<TreeNodeInType>();
        /// <summary>
        /// Holds the last unit looked up by updateReadyList while it picks a row's status icon.
        /// </summary>
        private SelraRix.CuSession.Pu pu;

        public Propaganda(MonitorGlobalParam m_globalParam, ImageList imagelist)
        {
            this.InitializeComponent();
            this.m_globalParam = m_globalParam;
            this.imagelist = imagelist;
            // Registers updateReadyList as the static callback on the unit type, so outside code
            // can refresh this form's ready list.
            SelraRix.CuSession.Pu.frushPropaganda = new SelraRix.CuSession.Pu.DeleFrushPropaganda(this.updateReadyList);
            // Creates the lists and image lists that later refreshes rely on.
            this.initial();
            this.ChangeLanguage();
        }

        private void addAPuToReadyList_Click(object sender, EventArgs e)
        {
            // An empty ID checks every node with check events held back, so the list is rebuilt
            // once by the next line instead of once per node.
            this.isActivePu("", true);
            this.updateReadyList();
        }

        private void btn_StartPropaganda_Click(object sender, EventArgs e)
        {
            this.puidList.Clear();
            foreach (ListViewItem list in this.listViewPropagandaPu.Items)
            {
                // The ID is the third column (Status, Name, ID), so SubItems[2] is the unit ID.
                this.puidList.Add(list.SubItems[2].Text);
            }
            this.procOpenPorpagandaDialog(this.puidList);
        }

        public void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void displayTheControl()
        {
            // Restores a minimized window before focusing, since the form is hidden rather than
            // disposed when closed.
            base.Show();
            base.WindowState = FormWindowState.Normal;
            base.Focus();
        }

        /// <summary>
        /// Closes propaganda for every unchecked unit in one closePropaganda call that takes the
        /// list of IDs; checked units are left as they are.
        /// </summary>
        private void fiterPu()
        {
            this.bEnbaleReadyListFresh = false;
            List<string> unCheckedPuId = new List<string>();
            foreach (MyTreeNode node in this.treeViewPuFinded.Nodes[0].Nodes)
            {
                if (!node.Checked)
                {
                    unCheckedPuId.Add(node.Name);
                }
            }
            // Ready-list refresh is held back around this call and turned back on straight after
            // it.
            this.m_globalParam.garnemexDialog.closePropaganda(this.m_globalParam.garnemexSession.DefaultSessionName, unCheckedPuId, false);
            this.bEnbaleReadyListFresh = true;
        }

        private void formatListViewItem(MyTreeNode node, int serialNumber)
        {
        }

        /// <summary>
        /// Rebuilds the source list from the session and then syncs the tree and ready list to it.
        /// </summary>
        public void fresh(TreeNode selectNode)
        {
            this.getPuFindeTreeList();
            this.freshNode(selectNode);
        }

        /// <summary>
        /// Updates the existing tree in place rather than clearing it, so check states and rows of
        /// units still present survive a refresh.
        /// </summary>
        public void freshNode(TreeNode selectNode)
        {
            this.ChangeLanguage();
            this.currentSelectNode = selectNode;
            MyTreeNode node = null;
            // Relies on the session entry that procGetPropagandaPuTreeNodelist always adds first.
            TreeNodeInType type = this.puTreeNodeList[0];
            if (this.treeViewPuFinded.Nodes.Count == 0)
            {
                node = new MyTreeNode();
                this.treeViewPuFinded.Nodes.Add(node);
            }
            else
            {
                node = this.treeViewPuFinded.Nodes[0] as MyTreeNode;
            }
            node.Name = type.Name;
            // Keeps only the text before the first '(' for the root, e.g. "Main(3)" becomes
            // "Main".
            node.Text = type.Text.Split(new char[] { '(' })[0];
            node.type = type.type;
            node.ImageIndex = type.ImageIndex;
            MyTreeNode parentnode = null;
            for (int i = 1; i < this.puTreeNodeList.Count; i++)
            {
                type = this.puTreeNodeList[i];
                parentnode = null;
                foreach (MyTreeNode node3 in node.Nodes)
                {
                    if ((node3 != null) && (node3.Name == type.Name))
                    {
                        parentnode = node3;
                        break;
                    }
                }
                if (parentnode == null)
                {
                    parentnode = new MyTreeNode();
                    parentnode.Name = type.Name;
                    parentnode.Text = type.Text;
                    parentnode.type = type.type;
                    parentnode.ImageIndex = parentnode.SelectedImageIndex = type.ImageIndex;
                    node.Nodes.Add(parentnode);
                }
                SelraRix.CuSession.Pu PU = this.procGetPu(parentnode.Name);
                // Only while the form is shown, a unit that already has a propaganda dialog gets
                // checked; the check runs AfterCheck, which may close others and refresh the list.
                if (base.Visible)
                {
                    PU = this.procGetPu(parentnode.Name);
                    if ((PU != null) && (PU.m_propagandaDialog != null))
                    {
                        parentnode.Checked = true;
                    }
                }
            }
            // Walks backwards so RemoveAt doesn't shift nodes not yet visited; a child whose unit
            // left the source list loses its ready-list row, and the rows after it are renumbered.
            for (int j = node.Nodes.Count - 1; j >= 0; j--)
            {
                string staleName = node.Nodes[j].Name;
                if (!this.puTreeNodeList.Exists(t => t.Name == staleName))
                {
                    foreach (ListViewItem item in this.listViewPropagandaPu.Items)
                    {
                        if ((item.SubItems.Count > 2) && (item.SubItems[2].Text == staleName))
                        {
                            int index = item.Index;
                            this.listViewPropagandaPu.Items.Remove(item);
                            this.UpdateListViewItemSerialNumb(index);
                            break;
                        }
                    }
                    node.Nodes.RemoveAt(j);
                }
            }
            node.Expand();
            if (selectNode != null)
            {
                // A node passed in by the caller is checked so that unit joins the ready list.
                this.isActivePu(selectNode.Name, true);
            }
            this.updateReadyList();
        }

        private void getPuFindeTreeList()
        {
            this.puTreeNodeList.Clear();
            this.procGetPropagandaPuTreeNodelist(ref this.puTreeNodeList);
        }

        private void inialListViewImageList()
        {
            this.btn_StartPropaganda.Image = EvneTra.Properties.Resources.Microphone;
            this.listViewPropagandaPu.SmallImageList = new ImageList();
            this.listViewPropagandaPu.SmallImageList.Images.Add(EvneTra.Properties.Resources.PropagandaOk);
            this.listViewPropagandaPu.SmallImageList.Images.Add(EvneTra.Properties.Resources.PropagandaError);
            // Gives the tree a new empty image list, replacing the one passed to the constructor
            // in this field.
            this.imagelist = new ImageList();
            this.treeViewPuFinded.ImageList = this.imagelist;
        }

        /// <summary>
        /// Builds the controls: the tree on the left, the ready list on the right with columns
        /// Status, Name, ID, Add All and Remove All buttons above them, and a start button at the
        /// top; the form is a fixed, topmost dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewPropagandaPu = new ListView();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.treeViewPuFinded = new TreeView();
            this.addAPuToReadyList = new Button();
            this.removeTheSelection = new Button();
            this.btn_StartPropaganda = new Button();
            base.SuspendLayout();
            this.listViewPropagandaPu.BackColor = Color.AliceBlue;
            this.listViewPropagandaPu.Columns.AddRange(new ColumnHeader[] { this.columnHeader4, this.columnHeader2, this.columnHeader3 });
            this.listViewPropagandaPu.Font = new System.Drawing.Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.listViewPropagandaPu.FullRowSelect = true;
            this.listViewPropagandaPu.Location = new Point(0x138, 0x8e);
            this.listViewPropagandaPu.Name = "listViewPropagandaPu";
            this.listViewPropagandaPu.Size = new Size(0x112, 0x11d);
            this.listViewPropagandaPu.TabIndex = 1;
            this.listViewPropagandaPu.UseCompatibleStateImageBehavior = false;
            this.listViewPropagandaPu.View = View.Details;
            this.listViewPropagandaPu.DoubleClick += new EventHandler(this.listViewPropagandaPu_DoubleClick);
            this.columnHeader4.Text = "Status";
            this.columnHeader4.TextAlign = HorizontalAlignment.Center;
            this.columnHeader4.Width = 0x41;
            this.columnHeader2.Text = "Name";
            this.columnHeader2.TextAlign = HorizontalAlignment.Center;
            this.columnHeader2.Width = 0x77;
            this.columnHeader3.Text = "ID";
            this.columnHeader3.TextAlign = HorizontalAlignment.Center;
            this.columnHeader3.Width = 0x55;
            this.treeViewPuFinded.BackColor = Color.AliceBlue;
            this.treeViewPuFinded.CheckBoxes = true;
            this.treeViewPuFinded.Font = new System.Drawing.Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.treeViewPuFinded.Indent = 5;
            this.treeViewPuFinded.Location = new Point(0x17, 0x8e);
            this.treeViewPuFinded.Name = "treeViewPuFinded";
            this.treeViewPuFinded.ShowLines = false;
            this.treeViewPuFinded.Size = new Size(0x112, 0x11d);
            this.treeViewPuFinded.TabIndex = 2;
            this.treeViewPuFinded.AfterCheck += new TreeViewEventHandler(this.treeViewPuFinded_AfterCheck);
            this.treeViewPuFinded.DoubleClick += new EventHandler(this.treeViewPuFinded_DoubleClick);
            this.addAPuToReadyList.Location = new Point(0x4a, 0x69);
            this.addAPuToReadyList.Name = "addAPuToReadyList";
            this.addAPuToReadyList.Size = new Size(0x8d, 0x1f);
            this.addAPuToReadyList.TabIndex = 3;
            this.addAPuToReadyList.Text = "Add All";
            this.addAPuToReadyList.UseVisualStyleBackColor = true;
            this.addAPuToReadyList.Click += new EventHandler(this.addAPuToReadyList_Click);
            this.removeTheSelection.Location = new Point(0x189, 0x69);
            this.removeTheSelection.Name = "removeTheSelection";
            this.removeTheSelection.Size = new Size(0x8d, 0x1f);
            this.removeTheSelection.TabIndex = 4;
            this.removeTheSelection.Text = "Remove All";
            this.removeTheSelection.UseVisualStyleBackColor = true;
            this.removeTheSelection.Click += new EventHandler(this.removeTheSelection_Click);
            this.btn_StartPropaganda.Location = new Point(0xfb, 0x15);
            this.btn_StartPropaganda.Name = "btn_StartPropaganda";
            this.btn_StartPropaganda.Size = new Size(100, 100);
            this.btn_StartPropaganda.TabIndex = 5;
            this.btn_StartPropaganda.UseVisualStyleBackColor = true;
            this.btn_StartPropaganda.Click += new EventHandler(this.btn_StartPropaganda_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x25e, 0x1bf);
            base.Controls.Add(this.btn_StartPropaganda);
            base.Controls.Add(this.removeTheSelection);
            base.Controls.Add(this.addAPuToReadyList);
            base.Controls.Add(this.treeViewPuFinded);
            base.Controls.Add(this.listViewPropagandaPu);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "Propaganda";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Propaganda";
            base.TopMost = true;
            base.FormClosing += new FormClosingEventHandler(this.Propaganda_FormClosing);
            base.ResumeLayout(false);
        }

        private void initial()
        {
            this.puidList = new List<string>();
            this.puTreeNodeList = new List<TreeNodeInType>();
            this.inialListViewImageList();
        }

        /// <summary>
        /// An empty puId sets every node, root included, to Checked with AfterCheck held back; a
        /// real ID sets only the matching unit node and lets AfterCheck run normally.
        /// </summary>
        private void isActivePu(string puId, bool Checked)
        {
            if (puId == "")
            {
                this.bEnableFresh = false;
            }
            foreach (MyTreeNode node in this.treeViewPuFinded.Nodes)
            {
                if (puId == "")
                {
                    node.Checked = Checked;
                }
                foreach (MyTreeNode node2 in node.Nodes)
                {
                    if ((node2.Name == puId) || (puId == ""))
                    {
                        node2.Checked = Checked;
                    }
                }
            }
            if (puId == "")
            {
                this.bEnableFresh = true;
            }
        }

        /// <summary>
        /// Only acts when the form is visible; the source list is cleared before Close, so the
        /// FormClosing handler finds no units to close propaganda for.
        /// </summary>
        public void onLogout()
        {
            if (base.Visible)
            {
                this.treeViewPuFinded.Nodes.Clear();
                this.listViewPropagandaPu.Items.Clear();
                this.puTreeNodeList.Clear();
                this.puidList.Clear();
                base.Close();
            }
        }

        /// <summary>
        /// A non-null dialog closes the talk first; then every ready-list unit that is no longer
        /// online with a propaganda channel gets its propaganda closed before fresh rebuilds the
        /// tree and drops its row.
        /// </summary>
        public void onPuOnlineStatusChanged(SelraRix.CuDialog.Dialog talkDialog)
        {
            if (talkDialog != null)
            {
                this.procCloseTalk();
            }
            this.getPuFindeTreeList();
            bool bIn = false;
            string pu_id = "";
            foreach (ListViewItem item in this.listViewPropagandaPu.Items)
            {
                bIn = false;
                foreach (TreeNodeInType type in this.puTreeNodeList)
                {
                    // pu_id is set inside the inner loop, which always runs since the source list
                    // always holds the session entry.
                    pu_id = item.SubItems[2].Text;
                    if (pu_id == type.Name)
                    {
                        bIn = true;
                    }
                }
                if ((!bIn && !(pu_id == "")) && !(pu_id == ""))
                {
                    this.procClosePropaganda(pu_id);
                }
            }
            this.fresh(null);
        }

        private void procClosePropaganda(string puId)
        {
            this.m_globalParam.garnemexDialog.closePropaganda(this.m_globalParam.garnemexSession.DefaultSessionName, puId, false);
        }

        private void procCloseTalk()
        {
            this.m_globalParam.garnemexDialog.closeTalk();
        }

        private SelraRix.CuSession.Pu procGetPu(string puId)
        {
            return this.m_globalParam.garnemexSession.getPu(this.m_globalParam.garnemexSession.DefaultSession.Name, puId);
        }

        /// <summary>
        /// Adds the session entry first, then one entry per unit that is online and has a
        /// propaganda channel, so offline units never appear in the tree.
        /// </summary>
        private void procGetPropagandaPuTreeNodelist(ref List<TreeNodeInType> puTreeNodeList)
        {
            TreeNodeInType item = new TreeNodeInType(TreeNodeInType.Type.Session)
            {
                Text = this.m_globalParam.garnemexSession.DefaultSession.Alias,
                Name = this.m_globalParam.garnemexSession.DefaultSession.Name
            };
            puTreeNodeList.Add(item);
            foreach (SelraRix.CuSession.Pu pu in this.m_globalParam.garnemexSession.PuList)
            {
                if (pu.onlineStatus && pu.propagandaChannel != null)
                {
                    item = new TreeNodeInType(TreeNodeInType.Type.Pu)
                    {
                        Name = pu.id,
                        Text = pu.Name,
                        Tag = pu.onlineStatus
                    };
                    puTreeNodeList.Add(item);
                }
            }
        }

        /// <summary>
        /// Sends one propaganda request per ID in list order; an empty list sends nothing.
        /// </summary>
        private void procOpenPorpagandaDialog(List<string> puidList)
        {
            foreach (string str in puidList)
            {
                this.m_globalParam.CuAdapter.propaganda(this.m_globalParam.garnemexSession.DefaultSessionName, str);
            }

        }

        /// <summary>
        /// Cancelling the close keeps this instance for later displayTheControl calls; hiding and
        /// then closing propaganda for every unit entry ends all broadcasts started from this form.
        /// </summary>
        private void Propaganda_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Visible = false;
            foreach (TreeNodeInType type in this.puTreeNodeList)
            {
                if (type.type != TreeNodeInType.Type.Session)
                {
                    this.procClosePropaganda(type.Name);
                }
            }
        }

        /// <summary>
        /// Does nothing on an empty list; otherwise unchecks all nodes quietly, clears the rows,
        /// closes propaganda for all now-unchecked units, and restyles the nodes.
        /// </summary>
        private void removeTheSelection_Click(object sender, EventArgs e)
        {
            if (this.listViewPropagandaPu.Items.Count != 0)
            {
                this.isActivePu("", false);
                this.listViewPropagandaPu.Items.Clear();
                this.fiterPu();
                this.updateReadyList();
            }
        }

        /// <summary>
        /// Syncs each unit node to the ready list by ID: checked nodes gain a row if missing and
        /// are shown bold green, unchecked nodes lose their row and are shown plain black.
        /// </summary>
        public void updateReadyList()
        {
            if (this.bEnbaleReadyListFresh)
            {
                // Column headers are relocalized on every refresh; the status column's default
                // text is "Status/SN".
                this.columnHeader2.Text = SelraRix.MultiLanguage.ConvertString("EvneTra.MainLeftPanel.Propaganda", "Name", "Name");
                this.columnHeader3.Text = SelraRix.MultiLanguage.ConvertString("EvneTra.MainLeftPanel.Propaganda", "ID", "ID");
                this.columnHeader4.Text = SelraRix.MultiLanguage.ConvertString("EvneTra.MainLeftPanel.Propaganda", "status", "Status/SN");
                if ((this.treeViewPuFinded.Nodes.Count > 0) && (this.treeViewPuFinded.Nodes[0] != null))
                {
                    ListViewItem oldListViewItem = null;
                    foreach (MyTreeNode node in this.treeViewPuFinded.Nodes[0].Nodes)
                    {
                        int num2;
                        int index;
                        oldListViewItem = null;
                        if (this.listViewPropagandaPu.Items.Count > 0)
                        {
                            foreach (ListViewItem item2 in this.listViewPropagandaPu.Items)
                            {
                                if ((item2.SubItems.Count > 2) && (item2.SubItems[2].Text == node.Name))
                                {
                                    oldListViewItem = item2;
                                    break;
                                }
                            }
                        }
                        if (node.Checked)
                        {
                            if (oldListViewItem == null)
                            {
                                // A new row is numbered after the current rows, e.g. with two rows
                                // present it shows " 3".
                                num2 = this.listViewPropagandaPu.Items.Count;
                                num2++;
                                oldListViewItem = new ListViewItem();
                                oldListViewItem.Text = " " + num2.ToString();
                                oldListViewItem.SubItems.Add(node.Text);
                                oldListViewItem.SubItems.Add(node.Name);
                                this.listViewPropagandaPu.Items.Add(oldListViewItem);
                            }
                            this.pu = this.procGetPu(node.Name);
                            // Icon 0 (PropagandaOk) only when the unit has a propaganda dialog and
                            // has begun propaganda; otherwise icon 1 (PropagandaError). The checks
                            // before each assignment avoid setting a property to the value it
                            // already has.
                            if ((this.pu != null) && ((this.pu.m_propagandaDialog != null) && this.pu.beginPropaganda))
                            {
                                if (oldListViewItem.ImageIndex != 0)
                                {
                                    oldListViewItem.ImageIndex = 0;
                                }
                            }
                            else if (oldListViewItem.ImageIndex != 1)
                            {
                                oldListViewItem.ImageIndex = 1;
                            }
                            if (node.NodeFont != tempFontChecked)
                            {
                                node.NodeFont = tempFontChecked;
                            }
                            if (node.ForeColor != Color.Green)
                            {
                                node.ForeColor = Color.Green;
                            }
                        }
                        else
                        {
                            if (node.NodeFont != tempFontUnchecked)
                            {
                                node.NodeFont = tempFontUnchecked;
                            }
                            if (node.ForeColor != Color.Black)
                            {
                                node.ForeColor = Color.Black;
                            }
                            if (oldListViewItem != null)
                            {
                                index = oldListViewItem.Index;
                                this.listViewPropagandaPu.Items.Remove(oldListViewItem);
                                this.UpdateListViewItemSerialNumb(index);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers rows from iIndex to the end from their positions, e.g. removing the second of
        /// four rows and calling this with 1 relabels the remaining rows " 2" and " 3"; an index
        /// equal to the row count, as after removing the last row, changes nothing.
        /// </summary>
        private void UpdateListViewItemSerialNumb(int iIndex)
        {
            if ((iIndex >= 0) && (iIndex < this.listViewPropagandaPu.Items.Count))
            {
                for (int i = iIndex; i < this.listViewPropagandaPu.Items.Count; i++)
                {
                    ListViewItem item = this.listViewPropagandaPu.Items[i];
                    item.Text = " " + (item.Index + 1).ToString();
                }
            }
        }

        private void treeViewPuFinded_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.bEnableFresh)
            {
                // A check on the session root copies its state to every unit with the flag off, so
                // each child's own AfterCheck returns early and the close and refresh below run
                // only once.
                MyTreeNode node = (MyTreeNode)e.Node;
                if (node.type == TreeNodeInType.Type.Session)
                {
                    this.bEnableFresh = false;
                    for (int i = 0; i < this.treeViewPuFinded.Nodes[0].Nodes.Count; i++)
                    {
                        this.treeViewPuFinded.Nodes[0].Nodes[i].Checked = node.Checked;
                    }
                    this.bEnableFresh = true;
                }
                this.fiterPu();
                this.updateReadyList();
            }
        }

        private void treeViewPuFinded_DoubleClick(object sender, EventArgs e)
        {
            MyTreeNode selectedNode = (MyTreeNode)this.treeViewPuFinded.SelectedNode;
            // Double-clicking toggles a unit's checkbox, which fires AfterCheck; the session root
            // is ignored.
            if ((selectedNode != null) && (selectedNode.type != TreeNodeInType.Type.Session))
            {
                this.treeViewPuFinded.SelectedNode.Checked = !this.treeViewPuFinded.SelectedNode.Checked;
            }
        }

        private void listViewPropagandaPu_DoubleClick(object sender, EventArgs e)
        {
            ListView view = (ListView)sender;
            if (view.SelectedItems.Count != 0)
            {
                ListViewItem item = view.SelectedItems[0];
                // Unchecks the unit whose ID is in the row; its AfterCheck then closes that unit's
                // propaganda and updateReadyList removes the row.
                this.isActivePu(item.SubItems[2].Text, false);
            }
        }

        /// <summary>
        /// Tree node carrying its entry type, so handlers can tell the session root from unit
        /// nodes.
        /// </summary>
        public class MyTreeNode : TreeNode
        {
            public TreeNodeInType.Type type;
        }




    }
}
