/*
 * One row of the sound settings: a label naming one notify sound type, a text box with that type's
 * sound file path, a browse button and a clear button. The type is fixed at construction and picks
 * both the localized label text and the config field that LoadNotifySoundSet copies into the box.
 * The text box is the only state. GetNotifySoundFile returns whatever it holds, whether loaded,
 * browsed, typed or cleared. Nothing here writes back to config. ChangeLanguage just reruns the
 * label setup.
 */
using System;
using System.Windows.Forms;

namespace EvneTra
{
    public partial class HintSoundControl : UserControl
    {
        private MonitorGlobalParam m_globalParam;
        private NotifySoundSet.NotifySoundType m_type;


		/// <summary>
		/// The constructor sets only the labels and button texts; the path box stays empty until
		/// the caller invokes LoadNotifySoundSet.
		/// </summary>
		public HintSoundControl(MonitorGlobalParam global, NotifySoundSet.NotifySoundType type)
        {
			InitializeComponent();

			m_globalParam = global;
			m_type = type;

			SoundTypeName(m_type);
        }


		/// <summary>
		/// A type with no case here leaves the text box as it was.
		/// </summary>
		public void LoadNotifySoundSet()
		{
			switch(m_type)
			{
				case NotifySoundSet.NotifySoundType.ServerDisconnect:
					LoadServerDisconnect();
					break;
				case NotifySoundSet.NotifySoundType.NewIMMessage:
					LoadNewIMMessage();
					break;
				case NotifySoundSet.NotifySoundType.ConfStartSpeakOK:
					LoadConfStartSpeakOK();
					break;
				case NotifySoundSet.NotifySoundType.ConfStartSpeakFailed:
					LoadConfStartSpeakFailed();
					break;
				case NotifySoundSet.NotifySoundType.ConfEndSpeak:
					LoadConfEndSpeak();
					break;
				default:
					break;
			}
		}

        // 获取提示音文件路径
        public string GetNotifySoundFile()
        {
			// Returns the raw text, which may be empty after Clear; the path is not checked to
			// exist.
			return this.textBoxSoundFile.Text;
        }

        #region 内部方法/函数

		// 提示音的类型名称
		private void SoundTypeName(NotifySoundSet.NotifySoundType type)
		{
            // 浏览按钮
            this.buttonDialog.Text = SelraRix.MultiLanguage.ConvertString("SettingDialog", "buttonDialog", "浏览");
            // 清空按钮
            this.buttonClear.Text = SelraRix.MultiLanguage.ConvertString("SettingDialog", "buttonClear", "清空");
            // 类型
            this.labelHintType.Text = GetSoundTypeName() + ":";
			// The tooltip repeats the full label text, because the label is a fixed 124 pixels
			// wide and a long localized name may be clipped.
			toolTip1.SetToolTip(this.labelHintType, this.labelHintType.Text);
		}

        // 切换语言
        public void ChangeLanguage()
        {
            // 提示音的类型名称
            SoundTypeName(m_type);
        }

		// 加载服务器断线提示音配置
		private void LoadServerDisconnect()
		{
			this.textBoxSoundFile.Text = m_globalParam.config.ServerDisconnectSound;
		}

		// 加载新IM消息提示音配置
		private void LoadNewIMMessage()
		{
			this.textBoxSoundFile.Text = m_globalParam.config.NewIMMessage;
		}

		// 加载会议发言成功提示音配置
		private void LoadConfStartSpeakOK()
		{
			this.textBoxSoundFile.Text = m_globalParam.config.ConfStartSpeakOK;
		}

		// 加载会议发言失败提示音配置
		private void LoadConfStartSpeakFailed()
		{
			this.textBoxSoundFile.Text = m_globalParam.config.ConfStartSpeakFailed;
		}

		// 加载会议结束发言提示音配置
		private void LoadConfEndSpeak()
		{
			this.textBoxSoundFile.Text = m_globalParam.config.ConfEndSpeak;
		}

		/// <summary>
		/// The filter offers two entries, *.wav and *.mp3, each titled with the type name plus
		/// "提示音". Cancelling the dialog leaves the current path untouched.
		/// </summary>
		private void buttonDialog_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			string title = GetSoundTypeName() + "提示音";
			openFileDialog.Filter = title + "(*.wav)|*.wav" + "|" + title + "(*.mp3)|*.mp3";
			
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.textBoxSoundFile.Text = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Clearing sets the path to an empty string, which GetNotifySoundFile then returns.
		/// </summary>
		private void buttonClear_Click(object sender, EventArgs e)
		{
			this.textBoxSoundFile.Text = "";
		}

		/// <summary>
		/// For a type without a case the name is empty, so the label shows only ":" and the file
		/// dialog's title is only the suffix.
		/// </summary>
		private string GetSoundTypeName()
		{
			string str = "";
			switch (m_type)
			{
				case NotifySoundSet.NotifySoundType.ServerDisconnect:
					// 服务器断线
					str = SelraRix.MultiLanguage.ConvertString("SettingDialog", "ServerDisconnect", "服务器断线");
					break;
				case NotifySoundSet.NotifySoundType.NewIMMessage:
					// 新消息提示
					str = SelraRix.MultiLanguage.ConvertString("SettingDialog", "NewIMMessage", "新消息提示");
					break;
				case NotifySoundSet.NotifySoundType.ConfStartSpeakOK:
					// 会议发言成功
					str = SelraRix.MultiLanguage.ConvertString("SettingDialog", "ConfStartSpeakOK", "会议发言成功");
					break;
				case NotifySoundSet.NotifySoundType.ConfStartSpeakFailed:
					// 会议发言失败
					str = SelraRix.MultiLanguage.ConvertString("SettingDialog", "ConfStartSpeakFailed", "会议发言失败");
					break;
				case NotifySoundSet.NotifySoundType.ConfEndSpeak:
					// 会议结束发言
					str = SelraRix.MultiLanguage.ConvertString("SettingDialog", "ConfEndSpeak", "会议结束发言");
					break;
				default:
					break;
			}

			return str;
		}

		#endregion
        
    }
}
