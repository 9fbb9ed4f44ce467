/*
 * Runs a three-step wizard that creates one alarm linkage covering a batch of devices: basic info,
 * then device selection, then event sources and actions. Inital must be called before the form is
 * shown, because it creates the three step controls, hands them the global parameters and puts the
 * first step into panelContainer. Next and Prev swap which step control fills the panel, enable or
 * disable the buttons, and move m_currentStep. When the dialog closes with OK, FormClosing checks
 * that both lists are non-empty, builds a GARNEMEX_Event_LinkAction in unmanaged memory from the
 * three controls, and submits it through BVSDKAdapter.ManagedLayer_EventAddLinkAction; a failing
 * result cancels the close.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager.CustomControls;

namespace SmartEyeManager.AlarmEventManager
{
    public partial class FormCreateBatchAlarmLinkage : Form
    {
        /// <summary>
        /// Supplies the SDK handle, the default session and alarmEventAction, which the name check
        /// and the final submit both use. Inital or SetGlobalParam sets it.
        /// </summary>
        private ManagerGlobalParam m_globalParam;

        /// <summary>
        /// The three step controls stay null until Inital runs. The same instances are removed from
        /// and re-added to panelContainer as the user moves between steps, so values entered on one
        /// step are still there when the user returns to it.
        /// </summary>
        private UserControlBasicInfo m_basicInfo = null;            // 报警联动基本信息
        private UserControlSelectPu m_selectPu = null;                 // 设备选择
        private UCEventSourceAndAction m_eventSourceAndAction = null;   // 报警联动源和动作

        /// <summary>
        /// These indices must stay consecutive and in wizard order, because Prev decrements
        /// m_currentStep and Next increments it.
        /// </summary>
        private const int BASIC_INFO_STEP = 0;  // 报警联动基本信息步骤
        private const int SELECT_PU_STEP = 1;   // 设备选择
        private const int SOURCE_ACTION_STEP = 2;    // 联动动作
        /// <summary>
        /// Holds 0, 1 or 2. Next cannot move past 2 because it is disabled there, and Prev cannot
        /// move below 0 because it is disabled at step 0.
        /// </summary>
        private int m_currentStep;              // 当前步

        /// <summary>
        /// Builds only the designer controls. The step controls do not exist until Inital is
        /// called.
        /// </summary>
        public FormCreateBatchAlarmLinkage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Precondition for everything else: the Next, Prev and closing handlers dereference the
        /// step controls without null checks, so calling them before this method throws a
        /// NullReferenceException.
        /// </summary>
        public void Inital(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            m_basicInfo = new UserControlBasicInfo();
            m_selectPu = new UserControlSelectPu();
            m_eventSourceAndAction = new UCEventSourceAndAction();
            // Only the device selector and the source/action control get the global parameters;
            // the basic-info control is created without them.
            m_selectPu.SetGlobalParam(m_globalParam);
            m_eventSourceAndAction.SetGlobalParam(m_globalParam);
            m_basicInfo.Dock = DockStyle.Fill;
            // Only step 0 goes into the panel now. The other two controls are added later by Next.
            panelContainer.Controls.Add(m_basicInfo);
            m_currentStep = BASIC_INFO_STEP;
            // Fills the device tree here, so the list is ready by the time the user reaches step
            // 1.
            RefreshInterface();
        }
        /// <summary>
        /// Replaces only the form's own reference. The child controls keep the object they were
        /// given in Inital.
        /// </summary>
        public void SetGlobalParam(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }
        /// <summary>
        /// The null check makes this a no-op when it is called before Inital. After Inital, it
        /// reloads the device tree in the selector.
        /// </summary>
        public void RefreshInterface()
        {
            if (m_selectPu != null)
            {
                m_selectPu.ShowPuTreeList();
            }
        }
        /// <summary>
        /// Forwards a session loss to the device selector. Like RefreshInterface, it does nothing
        /// before Inital.
        /// </summary>
        public void onSessionDisconnect()
        {
            if (m_selectPu != null)
            {
                m_selectPu.onSessionDisconnect();
            }
        }
        /// <summary>
        /// Has no null check, so it requires Inital to have run. FormClosing uses the same selector
        /// call to choose between the all-devices branch and the per-device branch.
        /// </summary>
        public bool IsSelectedAllPuNodes()
        {
            return m_selectPu.IsSelectedAllPuNodes();
        }
        /// <summary>
        /// Returns the selector's list. FormClosing casts each element to TriStateTreeNode and uses
        /// its Name as the device ID.
        /// </summary>
        public ArrayList GetSelectedPuNodes()
        {
            return m_selectPu.GetSelectedPuNodes();
        }
        /// <summary>
        /// Steps back one page. The panel is cleared and OK is disabled because only the last step
        /// may finish the wizard. Going from step 2 to 1 re-enables Next, which was disabled on
        /// reaching step 2. Going from step 1 to 0 disables Prev.
        /// </summary>
        private void buttonPrev_Click(object sender, EventArgs e)
        {
            m_currentStep--;
            this.panelContainer.Controls.Clear();
            this.buttonOK.Enabled = false;
            if (BASIC_INFO_STEP == m_currentStep)
            {
                m_basicInfo.Dock = DockStyle.Fill;
                panelContainer.Controls.Add(m_basicInfo);
                this.buttonPrev.Enabled = false;
            }
            else if (SELECT_PU_STEP == m_currentStep)
            {
                m_selectPu.Dock = DockStyle.Fill;
                this.panelContainer.Controls.Add(m_selectPu);
                this.buttonNext.Enabled = true;
            }
            
        }

        /// <summary>
        /// For each step, validates it and then shows the next page. Step 0 requires valid basic
        /// fields and a name no existing linkage uses. Step 1 requires at least one selected
        /// device.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (m_currentStep == BASIC_INFO_STEP)
            {
                if (!m_basicInfo.checkValid())
                {
                    return;
                }
                bool hasSameName = false;
                // The return value is discarded; only the hasSameName out flag is used, and it
                // decides whether the name is rejected.
                m_globalParam.alarmEventAction.getLinkAction(m_basicInfo.AlarmName, out hasSameName);
                if (hasSameName)
                {
                    SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "与当前已存在的报警联动重名"),
                        MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return;
                }

                // Swaps the basic-info control for the device selector and enables Prev so the
                // user can go back to step 0.
                panelContainer.Controls.Clear();
                m_selectPu.Dock = DockStyle.Fill;
                panelContainer.Controls.Add(m_selectPu);
                buttonPrev.Enabled = true;
            }
            else if (m_currentStep == SELECT_PU_STEP)
            {
                // With zero devices selected, a message is shown and the step stays at 1.
                if (m_selectPu.GetSelectedPuNodes().Count == 0)
                {
                    SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("FormCreateBatchAlarmLinkage", "strSelectDevice", "请选择设备"),
                        MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return;
                }

                panelContainer.Controls.Clear();
                m_eventSourceAndAction.Dock = DockStyle.Fill;
                panelContainer.Controls.Add(m_eventSourceAndAction);

                // On reaching the last page, Next is turned off and OK is turned on. OK's
                // DialogResult is OK, so clicking it closes the form and triggers the validation
                // and submit in FormClosing.
                buttonNext.Enabled = false;
                buttonOK.Enabled = true;
            }

            // The step advances only after the current step's checks pass, because the early
            // returns skip this line. On the last step Next is disabled, so the step never goes
            // past SOURCE_ACTION_STEP.
            m_currentStep++;
        }

        /// <summary>
        /// 关闭时判断事件源和动作是否为空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCreateBatchAlarmLinkage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel, Escape or the title-bar close leave DialogResult other than OK, so the form
            // closes with no checks and nothing sent to the SDK.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            
            // The two checks are independent. If both lists are empty, both messages appear, one
            // after the other, before the close is cancelled.
            if (m_eventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList.Count == 0)
            {
                //列表为空，阻止关闭窗口
                SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请创建事件源"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);
                e.Cancel = true;
            }
            if (m_eventSourceAndAction.MyUCActionForBatch.ActionList.Count == 0)
            {
                //列表为空，阻止关闭窗口
                SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请创建事件动作"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                e.Cancel = true;
            }
            // The struct is built only when both lists have entries. If either is empty, e.Cancel
            // is already true and the form stays open.
            if (m_eventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList.Count != 0 &&
                m_eventSourceAndAction.MyUCActionForBatch.ActionList.Count != 0)
            {
                // 构造用于传递给SDK报警联动结构体
                GARNEMEX_Event_LinkAction linkActionStruct = new GARNEMEX_Event_LinkAction();
                // The name has already passed the duplicate check in Next. The enabled flag is
                // stored as the integer 1 or 0.
                linkActionStruct.stBase.szName = m_basicInfo.AlarmName;
                linkActionStruct.stBase.bEnable = m_basicInfo.AlarmEnabled ? 1 : 0;

                #region 启用时间段

                // When IscheckBoxStartTimeUser returns true, the begin time is fixed at 1970-01-01
                // 00:00:00. Otherwise each field is copied from BeginTime.
                if (m_basicInfo.IscheckBoxStartTimeUser())
                {
                    linkActionStruct.stBase.stBegin.iYear = 1970;
                    linkActionStruct.stBase.stBegin.iMonth = linkActionStruct.stBase.stBegin.iDay = 1;
                    linkActionStruct.stBase.stBegin.iHour = linkActionStruct.stBase.stBegin.iMinute = linkActionStruct.stBase.stBegin.iSecond = 0;
                }
                else
                {
                    // Day, hour, minute, month and second always fit in a byte, and any DateTime
                    // year (1 to 9999) fits in a short, so these narrowing casts keep every value.
                    linkActionStruct.stBase.stBegin.iDay = (byte)m_basicInfo.BeginTime.Day;
                    linkActionStruct.stBase.stBegin.iHour = (byte)m_basicInfo.BeginTime.Hour;
                    linkActionStruct.stBase.stBegin.iMinute = (byte)m_basicInfo.BeginTime.Minute;
                    linkActionStruct.stBase.stBegin.iMonth = (byte)m_basicInfo.BeginTime.Month;
                    linkActionStruct.stBase.stBegin.iSecond = (byte)m_basicInfo.BeginTime.Second;
                    linkActionStruct.stBase.stBegin.iYear = (short)m_basicInfo.BeginTime.Year;
                }
                // Same pattern for the end: when IscheckBoxEndTimeUser returns true, the end is
                // fixed at 9999-01-01 00:00:00. Otherwise it is copied from EndTime.
                if (m_basicInfo.IscheckBoxEndTimeUser())
                {
                    linkActionStruct.stBase.stEnd.iYear = 9999;
                    linkActionStruct.stBase.stEnd.iMonth = linkActionStruct.stBase.stEnd.iDay = 1;
                    linkActionStruct.stBase.stEnd.iHour = linkActionStruct.stBase.stEnd.iMinute = linkActionStruct.stBase.stEnd.iSecond = 0;
                }
                else
                {
                    linkActionStruct.stBase.stEnd.iDay = (byte)m_basicInfo.EndTime.Day;
                    linkActionStruct.stBase.stEnd.iHour = (byte)m_basicInfo.EndTime.Hour;
                    linkActionStruct.stBase.stEnd.iMinute = (byte)m_basicInfo.EndTime.Minute;
                    linkActionStruct.stBase.stEnd.iMonth = (byte)m_basicInfo.EndTime.Month;
                    linkActionStruct.stBase.stEnd.iSecond = (byte)m_basicInfo.EndTime.Second;
                    linkActionStruct.stBase.stEnd.iYear = (short)m_basicInfo.EndTime.Year;
                }

                #endregion

                #region 启用周期

                linkActionStruct.stWeek = new SelraRix.Max_Time_Slice_Count[7];
                // GetTimeSlice is called first, and only then is m_AlarmEventWeekTimes read into
                // stWeek. This order must be kept.
                m_basicInfo.GetTimeSlice();
                linkActionStruct.stWeek = m_basicInfo.m_AlarmEventWeekTimes;

                #endregion


                #region 报警间隔条件

                // Combo index 0 stores the interval unchanged. Any other index ORs in
                // Int32.MinValue, which sets only the sign bit; for example, an interval of 30
                // becomes 30 | -2147483648 = -2147483618.
                if (m_basicInfo.JugecomboBoxAlarmContitionItem() == 0)
                {
                    linkActionStruct.iSourceInterval = m_basicInfo.EventInterval;
                }
                else
                {
                    Int32 highBitFlag = Int32.MinValue;
                    linkActionStruct.iSourceInterval = m_basicInfo.EventInterval | highBitFlag;
                }
                
                #endregion
                // If there is no selector, this returns without setting e.Cancel, so the form
                // closes with OK and nothing is submitted.
                if (m_selectPu == null)
                {
                    return;
                }
                ArrayList selectedPuList = m_selectPu.GetSelectedPuNodes();
                // A null or empty selection skips the submit, and the close goes ahead.
                if (null != selectedPuList && selectedPuList.Count > 0)
                {
                    // When every device is selected, one linkage of type ALL is built, with the
                    // sources and actions as entered. Otherwise a per-device linkage is built,
                    // with every source and action repeated for each selected device.
                    if (m_selectPu.IsSelectedAllPuNodes())
                    {
                        #region 批量事件联动

                        linkActionStruct.stBase.iType = (int)SelraRix.GARNEMEX_Event_Type.GARNEMEX_EVTYPE_ALL;

                        #region 将源赋值给linkActionStruct.pSource

                        linkActionStruct.iSourceCount = m_eventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList.Count;

                        // Allocates one contiguous unmanaged block for iSourceCount source
                        // records. eventSourcePtr acts as a write cursor that moves forward by one
                        // record size; for example, 3 sources are written at offsets 0, size and
                        // 2×size.
                        linkActionStruct.pSource = Marshal.AllocHGlobal(linkActionStruct.iSourceCount * Marshal.SizeOf(typeof (GARNEMEX_Event_Source)));
                        IntPtr eventSourcePtr = linkActionStruct.pSource;
                        for (int i = 0; i < linkActionStruct.iSourceCount; i++)
                        {
                            GARNEMEX_Event_Source eventTemp = (GARNEMEX_Event_Source)m_eventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList[i];

                            // fDeleteOld is false because the memory was just allocated and holds
                            // no earlier structure whose contents would need freeing.
                            Marshal.StructureToPtr(eventTemp, eventSourcePtr, false);
                            eventSourcePtr += Marshal.SizeOf(typeof(GARNEMEX_Event_Source));
                        }
                        #endregion


                        // Each action record carries the shared fields (type, count, delay,
                        // interval) plus pAction, which points to a separately allocated payload
                        // whose struct type depends on actionType.
                        linkActionStruct.iActionCount = m_eventSourceAndAction.MyUCActionForBatch.ActionList.Count;
                        linkActionStruct.pAction = Marshal.AllocHGlobal(linkActionStruct.iActionCount * Marshal.SizeOf(typeof (GARNEMEX_Event_Action)));
                        IntPtr eventActionPtr = linkActionStruct.pAction;
                        for (int i = 0; i < linkActionStruct.iActionCount; i++)
                        {
                            SelraRix.AlarmEventAction.AlarmAction alarmActionTemp = (SelraRix.AlarmEventAction.AlarmAction)m_eventSourceAndAction.MyUCActionForBatch.ActionList[i];
                            GARNEMEX_Event_Action tempEventAction = new GARNEMEX_Event_Action();
                            tempEventAction.iAction = alarmActionTemp.actionType;
                            tempEventAction.iCount = alarmActionTemp.iCount;
                            tempEventAction.iDelay = alarmActionTemp.iDelay;
                            tempEventAction.iInterval = alarmActionTemp.iInterval;

                            // An actionType not matched by any of the five cases leaves pAction as
                            // the constructor set it, and the record is still written.
                            switch (alarmActionTemp.actionType)
                            {
                                case (int)GARNEMEX_Event_LinkAction_Type.ACTION_PU_RECORD:
                                    {
                                        tempEventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (GARNEMEX_Event_Action_PURecord)));
                                        // The stored action object must be of the struct type that
                                        // matches actionType, or this cast fails. The same holds
                                        // for every case below.
                                        Marshal.StructureToPtr((GARNEMEX_Event_Action_PURecord)alarmActionTemp.action, tempEventAction.pAction, false);
                                        break;
                                    }
                                case (int)GARNEMEX_Event_LinkAction_Type.ACTION_ALERT:
                                    {
                                        tempEventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (GARNEMEX_Event_Action_AlertOut)));
                                        Marshal.StructureToPtr((GARNEMEX_Event_Action_AlertOut)alarmActionTemp.action, tempEventAction.pAction, false);
                                        break;
                                    }
                                case (int)GARNEMEX_Event_LinkAction_Type.ACTION_PICTURE:
                                    {
                                        tempEventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (GARNEMEX_Event_Action_Snapshot)));
                                        Marshal.StructureToPtr((GARNEMEX_Event_Action_Snapshot)alarmActionTemp.action, tempEventAction.pAction, false);
                                        break;
                                    }
                                case (int)GARNEMEX_Event_LinkAction_Type.ACTION_RECORD:
                                    {
                                        tempEventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (GARNEMEX_Event_Action_EventRecord)));
                                        Marshal.StructureToPtr((GARNEMEX_Event_Action_EventRecord)alarmActionTemp.action, tempEventAction.pAction, false);
                                        break;
                                    }
                                case (int)GARNEMEX_Event_LinkAction_Type.ACTION_POPVIDEO:
                                    {
                                        tempEventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (GARNEMEX_Event_Action_OpenDialog)));
                                        Marshal.StructureToPtr((GARNEMEX_Event_Action_OpenDialog)alarmActionTemp.action, tempEventAction.pAction, false);
                                        break;
                                    }
                            }
                            // The record is written only after pAction has been filled in, so the
                            // unmanaged copy holds the payload pointer.
                            Marshal.StructureToPtr(tempEventAction, eventActionPtr, false);
                            eventActionPtr += Marshal.SizeOf(typeof(GARNEMEX_Event_Action));
                        }

                        #endregion
                    }
                    else
                    {
                        #region 设备事件联动

                        // Per-device linkage: every source and action gets the selected device's
                        // ID written into it.
                        linkActionStruct.stBase.iType = (int)SelraRix.GARNEMEX_Event_Type.GARNEMEX_EVTYPE_PU;

                        #region 套接的源和动作

                        #region 将源赋值给linkActionStruct.pSource

                        // Both counts are multiplied by the device count. For example, 4 devices
                        // with 2 sources and 3 actions give 8 source records and 12 action
                        // records. Both blocks are allocated up front, and their two cursors
                        // advance independently.
                        linkActionStruct.iSourceCount = selectedPuList.Count * m_eventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList.Count;
                        linkActionStruct.pSource = Marshal.AllocHGlobal(linkActionStruct.iSourceCount * Marshal.SizeOf(typeof (GARNEMEX_Event_Source)));
                        IntPtr eventSourcePtr = linkActionStruct.pSource;
                        #endregion

                        #region 将动作赋值给linkActionStruct.pAction

                        linkActionStruct.iActionCount = selectedPuList.Count * m_eventSourceAndAction.MyUCActionForBatch.ActionList.Count;
                        linkActionStruct.pAction = Marshal.AllocHGlobal(linkActionStruct.iActionCount * Marshal.SizeOf(typeof (GARNEMEX_Event_Action)));
                        IntPtr eventActionPtr = linkActionStruct.pAction;
                        #endregion


                        for (int j = 0; j < selectedPuList.Count; j++)
                        {
                            // The tree node's Name is the device ID written into each source and
                            // action below.
                            TriStateTreeNode nodeTemp = (TriStateTreeNode)selectedPuList[j];
                            for (int i = 0; i < m_eventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList.Count; i++)
                            {
                                GARNEMEX_Event_Source eventTemp = (GARNEMEX_Event_Source)m_eventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList[i];
                                // szID is overwritten for every device just before the record is
                                // marshalled, so each written record carries the current device's
                                // ID. Records are laid out with device 0's sources first, then
                                // device 1's, and so on.
                                eventTemp.szID = nodeTemp.Name;
                                Marshal.StructureToPtr(eventTemp, eventSourcePtr, false);
                                eventSourcePtr += Marshal.SizeOf(typeof(GARNEMEX_Event_Source));
                            }
                            // Actions are expanded in the same device-major order: all of one
                            // device's actions, then all of the next device's.
                            for (int i = 0; i < m_eventSourceAndAction.MyUCActionForBatch.ActionList.Count; i++)
                            {
                                
                                SelraRix.AlarmEventAction.AlarmAction alarmActionTemp = (SelraRix.AlarmEventAction.AlarmAction)m_eventSourceAndAction.MyUCActionForBatch.ActionList[i];
                                GARNEMEX_Event_Action tempEventAction = new GARNEMEX_Event_Action();
                                tempEventAction.iAction = alarmActionTemp.actionType;
                                tempEventAction.iCount = alarmActionTemp.iCount;
                                tempEventAction.iDelay = alarmActionTemp.iDelay;
                                tempEventAction.iInterval = alarmActionTemp.iInterval;

                                switch (alarmActionTemp.actionType)
                                {
                                    case (int)GARNEMEX_Event_LinkAction_Type.ACTION_PU_RECORD:
                                        {
                                            tempEventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (GARNEMEX_Event_Action_PURecord)));
                                            GARNEMEX_Event_Action_PURecord alarmAction = (GARNEMEX_Event_Action_PURecord)alarmActionTemp.action;
                                            // The payload is cast out of the list entry, stamped
                                            // with this device's ID, and then marshalled into its
                                            // own allocation.
                                            alarmAction.szID = nodeTemp.Name;
                                            Marshal.StructureToPtr(alarmAction, tempEventAction.pAction, false);
                                            break;
                                        }
                                    case (int)GARNEMEX_Event_LinkAction_Type.ACTION_ALERT:
                                        {
                                            tempEventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (GARNEMEX_Event_Action_AlertOut)));
                                            GARNEMEX_Event_Action_AlertOut alarmAction = (GARNEMEX_Event_Action_AlertOut)alarmActionTemp.action;
                                            alarmAction.szID = nodeTemp.Name;
                                            Marshal.StructureToPtr(alarmAction, tempEventAction.pAction, false);
                                            break;
                                        }
                                    case (int)GARNEMEX_Event_LinkAction_Type.ACTION_PICTURE:
                                        {
                                            tempEventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (GARNEMEX_Event_Action_Snapshot)));
                                            GARNEMEX_Event_Action_Snapshot alarmAction = (GARNEMEX_Event_Action_Snapshot)alarmActionTemp.action;
                                            alarmAction.szID = nodeTemp.Name;
                                            Marshal.StructureToPtr(alarmAction, tempEventAction.pAction, false);
                                            break;
                                        }
                                    case (int)GARNEMEX_Event_LinkAction_Type.ACTION_RECORD:
                                        {
                                            tempEventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (GARNEMEX_Event_Action_EventRecord)));
                                            GARNEMEX_Event_Action_EventRecord alarmAction = (GARNEMEX_Event_Action_EventRecord)alarmActionTemp.action;
                                            // The event-record payload names its device field
                                            // szPUID, not szID as the other payload types do.
                                            alarmAction.szPUID = nodeTemp.Name;
                                            Marshal.StructureToPtr(alarmAction, tempEventAction.pAction, false);
                                            break;
                                        }
                                    case (int)GARNEMEX_Event_LinkAction_Type.ACTION_POPVIDEO:
                                        {
                                            tempEventAction.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (GARNEMEX_Event_Action_OpenDialog)));
                                            GARNEMEX_Event_Action_OpenDialog alarmAction = (GARNEMEX_Event_Action_OpenDialog)alarmActionTemp.action;
                                            alarmAction.szID = nodeTemp.Name;
                                            Marshal.StructureToPtr(alarmAction, tempEventAction.pAction, false);
                                            break;
                                        }
                                }
                                Marshal.StructureToPtr(tempEventAction, eventActionPtr, false);
                                eventActionPtr += Marshal.SizeOf(typeof(GARNEMEX_Event_Action));
                            }
                        }

                        #endregion
                        #endregion
                    }

                    // The finished top-level struct, which holds the pointers to the source and
                    // action blocks, is copied into its own unmanaged block and passed to the SDK
                    // together with the SDK handle and the default session.
                    IntPtr linkActionPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction)));
                    Marshal.StructureToPtr(linkActionStruct, linkActionPtr, false);
                    int nRet = BVSDKAdapter.ManagedLayer_EventAddLinkAction(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, linkActionPtr);
                    // On a failing result, the top-level block is freed, an error is shown, and
                    // the close is cancelled so the user can stay on the last page. On success,
                    // the form closes with DialogResult OK.
                    if (!BVSDKAdapter.SUCCEEDED(nRet))
                    {
                        Marshal.FreeHGlobal(linkActionPtr);
                        SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "创建报警联动失败"),
                            MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                    }
                }
            }
        }

        private void FormCreateBatchAlarmLinkage_Load(object sender, EventArgs e)
        {
            // The language is applied at load time, after InitializeComponent has built the
            // controls that need translating.
            ChangeLanguage();
        }
        /// <summary>
        /// Passes the whole form to MultiLanguage, which applies translated text and fonts. Because
        /// it is virtual, a subclass can extend it.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
