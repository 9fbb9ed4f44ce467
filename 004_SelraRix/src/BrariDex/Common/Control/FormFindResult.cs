/*
 * Shows a borderless pop-up list of search results that fills its window, with each item drawn in
 * blue at a fixed 25-pixel row height. Callers first hand it a TreeView and a TextBox, then add
 * TreeNode or string items. Each addition resizes the window to the text box's width and to a
 * height that grows with the item count. Double-clicking a TreeNode item selects that node in the
 * given tree, clears the list and hides the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrariDex.Common.Control
{
    public class FormFindResult : Form
    {
        public FormFindResult()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it changes the list box that method creates.
            // Switching to OwnerDrawVariable is what makes the list raise the MeasureItem and
            // DrawItem events handled below.
            Initalize();
        }
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        private ListBox listBoxFindResult;
        private TreeView m_treeView;
        private TextBox m_textBox;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxFindResult = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBoxFindResult
            // 
            this.listBoxFindResult.BackColor = System.Drawing.SystemColors.Control;
            this.listBoxFindResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxFindResult.FormattingEnabled = true;
            this.listBoxFindResult.ItemHeight = 12;
            this.listBoxFindResult.Location = new System.Drawing.Point(0, 0);
            this.listBoxFindResult.Name = "listBoxFindResult";
            this.listBoxFindResult.Size = new System.Drawing.Size(284, 225);
            this.listBoxFindResult.TabIndex = 0;
            this.listBoxFindResult.DrawItem += new DrawItemEventHandler(this.listBoxFindResult_DrawItem);
            this.listBoxFindResult.MeasureItem += new MeasureItemEventHandler(this.listBoxFindResult_MeasureItem);
            this.listBoxFindResult.DoubleClick += new System.EventHandler(this.listBoxFindResult_DoubleClick);

            // 
            // FormFindResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 225);
            this.Controls.Add(this.listBoxFindResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormFindResult";
            this.Text = "FormFindResult";
            this.ResumeLayout(false);

        }

        #endregion

        private void Initalize()
        {
            this.listBoxFindResult.MultiColumn = false;
            this.listBoxFindResult.DrawMode = DrawMode.OwnerDrawVariable;
        }

        public void SetTreeView(TreeView treeView)
        {
            m_treeView = treeView;
        }

        public void SetTextBox(TextBox textBox)
        {
            m_textBox = textBox;
        }

        public void ClearListBox()
        {
            listBoxFindResult.Items.Clear();

        }

        /// <summary>
        /// 增加节点
        /// </summary>
        /// <param name="treeNode"></param>
        public void AddTreeNodeItem(TreeNode treeNode)
        {
            if (treeNode == null)
                return;

            this.listBoxFindResult.Items.Add(treeNode);
            // The list height is the first item's measured text height times the item count, plus
            // 20. For example, a 12-pixel text height and 3 items give 36 + 20 = 56 pixels.
            // SetTextBox must have been called before any add, because the text box's width sets
            // the form width.
            SizeF sf = this.listBoxFindResult.CreateGraphics().MeasureString(listBoxFindResult.Items[0].ToString(), this.listBoxFindResult.Font);;
            this.listBoxFindResult.Height = Convert.ToInt32(sf.Height) * listBoxFindResult.Items.Count;
            this.listBoxFindResult.Height += 20;
            this.Size = new System.Drawing.Size( m_textBox.Width , this.listBoxFindResult.Height);
        }

        public void AddItemString(string str)
        {
            // String items are shown like nodes and resize the pop-up the same way, but
            // double-click ignores them because only TreeNode items are acted on.
            this.listBoxFindResult.Items.Add(str);
            SizeF sf = this.listBoxFindResult.CreateGraphics().MeasureString(listBoxFindResult.Items[0].ToString(), this.listBoxFindResult.Font); 
            this.listBoxFindResult.Height = Convert.ToInt32(sf.Height) * listBoxFindResult.Items.Count;
            this.listBoxFindResult.Height += 20;
            this.Size = new System.Drawing.Size(m_textBox.Width, this.listBoxFindResult.Height);
        }

        /// <summary>
        /// 列表框重绘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxFindResult_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, so nothing is painted in that case.
            if (e.Index < 0) return; 
            e.DrawBackground(); 
            e.DrawFocusRectangle(); 
            e.Graphics.DrawString(listBoxFindResult.Items[e.Index].ToString(), e.Font, new SolidBrush(Color.Blue), e.Bounds); 
        }

        private void listBoxFindResult_MeasureItem(object sender, MeasureItemEventArgs e) 
        { 
            // Every row gets the same 25-pixel height regardless of its text. This is separate
            // from the measured text height the add methods use to size the window.
            e.ItemHeight = 25; 
        }

        //双击选定节点
        private void listBoxFindResult_DoubleClick(object sender, EventArgs e)
        {
            TreeNode tvSelect = listBoxFindResult.SelectedItem as TreeNode;
            if (tvSelect != null)
            {
                // The list is cleared and the form hidden only when a TreeNode was chosen. A
                // string item or an empty selection leaves the pop-up open.
                this.m_treeView.SelectedNode = tvSelect;
                m_treeView.Focus();
                listBoxFindResult.Items.Clear();
                this.Hide();
            }
        }
    }
}
