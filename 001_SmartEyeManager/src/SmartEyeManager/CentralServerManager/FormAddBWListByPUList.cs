/*
 * Builds a checkbox list of PUs from the session's PuList and lets the user tick some of them and
 * choose the black list (sent as 1) or white list (sent as 0); AddBWListToDGV then passes each
 * ticked node's full id to centralServerInfo. Node text carries a "[|]" marker that the
 * owner-drawn text handler splits, drawing the name in black and the id in gray. The select-all
 * box and clicks on the tree keep each other in step through m_bManualSelectNode. The OK button
 * keeps the dialog open while no DefaultSession exists.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SmartEyeManager.CentralServerManager
{
    public partial class FormAddBWListByPUList : Form
    {
        private const int PU_ONLINE_IMAGE_IDX = 0;
        private const int PU_OFFLINE_IMAGE_IDX = 1;

        /// <summary>
        /// Supplies both the PU source (garnemexSession) and the target of AddBWListToDGV
        /// (globalPage.centralServerInfo).
        /// </summary>
        private ManagerGlobalParam m_globalParam;  //全局变量
        /// <summary>
        /// Set by a click on the tree just before it changes the select-all box, so that box's
        /// handler knows the change came from the tree and does not rewrite every node.
        /// </summary>
        private bool m_bManualSelectNode;          //处理手动选择结点的标识

        public SelraRix.SearchTree m_findTreeNode;

        public FormAddBWListByPUList(ManagerGlobalParam globalParam)
        {
            InitializeComponent();

            m_globalParam = globalParam;
            m_findTreeNode.SetTree(treeViewPuList, false);
            m_findTreeNode.SetGlobalParam(m_globalParam);

            //绑定treeView元素排序类
            treeViewPuList.TreeViewNodeSorter = new TreeViewPUListSort();
            // The black list is the default choice.
            rdbtBList.Checked = true;
            m_bManualSelectNode = false;
            showPuList();
        }

        /// <summary>
        /// Leaves the tree untouched when the session or its PuList is missing; otherwise it
        /// rebuilds every node from scratch.
        /// </summary>
        private void showPuList()
        {
            if (m_globalParam == null || m_globalParam.garnemexSession == null ||
                m_globalParam.garnemexSession.PuList == null)
            {
                return;
            }

            treeViewPuList.Nodes.Clear();
            TreeNode puItem;
            foreach (SelraRix.CuSession.Pu pu in m_globalParam.garnemexSession.PuList)
            {
                puItem = new TreeNode();
                // Name keeps the full id, which AddBWListToDGV sends on.
                puItem.Name = pu.id;

                // Only the part after the first '_' is shown: "10_42" shows "42", "10_42_7" shows
                // "42", and an id with no '_' is shown whole.
                string[] strSplit = pu.id.Split('_');
                string idWithoutParentId = string.Empty;
                if (strSplit.Length < 2)
                    idWithoutParentId = pu.id;
                else
                    idWithoutParentId = strSplit[1];

                // For example "Cam1[|](42)"; the DrawNode handler splits on this marker.
                puItem.Text = string.Format("{0}[|]({1})", pu.Name, idWithoutParentId);

                if ((pu.onlineStatus))
                {
                    puItem.ImageIndex = puItem.SelectedImageIndex = PU_ONLINE_IMAGE_IDX;
                    // Tag is 1 for online and 0 for offline; TreeViewPUListSort casts every Tag to
                    // int.
                    puItem.Tag = 1;        //在线
                }
                else
                {
                    puItem.ImageIndex = puItem.SelectedImageIndex = PU_OFFLINE_IMAGE_IDX;
                    puItem.Tag = 0;
                }

                treeViewPuList.Nodes.Add(puItem);
            }
        }

        private ArrayList getAllSelectedNode()
        {
            //返回结果
            ArrayList result = new ArrayList();

            foreach(TreeNode item in treeViewPuList.Nodes)
            {
                if (item.Checked)
                {
                    result.Add(item);
                }
            }

            return result;            
        }

        //list老的方式
        public void AddBWListToDGV()
        {
            // Does nothing unless the page and its centralServerInfo exist.
            if (m_globalParam == null || m_globalParam.globalPage == null ||
                m_globalParam.globalPage.centralServerInfo == null)
            {
                return;
            }

            foreach (TreeNode item in treeViewPuList.Nodes)
            {
                if (item.Checked)
                {
                    if (rdbtBList.Checked)
                    {
                        // 1 marks a black-list entry.
                        m_globalParam.globalPage.centralServerInfo.AddBWListToDGV(item.Name, 1);
                    }
                    if (rdbtWList.Checked)
                    {
                        // 0 marks a white-list entry.
                        m_globalParam.globalPage.centralServerInfo.AddBWListToDGV(item.Name, 0);
                    }
                }             
            }         
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            //检测m_globalParam.garnemexSession.DefaultSession是否可用
            if (m_globalParam == null || m_globalParam.garnemexSession == null ||
                m_globalParam.garnemexSession.DefaultSession == null)
            {
                // buttonOK's DialogResult is OK, so clearing it here keeps the form open when
                // there is no session to use.
                DialogResult = DialogResult.None;               
            }
        }

        //新建一个TreeNode的绘制方法，以显示不同的字体颜色
        private void treeViewPUList_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            //增加相应的文字说明
            if (e == null || e.Node == null)
                return;

            //判断e.Node.Text中是否有特殊的字符
            if (string.IsNullOrEmpty(e.Node.Text))
                return;

            string strSplit = "[|]";            
            char[] splitChar = strSplit.ToCharArray();
            // The separator counts as three single characters '[', '|' and ']', and empty pieces
            // are dropped, so "Cam1[|](42)" gives {"Cam1", "(42)"}.
            string[] strArray = e.Node.Text.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);

            Font nodeFont = treeViewPuList.Font;
            SizeF s = e.Graphics.MeasureString(strArray[0], nodeFont);
            PointF drawPointF;

            if (strArray.Length > 1)
            {
                //Location为绘制的左上角坐标, Location对象为以Page为坐标系的点，转化为控件或者bitmap坐标
                drawPointF = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - s.Height) / 2);
                e.Graphics.DrawString(strArray[0], nodeFont, Brushes.Black, drawPointF);
                // The id starts 5 pixels left of the measured end of the name, so it follows the
                // name closely.
                e.Graphics.DrawString(strArray[1], nodeFont, Brushes.Gray, new PointF(e.Node.Bounds.Left + s.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - s.Height) / 2));
            }        
        }

        public bool IsSelectedAllPuNodes()
        {
            // An empty tree counts as not all selected, so the select-all box stays clear for it.
            return (treeViewPuList.Nodes.Count > 0) &&
                (GetSelectedPuNodes().Count == treeViewPuList.Nodes.Count);
        }

        /// <summary>
        /// Collects only top-level nodes, which are the only ones showPuList creates.
        /// </summary>
        public ArrayList GetSelectedPuNodes()
        {
            ArrayList puNodes = new ArrayList();

            for (int i = 0; i < treeViewPuList.Nodes.Count; i++)
            {
                TreeNode item = treeViewPuList.Nodes[i];
                if (item.Checked)
                {
                    puNodes.Add(item);
                }
            }

            return puNodes;
        }

        private void checkBoxSelectAllPu_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;

            // A change made by the user on the box itself sets every node to match it.
            if (!m_bManualSelectNode)
            {
                treeViewPuList.BeginUpdate();

                for (int i = 0; i < treeViewPuList.Nodes.Count; i++)
                {
                    if (treeViewPuList.Nodes[i].Checked != checkBox.Checked)
                    {
                        treeViewPuList.Nodes[i].Checked = checkBox.Checked;
                    }
                }

                treeViewPuList.EndUpdate();
            }
            else
            {
                // A change caused by a tree click only clears the flag; unchecking the box this
                // way leaves the nodes as they are, so unticking one PU does not clear the rest.
                m_bManualSelectNode = false;

                if (!checkBox.Checked || (checkBox.Checked && IsSelectedAllPuNodes()))
                {
                    return;
                }

                treeViewPuList.BeginUpdate();

                for (int i = 0; i < treeViewPuList.Nodes.Count; i++)
                {
                    if (treeViewPuList.Nodes[i].Checked != checkBox.Checked)
                    {
                        treeViewPuList.Nodes[i].Checked = checkBox.Checked;
                    }
                }

                treeViewPuList.EndUpdate();
                m_bManualSelectNode = false;
            }
        }

        private void treeViewPuList_MouseClick(object sender, MouseEventArgs e)
        {
            // Only clicks that land on a node count; a click on empty space leaves the select-all
            // box alone.
            TreeNode tn = (this.treeViewPuList.GetNodeAt(new Point(e.X, e.Y)));
            if (tn != null)
            {
                m_bManualSelectNode = true;

                if (checkBoxSelectAllPu.Checked != IsSelectedAllPuNodes())
                {
                    // Reads the check states after the click and mirrors whether all nodes are
                    // ticked.
                    checkBoxSelectAllPu.Checked = IsSelectedAllPuNodes();
                }
            }
        }

        private void FormAddBWListByPUList_Load(object sender, EventArgs e)
        {
            // Applies the language texts and font once the form has loaded.
            this.changeLanguage();
        }

        public void changeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);
        }
    }

    /// <summary>
    /// Orders nodes with higher Tag first, so online PUs (1) come before offline ones (0), then by
    /// display text.
    /// </summary>
    public class TreeViewPUListSort : IComparer
    {
        /// <summary>
        /// x代表第一个树节点，y代表第二个树节点的值。
        /// 如果x大于y则返回1，小于y则返回-1，等于则返回0.
        /// </summary>
        public int Compare(object x, object y)
        {
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;
            // Anything other than two TreeNodes compares as equal.
            if (tx == null || ty == null) return 0;

            if ((int)tx.Tag > (int)ty.Tag)
            {
                return -1;
            }
            if ((int)tx.Tag < (int)ty.Tag)
            {
                return 1;
            }

            // Nodes with the same status are ordered by Text, which starts with the PU name, so
            // equal names fall back to the id.
            if (tx.Text.CompareTo(ty.Text) == 0)
                return 0;
            else
                return tx.Text.CompareTo(ty.Text);          
        }
    }
}
