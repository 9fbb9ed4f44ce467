/*
 * Shows one alarm-event linkage record and sends edits of it to the device SDK.
 * showAlarmEventActionInfo looks the record up by name in m_globalParam.alarmEventAction and fills
 * the basic-info, event-source and event-action child controls. The Apply button is disabled in
 * the designer and only enabled by showAlarmEventActionInfo, so saving can only follow a load. On
 * Apply, buttonConfig_Click reads back the three child controls and builds a
 * GARNEMEX_Event_LinkAction whose source and action arrays live in unmanaged memory. It then
 * passes the whole structure to BVSDKAdapter.ManagedLayer_EventModLinkAction using the SDK handle
 * and default session held in the shared ManagerGlobalParam.
 */
using System;
using System.Windows.Forms;
using SelraRix;
using System.Collections;
using System.Runtime.InteropServices;
namespace SmartEyeManager.AlarmEventManager
{
    public partial class ShowAlarmEventActionInfo : UserControl
    {
        /// <summary>
        /// Shared application state that is passed into both child controls; it supplies the record
        /// lookups and the SDK handle and session.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Action-list child control that lives inside panelAction; its ActionList is what Apply
        /// marshals.
        /// </summary>
        public UserControlAction m_eventAction;
        /// <summary>
        /// Event-source child control that lives inside panelSource; its EventSourceList is what
        /// Apply marshals.
        /// </summary>
        private UserControlAlarmSource m_alarmSource;
        /// <summary>
        /// InitializeComponent has to run before the child controls are added, because panelAction
        /// and panelSource are only created there; adding to them earlier would throw
        /// NullReferenceException.
        /// </summary>
        public ShowAlarmEventActionInfo(ManagerGlobalParam global)
        {
            m_globalParam = global;
            InitializeComponent();

            m_eventAction = new UserControlAction(m_globalParam);
            this.m_eventAction.Dock = DockStyle.Fill;
            panelAction.Controls.Add(m_eventAction);
            m_alarmSource = new UserControlAlarmSource(m_globalParam);
            m_alarmSource.Dock = DockStyle.Fill;
            panelSource.Controls.Add(m_alarmSource);
        }



        /// <summary>
        /// Loads the named record into all three child controls. Each part is skipped when its
        /// lookup finds nothing, so that child keeps whatever it showed before.
        /// </summary>
        public void showAlarmEventActionInfo(string name)
        {
            // Apply starts disabled in the designer, so showing any record is what makes saving
            // possible.
            if (!buttonConfig.Enabled)
            {
                buttonConfig.Enabled = true;

            }

            bool found = false;
            // When found is false the returned value is not used, and the basic-info panel is left
            // unchanged.
            GARNEMEX_Event_LinkAction linkaction = m_globalParam.alarmEventAction.getLinkAction(name, out found);

            if (found)
            {
                //更改基础信息
                userControlBasicInfo.setModifyInfo(linkaction);

            }


            ArrayList li = m_globalParam.alarmEventAction.getEventSourceList(name);
            if (li != null)
            {
                m_alarmSource.setModifyInfo(li);
            }


            //更改报警动作信息
            ArrayList list = m_globalParam.alarmEventAction.getEventActionList(name);
            if (list != null)
            {
                m_eventAction.setModifyInfo(list);
            }
        }



        /// <summary>
        /// Checks run in this order: basic-info validity, then at least one source, then at least
        /// one action. The first failure stops the handler, and nothing has been allocated or sent
        /// at that point.
        /// </summary>
        private void buttonConfig_Click(object sender, EventArgs e)
        {

            if (!userControlBasicInfo.checkValid())
            {
                return;
            }
            if (m_alarmSource.EventSourceList.Count == 0)
            {
                SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请创建事件源"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;

            }
            if (m_eventAction.ActionList.Count == 0)
            {
                SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请创建事件动作"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;

            }

            GARNEMEX_Event_LinkAction linkaction = new GARNEMEX_Event_LinkAction();

            linkaction.stBase.szName = userControlBasicInfo.AlarmName;
            linkaction.stBase.bEnable = userControlBasicInfo.AlarmEnabled ? 1 : 0;
            linkaction.stBase.iType = userControlBasicInfo.AlarmInAction ? 1 : 0;

            // With the start-time checkbox set, the begin time is replaced by the fixed earliest
            // value below instead of the picker's value.
            if (userControlBasicInfo.IscheckBoxStartTimeUser())
            {
                linkaction.stBase.stBegin.iYear = 1970;
                linkaction.stBase.stBegin.iMonth = linkaction.stBase.stBegin.iDay = 1;
                linkaction.stBase.stBegin.iHour = linkaction.stBase.stBegin.iMinute = linkaction.stBase.stBegin.iSecond = 0;
            }
            else
            {


                // Day, hour, minute, month and second all fit in a byte (day at most 31). The year
                // is cast to short, and any year up to 9999 fits under its 32767 limit.
                linkaction.stBase.stBegin.iDay = (byte)userControlBasicInfo.BeginTime.Day;

                linkaction.stBase.stBegin.iHour = (byte)userControlBasicInfo.BeginTime.Hour;

                linkaction.stBase.stBegin.iMinute = (byte)userControlBasicInfo.BeginTime.Minute;

                linkaction.stBase.stBegin.iMonth = (byte)userControlBasicInfo.BeginTime.Month;

                linkaction.stBase.stBegin.iSecond = (byte)userControlBasicInfo.BeginTime.Second;

                linkaction.stBase.stBegin.iYear = (short)userControlBasicInfo.BeginTime.Year;
            }

            // Same pattern as the begin time, but the fixed value uses year 9999 as the open end.
            if (userControlBasicInfo.IscheckBoxEndTimeUser())
            {
                linkaction.stBase.stEnd.iYear = 9999;
                linkaction.stBase.stEnd.iMonth = linkaction.stBase.stEnd.iDay = 1;
                linkaction.stBase.stEnd.iHour = linkaction.stBase.stEnd.iMinute = linkaction.stBase.stEnd.iSecond = 0;

            }
            else
            {


                linkaction.stBase.stEnd.iDay = (byte)userControlBasicInfo.EndTime.Day;

                linkaction.stBase.stEnd.iHour = (byte)userControlBasicInfo.EndTime.Hour;

                linkaction.stBase.stEnd.iMinute = (byte)userControlBasicInfo.EndTime.Minute;

                linkaction.stBase.stEnd.iMonth = (byte)userControlBasicInfo.EndTime.Month;

                linkaction.stBase.stEnd.iSecond = (byte)userControlBasicInfo.EndTime.Second;

                linkaction.stBase.stEnd.iYear = (short)userControlBasicInfo.EndTime.Year;

            }


            linkaction.stWeek = new Max_Time_Slice_Count[7];
            // GetTimeSlice is called first, and the weekly slice table is then read from
            // m_AlarmEventWeekTimes on the same control.
            userControlBasicInfo.GetTimeSlice();
            linkaction.stWeek = userControlBasicInfo.m_AlarmEventWeekTimes;
            // For the AND condition the interval is stored as is. For any other condition the sign
            // bit is set, so an interval of 5 becomes 5 | int.MinValue = -2147483643 (0x80000005).
            if (userControlBasicInfo.JugecomboBoxAlarmContitionItem() == (int)AlarmConstant.alarmEventLinkage.AND)
            {
                linkaction.iSourceInterval = userControlBasicInfo.EventInterval;
            }
            else
            {
                int value = (int)int.MinValue;
                linkaction.iSourceInterval = userControlBasicInfo.EventInterval | value;
            }

            linkaction.iSourceCount = m_alarmSource.EventSourceList.Count;
            // One contiguous unmanaged block holds all sources. With 3 sources of size S it is 3*S
            // bytes, written at offsets 0, S and 2*S by the loop below.
            linkaction.pSource = Marshal.AllocHGlobal(linkaction.iSourceCount * Marshal.SizeOf(typeof(GARNEMEX_Event_Source)));

            IntPtr pSource = linkaction.pSource;
            for (int i = 0; i < linkaction.iSourceCount; i++)
            {
                GARNEMEX_Event_Source source = (GARNEMEX_Event_Source)m_alarmSource.EventSourceList[i];
                // fDeleteOld is false because the block is freshly allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(source, pSource, false);

                pSource += Marshal.SizeOf(typeof(GARNEMEX_Event_Source));
            }

            linkaction.iActionCount = m_eventAction.ActionList.Count;
            linkaction.pAction = Marshal.AllocHGlobal(linkaction.iActionCount * Marshal.SizeOf(typeof(GARNEMEX_Event_Action)));
            IntPtr pAction = linkaction.pAction;
            for (int j = 0; j < linkaction.iActionCount; j++)
            {
                // Each ActionList entry is an AlarmAction whose action field holds a type-specific
                // structure matching its actionType.
                SelraRix.AlarmEventAction.AlarmAction action = (SelraRix.AlarmEventAction.AlarmAction)m_eventAction.ActionList[j];

                GARNEMEX_Event_Action eventaction = new GARNEMEX_Event_Action();
                eventaction.iAction = action.actionType;
                eventaction.iCount = action.iCount;
                eventaction.iDelay = action.iDelay;
                eventaction.iInterval = action.iInterval;
                // Each case allocates a separate unmanaged block for the type-specific payload and
                // stores its pointer in eventaction.pAction. If action.action is not the structure
                // type its case expects, the cast throws InvalidCastException. An actionType with
                // no case leaves pAction as IntPtr.Zero, because the struct was created with new.
                switch (action.actionType)
                {
                    case (int)AlarmConstant.alarmEventAction.PURecod:
                        {
                            eventaction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_PURecord)));
                            Marshal.StructureToPtr((GARNEMEX_Event_Action_PURecord)action.action, eventaction.pAction, false);
                        }
                        break;
                    case (int)AlarmConstant.alarmEventAction.AlarmOut:
                        {
                            eventaction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_AlertOut)));
                            Marshal.StructureToPtr((GARNEMEX_Event_Action_AlertOut)action.action, eventaction.pAction, false);
                        }
                        break;
                    case (int)AlarmConstant.alarmEventAction.TakePic:
                        {

                            eventaction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_Snapshot)));
                            Marshal.StructureToPtr((GARNEMEX_Event_Action_Snapshot)action.action, eventaction.pAction, false);
                        }
                        break;
                    case (int)AlarmConstant.alarmEventAction.Ptz://Ptz动作
                        {
                            eventaction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_PTZ)));
                            Marshal.StructureToPtr((GARNEMEX_Event_Action_PTZ)action.action, eventaction.pAction, false);
                        }
                        break;
                    case (int)AlarmConstant.alarmEventAction.Audio:
                        {
                            eventaction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_AudioOut)));
                            Marshal.StructureToPtr((GARNEMEX_Event_Action_AudioOut)action.action, eventaction.pAction, false);
                        }
                        break;
                    case (int)AlarmConstant.alarmEventAction.SMS://短信
                        {
                            eventaction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_SMS)));
                            Marshal.StructureToPtr((GARNEMEX_Event_Action_SMS)action.action, eventaction.pAction, false);
                        }
                        break;
                    case (int)AlarmConstant.alarmEventAction.Email://邮件动作
                        {
                            eventaction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_Email)));
                            Marshal.StructureToPtr((GARNEMEX_Event_Action_Email)action.action, eventaction.pAction, false);
                        }
                        break;
                    case (int)AlarmConstant.alarmEventAction.Popup://弹出窗口
                        {
                            eventaction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_ShowMsg)));
                            Marshal.StructureToPtr((GARNEMEX_Event_Action_ShowMsg)action.action, eventaction.pAction, false);
                        }
                        break;
                    case (int)AlarmConstant.alarmEventAction.LinkRecord://录像
                        {
                            eventaction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_EventRecord)));
                            Marshal.StructureToPtr((GARNEMEX_Event_Action_EventRecord)action.action, eventaction.pAction, false);
                        }
                        break;
                    case (int)AlarmConstant.alarmEventAction.User://处理对话框
                        {
                            eventaction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_OpenDialog)));
                            Marshal.StructureToPtr((GARNEMEX_Event_Action_OpenDialog)action.action, eventaction.pAction, false);
                        }
                        break;
                }
                // This write has to come after the switch so the copied GARNEMEX_Event_Action
                // already carries the payload pointer.
                Marshal.StructureToPtr(eventaction, pAction, false);

                pAction += Marshal.SizeOf(typeof(GARNEMEX_Event_Action));
            }

            // The whole link action, with its pSource and pAction pointers, is copied into one
            // more unmanaged block and passed by pointer to the SDK call.
            IntPtr ipcall = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction)));
            Marshal.StructureToPtr(linkaction, ipcall, false);
            // SUCCEEDED decides the result from the SDK return code. On failure, ipcall is freed
            // and an error box is shown. On success nothing else happens here.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_EventModLinkAction(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, ipcall)))
            {
                Marshal.FreeHGlobal(ipcall);
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "修改失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }

        }


        /// <summary>
        /// Applies the language settings once when the control is first loaded.
        /// </summary>
        private void ShowAlarmEventActionInfo_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }
        /// <summary>
        /// Hands the whole control to MultiLanguage.ReadConvertString and MultiLanguage.ChangeFont.
        /// It is public and virtual, so it can be called again or overridden outside the Load
        /// event.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
