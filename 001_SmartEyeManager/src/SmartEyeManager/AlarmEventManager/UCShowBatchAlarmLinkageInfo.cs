/*
 * Shows one batch alarm linkage, looked up by name, in an editor made of a basic-info panel, a
 * device tree and a source/action panel, and writes the edited linkage back through the SDK when
 * Apply is clicked. ShowBatchAlarmEventActionInfo fills the child controls from
 * m_globalParam.alarmEventAction and enables Apply. buttonConfig_Click then reads the controls
 * back, validates them and builds a GARNEMEX_Event_LinkAction whose sources and actions are laid
 * out in unmanaged memory. All lookups and SDK calls go through the ManagerGlobalParam passed to
 * the constructor. With every device selected, one set of sources and actions is sent; otherwise
 * the set is repeated once per selected tree node, with that node's name as the ID.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelraRix;
using static SelraRix.AlarmEventAction;
using SmartEyeManager.CustomControls;

namespace SmartEyeManager.AlarmEventManager
{
    public partial class UCShowBatchAlarmLinkageInfo : UserControl
    {
        /// <summary>
        /// Shared application state handed in by the constructor; it supplies the alarm lookups,
        /// the SDK handle and the default session used below.
        /// </summary>
        private ManagerGlobalParam m_globalParam;

        public UCShowBatchAlarmLinkageInfo(ManagerGlobalParam globalParam)
        {
            // Must run first: the child controls given the global parameter on the next lines are
            // created here.
            InitializeComponent();
            m_globalParam = globalParam;

            this.userControlSelectPu.SetGlobalParam(m_globalParam);
            this.ucEventSourceAndAction.SetGlobalParam(m_globalParam);
        }


        /// <summary>
        /// Loads the linkage called name into the child controls. If bAllPu is true, every device
        /// in the tree is checked; if false, only the devices named by the event sources are
        /// checked. Apply starts disabled and is enabled here.
        /// </summary>
        public void ShowBatchAlarmEventActionInfo(string name, bool bAllPu)
        {
            if (!this.buttonConfig.Enabled)
            {
                this.buttonConfig.Enabled = true;
            }

            //显示报警设备详细信息
            bool b = false;
            // b reports whether the name was found; when it was not, the basic-info panel keeps
            // its previous contents.
            GARNEMEX_Event_LinkAction linkAction = m_globalParam.alarmEventAction.getLinkAction(name, out b);
            if (b)
            {
                this.userControlBasicInfo.setModifyInfo(linkAction);
            }

            //显示设备树
            this.userControlSelectPu.ShowPuTreeList();

            // The tree is rebuilt before any selection, so the selections below apply to the fresh
            // nodes.
            if (bAllPu)
            {
                this.userControlSelectPu.IsSelectAllPu(bAllPu);
            }
            //显示事件源和动作信息
            ArrayList arr = m_globalParam.alarmEventAction.getEventSourceListForBatch(name);
            // A null list skips both the source panel and the device selection.
            if (arr != null)
            {
                this.ucEventSourceAndAction.MyUCAlarmSourceForBatch.setModifyInfo(arr);
                if (!bAllPu)
                {
                    // Each non-null source checks the tree node whose ID equals source.szID; for
                    // example, sources from two devices check those two nodes.
                    foreach (EventSource es in arr)
                    {
                        this.userControlSelectPu.IsSelectAllPu(bAllPu);
                        if (es != null)
                        {
                            this.userControlSelectPu.SelectOneNode(es.source.szID);
                        }
                    }
                }
            }

            // Actions load independently of sources; a null list leaves the action panel
            // unchanged.
            ArrayList actionlist = m_globalParam.alarmEventAction.getEventActionListForBatch(name);
            if (actionlist != null)
            {
                this.ucEventSourceAndAction.MyUCActionForBatch.setModifyInfo(actionlist);
            }
        }

        /// <summary>
        /// Passes a session drop on to the device tree.
        /// </summary>
        public void onSessionDisconnect()
        {
            this.userControlSelectPu.onSessionDisconnect();
        }

        /// <summary>
        /// Validates the form, builds a GARNEMEX_Event_LinkAction from it and sends it through
        /// ManagedLayer_EventModLinkAction.
        /// </summary>
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure: basic info, then at least one
            // device, at least one source and at least one action. Each failure after the first
            // shows its own error box.
            if (!this.userControlBasicInfo.checkValid())
            {
                return;
            }

            if (this.userControlSelectPu.GetSelectedPuNodes().Count == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("FormCreateBatchAlarmLinkage", "strSelectDevice", "请选择设备"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            if (this.ucEventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList.Count == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请创建事件源"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            if (this.ucEventSourceAndAction.MyUCActionForBatch.ActionList.Count == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请创建事件动作"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            // Filled field by field from the child controls, then marshalled whole at the end.
            GARNEMEX_Event_LinkAction linkAction = new GARNEMEX_Event_LinkAction();

            //保存报警基本信息
            linkAction.stBase.szName = this.userControlBasicInfo.AlarmName;
            linkAction.stBase.bEnable = Convert.ToByte(this.userControlBasicInfo.AlarmEnabled);
            // When the start-time checkbox is set, the picked time is replaced with the fixed
            // start 1970-01-01 00:00:00.
            if (this.userControlBasicInfo.IscheckBoxStartTimeUser())
            {
                linkAction.stBase.stBegin.iYear = 1970;
                linkAction.stBase.stBegin.iMonth = linkAction.stBase.stBegin.iDay = 1;
                linkAction.stBase.stBegin.iHour = linkAction.stBase.stBegin.iMinute = linkAction.stBase.stBegin.iSecond = 0;
            }
            else
            {
                // Each DateTime part is narrowed: day, hour, minute, month and second to byte, and
                // year to short.
                linkAction.stBase.stBegin.iDay = (byte)(this.userControlBasicInfo.BeginTime.Day);
                linkAction.stBase.stBegin.iHour = (byte)(this.userControlBasicInfo.BeginTime.Hour);
                linkAction.stBase.stBegin.iMinute = (byte)(this.userControlBasicInfo.BeginTime.Minute);
                linkAction.stBase.stBegin.iMonth = (byte)(this.userControlBasicInfo.BeginTime.Month);
                linkAction.stBase.stBegin.iSecond = (byte)(this.userControlBasicInfo.BeginTime.Second);
                linkAction.stBase.stBegin.iYear = (short)(this.userControlBasicInfo.BeginTime.Year);
            }
            // When the end-time checkbox is set, the fixed end 9999-01-01 00:00:00 is used instead
            // of the picked time.
            if (this.userControlBasicInfo.IscheckBoxEndTimeUser())
            {
                linkAction.stBase.stEnd.iYear = 9999;
                linkAction.stBase.stEnd.iMonth = linkAction.stBase.stEnd.iDay = 1;
                linkAction.stBase.stEnd.iHour = linkAction.stBase.stEnd.iMinute = linkAction.stBase.stEnd.iSecond = 0;

            }
            else
            {
                linkAction.stBase.stEnd.iDay = (byte)(this.userControlBasicInfo.EndTime.Day);
                linkAction.stBase.stEnd.iHour = (byte)(this.userControlBasicInfo.EndTime.Hour);
                linkAction.stBase.stEnd.iMinute = (byte)(this.userControlBasicInfo.EndTime.Minute);
                linkAction.stBase.stEnd.iMonth = (byte)(this.userControlBasicInfo.EndTime.Month);
                linkAction.stBase.stEnd.iSecond = (byte)(this.userControlBasicInfo.EndTime.Second);
                linkAction.stBase.stEnd.iYear = (short)(this.userControlBasicInfo.EndTime.Year);
            }
            linkAction.stWeek = new Max_Time_Slice_Count[7];
            // GetTimeSlice must run before m_AlarmEventWeekTimes is read, because it builds the
            // weekly time slices stored there.
            this.userControlBasicInfo.GetTimeSlice();
            linkAction.stWeek = this.userControlBasicInfo.m_AlarmEventWeekTimes;
            // Condition item 0 sends the interval unchanged; any other item sets the sign bit. For
            // example, an interval of 30 becomes 30 | int.MinValue = -2147483618.
            if (this.userControlBasicInfo.JugecomboBoxAlarmContitionItem() == 0)
            {
                linkAction.iSourceInterval = this.userControlBasicInfo.EventInterval;
            }
            else
            {
                int step = int.MinValue;
                linkAction.iSourceInterval = this.userControlBasicInfo.EventInterval | step;
            }
            //保存事件源和动作信息
            if (this.userControlSelectPu == null)
            {
                return;
            }
            // The selection is read again; a null or empty list skips building and sending
            // entirely.
            ArrayList selNodes = this.userControlSelectPu.GetSelectedPuNodes();
            if (selNodes != null && selNodes.Count > 0)
            {
                if (this.userControlSelectPu.IsSelectedAllPuNodes())//Type == 3 任意设备
                {
                    linkAction.stBase.iType = 3;

                    // 事件源
                    linkAction.iSourceCount = this.ucEventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList.Count;
                    // One contiguous unmanaged block holds iSourceCount source structs back to
                    // back, and pS walks it one struct size at a time. StructureToPtr is passed
                    // false because the block is newly allocated.
                    linkAction.pSource = Marshal.AllocHGlobal(linkAction.iSourceCount * Marshal.SizeOf(typeof(GARNEMEX_Event_Source)));
                    IntPtr pS = linkAction.pSource;
                    for (int i = 0; i < linkAction.iSourceCount; ++i)
                    {
                        // Sources are copied with the IDs stored in the panel, unchanged.
                        GARNEMEX_Event_Source item = (GARNEMEX_Event_Source)this.ucEventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList[i];
                        Marshal.StructureToPtr(item, pS, false);
                        pS += Marshal.SizeOf(typeof(GARNEMEX_Event_Source));
                    }

                    // 事件动作
                    linkAction.iActionCount = this.ucEventSourceAndAction.MyUCActionForBatch.ActionList.Count;
                    // Same layout as the sources: one block holding iActionCount action structs.
                    linkAction.pAction = Marshal.AllocHGlobal(linkAction.iActionCount * Marshal.SizeOf(typeof(GARNEMEX_Event_Action)));
                    IntPtr pAction = linkAction.pAction;
                    for (int i = 0; i < linkAction.iActionCount; ++i)
                    {
                        // Each action carries a type-specific payload in its own unmanaged block,
                        // referenced by item.pAction. The type code decides which struct
                        // alarmAction.action is cast to.
                        AlarmAction alarmAction = (AlarmAction)this.ucEventSourceAndAction.MyUCActionForBatch.ActionList[i];
                        GARNEMEX_Event_Action item = new GARNEMEX_Event_Action();
                        item.iAction = alarmAction.actionType;
                        item.iCount = alarmAction.iCount;
                        item.iDelay = alarmAction.iDelay;
                        item.iInterval = alarmAction.iInterval;
                        switch (alarmAction.actionType)
                        {
                            case 0x1000: //录像
                                item.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_PURecord)));
                                Marshal.StructureToPtr((GARNEMEX_Event_Action_PURecord)alarmAction.action, item.pAction, false);
                                break;
                            case 0x1001://报警输出
                                item.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_AlertOut)));
                                Marshal.StructureToPtr((GARNEMEX_Event_Action_AlertOut)alarmAction.action, item.pAction, false);
                                break;
                            case 0x1002://抓拍
                                item.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_Snapshot)));
                                Marshal.StructureToPtr((GARNEMEX_Event_Action_Snapshot)alarmAction.action, item.pAction, false);
                                break;
                            case 0x4000://记录事件
                                item.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_EventRecord)));
                                Marshal.StructureToPtr((GARNEMEX_Event_Action_EventRecord)alarmAction.action, item.pAction, false);
                                break;
                            case 0x5000://对话框
                                item.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_OpenDialog)));
                                Marshal.StructureToPtr((GARNEMEX_Event_Action_OpenDialog)alarmAction.action, item.pAction, false);
                                break;
                            // Other type codes send no payload, and item.pAction stays as the new
                            // struct left it.
                            default:
                                break;
                        }
                        Marshal.StructureToPtr(item, pAction, false);
                        pAction += Marshal.SizeOf(typeof(GARNEMEX_Event_Action));
                    }
                }
                else
                {
                    //Type==2 哪个设备发生事件执行动作
                    linkAction.stBase.iType = 2;

                    // 事件源
                    linkAction.iSourceCount = selNodes.Count * this.ucEventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList.Count;
                    // Sizes are the per-device counts times the device count; for example, 2
                    // devices, 3 sources and 2 actions give 6 source structs and 4 action structs.
                    linkAction.pSource = Marshal.AllocHGlobal(linkAction.iSourceCount * Marshal.SizeOf(typeof(GARNEMEX_Event_Source)));
                    IntPtr pS = linkAction.pSource;

                    // 事件动作
                    linkAction.iActionCount = selNodes.Count * this.ucEventSourceAndAction.MyUCActionForBatch.ActionList.Count;
                    linkAction.pAction = Marshal.AllocHGlobal(linkAction.iActionCount * Marshal.SizeOf(typeof(GARNEMEX_Event_Action)));
                    IntPtr pAction = linkAction.pAction;

                    // For each device, all its sources are written and then all its actions, so
                    // both blocks are grouped by device in tree order: n0s0, n0s1, n0s2, n1s0, and
                    // so on.
                    for (int j = 0; j < selNodes.Count; ++j)
                    {
                        // The node's Name is used as the device ID in every source and action
                        // payload for this device.
                        TriStateTreeNode node = (TriStateTreeNode)selNodes[j];    //此处假设选中的为前端通道

                        for (int i = 0; i < this.ucEventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList.Count; ++i)
                        {
                            GARNEMEX_Event_Source item = (GARNEMEX_Event_Source)this.ucEventSourceAndAction.MyUCAlarmSourceForBatch.EventSourceList[i];
                            // The panel's source is retargeted to this device before it is
                            // marshalled.
                            item.szID = node.Name;

                            Marshal.StructureToPtr(item, pS, false);
                            pS += Marshal.SizeOf(typeof(GARNEMEX_Event_Source));
                        }

                        for (int i = 0; i < this.ucEventSourceAndAction.MyUCActionForBatch.ActionList.Count; ++i)
                        {
                            AlarmAction alarmAction = (AlarmAction)this.ucEventSourceAndAction.MyUCActionForBatch.ActionList[i];
                            GARNEMEX_Event_Action item = new GARNEMEX_Event_Action();
                            item.iAction = alarmAction.actionType;
                            item.iCount = alarmAction.iCount;
                            item.iDelay = alarmAction.iDelay;
                            item.iInterval = alarmAction.iInterval;
                            switch (alarmAction.actionType)
                            {
                                // Each payload's device field is also set to the node name; the
                                // event-record struct uses szPUID instead of szID.
                                case 0x1000: //录像
                                    item.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_PURecord)));
                                    GARNEMEX_Event_Action_PURecord action = (GARNEMEX_Event_Action_PURecord)alarmAction.action;
                                    action.szID = node.Name;
                                    Marshal.StructureToPtr(action, item.pAction, false);
                                    break;
                                case 0x1001://报警输出
                                    item.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_AlertOut)));
                                    GARNEMEX_Event_Action_AlertOut action_alertOut = (GARNEMEX_Event_Action_AlertOut)alarmAction.action;
                                    action_alertOut.szID = node.Name;
                                    Marshal.StructureToPtr(action_alertOut, item.pAction, false);
                                    break;
                                case 0x1002://抓拍
                                    item.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_Snapshot)));
                                    GARNEMEX_Event_Action_Snapshot action_snapshot = (GARNEMEX_Event_Action_Snapshot)alarmAction.action;
                                    action_snapshot.szID = node.Name;
                                    Marshal.StructureToPtr(action_snapshot, item.pAction, false);
                                    break;
                                case 0x4000://记录事件
                                    item.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_EventRecord)));
                                    GARNEMEX_Event_Action_EventRecord action_rec = (GARNEMEX_Event_Action_EventRecord)alarmAction.action;
                                    action_rec.szPUID = node.Name;
                                    Marshal.StructureToPtr(action_rec, item.pAction, false);
                                    break;

                                case 0x5000: //对话框
                                    item.pAction = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_Action_OpenDialog)));
                                    GARNEMEX_Event_Action_OpenDialog action_dlg = (GARNEMEX_Event_Action_OpenDialog)alarmAction.action;
                                    action_dlg.szID = node.Name;
                                    Marshal.StructureToPtr(action_dlg, item.pAction, false);
                                    break;
                                default:
                                    break;
                            }
                            Marshal.StructureToPtr(item, pAction, false);
                            pAction += Marshal.SizeOf(typeof(GARNEMEX_Event_Action));
                        }
                    }
                }

                // The finished struct, with its pSource and pAction pointers, is copied into
                // another unmanaged block, which is passed to the SDK along with the handle and
                // the default session.
                IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction)));
                Marshal.StructureToPtr(linkAction, p, false);
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_EventModLinkAction(m_globalParam.garnemexSdkHandle,
                                            m_globalParam.garnemexSession.DefaultSession.session, p)))
                {
                    // On failure, p is released and an error box is shown; on success, nothing is
                    // shown.
                    Marshal.FreeHGlobal(p);
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "修改失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Applies translated strings and fonts when the control first loads.
        /// </summary>
        private void UCShowBatchAlarmLinkageInfo_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        #region 多语言支持
        /// <summary>
        /// Overridable; translates this control's text and font through MultiLanguage.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this as Control);
            SelraRix.MultiLanguage.ChangeFont(this as Control);
        }
        #endregion

    }
}
