/*
 * Runs a three-step dialog that collects a new alarm linkage: basic info, then event sources, then
 * actions. One panel shows the user control for the current step, and m_currentStep records which
 * step that is. Next checks the current step before moving on, and Prev moves back without checks.
 * When the dialog closes with OK, the closing handler checks that actions exist and copies
 * everything into unmanaged memory as a GARNEMEX_Event_LinkAction. It then hands that to
 * ManagedLayer_EventAddLinkAction, and a failure there keeps the dialog open. PTZ and online-user
 * callbacks pass straight through to the action step control.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelraRix;

namespace SmartEyeManager.AlarmEventManager
{
	public class FormCreateAlarmEvent : Form
	{
		/// <summary>
		/// Step indices in the order Next walks through them; m_currentStep holds one of these
		/// three values.
		/// </summary>
		private const int BASIC_INFO_STEP = 0;
		private const int ALARM_SOURCE_STEP = 1;
		private const int LINK_ACTION_STEP = 2;

		private IContainer components;
		private Button buttonCannel;
		private Button buttonOK;
		private Button buttonNext;
		private Button buttonPrev;
		private Panel panelContainer;

		/// <summary>
		/// Shared parameters that supply the name lookup, the SDK handle and the session; the same
		/// object is also given to the source and action controls.
		/// </summary>
		private ManagerGlobalParam m_globalParam;
		private UserControlBasicInfo m_basicInfo;
		private UserControlAlarmSource m_alarmSource;
		private UserControlAction m_eventAction;
		/// <summary>
		/// Kept in step with the control shown in panelContainer and with which of Prev, Next and
		/// OK are enabled.
		/// </summary>
		private int m_currentStep;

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
			this.buttonCannel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonPrev = new System.Windows.Forms.Button();
			this.panelContainer = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// buttonCannel
			// 
			this.buttonCannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonCannel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCannel.Location = new System.Drawing.Point(313, 444);
			this.buttonCannel.Name = "buttonCannel";
			this.buttonCannel.Size = new System.Drawing.Size(75, 23);
			this.buttonCannel.TabIndex = 8;
			this.buttonCannel.Text = "取消";
			this.buttonCannel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(212, 444);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "完成";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonNext.Location = new System.Drawing.Point(111, 444);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(75, 23);
			this.buttonNext.TabIndex = 5;
			this.buttonNext.Text = "下一步";
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonPrev
			// 
			this.buttonPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonPrev.Enabled = false;
			this.buttonPrev.Location = new System.Drawing.Point(12, 444);
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.Size = new System.Drawing.Size(75, 23);
			this.buttonPrev.TabIndex = 6;
			this.buttonPrev.Text = "上一步";
			this.buttonPrev.UseVisualStyleBackColor = true;
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			// 
			// panelContainer
			// 
			this.panelContainer.Location = new System.Drawing.Point(12, 12);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new System.Drawing.Size(800, 426);
			this.panelContainer.TabIndex = 9;
			// 
			// FormCreateAlarmEvent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCannel;
			this.ClientSize = new System.Drawing.Size(824, 479);
			this.Controls.Add(this.panelContainer);
			this.Controls.Add(this.buttonCannel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonPrev);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCreateAlarmEvent";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新建报警联动";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCreateAlarmEvent_FormClosing);
			this.Load += new System.EventHandler(this.FormCreateAlarmEvent_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// All three step controls are created once and kept in fields, so moving between steps
		/// keeps what the user entered.
		/// </summary>
		public FormCreateAlarmEvent(ManagerGlobalParam globalParam)
		{
			m_globalParam = globalParam;

			// Must run before panelContainer is used, because panelContainer is created inside
			// InitializeComponent.
			InitializeComponent();

			m_basicInfo = new UserControlBasicInfo();
			m_alarmSource = new UserControlAlarmSource(m_globalParam);
			m_eventAction = new UserControlAction(m_globalParam);

			m_basicInfo.Dock = DockStyle.Fill;
			panelContainer.Controls.Add(m_basicInfo);

			m_currentStep = BASIC_INFO_STEP;
		}

		private void buttonNext_Click(object sender, EventArgs e)
		{
			if (m_currentStep == BASIC_INFO_STEP)
			{
				// checkValid decides whether the basic info may advance; on false the handler
				// returns and the step stays at 0.
				if (!m_basicInfo.checkValid())
				{
					return;
				}

				bool exist;
				// Only the exist flag is used, to reject a name that matches an existing alarm
				// linkage.
				m_globalParam.alarmEventAction.getLinkAction(m_basicInfo.AlarmName, out exist);
				if (true == exist)
				{
					SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "与当前已存在的报警联动重名"), MessageBoxIcon.Error, MessageBoxButtons.OK);
					return;
				}

				// Clear only detaches the control; the field still holds it, so its data remains
				// when the user comes back.
				panelContainer.Controls.Clear();
				m_alarmSource.Dock = DockStyle.Fill;
				panelContainer.Controls.Add(m_alarmSource);
				buttonPrev.Enabled = true;
			}
			else if (m_currentStep == ALARM_SOURCE_STEP)
			{
				// At least one event source is required before the action step.
				if (m_alarmSource.EventSourceList.Count == 0)
				{
					SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请创建事件源"), MessageBoxIcon.Error, MessageBoxButtons.OK);
					return;
				}

				panelContainer.Controls.Clear();
				m_eventAction.Dock = DockStyle.Fill;
				panelContainer.Controls.Add(m_eventAction);
				// On the last step Next is turned off and OK on; OK's DialogResult closes the
				// form, which runs the save in FormClosing.
				buttonNext.Enabled = false;
				buttonOK.Enabled = true;
			}

			// This is reached only when the step's checks pass. Next is disabled on the last step,
			// so the step never passes LINK_ACTION_STEP.
			m_currentStep++;
		}

		private void buttonPrev_Click(object sender, EventArgs e)
		{
			 // Prev is disabled on step 0, so the decrement never goes below BASIC_INFO_STEP.
			 m_currentStep--;

			 panelContainer.Controls.Clear();
			 // OK is valid only on the last step, and every Prev leaves that step.
			 buttonOK.Enabled = false;
			 if (m_currentStep == BASIC_INFO_STEP)
			 {
				m_basicInfo.Dock = DockStyle.Fill;
				panelContainer.Controls.Add(m_basicInfo);
				buttonPrev.Enabled = false;
			 }
			 else if (m_currentStep == ALARM_SOURCE_STEP)
			 {
				m_alarmSource.Dock = DockStyle.Fill;
				panelContainer.Controls.Add(m_alarmSource);
				// Going back from the action step to the source step makes Next usable again.
				buttonNext.Enabled = true;
			 }
		}

		private void FormCreateAlarmEvent_FormClosing(object sender, FormClosingEventArgs e)
		{
			// FormClosing runs for every close; Cancel, Escape and the window close box return
			// here without saving.
			if (DialogResult != DialogResult.OK)
			{
				return;
			}

			// With no actions, the close is cancelled and the action step is shown again, with the
			// buttons set as for the last step.
			if (m_eventAction.ActionList.Count == 0)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请创建事件动作"), MessageBoxIcon.Error, MessageBoxButtons.OK);
				panelContainer.Controls.Clear();
				panelContainer.Controls.Add(m_eventAction);
				// 2 is LINK_ACTION_STEP.
				m_currentStep = LINK_ACTION_STEP;
				this.buttonNext.Enabled = false;
				this.buttonPrev.Enabled = true;
				e.Cancel = true;
				return;
			}

			int i, j;
			GARNEMEX_Event_LinkAction linkAction = new GARNEMEX_Event_LinkAction();
			linkAction.stBase.szName = m_basicInfo.AlarmName;
			// Booleans are stored as 1 or 0 for the native struct.
			linkAction.stBase.bEnable = (m_basicInfo.AlarmEnabled==true?1:0);
			linkAction.stBase.iType = (m_basicInfo.AlarmInAction==true?1:0);

			//用户时间段设置
			if (m_basicInfo.IscheckBoxStartTimeUser())
			{
				// When this checkbox check is true, the begin time is fixed at 1970-01-01 00:00:00
				// and the picker value is not used.
				linkAction.stBase.stBegin.iYear = 1970;
				linkAction.stBase.stBegin.iMonth = linkAction.stBase.stBegin.iDay = 1;
				linkAction.stBase.stBegin.iHour = linkAction.stBase.stBegin.iMinute = linkAction.stBase.stBegin.iSecond = 0;
			}
			else
			{
				// Day, month, hour, minute and second fit in a byte; the year needs a short.
				linkAction.stBase.stBegin.iDay = (byte)m_basicInfo.BeginTime.Day;
				linkAction.stBase.stBegin.iHour = (byte)m_basicInfo.BeginTime.Hour;
				linkAction.stBase.stBegin.iMinute = (byte)m_basicInfo.BeginTime.Minute;
				linkAction.stBase.stBegin.iMonth = (byte)m_basicInfo.BeginTime.Month;
				linkAction.stBase.stBegin.iSecond = (byte)m_basicInfo.BeginTime.Second;
				linkAction.stBase.stBegin.iYear = (short)m_basicInfo.BeginTime.Year;
			}

			if (m_basicInfo.IscheckBoxEndTimeUser())
			{
				// When this checkbox check is true, the end time is fixed at 9999-01-01 00:00:00.
				linkAction.stBase.stEnd.iYear = 9999;
				linkAction.stBase.stEnd.iMonth = linkAction.stBase.stEnd.iDay = 1;
				linkAction.stBase.stEnd.iHour = linkAction.stBase.stEnd.iMinute = linkAction.stBase.stEnd.iSecond = 0;
			}
			else
			{
				linkAction.stBase.stEnd.iDay = (byte)m_basicInfo.EndTime.Day;
				linkAction.stBase.stEnd.iHour = (byte)m_basicInfo.EndTime.Hour;
				linkAction.stBase.stEnd.iMinute = (byte)m_basicInfo.EndTime.Minute;
				linkAction.stBase.stEnd.iMonth = (byte)m_basicInfo.EndTime.Month;
				linkAction.stBase.stEnd.iSecond = (byte)m_basicInfo.EndTime.Second;
				linkAction.stBase.stEnd.iYear = (short)m_basicInfo.EndTime.Year;
			}
			linkAction.stWeek = new Max_Time_Slice_Count[7];
			// GetTimeSlice is called before m_AlarmEventWeekTimes is read, which the next line
			// takes as the week schedule.
			m_basicInfo.GetTimeSlice();		
			linkAction.stWeek = m_basicInfo.m_AlarmEventWeekTimes;

			// Condition item 0 stores the interval unchanged.
			if (m_basicInfo.JugecomboBoxAlarmContitionItem() == 0)//如果是获取最新的则正常赋值
			{
				linkAction.iSourceInterval = (int)m_basicInfo.EventInterval;
			}
			else //只获取1条进行处理
			{
				// OR-ing in the top bit marks the other condition: interval 5 becomes 0x80000005,
				// which is negative as an int.
				int temp = unchecked((int)0x80000000);
				linkAction.iSourceInterval = (int)m_basicInfo.EventInterval | temp;
			}
			linkAction.iSourceCount = m_alarmSource.EventSourceList.Count;
			// One contiguous block holds the sources in list order; with 3 sources of size S they
			// start at offsets 0, S and 2S.
			linkAction.pSource = Marshal.AllocHGlobal(linkAction.iSourceCount * Marshal.SizeOf(typeof(GARNEMEX_Event_Source)));

			IntPtr sourceStruct = linkAction.pSource;
			for (i = 0; i < linkAction.iSourceCount; i++)
			{
				GARNEMEX_Event_Source eventSource = (GARNEMEX_Event_Source)m_alarmSource.EventSourceList[i];

				// fDeleteOld is false because the block is freshly allocated and has no earlier
				// content to release.
				Marshal.StructureToPtr(eventSource, sourceStruct, false);
				sourceStruct += Marshal.SizeOf(typeof(GARNEMEX_Event_Source));
			}

			linkAction.iActionCount = m_eventAction.ActionList.Count;
			// The actions go into a contiguous array laid out the same way as the sources.
			linkAction.pAction = Marshal.AllocHGlobal(linkAction.iActionCount * Marshal.SizeOf(typeof(GARNEMEX_Event_Action)));
			IntPtr actionStruct = linkAction.pAction;

			for (j = 0; j < linkAction.iActionCount; j++)
			{
				SelraRix.AlarmEventAction.AlarmAction action = (SelraRix.AlarmEventAction.AlarmAction)m_eventAction.ActionList[j];

				// Each action header gets its own payload struct, whose type is chosen by
				// actionType; if no case matches, pAction keeps its default value.
				GARNEMEX_Event_Action linkActionItem = new GARNEMEX_Event_Action();

				linkActionItem.iAction = action.actionType;
				linkActionItem.iCount = action.iCount;
				linkActionItem.iDelay = action.iDelay;
				linkActionItem.iInterval = action.iInterval;

				switch (action.actionType)
				{
					case BVC_ACTION_TYPE.GARNEMEX_ACTION_PURECORD:
						linkActionItem.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_PURecord)));
						Marshal.StructureToPtr(((GARNEMEX_Event_Action_PURecord)(action.action)), linkActionItem.pAction, false);
						break;
					case BVC_ACTION_TYPE.GARNEMEX_ACTION_ALARMOUT:
						linkActionItem.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_AlertOut)));
						Marshal.StructureToPtr(((GARNEMEX_Event_Action_AlertOut)(action.action)), linkActionItem.pAction, false);
						break;
					case BVC_ACTION_TYPE.GARNEMEX_ACTION_SNAPSHOT:
						linkActionItem.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_Snapshot)));
						Marshal.StructureToPtr(((GARNEMEX_Event_Action_Snapshot)(action.action)), linkActionItem.pAction, false);
						break;
					case BVC_ACTION_TYPE.GARNEMEX_ACTION_PTZ:
						linkActionItem.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_PTZ)));
						Marshal.StructureToPtr(((GARNEMEX_Event_Action_PTZ)(action.action)), linkActionItem.pAction, false);
						break;
					case BVC_ACTION_TYPE.GARNEMEX_ACTION_AUDIOOUT:
						linkActionItem.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_AudioOut)));
						Marshal.StructureToPtr(((GARNEMEX_Event_Action_AudioOut)(action.action)), linkActionItem.pAction, false);
						break;
					case BVC_ACTION_TYPE.GARNEMEX_ACTION_SENDSMS:
						linkActionItem.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_SMS)));
						Marshal.StructureToPtr(((GARNEMEX_Event_Action_SMS)(action.action)), linkActionItem.pAction, false);
						break;
					case BVC_ACTION_TYPE.GARNEMEX_ACTION_SENDEMAIL:
						linkActionItem.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_Email)));
						Marshal.StructureToPtr(((GARNEMEX_Event_Action_Email)(action.action)), linkActionItem.pAction, false);
						break;
					case BVC_ACTION_TYPE.GARNEMEX_ACTION_SHOWMSG:
						linkActionItem.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_ShowMsg)));
						Marshal.StructureToPtr(((GARNEMEX_Event_Action_ShowMsg)(action.action)), linkActionItem.pAction, false);
						break;
					case BVC_ACTION_TYPE.GARNEMEX_ACTION_RECORD:
						linkActionItem.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_EventRecord)));
						Marshal.StructureToPtr(((GARNEMEX_Event_Action_EventRecord)(action.action)), linkActionItem.pAction, false);
						break;
					case BVC_ACTION_TYPE.GARNEMEX_ACTION_OPENDLG:
						linkActionItem.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_OpenDialog)));
						Marshal.StructureToPtr(((GARNEMEX_Event_Action_OpenDialog)(action.action)), linkActionItem.pAction, false);
						break;
				}
				// This copy must follow the switch, so that the header carries the payload pointer
				// just set.
				Marshal.StructureToPtr(linkActionItem, actionStruct, false);
				actionStruct += Marshal.SizeOf(typeof(GARNEMEX_Event_Action));
			}

			// The top-level struct is marshalled with its pSource and pAction pointers, and the
			// SDK receives its address.
			IntPtr IPlinkAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction)));
			Marshal.StructureToPtr(linkAction, IPlinkAction, false);
			int result = BVSDKAdapter.ManagedLayer_EventAddLinkAction(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, IPlinkAction);
			// On failure, e.Cancel keeps the dialog open with its data, so the user can press OK
			// again.
			if (BVSDKAdapter.SUCCEEDED(result) == false)
			{
				Marshal.FreeHGlobal(IPlinkAction);
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "新建报警联动失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
				e.Cancel = true;
			}
		}


		public void onGetPuPtz(PuPtz puPtz)
		{
			// Passes the PTZ data to the action step control without any other processing.
			m_eventAction.onGetPtzInfo(puPtz);
		}

		public void onGetOnlineCuUsrList(ArrayList userList)
		{
			// Passes the online user list to the action step control.
			m_eventAction.onGetOnlineCuUsrList(userList);
		}

		private void FormCreateAlarmEvent_Load(object sender, EventArgs e)
		{
			// Applies language and font when the form loads, after the designer has set its
			// default text.
			ChangeLanguage();
		}
		#region 多语言

		/// <summary>
		/// Virtual so a derived form can add its own language handling; it converts this form's
		/// strings and then its font.
		/// </summary>
		public virtual void ChangeLanguage()
		{
			MultiLanguage.ReadConvertString(this);
			MultiLanguage.ChangeFont(this);
		}
		#endregion
	}
}
