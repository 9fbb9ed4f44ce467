namespace SelraRix
{
    using System;
    using System.Collections;

    /// <summary>
    /// Maps an incoming alarm event to the reactions configured for its type and posts each
    /// reaction to the main form's UI thread.
    /// </summary>
    public class AlarmEventMode
    {
        private GlobalParam m_globalParam;
        private delegate void OnDeviceFlicker(GARNEMEX_Event_Source source);
        private delegate void OnInsertAlarmList(GARNEMEX_Event_Source source);
        private delegate void OnMapFlicker(GARNEMEX_Event_Source source);
        private delegate void OnPlayAudio(string audioFile);
        private delegate void OnShowMessage(GARNEMEX_Event_Source source);
        private OnDeviceFlicker delegateOnDeviceFlicker;
        private OnInsertAlarmList delegateOnInserAlarmList;
        private OnMapFlicker delegateOnMapFlicker;
        private OnPlayAudio delegateOnPlayAudio;
        private OnShowMessage delegateOnShowMessage;
        private int m_alarmEventModeParam = 0;
        private ArrayList m_ModeParamList = null;

        public AlarmEventMode(GlobalParam global)
        {
            this.m_globalParam = global;
            this.delegateOnDeviceFlicker = new OnDeviceFlicker(this.procDeviceFlicker);
            this.delegateOnPlayAudio = new OnPlayAudio(this.procPlayAudio);
            this.delegateOnMapFlicker = new OnMapFlicker(this.procMapFlicker);
            this.delegateOnInserAlarmList = new OnInsertAlarmList(this.procInsertAlarmList);
            this.delegateOnShowMessage = new OnShowMessage(this.procShowAlarmEventMessage);
        }

        /// <summary>
        /// iEventSourceParam is a bit mask: 1 device flicker, 2 audio, 4 map flicker, 8 alarm list,
        /// 0x10 message. A negative value does nothing.
        /// </summary>
        private void AlertEvent(int iEventSourceParam, GARNEMEX_Event_Source source, string audioFile)
        {
            if (iEventSourceParam >= 0)
            {
                // 0x1f has all five bits set, so every reaction is posted once, in the same order
                // the per-bit branch below uses.
                if (0x1f == iEventSourceParam)
                {
                    // BeginInvoke needs a created window handle, so alarms that arrive before the
                    // main form exists, or after its handle is gone, are dropped without notice.
                    if ((this.m_globalParam.mainForm != null) && this.m_globalParam.mainForm.IsHandleCreated)
                    {
                        // The posts are asynchronous, so this method returns before any reaction
                        // has run, and each reaction runs on the UI thread in posting order.
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnDeviceFlicker, new object[] { source });
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnPlayAudio, new object[] { audioFile });
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnMapFlicker, new object[] { source });
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnInserAlarmList, new object[] { source });
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnShowMessage, new object[] { source });
                    }
                }
                else
                {
                    // Each bit is tested on its own, so a mask of 0x0a (2 | 8) plays the tone and
                    // lists the alarm without flickering anything.
                    if ((1 == (iEventSourceParam & 1)) && ((this.m_globalParam.mainForm != null) && this.m_globalParam.mainForm.IsHandleCreated))
                    {
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnDeviceFlicker, new object[] { source });
                    }
                    if ((2 == (iEventSourceParam & 2)) && ((this.m_globalParam.mainForm != null) && this.m_globalParam.mainForm.IsHandleCreated))
                    {
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnPlayAudio, new object[] { audioFile });
                    }
                    if ((4 == (iEventSourceParam & 4)) && ((this.m_globalParam.mainForm != null) && this.m_globalParam.mainForm.IsHandleCreated))
                    {
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnMapFlicker, new object[] { source });
                    }
                    if ((8 == (iEventSourceParam & 8)) && ((this.m_globalParam.mainForm != null) && this.m_globalParam.mainForm.IsHandleCreated))
                    {
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnInserAlarmList, new object[] { source });
                    }
                    if ((0x10 == (iEventSourceParam & 0x10)) && ((this.m_globalParam.mainForm != null) && this.m_globalParam.mainForm.IsHandleCreated))
                    {
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnShowMessage, new object[] { source });
                    }
                }
            }
        }

        /// <summary>
        /// Turns a raw event type code into a slot in the alarm configuration lists. Unknown codes
        /// give -1, which StartAlertToUser treats as "no reaction".
        /// </summary>
        private int GetEventSourceTypeIndex(int iSourceType)
        {
            int num = -1;
            switch (iSourceType)
            {
                case 1:
                    // These returned positions must stay in step with the constants in
                    // EventSourceIndex and with the order of the configured mode and audio lists.
                    return 0;

                case 3:
                    return 1;

                case 4096:
                    return 2;

                case 0x1001:
                    return 3;

                case 0x1002:
                    return 4;

                case 0x1003:
                    return 5;

                case 0x1004:
                    return 6;

                case 0x1005:
                    return 7;

                case 0x1006:
                    return 8;

                case 0x1007:
                    return 9;

                case 0x1008:
                    return 10;

                case 0x1009:
                    return 11;

                case 0x100a:
                    return 12;

                case 0x100b:
                    return 13;

                case 0x100c:
                    return 14;

                case 0x100d:
                    return 15;

                case 0x100e:
                    return 16;

                case 0x100f:
                    return 17;

                case 0x1010:
                    return 18;

                case 0x1011:
                    return 19;

                case 0x1012:
                    return 20;

                // 0x15 through 0x1b are the decimal positions 21 through 27. They continue the run
                // after 20.
                case 0x1013:
                    return 0x15;

                case 0x1014:
                    return 0x16;

                case 0x1015:
                    return 0x17;

                case 0x2000:
                    return 0x18;

                case 0x2001:
                    return 0x19;

                case 0x5000:
                    return 0x1a;

                case 0x5001:
                    return 0x1b;
            }
            return num;
        }

        /// <summary>
        /// Runs on the UI thread. It flickers only a device tree node, so the event types below
        /// return early and never flicker the tree.
        /// </summary>
        private void procDeviceFlicker(GARNEMEX_Event_Source source)
        {
            if ((0x1005 == source.iEventType) || (0x1006 == source.iEventType))
            {
                return;
            }
            if (0x2000 == source.iEventType)
            {
                return;
            }
            if (0x2001 == source.iEventType)
            {
                return;
            }
            if (0x5000 == source.iEventType)
            {
                return;
            }
            if (0x5001 == source.iEventType)
            {
                return;
            }
            if (0x4000 == source.iEventType)
            {
                return;
            }
            if (0x3000 == source.iEventType)
            {
                return;
            }
            if (0x3001 == source.iEventType)
            {
                return;
            }
            string szID = source.szID;
            // An event with an empty ID has no node to flicker. A null szID would throw here.
            if (szID.Length > 0)
            {
                // bEnd is nonzero when the event ends, so flicker is turned on for a start and off
                // for an end.
                this.m_globalParam.cuToInterface.DeviceNodeFlicker(szID, !Convert.ToBoolean(source.bEnd));
            }
        }

        private void procInsertAlarmList(GARNEMEX_Event_Source source)
        {
            this.m_globalParam.cuToInterface.InsertAlarmList(source);
        }

        private void procMapFlicker(GARNEMEX_Event_Source source)
        {
            this.m_globalParam.cuToInterface.MapNodeFlicker(source);
        }

        private void procPlayAudio(string audioFile)
        {
            this.m_globalParam.cuToInterface.PlayAudio(audioFile);
        }

        private void procShowAlarmEventMessage(GARNEMEX_Event_Source source)
        {
            this.m_globalParam.cuToInterface.ShowAlarmEventMessage(source);
        }

        /// <summary>
        /// Entry point for one alarm event. It finds the configured mode mask and tone for the
        /// event's type, then raises the reactions.
        /// </summary>
        public void StartAlertToUser(GARNEMEX_Event_Source source)
        {
            int eventSourceTypeIndex = this.GetEventSourceTypeIndex(source.iEventType);
            if (eventSourceTypeIndex >= 0)
            {
                // An empty mode list means no alarm reactions are configured, so the event is
                // ignored.
                if (this.m_globalParam.config.AlarmModeList.Count > 0)
                {
                    this.m_globalParam.config.GetAlarmModeList();
                    string eventAudioPath = this.m_globalParam.config.getAlarmEventAudioPathValue(eventSourceTypeIndex);
                    // A position past the end of the configured list gives no reaction, even for a
                    // known event type.
                    if (eventSourceTypeIndex < this.m_globalParam.config.AlarmModeList.Count)
                    {
                        // The stored entry is unboxed straight to int, so the list must hold boxed
                        // ints or this cast throws.
                        int num2 = (int) this.m_globalParam.config.AlarmModeList[eventSourceTypeIndex];
                        // When no tone path is configured, a built-in tone is picked per position.
                        // Positions with no case, such as 6 or 21 and up, end with an empty file
                        // name.
                        if (string.IsNullOrEmpty(eventAudioPath))
                        {
                            string str2 = string.Empty;
                            switch (eventSourceTypeIndex)
                            {
                                case 0:
                                    str2 = "alarmTone1.wav";
                                    break;

                                case 1:
                                    str2 = "alarmTone2.wav";
                                    break;

                                case 2:
                                case 3:
                                case 4:
                                    str2 = "alarmTone3.wav";
                                    break;

                                case 5:
                                case 9:
                                case 10:
                                case 15:
                                case 0x10:
                                    str2 = "alarmTone4.wav";
                                    break;

                                case 7:
                                case 8:
                                    str2 = "alarmTone5.wav";
                                    break;

                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                    str2 = "alarmTone6.wav";
                                    break;

                                case 0x11:
                                    str2 = "alarmTone7.wav";
                                    break;

                                case 0x12:
                                    str2 = "alarmTone8.wav";
                                    break;

                                case 0x13:
                                    str2 = "alarmTone9.wav";
                                    break;

                                case 20:
                                    str2 = "alarmTone10.wav";
                                    break;
                            }
                            // The default tone is looked up under the local tone folder, for
                            // example <AlarmToneLocation>\alarmTone3.wav for position 2.
                            eventAudioPath = GlobalParam.GetInstance().localData.AlarmToneLocation + @"\" + str2;
                        }
                        this.AlertEvent(num2, source, eventAudioPath);
                    }
                }
            }
        }
    }
}
