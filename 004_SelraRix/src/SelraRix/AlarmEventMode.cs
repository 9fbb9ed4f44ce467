/*
 * Turns an incoming device or server event into alarm actions the user sees and hears.
 * StartAlertToUser maps the event type to a fixed index, reads that index's alarm mode and audio
 * path from the shared config, and falls back to a bundled tone file when no audio path is set.
 * AlertEvent treats the mode as a bit mask and posts one UI action per set bit to the main form
 * with BeginInvoke, so the work runs later on the form's thread rather than on the caller's. The
 * five proc methods are bound to private delegates in the constructor, and each passes the event
 * on to cuToInterface.
 */
namespace SelraRix
{
    using System;
    using System.Collections;

    public class AlarmEventMode
    {
        /// <summary>
        /// Shared application state: mainForm is used for marshalling to the UI thread, config for
        /// alarm modes and audio paths, and cuToInterface for the actual UI work.
        /// </summary>
        private GlobalParam m_globalParam;
        /// <summary>
        /// These delegate types match the proc methods so that they can be handed to BeginInvoke,
        /// which takes a Delegate plus an object[] of arguments.
        /// </summary>
        private delegate void OnDeviceFlicker(GARNEMEX_Event_Source source);
        private delegate void OnInsertAlarmList(GARNEMEX_Event_Source source);
        private delegate void OnMapFlicker(GARNEMEX_Event_Source source);
        private delegate void OnPlayAudio(string audioFile);
        private delegate void OnShowMessage(GARNEMEX_Event_Source source);
        /// <summary>
        /// These are created once in the constructor and reused for every alert, so no delegate is
        /// allocated per event.
        /// </summary>
        private OnDeviceFlicker delegateOnDeviceFlicker;
        private OnInsertAlarmList delegateOnInserAlarmList;
        private OnMapFlicker delegateOnMapFlicker;
        private OnPlayAudio delegateOnPlayAudio;
        private OnShowMessage delegateOnShowMessage;
        private int m_alarmEventModeParam = 0;
        private ArrayList m_ModeParamList = null;

        /// <summary>
        /// Binds each delegate to its proc method; AlertEvent posts these fields and relies on them
        /// being set here.
        /// </summary>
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
        /// Mode bits: 0x1 device flicker, 0x2 audio, 0x4 map flicker, 0x8 alarm list, 0x10 message.
        /// A negative mode does nothing. Bits above 0x10 are ignored by the masks, so 0x25
        /// (0x20|0x4|0x1) posts device flicker and then map flicker. Every post needs mainForm to
        /// exist with a created handle; otherwise the action is dropped without any error.
        /// </summary>
        private void AlertEvent(int iEventSourceParam, GARNEMEX_Event_Source source, string audioFile)
        {
            if (iEventSourceParam >= 0)
            {
                // 0x1f has all five bits set. This branch posts the same five actions in the same
                // order as the separate checks below, after testing the form once.
                if (0x1f == iEventSourceParam)
                {
                    if ((this.m_globalParam.mainForm != null) && this.m_globalParam.mainForm.IsHandleCreated)
                    {
                        // BeginInvoke returns at once; the posted actions run on the form's thread
                        // in the order they were posted.
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnDeviceFlicker, new object[] { source });
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnPlayAudio, new object[] { audioFile });
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnMapFlicker, new object[] { source });
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnInserAlarmList, new object[] { source });
                        this.m_globalParam.mainForm.BeginInvoke(this.delegateOnShowMessage, new object[] { source });
                    }
                }
                else
                {
                    // Each bit is tested on its own. For example, mode 6 (0x2|0x4) plays audio and
                    // flickers the map, but touches neither the device tree, the alarm list nor
                    // the message.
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
        /// Maps an SDK event type to its EventSourceIndex position (0 to 27) for lookups in the
        /// alarm config. Types with no case, such as CMSONLINE, VTDUONLINE and VTDUOFFLINE, give
        /// -1, which makes StartAlertToUser ignore the event.
        /// </summary>
        private int GetEventSourceTypeIndex(int iSourceType)
        {
            switch (iSourceType)
            {
                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.DISKERROR:
                    return EventSourceIndex.INDEX_DISKERROR;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.FACE:
                    return EventSourceIndex.INDEX_FACE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.VIDEOLOST:
                    return EventSourceIndex.INDEX_VIDEOLOST;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.VIDEOMD:
                    return EventSourceIndex.INDEX_VIDEOMD;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.VIDEOOCCLUSION:
                    return EventSourceIndex.INDEX_VIDEOOCCLUSION;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.ALERTIN:
                    return EventSourceIndex.INDEX_ALERTIN;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.PERIOD:
                    return EventSourceIndex.INDEX_PERIOD;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.PUONLINE:
                    return EventSourceIndex.INDEX_PUONLINE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.PUOFFLINE:
                    return EventSourceIndex.INDEX_PUOFFLINE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.LOWTEMPERATURE:
                    return EventSourceIndex.INDEX_LOWTEMPERATURE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.HIGHTEMPERATURE:
                    return EventSourceIndex.INDEX_HIGHTEMPERATURE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.SLOWSPEED:
                    return EventSourceIndex.INDEX_SLOWSPEED;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.OVERSPEED:
                    return EventSourceIndex.INDEX_OVERSPEED;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.INTOREGION:
                    return EventSourceIndex.INDEX_INTOREGION;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.OUTREGION:
                    return EventSourceIndex.INDEX_OUTREGION;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.LOWVOLTAGE:
                    return EventSourceIndex.INDEX_LOWVOLTAGE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.HIGHVOLTAGE:
                    return EventSourceIndex.INDEX_HIGHVOLTAGE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.DEVICESTILL:
                    return EventSourceIndex.INDEX_DEVICESTILL;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.DEVICEINVERTED:
                    return EventSourceIndex.INDEX_DEVICEINVERTED;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.REMBATTERY:
                    return EventSourceIndex.INDEX_REMBATTERY;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.DISASSEMBLE:
                    return EventSourceIndex.INDEX_DISASSEMBLE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.LOWPOWER:
                    return EventSourceIndex.INDEX_LOWPOWER;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.INTROUTE:
                    return EventSourceIndex.INDEX_INTROUTE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.OUTROUTE:
                    return EventSourceIndex.INDEX_OUTROUTE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.NRUONLINE:
                    return EventSourceIndex.INDEX_NRUONLINE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.NRUOFFLINE:
                    return EventSourceIndex.INDEX_NRUOFFLINE;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.USERLOGIN:
                    return EventSourceIndex.INDEX_USERLOGIN;

                case BVSDKAdapter.GARNEMEX_EVENT_TYPE.USERLOGOUT:
                    return EventSourceIndex.INDEX_USERLOGOUT;
            }
            return -1;
        }

        /// <summary>
        /// Flickers the device's node. Online and offline status, login and logout events are
        /// skipped here even when the flicker bit is set. An empty szID also skips the call.
        /// </summary>
        private void procDeviceFlicker(GARNEMEX_Event_Source source)
        {
            if ((BVSDKAdapter.GARNEMEX_EVENT_TYPE.PUONLINE == source.iEventType) || (BVSDKAdapter.GARNEMEX_EVENT_TYPE.PUOFFLINE == source.iEventType))
            {
                return;
            }
            if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.NRUONLINE == source.iEventType)
            {
                return;
            }
            if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.NRUOFFLINE == source.iEventType)
            {
                return;
            }
            if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.USERLOGIN == source.iEventType)
            {
                return;
            }
            if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.USERLOGOUT == source.iEventType)
            {
                return;
            }
            if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.CMSONLINE == source.iEventType)
            {
                return;
            }
            if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.VTDUONLINE == source.iEventType)
            {
                return;
            }
            if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.VTDUOFFLINE == source.iEventType)
            {
                return;
            }
            string szID = source.szID;
            if (szID.Length > 0)
            {
                // The flag is the negation of bEnd converted to bool: it is true while bEnd is
                // zero or false, and false once bEnd is set.
                this.m_globalParam.cuToInterface.DeviceNodeFlicker(szID, !Convert.ToBoolean(source.bEnd));
            }
        }

        /// <summary>
        /// This method and the three after it forward their argument unchanged to cuToInterface.
        /// Within this class they are reached only through BeginInvoke, so they run on the form's
        /// thread.
        /// </summary>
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
        /// Entry point for each event. An unknown type (index -1) or an empty AlarmModeList stops
        /// processing here.
        /// </summary>
        public void StartAlertToUser(GARNEMEX_Event_Source source)
        {
            int eventSourceTypeIndex = this.GetEventSourceTypeIndex(source.iEventType);
            if (eventSourceTypeIndex >= 0)
            {
                if (this.m_globalParam.config.AlarmModeList.Count > 0)
                {
                    this.m_globalParam.config.GetAlarmModeList();
                    string eventAudioPath = this.m_globalParam.config.getAlarmEventAudioPathValue(eventSourceTypeIndex);
                    // The count is checked again after GetAlarmModeList, and the index must fall
                    // inside the list. A list shorter than 28 entries therefore gives no alert for
                    // the later event types.
                    if (eventSourceTypeIndex < this.m_globalParam.config.AlarmModeList.Count)
                    {
                        // The ArrayList entry is unboxed to int, so each entry must be a boxed
                        // int; this value is the bit mask that AlertEvent reads.
                        int alarmMode = (int) this.m_globalParam.config.AlarmModeList[eventSourceTypeIndex];
                        // A configured audio path wins. Only a null or empty path falls back to a
                        // built-in tone chosen by event group; for example, VIDEOMD (index 3)
                        // shares alarmTone3.wav with video loss and occlusion.
                        if (string.IsNullOrEmpty(eventAudioPath))
                        {
                            string toneFile = string.Empty;
                            switch (eventSourceTypeIndex)
                            {
                                case EventSourceIndex.INDEX_DISKERROR:
                                    toneFile = "alarmTone1.wav";
                                    break;

                                case EventSourceIndex.INDEX_FACE:
                                    toneFile = "alarmTone2.wav";
                                    break;

                                case EventSourceIndex.INDEX_VIDEOLOST:
                                case EventSourceIndex.INDEX_VIDEOMD:
                                case EventSourceIndex.INDEX_VIDEOOCCLUSION:
                                    toneFile = "alarmTone3.wav";
                                    break;

                                case EventSourceIndex.INDEX_ALERTIN:
                                case EventSourceIndex.INDEX_LOWTEMPERATURE:
                                case EventSourceIndex.INDEX_HIGHTEMPERATURE:
                                case EventSourceIndex.INDEX_LOWVOLTAGE:
                                case EventSourceIndex.INDEX_HIGHVOLTAGE:
                                    toneFile = "alarmTone4.wav";
                                    break;

                                case EventSourceIndex.INDEX_PUONLINE:
                                case EventSourceIndex.INDEX_PUOFFLINE:
                                    toneFile = "alarmTone5.wav";
                                    break;

                                case EventSourceIndex.INDEX_SLOWSPEED:
                                case EventSourceIndex.INDEX_OVERSPEED:
                                case EventSourceIndex.INDEX_INTOREGION:
                                case EventSourceIndex.INDEX_OUTREGION:
                                    toneFile = "alarmTone6.wav";
                                    break;

                                case EventSourceIndex.INDEX_DEVICESTILL:
                                    toneFile = "alarmTone7.wav";
                                    break;

                                case EventSourceIndex.INDEX_DEVICEINVERTED:
                                    toneFile = "alarmTone8.wav";
                                    break;

                                case EventSourceIndex.INDEX_REMBATTERY:
                                    toneFile = "alarmTone9.wav";
                                    break;

                                case EventSourceIndex.INDEX_DISASSEMBLE:
                                    toneFile = "alarmTone10.wav";
                                    break;
                            }
                            // The tone name is appended to the local tone folder after a
                            // backslash. Indices with no case above, such as PERIOD or LOWPOWER,
                            // leave toneFile empty, so the path becomes the folder followed by a
                            // trailing backslash.
                            eventAudioPath = GlobalParam.GetInstance().localData.AlarmToneLocation + @"\" + toneFile;
                        }
                        // The audio path is passed even when the mode lacks bit 0x2; AlertEvent
                        // plays it only when that bit is set.
                        this.AlertEvent(alarmMode, source, eventAudioPath);
                    }
                }
            }
        }
    }
}
