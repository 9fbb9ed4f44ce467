/*
 * Shows eight direction buttons and a cruise button as a control pad, and turns press and release
 * on a direction button into start and stop commands sent through a CameraMoveCtrl. Construction
 * clips each direction button to the shape of its picture and leaves all nine buttons disabled
 * until PTZEnable is called. A press sends a start command and records the button in
 * m_activeButton. Releasing that button or moving the pointer off it sends the matching stop and
 * clears the field. Each state change swaps the button's picture, chosen by an image-list index
 * derived from the button's Name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using System.Drawing.Drawing2D;

namespace SelraRix
{
    public partial class PTZControl : UserControl
    {
        /// <summary>
        /// Base offsets into the direction image list, which holds four pictures per button.
        /// CRUISE_INDEX indexes the separate cruise list instead.
        /// </summary>
        private const int CRUISE_INDEX = 0;
        private const int DOWN_LEFT_INDEX = 0;
        private const int DOWN_INDEX = 4;
        private const int DOWN_RIGHT_INDEX = 8;
        private const int LEFT_INDEX = 12;
        private const int RIGHT_INDEX = 16;
        private const int UP_LEFT_INDEX = 20;
        private const int UP_INDEX = 24;
        private const int UP_RIGHT_INDEX = 28;

        /// <summary>
        /// State offsets added to a base offset to select one of a button's four pictures. For
        /// example, buttonUp under the pointer is 24 + 3 = 27.
        /// </summary>
        private const int ORIGIN_INDEX = 0;
        private const int CLICK_INDEX = 1;
        private const int DISABLE_INDEX = 2;
        private const int MOUSE_ON_INDEX = 3;

        /// <summary>
        /// Supplies PTZSpeed and receives every command. The parameterless constructor leaves it
        /// null, and the mouse handlers read its PTZSpeed, so SetCameraMoveCtrl must run before a
        /// direction button is pressed.
        /// </summary>
        private CameraMoveCtrl m_cameraMoveCtrl;
        /// <summary>
        /// Button whose press sent the last start command, or null when none is held. Release and
        /// leave send a stop only when their button matches this one by Name, so a press yields one
        /// stop.
        /// </summary>
        private Button m_activeButton = null;
        public PTZControl()
        {
            InitializeComponent();

            createImageShapeButton(buttonDown, DOWN_INDEX);
            createImageShapeButton(buttonDownLeft, DOWN_LEFT_INDEX);
            createImageShapeButton(buttonDownRight, DOWN_RIGHT_INDEX);
            createImageShapeButton(buttonLeft, LEFT_INDEX);
            createImageShapeButton(buttonRight, RIGHT_INDEX);
            createImageShapeButton(buttonUp, UP_INDEX);
            createImageShapeButton(buttonUpLeft, UP_LEFT_INDEX);
            createImageShapeButton(buttonUpRight, UP_RIGHT_INDEX);
            disableButton();

            m_activeButton = null;
        }
        /// <summary>
        /// Used with the parameterless constructor, and replaces any controller set earlier.
        /// </summary>
        public void SetCameraMoveCtrl(CameraMoveCtrl cameraMoveCtrl)
        {
            this.m_cameraMoveCtrl = cameraMoveCtrl;
        }

        /// <summary>
        /// Same setup as the parameterless constructor, but the controller is assigned first.
        /// </summary>
        public PTZControl(CameraMoveCtrl cameraMoveCtrl)
        {
            this.m_cameraMoveCtrl = cameraMoveCtrl;

            InitializeComponent();

            createImageShapeButton(buttonDown, DOWN_INDEX);
            createImageShapeButton(buttonDownLeft, DOWN_LEFT_INDEX);
            createImageShapeButton(buttonDownRight, DOWN_RIGHT_INDEX);
            createImageShapeButton(buttonLeft, LEFT_INDEX);
            createImageShapeButton(buttonRight, RIGHT_INDEX);
            createImageShapeButton(buttonUp, UP_INDEX);
            createImageShapeButton(buttonUpLeft, UP_LEFT_INDEX);
            createImageShapeButton(buttonUpRight, UP_RIGHT_INDEX);
            disableButton();
            
            m_activeButton = null;
        }

        private void createCruiseImageShape()
        {
            this.buttonCruise.Image = imageListCruise.Images[CRUISE_INDEX];
            GraphicsPath gp = CalculateControlGraphicsPath((Bitmap)imageListCruise.Images[0]);

            //  Use graph path to generate region
            this.buttonCruise.Region = new Region(gp);
        }

        /// <summary>
        /// Shows the button's picture and restricts its Region to that picture's non-background
        /// pixels, so clicks outside the drawn shape do not reach the button.
        /// </summary>
        private void createImageShapeButton(Button button, int index)
        {
            button.Image = imageListButtoonIcons.Images[index];
            GraphicsPath gp = CalculateControlGraphicsPath((Bitmap)imageListButtoonIcons.Images[index]);

            //  Use graph path to generate region
            button.Region = new Region(gp);
        }

        /// <summary>
        /// Image is assigned explicitly, so enabling alone leaves the disabled pictures in place;
        /// each button is also reset to its normal picture.
        /// </summary>
        public void PTZEnable()
        {
            this.buttonCruise.Enabled = true;
            this.buttonDown.Enabled = true;
            this.buttonDownLeft.Enabled = true;
            this.buttonDownRight.Enabled = true;
            this.buttonLeft.Enabled = true;
            this.buttonRight.Enabled = true;
            this.buttonUp.Enabled = true;
            this.buttonUpLeft.Enabled = true;
            this.buttonUpRight.Enabled = true;

            setButtonImage(buttonCruise, ORIGIN_INDEX);
            setButtonImage(buttonDown, ORIGIN_INDEX);
            setButtonImage(buttonDownLeft, ORIGIN_INDEX);
            setButtonImage(buttonDownRight, ORIGIN_INDEX);
            setButtonImage(buttonLeft, ORIGIN_INDEX);
            setButtonImage(buttonRight, ORIGIN_INDEX);
            setButtonImage(buttonUp, ORIGIN_INDEX);
            setButtonImage(buttonUpLeft, ORIGIN_INDEX);
            setButtonImage(buttonUpRight, ORIGIN_INDEX);
        }

        public void PTZDisable()
        {
            disableButton();
        }
        private void disableButton()
        {
            this.buttonCruise.Enabled = false;
            this.buttonDown.Enabled = false;
            this.buttonDownLeft.Enabled = false;
            this.buttonDownRight.Enabled = false;
            this.buttonLeft.Enabled = false;
            this.buttonRight.Enabled = false;
            this.buttonUp.Enabled = false;
            this.buttonUpLeft.Enabled = false;
            this.buttonUpRight.Enabled = false;

            setButtonImage(buttonCruise, DISABLE_INDEX);
            setButtonImage(buttonDown, DISABLE_INDEX);
            setButtonImage(buttonDownLeft, DISABLE_INDEX);
            setButtonImage(buttonDownRight, DISABLE_INDEX);
            setButtonImage(buttonLeft, DISABLE_INDEX);
            setButtonImage(buttonRight, DISABLE_INDEX);
            setButtonImage(buttonUp, DISABLE_INDEX);
            setButtonImage(buttonUpLeft, DISABLE_INDEX);
            setButtonImage(buttonUpRight, DISABLE_INDEX);
        }

        private void button_OnMouseEnter(object sender, EventArgs e)
        {
            Button button = sender as Button;
            setButtonImage(button, MOUSE_ON_INDEX);
        }

        /// <summary>
        /// The hover picture is shown because the pointer is still over the button. If MouseLeave
        /// already sent the stop, m_activeButton is null and nothing more is sent.
        /// </summary>
        private void button_OnMouseUp(object sender, MouseEventArgs e)
        {
            Button button = sender as Button;
            setButtonImage(button, MOUSE_ON_INDEX);

            if (null != m_activeButton && button.Name.Equals(m_activeButton.Name))
            {   
                controlPTZ(button, /* stop */true, m_cameraMoveCtrl.PTZSpeed);
                m_activeButton = null;
            }
        }

        /// <summary>
        /// The button is recorded as active even when controlPTZ sends nothing because the
        /// controller has no current dialog.
        /// </summary>
        private void button_OnMouseDown(object sender, MouseEventArgs e)
        {
            Button button = sender as Button;
            setButtonImage(button, CLICK_INDEX);

            controlPTZ(button, /* stop */false, m_cameraMoveCtrl.PTZSpeed);
            m_activeButton = button;
        }

        /// <summary>
        /// Leaving a held button stops movement immediately, so dragging off a pressed button does
        /// not leave a start command unanswered.
        /// </summary>
        private void button_OnMouseLeave(object sender, EventArgs e)
        {
            Button button = sender as Button;
            setButtonImage(button, ORIGIN_INDEX);

            if (null != m_activeButton && button.Name.Equals(m_activeButton.Name))
            {
                controlPTZ(button, /* stop */true, m_cameraMoveCtrl.PTZSpeed);
                m_activeButton = null;
            }
        }

        /// <summary>
        /// Maps the button's Name to a command code and sends it through PTZMoveCtrl. It sends
        /// nothing when there is no current dialog or the name is not one of the eight directions.
        /// Diagonal buttons carry the speed in both iParam1 and iParam2, straight ones only in
        /// iParam2. For speed 5, buttonUpLeft sends iParam1 5 and iParam2 5, while buttonUp sends
        /// iParam1 0 and iParam2 5.
        /// </summary>
        private void controlPTZ(Button button, bool stop, int ptzSpeed)
        {
            if (null == m_cameraMoveCtrl.CurrentCuDialog)
            {
                return;
            }
            GARNEMEX_PUCFG_PTZControl control = new GARNEMEX_PUCFG_PTZControl();

            control.bStop = stop ? 1 : 0;
            int ptzCommand = -1;
            int param1 = -1;

            if (button.Name.Equals("buttonDown"))
            {
                ptzCommand = (int)ControlPTZCommand.GARNEMEX_PTZ_DOWN;
                param1 = 0;
            }
            else if (button.Name.Equals("buttonDownLeft"))
            {
                ptzCommand = (int)ControlPTZCommand.GARNEMEX_PTZ_LEFT_DOWN;
                param1 = ptzSpeed;
            }
            else if (button.Name.Equals("buttonDownRight"))
            {
                ptzCommand = (int)ControlPTZCommand.GARNEMEX_PTZ_RIGHT_DOWN;
                param1 = ptzSpeed;
            }
            else if (button.Name.Equals("buttonLeft"))
            {
                ptzCommand = (int)ControlPTZCommand.GARNEMEX_PTZ_LEFT;
                param1 = 0;
            }
            else if (button.Name.Equals("buttonRight"))
            {
                ptzCommand = (int)ControlPTZCommand.GARNEMEX_PTZ_RIGHT;
                param1 = 0;
            }
            else if (button.Name.Equals("buttonUp"))
            {
                ptzCommand = (int)ControlPTZCommand.GARNEMEX_PTZ_UP;
                param1 = 0;
            }
            else if (button.Name.Equals("buttonUpLeft"))
            {
                ptzCommand = (int)ControlPTZCommand.GARNEMEX_PTZ_LEFT_UP;
                param1 = ptzSpeed;
            }
            else if (button.Name.Equals("buttonUpRight"))
            {
                ptzCommand = (int)ControlPTZCommand.GARNEMEX_PTZ_RIGHT_UP;
                param1 = ptzSpeed;
            }
            else
            {
                return;
            }

            control.iPTZCommand = ptzCommand;
            control.iParam1 = param1;
            control.iParam2 = (IntPtr)(ptzSpeed);
            control.iParam3 = 0;

            // The stop flag is passed twice: as 1 or 0 in bStop, and as the bool argument.
            m_cameraMoveCtrl.PTZMoveCtrl(control, stop);
        }

        /// <summary>
        /// buttonCruise uses the state index directly in its own four-picture list. A direction
        /// button adds the state to its base offset, so buttonDownRight pressed is 8 + 1 = 9.
        /// </summary>
        private void setButtonImage(Button button, int index)
        {
            if (button.Name.Equals("buttonCruise"))
            {
                button.Image = imageListCruise.Images[index];
                return;
            }

            int offset = -1;
            if (button.Name.Equals("buttonDown"))
            {
                offset = DOWN_INDEX;
            }
            else if (button.Name.Equals("buttonDownLeft"))
            {
                offset = DOWN_LEFT_INDEX;
            }
            else if (button.Name.Equals("buttonDownRight"))
            {
                offset = DOWN_RIGHT_INDEX;
            }
            else if (button.Name.Equals("buttonLeft"))
            {
                offset = LEFT_INDEX;
            }
            else if (button.Name.Equals("buttonRight"))
            {
                offset = RIGHT_INDEX;
            }
            else if (button.Name.Equals("buttonUp"))
            {
                offset = UP_INDEX;
            }
            else if (button.Name.Equals("buttonUpLeft"))
            {
                offset = UP_LEFT_INDEX;
            }
            else if (button.Name.Equals("buttonUpRight"))
            {
                offset = UP_RIGHT_INDEX;
            }

            button.Image = imageListButtoonIcons.Images[offset + index];
        }

        /// <summary>
        /// Builds a bitmap's shape as a union of one-pixel-high rectangles covering every pixel
        /// whose colour differs from the top-left pixel, which is taken as the background.
        /// </summary>
        private static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            GraphicsPath graphicsPath = new GraphicsPath();

            Color color = bitmap.GetPixel(0, 0);
            int startIndex = 0;

            for (int i = 0; i < bitmap.Height; ++i)
            {
                startIndex = 0;

                for (int j = 0; j < bitmap.Width; ++j)
                {

                    // A non-background pixel starts a run. The inner loop ends it at the next
                    // background pixel or at the right edge.
                    if (bitmap.GetPixel(j, i) != color)
                    {
                        startIndex = j;

                        int investigatedPixel = j;
                        for (investigatedPixel = startIndex; investigatedPixel < bitmap.Width; ++investigatedPixel)
                        {
                            if (bitmap.GetPixel(investigatedPixel, i) == color)
                            {
                                break;
                            }
                        }

                        // Example: on a 10-pixel row whose pixels 3 to 6 differ from the
                        // background, the run stops at 7, giving a rectangle at x 3 with width 7 -
                        // 3 = 4.
                        graphicsPath.AddRectangle(new Rectangle(startIndex, i, investigatedPixel - startIndex, 1));

                        // The pixel at investigatedPixel is background or past the edge, so the
                        // loop's ++j skipping it loses nothing.
                        j = investigatedPixel;
                    }
                }
            }

            return graphicsPath;
        }        
    }
}
