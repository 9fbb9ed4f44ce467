/*
 * Hosts a pan/tilt pad, six lens buttons for aperture and focus, and a speed slider, and forwards
 * their commands for the bound dialog's channel through m_globalParam.interfaceToCu.PTZControl.
 * PTZEnable binds a dialog and enables the buttons, and PTZDisable unbinds it and greys them out.
 * SetGlobalParam must be called before PTZEnable or any button press, because both read
 * m_globalParam. Lens buttons send a start command on mouse down and a stop command on mouse up or
 * leave. Start commands from the lens buttons and from PTZMoveCtrl share one one-second throttle,
 * while stop commands are never throttled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static SelraRix.CuDialog;

namespace SelraRix
{
    /// <summary>
    /// 对应原js文件中的 PTZCmdControl 控件
    /// </summary>
    public class CameraMoveCtrl : UserControl
    {
        #region 公开的属性和对象

        /// <summary>
        /// Reads the slider directly, so the value is always in the slider's range of 1 to 15
        /// (default 8) set in InitializeComponent.
        /// </summary>
        public int PTZSpeed
        {
            get { return trackBarPTZSpeed.Value; }
        }

        public Dialog CurrentCuDialog
        {
            get { return m_currentCuDialog; }
        }
        /// <summary>
        /// Backing field for the throttle token; true means a start command may be sent now.
        /// </summary>
        bool _commandSndFlag = true;
        System.Windows.Forms.Timer commandSpeedCtrlTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// A one-shot token. A read that finds it true returns true and clears it through the
        /// setter, which starts the timer. Later reads return false until Tick restores it. For
        /// example, reads at 0 ms and 300 ms return true and then false, and a read after the
        /// one-second tick returns true again. Because reading it consumes the token, evaluate it
        /// only when a command is about to be sent.
        /// </summary>
        bool commandSpeedCtrlFlag
        {
            get {
                if (_commandSndFlag)
                {
                    commandSpeedCtrlFlag = false;
                    return true;
                }
                return false;                
            }
            set {
                _commandSndFlag = value;
                if (!value)
                {
                    commandSpeedCtrlTimer.Start();
                }
            }
        }
        void initianCommandSpeendCtrlTimer()
        {
            commandSpeedCtrlTimer.Interval = 1000;              // 1000毫秒发送一次命令
            commandSpeedCtrlTimer.Tick += new EventHandler(commandSpeedCtrlTimer_Tick);
        }
        void commandSpeedCtrlTimer_Tick(object sender, EventArgs e) {
            // Stop first so the timer fires once per cleared token; setting true does not restart
            // it, because the setter starts the timer only on false.
            commandSpeedCtrlTimer.Stop();
            commandSpeedCtrlFlag = true;
        }
        #endregion

        public CameraMoveCtrl()
        {
            InitializeComponent();

            // Overrides the designer position of (3, 8).
            m_ptzControl.Location = new Point(1, 1);
            m_activeButton = null;

            // Gives the pad a back-reference to this control.
            m_ptzControl.SetCameraMoveCtrl(this);
            initianCommandSpeendCtrlTimer();
        }

        public void SetGlobalParam(GlobalParam global)
        {
            m_globalParam = global;
        }

        #region PTZ 和 镜头控制方法，主要指对 jstPanel 中控件的调用函数

        /// <summary>
        /// The image list stores each icon at an even index with its disabled variant at the next
        /// odd index. The shown index is the icon base plus ENABLE (0) or DISABLE (1); for example,
        /// FOCUS_IN 6 + 1 = 7, which is FocusInDisable.png.
        /// </summary>
        const int IMAGE_IDX_APERTURE_DEC = 0;
        const int IMAGE_IDX_APERTURE_INC = 2;
        const int IMAGE_IDX_FOCUS_DEC = 4;
        const int IMAGE_IDX_FOCUS_IN = 6;
        const int IMAGE_IDX_FOCUS_INC = 8;
        const int IMAGE_IDX_FOCUS_OUT = 10;
        const int IMAGE_IDX_ENABLE = 0;
        const int IMAGE_IDX_DISABLE = 1;

        /// <summary>
        /// 关闭PTZ控制 - 隐藏 jstPanel 或去掉 jstPanel 中的控制内容
        /// </summary>
        public void PTZDisable()
        {
            // With no dialog bound the control is already disabled, so there is nothing to undo.
            if (m_currentCuDialog == null)
            {
                return;
            }

            m_currentCuDialog = null;

            m_ptzControl.PTZDisable();

            this.buttonApertureDec.Enabled = false;
            this.buttonApertureDec.ImageIndex = IMAGE_IDX_DISABLE;
            this.buttonApertureInc.Enabled = false;
            this.buttonApertureInc.ImageIndex = IMAGE_IDX_APERTURE_INC + IMAGE_IDX_DISABLE;

            this.buttonFocusAdjDec.Enabled = false;
            this.buttonFocusAdjDec.ImageIndex = IMAGE_IDX_FOCUS_DEC + IMAGE_IDX_DISABLE;
            this.buttonFocusAdjInc.Enabled = false;
            this.buttonFocusAdjInc.ImageIndex = IMAGE_IDX_FOCUS_INC + IMAGE_IDX_DISABLE;
            this.buttonFocusIn.Enabled = false;
            this.buttonFocusIn.ImageIndex = IMAGE_IDX_FOCUS_IN + IMAGE_IDX_DISABLE;
            this.buttonFocusOut.Enabled = false;
            this.buttonFocusOut.ImageIndex = IMAGE_IDX_FOCUS_OUT + IMAGE_IDX_DISABLE;
        }

        /// <summary>
        /// 打开PTZ控制 - 显示 jstPanel 或显示 jstPanel 中的控制内容
        /// </summary>
        /// <param name="cuDlg"></param>
        public void PTZEnable(Dialog cuDlg)
        {
            // Rebinding the same dialog is a no-op, so the speed is not re-sent either.
            if (m_currentCuDialog == cuDlg)
            {
                return;
            }

            m_currentCuDialog = cuDlg;

            m_ptzControl.PTZEnable();

            this.buttonApertureDec.Enabled = true;
            this.buttonApertureDec.ImageIndex = IMAGE_IDX_APERTURE_DEC + IMAGE_IDX_ENABLE;
            this.buttonApertureInc.Enabled = true;
            this.buttonApertureInc.ImageIndex = IMAGE_IDX_APERTURE_INC + IMAGE_IDX_ENABLE;
            this.buttonFocusAdjDec.Enabled = true;
            this.buttonFocusAdjDec.ImageIndex = IMAGE_IDX_FOCUS_DEC + IMAGE_IDX_ENABLE;
            this.buttonFocusAdjInc.Enabled = true;
            this.buttonFocusAdjInc.ImageIndex = IMAGE_IDX_FOCUS_INC + IMAGE_IDX_ENABLE;
            this.buttonFocusIn.Enabled = true;
            this.buttonFocusIn.ImageIndex = IMAGE_IDX_FOCUS_IN + IMAGE_IDX_ENABLE;
            this.buttonFocusOut.Enabled = true;
            this.buttonFocusOut.ImageIndex = IMAGE_IDX_FOCUS_OUT + IMAGE_IDX_ENABLE;

           
            // The slider value is pushed only here, at bind time.
            m_globalParam.garnemexDialog.PTZSpeed = trackBarPTZSpeed.Value;
        }
        #endregion


        #region 调用 GARNEMEX API 和 收到 GARNEMEX 通知的 函数

        /// <summary>
        /// 镜头调整，对应原js中的ptz_DoCmd
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLensCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            // Shared by all six lens buttons. The button is remembered even when lensControl sends
            // nothing, for example when there is no session.
            Button btn = sender as Button;

            // 调用镜头控制方法
            lensControl(btn, false);

            // 保存当前按下的按钮
            m_activeButton = btn;
        }

        private void buttonLensCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            // The name check, together with clearing m_activeButton, makes up and leave exclusive.
            // Whichever fires first sends the stop, and the other finds m_activeButton null.
            Button btn = sender as Button;

            // 只有当前保存的活动按钮 和 要操作的按钮一致时才执行操作
            if (m_activeButton != null && btn.Name.Equals(m_activeButton.Name))
            {
                // 調用鏡頭控制方法
                lensControl(btn, true);
                m_activeButton = null;
            }
        }

        private void buttonLensCtrl_MouseLeave(object sender, EventArgs e)
        {
            Button btn = sender as Button;

            // 只有当前保存的活动按钮 和 要操作的按钮一致时才执行操作
            if (m_activeButton != null && btn.Name.Equals(m_activeButton.Name))
            {
                // 調用鏡頭控制方法
                lensControl(btn, true);
                m_activeButton = null;
            }
        }

        private void lensControl(Button button, bool stop)
        {
            // Without a default session, both start and stop are silently dropped.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // Buttons are matched by their exact designer Name strings. A name that matches none
            // of them leaves -1 as the command.
            int ptzCommand = -1;

            if (button.Name.Equals("buttonApertureDec"))
            {
                ptzCommand = (int)LensCommand.LENS_COMMAND_APERTURE_DEC;
            }
            else if (button.Name.Equals("buttonApertureInc"))
            {
                ptzCommand = (int)LensCommand.LENS_COMMAND_APERTURE_INC;
            }
            else if (button.Name.Equals("buttonFocusAdjDec"))
            {
                ptzCommand = (int)LensCommand.LENS_COMMAND_FOCUS_ADJ_DEC;
            }
            else if (button.Name.Equals("buttonFocusAdjInc"))
            {
                ptzCommand = (int)LensCommand.LENS_COMMAND_FOCUS_ADJ_INC;
            }
            else if (button.Name.Equals("buttonFocusIn"))
            {
                ptzCommand = (int)LensCommand.LENS_COMMAND_FOCUS_IN;
            }
            else if (button.Name.Equals("buttonFocusOut"))
            {
                ptzCommand = (int)LensCommand.LENS_COMMAND_FOCUS_OUT;
            }

            GARNEMEX_PUCFG_PTZControl ptzCtrl = new GARNEMEX_PUCFG_PTZControl();
            // The extra parameters are not used for lens commands and are zeroed.
            ptzCtrl.iParam1 = ptzCtrl.iParam3 = 0;
            ptzCtrl.iParam2 = IntPtr.Zero;

            if (stop) {
                ptzCtrl.bStop = 1;
            } else
            {
                ptzCtrl.bStop = 0;
            }
            
            ptzCtrl.iPTZCommand = ptzCommand;

            if (CurrentCuDialog != null)
            {
                // Because stop is tested first, the || short-circuits and a stop never consumes
                // the throttle token. For example, a press at 0 ms sends a start, a release at 200
                // ms sends a stop, and a second press at 500 ms sends no start because the token
                // is still cleared.
                if (stop || commandSpeedCtrlFlag)
                {
                    m_globalParam.interfaceToCu.PTZControl(m_globalParam.garnemexSession.DefaultSession.session,
                        m_currentCuDialog.channel.parent.id, m_currentCuDialog.channel.PTZIdx, ptzCtrl);
                }                
            }
        }

        /// <summary>
        /// Sends a move command built by the caller, applying the same throttle as the lens
        /// buttons. A pan start within one second of a lens start is therefore dropped.
        /// </summary>
        public void PTZMoveCtrl(GARNEMEX_PUCFG_PTZControl ctrl, bool isStop)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (isStop || commandSpeedCtrlFlag)
            {
                m_globalParam.interfaceToCu.PTZControl(m_globalParam.garnemexSession.DefaultSession.session,
                    m_currentCuDialog.channel.parent.id, m_currentCuDialog.channel.PTZIdx, ctrl);
            }
        }

        #endregion

        #region 界面相应的其它 函数 和 事件 方法

        /// <summary>
        /// Runs on the Load event, after the constructor has built the controls.
        /// </summary>
        private void CameraMoveCtrl_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// 改变 控件 的语言
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
        }

        #endregion

        #region 成员变量

        GlobalParam m_globalParam;
        Dialog m_currentCuDialog;
        Button m_activeButton;  // 当前激活按钮，存储按下鼠标到停止鼠标按键的时刻

        #endregion

        #region 界面控件

        private IContainer components = null;
        private Label label4;
        private TrackBar trackBarPTZSpeed;
        private Button buttonApertureDec;
        private Button buttonApertureInc;
        private Button buttonFocusOut;
        private Button buttonFocusIn;
        private Button buttonFocusAdjDec;
        private Button buttonFocusAdjInc;
        private ImageList imageListLensCtrl;
        private PTZControl m_ptzControl;

        /// <summary>
        /// components owns the image list created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Every lens button starts disabled, showing its odd-indexed disabled
        /// image, and all of them share the same three mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CameraMoveCtrl));
            this.label4 = new Label();
            this.trackBarPTZSpeed = new TrackBar();
            this.buttonApertureDec = new Button();
            this.imageListLensCtrl = new ImageList(this.components);
            this.buttonApertureInc = new Button();
            this.buttonFocusOut = new Button();
            this.buttonFocusIn = new Button();
            this.buttonFocusAdjDec = new Button();
            this.buttonFocusAdjInc = new Button();
            this.m_ptzControl = new PTZControl();
            ((ISupportInitialize)(this.trackBarPTZSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Location = new Point(0, 162);
            this.label4.Name = "label4";
            this.label4.Size = new Size(58, 19);
            this.label4.TabIndex = 26;
            this.label4.Text = "云台速度";
            // 
            // trackBarPTZSpeed
            // 
            this.trackBarPTZSpeed.AutoSize = false;
            this.trackBarPTZSpeed.BackColor = SystemColors.Control;
            this.trackBarPTZSpeed.LargeChange = 1;
            this.trackBarPTZSpeed.Location = new Point(64, 161);
            this.trackBarPTZSpeed.Maximum = 15;
            this.trackBarPTZSpeed.Minimum = 1;
            this.trackBarPTZSpeed.Name = "trackBarPTZSpeed";
            this.trackBarPTZSpeed.Size = new Size(187, 20);
            this.trackBarPTZSpeed.TabIndex = 25;
            this.trackBarPTZSpeed.TickStyle = TickStyle.None;
            this.trackBarPTZSpeed.Value = 8;
            // 
            // buttonApertureDec
            // 
            this.buttonApertureDec.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonApertureDec.BackColor = Color.Transparent;
            this.buttonApertureDec.Enabled = false;
            this.buttonApertureDec.ImageIndex = 1;
            this.buttonApertureDec.ImageList = this.imageListLensCtrl;
            this.buttonApertureDec.Location = new Point(197, 106);
            this.buttonApertureDec.Name = "buttonApertureDec";
            this.buttonApertureDec.Size = new Size(48, 52);
            this.buttonApertureDec.TabIndex = 24;
            this.buttonApertureDec.UseVisualStyleBackColor = false;
            this.buttonApertureDec.MouseDown += new MouseEventHandler(this.buttonLensCtrl_MouseDown);
            this.buttonApertureDec.MouseLeave += new EventHandler(this.buttonLensCtrl_MouseLeave);
            this.buttonApertureDec.MouseUp += new MouseEventHandler(this.buttonLensCtrl_MouseUp);
            // 
            // imageListLensCtrl
            // 
            this.imageListLensCtrl.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListLensCtrl.ImageStream")));
            this.imageListLensCtrl.TransparentColor = Color.Transparent;
            this.imageListLensCtrl.Images.SetKeyName(0, "ApertureDec.png");
            this.imageListLensCtrl.Images.SetKeyName(1, "ApertureDecDisable.png");
            this.imageListLensCtrl.Images.SetKeyName(2, "ApertureInc.png");
            this.imageListLensCtrl.Images.SetKeyName(3, "ApertureIncDisable.png");
            this.imageListLensCtrl.Images.SetKeyName(4, "FocusDec.png");
            this.imageListLensCtrl.Images.SetKeyName(5, "FocusDecDisable.png");
            this.imageListLensCtrl.Images.SetKeyName(6, "FocusIn.png");
            this.imageListLensCtrl.Images.SetKeyName(7, "FocusInDisable.png");
            this.imageListLensCtrl.Images.SetKeyName(8, "FocusInc.png");
            this.imageListLensCtrl.Images.SetKeyName(9, "FocusIncDisable.png");
            this.imageListLensCtrl.Images.SetKeyName(10, "FocusOut.png");
            this.imageListLensCtrl.Images.SetKeyName(11, "FocusOutDisable.png");
            // 
            // buttonApertureInc
            // 
            this.buttonApertureInc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonApertureInc.BackColor = Color.Transparent;
            this.buttonApertureInc.Enabled = false;
            this.buttonApertureInc.ImageIndex = 3;
            this.buttonApertureInc.ImageList = this.imageListLensCtrl;
            this.buttonApertureInc.Location = new Point(149, 106);
            this.buttonApertureInc.Name = "buttonApertureInc";
            this.buttonApertureInc.Size = new Size(48, 52);
            this.buttonApertureInc.TabIndex = 23;
            this.buttonApertureInc.UseVisualStyleBackColor = false;
            this.buttonApertureInc.MouseDown += new MouseEventHandler(this.buttonLensCtrl_MouseDown);
            this.buttonApertureInc.MouseLeave += new EventHandler(this.buttonLensCtrl_MouseLeave);
            this.buttonApertureInc.MouseUp += new MouseEventHandler(this.buttonLensCtrl_MouseUp);
            // 
            // buttonFocusOut
            // 
            this.buttonFocusOut.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonFocusOut.BackColor = Color.Transparent;
            this.buttonFocusOut.Enabled = false;
            this.buttonFocusOut.ImageIndex = 11;
            this.buttonFocusOut.ImageList = this.imageListLensCtrl;
            this.buttonFocusOut.Location = new Point(197, 54);
            this.buttonFocusOut.Name = "buttonFocusOut";
            this.buttonFocusOut.Size = new Size(48, 52);
            this.buttonFocusOut.TabIndex = 22;
            this.buttonFocusOut.UseVisualStyleBackColor = false;
            this.buttonFocusOut.MouseDown += new MouseEventHandler(this.buttonLensCtrl_MouseDown);
            this.buttonFocusOut.MouseLeave += new EventHandler(this.buttonLensCtrl_MouseLeave);
            this.buttonFocusOut.MouseUp += new MouseEventHandler(this.buttonLensCtrl_MouseUp);
            // 
            // buttonFocusIn
            // 
            this.buttonFocusIn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonFocusIn.BackColor = Color.Transparent;
            this.buttonFocusIn.Enabled = false;
            this.buttonFocusIn.ImageIndex = 7;
            this.buttonFocusIn.ImageList = this.imageListLensCtrl;
            this.buttonFocusIn.Location = new Point(149, 54);
            this.buttonFocusIn.Name = "buttonFocusIn";
            this.buttonFocusIn.Size = new Size(48, 52);
            this.buttonFocusIn.TabIndex = 21;
            this.buttonFocusIn.UseVisualStyleBackColor = false;
            this.buttonFocusIn.MouseDown += new MouseEventHandler(this.buttonLensCtrl_MouseDown);
            this.buttonFocusIn.MouseLeave += new EventHandler(this.buttonLensCtrl_MouseLeave);
            this.buttonFocusIn.MouseUp += new MouseEventHandler(this.buttonLensCtrl_MouseUp);
            // 
            // buttonFocusAdjDec
            // 
            this.buttonFocusAdjDec.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonFocusAdjDec.BackColor = Color.Transparent;
            this.buttonFocusAdjDec.Enabled = false;
            this.buttonFocusAdjDec.ImageIndex = 5;
            this.buttonFocusAdjDec.ImageList = this.imageListLensCtrl;
            this.buttonFocusAdjDec.Location = new Point(197, 3);
            this.buttonFocusAdjDec.Name = "buttonFocusAdjDec";
            this.buttonFocusAdjDec.Size = new Size(48, 52);
            this.buttonFocusAdjDec.TabIndex = 20;
            this.buttonFocusAdjDec.UseVisualStyleBackColor = false;
            this.buttonFocusAdjDec.MouseDown += new MouseEventHandler(this.buttonLensCtrl_MouseDown);
            this.buttonFocusAdjDec.MouseLeave += new EventHandler(this.buttonLensCtrl_MouseLeave);
            this.buttonFocusAdjDec.MouseUp += new MouseEventHandler(this.buttonLensCtrl_MouseUp);
            // 
            // buttonFocusAdjInc
            // 
            this.buttonFocusAdjInc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonFocusAdjInc.BackColor = Color.Transparent;
            this.buttonFocusAdjInc.Enabled = false;
            this.buttonFocusAdjInc.ImageIndex = 9;
            this.buttonFocusAdjInc.ImageList = this.imageListLensCtrl;
            this.buttonFocusAdjInc.Location = new Point(149, 3);
            this.buttonFocusAdjInc.Name = "buttonFocusAdjInc";
            this.buttonFocusAdjInc.Size = new Size(48, 52);
            this.buttonFocusAdjInc.TabIndex = 19;
            this.buttonFocusAdjInc.UseVisualStyleBackColor = false;
            this.buttonFocusAdjInc.MouseDown += new MouseEventHandler(this.buttonLensCtrl_MouseDown);
            this.buttonFocusAdjInc.MouseLeave += new EventHandler(this.buttonLensCtrl_MouseLeave);
            this.buttonFocusAdjInc.MouseUp += new MouseEventHandler(this.buttonLensCtrl_MouseUp);
            // 
            // m_ptzControl
            // 
            this.m_ptzControl.BackColor = Color.Transparent;
            this.m_ptzControl.Location = new Point(3, 8);
            this.m_ptzControl.Name = "m_ptzControl";
            this.m_ptzControl.Size = new Size(145, 143);
            this.m_ptzControl.TabIndex = 27;
            // 
            // CameraMoveCtrl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_ptzControl);
            this.Controls.Add(this.buttonApertureDec);
            this.Controls.Add(this.buttonApertureInc);
            this.Controls.Add(this.buttonFocusOut);
            this.Controls.Add(this.buttonFocusIn);
            this.Controls.Add(this.buttonFocusAdjDec);
            this.Controls.Add(this.buttonFocusAdjInc);
            this.Controls.Add(this.trackBarPTZSpeed);
            this.MinimumSize = new Size(263, 194);
            this.Name = "CameraMoveCtrl";
            this.Size = new Size(263, 194);
            this.Load += new EventHandler(this.CameraMoveCtrl_Load);
            ((ISupportInitialize)(this.trackBarPTZSpeed)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
