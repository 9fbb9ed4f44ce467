/*
 * A narrow user control holding one arrow button that shows the expand or collapse image chosen at
 * construction, and keeps the button vertically centred whenever the control's size changes. The
 * constructor stores the map form, builds the designer controls, sets size, transparency and right
 * anchoring, and then chooses the image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartEyeManager.PathManager
{
    public partial class PathDragBar : UserControl
    {
        private FormMapRegion m_FormMapRegion;

        public PathDragBar(FormMapRegion m_FormMapRegion, bool isExpand)
        {
            this.m_FormMapRegion = m_FormMapRegion;
            this.InitializeComponent();
            this.initial();
            this.setBackground(isExpand);
        }

        private void initial()
        {
            this.Height = pictureBox.Height;
            this.BackColor = Color.Transparent;
            this.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.AutoSize = true;
        }

        private void setBackground(bool isExpand)
        {
            if (isExpand)
            {
                this.pictureBox.BackgroundImage = this.expandImage;
            }else{
                this.pictureBox.BackgroundImage = this.closeImage;
            }
        }

        private void pictureBox_Click(object sender, EventArgs e)
        {
        }

        private void PathDragBar_SizeChanged(object sender, EventArgs e)
        {
            // Centres the button vertically: for a height of 281 and a button height of 82, y =
            // (281 - 82) / 2 = 99.
            pictureBox.Location = new Point(pictureBox.Location.X, (this.Size.Height - pictureBox.Size.Height) / 2);
        }
    }
}
