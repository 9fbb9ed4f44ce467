/*
 * A confirmation panel with a title, an icon, up to two radio options and OK/Cancel buttons, shown
 * and hidden with a Win32 slide animation. The caller sets Title, ItemOne, ItemTwo, Item and the
 * callbacks. Either button passes Item to its callback and then hides the panel. Title must be set
 * before ItemOne, because ItemOne prefixes the current title text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SelraRix;

namespace spLoginDelteEnter
{
    public class LoginDelteEnter : UserControl
    {
        public LoginDelteEnter()
        {
            InitializeComponent();

            changeLanguage();
        }

        /// <summary>
        /// The enum member's name is the localization key for the title.
        /// </summary>
        public enum TitleType { TITLE, DELETESERVER, DELETEUSER }
        private TitleType _Title;
        public TitleType Title
        {
            get { return _Title; }
            set
            {
                _Title = value;

                // The name serves as both the key and the fallback text.
                labTitle.Text = changeLanguage(Enum.GetName(typeof(TitleType), this._Title));

                // An empty translation hides the title label entirely.
                if( labTitle.Text.Length == 0 )
                {
                    labTitle.Visible = false;
                }
                else
                {
                    labTitle.Visible = true;
                }
            }
        }

        public delegate void DgOK_Click( string item );
        public DgOK_Click OK_Click { get; set; }
        public DgOK_Click OK_Cancel { get; set; }
        public string Item { get; set; }    //和一起传递的参数
        public string ItemOne
        {
            get { return this.rbItemOne.Text; }
            set
            { 
                // The getter returns the combined text, so reading ItemOne does not give back the
                // value that was set.
                this.rbItemOne.Text = this.labTitle.Text + value;

                if( this.rbItemOne.Text.Length > 0 )
                {
                    this.rbItemOne.Visible = true;
                }
                else 
                {
                    this.rbItemOne.Visible = false; 
                }
            }
        }
        public string ItemTwo
        {
            get { return this.rbItemTwo.Text; }
            set
            {
                this.rbItemTwo.Text = value;
                if( this.rbItemTwo.Text.Length > 0 )
                {
                    this.rbItemTwo.Visible = true;
                    // Radio buttons in one container are exclusive, so checking option two
                    // unchecks option one. An empty value hides option two and falls back to
                    // option one.
                    this.rbItemTwo.Checked = true;
                }
                else
                {
                    this.rbItemTwo.Visible = false;
                    this.rbItemOne.Checked = true;
                }
            }
        }

        public Image ImgInfo { get; set; }
        public Image ImgOK { get; set; }

        private void btnEnter_Click( object sender, EventArgs e )
        {
            if( OK_Click != null )
            {
                OK_Click( Item );

                // The OK image replaces the icon only when an OK callback is set.
                if( ImgOK != null )
                {
                    this.pbxInfo.Image = ImgOK;
                }
            }

            // The panel hides whether or not a callback was set.
            Hide();
        }

        private void btnCancel_Click( object sender, EventArgs e )
        {
            if( OK_Cancel != null )
            {
                OK_Cancel( Item );
            }

            Hide();
        }

        /// <summary>
        /// Because this is declared with new rather than override, calls through a Control or
        /// UserControl reference skip the animation.
        /// </summary>
        public new void Show()
        {
            // The slide runs for 300 ms before Visible is set.
            FormEffect.AnimateWindow( this.Handle, 300,
                FormEffect.AW_SLIDE | FormEffect.AW_VER_NEGATIVE );//打开窗口特效

            this.Visible = true;
        }

        public new void Hide()
        {
            FormEffect.AnimateWindow( this.Handle, 500,
                FormEffect.AW_SLIDE | FormEffect.AW_HIDE | FormEffect.AW_VER_POSITIVE );//关闭窗口特效

            this.Visible = false;
        }

        private void LoginDelteEnter_Load( object sender, EventArgs e )
        {
            pbxInfo.Image = ImgInfo;
        }

        /// <summary>
        /// Restores the info icon, undoing the OK image set by a previous confirmation.
        /// </summary>
        private void LoginDelteEnter_Validated( object sender, EventArgs e )
        {
            if( this.Visible )
            {
                pbxInfo.Image = ImgInfo;
            }
        }

        private void changeLanguage()
        {
            // Called from the constructor to localize the designer texts and fonts.
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        private String changeLanguage(String strValue)
        {
            return MultiLanguage.ConvertString("LoginDelteEnter", strValue, strValue);
        }

        private IContainer components;
        private RadioButton rbItemOne;
        private Button btnEnter;
        private Button btnCancel;
        private Panel panel2;
        private Panel plTopLeft;
        private FlowLayoutPanel flPanel;
        private RadioButton rbItemTwo;
        private PictureBox pbxInfo;
        private Panel plBottom;
        private Label labTitle;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.rbItemOne = new System.Windows.Forms.RadioButton();
            this.btnEnter = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.rbItemTwo = new System.Windows.Forms.RadioButton();
            this.plTopLeft = new System.Windows.Forms.Panel();
            this.labTitle = new System.Windows.Forms.Label();
            this.pbxInfo = new System.Windows.Forms.PictureBox();
            this.plBottom = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.flPanel.SuspendLayout();
            this.plTopLeft.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pbxInfo ) ).BeginInit();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbItemOne
            // 
            this.rbItemOne.AutoSize = true;
            this.rbItemOne.Checked = true;
            this.rbItemOne.Location = new System.Drawing.Point( 3, 50 );
            this.rbItemOne.Margin = new System.Windows.Forms.Padding( 3, 50, 3, 3 );
            this.rbItemOne.Name = "rbItemOne";
            this.rbItemOne.Size = new System.Drawing.Size( 59, 16 );
            this.rbItemOne.TabIndex = 0;
            this.rbItemOne.TabStop = true;
            this.rbItemOne.Text = "选项一";
            this.rbItemOne.UseVisualStyleBackColor = true;
            // 
            // btnEnter
            // 
            this.btnEnter.Location = new System.Drawing.Point( 136, 6 );
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size( 59, 23 );
            this.btnEnter.TabIndex = 1;
            this.btnEnter.Text = "确定";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler( this.btnEnter_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point( 237, 6 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 59, 23 );
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // panel2
            // 
            this.panel2.Controls.Add( this.flPanel );
            this.panel2.Controls.Add( this.plTopLeft );
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point( 0, 0 );
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 392, 108 );
            this.panel2.TabIndex = 4;
            // 
            // flPanel
            // 
            this.flPanel.Controls.Add( this.rbItemOne );
            this.flPanel.Controls.Add( this.rbItemTwo );
            this.flPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flPanel.Location = new System.Drawing.Point( 134, 0 );
            this.flPanel.Name = "flPanel";
            this.flPanel.Size = new System.Drawing.Size( 258, 108 );
            this.flPanel.TabIndex = 6;
            // 
            // rbItemTwo
            // 
            this.rbItemTwo.AutoSize = true;
            this.rbItemTwo.Location = new System.Drawing.Point( 3, 89 );
            this.rbItemTwo.Margin = new System.Windows.Forms.Padding( 3, 20, 3, 3 );
            this.rbItemTwo.Name = "rbItemTwo";
            this.rbItemTwo.Size = new System.Drawing.Size( 59, 16 );
            this.rbItemTwo.TabIndex = 1;
            this.rbItemTwo.Text = "选项二";
            this.rbItemTwo.UseVisualStyleBackColor = true;
            this.rbItemTwo.Visible = false;
            // 
            // plTopLeft
            // 
            this.plTopLeft.Controls.Add( this.labTitle );
            this.plTopLeft.Controls.Add( this.pbxInfo );
            this.plTopLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.plTopLeft.Location = new System.Drawing.Point( 0, 0 );
            this.plTopLeft.Name = "plTopLeft";
            this.plTopLeft.Size = new System.Drawing.Size( 134, 108 );
            this.plTopLeft.TabIndex = 5;
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.Font = new System.Drawing.Font( "宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 134 ) ) );
            this.labTitle.Location = new System.Drawing.Point( 18, 9 );
            this.labTitle.Margin = new System.Windows.Forms.Padding( 3 );
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size( 39, 15 );
            this.labTitle.TabIndex = 1;
            this.labTitle.Text = "标题";
            // 
            // pbxInfo
            // 
            this.pbxInfo.Location = new System.Drawing.Point( 19, 37 );
            this.pbxInfo.Name = "pbxInfo";
            this.pbxInfo.Size = new System.Drawing.Size( 58, 58 );
            this.pbxInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxInfo.TabIndex = 0;
            this.pbxInfo.TabStop = false;
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add( this.btnEnter );
            this.plBottom.Controls.Add( this.btnCancel );
            this.plBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plBottom.Location = new System.Drawing.Point( 0, 108 );
            this.plBottom.Name = "plBottom";
            this.plBottom.Size = new System.Drawing.Size( 392, 44 );
            this.plBottom.TabIndex = 3;
            // 
            // LoginDelteEnter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Snow;
            this.Controls.Add( this.panel2 );
            this.Controls.Add( this.plBottom );
            this.Name = "LoginDelteEnter";
            this.Size = new System.Drawing.Size( 392, 152 );
            this.Load += new System.EventHandler( this.LoginDelteEnter_Load );
            this.Validated += new System.EventHandler( this.LoginDelteEnter_Validated );
            this.panel2.ResumeLayout( false );
            this.flPanel.ResumeLayout( false );
            this.flPanel.PerformLayout();
            this.plTopLeft.ResumeLayout( false );
            this.plTopLeft.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pbxInfo ) ).EndInit();
            this.plBottom.ResumeLayout( false );
            this.ResumeLayout( false );
        }
    }

    /// <summary>
    /// Win32 flags and a P/Invoke declaration used by Show and Hide. The flags combine with bitwise
    /// OR.
    /// </summary>
    internal class FormEffect
    {
        public const int AW_HOR_POSITIVE = 0x00000001;  //自左向右显示窗口
        public const int AW_HOR_NEGATIVE = 0x00000002;  //自右向左显示窗口
        public const int AW_VER_POSITIVE = 0x00000004;  //自顶向下显示窗口
        public const int AW_VER_NEGATIVE = 0x00000008;  //自下向上显示窗口
        public const int AW_CENTER = 0x00000010;//若使用了AW_HIDE 标志,则使窗口向内重叠;若未使用AW_HIDE 标志.则使窗口向外扩展.
        public const int AW_HIDE = 0x00010000;//隐藏窗口,缺省则显示窗口.
        public const int AW_ACTIVATE = 0x00020000;//激活窗口,在使用了AW_HIDE 标志后不要使用这个标志.
        public const int AW_SLIDE = 0X00040000; //使用滑动动画，缺省则为滚动动画.在使用AW_CENTER标志时,这个标志就被忽略.
        public const int AW_BLEND = 0X00080000; //使用淡入淡出效果

        /// <summary>
        /// The bool result is ignored by both callers.
        /// </summary>
        [DllImport( "user32.dll" )]
        public extern static bool AnimateWindow( IntPtr hwnd, int dwTime, int dwFlags );
    }
}
