/*
 * Describes audio/video dialogs and routes native SDK callbacks for them to the UI thread.
 * DialogParam stores one dialog's settings: session, device, channel, play control, owner, media
 * direction, volume and call ID. It also checks its inputs and compares owners.
 * CuDialogEventHandler builds one delegate per native callback kind (media dialog, recording, GPS,
 * Tsp) in its constructor. Each callback copies any native data it points to into managed values,
 * then queues a matching proc* method on mainForm with BeginInvoke. The proc* methods notify
 * mainForm and then CuDialog or garnemexDialog, but the CuDialog and garnemexDialog handlers run
 * only while a default session exists.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Event;
using spPlugInterrelate_Entity;
using System.IO;

namespace SelraRix
{
    /// <summary>
    /// 音视频对话框参数
    /// </summary>
    public class DialogParam
    {
        /// <summary>
        /// 业务组件类Owner
        /// </summary>
        public class DialogOwner
        {
            /// <summary>
            /// 功能按钮枚举定义
            /// </summary>
            public enum BtnFunctonsEnum
            {
                /// <summary>
                /// Members take consecutive values from 0 in declaration order, so PLUG_RAILING is
                /// 7; inserting a member renumbers every member after it.
                /// </summary>
                VIDEO_PREVIEW = 0,//预览
                RECORD_CHECK,//录像检索
                RECORD_PLAY,//回放
                MAP_REVIEW,//地图检阅
                CONFERENCE_CONTROL,//会议控制
                PIC_COMPARE, //图像比对
                RECORD_PLAY_REMOTE, //远程回放
                PLUG_RAILING, //铁路插件
            };

            /// <summary>
            /// 会话组件标识
            /// </summary>
            private GlobalParam.ComponentType m_iMainType;

            /// <summary>
            /// 组件标识
            /// </summary>
            private int m_iOwnerType;

            /// <summary>
            /// 用户数据，根据组件ID的不同而不同
            /// 预览则是PicPanel，录像检索则是MainForm
            /// </summary>
            private object m_userData;

            /// <summary>
            /// 构造函数
            /// </summary>
            public DialogOwner()
            {
                // A new owner has Type -1 and a null Owner. EquelDialogOwner still treats two such
                // unset owners as equal when their ComponentType values match.
                m_iMainType = GlobalParam.ComponentType.Monior;
                m_iOwnerType = -1;
                m_userData = null;
            }

            /// <summary>
            /// 会话组件标识属性，主要为了文档视频用
            /// </summary>
            public GlobalParam.ComponentType ComponentType
            {
                set
                {
                    m_iMainType = value;
                }
                get
                {
                    return m_iMainType;
                }
            }

            /// <summary>
            /// 组件标识
            /// </summary>
            public int Type
            {
                set
                {
                    m_iOwnerType = value;
                }
                get
                {
                    return m_iOwnerType;
                }
            }

            /// <summary>
            /// 组件对象
            /// </summary>
            public object Owner
            {
                set
                {
                    m_userData = value;
                }
                get
                {
                    return m_userData;
                }
            }
        }

        /// <summary>
        /// Owners of the dialogs the monitor opens (m_dialogOwner.Type): the preview's user agents, a one-to-one chat.
        /// </summary>
        public enum OwnerType
        {
            /// <summary>
            /// Preview takes its number from CuDialog.DIALOG_TYPE, so it follows that enum, while
            /// P2PTalk is fixed at 4.
            /// </summary>
            Preview = CuDialog.DIALOG_TYPE.DIALOG_TYPE_VIDEOPUMONITOR,
            P2PTalk = 4
        }

        /// <summary>
        /// 全局类
        /// </summary>
        private GlobalParam m_globalParam;

        /// <summary>
        /// 会话名称
        /// </summary>
        private string m_sessionName;

        /// <summary>
        /// 名称
        /// </summary>
        private string m_name;

        /// <summary>
        /// 设备ID
        /// </summary>
        private string m_deviceId;

        /// <summary>
        /// ApplyId
        /// </summary>
        private int m_applyId;

        /// <summary>
        /// 通道号
        /// </summary>
        private int m_channelNo;

        /// <summary>
        /// 播放控件
        /// </summary>
        private Control m_playCtrl;

        /// <summary>
        /// Dialog的owner
        /// </summary>
        public DialogOwner m_dialogOwner;

        /// <summary>
        /// 指示会话媒体类型
        /// </summary>
        private int m_iMediaDir;

        /// 会议的 UUID
        private string m_callID;

        /// <summary>
        /// 指示会话音量
        /// </summary>
        private int m_iVolume;

        /// <summary>
        /// 会话名称
        /// </summary>
        public string SessionName
        {
            set
            {
                m_sessionName = value;
            }
            get
            {
                return m_sessionName;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            set
            {
                m_name = value;
            }
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// 设备ID
        /// </summary>
        public string DeviceID
        {
            set
            {
                m_deviceId = value;
            }
            get
            {
                return m_deviceId;
            }
        }

        /// <summary>
        /// ApplyId
        /// </summary>
        public int ApplyId
        {
            set
            {
                m_applyId = value;
            }
            get
            {
                return m_applyId;
            }
        }

        /// <summary>
        /// 通道号
        /// </summary>
        public int ChannelNo
        {
            set
            {
                m_channelNo = value;
            }
            get
            {
                return m_channelNo;
            }
        }

        /// <summary>
        /// 播放控件
        /// </summary>
        public Control PlayControl
        {
            set
            {
                m_playCtrl = value;
            }
            get
            {
                return m_playCtrl;
            }
        }

        /// <summary>
        /// 指示对话是透传还是媒体
        /// </summary>
        public int MediaDirection
        {
            set
            {
                m_iMediaDir = value;
            }
            get
            {
                return m_iMediaDir;
            }
        }

        /// <summary>
        /// 会话音量，未设置时为50
        /// </summary>
        public int PlayBackVolume
        {
            set
            {
                m_iVolume = value;
            }
            get
            {
                // Any stored value that is not positive reads as 50: setting 0 or -3 reads back
                // 50, while setting 70 reads back 70.
                return m_iVolume > 0 ? m_iVolume : 50;
            }
        }
        /// <summary>
        /// The constructor sets this to string.Empty, so it is null only if a caller assigns null.
        /// </summary>
        public string CallID
        {
            set
            {
                m_callID = value;
            }
            get
            {
                return m_callID;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="globalParam">全局对象</param>
        public DialogParam(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
            // The default direction 2 has neither bit 4 nor bit 8 set, so IsTalkOnly returns false
            // until MediaDirection is changed.
            m_iMediaDir = 2;
            // The owner object exists from construction, so the null check in EquelDialogOwner
            // fails on this side only if a caller sets the public field to null.
            m_dialogOwner = new DialogOwner();
            m_callID = string.Empty;
        }

        /// <summary>
        /// 设置会话基本参数
        /// </summary>
        /// <param name="szSessionName">会话名称</param>
        /// <param name="szDeviceID">设备ID</param>
        /// <param name="iChannelNo">会话对应的通道号</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool SetDialogBasic(string szSessionName, string szDeviceID, int iChannelNo)
        {
            // An empty name or device ID returns false; a null one throws NullReferenceException
            // here, because Length is read before any null test.
            if (szSessionName.Length <= 0 || szDeviceID.Length <= 0)
            {
                return false;
            }

            //检查一下通道号的合法性
            if (iChannelNo < 0 || iChannelNo > 66047)
            {
                return false;
            }

            // The fields are assigned only after both checks pass, so a rejected call leaves the
            // earlier values as they were. The channel range is 0 to 66047 inclusive: 66047 is
            // accepted and 66048 returns false.
            SessionName = szSessionName;
            DeviceID = szDeviceID;
            ChannelNo = iChannelNo;

            return true;
        }

        /// <summary>
        /// 设置会话播放窗口
        /// </summary>
        /// <param name="playCtrl">播放窗口</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool SetDialogControl(Control playCtrl)
        {
            // The assignment happens before the test, so passing null clears the stored control
            // and then returns false.
            if ((m_playCtrl = playCtrl) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 设置会话参数，目前为空，都在外部对应到各自的ALZ对象设置
        /// </summary>
        /// <returns>成功返回true，失败返回false</returns>
        public bool SetDialogParam()
        {
            // Stores nothing and always succeeds.
            return true;
        }

        /// <summary>
        /// 判断彼此是否是同一个拥有者，即某一个是否使用另一个，基本是通道播放页面个参数对应的
        /// </summary>
        /// <param name="dialogOwner">会话拥有者</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool EquelDialogOwner(DialogOwner dialogOwner)
        {
            if (dialogOwner == null || this.m_dialogOwner == null)
            {
                return false;
            }

            // The owners match only if ComponentType, Type and Owner all agree, and they are
            // checked in that order.
            if (this.m_dialogOwner.ComponentType != dialogOwner.ComponentType)
            {
                return false;
            }

            if (this.m_dialogOwner.Type != dialogOwner.Type)
            {
                return false;
            }

            // Owner is typed object, so the comparison is by reference. Two null owners count as
            // equal, while a null owner against a non-null one returns false.
            if (this.m_dialogOwner.Owner != null || dialogOwner.Owner != null)
            {
                if (this.m_dialogOwner.Owner != dialogOwner.Owner)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 判断会话是否支持透传但没有媒体的情况
        /// </summary>
        /// <returns>成功返回true，失败返回false</returns>
        public bool IsTalkOnly()
        {
            // Both bits must be set: 12 (4|8) returns true, 4 or 8 alone returns false, and the
            // default 2 returns false.
            if ((m_iMediaDir & 4) == 4
                && (m_iMediaDir & 8) == 8)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// 音视频对话框事件对象
    /// </summary>
    public class CuDialogEventHandler
    {
        /// <summary>
        /// 媒体会话事件回调函数
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="eventCode">事件码</param>
        /// <param name="errorCode">错误码</param>
        /// <param name="mediaDir">媒体方向</param>
        public delegate void GARNEMEX_Dialog_OnDialogEvent(IntPtr dialog, int eventCode, int errorCode, int mediaDir);

        /// <summary>
        /// 解码后数据回调函数
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="mediaType">媒体类型</param>
        /// <param name="pts">媒体输入pts</param>
        public delegate void GARNEMEX_Dialog_OnRenderEvent(IntPtr dialog, int mediaType, Int64 pts);

        /// <summary>
        /// 录像事件回调函数
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="eventCode">事件码</param>
        /// <param name="errorCode">错误码</param>
        /// <param name="fileName">录像文件名(相对路径)</param>
        /// <param name="timeStamp">事件时间戳，单位：64位UTC时间，开1970年1月1日0时0分0秒到现在的微秒数</param>
        public delegate void GARNEMEX_Dialog_OnStorageEvent(IntPtr dialog, int eventCode, int errorCode, IntPtr fileName, Int64 timeStamp);

        /// <summary>
        /// Gps会话数据回调
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="data">Gps结构</param>
        public delegate void GARNEMEX_GpsDialog_OnData(IntPtr dialog, IntPtr data);

        /// <summary>
        /// gps会话事务回调
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="eventCode">事件码（BradgeTalkEventType_E）</param>
        /// <param name="pParam">事件参数指向的结构体（GARNEMEX_Event_Common）</param>
        public delegate void GARNEMEX_GpsDialog_OnEvent(IntPtr dialog, int eventCode, IntPtr pParam);

        /// <summary>
        /// 透传会话数据回调函数
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="data">数据</param>
        /// <param name="len">数据长度</param>
        public delegate void GARNEMEX_TspDialog_OnData(IntPtr dialog, IntPtr data, int len);

        /// <summary>
        /// 透传会话事件回调函数
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="eventCode">事件码</param>
        /// <param name="pParam">指向对应的结构体，结构体内容根据时间不同而不同（结构体BVCU_Event_Common）</param>
        public delegate void GARNEMEX_TspDialog_OnEvent(IntPtr dialog, int eventCode, IntPtr pParam);

        /// <summary>
        /// Each public callback delegate is created once and kept in a field, so it stays
        /// referenced for as long as this handler does.
        /// </summary>
        public CuDialogEventHandler(CuDialog cudialog, GlobalParam global)
        {
            m_cuDialog = cudialog;
            m_globalParam = global;

            dialog_OnDialogEvent = new GARNEMEX_Dialog_OnDialogEvent(Dialog_OnDialogEvent);
            dialog_OnStorageEvent = new GARNEMEX_Dialog_OnStorageEvent(Dialog_OnStorageEvent);

            gpsDialog_OnEvent = new GARNEMEX_GpsDialog_OnEvent(GpsDialog_OnEvent);
            gpsDialog_OnData = new GARNEMEX_GpsDialog_OnData(GpsDialog_OnData);

            tspDialog_OnEvent = new GARNEMEX_TspDialog_OnEvent(TspDialog_OnEvent);
            tspDialog_OnData = new GARNEMEX_TspDialog_OnData(TspDialog_OnData);
        }

        /// <summary>
        /// 媒体对话事件处理函数
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="eventCode">事件码</param>
        /// <param name="errorCode">错误码</param>
        /// <param name="mediaDir">会话方向</param>
        private void procDialogEvent(IntPtr dialog, int eventCode, int errorCode, int mediaDir)
        {
            // The form is notified of every event, even when no default session exists.
            if (m_globalParam != null && m_globalParam.mainForm != null)
            {
                m_globalParam.mainForm.OnAudioVideoDialogEvent(dialog,
                    (DialogEventType)eventCode,
                    (ResultValue)errorCode,
                    GARNEMEXMediaDir.Convert(mediaDir));
            }

            // Without a default session, the CuDialog handlers below are skipped.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            switch (eventCode)
            {
                // For REQUEST, an errorCode of 0 reports the dialog as opened; any other code is
                // passed to onOpenDialogFailed.
                case (int)DialogEventType.REQUEST://打开会话成功和失败分别处理。
                    if (errorCode == 0)
                    {
                        m_cuDialog.onOpenDialogOk(dialog);
                    }
                    else
                    {
                        m_cuDialog.onOpenDialogFailed(dialog, errorCode);
                    }
                    break;
                case (int)DialogEventType.CLOSE://关闭会话。
                    m_cuDialog.onCloseDialog(dialog);
                    break;
                // Code 2 is matched by its literal value. errorCode and mediaDir are passed to
                // onUpdateDialog unconverted.
                case 2://更新会话。
                    m_cuDialog.onUpdateDialog(dialog, errorCode, mediaDir);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 媒体对话事件，如打开请求结果，关闭请求等
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="eventCode">事件码</param>
        /// <param name="errorCode">错误码</param>
        /// <param name="mediaDir">会话方向</param>
        private void Dialog_OnDialogEvent(IntPtr dialog, int eventCode, int errorCode, int mediaDir)
        {
            // The event is dropped when there is no main form or its window handle doesn't exist
            // yet. BeginInvoke only queues procDialogEvent on the UI thread and returns without
            // waiting.
            if (m_globalParam.mainForm != null &&
                m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleDialogEvent == null)
                {
                    // The UI-side delegate is created on the first event and reused for every
                    // later one.
                    deleDialogEvent = new GARNEMEX_Dialog_OnDialogEvent(procDialogEvent);
                }

                m_globalParam.mainForm.BeginInvoke(deleDialogEvent, new object[]
                        { dialog, eventCode, errorCode,mediaDir});
            }

        }

        /// <summary>
        /// 录像文件名缓冲区
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct FileNameBytes
        {
            /// <summary>
            /// PtrToStructure copies exactly 256 bytes from the native pointer into this array,
            /// including any bytes after the name's terminator.
            /// </summary>
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] fileName;
        }

        /// <summary>
        /// 录像事件处理函数
        /// </summary>
        /// <param name="dialog">会话id</param>
        /// <param name="eventCode">事件</param>
        /// <param name="errorCode">错误码</param>
        /// <param name="fileName">文件名</param>
        /// <param name="timeStamp">时间戳</param>
        private delegate void OnStorageEvent(IntPtr dialog, int eventCode, int errorCode, string fileName, Int64 timeStamp);
        /// <summary>
        /// Runs on the UI thread. Any non-zero errorCode reports a failure whatever the event code,
        /// and the close (6) and open (5) branches below run only when errorCode is 0.
        /// </summary>
        private void procStorageEvent(IntPtr dialog, int eventCode, int errorCode, string fileName, Int64 timeStamp)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (errorCode != 0)//意外停止录像会走这个流程。
            {
                m_cuDialog.onStorageFailed(fileName);
            }

            if (eventCode == 6 && errorCode == 0)//正常停止录像走这个流程。
            {
                // timeStamp is in microseconds since 1970 UTC. Multiplying by 10 gives
                // 100-nanosecond ticks, so a timeStamp of 1,000,000 becomes 10,000,000 ticks,
                // which is one second after the epoch.
                Int64 timeValue = timeStamp * 10;
                try
                {
                    DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
                    TimeSpan tp = new TimeSpan(timeValue);
                    // The zone's BaseUtcOffset is the standard offset, with no daylight-saving
                    // adjustment. If the sum falls outside DateTime's range, the addition throws
                    // and the catch uses the current local time instead.
                    dt = dt + tp + System.TimeZoneInfo.Local.BaseUtcOffset;
                    m_cuDialog.onStorageClose(fileName, dt);
                }
                catch
                {
                    m_cuDialog.onStorageClose(fileName, DateTime.Now);
                }
            }

            if (eventCode == 5 && errorCode == 0)//开始录像走这个流程。
            {
                Int64 timeValue = timeStamp * 10;//单位：100纳秒
                // A recording start for a dialog that garnemexDialog doesn't know is dropped
                // without calling onStorageOpen.
                CuDialog.Dialog pDialog = m_globalParam.garnemexDialog.getDialog(dialog);
                if (pDialog == null)
                {
                    return;
                }

                try
                {
                    DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
                    TimeSpan tp = new TimeSpan(timeValue);
                    dt = dt + tp + System.TimeZoneInfo.Local.BaseUtcOffset;
                    m_cuDialog.onStorageOpen(pDialog, fileName, dt);
                }
                catch
                {
                    m_cuDialog.onStorageOpen(pDialog, fileName, DateTime.Now);
                }
            }
        }

        /// <summary>
        /// 录像事件处理函数
        /// </summary>
        /// <param name="dialog">会话id</param>
        /// <param name="eventCode">事件</param>
        /// <param name="errorCode">错误码</param>
        /// <param name="fileNamePtr">文件名</param>
        /// <param name="timeStamp">时间戳</param>
        private void Dialog_OnStorageEvent(IntPtr dialog, int eventCode, int errorCode, IntPtr fileNamePtr, Int64 timeStamp)//录像对话事件，如打开请求结果，关闭请求等
        {
            #region 修改C#中文件路径识别不到.mp4后缀问题。

            // Runs on the native caller's thread and reads the file name synchronously, before
            // anything is queued.
            FileNameBytes FileDate = (FileNameBytes)Marshal.PtrToStructure(fileNamePtr, typeof(FileNameBytes));

            // The suffix defaults to .mkv and becomes .mp4 only if that text appears anywhere in
            // the decoded buffer.
            string suffix = ".mkv";

            // The whole 256-byte array is decoded, so the string still holds the terminator and
            // whatever bytes follow it.
            string StorageName = System.Text.Encoding.UTF8.GetString(FileDate.fileName);


            if (StorageName.Contains(".mp4"))
            {
                suffix = ".mp4";
            }

            int index = StorageName.IndexOf(suffix);

            // The suffix must appear after position 0. A missing suffix, or a name that starts
            // with it, ends the callback without notifying anyone.
            if (index > 0)
            {
                index = index + suffix.Length;
            }
            else
            {
                return;
            }

            // The name is cut right after the suffix. For example, "D:/rec/cam.mkv" followed by
            // zero bytes becomes "D:/rec/cam.mkv", and a single '\0' is then appended.
            string fileName = StorageName.Substring(0, index);


            // The terminator is part of the bytes later copied back to the native buffer, and it
            // is also part of the name handed to procStorageEvent.
            fileName = fileName + '\0';
            #endregion

            // A successful event 4 rewrites the native file name in place and returns, so that
            // event is never forwarded to the UI thread.
            if (eventCode == 4 && errorCode == 0)
            {
                CuDialog.Dialog pDialog = m_globalParam.garnemexDialog.getDialog(dialog);
                if (pDialog == null)
                {
                    return;
                }

                #region 获取日期与通道号，修改录像文件名
                // This uses the same microsecond-to-local-time conversion as procStorageEvent, and
                // the result is used only to name the date folder.
                Int64 tValue = timeStamp * 10;
                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
                TimeSpan tp = new TimeSpan(tValue);
                dt = dt + tp + System.TimeZoneInfo.Local.BaseUtcOffset;

                int index1 = fileName.LastIndexOf('\\');
                int index2 = fileName.LastIndexOf('/');
                // The name must contain a '\\' or a '/'. With neither, indexL is -1 and the
                // Substring calls below throw.
                int indexL = index1 > index2 ? index1 : index2;//获取最后一个'\' 的index

                string realName1 = fileName.Substring(0, indexL);
                string realName2 = fileName.Substring(indexL + 1);

                // The folder is named year-month-day with month and day padded to two digits, so
                // month 3, day 5 gives "-03-05". It is always joined with a backslash, whatever
                // separator the path used.
                realName1 = realName1 + "\\" + dt.Year + "-" + dt.Month.ToString().PadLeft(2, '0') + "-" + dt.Day.ToString().PadLeft(2, '0');

                // If the folder can't be created, the callback returns and the native name keeps
                // its original path.
                if (!Directory.Exists(realName1))
                {
                    try
                    {
                        Directory.CreateDirectory(realName1);
                    }
                    catch
                    {
                        return;
                    }
                }

                fileName = realName1 + "\\" + realName2;//最终文件路径

                #region 对录像文件重命名加上通道号

                // Replace inserts "_" plus the channel's parent name before every occurrence of
                // the suffix in the whole path. For example, "...\\cam.mkv\0" with name "Ch1"
                // becomes "...\\cam_Ch1.mkv\0".
                string end = "_" + pDialog.channel.parent.Name + suffix;
                fileName = fileName.Replace(suffix, end);

                byte[] destData = System.Text.Encoding.UTF8.GetBytes(fileName);
                // The rewritten UTF-8 name is written back in place, so it must fit in the native
                // buffer's 256 bytes; otherwise the native name stays unchanged.
                if (destData.Length > FileDate.fileName.Length)
                {
                    return;
                }
                // Only destData.Length bytes at the start of the native buffer are overwritten.
                // The included '\0' ends the new name, so bytes left over from the old name after
                // it are not part of the string.
                Marshal.Copy(destData, 0, fileNamePtr, destData.Length);

                #endregion

                #endregion
                return;
            }

            #region 修改C#中文件路径识别不到.mp4后缀问题。
            // On this path the buffer has not been written, so decoding it again with the same
            // suffix gives the same trimmed name as the first pass.
            StorageName = System.Text.Encoding.UTF8.GetString(FileDate.fileName);

            index = StorageName.IndexOf(suffix);

            if (index > 0)
            {
                index = index + suffix.Length;
            }
            else
            {
                return;
            }


            fileName = StorageName.Substring(0, index);


            fileName = fileName + '\0';
            #endregion

            // The forwarded fileName still ends with '\0', so procStorageEvent and the CuDialog
            // handlers receive it with that character.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleStorageEvent == null)
                {
                    deleStorageEvent = new OnStorageEvent(procStorageEvent);
                }

                m_globalParam.mainForm.BeginInvoke(deleStorageEvent, new object[] { 
                            dialog, eventCode, errorCode, fileName, timeStamp });
            }


        }
        #region GPS

        /// <summary>
        /// Gps数据处理函数
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="data">Gps结构</param>
        private delegate void OnGpsDialogData(IntPtr dialog, GARNEMEX_PUCFG_GPSData data);
        /// <summary>
        /// Runs on the UI thread. The form is notified before garnemexDialog, and both are skipped
        /// when no default session exists.
        /// </summary>
        private void procGpsDialogData(IntPtr dialog, GARNEMEX_PUCFG_GPSData data)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_globalParam.mainForm.OnGARNEMEXGetGpsData(dialog, data);
            m_globalParam.garnemexDialog.onGetGpsData(dialog, data);
        }
        private void GpsDialog_OnData(IntPtr dialog, IntPtr data)
        {
            // A null data pointer is ignored without any notification.
            if (data == IntPtr.Zero)
            {
                return;
            }

            if (m_globalParam.mainForm != null &&
                 m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleGpsDialogData == null)
                {
                    deleGpsDialogData = new OnGpsDialogData(procGpsDialogData);
                }

                // The GPS structure is copied while still inside the native callback, so the
                // queued UI call carries its own copy instead of the pointer.
                GARNEMEX_PUCFG_GPSData GpsData = (GARNEMEX_PUCFG_GPSData)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_GPSData));
                m_globalParam.mainForm.BeginInvoke(deleGpsDialogData,
                                    new object[] { dialog, GpsData });
            }
        }

        /// <summary>
        /// GPS对话事件处理函数
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="eventCode">事件类型</param>
        /// <param name="pParam">事件参数</param>
        
        private delegate void OnGpsDialogEvent(IntPtr dialog, int eventCode, GARNEMEX_Event_Common pParam);
        private void procGpsDialogEvent(IntPtr dialog, int eventCode, GARNEMEX_Event_Common pParam)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            
            // The form is told about every GPS event; only errorCode from the copied parameter
            // structure is passed on.
            m_globalParam.mainForm.OnGARNEMEXGpsEvent(dialog, (DialogEventType)eventCode,
                (ResultValue)pParam.errorCode);

            // Open success or failure is reported only for REQUEST events on a dialog that
            // garnemexDialog doesn't already hold. CLOSE is reported whether or not the dialog is
            // known.
            if (m_globalParam.garnemexDialog.getDialog(dialog) == null && eventCode == (int)DialogEventType.REQUEST)//打开GPS成功和失败分别处理。
            {
                if (pParam.errorCode == 0)
                {
                    m_globalParam.garnemexDialog.onOpenGpsDialogOk(dialog);
                }
                else
                {
                    m_globalParam.garnemexDialog.onOpenGpsDialogFailed(dialog, pParam.errorCode);
                }
            }
            if (eventCode == (int)DialogEventType.CLOSE)//关闭GPS。
            {
                m_globalParam.garnemexDialog.onGpsDialogBeClosed(dialog);
            }
        }
        private void GpsDialog_OnEvent(IntPtr dialog, int eventCode, IntPtr pParam)
        {
            if (m_globalParam.mainForm != null &&
                m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleGpsDialogEvent == null)
                {
                    deleGpsDialogEvent = new OnGpsDialogEvent(procGpsDialogEvent);
                }

                // The event parameter structure is copied before BeginInvoke, for the same reason
                // as the GPS data.
                GARNEMEX_Event_Common Param = (GARNEMEX_Event_Common)Marshal.PtrToStructure(pParam, typeof(GARNEMEX_Event_Common));
                m_globalParam.mainForm.BeginInvoke(deleGpsDialogEvent, new object[] { 
                                dialog,eventCode,Param});
            }


        }
        #endregion

        #region 透传

        /// <summary>
        /// 透传数据处理函数
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="data">数据</param>
        private delegate void OnTspDialogData(IntPtr dialog, Byte[] data);
        private void procTspDialogData(IntPtr dialog, Byte[] data)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_globalParam.mainForm.OnGARNEMEXGetTspData(dialog, data);
            m_globalParam.garnemexDialog.onGetTspData(dialog, data);
        }
        private void TspDialog_OnData(IntPtr dialog, IntPtr data, int len)
        {
            // A null pointer or a non-positive length is ignored.
            if (data == IntPtr.Zero || len <= 0)
            {
                return;
            }

            if (m_globalParam.mainForm != null &&
                 m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleTspDialogData == null)
                {
                    deleTspDialogData = new OnTspDialogData(procTspDialogData);
                }

                // Exactly len bytes are copied into a new array, so the UI handlers get data that
                // is independent of the native buffer.
                byte[] out_data = new byte[len];
                Marshal.Copy(data, out_data, 0, out_data.Length);
                m_globalParam.mainForm.BeginInvoke(deleTspDialogData,
                                    new object[] { dialog, out_data });
            }
        }
        
        /// <summary>
        /// 透传对话事件处理函数
        /// </summary>
        /// <param name="dialog">会话ID</param>
        /// <param name="eventCode">事件类型</param>
        /// <param name="pParam">事件参数</param>
         private delegate void OnTspDialogEvent(IntPtr dialog, int eventCode, GARNEMEX_Event_Common pParam);
         private void procTspDialogEvent(IntPtr dialog, int eventCode, GARNEMEX_Event_Common pParam)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }


            m_globalParam.mainForm.OnGARNEMEXGetTspEvent(dialog,
                (DialogEventType)eventCode,
                (ResultValue)pParam.errorCode);

            // As with GPS, open results are reported only for REQUEST events on a dialog
            // garnemexDialog doesn't know yet, and a failed open reports no error code.
            if (m_globalParam.garnemexDialog.getDialog(dialog) == null && eventCode == (int)DialogEventType.REQUEST)//打开透传成功和失败分别处理。
            {
                if (pParam.errorCode == 0)
                {
                    m_globalParam.garnemexDialog.onOpenTspDialogOk(dialog);
                }
                else
                {
                    m_globalParam.garnemexDialog.onOpenTspDialogFailed(dialog);
                }
            }
            if (eventCode == (int)DialogEventType.CLOSE)//关闭透传。
            {
                // A close reports true only when errorCode is 0; every other code reports false.
                m_globalParam.garnemexDialog.onGetCloseDialogResult(pParam.errorCode == 0 ? true : false);
            }
        }
         private void TspDialog_OnEvent(IntPtr dialog, int eventCode, IntPtr pParam)
        {
            if (m_globalParam.mainForm != null &&
                m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleTspDialogEvent == null)
                {
                    deleTspDialogEvent = new OnTspDialogEvent(procTspDialogEvent);
                }

                // The structure is copied on the callback thread before being queued for
                // procTspDialogEvent.
                GARNEMEX_Event_Common Param = (GARNEMEX_Event_Common)Marshal.PtrToStructure(pParam, typeof(GARNEMEX_Event_Common));
                m_globalParam.mainForm.BeginInvoke(deleTspDialogEvent, new object[] { 
                                dialog,eventCode,Param});



            }
        }

        #endregion

        // 私有变量
        private CuDialog m_cuDialog;//会话交换类

        private GlobalParam m_globalParam;//全局参数

        // 透传会话。
        public GARNEMEX_TspDialog_OnData tspDialog_OnData;
        /// <summary>
        /// Each private dele* delegate is created by the first callback of its kind and then reused
        /// for every BeginInvoke of that kind.
        /// </summary>
        private OnTspDialogData deleTspDialogData;
        public GARNEMEX_TspDialog_OnEvent tspDialog_OnEvent;
        private OnTspDialogEvent deleTspDialogEvent;

        // GPS会话。
        public GARNEMEX_GpsDialog_OnData gpsDialog_OnData;
        private OnGpsDialogData deleGpsDialogData;
        public GARNEMEX_GpsDialog_OnEvent gpsDialog_OnEvent;
        private OnGpsDialogEvent deleGpsDialogEvent;

        // 会话。
        public GARNEMEX_Dialog_OnDialogEvent dialog_OnDialogEvent;
        /// <summary>
        /// deleDialogEvent shares the native delegate type but wraps procDialogEvent, which is the
        /// UI-thread half of Dialog_OnDialogEvent.
        /// </summary>
        private GARNEMEX_Dialog_OnDialogEvent deleDialogEvent;
        public GARNEMEX_Dialog_OnStorageEvent dialog_OnStorageEvent;
        private OnStorageEvent deleStorageEvent;
    }
}
