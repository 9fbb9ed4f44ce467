using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using spPlugInterrelate_Cmd;
using static SelraRix.CuSession;

namespace SelraRix
{
    /// <summary>
    /// The media dialogs the monitor opens on channels: browsing (video and sound into a play window),
    /// talking to a device, broadcasting (propaganda), and the GPS and serial-port dialogs. It opens
    /// them through the SDK, keeps them while they live, follows their events (CuDialogEventHandler)
    /// and tells the program through CuToInterface. A dialog whose device goes offline or whose server
    /// disconnects stays listed with no handle, and is opened again when the device comes back.
    /// </summary>
    public class CuDialog
    {
        /// <summary>
        /// Which dialog of a channel a lookup means: any, the browsing one, or the talk.
        /// </summary>
        public enum EDlgOpenType
        {
            DEFAULT = 0,
            DLGTYPE_UNKNOWN = DEFAULT,
            EDOT_NONE = DEFAULT,
            DLG_OPEN_TYPE_NORMAL = 1,
            TYPE_DLG_OPEN_NORMAL = DLG_OPEN_TYPE_NORMAL,
            DO_BROWSE = DLG_OPEN_TYPE_NORMAL,
            EDOT_BROWSE = DLG_OPEN_TYPE_NORMAL,
            EDOT_VIDEO = DLG_OPEN_TYPE_NORMAL,
            DLG_OPEN_TYPE_AS_HELPING = DLG_OPEN_TYPE_NORMAL,
            DO_TALK = 2,
            EDOT_SPEAK = DO_TALK
        }

        /// <summary>
        /// Owner types of a dialog (DialogParam.DialogOwner.Type).
        /// </summary>
        public enum DIALOG_TYPE
        {
            DIALOG_TYPE_VIDEOPUMONITOR = 1
        }

        /// <summary>
        /// Who a talk goes to.
        /// </summary>
        public enum SPMONITOR_DIALOG_TO
        {
            DIALOG_TO_SERVER = 1
        }

        /// <summary>
        /// One open (or waiting) dialog.
        /// </summary>
        public class Dialog
        {
            public IntPtr dialog = IntPtr.Zero;
            public Channel channel;
            /// <summary>
            /// The program's play window the video is shown in; null for a talk or a GPS dialog.
            /// </summary>
            public Control playDialog;
            public BVSDKAdapter.AVDirection m_dialogDir;
            public EDlgOpenType openType = EDlgOpenType.DLG_OPEN_TYPE_NORMAL;
            public int m_iSourceType;
            public int playbackVolume;
            /// <summary>
            /// The dialog has been opened (its open event came).
            /// </summary>
            public bool openOnce;
            /// <summary>
            /// The dialog waits for its server to come back.
            /// </summary>
            public bool onRetry;
            public bool recording;
            public int fileDuration;
            public int fileStorageFormat;
            public string localPath = "";
            public DateTime recordBegin;
            public string recordFile; // the file its recording writes, as the storage events name it
        }

        private GlobalParam m_globalParam;
        private CuDialogEventHandler m_eventHandler;
        private ArrayList m_dialogList = new ArrayList();
        private ArrayList m_gpsDialogList = new ArrayList();
        private ArrayList m_propagandaList = new ArrayList();
        private Dialog m_speakDialog;

        /// <summary>
        /// The source (OPENDIALOGTYPE flags) of the dialog opened last.
        /// </summary>
        public int m_iSourceType;

        public CuDialog(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
            m_eventHandler = new CuDialogEventHandler(this, globalParam);
            PTZSpeed = 5;
        }

        #region lists
        public ArrayList DialogList
        {
            get { return m_dialogList; }
        }

        public ArrayList GpsDialogList
        {
            get { return m_gpsDialogList; }
        }

        public int DialogCount
        {
            get { return m_dialogList.Count; }
        }

        /// <summary>
        /// The talk in progress; null when there is none.
        /// </summary>
        public Dialog SpeakDialog
        {
            get { return m_speakDialog; }
        }

        /// <summary>
        /// The last talk was refused because another user talks to the device.
        /// </summary>
        public bool TalkPuInuseByOther { get; private set; }

        /// <summary>
        /// Speed of the camera moves (1 to 10).
        /// </summary>
        public int PTZSpeed { get; set; }

        /// <summary>
        /// Some dialog waits to be opened again.
        /// </summary>
        public bool NeedRetryDialog
        {
            get
            {
                foreach (Dialog dlg in m_dialogList)
                {
                    if (dlg.dialog == IntPtr.Zero)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private static bool SameChannel(Channel a, Channel b)
        {
            return a != null && b != null && a.parent != null && b.parent != null && a.channelNo == b.channelNo
                && string.Equals(a.parent.id, b.parent.id, StringComparison.OrdinalIgnoreCase)
                && (a.parent.parent == null || b.parent.parent == null || a.parent.parent.Name == b.parent.parent.Name);
        }

        private static bool IsType(Dialog dlg, EDlgOpenType type)
        {
            return type == EDlgOpenType.DEFAULT || dlg.openType == type;
        }

        public Dialog getDialog(Channel channel, EDlgOpenType type)
        {
            foreach (Dialog dlg in m_dialogList)
            {
                if (SameChannel(dlg.channel, channel) && IsType(dlg, type))
                {
                    return dlg;
                }
            }
            return null;
        }

        public Dialog getDialog(string sessionName, string puId, int channelNo)
        {
            foreach (Dialog dlg in m_dialogList)
            {
                Channel channel = dlg.channel;
                if (channel != null && channel.parent != null && channel.channelNo == channelNo
                    && string.Equals(channel.parent.id, puId, StringComparison.OrdinalIgnoreCase)
                    && (channel.parent.parent == null || channel.parent.parent.Name == sessionName))
                {
                    return dlg;
                }
            }
            return null;
        }

        /// <summary>
        /// The dialog that plays in the window, or null.
        /// </summary>
        public Dialog getDialog(Control playDialog)
        {
            foreach (Dialog dlg in m_dialogList)
            {
                if (playDialog != null && dlg.playDialog == playDialog)
                {
                    return dlg;
                }
            }
            return null;
        }

        /// <summary>
        /// The dialog (browse, talk, GPS or broadcast) with this SDK handle.
        /// </summary>
        public Dialog getDialog(IntPtr hDialog)
        {
            if (hDialog == IntPtr.Zero)
            {
                return null;
            }
            foreach (ArrayList list in new ArrayList[] { m_dialogList, m_gpsDialogList, m_propagandaList })
            {
                foreach (Dialog dlg in list)
                {
                    if (dlg.dialog == hDialog)
                    {
                        return dlg;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// "device name(id) channel name" for the messages.
        /// </summary>
        public string getDialogString(Dialog dlg)
        {
            if (dlg == null || dlg.channel == null || dlg.channel.parent == null)
            {
                return "";
            }
            return dlg.channel.parent.Name + "(" + dlg.channel.parent.id + ") " + dlg.channel.channelName;
        }
        #endregion

        #region open, update, close
        private static int MediaDirOf(BVSDKAdapter.AVDirection dir)
        {
            return BVSDKAdapter.GetAVDirectionInt(dir);
        }

        private GARNEMEX_DialogControlParam_Network NetworkParam()
        {
            GARNEMEX_DialogControlParam_Network network = new GARNEMEX_DialogControlParam_Network();
            network.iTimeOut = m_globalParam.config.ServerTimeoutSec * 1000;
            network.iDelayMax = m_globalParam.config.DialogMaxDelay;
            network.iDelayMin = m_globalParam.config.DialogMinDelay;
            network.iDelayVsSmooth = m_globalParam.config.DialogSmoothVsDelay;
            return network;
        }

        /// <summary>
        /// Asks the SDK for the dialog of dlg's channel in dlg's direction, into its play window.
        /// </summary>
        private bool openSdkDialog(Dialog dlg)
        {
            Pu pu = dlg.channel.parent;
            if (pu == null || pu.parent == null)
            {
                return false;
            }
            IntPtr hWnd = IntPtr.Zero;
            GARNEMEX_Rect rect = new GARNEMEX_Rect();
            Control window = dlg.playDialog;
            if (window != null)
            {
                hWnd = window.Handle;
                rect.right = window.Width;
                rect.bottom = window.Height;
            }
            GARNEMEX_DialogControlParam_Network network = NetworkParam();
            IntPtr hDialog = IntPtr.Zero;
            int ret = BVSDKAdapter.ManagedLayer_CuOpenDialog(m_globalParam.garnemexSdkHandle, ref hDialog, pu.parent.session,
                Encoding.UTF8.GetBytes(pu.id), dlg.channel.channelNo, hWnd, ref rect, MediaDirOf(dlg.m_dialogDir), dlg.playbackVolume,
                ref network, m_eventHandler.dialog_OnDialogEvent, m_eventHandler.dialog_OnStorageEvent);
            if (!BVSDKAdapter.SUCCEEDED(ret))
            {
                LogUtility.Logger.Error("打开会话失败 " + getDialogString(dlg) + " " + ret);
                return false;
            }
            dlg.dialog = hDialog;
            dlg.onRetry = false;
            return true;
        }

        /// <summary>
        /// Opens (or opens again) the channel's dialog into playDialog: video and sound as the
        /// channel's transfer flags say, and, with bTalk, the talk too; the recording settings are
        /// applied once it is open. The dialog is listed even when the device is offline, and opens
        /// when it comes back.
        /// </summary>
        public Dialog createNewDialog(Channel channel, Control playDialog, int playbackVolume, int fileDuration,
            int fileStorageFormat, string localPath, bool bTalk, int sourceType)
        {
            Dialog dlg = getDialog(channel, EDlgOpenType.DLG_OPEN_TYPE_NORMAL);
            if (dlg != null && dlg.dialog != IntPtr.Zero)
            {
                BVSDKAdapter.ManagedLayer_CuCloseDialog(m_globalParam.garnemexSdkHandle, dlg.dialog);
                dlg.dialog = IntPtr.Zero;
            }
            if (dlg == null)
            {
                dlg = new Dialog();
                m_dialogList.Add(dlg);
            }
            dlg.channel = channel;
            dlg.playDialog = playDialog;
            dlg.playbackVolume = playbackVolume;
            dlg.fileDuration = fileDuration;
            dlg.fileStorageFormat = fileStorageFormat;
            dlg.localPath = localPath ?? "";
            dlg.recording = fileDuration > 0 && dlg.localPath.Length > 0;
            dlg.m_iSourceType = sourceType;
            dlg.openOnce = false;
            m_iSourceType = sourceType;
            BVSDKAdapter.AVDirection dir = new BVSDKAdapter.AVDirection();
            dir.videoRecv = channel.video && channel.videoTrans && channel.avDirection.videoRecv;
            dir.audioRecv = channel.audio && channel.audioTrans && channel.avDirection.audioRecv;
            dir.audioSnd = bTalk && channel.avDirection.audioRecv;
            dlg.m_dialogDir = dir;
            if (bTalk)
            {
                m_speakDialog = dlg;
            }
            channel.beginTrans = true;
            if (channel.onlineStatus)
            {
                openSdkDialog(dlg);
            }
            return dlg;
        }

        /// <summary>
        /// Changes what the channel's dialog carries; false when the dialog is not open or the SDK
        /// refuses.
        /// </summary>
        public bool updateDialog(Channel channel, bool audio, bool video, EDlgOpenType type, int reserved)
        {
            Dialog dlg = getDialog(channel, type);
            if (dlg == null || dlg.dialog == IntPtr.Zero)
            {
                return false;
            }
            BVSDKAdapter.AVDirection dir = dlg.m_dialogDir;
            dir.audioRecv = audio && channel.avDirection.audioRecv;
            dir.videoRecv = video && channel.avDirection.videoRecv;
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuUpdateDialog(m_globalParam.garnemexSdkHandle, dlg.dialog, MediaDirOf(dir))))
            {
                return false;
            }
            dlg.m_dialogDir = dir;
            return true;
        }

        private void closeSdkDialog(Dialog dlg)
        {
            if (dlg != null && dlg.dialog != IntPtr.Zero)
            {
                BVSDKAdapter.ManagedLayer_CuCloseDialog(m_globalParam.garnemexSdkHandle, dlg.dialog);
                dlg.dialog = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Closes a dialog and forgets it.
        /// </summary>
        public void closeDialog(Dialog dlg)
        {
            if (dlg == null)
            {
                return;
            }
            closeSdkDialog(dlg);
            m_dialogList.Remove(dlg);
            if (dlg == m_speakDialog)
            {
                m_speakDialog = null;
            }
            if (dlg.channel != null)
            {
                dlg.channel.beginTrans = false;
            }
            m_globalParam.cuToInterface.closeCuDialog(dlg);
        }

        /// <summary>
        /// Stops browsing the channel (the talk on it goes on, without video).
        /// </summary>
        public void closeBrowse(Dialog dlg)
        {
            if (dlg == null)
            {
                return;
            }
            if (dlg == m_speakDialog && dlg.m_dialogDir.audioSnd)
            {
                dlg.playDialog = null;
                updateDialog(dlg.channel, false, false, dlg.openType, 1);
                if (dlg.channel != null)
                {
                    dlg.channel.beginTrans = false;
                }
                m_globalParam.cuToInterface.closeBrowseDialog(dlg);
                return;
            }
            closeSdkDialog(dlg);
            m_dialogList.Remove(dlg);
            if (dlg.channel != null)
            {
                dlg.channel.beginTrans = false;
            }
            m_globalParam.cuToInterface.closeBrowseDialog(dlg);
        }
        #endregion

        #region talk and broadcast
        /// <summary>
        /// Talks to the device (on its talk channel); the talk before ends first.
        /// </summary>
        public void openTalk(Pu pu, int sourceType)
        {
            Channel channel = pu == null ? null : pu.speakChannel;
            if (channel == null)
            {
                return;
            }
            if (m_speakDialog != null)
            {
                closeTalk();
            }
            TalkPuInuseByOther = false;
            Dialog dlg = getDialog(channel, EDlgOpenType.DLG_OPEN_TYPE_NORMAL);
            if (dlg != null && dlg.playDialog != null)
            {
                createNewDialog(channel, dlg.playDialog, dlg.playbackVolume, dlg.fileDuration, dlg.fileStorageFormat, dlg.localPath, true, sourceType);
                pu.beginTalk = true;
                return;
            }
            dlg = new Dialog();
            dlg.channel = channel;
            dlg.openType = EDlgOpenType.DO_TALK;
            dlg.m_iSourceType = sourceType;
            BVSDKAdapter.AVDirection dir = new BVSDKAdapter.AVDirection();
            dir.audioSnd = true;
            dir.audioRecv = channel.avDirection.audioSnd;
            dlg.m_dialogDir = dir;
            m_iSourceType = sourceType;
            m_dialogList.Add(dlg);
            m_speakDialog = dlg;
            pu.beginTalk = true;
            if (pu.onlineStatus)
            {
                openSdkDialog(dlg);
            }
        }

        /// <summary>
        /// Ends the talk; a browsing dialog it shared goes on without the talk.
        /// </summary>
        public void closeTalk()
        {
            Dialog dlg = m_speakDialog;
            if (dlg == null)
            {
                return;
            }
            m_speakDialog = null;
            if (dlg.channel != null && dlg.channel.parent != null)
            {
                dlg.channel.parent.beginTalk = false;
            }
            if (dlg.openType == EDlgOpenType.DO_TALK || dlg.playDialog == null)
            {
                closeSdkDialog(dlg);
                m_dialogList.Remove(dlg);
                m_globalParam.cuToInterface.closeCuDialog(dlg);
                return;
            }
            BVSDKAdapter.AVDirection dir = dlg.m_dialogDir;
            dir.audioSnd = false;
            if (dlg.dialog != IntPtr.Zero)
            {
                BVSDKAdapter.ManagedLayer_CuUpdateDialog(m_globalParam.garnemexSdkHandle, dlg.dialog, MediaDirOf(dir));
            }
            dlg.m_dialogDir = dir;
        }

        public Dialog GetPropagadaDialog(string puId)
        {
            foreach (Dialog dlg in m_propagandaList)
            {
                if (dlg.channel != null && dlg.channel.parent != null && string.Equals(dlg.channel.parent.id, puId, StringComparison.OrdinalIgnoreCase))
                {
                    return dlg;
                }
            }
            return null;
        }

        /// <summary>
        /// Broadcasts to the device (sound to its broadcast channel).
        /// </summary>
        public void propaganda(string sessionName, string puId)
        {
            Pu pu = m_globalParam.garnemexSession.getPu(sessionName, puId);
            if (pu != null)
            {
                openNewPropaganda(pu);
            }
        }

        public void openNewPropaganda(Pu pu)
        {
            Channel channel = pu.propagandaChannel;
            if (channel == null || GetPropagadaDialog(pu.id) != null && GetPropagadaDialog(pu.id).dialog != IntPtr.Zero)
            {
                return;
            }
            Dialog dlg = GetPropagadaDialog(pu.id);
            if (dlg == null)
            {
                dlg = new Dialog();
                m_propagandaList.Add(dlg);
            }
            dlg.channel = channel;
            dlg.openType = EDlgOpenType.DO_TALK;
            BVSDKAdapter.AVDirection dir = new BVSDKAdapter.AVDirection();
            dir.audioSnd = true;
            dlg.m_dialogDir = dir;
            pu.m_propagandaDialog = dlg;
            pu.m_beginPropaganda = true;
            if (pu.onlineStatus)
            {
                openSdkDialog(dlg);
            }
        }

        /// <summary>
        /// Ends the broadcast to the device; bKeep keeps it listed to open again later.
        /// </summary>
        public void closePropaganda(string sessionName, string puId, bool bKeep)
        {
            Dialog dlg = GetPropagadaDialog(puId);
            if (dlg == null)
            {
                return;
            }
            closeSdkDialog(dlg);
            if (!bKeep)
            {
                m_propagandaList.Remove(dlg);
                if (dlg.channel != null && dlg.channel.parent != null)
                {
                    dlg.channel.parent.m_propagandaDialog = null;
                    dlg.channel.parent.m_beginPropaganda = false;
                    m_globalParam.cuToInterface.onUpdatePropagandaDialog(dlg);
                }
            }
        }

        /// <summary>
        /// Ends the broadcast to each of the devices.
        /// </summary>
        public void closePropaganda(string sessionName, List<string> puIds, bool bKeep)
        {
            foreach (string puId in puIds)
            {
                closePropaganda(sessionName, puId, bKeep);
            }
        }
        #endregion

        #region GPS and serial-port dialogs
        /// <summary>
        /// Receives the device's positions (its first GPS channel).
        /// </summary>
        public void openGpsDialog(Pu pu)
        {
            if (pu == null || pu.parent == null)
            {
                return;
            }
            foreach (Channel channel in pu.channel.deviceInfo)
            {
                if (!channel.isGpsChannel)
                {
                    continue;
                }
                Dialog dlg = null;
                foreach (Dialog item in m_gpsDialogList)
                {
                    if (SameChannel(item.channel, channel))
                    {
                        dlg = item;
                    }
                }
                if (dlg == null)
                {
                    dlg = new Dialog();
                    dlg.channel = channel;
                    dlg.m_dialogDir.dataRecv = true;
                    m_gpsDialogList.Add(dlg);
                }
                if (dlg.dialog == IntPtr.Zero && pu.onlineStatus)
                {
                    GARNEMEXOpenGpsDialog(ref dlg.dialog, m_globalParam.garnemexSdkHandle, pu.parent.session, pu.id, channel.channelNo);
                }
                return;
            }
        }

        /// <summary>
        /// Stops the device's GPS dialog (channelNo -1: all of them).
        /// </summary>
        public void closeGpsDialog(Pu pu, int channelNo)
        {
            for (int i = m_gpsDialogList.Count - 1; i >= 0; i--)
            {
                Dialog dlg = (Dialog)m_gpsDialogList[i];
                if (dlg.channel != null && dlg.channel.parent == pu && (channelNo == -1 || dlg.channel.channelNo == channelNo))
                {
                    if (dlg.dialog != IntPtr.Zero)
                    {
                        GARNEMEXCloseGpsDialog(m_globalParam.garnemexSdkHandle, dlg.dialog);
                    }
                    m_gpsDialogList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Opens the GPS dialogs of a device that came back online.
        /// </summary>
        public void onChannelConnectForGpsDialog(Pu pu)
        {
            foreach (Dialog dlg in m_gpsDialogList)
            {
                if (dlg.dialog == IntPtr.Zero && dlg.channel != null && dlg.channel.parent != null
                    && string.Equals(dlg.channel.parent.id, pu.id, StringComparison.OrdinalIgnoreCase))
                {
                    dlg.channel.parent = pu;
                    GARNEMEXOpenGpsDialog(ref dlg.dialog, m_globalParam.garnemexSdkHandle, pu.parent.session, pu.id, dlg.channel.channelNo);
                }
            }
        }

        public ResultValue GARNEMEXOpenGpsDialog(ref IntPtr dialogHandle, IntPtr sdkHandle, IntPtr sessionHandle, string puId, int gpsChannelNumber)
        {
            return (ResultValue)BVSDKAdapter.ManagedLayer_CuOpenGpsDialog(sdkHandle, ref dialogHandle, sessionHandle, Encoding.UTF8.GetBytes(puId),
                gpsChannelNumber, m_eventHandler.gpsDialog_OnEvent, m_eventHandler.gpsDialog_OnData);
        }

        /// <summary>
        /// Closes a GPS or serial-port dialog.
        /// </summary>
        public ResultValue GARNEMEXCloseGpsDialog(IntPtr sdkHandle, IntPtr dialogHandle)
        {
            return (ResultValue)BVSDKAdapter.ManagedLayer_CuCloseDialog(sdkHandle, dialogHandle);
        }

        public ResultValue GARNEMEXOpenTspDialog(ref IntPtr dialogHandle, IntPtr sdkHandle, IntPtr sessionHandle, string puId, int tspChannelNumber,
            bool readEnable, bool writeEnable)
        {
            return (ResultValue)BVSDKAdapter.ManagedLayer_CuOpenTspDialog(sdkHandle, ref dialogHandle, sessionHandle, Encoding.UTF8.GetBytes(puId),
                tspChannelNumber, readEnable ? 1 : 0, writeEnable ? 1 : 0, m_eventHandler.tspDialog_OnEvent, m_eventHandler.tspDialog_OnData);
        }

        public ResultValue GARNEMEXWriteTspDialog(IntPtr sdkHandle, IntPtr tspDialogHandle, byte[] data)
        {
            return (ResultValue)BVSDKAdapter.ManagedLayer_CuWriteTspDialog(sdkHandle, tspDialogHandle, data, data == null ? 0 : data.Length);
        }

        /// <summary>
        /// A plug-in's audio/video dialog into a window of its own (not listed here).
        /// </summary>
        public ResultValue OpenAudioVideoDialog(ref IntPtr dialogHandle, IntPtr sessionHandle, string puId, int channelNumber, IntPtr hWnd,
            ref GARNEMEX_Rect rect, int volume, bool isTransVideo, ref GARNEMEX_DialogControlParam_Network network)
        {
            int mediaDir = BVSDKAdapter.GARNEMEX_MEDIADIR_AUDIORECV | (isTransVideo ? BVSDKAdapter.GARNEMEX_MEDIADIR_VIDEORECV : 0);
            return (ResultValue)BVSDKAdapter.ManagedLayer_CuOpenDialog(m_globalParam.garnemexSdkHandle, ref dialogHandle, sessionHandle,
                Encoding.UTF8.GetBytes(puId), channelNumber, hWnd, ref rect, mediaDir, volume, ref network,
                m_eventHandler.dialog_OnDialogEvent, m_eventHandler.dialog_OnStorageEvent);
        }
        #endregion

        #region devices and servers coming and going
        /// <summary>
        /// The device of the dialog went offline (or its channel changed): the dialog closes and
        /// waits to be opened again.
        /// </summary>
        public void onChannelDisconnect(Dialog dlg)
        {
            if (dlg == null)
            {
                return;
            }
            closeSdkDialog(dlg);
            dlg.openOnce = false;
            m_globalParam.cuToInterface.refreshPlayDialogStatus(dlg);
        }

        /// <summary>
        /// The device of a waiting dialog is back: the program opens it again.
        /// </summary>
        public void onChannelConnect(Dialog dlg)
        {
            if (dlg == null || dlg.dialog != IntPtr.Zero)
            {
                return;
            }
            if (dlg.playDialog == null && dlg.openType == EDlgOpenType.DO_TALK)
            {
                if (openSdkDialog(dlg))
                {
                    return;
                }
            }
            m_globalParam.cuToInterface.cuDialogReconnect(dlg);
        }

        /// <summary>
        /// The device list arrived again: the dialogs still waiting whose devices are online open.
        /// </summary>
        public void retryOnGetPuList()
        {
            foreach (Dialog dlg in new ArrayList(m_dialogList))
            {
                if (dlg.dialog == IntPtr.Zero && dlg.channel != null && dlg.channel.parent != null)
                {
                    Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, dlg.channel.parent.id);
                    if (pu != null && pu.onlineStatus)
                    {
                        Channel channel = pu.getChannel(dlg.channel.channelNo);
                        if (channel != null)
                        {
                            dlg.channel = channel;
                        }
                        onChannelConnect(dlg);
                    }
                }
            }
        }

        /// <summary>
        /// After a new device list, the dialogs follow the channel objects of the new list; a dialog
        /// whose device is gone is closed.
        /// </summary>
        public void checkDialogValid()
        {
            foreach (Dialog dlg in new ArrayList(m_dialogList))
            {
                if (dlg.channel == null || dlg.channel.parent == null)
                {
                    continue;
                }
                Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, dlg.channel.parent.id);
                Channel channel = pu == null ? null : pu.getChannel(dlg.channel.channelNo);
                if (channel == null)
                {
                    closeDialog(dlg);
                }
                else
                {
                    channel.beginTrans = dlg.channel.beginTrans;
                    dlg.channel = channel;
                }
            }
        }

        /// <summary>
        /// Retrying ended: the dialogs still waiting are shown as failed.
        /// </summary>
        public void onRetryDialogTimeout()
        {
            foreach (Dialog dlg in new ArrayList(m_dialogList))
            {
                if (dlg.dialog == IntPtr.Zero)
                {
                    dlg.onRetry = false;
                    m_globalParam.cuToInterface.onOpenCuDialogFailed(dlg);
                }
            }
        }

        /// <summary>
        /// The server of the session went away: its dialogs wait for it.
        /// </summary>
        public void onServerDisconnect(Session session)
        {
            foreach (ArrayList list in new ArrayList[] { m_dialogList, m_gpsDialogList, m_propagandaList })
            {
                foreach (Dialog dlg in list)
                {
                    if (dlg.channel != null && dlg.channel.parent != null && (session == null || dlg.channel.parent.parent == session))
                    {
                        dlg.dialog = IntPtr.Zero;
                        dlg.openOnce = false;
                        dlg.onRetry = true;
                    }
                }
            }
            foreach (Dialog dlg in m_dialogList)
            {
                m_globalParam.cuToInterface.refreshPlayDialogStatus(dlg);
            }
        }

        /// <summary>
        /// Logging out closes every dialog of the session (all with null).
        /// </summary>
        public void onLogoutClearDialog(Session session)
        {
            foreach (ArrayList list in new ArrayList[] { m_dialogList, m_gpsDialogList, m_propagandaList })
            {
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    Dialog dlg = (Dialog)list[i];
                    if (session != null && dlg.channel != null && dlg.channel.parent != null && dlg.channel.parent.parent != session)
                    {
                        continue;
                    }
                    closeSdkDialog(dlg);
                    list.RemoveAt(i);
                    if (list == m_dialogList)
                    {
                        m_globalParam.cuToInterface.closeCuDialog(dlg);
                    }
                }
            }
            if (m_speakDialog != null && !m_dialogList.Contains(m_speakDialog))
            {
                m_speakDialog = null;
            }
        }

        /// <summary>
        /// New settings: the recording dialogs take the record folder and file length.
        /// </summary>
        public void applyClientConfig()
        {
            foreach (Dialog dlg in m_dialogList)
            {
                if (dlg.recording && dlg.dialog != IntPtr.Zero)
                {
                    dlg.localPath = m_globalParam.config.LocalRecordPath;
                    dlg.fileDuration = m_globalParam.config.MaxSingleRecordFileTime;
                    BVSDKAdapter.ManagedLayer_CuSetRecordStorageParam(m_globalParam.garnemexSdkHandle, dlg.dialog,
                        Encoding.UTF8.GetBytes(dlg.localPath), dlg.fileDuration);
                }
            }
        }
        #endregion

        #region events (CuDialogEventHandler, on the UI thread)
        public void onOpenDialogOk(IntPtr hDialog)
        {
            Dialog dlg = getDialog(hDialog);
            if (dlg == null)
            {
                return;
            }
            dlg.openOnce = true;
            dlg.onRetry = false;
            if (dlg.recording)
            {
                BVSDKAdapter.ManagedLayer_CuSetRecordStorageParam(m_globalParam.garnemexSdkHandle, dlg.dialog,
                    Encoding.UTF8.GetBytes(dlg.localPath), dlg.fileDuration);
            }
            if (m_propagandaList.Contains(dlg))
            {
                m_globalParam.cuToInterface.onUpdatePropagandaDialog(dlg);
                return;
            }
            m_globalParam.cuToInterface.onOpenCuDialog(dlg);
        }

        public void onOpenDialogFailed(IntPtr hDialog, int errorCode)
        {
            Dialog dlg = getDialog(hDialog);
            if (dlg == null)
            {
                return;
            }
            dlg.dialog = IntPtr.Zero;
            dlg.openOnce = false;
            if (dlg == m_speakDialog)
            {
                TalkPuInuseByOther = errorCode == BVSDKAdapter.GARNEMEX_RESULT_E.INUSE;
                m_globalParam.cuToInterface.restoreOpenTalkFailed(dlg);
            }
            if (m_propagandaList.Contains(dlg))
            {
                return;
            }
            m_globalParam.cuToInterface.onOpenCuDialogFailed(dlg);
        }

        /// <summary>
        /// The device or the server closed the dialog: it waits to be opened again.
        /// </summary>
        public void onCloseDialog(IntPtr hDialog)
        {
            Dialog dlg = getDialog(hDialog);
            if (dlg == null)
            {
                return;
            }
            dlg.dialog = IntPtr.Zero;
            dlg.openOnce = false;
            m_globalParam.cuToInterface.refreshPlayDialogStatus(dlg);
        }

        /// <summary>
        /// The dialog's direction changed; without video the program shows "no video".
        /// </summary>
        public void onUpdateDialog(IntPtr hDialog, int errorCode, int mediaDir)
        {
            Dialog dlg = getDialog(hDialog);
            if (dlg == null)
            {
                return;
            }
            if (errorCode == 0)
            {
                dlg.m_dialogDir = BVSDKAdapter.GetAVDirection(mediaDir);
                if (!dlg.m_dialogDir.videoRecv && dlg.playDialog != null)
                {
                    m_globalParam.cuToInterface.updateDialogNoVideo(dlg);
                }
            }
            m_globalParam.cuToInterface.refreshPlayDialogStatus(dlg);
        }

        public void onGetCloseDialogResult(bool success)
        {
            if (success)
            {
                m_globalParam.cuToInterface.onCloseCuDialogOk();
            }
        }

        /// <summary>
        /// Recording of the dialog started (a file was opened).
        /// </summary>
        public void onStorageOpen(Dialog dlg, string fileName, DateTime begin)
        {
            dlg.recording = true;
            dlg.recordBegin = begin;
            dlg.recordFile = fileName;
            if (dlg.playDialog != null)
            {
                m_globalParam.cuToInterface.storageRecordOk(dlg.playDialog);
            }
        }

        /// <summary>
        /// A recording file was closed: the dialog that opened it keeps it with its begin and end times.
        /// </summary>
        public void onStorageClose(string fileName, DateTime end)
        {
            foreach (Dialog dlg in m_dialogList)
            {
                if (fileName == dlg.recordFile)
                {
                    m_globalParam.cuToInterface.storageRecordClosed(dlg.playDialog, dlg.channel, fileName, dlg.recordBegin, end);
                    dlg.recordBegin = end;
                    return;
                }
            }
        }

        public void onStorageFailed(string fileName)
        {
            Event.EventRecord record = new Event.EventRecord(MultiLanguage.ConvertString("CuDialog", "StorageFailed", "录像出错") + ":" + fileName);
            record.mainType = Event.MainEventType.System;
            record.subType = (int)Event.SystemEvent.StorageError;
            record.source = Event.EventSource.Local;
            m_globalParam.cuToInterface.showMessageBox(record, CuToInterface.SHOW_MSG_TYPE.SHOW_WRITE);
        }

        public void onOpenGpsDialogOk(IntPtr hDialog)
        {
            Dialog dlg = getDialog(hDialog);
            if (dlg != null)
            {
                dlg.openOnce = true;
                m_globalParam.cuToInterface.onOpenGpsDialog(dlg);
            }
        }

        public void onOpenGpsDialogFailed(IntPtr hDialog, int errorCode)
        {
            Dialog dlg = getDialog(hDialog);
            if (dlg != null)
            {
                dlg.dialog = IntPtr.Zero;
                m_globalParam.cuToInterface.onOpenGpsDialogFailed(dlg, errorCode);
            }
        }

        public void onGpsDialogBeClosed(IntPtr hDialog)
        {
            Dialog dlg = getDialog(hDialog);
            if (dlg != null)
            {
                dlg.dialog = IntPtr.Zero;
                dlg.openOnce = false;
                m_globalParam.cuToInterface.onGpsDialogClosed(dlg);
            }
        }

        public void onGetGpsData(IntPtr hDialog, GARNEMEX_PUCFG_GPSData data)
        {
            Dialog dlg = getDialog(hDialog);
            if (dlg != null && dlg.channel != null && dlg.channel.parent != null)
            {
                m_globalParam.cuToInterface.onGpsDialogData(dlg.channel.parent, data);
            }
        }

        public void onOpenTspDialogOk(IntPtr hDialog)
        {
            Dialog dlg = new Dialog();
            dlg.dialog = hDialog;
            dlg.openOnce = true;
            m_globalParam.cuToInterface.onOpenTspDialogOk(dlg);
        }

        public void onOpenTspDialogFailed(IntPtr hDialog)
        {
            Dialog dlg = new Dialog();
            dlg.dialog = hDialog;
            m_globalParam.cuToInterface.onOpenTspDialogFailed(dlg);
        }

        /// <summary>
        /// Serial-port data goes to the plug-ins only (the main form hands it on).
        /// </summary>
        public void onGetTspData(IntPtr hDialog, byte[] data)
        {
        }
        #endregion
    }
}
