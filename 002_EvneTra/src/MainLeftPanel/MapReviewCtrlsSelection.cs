/*
 * Implements a toolbar strip with two picture boxes that toggle a horizontal or vertical split
 * display, and three more that report select, dispatch and refresh clicks. Display mode changes
 * leave through OnDisplayModeChanged, raised both by user clicks on the layout boxes and by
 * SetMode called from outside. Operation clicks leave through OnDispitchOperateClick, carrying the
 * switch state held at click time. The clicks never change those states themselves. Only the
 * SelectPuStatus and DispitchStatus setters change them, and they also swap the button images.
 */
using System;
using System.Windows.Forms;
using EvneTra.Properties;

namespace EvneTra.MainLeftPanel
{
    public partial class MapReviewCtrlsSelection : UserControl
    {
        public enum DispitchOperateMode
        {
            SELECT_PU = 0,
            CREATE_CONF_AND_SHOW = 1,
            REFRESH_MAP = 2,
        }

        public enum DisplayMode
        {
            NONE = 0,
            HORIZONTAL = 1,
            VERTICAL = 2,
            /// <summary>
            /// HIDE is an alias of NONE, so the two compare equal and a switch statement cannot
            /// have a case for each.
            /// </summary>
            HIDE = NONE,
        }

        public MapReviewCtrlsSelection()
        {
            InitializeComponent();
            ImageHN = Resources.HorizontalNoColor;
            ImageH = Resources.Horizontal;
            ImageVN = Resources.VerticalNoColor;
            ImageV = Resources.Vertical;


            // Both layout boxes start on the colourless images, meaning no split is active, which
            // replaces the coloured vertical image the designer assigned.
            this.pictureBoxV.BackgroundImage = this.ImageVN;
            this.pictureBoxH.BackgroundImage = this.ImageHN;

            this.comboBox1.SelectedText = "4";
        }

        /// <summary>
        /// Shared by both layout boxes. The current state is read by comparing image references, so
        /// ImageH, ImageHN, ImageV and ImageVN must stay the instances set in the constructor.
        /// Example: H holds ImageHN, click gives ImageH, V is forced to ImageVN and HORIZONTAL is
        /// raised; a second click gives ImageHN and raises NONE, leaving V untouched.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            PictureBox pBox = sender as PictureBox;
            if (pBox != null)
            {
                if (pBox == pictureBoxH)
                {
                    // Any image other than ImageHN, including the designer's original, turns into
                    // ImageHN. Only ImageHN turns into ImageH.
                    pBox.BackgroundImage = pBox.BackgroundImage != this.ImageHN ? this.ImageHN : this.ImageH;
                    if (pBox.BackgroundImage == this.ImageH)
                    {
                        this.pictureBoxV.BackgroundImage = this.ImageVN;
                        if (this.OnDisplayModeChanged != null) this.OnDisplayModeChanged(DisplayMode.HORIZONTAL);
                    }
                    else
                    {
                        if (this.OnDisplayModeChanged != null) this.OnDisplayModeChanged(DisplayMode.NONE);
                    }

                }

                if (pBox == pictureBoxV)
                {

                    pBox.BackgroundImage = pBox.BackgroundImage != this.ImageVN ? this.ImageVN : this.ImageV;
                    if (pBox.BackgroundImage == this.ImageV)
                    {

                        this.pictureBoxH.BackgroundImage = ImageHN;
                        if (this.OnDisplayModeChanged != null) this.OnDisplayModeChanged(DisplayMode.VERTICAL);
                    }
                    else
                    {
                        if (this.OnDisplayModeChanged != null) this.OnDisplayModeChanged(DisplayMode.NONE);
                    }
                }

            }
        }


        #region 界面相关操作


        public delegate void DeleDisplayModeChange(DisplayMode mode);

        public event DeleDisplayModeChange OnDisplayModeChanged;
        public delegate void DeleOnDispitchOperateClick(DispitchOperateMode mode, SwitchStatus sStatus);

        public event DeleOnDispitchOperateClick OnDispitchOperateClick;
        /// <summary>
        /// 界面切换，响应 Map 中分屏的改变 
        /// </summary>
        /// <param name="mode"></param>
		public void SetMode(DisplayMode mode)
		{
			// Unlike the click handler, this clears both boxes first and then lights at most one.
			// The event is raised even for NONE or an unchanged mode.
			this.pictureBoxH.BackgroundImage = this.ImageHN;
			this.pictureBoxV.BackgroundImage = this.ImageVN;

			if (mode == DisplayMode.HORIZONTAL)
				this.pictureBoxH.BackgroundImage = this.ImageH;
			else if (mode == DisplayMode.VERTICAL)
				this.pictureBoxV.BackgroundImage = this.ImageV;
            if (this.OnDisplayModeChanged != null) this.OnDisplayModeChanged(mode);
        }

		public void ChangeLanguage()
		{
			// Generic text conversion runs first, then the tooltip texts are replaced, then fonts
			// are applied to the converted control.
			SelraRix.MultiLanguage.ReadConvertString(this);
			changeLanguage();
			SelraRix.MultiLanguage.ChangeFont(this);

		}
		private void changeLanguage()
		{
			string selectInMap = SelraRix.MultiLanguage.ConvertString("MapReviewCtrlsSelection", "strselectinmap", "圈选");
			string dispitch = SelraRix.MultiLanguage.ConvertString("MapReviewCtrlsSelection", "strdispitch", "调度");
			toolTip1.SetToolTip(this.picbox_select_user, selectInMap);
			toolTip1.SetToolTip(this.picbox_dispitch, dispitch);

            toolTip1.SetToolTip(this.label1, SelraRix.MultiLanguage.ConvertString("mapReviewCtrlsSelection1", "label1.Ct", "分屏"));

		}
        public enum SwitchStatus
        {

            ON,
            OFF,


        }
        /// <summary>
        /// The setter only swaps the image and stores the value; it raises no event. A value other
        /// than ON or OFF keeps the old image but is still stored.
        /// </summary>
        public SwitchStatus SelectPuStatus
        {
            get { return selectPuStatus; }
            set
            {
                if (value == SwitchStatus.OFF)
                {
                    this.picbox_select_user.BackgroundImage = imgSelectOff;
                }
                else if (value == SwitchStatus.ON)
                {
                    this.picbox_select_user.BackgroundImage = this.imgSelectOn;
                }
                selectPuStatus = value;
            }
        }
        public SwitchStatus DispitchStatus
        {
            get
            {
                return createConfAndShowStatus;
            }
            set
            {
                if (value == SwitchStatus.OFF)
                {
                    this.picbox_dispitch.BackgroundImage = dispitchOff;
                }
                else if (value == SwitchStatus.ON)
                {
                    this.picbox_dispitch.BackgroundImage = this.dispitchOn;
                }
                createConfAndShowStatus = value;
            }
        }

        private SwitchStatus selectPuStatus;
        private SwitchStatus createConfAndShowStatus;
        #endregion


        /// <summary>
        /// Reports the dispatch status held before the click. Nothing here flips it, so the image
        /// changes only once DispitchStatus is set.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (this.OnDispitchOperateClick != null)
            {
                this.OnDispitchOperateClick(DispitchOperateMode.CREATE_CONF_AND_SHOW, createConfAndShowStatus);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.OnDispitchOperateClick != null)
            {
                this.OnDispitchOperateClick(DispitchOperateMode.SELECT_PU, selectPuStatus);
            }
        }

        private void pictureBoxRefreshMap_Click(object sender, EventArgs e)
        {
            if (this.OnDispitchOperateClick != null)
            {
                // Refresh has no stored state, so it always reports ON.
                this.OnDispitchOperateClick(DispitchOperateMode.REFRESH_MAP, SwitchStatus.ON);
            }
        }

    }
}
