/*
 * Borderless top-most popup that lists entries in a tree view for a LoginPannel. Clicking a node
 * copies its text into RootForm and asks it to hide the popup. Outside code drives keyboard
 * navigation through procKeyDown, which moves a back-colour highlight. getServerIP returns the
 * selected node's text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace spLoginControlLib
{
    public class CPopAdaptForm : Form
    {
        public LoginPannel RootForm;

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.TreeView ltvList;

        public CPopAdaptForm()
        {           
            InitializeComponent();
            // The form and list are sized to show five rows.
            this.Height = ltvList.Height = ltvList.ItemHeight * 5;
        }

        /// <summary>
        /// RootForm must be assigned before any click reaches this handler.
        /// </summary>
        private void ltvList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            RootForm.Text = e.Node.Text;
            RootForm.hideShowFitForm();
        }


        /// <summary>
        /// Resets the highlight on top-level nodes only.
        /// </summary>
        public void clearBackgroundColor()
        {
            foreach (TreeNode tNode in ltvList.Nodes)
            {
                tNode.BackColor = Color.White;
            }
        }

        /// <summary>
        /// With no selection, the first node is highlighted. Up from index 0 clears the selection.
        /// Down wraps around: with 3 nodes, index 2 goes to 3 % 3 = 0. Any other key re-highlights
        /// the same node.
        /// </summary>
        public void procKeyDown(Keys key)
        { 
            int index = -1;
            if (ltvList.Nodes.Count == 0)
            {
                return;
            }
            if (ltvList.SelectedNode == null)
            {
                ltvList.SelectedNode = ltvList.Nodes[0];
                ltvList.SelectedNode.BackColor = Color.CornflowerBlue;
                return;
            }
            ltvList.SelectedNode.BackColor = Color.White;

            index = ltvList.SelectedNode.Index;
            if (key == Keys.Up)
            {
                index--;
                if (index < 0)
                {
                    ltvList.SelectedNode = null;
                    return;
                }
            }
            else if (key == Keys.Down)
            {
                index++;
                index %= ltvList.Nodes.Count;
            }
            ltvList.SelectedNode = ltvList.Nodes[index];
            ltvList.SelectedNode.BackColor = Color.CornflowerBlue;
        }

        /// <summary>
        /// Returns null when nothing is selected, including after Up moves past the top.
        /// </summary>
        public string getServerIP()
        {
            if (ltvList.SelectedNode == null)
            {
                return null;
            }
            return ltvList.SelectedNode.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ltvList = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // ltvList
            // 
            this.ltvList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ltvList.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ltvList.FullRowSelect = true;
            this.ltvList.Location = new System.Drawing.Point(0, 0);
            this.ltvList.Name = "ltvList";
            this.ltvList.ShowLines = false;
            this.ltvList.ShowNodeToolTips = true;
            this.ltvList.ShowPlusMinus = false;
            this.ltvList.Size = new System.Drawing.Size(304, 224);
            this.ltvList.TabIndex = 0;
            this.ltvList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.ltvList_NodeMouseClick);
            // 
            // CPopAdaptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(304, 224);
            this.Controls.Add(this.ltvList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CPopAdaptForm";
            this.ShowInTaskbar = false;
            this.Text = "CPopAdaptForm";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
    }
}
