/*
 * Carries events and results from the device SDK layer to the main window. It is a base class
 * whose public virtual members are callbacks, and most of them are empty here so a subclass can
 * override the ones it needs. The working part is the message path. showMessageBox queues
 * procShowMainFormMessageBox onto the main form's UI thread, which filters the record by the
 * user's hint settings, allows at most one display per two seconds, shows it as a balloon, pop-up
 * form or status-bar text, and adds it to the event log for logging types. Status-bar text is
 * cleared later by a timer whose handler returns to the UI thread through the main form's
 * SynExecFunction, unless messages are set to stay. The eight cuCommand* methods copy a command
 * struct into unmanaged memory and pass it to the SDK with the default session's handle.
 */
#region using ...

using static SelraRix.CuDialog;
using static SelraRix.CuSession;
using static SelraRix.Event;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using static SelraRix.BVMapAdapter;
using System.Runtime.InteropServices;
using System.Threading;
using SelraRix;
using System.Drawing;
#endregion

namespace SelraRix
{
    /// <summary>
    /// Works both as a concrete helper and as a base class. The constructor wires the message
    /// display path, and screens react to SDK events by overriding the virtual callbacks in a
    /// subclass. The shared state (timer, last display time, previous pop-up) is private and only
    /// the non-virtual members touch it.
    /// </summary>
    public class CuToInterface
    {
        #region delegate && event

        /// <summary>
        /// Decides which of the two branches in procShowMainFormMessageBox run. SHOW enters the
        /// filter, throttle and display branch, WRITE enters the event-log branch, and SHOW_WRITE
        /// enters both. WRITE is 0, SHOW is 1 and SHOW_WRITE is 2, because it takes the value after
        /// SHOW_TEXT_ONLY, which is 1.
        /// </summary>
        public enum SHOW_MSG_TYPE
        {
            /// 记录日志
            WRITE,
            /// 显示到界面
            SHOW,
            // The monitor's names: each shows and logs, except the text-only one, which shows only (it comes last, so SHOW_WRITE keeps its number).
            SHOW_MSG_NOTICE = SHOW_WRITE, TIPS = SHOW_WRITE, MBOX = SHOW_WRITE, TYPE_WARNING = SHOW_WRITE, FAILED = SHOW_WRITE, MESSAGE_INFORMATION = SHOW_WRITE, ERROR_INFO = SHOW_WRITE,
            /// <summary>
            /// These names add no new values. Each equals SHOW_WRITE, so every == test against
            /// SHOW_WRITE is true for them and they log and display alike. Enum.ToString on such a
            /// value may return any of the names that share it, so compare values rather than
            /// names.
            /// </summary>
            SHOW_WARN = SHOW_WRITE, SMT_TIP = SHOW_WRITE, SMT_Err = SHOW_WRITE, SHOW_MSG_BOX_MSG = SHOW_WRITE, SHOW_MSG_BOX_AUTO = SHOW_WRITE, SHOW_MSGBOX = SHOW_WRITE, MSG_TIP = SHOW_WRITE,
            FMT_ERROR = SHOW_WRITE, FAIL = SHOW_WRITE, CHAT_MSG = SHOW_WRITE, WARNING_INFO = SHOW_WRITE, SMT_NORMAL = SHOW_WRITE, SHOW_MSG_TYPE_BOTH = SHOW_WRITE, SHOW_MSG_STATUS = SHOW_WRITE,
            SHOW_MSG_INFOR = SHOW_WRITE, SHOW_MSG_BOX_EVENT = SHOW_WRITE, SHOW_INFO = SHOW_WRITE, SHOW_BOX_TYPE_MESSAGE = SHOW_WRITE, ERROR_MSG = SHOW_WRITE, DIALOG_EVENT = SHOW_WRITE, BOX_OK = SHOW_WRITE,
            SHOW_TEXT_ONLY = SHOW,
            /// 记录日志和显示界面
            SHOW_WRITE,
            // The manager's names: each shows and logs, except the one without a pop-up, which only logs.
            CUSTOM_SHOW_MSG_WARNING = SHOW_WRITE, MB_ICONERROR = SHOW_WRITE, MSGBOX_FAILURE = SHOW_WRITE, MSGBOX_TYPE_ERROR = SHOW_WRITE, MSG_BOX_CRITICAL = SHOW_WRITE,
            MSG_BOX_SHOW = SHOW_WRITE, MSG_ERROR = SHOW_WRITE, MSG_TYPE_TOOLTIP = SHOW_WRITE, NORMAL = SHOW_WRITE, NOTE = SHOW_WRITE, RESULT_ERROR = SHOW_WRITE,
            SHOW_ERROR = SHOW_WRITE, SHOW_MESSAGEBOX = SHOW_WRITE, SHOW_MSG_ERROR = SHOW_WRITE, SHOW_MSG_INFO = SHOW_WRITE, SHOW_MSG_INFORMATION = SHOW_WRITE,
            SHOW_MSG_TYPE_ERR = SHOW_WRITE, SHOW_MSG_TYPE_ERROR = SHOW_WRITE, SHOW_MSG_TYPE_NORMAL = SHOW_WRITE, SHOW_MSG_TYPE_STATUS = SHOW_WRITE, SHOW_MSG_WARN = SHOW_WRITE,
            SMT_ERROR = SHOW_WRITE, SMT_ERROR_INFO = SHOW_WRITE, SMT_WARNING = SHOW_WRITE, UP_RIGHT = SHOW_WRITE, USER_MESSAGE = SHOW_WRITE, WARNING = SHOW_WRITE,
            /// <summary>
            /// CUSTOM_SHOW_MSG_WARNING_NOPOPUP_WIN equals WRITE (0). procShowMainFormMessageBox
            /// therefore skips the hint filter, the two-second throttle and every display mode for
            /// it, and only adds the record to the event log.
            /// </summary>
            WINDOW_MSG_BIG_NO_INFOMATION = SHOW_WRITE, WORK_RECORD = SHOW_WRITE, msg_show_box_err = SHOW_WRITE, CUSTOM_SHOW_MSG_WARNING_NOPOPUP_WIN = WRITE,
        }

        /// <summary>
        /// Sub types of the server's system events in the event log (Event.SystemEvent).
        /// </summary>
        public enum SERVERCLICK_TYPE
        {
            /// <summary>
            /// Each member takes the number of the matching Event.SystemEvent member, so an int
            /// cast converts between the two enums without a lookup table, and these values follow
            /// any change there at compile time.
            /// </summary>
            PU_ONLINE = (int)Event.SystemEvent.PuOnline,
            PU_OFFLINE = (int)Event.SystemEvent.PuOffline,
            SERVER_RINNING_CONNECT = (int)Event.SystemEvent.Login,
            SERVER_OFFLINE = (int)Event.SystemEvent.Logout,
            SERVER_DISCONNECT = (int)Event.SystemEvent.ServerDisconnect
        }

        /// <summary>
        /// Sub types of the operations the client does by itself in the event log (Event.OperationEvent).
        /// </summary>
        public enum LOCALCLICK_TYPE
        {
            /// <summary>
            /// Same pattern against Event.OperationEvent: the values are that enum's numbers, not
            /// independent codes.
            /// </summary>
            PU_UPDATEMEDIADIR = (int)Event.OperationEvent.ModifyPuDialog,
            PU_ONLINENOTIFY = (int)Event.OperationEvent.ReOpenDialog
        }

        /// <summary>
        /// Matches procShowMainFormMessageBox exactly. Control.BeginInvoke needs a concrete
        /// delegate of this shape to carry record and type through to the UI thread.
        /// </summary>
        private delegate void OnStringInDelegate(EventRecord record, SHOW_MSG_TYPE type);

        #endregion


        #region member

        /// <summary>
        /// One-shot timer for the status-bar mode. TEXT_DISPLAY sets its interval and starts it,
        /// and its Elapsed handler stops it and asks the UI thread to clear the label. Elapsed runs
        /// on a thread-pool thread, not the UI thread.
        /// </summary>
        private System.Timers.Timer timerStatusTextChange;

        /// <summary>
        /// Shared state read on every message: the main form, the configuration (hint flags,
        /// display mode, display time, always-hint switch) and the event log. The cuCommand*
        /// methods read the SDK handle and default session from it.
        /// </summary>
        private GlobalParam m_globalParam;
        /// <summary>
        /// Time of the last message shown by any display mode. Because it starts at year 1, the
        /// first two-second check always passes, since the gap to now is far larger than two
        /// seconds.
        /// </summary>
        private DateTime LastShowMSGTime = new DateTime(1, 1, 1);
        /// <summary>
        /// Created once in the constructor, so showMessageBox passes the same delegate instance to
        /// BeginInvoke on every call.
        /// </summary>
        private OnStringInDelegate showMainFormMessageBox;
        /// <summary>
        /// Assigned to each FormPopupMsg's Logo before it is shown. The constructor stores whatever
        /// the caller passed without checking it.
        /// </summary>
        private Image m_messageBoxLogo;
        /// <summary>
        /// Target label for the status-bar mode. StatusBarTextDisplayChange receives it as args[1]
        /// through SynExecFunction rather than reading this field.
        /// </summary>
        private ToolStripStatusLabel m_toolStripStatusLabelSystemStatus;

        /// <summary>
        /// Holds only the pop-up created while MsgAlwaysHint is on, so the next such message can
        /// close it before opening its replacement. Pop-ups from timed mode are not tracked here.
        /// </summary>
        private FormPopupMsg prePopupForm = null;
        #endregion
        #region interface

        /// <summary>
        /// The message path later dereferences globalParam.mainForm, config and eventLog without
        /// null checks, so they have to be set before the first message arrives.
        /// </summary>
        public CuToInterface(GlobalParam globalParam, Image logo, ToolStripStatusLabel label)
        {
            this.m_globalParam = globalParam;
            this.showMainFormMessageBox = new OnStringInDelegate(this.procShowMainFormMessageBox);
            this.m_messageBoxLogo = logo;
            this.m_toolStripStatusLabelSystemStatus = label;

            //初始化计时器
            timerStatusTextChange = new System.Timers.Timer();
            // Only the handler is attached here. Interval keeps the Timer default and Enabled
            // stays false until a TEXT_DISPLAY request sets both.
            timerStatusTextChange.Elapsed += new System.Timers.ElapsedEventHandler(timerStatusTextChange_Elapsed);
        }

        /// <summary>
        /// Runs on a thread-pool thread when the status-bar time expires. AutoReset is left at its
        /// default of true, so disabling the timer first is what makes it fire once. The clear
        /// request is then marshalled to the UI thread, because only that thread may change the
        /// label.
        /// </summary>
        private void timerStatusTextChange_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Any exception from disabling is swallowed so that the clear request below is still
            // sent.
            try
            {
                ////停止计时器
                timerStatusTextChange.Enabled = false;
            }
            catch (Exception)
            {
            }

            //调用主线程的函数，删除text
            m_globalParam.mainForm.SynExecFunction(new FormMain.SynFunction(StatusBarTextDisplayChange),
                                                    FormMain.EMOperation.UN_TEXT_DISPLAY,
                                                    m_toolStripStatusLabelSystemStatus);

        }

        /// <summary>
        /// Runs on the UI thread through SynExecFunction, called from procShowMainFormMessageBox to
        /// show text or from the timer to clear it. args[0] selects the operation. For
        /// TEXT_DISPLAY, args[1], args[2] and args[3] are the label, the text and the display time
        /// in seconds. For UN_TEXT_DISPLAY, args[1] is the label.
        /// </summary>
        private void StatusBarTextDisplayChange(params object[] args)
        {
            // Missing arguments only print a console line; nothing on screen changes.
            if (args == null || args.Length < 1)
            {
                Console.WriteLine("参数传递错误");
                return;
            }

            // Both operations depend on the timer, so without it the request is dropped before
            // anything is read from args.
            if (null == timerStatusTextChange)
            {
                return;
            }

            // The cast unboxes args[0]. It accepts an EMOperation or its underlying integer, and
            // anything else throws here, outside any try block.
            FormMain.EMOperation optType = (FormMain.EMOperation)args[0];

            switch (optType)
            {
                // Sets the text, restarts the countdown and colours the label. Setting Interval on
                // a running timer resets its count, so when a new message replaces one still
                // showing, the label clears one full display time after the latest message.
                case FormMain.EMOperation.TEXT_DISPLAY:
                    //设置text
                    if (args.Length < 4)
                    {
                        return;
                    }

                    try
                    {
                        ToolStripStatusLabel mLabel = (ToolStripStatusLabel)args[1];

                        mLabel.Text = (string)args[2];
                        // Display time arrives in seconds and Interval takes milliseconds, so
                        // MsgShowTimeSecond 5 gives 5 × 1000 = 5000 ms. A value of 0 or less makes
                        // the Interval setter throw. The empty catch swallows it, which leaves the
                        // new text on the label without the colour change and with no timer
                        // started to clear it.
                        timerStatusTextChange.Interval = Convert.ToDouble(args[3]) * 1000;//毫秒
                        mLabel.ForeColor = System.Drawing.SystemColors.HotTrack;


                        //打开计时器
                        timerStatusTextChange.Enabled = true;
                    }
                    catch (Exception)
                    {
                    }
                    break;

                case FormMain.EMOperation.UN_TEXT_DISPLAY:

                    // Clear request, normally from the timer. It needs the label in args[1]. When
                    // MsgAlwaysHint is on, the text is kept, so status-bar messages stay until the
                    // next one replaces them.
                    if (args.Length < 2 || m_globalParam.config.MsgAlwaysHint)
                    {
                        return;
                    }
                    ToolStripStatusLabel mLabel2 = ((ToolStripStatusLabel)args[1]);
                    // Only the text is emptied. The HotTrack colour set by TEXT_DISPLAY stays on
                    // the label.
                    mLabel2.Text = "";
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread, queued by showMessageBox. The display part runs first and the log
        /// part second. SHOW_WRITE and its aliases pass both tests, SHOW only the first, and WRITE
        /// only the second.
        /// </summary>
        private void procShowMainFormMessageBox(EventRecord record, SHOW_MSG_TYPE type)
        {
            // Hint filter: for Alarm and System records, the four hint flags in the config can
            // switch display off. Any other main type, or a sub type not listed, keeps bShow true.
            if (SHOW_MSG_TYPE.SHOW == type || SHOW_MSG_TYPE.SHOW_WRITE == type)
            {
                bool bShow = true;
                //根据用户配置，决定是否弹消息
                if (Event.MainEventType.Alarm == record.mainType)
                {
                    // Alarm records compare their sub type against the SDK's event-type constants.
                    // A flag of 0 means that hint is off, and any other value leaves it on.
                    if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.PUONLINE == record.subType
                        && m_globalParam.config.IsHintPuOnline == 0)
                    {
                        bShow = false;
                    }
                    else if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.PUOFFLINE == record.subType
                        && m_globalParam.config.IsHintPuOffline == 0)
                    {
                        bShow = false;
                    }
                    else if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.USERLOGIN == record.subType
                        && m_globalParam.config.IsHintUserLogin == 0)
                    {
                        bShow = false;
                    }
                    else if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.USERLOGOUT == record.subType
                        && m_globalParam.config.IsHintUserLogout == 0)
                    {
                        bShow = false;
                    }
                }
                else if (Event.MainEventType.System == record.mainType)
                {
                    // System records use the plain sub type numbers 0 to 3 instead, checked
                    // against the same four flags in the same order as the Alarm branch above.
                    if (0 == record.subType
                        && m_globalParam.config.IsHintPuOnline == 0)
                    {
                        bShow = false;
                    }
                    else if (1 == record.subType
                        && m_globalParam.config.IsHintPuOffline == 0)
                    {
                        bShow = false;
                    }
                    else if (2 == record.subType
                        && m_globalParam.config.IsHintUserLogin == 0)
                    {
                        bShow = false;
                    }
                    else if (3 == record.subType
                        && m_globalParam.config.IsHintUserLogout == 0)
                    {
                        bShow = false;
                    }
                }

                // Returning here also skips the log branch at the end. A SHOW_WRITE record whose
                // hint is off is therefore neither shown nor added to the event log. A plain WRITE
                // record never reaches this filter.
                if (!bShow)
                {
                    return;
                }

                //防止信息量过大时，每次都会跳出窗口
                if ((System.DateTime.Now - LastShowMSGTime).Ticks >= 2
                        * TimeSpan.TicksPerSecond)
                {
                    // A message is displayed only if at least 2 × TicksPerSecond ticks (two
                    // seconds) have passed since the last displayed one. Messages inside that
                    // window are not displayed but are still logged when their type includes
                    // WRITE. Example: with a display at t = 0 s, a message at t = 1.5 s is skipped
                    // and one at t = 2.0 s is shown. The time is stamped before the switch, so
                    // mode None also restarts the window.
                    LastShowMSGTime = System.DateTime.Now;
                    // The mode is read from the config on each call, so a settings change applies
                    // to the next message without rebuilding this object.
                    switch (this.m_globalParam.config.MsgDisplayMode)
                    {
                        case Configuration.MsgShowMode.None:
                            // 不显示
                            break;

                        case Configuration.MsgShowMode.Balloon:
                            // Balloon tip on the main form's notify icon, with an empty title, the
                            // record's text and an information icon. It is given MsgShowTimeSecond
                            // as its timeout argument.
                            this.m_globalParam.mainForm.GetNotifyDisplayMSG().ShowBalloonTip(this.m_globalParam.config.MsgShowTimeSecond, "", record.message, ToolTipIcon.Info);
                            break;

                        // Pop-up form mode. Which of the two variants is used depends on
                        // MsgAlwaysHint.
                        case Configuration.MsgShowMode.MsgForm:
                            {
                                FormPopupMsg popup = null;
                                //判断是否一直提示
                                if (m_globalParam.config.MsgAlwaysHint)
                                {
                                    // At most one always-on pop-up exists at a time: the previous
                                    // one is closed through closeAndClear before the new one
                                    // replaces it in prePopupForm.
                                    if (prePopupForm != null)
                                    {
                                        prePopupForm.closeAndClear();
                                    }

                                    // 1440 × 2 × 60 = 172800, passed where the timed branch passes
                                    // MsgShowTimeSecond. Read as seconds, that keeps the pop-up up
                                    // for two days.
                                    popup = new FormPopupMsg(this.m_globalParam.mainForm, record.message, 1440 * 2 * 60);

                                    prePopupForm = popup;
                                }
                                else
                                {
                                    // Timed pop-up using the configured display time. It is not
                                    // kept in prePopupForm, so a later always-on message does not
                                    // close it.
                                    popup = new FormPopupMsg(this.m_globalParam.mainForm, record.message, this.m_globalParam.config.MsgShowTimeSecond);
                                }

                                popup.Logo = m_messageBoxLogo;
                                popup.Show();

                                // After the pop-up is shown, focus goes back to its owner form
                                // when it has one, so the window that was active keeps the
                                // keyboard.
                                if (popup.Owner != null)
                                {
                                    popup.Owner.Focus();
                                }
                            }
                            break;
                        case Configuration.MsgShowMode.StatusBar:
                            {

                                // Each newline becomes a space so the text fits the one-line
                                // label: "A\nB" shows as "A B". Carriage returns are left as they
                                // are.
                                String strTemp = record.message.Replace('\n', ' ');

                                // The label may only change on the UI thread.
                                // StatusBarTextDisplayChange reads the values after the delegate
                                // as args[0] to args[3], in this order.
                                this.m_globalParam.mainForm.SynExecFunction(
                                    new FormMain.SynFunction(this.StatusBarTextDisplayChange), FormMain.EMOperation.TEXT_DISPLAY,
                                                                            m_toolStripStatusLabelSystemStatus, strTemp,
                                                                            this.m_globalParam.config.MsgShowTimeSecond);

                            }
                            break;


                        default:

                            break;

                    }
                }
            }
            // The log branch does not depend on the display result. It runs for WRITE and
            // SHOW_WRITE even when the throttle or mode None suppressed the display, but not after
            // the hint-filter return above.
            if (SHOW_MSG_TYPE.WRITE == type || SHOW_MSG_TYPE.SHOW_WRITE == type)
            {
                this.m_globalParam.eventLog.addEvent(record);
            }
        }

        /// <summary>
        /// Can be called from any thread. It only queues procShowMainFormMessageBox on the main
        /// form and returns at once, so display and logging happen later on the UI thread, in the
        /// order the calls were queued. Before the main form's window handle exists, the record is
        /// dropped entirely, including the log write.
        /// </summary>
        public void showMessageBox(EventRecord record, SHOW_MSG_TYPE type)
        {

            if (this.m_globalParam.mainForm.IsHandleCreated)
            {
                // BeginInvoke rather than Invoke, so a worker thread never waits for a pop-up or
                // the event log.
                this.m_globalParam.mainForm.BeginInvoke(showMainFormMessageBox, record, type);
            }
        }

        //显示提示消息
        public static DialogResult showWinMsgBox(string message, MessageBoxIcon icon, MessageBoxButtons button = MessageBoxButtons.OK)
        {
            // Static and modal: it builds a fresh WinMsgBox on each call and blocks the calling
            // thread until the form closes, then returns the form's DialogResult. With the default
            // buttons, only OK is offered.
            WinMsgBox form = new WinMsgBox(message, icon, button);
            return form.ShowDialog();
        }

        /// <summary>
        /// Like most public virtual members from here on, the body is empty, so on a plain
        /// CuToInterface the call does nothing and a subclass overrides the ones it needs. The
        /// eight cuCommand* methods are the only virtual members with a default body.
        /// </summary>
        public virtual void queryResultDescribe(String describeStr)
        {
        }

        /// <summary>
        /// Receives the session as a raw IntPtr and the user data as object, unlike the callbacks
        /// below that get wrapped Pu, Channel or Session objects. The base body ignores every
        /// argument.
        /// </summary>
        public virtual void queryResultFailed(IntPtr session, string puId, int device, int subMethod, int result, object userdata)
        {
        }
        /********************************设备信息回调********************************/
        public virtual void onGetChannelEncoderInfo(Channel channel)
        {
        }
        /// <summary>
        /// Takes the whole Pu rather than one channel. It is empty here, so a set result only has
        /// an effect in a subclass that overrides it.
        /// </summary>
        public virtual void onSetPuChannelInfo(Pu pu)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuUpdateStatus(Pu pu, GARNEMEX_PUCFG_UpdateStatus updateStatus)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetVideoIn(Channel channel, GARNEMEX_PUCFG_VideoIn videoIn)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetImageExposure(Channel channel, GARNEMEX_PUCFG_ImageExposure imageExposure)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetAudioIn(Pu pu, int device, GARNEMEX_PUCFG_AudioIn audioIn)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetAudioOut(Pu pu, int device, GARNEMEX_PUCFG_AudioOut audioOut)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetAlertIn(Pu pu, int device, GARNEMEX_PUCFG_AlertIn alertIn)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetAlertOut(Pu pu, int device, GARNEMEX_PUCFG_AlertOut alertOut)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetSerialPort(Pu pu, int device, GARNEMEX_PUCFG_SerialPort serialPort)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetStorageSchedule(Channel
            channel, GARNEMEX_PUCFG_Storage_Schedule storageSchedule)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetGpsData(Channel gps, GARNEMEX_PUCFG_GPSData gpsData)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetGpsParam(Channel gps, GARNEMEX_PUCFG_GPSParam param)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetGpsSpeedLimit(Channel gps, GARNEMEX_PUCFG_GPSSpeedLimit param)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetStorageMedia(Pu pu, int device, GARNEMEX_PUCFG_Storage_Media[] storageMedia)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetStorageRule(Pu pu, int device, GARNEMEX_PUCFG_Storage_Rule storageRule)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetStorageFormat(Pu pu, int device, GARNEMEX_PUCFG_Storage_Format storageFormat)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuServerInfo(Pu pu, GARNEMEX_PUCFG_Servers serverInfo)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuDeviceTime(Pu pu, GARNEMEX_WallTime deviceTime)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuEthernet(Pu pu, GARNEMEX_PUCFG_Ethernet ethernet)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuRadioNet(Pu pu, GARNEMEX_PUCFG_RadioNetwork[] radioNetList, IntPtr userData)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuRaioNetFailed(Pu pu, IntPtr userData)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuWifi(Pu pu, GARNEMEX_PUCFG_Wifi wifi, IntPtr userData)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuWifiFailed(Pu pu, IntPtr userData)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuPowerInfo(Pu pu, GARNEMEX_PUCFG_Power powerInfo)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuSnapshotParam(Channel channel, GARNEMEX_PUCFG_SnapshotParam snapshotParam)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuOnlineControl(Pu pu, GARNEMEX_PUCFG_OnlineControl onlineControl)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuLightInfo(Pu pu, GARNEMEX_PUCFG_MiscHardware[] lightInfo)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuRecordStatus(Pu pu, GARNEMEX_PUCFG_RecordStatus recordStatusInfo)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void OnGetPuCarInfo(Pu pu, GARNEMEX_PUCFG_CarInfo carInfo)
        {
        }

        /// <summary>
        /// 设备云台查询结果回调
        /// </summary>
        public virtual void onGetPTZInfo(PuPtz ptz)
        {
        }

        /// <summary>
        /// 设备删除通知回复
        /// </summary>
        public virtual void onDeletePu(Pu pu)
        {
        }

        /// <summary>
        /// 修改预置位结果通知
        /// </summary>
        public virtual void onPtzPresetModify(PuPtz ptz)
        {
        }
        /********************************打开关闭会话回调********************************/
        /// <summary>
        /// 新建播放会话成功通知
        /// </summary>
        public virtual void onOpenCuDialog(Dialog cuDlg)
        {
        }

        /// <summary>
        /// 关闭地图小喇叭。
        /// </summary>
        /// <param name="channel"></param>
        public virtual void CloseMapDialog(Channel channel)
        {

        }

        /// <summary>
        /// 关闭监控点上的小喇叭图标。
        /// </summary>
        /// <param name="sessionName"></param>
        /// <param name="puId"></param>
        public virtual void CloseSpeakSetIcon(string sessionName, string puId)
        {

        }

        /// <summary>
        /// 新建播放会话成功通知
        /// </summary>
        public virtual void onUpdatePropagandaDialog(Dialog cuDlg)
        {
        }

        /// <summary>
        /// 打开GPS会话成功
        /// </summary>
        /// <param name="gpsDlg"></param>
        public virtual void onOpenGpsDialog(Dialog gpsDlg)
        {
        }

        /// <summary>
        /// GPS会话打开失败
        /// </summary>
        /// <param name="gpsDlg"></param>
        /// <param name="errCode"></param>
        public virtual void onOpenGpsDialogFailed(Dialog gpsDlg, int errCode)
        {
        }

        /// <summary>
        /// GPS会话被关闭
        /// </summary>
        /// <param name="gpsDlg"></param>
        public virtual void onGpsDialogClosed(Dialog gpsDlg)
        {
        }

        /// <summary>
        /// 新建播放会话失败
        /// </summary>
        public virtual void onOpenCuDialogFailed(Dialog cuDlg)
        {
        }

        /// <summary>
        /// 播放会话断线成功
        /// </summary>
        public virtual void cuDialogReconnect(Dialog cuDlg)
        {
        }
        /// <summary>
        /// Separate from closeCuDialog below although both take a Dialog, so overriding one has no
        /// effect on calls to the other.
        /// </summary>
        public virtual void closeBrowseDialog(Dialog dialog)
        {
        }

        /// <summary>
        /// 关闭播放会话成功
        /// </summary>
        public virtual void closeCuDialog(Dialog dialog)
        {
        }

        /// <summary>
        /// 录像成功
        /// </summary>
        public virtual void storageRecordOk(Control playCtrl)
        {
        }

        /// <summary>
        /// The overload is chosen at compile time by argument type. A caller holding a DialogNode
        /// reaches this one and a caller with a Control reaches the version above, so a subclass
        /// has to override each form it wants to handle.
        /// </summary>
        public virtual void storageRecordOk(DialogNode dialogNode)
        {
        }

        /// <summary>
        /// 录像文件已保存通知
        /// </summary>
        public virtual void storageRecordClosed(Control playCtrl, Channel
            channel, String fileName, System.DateTime beginTimestamp, System.DateTime endTimestamp)
        {
        }

        /// <summary>
        /// DialogNode overload of storageRecordClosed. It carries the file name and the begin and
        /// end times but no Channel, unlike the Control-based version above.
        /// </summary>
        public virtual void storageRecordClosed(DialogNode dialogNode, String szFileName,
                            System.DateTime beginTime, System.DateTime endTime)
        {

        }

        /// <summary>
        /// 通知刷新播放会话状态
        /// </summary>
        public virtual void refreshPlayDialogStatus(Dialog cuDlg)
        {
        }

        /// <summary>
        /// Differs from refreshPlayDialogStatus only in letter case and parameter type. C# treats
        /// them as two unrelated methods, each with its own override.
        /// </summary>
        public virtual void RefreshPlayDialogStatus(DialogNode dialogNode)
        {
        }

        /// <summary>
        /// 播放会话-图象映射
        /// </summary>
        public virtual void MapSoundOnlyImage(DialogNode dialogNode, bool bLoad)
        {

        }

        /// <summary>
        /// 因打开会话失败，而自动重试之前进行的界面操作
        /// </summary>
        public virtual void RetryOpenDlg(DialogNode dialogNode)
        {

        }

        /// <summary>
        /// Empty hook taking the same DialogNode as RetryOpenDlg above; the two are overridden
        /// independently.
        /// </summary>
        public virtual void OpenDlgByRetryTimer(DialogNode dialogNode)
        {

        }
        /// <summary>
        /// 快速切换服务器回话时，打开回话失败。
        /// </summary>
        /// <param name="talkDialog"></param>
        public virtual void restoreOpenTalkFailed(Dialog talkDialog)
        {
        }

        /// <summary>
        /// 关闭播放会话成功
        /// </summary>
        public virtual void onCloseCuDialogOk()
        {
        }

        /// <summary>
        /// 图像信号的状态变更为由信号变为无信号
        /// </summary>
        /// <param name="cuDlg"></param>
        public virtual void updateDialogNoVideo(Dialog cuDlg)
        {

        }

        /// <summary>
        /// 收到GPS会话GPS数据
        /// </summary>
        public virtual void onGpsDialogData(Pu pu, GARNEMEX_PUCFG_GPSData data)
        {
        }

        /// <summary>
        /// 打开会话成功
        /// </summary>
        public virtual void OnOpenDialog(DialogNode dialogNode)
        {

        }

        /// <summary>
        /// 打开会话失败
        /// </summary>
        public virtual void OnOpenDialogFailed(DialogNode dialogNode, int errorCode)
        {

        }

        /// <summary>
        /// 会话被关闭
        /// </summary>
        public virtual void OnCloseDialog(DialogNode dialogNode)
        {

        }

        /// <summary>
        /// 收到透明会话数据
        /// </summary>
        public virtual void onTspDialogData(Pu pu, byte[] data)
        {
        }

        /********************************PU查询通知********************************/
        /*
         * PU或通道状态变化通知 
        */
        public virtual void refreshPuStatus(Pu pu)
        {
        }

        /// <summary>
        /// 设备信息查询完成通知
        /// </summary>
        public virtual void onGetPuListFinish(Session session)
        {
        }

        /// <summary>
        /// Takes no arguments, so an override has to work from its own state or the shared
        /// GlobalParam.
        /// </summary>
        public virtual void UpdatePersonalNode()
        {
        }

        /// <summary>
        /// 设备通道状态更新通知
        /// </summary>
        public virtual void onPuChannelNotify(ArrayList notifyPuList)
        {
        }

        /// <summary>
        /// 设备信息查询结果回调
        /// </summary>
        public virtual void onGetPuDeviceInfo(Pu pu)
        {
        }

        /// <summary>
        /// 点击RollUp树中的设备节点，查询设备等信息
        /// </summary>
        /// <param name="pu"></param>
        public virtual void ClickDeviceNodeGetPuDeviceInfo(Pu pu)
        {
        }

        /// <summary>
        /// 设备信息设置结果回调
        /// </summary>
        public virtual void onSetAlertOut(Pu pu, int device, GARNEMEX_PUCFG_AlertOut alertOut)
        {
        }
        /********************************PU设备消息回调********************************/

        /// <summary>
        /// 发现新设备通知
        /// </summary>
        /// <param name="pu"></param>
        public virtual void onNotifyNewPu(Pu pu)
        {
        }

        /********************************CUUSER查询通知********************************/
        /// <summary>
        /// 用户列表查询完成通知
        /// </summary>
        /// <param name="session"></param>
        public virtual void onGetUserListFinish(Session
            session)
        {
        }

        /// <summary>
        /// Reports completion with an int index instead of the Session that onGetGroupListFinish
        /// below receives.
        /// </summary>
        public virtual void onGetAllGroupListFinish(int index)
        {
        }

        /// <summary>
        /// 群组详细信息查询通知。
        /// </summary>
        /// <param name="session"></param>
        public virtual void onGetGroupListFinish(Session
            session)
        {

        }

        /// <summary>
        /// 群组详细信息查询通知
        /// </summary>
        /// <param name="groupInfo"></param>
        public virtual void onGetGroupInfo(UserGroupInfo.GroupInfo groupInfo)
        {
        }

        /// <summary>
        /// 用户列表查询结果通知
        /// </summary>
        public virtual void onGetUserInfo(UserGroupInfo.UserInfo userInfo)
        {
        }

        /// <summary>
        /// 查询指定用户信息回复
        /// </summary>
        public virtual void onGetUserInfoV2(UserGroupInfo.UserInfo userInfo, IntPtr userData)
        {
        }

        /// <summary>
        /// 用户在线信息查询结果回复
        /// </summary>
        /// <param name="onlineUserInfo"></param>
        /// <param name="userData"></param>
        public virtual void OnGetOnLineUserInfo(GARNEMEX_UCFG_User_OnlineInfo onlineUserInfo, IntPtr userData)
        {
        }

        /// <summary>
        /// 列表中没有符合查询条件的用户
        /// </summary>
        public virtual void onGetEmptyUserInfo()
        {
        }

        /// <summary>
        /// 当前账户被删除通知
        /// </summary>
        public virtual void onCurrentUserDeleted()
        {
        }

        /// <summary>
        /// 群组删除通知
        /// </summary>
        /// <param name="groupId">被删除的群id</param>
        public virtual void onGroupDel(string groupId)
        {
        }

        /// <summary>
        /// 用户删除通知
        /// </summary>
        /// <param name="userId">被删除的用户id</param>
        public virtual void onUserDel(string userId)
        {
        }

        /// <summary>
        /// 当前账户被修改通知
        /// </summary>
        public virtual void onCurrentUserModified()
        {
        }

        /// <summary>
        /// 当前账户所在群组被修改通知
        /// </summary>
        public virtual void onCurrentGroupModified()
        {
        }

        /// <summary>
        /// 帐号登录成功后的后续输出
        /// </summary>
        public virtual void GetUserList(Session session)
        {
        }

        /// <summary>
        /// 用户退出成功
        /// </summary>
        public virtual void OnUserLoginOut(GARNEMEX_Event_Source source)
        {
        }

        /********************************CUSESSION连接回调********************************/
        /// <summary>
        /// 退出登录成功
        /// </summary>
        public virtual void sessionLogoutOk()
        {
        }

        /// <summary>
        /// 超CMS断开连接类消息处理:可能原因包括：网络故障、SDK不稳定、长时间未处理消息、长时间未发送命令等。
        /// </summary>
        /// <param name="session"></param>
        public virtual void onSessionDisconnect(Session session)
        {
        }

        /// <summary>
        /// SESSION登录失败
        /// </summary>
        public virtual void onSessionLoginFailed()
        {
        }

        /// <summary>
        /// SESSION登录成功
        /// </summary>
        public virtual void onSessionLoginOk(Session session)
        {
        }

        /// <summary>
        /// 重新初始化
        /// </summary>
        public virtual void reInit(string sessionName)
        {
        }

        /// <summary>
        /// Result of a user control request, given as target id, sub method and result code; empty
        /// here.
        /// </summary>
        public virtual void userControlResult(string szTargetId, int subMethod, int result)
        {
        }
        /// <summary>
        /// Same signature as userControlResult but for groups. The two are separate hooks.
        /// </summary>
        public virtual void groupControlResult(string szTargetId, int subMethod, int result)
        {
        }

        /// <summary>
        /// 处理会话
        /// </summary>
        /// <param name="command"></param>
        /// <param name="conf"></param>
        public virtual void cuCommandConfStart(GARNEMEX_Command command, GARNEMEX_Conf_BaseInfo conf)
        {
            // Allocates unmanaged memory of exactly the marshalled size of GARNEMEX_Command and
            // copies the struct into it, because the SDK call takes a pointer. fDeleteOld is false
            // because the fresh block holds no earlier structure to release.
            IntPtr ptcommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ptcommand, false);
            // With no default session, the SDK gets IntPtr.Zero as its session handle; otherwise
            // the default session's handle is passed. The last argument is IntPtr.Zero in both
            // cases.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, IntPtr.Zero, ptcommand, IntPtr.Zero);

            }
            else
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, ptcommand, IntPtr.Zero);
            }
            // Freed as soon as the call returns, so the pointer is only valid for the duration of
            // ManagedLayer_CuAfterCuCommand.
            Marshal.FreeHGlobal(ptcommand); 
        }


        /// <summary>
        /// Same allocate, copy, send and free sequence as cuCommandConfStart, with the same session
        /// choice. Because these methods are virtual, a subclass that overrides one without calling
        /// base skips the SDK call.
        /// </summary>
        public virtual void cuCommandConfAddParticipator(GARNEMEX_Command command, GARNEMEX_Conf_BaseInfo conf)
        {
            IntPtr ptcommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ptcommand, false);
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, IntPtr.Zero, ptcommand, IntPtr.Zero);

            }
            else
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, ptcommand, IntPtr.Zero);
            }
            Marshal.FreeHGlobal(ptcommand); 
        }

        /// <summary>
        /// Join variant of the same sequence, sent through the same SDK function as the other
        /// conference commands.
        /// </summary>
        public virtual void cuCommandConfJoinParticipator(GARNEMEX_Command command, GARNEMEX_Conf_Participator_Info joinUsr)
        {
            IntPtr ptcommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ptcommand, false);
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, IntPtr.Zero, ptcommand, IntPtr.Zero);

            }
            else
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, ptcommand, IntPtr.Zero);
            }
            Marshal.FreeHGlobal(ptcommand); 
        }

        /// <summary>
        /// Apply-to-speak variant, with identical marshalling and session fallback.
        /// </summary>
        public virtual void cuCommandConfApplySpeakParticipator(GARNEMEX_Command command, GARNEMEX_Conf_Participator_Info info)
        {
            IntPtr ptcommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ptcommand, false);
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, IntPtr.Zero, ptcommand, IntPtr.Zero);

            }
            else
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, ptcommand, IntPtr.Zero);
            }
            Marshal.FreeHGlobal(ptcommand); 
        }

        /// <summary>
        /// Takes only the command. The marshalling and the send match the methods above.
        /// </summary>
        public virtual void cuCommandConfInviteSpeakParticipator(GARNEMEX_Command command)
        {
            IntPtr ptcommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ptcommand, false);
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, IntPtr.Zero, ptcommand, IntPtr.Zero);

            }
            else
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, ptcommand, IntPtr.Zero);
            }
            Marshal.FreeHGlobal(ptcommand); 
        }

        /// <summary>
        /// Open-dialog command sent the same way. The unmanaged copy lives only for the duration of
        /// the SDK call.
        /// </summary>
        public virtual void cuCommandPuOpenDialog(GARNEMEX_Command command, GARNEMEX_PUCFG_OpenDialog stOpenDialog)
        {
            IntPtr ptcommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ptcommand, false);
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, IntPtr.Zero, ptcommand, IntPtr.Zero);

            }
            else
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, ptcommand, IntPtr.Zero);
            }
            Marshal.FreeHGlobal(ptcommand);
        }

        /// <summary>
        /// Receives the same open-dialog struct type that cuCommandPuOpenDialog takes, but its base
        /// body sends nothing.
        /// </summary>
        public virtual void onPuOpenDialog(GARNEMEX_PUCFG_OpenDialog stOpenDialog)
        {

        }

        /// <summary>
        /// 关闭弹出的command窗口
        /// </summary>
        /// <param name="formCommandDialog"></param>
        public virtual void RemoveFormCommandDialog(FormCommandDialog formCommandDialog)
        {
        }

        /// <summary>
        /// kill掉指定的用户
        /// </summary>
        /// <param name="command"></param>
        /// <param name="tKickout"></param>
        public virtual void cuCommandCuKickOut(GARNEMEX_Command command, GARNEMEX_UCFG_Kickout tKickout)
        {
            // Kick-out command, sent through the same SDK function and with the same session
            // choice as the conference commands.
            IntPtr ptcommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ptcommand, false);
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, IntPtr.Zero, ptcommand, IntPtr.Zero);

            }
            else
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, ptcommand, IntPtr.Zero);
            }
            Marshal.FreeHGlobal(ptcommand); 
        }

        /// <summary>
        ///  发送IM消息。
        /// </summary>
        /// <param name="command"></param>
        public virtual void cuCommandIMMessage(GARNEMEX_Command command, GARNEMEX_IM_Msg iM_Msg)
        {
            // IM message command, again sent through ManagedLayer_CuAfterCuCommand with the
            // default session handle or IntPtr.Zero.
            IntPtr ptcommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ptcommand, false);
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, IntPtr.Zero, ptcommand, IntPtr.Zero);

            }
            else
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, ptcommand, IntPtr.Zero);
            }
            Marshal.FreeHGlobal(ptcommand);
        }
        /*********************************地图回调*********************************/
        /// <summary>
        /// 地图加载完成
        /// </summary>
        public virtual void onBVMapInitFinish(IntPtr mapHandle)
        {
        }

        /// <summary>
        /// 地图空白处点击右键
        /// </summary>
        public virtual void onBVMapRButtonClick(IntPtr mapHandle, BVMAP_Point pointPos)
        {
        }

        /// <summary>
        /// 右击点击图符
        /// </summary>
        public virtual void onBVMapOnPointRButtonClick(IntPtr pointHandle, BVMAP_Point
            pointPos)
        {
        }

        /// <summary>
        ///  右则击图符事件
        /// </summary>
        public virtual void onBVMapOnLineRButtonClick(IntPtr lineHandle, BVMAP_Point postion)
        {
        }

        /// <summary>
        /// 左击图符事件
        /// </summary>
        public virtual void onBVMapOnLineLButtonClick(IntPtr lineHandle, BVMAP_Point position)
        {
        }

        /// <summary>
        /// 修改点出错
        /// </summary>
        public virtual void onBVMapPointChangeFailed()
        {
        }
        /// <summary>
        /// 图符拖动事件
        /// </summary>
        /// <param name="pointHandle"></param>
        /// <param name="position"></param>
        public virtual void onBVMapPointDrag(IntPtr pointHandle, BVMAP_Point position)
        {
        }

        /// <summary>
        /// 共享点拖动事件
        /// </summary>
        /// <param name="pointHandle"></param>
        /// <param name="position"></param>
        public virtual void onBVMapSharePointDrag(IntPtr pointHandle, BVMAP_Point position)
        {
        }

        /// <summary>
        /// 图符左击事件
        /// </summary>
        /// <param name="pointHandle"></param>
        /// <param name="position"></param>
        public virtual void onBVMapPointLClick(IntPtr pointHandle, BVMAP_Point position)
        {
        }

        /// <summary>
        /// 图符左击事件
        /// </summary>
        /// <param name="pointHandle"></param>
        /// <param name="position"></param>
        public virtual void onLButtonClick(IntPtr pointHandle, BVMAP_Point position)
        {
        }
        /*********************************会议回调*********************************/
        /// <summary>
        /// 获取会议列表回调
        /// </summary>
        public virtual void onGetConferenceList(ArrayList confList, int iTargetIndex)
        {
        }

        /// <summary>
        /// 获取会议列表回调
        /// </summary>
        public virtual void onGetDelConferenceList(ArrayList confList)
        {
        }

        /// <summary>
        /// 发起会议成功通知回调
        /// </summary>
        public virtual void onConferenceCreate(GARNEMEX_Conf_BaseInfo conf, GARNEMEX_Conf_Participator_Info creater)
        {

        }

        /// <summary>
        /// 删除会议成功通知回调
        /// </summary>
        public virtual void onConferenceDelete()
        {

        }

        /// <summary>
        /// 在线用户列表查询结果回调
        /// </summary>
        public virtual void onGetOnlineUserList(ArrayList userList)
        {
        }

        /// <summary>
        /// 在线用户查询结果回复
        /// </summary>
        /// <param name="cmpResult"></param>
        /// <param name="userData"></param>
        public virtual void onGetUserCmpResult(GARNEMEX_UCFG_User_CmpResult cmpResult, IntPtr userData)
        {
        }

        /// <summary>
        /// 会议参加者删除成功回调
        /// </summary>
        /// <param name="info"></param>
        public virtual void onConfDelParticipator(string confId, GARNEMEX_Conf_Participator_Info info)
        {
        }

        /// <summary>
        /// 会议参加者添加成功回调
        /// </summary>
        /// <param name="confId"></param>
        public virtual void onConfJoinParticipator(string confId)
        {
        }

        /// <summary>
        ///  会议参加者修改成功回调
        /// </summary>
        /// <param name="confId"></param>
        public virtual void onConfModParticipator(string confId, GARNEMEX_Conf_Participator_Info info)
        {}

        /// <summary>
        /// 会议开始成功通知回调
        /// </summary>
        /// <param name="confId"></param>
        public virtual void onConferenceStart(string confId)
        {
        }

        /// <summary>
        /// 会议停止成功通知回调
        /// </summary>
        /// <param name="confId"></param>
        public virtual void onConferenceStop(string confId)
        {
        }

        ///<summary>
        ///                获取会议信息成功通知回调
        ///</summary>
        ///<param name="info">new conference information</param>
        public virtual void onConfInfoModify(GARNEMEX_Conf_BaseInfo info)
        {
        }

        ///<summary>
        ///                本地的会议邀请被对方同意通知回调
        ///</summary>
        public virtual void onConfAddParticipatorSuccess()
        {
        }

        ///<summary>
        ///                接收的会议邀请被本地处理后通知回调
        ///</summary>
        ///<param name="agree">true,accept;false, refuse</param>
        public virtual void onConfAddParticipatorBeAgreeOrRefuse(string confId, GARNEMEX_Conf_Participator_Info info, bool agree)
        {

        }

        ///<summary>
        ///                会议邀请或退出邀请回调
        ///</summary>
        public virtual void onConferenceNotify(int submethod, string confId, object info)
        {
        }

        ///<summary>
        ///                返回会议成功回调
        ///</summary>
        public virtual void onConferenceReturn(string confId)
        {
        }

        ///<summary>
        ///				返回会议失败回调
        ///</summary>
        public virtual void onRetrunConfFailed(string confId)
        {}

        ///<summary>
        ///				查询会议信息回调
        ///</summary>
        public virtual void onGetConfInfo(SndCmdEventHandler.ConferenceInfo info, int iTargetIndex)
        {}

        /// <summary>
        /// 修改会议参与者音量的事件通知回调
        /// </summary>
        /// <param name="info"></param>
        public virtual void onConfParticipatorVolumeChange(string confId, GARNEMEX_Conf_Participator_Info info)
        {
        }


        ///<summary>
        ///				通知接收到会议IM消息。
        ///</summary>
        public virtual void onGetIMMsg(IMMsgData IMdata)
        {
        }

        /// <summary>
        /// Empty hook carrying a conference base info and a target id.
        /// </summary>
        public virtual void onConfParticipatorDefaultConf(GARNEMEX_Conf_BaseInfo conf, string szTargetID)
        {
        }
        /*********************************存储回调*********************************/

        public virtual void onGetNruList(GARNEMEX_NRUCFG_NRUItem[] nruList)
        { }

        /// <summary>
        /// The NRU storage callbacks from here to onNruOnOffLine all have empty bodies. In this
        /// one, the info and its storage media array arrive together in one call.
        /// </summary>
        public virtual void onGetNruInfo(GARNEMEX_NRUCFG_NRUInfo info, GARNEMEX_NRUCFG_StorageMedia[] storageMedias)
        { }

        public virtual void onGetNruScheduleList(string id, GARNEMEX_NRUCFG_Storage_Schedule_ListItem[] scheduleList)
        { }

        public virtual void onAddNruSchedule(string id, GARNEMEX_NRUCFG_Storage_Schedule schedule)
        { }

        /// <summary>
        /// Delivers the schedule together with its PU array and an array of ArrayList in a single
        /// call; the base ignores all four arguments.
        /// </summary>
        public virtual void onGetNruSchedule(string id, GARNEMEX_NRUCFG_Storage_Schedule schedule, GARNEMEX_NRUCFG_Storage_PU[] puList, ArrayList[] channelArrayLists)
        { }

        public virtual void onDelNruSchedule(string id, GARNEMEX_NRUCFG_Storage_Schedule_ListItem item)
        { }

        /// <summary>
        /// The online state arrives as a bool; the base does nothing with it.
        /// </summary>
        public virtual void onNruOnOffLine(string id, bool online)
        { }
        /********************************转发服务器********************************/
        /// <summary>
        /// 获得服务器列表
        /// </summary>
        /// <param name="vtduList"></param>
        public virtual void onGetVtduList(GARNEMEX_VTDUCFG_VTDUItem[] vtduList)
        {

        }

        /// <summary>
        /// 获得服务器详细信息
        /// </summary>
        /// <param name="info"></param>
        public virtual void onGetVtduInfo(GARNEMEX_VTDUCFG_VTDUInfo info)
        { }
        /*********************************CMS获取配置信息*********************************/

        public virtual void getLoginCMSChannelInfo(Channel channel, GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray)
        { }

        /// <summary>
        /// Keyed by a vtduId string, while getLoginCMSChannelInfo above is keyed by a Channel; both
        /// take the same dialog info array type.
        /// </summary>
        public virtual void getChannelStatusInfo(string vtduId, GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray)
        { }
        /*********************************CMS的BW配置*********************************/

        public virtual void getBWListConfigInfo(string cmsID, GARNEMEX_CMSCFG_BWList_Info info)
        {
        }

        /// <summary>
        /// getBWList and addBWList share one signature (CMS id, list struct, item ArrayList) and
        /// are separate empty hooks.
        /// </summary>
        public virtual void getBWList(string cmsID, GARNEMEX_CMSCFG_BWList bwList, ArrayList itemList)
        {
        }

        public virtual void addBWList(string cmsID, GARNEMEX_CMSCFG_BWList bwList, ArrayList itemList)
        {
        }

        /// <summary>
        /// ftp登录成功
        /// </summary>
        /// <param name="ftpSessionId">登录成功的ftp会话id</param>
        public virtual void onFtpLoginOk(IntPtr ftpSessionId)
        {
        }

        /// <summary>
        /// ftp登录失败
        /// </summary>
        /// <param name="ftpSessionId">登录失败的ftp会话id</param>
        public virtual void onFtpLoginFailed(IntPtr ftpSessionId)
        {
        }

        /// <summary>
        /// 退出ftp回调
        /// </summary>
        /// <param name="ftpSession">所要退出的ftp会话ID</param>
        public virtual void onFtpLogout(IntPtr ftpSession)
        {}

        /// <summary>
        /// 获取录像列表成功
        /// </summary>
        /// <param name="ftpSession">返回录像列表的ftp会话id</param>
        /// <param name="records">录像列表</param>
        public virtual void onFtpGetRecordFile(IntPtr ftpSession, GARNEMEX_FTP_RecordFileInfo[] records, int result, IntPtr pUserData)
        { }

        /// <summary>
        /// 获取录像列表失败
        /// </summary>
        /// <param name="ftpSession">返回录像列表失败的ftp会话id</param>
        public virtual void onFtpGetRecordFileFailed(IntPtr ftpSession, IntPtr pUserData)
        { }

        /// <summary>
        /// FTP command failure carrying only the session handle, so an override cannot tell from
        /// these arguments which command failed.
        /// </summary>
        public virtual void onFtpCmdFailed(IntPtr ftpSession)
        { }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="ftpSession"></param>
        /// <param name="cmd"></param>
        public virtual void onFtpMkdir(IntPtr ftpSession, int cmd)
        { }

        //关闭录像传输
        public virtual void onFtpTransferCloseSuccess(IntPtr hTransfer)
        { }

        //关闭录像传输
        public virtual void onFtpTransferCloseFailed(IntPtr hTransfer)
        { }

        /// <summary>
        /// 文件下载进度
        /// </summary>
        /// <param name="hTransfer"></param>
        /// <param name="receivedKb"></param>
        /// <param name="totalKb"></param>
        /// <param name="pUserData"></param>
        public virtual void onFtpTransferProgress(IntPtr hTransfer, int receivedKb, int totalKb, IntPtr pUserData)
        {
        }
        /*********************************报警联动回调*********************************/
        /// <summary>
        /// 添加报警事件联动成功
        /// </summary>
        /// <param name="name">联动名</param>
        public virtual void onAddAlarmEventActionOk(String name)
        { }

        /// <summary>
        /// Takes no parameters, unlike its neighbours, which receive the action name.
        /// </summary>
        public virtual void onGetAlarmEventActionList()
        { }

        public virtual void onDelAlarmEventAction(String name)
        { }
        public virtual void onGetAlarmEventAction(String name)
        { }
        /*********************************远端设备组回调*********************************/

        public virtual void onGetRemotePuGroupList()
        { }

        /// <summary>
        /// The remote PU group callbacks from here to onDelRemotePuGroup receive only the group id
        /// string, not the group data.
        /// </summary>
        public virtual void onGetRemotePuGroupInfo(String id)
        { }

        public virtual void onAddRemotePuGroup(String id)
        { }

        public virtual void onModRemotePuGroup(String id)
        { }

        public virtual void onDelRemotePuGroup(String id)
        { }
        /*********************************设备图像*********************************/

        /// <summary>
        /// 获得PU上标的图象
        /// </summary>
        public virtual void onGetPuPicture(String id, GARNEMEX_PUCFG_Picture picture)
        {
        }
        /*********************************PU联动*********************************/

        public virtual void onLinkActionNotify(GARNEMEX_Event_Source[] sourceList, GARNEMEX_Event_Action[] actionList)
        {}

        /// <summary>
        /// Pairs an event action with its open-dialog details in one call; empty here.
        /// </summary>
        public virtual void onLinkActionNotifyAction(GARNEMEX_Event_Action action, GARNEMEX_Event_Action_OpenDialog openDialog)
        {}

        /// <summary>
        /// 设备列表中所有PU联动配置通知
        /// </summary>
        /// <param name="pu"></param>
        /// <param name="actionBases"></param>
        public virtual void onGetPuLinkActionList(Pu pu, GARNEMEX_Event_LinkAction_Base[] actionBases)
        {
        }

        /// <summary>
        /// The get variant receives the full GARNEMEX_Event_LinkAction, while the add, set and
        /// delete hooks below receive only the base struct.
        /// </summary>
        public virtual void onGetPuLinkAction(String id, GARNEMEX_Event_LinkAction linkAction)
        {
        }

        public virtual void onAddPuLinkAction(String id, GARNEMEX_Event_LinkAction_Base linkActionbase)
        {
        }

        public virtual void onSetPuLinkAction(String id, GARNEMEX_Event_LinkAction_Base linkActionbase)
        { }

        public virtual void onDelPuLinkAction(String id, GARNEMEX_Event_LinkAction_Base linkActionbase)
        {
        }
        /*********************************报警区域*********************************/
        /// <summary>
        /// 报警区域列表查询结果通知
        /// </summary>
        /// <param name="regionBases"></param>
        public virtual void onGetRegionList(GARNEMEX_Region_Base[] regionBases)
        {
        }

        /// <summary>
        /// 报警区域设置结果通知
        /// </summary>
        /// <param name="regionInfo"></param>
        public virtual void onGetRegion(GARNEMEX_Region_Info regionInfo)
        {
        }

        /// <summary>
        /// Per-PU region list, unlike onGetRegionList above, which carries no Pu.
        /// </summary>
        public virtual void onGetPuRegionList(Pu pu, GARNEMEX_Region_Base[] regionBases)
        {
        }
        /// <summary>
        /// 报警区域设置结果通知
        /// </summary>
        /// <param name="regionInfo"></param>
        public virtual void onGetPuRegion(String id, GARNEMEX_Region_Info regionInfo)
        {
        }
        /// <summary>
        /// 报警区域设置结果通知
        /// </summary>
        /// <param name="regionBase"></param>
        public virtual void onAddPuRegion(String id, GARNEMEX_Region_Base regionBase)
        {
        }
        /// <summary>
        /// 报警区域设置结果通知
        /// </summary>
        /// <param name="regionBase"></param>
        public virtual void onSetPuRegion(String id, GARNEMEX_Region_Base regionBase)
        {
        }
        /// <summary>
        /// 报警区域设置结果通知
        /// </summary>
        /// <param name="regionBase"></param>
        public virtual void onDelPuRegion(String id, GARNEMEX_Region_Base regionBase)
        {
        }
        /*********************************系统日志回调*********************************/
        public virtual void ExitManager()
        { }

        /// <summary>
        /// The exit hooks for the monitor and the manager are separate. The base versions do
        /// nothing, so no exit happens through them unless a subclass overrides them.
        /// </summary>
        public virtual void ExitMonitor()
        { }

        /// <summary>
        /// Empty event-source hook. The flicker, audio, map, alarm-list and alarm-message hooks
        /// below are separate, so a subclass picks which reactions to implement.
        /// </summary>
        public virtual void OnNotify(GARNEMEX_Event_Source eventSource)
        {
        }

        /// <summary>
        /// isStart selects starting or stopping for the given PU id, so one method covers both
        /// directions.
        /// </summary>
        public virtual void DeviceNodeFlicker(string szPuId, bool isStart)
        {
        }

        /// <summary>
        /// Receives a file path string; the base plays nothing.
        /// </summary>
        public virtual void PlayAudio(string audioFile)
        {
        }

        public virtual void MapNodeFlicker(GARNEMEX_Event_Source source)
        {
        }

        public virtual void InsertAlarmList(GARNEMEX_Event_Source source)
        {
        }

        public virtual void ShowAlarmEventMessage(GARNEMEX_Event_Source source)
        {
        }
        /// <summary>
        /// 获得日志查询结果
        /// </summary>
        /// <param name="result">日志查询的结果</param>
        public virtual void onGetLogQurryResult(LogResult result)
        {
        }

        /// <summary>
        /// 查询设备列表回复
        /// </summary>
        /// <param name="szTargetId">查询目标Id</param>
        /// <param name="searchResponse">检索信息</param>
        public virtual void onGetSearchResponse(string szTargetId, BVSearchResponse searchResponse, IntPtr pUserData)
        {
        }
        /*********************************回调*********************************/
        /// <summary>
        /// 设置联动结果回复
        /// </summary>
        public virtual void onSetRegionReply(bool result, GARNEMEX_Region_Base regionBase)
        {

        }

        /// <summary>
        /// Set-result callback that receives success as a bool together with the video input
        /// struct.
        /// </summary>
        public virtual void onSetVideoIn(bool result, GARNEMEX_PUCFG_VideoIn videoIn)
        {
        }

        /// <summary>
        /// Carries only a PU id and a channel index, not the video input data.
        /// </summary>
        public virtual void onRegetVideoIn(string puid, int channelIndex)
        {
        }

        /*********************************解码器回调*********************************/
        // 获得解码器列表
        public virtual void onGetDecoderDeviceList(GARNEMEX_DECCFG_BaseInfo[] decoderDeviceList)
        {
        }


        // 获得解码器详细信息
        public virtual void onGetDecoderDeviceInfo(GARNEMEX_DECCFG_DeviceInfo decoderDeviceInfo)
        {
        }

        // 获得解码器参数
        public virtual void onGetDecoderOptions(GARNEMEX_DECCFG_Options decoderOptions, string decoderId)
        {
        }

        // 解码器设备在线情况改变
        public virtual void onDecoderDeviceOnOffLine(string id, bool online)
        {
        }

        /// <summary>
        /// Decoder channel and display channel parameters arrive through two separate hooks, each
        /// with the decoder id and its own channel index.
        /// </summary>
        public virtual void onGetDecoderChannelParam(GARNEMEX_DECCFG_DecoderParam decoderParam, string decoderId, int decChanIndex)
        {
        }

        public virtual void onGetDisplayChannelParam(GARNEMEX_DECCFG_DisplayParam displayParam, string decoderId, int disChanIndex)
        {
        }

        /// <summary>
        /// 打开会话成功
        /// </summary>
        public virtual void onOpenTspDialogOk(Dialog tspdlg)
        {
        }

        /// <summary>
        /// 打开会话失败
        /// </summary>
        public virtual void onOpenTspDialogFailed(Dialog tspdlg)
        {
        }

        /// <summary>
        /// 关闭单据业务会话回复
        /// </summary>
        public virtual void onGetCloseTspDialogResult(bool result)
        {
        }

        /// <summary>
        /// 用户发送IM消息通知
        /// </summary>
        public virtual void onSendImMsg(String szID, int iTargetIndex, GARNEMEX_IM_Msg[] msgArr, int localMsgId)
        {
        }
        /*********************************会议事件回调*********************************/
        /// <summary>
        /// 删除会议中参与者通知回调
        /// </summary>
        /// <param name="id"> 被删除的会议id</param>
        public virtual void onDeleteConf(string id)
        {
        }

        /// <summary>
        /// 退出会议通知回调
        /// </summary>
        /// <param name="id"> 被退出的会议id</param>
        public virtual void onExitConf(string id)
        {
        }

        /// <summary>
        /// UA查询结果列表
        /// </summary>
        /// <param name="session">检索用户列表所在会话对象</param>
        /// <param name="UAList"></param>
        public virtual void OnGetSearchUAListResult(Session session, ArrayList UAList)
        {

        }

        /// <summary>
        /// PU查询结果列表
        /// </summary>
        /// <param name="session">检索用户列表所在会话对象</param>
        /// <param name="puList">pu列表</param>
        /// <param name="bFirstResult">标记是否是第一条查询结果</param>
        public virtual void OnGetSearchPuListResult(Session session, ArrayList puList, bool bFirstResult)
        {
        }

        /// <summary>
        /// 获取执法仪详细信息
        /// </summary>
        public virtual void OnGetZFYInfo(Pu pu, GARNEMEX_PUCFG_ZFYInfo zfyInfo)
        {
        }

        /// <summary>
        /// 自动查询标志状态通知,0 表示开始查询，1表示查询结束
        /// </summary>
        /// <param name="code">状态码</param>
        /// <param name="userData">状态码</param>
        public virtual void OnSearchPuListNotify(int code, object userData)
        {
        }

        /// <summary>
        /// A separate hook with the same signature as OnSearchPuListNotify above.
        /// </summary>
        public virtual void OnManualSearchPuListNotify(int code, object userData)
        {
        }

        /// <summary>
        /// 设置存储格式成功通知
        /// </summary>
        /// <param name="puid">设备ID</param>
        /// <param name="storageChannel">存储通道号</param>
        public virtual void OnSetStorageFormat(string puid, int storageChannel)
        {
        }

        /// <summary>
        /// 地图选中文件功能，获得选中的puid列表，并回显到级联列表树上
        /// </summary>
        /// <param name="szPuid"></param>
        public virtual void mapOnSelectedPuOver(List<String> szPuid)
        {
        }

        /// <summary>
        /// UA/PU/Computer检索查询结果列表
        /// </summary>
        /// <param name="session">检索用户列表所在会话对象</param>
        /// <param name="userList">检索结果列表</param>
        /// <param name="bFirst">是否第一次检索结果</param>
        public virtual void OnGetSearchUserList(IntPtr session, ArrayList userList, bool bFirst)
        {
        }

        /// <summary>
        /// 自动查询标志状态通知,0 表示开始查询，1表示查询结束
        /// </summary>
        /// <param name="code">状态码</param>
        /// <param name="userData">状态码</param>
        public virtual void OnSearchUserListNotify(int code, object userData)
        {
        }

        /// <summary>
        /// 文件传输消息
        /// </summary>
        /// <param name="hTransfer">文件传输句柄</param>
        /// <param name="iEventCode"></param>
        /// <param name="iResult"></param>
        /// <param name="pUserData"></param>
        public virtual void OnFileTransferEvent(IntPtr hTransfer, int iEventCode, int iResult, IntPtr pUserData)
        {
        }

        /// <summary>
        /// 更新dialog上叶子结点状态
        /// </summary>
        public virtual void ModDeviceChildNode(Pu pu)
        {
        }

        /// <summary>
        /// Empty hook receiving a list of history messages along with the user data pointer, the
        /// target id and the search info.
        /// </summary>
        public virtual void OnGetHistoryMessage(ArrayList lstHistoryMsg, IntPtr pUserData, string szTargetId, GARNEMEX_SearchInfo searchInfo)
        {
        }

        /// <summary>
        /// The blink hooks come in start and stop pairs for the tray icon and the task bar. The
        /// base versions do nothing, so nothing blinks unless a subclass overrides them.
        /// </summary>
        public virtual void StartTrayIconBlink()
        { }

        public virtual void StopTrayIconBlink()
        { }

        public virtual void StartTaskBarBlink()
        { }

        public virtual void StopTaskBarBlink()
        { }

        /// <summary>
        /// 会议请求发言结果回调
        /// </summary>
        /// <param name="result"></param>
        public virtual void onConfStartSpeak(int result)
        {
        }

        /// <summary>
        /// 会议结束发言结果回调
        /// </summary>
        /// <param name="result"></param>
        public virtual void onConfEndSpeak(int result)
        {
        }

        /// <summary>
        /// 初始化BVMap
        /// </summary>
        public virtual void InitializeBVMap()
        { }

        /// <summary>
        /// Voice call command result, carrying the open-dialog info and the user info data; empty
        /// here.
        /// </summary>
        public virtual void onVoiceCallCmd(int result, GARNEMEX_PUCFG_OpenDialog openDialogInfo, BVUserData.UserInfoData userInfoData)
        {
        }

        /// <summary>
        /// PU升级相关的反馈信息
        /// </summary>
        /// <param name="result"></param>
        public virtual void OnPuUpgrade(int result)
        { }

        #endregion
    }
}
