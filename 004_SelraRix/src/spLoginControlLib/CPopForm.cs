/*
 * A borderless, topmost popup shows a ListTreeView list with a small delete icon. The icon's image
 * changes with hover and press. Clicking it either hides the popup and reports the selected item's
 * text to the owning LoginPannel as a Delete click, or, for a fit-mode popup, asks the owner to
 * hide its fit form.
 */
using System;
using System.Windows.Forms;

namespace spLoginControlLib
{
    internal class CPopForm : Form
    {
        private System.ComponentModel.IContainer components;
        internal ListTreeView ltvList;
        public PictureBox pbDelete;

        /// <summary>
        /// Stored on the list itself, so it needs ltvList to exist, which the constructor
        /// guarantees.
        /// </summary>
        public LoginPannel RootForm
        {
            get { return ltvList.RootForm; }
            set { ltvList.RootForm = value; }
        }

        private bool _IsFitForm;
        /// <summary>
        /// 是否是适配界面提供的弹出框，默认值 false
        /// </summary>
        public bool IsFitForm
        {
            get;
            set;
        }

        public CPopForm()
        {
            // This must run first because it creates ltvList; the next line then sizes the form
            // and list to five rows, 23 × 5 = 115 pixels.
            InitializeComponent();
            //设置下拉框的长度
            Height = ltvList.Height = ltvList.ItemHeight * 5;
            ltvList.Location = new System.Drawing.Point(0, 0);
        }

        //鼠标移上去显示图标
        private void delItem_MouseEnter(object sender, EventArgs e)
        {
            pbDelete.Image = Resources.enter;
        }

        //鼠标离开隐藏图标
        private void delItem_MouseLeave(object sender, EventArgs e)
        {
            pbDelete.Image = Resources.leave;
        }

        private void pbDeleteItem_MouseDown(object sender, MouseEventArgs e)
        {
            pbDelete.Image = Resources.down;
        }

        private void pbDeleteItem_MouseUp(object sender, MouseEventArgs e)
        {
            pbDelete.Image = Resources.enter;
        }

        //删除选中项
        private void delItem_Click(object sender, EventArgs e)
        {
            //通知客户端删除事件
            if (RootForm.ItemClick != null && ltvList.SelectedNode != null)
            {
                // In fit mode no ItemClick callback is raised; only hideShowFitForm runs.
                if (!IsFitForm)
                {
                    // The popup is hidden before the client callback receives the selected node's
                    // text.
                    RootForm.PopForm.Hide();
                    RootForm.ItemClick(ltvList.SelectedNode.Text, ItemClickType.Delete);
                }
                else
                {
                    RootForm.hideShowFitForm();
                }
            }

            //下拉框为空时，隐藏删除图标
            if (ltvList.Nodes.Count == 0)
            {
                // This check runs after the callback, so it sees the node count the handler left.
                pbDelete.Visible = false;
            }
        }

        private void CPopForm_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the list filling the whole form from its top-left corner.
            ltvList.Width = Width;
            ltvList.Height = Height;
            ltvList.Location = new System.Drawing.Point(0, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TransparencyKey matches BackColor, so the gray form background is drawn transparent.
        /// </summary>
        private void InitializeComponent()
        {
            pbDelete = new PictureBox();
            ltvList = new ListTreeView();
            ((System.ComponentModel.ISupportInitialize)pbDelete).BeginInit();
            SuspendLayout();
            // 
            // pbDelete
            // 
            pbDelete.BackColor = System.Drawing.Color.Transparent;
            pbDelete.BackgroundImageLayout = ImageLayout.Stretch;
            pbDelete.Location = new System.Drawing.Point(257, 12);
            pbDelete.Name = "pbDelete";
            pbDelete.Size = new System.Drawing.Size(15, 15);
            pbDelete.SizeMode = PictureBoxSizeMode.Zoom;
            pbDelete.TabIndex = 1;
            pbDelete.TabStop = false;
            pbDelete.Visible = false;
            pbDelete.Image = Resources.leave;
            pbDelete.Click += new EventHandler(delItem_Click);
            pbDelete.MouseDown += new MouseEventHandler(pbDeleteItem_MouseDown);
            pbDelete.MouseEnter += new EventHandler(delItem_MouseEnter);
            pbDelete.MouseLeave += new EventHandler(delItem_MouseLeave);
            pbDelete.MouseUp += new MouseEventHandler(pbDeleteItem_MouseUp);
            // 
            // ltvList
            // 
            ltvList.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            ltvList.FullRowSelect = true;
            ltvList.ItemHeight = 23;
            ltvList.Location = new System.Drawing.Point(0, 0);
            ltvList.Name = "ltvList";
            ltvList.RootForm = null;
            ltvList.ShowLines = false;
            ltvList.ShowNodeToolTips = true;
            ltvList.ShowPlusMinus = false;
            ltvList.Size = new System.Drawing.Size(284, 262);
            ltvList.TabIndex = 0;
            // 
            // CPopForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Gray;
            ClientSize = new System.Drawing.Size(284, 262);
            Controls.Add(pbDelete);
            Controls.Add(ltvList);
            FormBorderStyle = FormBorderStyle.None;
            Name = "CPopForm";
            ShowInTaskbar = false;
            Text = "pop";
            TopMost = true;
            TransparencyKey = System.Drawing.Color.Gray;
            SizeChanged += new EventHandler(CPopForm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)pbDelete).EndInit();
            ResumeLayout(false);
        }
    }
}
