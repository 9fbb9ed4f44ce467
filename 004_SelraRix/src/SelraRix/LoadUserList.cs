/*
 * A WinForms status strip that shows two counters, a loaded count and a user total, each beside a
 * caption. The constructor builds the labels and sets both counters to 0. On Load the captions are
 * swapped for translated text. Callers then update the counters with SetCount, reset them to 0
 * with ZeroCount, or blank them with ClearCount.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRix
{
    public class LoadUserList : UserControl
    {
        private IContainer components;

        private Label labelLoadedCount;

        private Label labelLoaded;

        private Label labelAll;

        private Label labelAllCount;
        private Label label1;

        /// <summary>
        /// The designer container is released only when disposing is true, that is, on an explicit
        /// Dispose rather than finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelLoadedCount = new Label();
            this.labelLoaded = new Label();
            this.labelAll = new Label();
            this.labelAllCount = new Label();
            this.label1 = new Label();
            base.SuspendLayout();
            this.labelLoadedCount.AutoSize = true;
            this.labelLoadedCount.Font = new Font("SimSun", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.labelLoadedCount.Location = new Point(0x43, 7);
            this.labelLoadedCount.Name = "labelLoadedCount";
            this.labelLoadedCount.Size = new Size(15, 13);
            this.labelLoadedCount.TabIndex = 4;
            this.labelLoadedCount.Text = "0";
            this.labelLoaded.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Top;
            this.labelLoaded.AutoSize = true;
            this.labelLoaded.Location = new Point(5, 8);
            this.labelLoaded.Name = "labelLoaded";
            this.labelLoaded.Size = new Size(0x2f, 12);
            this.labelLoaded.TabIndex = 3;
            this.labelLoaded.Text = "已加载:";
            this.labelAll.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.labelAll.AutoSize = true;
            this.labelAll.Location = new Point(0x76, 8);
            this.labelAll.Name = "labelAll";
            this.labelAll.Size = new Size(0x3b, 12);
            this.labelAll.TabIndex = 5;
            this.labelAll.Text = "用户总数:";
            this.labelAllCount.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.labelAllCount.AutoSize = true;
            this.labelAllCount.Font = new Font("SimSun", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.labelAllCount.Location = new Point(0xc5, 7);
            this.labelAllCount.Name = "labelAllCount";
            this.labelAllCount.Size = new Size(15, 13);
            this.labelAllCount.TabIndex = 6;
            this.labelAllCount.Text = "0";
            this.label1.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("SimSun", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.label1.Location = new Point(0xf1, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(15, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = " ";
            base.AutoScaleMode = AutoScaleMode.None;
            base.Controls.Add(this.label1);
            base.Controls.Add(this.labelAllCount);
            base.Controls.Add(this.labelAll);
            base.Controls.Add(this.labelLoadedCount);
            base.Controls.Add(this.labelLoaded);
            base.Name = "LoadUserList";
            base.Size = new Size(0x106, 0x1b);
            base.Load += new EventHandler(this.LoadUserList_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public LoadUserList()
        {
            this.InitializeComponent();
            // InitializeComponent must run first because it creates the labels that ZeroCount
            // writes to.
            this.ZeroCount();
        }

        private void LoadUserList_Load(object sender, EventArgs e)
        {
            this.ChangeLanguage();
        }

        public void ChangeLanguage()
        {
            this.labelLoaded.Text = MultiLanguage.ConvertString("LoadUserList", "labelLoaded.Ct", "已加载：");
            this.labelAll.Text = MultiLanguage.ConvertString("LoadUserList", "labelAll.Ct", "用户总数：");
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// A negative argument leaves that counter as it was, so SetCount(5, -1) updates only the
        /// loaded count and keeps the total.
        /// </summary>
        public void SetCount(int iLoadedCount, int iAllCount)
        {
            if (iLoadedCount >= 0)
            {
                this.labelLoadedCount.Text = Convert.ToString(iLoadedCount);
            }
            if (iAllCount >= 0)
            {
                this.labelAllCount.Text = Convert.ToString(iAllCount);
            }
        }

        public void ZeroCount()
        {
            this.labelLoadedCount.Text = Convert.ToString(0);
            this.labelAllCount.Text = Convert.ToString(0);
        }

        /// <summary>
        /// Unlike ZeroCount, this leaves both counter labels empty instead of showing 0.
        /// </summary>
        public void ClearCount()
        {
            this.labelLoadedCount.Text = string.Empty;
            this.labelAllCount.Text = string.Empty;
        }
    }
}
