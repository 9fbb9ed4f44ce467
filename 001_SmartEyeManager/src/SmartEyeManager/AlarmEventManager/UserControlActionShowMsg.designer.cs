using System;
using System.Windows.Forms;

namespace SmartEyeManager.AlarmEventManager
{
    /// <summary>
    /// 告警时调看视频窗口
    /// </summary>
    public class UserControlActionShowMsg : System.Windows.Forms.UserControl
    {
        #region 自动生成代码
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TextBox textBoxText;
        private Label label1;
        private CheckBox checkBoxSound;
        private CheckBox checkBoxShock;

        public UserControlActionShowMsg()
        {
            // 该调用是 Windows.Forms 窗体设计器所必需的。
            InitializeComponent();
        }

        /// <summary>
        /// 弹出消息
        /// </summary>
        public String MsgText
        {
            get
            {
                return textBoxText.Text;
            }
            set
            {
                textBoxText.Text = value;
            }
        }

        /// <summary>
        /// 是否需要播放声音
        /// </summary>
        public SelraRix.Action_ShowMsg_SoundAlertType Sound
        {
            get
            {
                SelraRix.Action_ShowMsg_SoundAlertType soundAlert = 0;
                if (checkBoxSound.Checked == false
                    && checkBoxShock.Checked == false)
                {
                    soundAlert = SelraRix.Action_ShowMsg_SoundAlertType.SoundAlert_NoSoundOnAlert;
                }
                else
                {
                    if (checkBoxSound.Checked ==true
                        && checkBoxShock.Checked ==true)
                    {
                        soundAlert = SelraRix.Action_ShowMsg_SoundAlertType.SoundAlert_PlaySound | SelraRix.Action_ShowMsg_SoundAlertType.SoundAlert_Vibration;
                    }
                    if (checkBoxSound.Checked ==true
                        && checkBoxShock.Checked ==false)
                    {
                        soundAlert = SelraRix.Action_ShowMsg_SoundAlertType.SoundAlert_PlaySound;
                    }
                    if (checkBoxSound.Checked ==false
                        && checkBoxShock.Checked ==true)
                    {
                        soundAlert = SelraRix.Action_ShowMsg_SoundAlertType.SoundAlert_Vibration;
                    }
                }
                return soundAlert;
            }
            set
            {
                SelraRix.Action_ShowMsg_SoundAlertType soundAlert = value;
                switch (soundAlert)
                {
                    case SelraRix.Action_ShowMsg_SoundAlertType.SoundAlert_NoSoundOnAlert:
                        {
                            checkBoxSound.Checked = false;
                            checkBoxShock.Checked = false;
                            break;
                        }
                    case SelraRix.Action_ShowMsg_SoundAlertType.SoundAlert_PlaySound:
                        {
                            checkBoxSound.Checked = true;
                            checkBoxShock.Checked = false;
                            break;
                        }
                    case SelraRix.Action_ShowMsg_SoundAlertType.SoundAlert_Vibration:
                        {
                            checkBoxSound.Checked = false;
                            checkBoxShock.Checked = true;
                            break;
                        }
                    case SelraRix.Action_ShowMsg_SoundAlertType.SoundAlert_PlaySound | SelraRix.Action_ShowMsg_SoundAlertType.SoundAlert_Vibration:
                        {
                            checkBoxSound.Checked = true;
                            checkBoxShock.Checked = true;
                            break;
                        }
                    default:
                        {
                            checkBoxSound.Checked = false;
                            checkBoxShock.Checked = false;
                            break;
                        }
                }
            }
        }

        private void UserControlActionShowMsg_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxSound = new System.Windows.Forms.CheckBox();
            this.checkBoxShock = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // textBoxText
            // 
            this.textBoxText.Location = new System.Drawing.Point(74, 3);
            this.textBoxText.MaxLength = 64;
            this.textBoxText.Multiline = true;
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.Size = new System.Drawing.Size(224, 63);
            this.textBoxText.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "文字内容: ";
            // 
            // checkBoxSound
            // 
            this.checkBoxSound.AutoSize = true;
            this.checkBoxSound.Location = new System.Drawing.Point(74, 72);
            this.checkBoxSound.Name = "checkBoxSound";
            this.checkBoxSound.Size = new System.Drawing.Size(72	, 16);
            this.checkBoxSound.TabIndex = 2;
            this.checkBoxSound.Text = "提示声音";
            this.checkBoxSound.UseVisualStyleBackColor = true;
            // 
            // checkBoxShock
            // 
            this.checkBoxShock.AutoSize = true;
            this.checkBoxShock.Location = new System.Drawing.Point(226, 72);
            this.checkBoxShock.Name = "checkBoxShock";
            this.checkBoxShock.Size = new System.Drawing.Size(72	, 16);
            this.checkBoxShock.TabIndex = 2;
            this.checkBoxShock.Text = "提示震动";
            this.checkBoxShock.UseVisualStyleBackColor = true;
            // 
            // UserControlActionShowMsg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.checkBoxShock);
            this.Controls.Add(this.checkBoxSound);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxText);
            this.Name = "UserControlActionShowMsg";
            this.Size = new System.Drawing.Size(352, 93);
            this.Load += new System.EventHandler(this.UserControlActionShowMsg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

    }
}
