using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ManagedLayer;
using SelraRix;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Event;

namespace spPlugInterrelate_Entity
{
    /// <summary>
    /// An audio/video channel of a device as plug-ins see it: it opens a dialog into a control, closes,
    /// updates and controls it, and moves the camera.
    /// </summary>
    public class GARNEMEXAudioVideo : IBVCUAudioVideo
    {
        private IntPtr _Handle = IntPtr.Zero;

        public GARNEMEXAudioVideo(IBVCUPu parentPu)
        {
            Parent = parentPu;
            Name = "";
            MediaDir = new GARNEMEXMediaDir();
            EventListener = new GARNEMEXAudioVideoListenerManage();
        }

        public IBVCUPu Parent { get; protected set; }

        public IntPtr Handle
        {
            get { return _Handle; }
            protected set { _Handle = value; }
        }

        public int ID { get; protected set; }

        public string Name { get; protected set; }

        public int PTZIndex { get; protected set; }

        public GARNEMEXMediaDir MediaDir { get; protected set; }

        public ChannelType Type
        {
            get { return ChannelIndexValueRange.GetChannelType(this.ID); }
        }

        public GARNEMEXAudioVideoListenerManage EventListener { get; protected set; }

        public Control PlayerControl { get; set; }

        /// <summary>
        /// Called by the device-list parser (by name) with what the server reports of the channel.
        /// </summary>
        protected void Set(int id, IntPtr handle, string name, GARNEMEXMediaDir mediaDir, char ptzIndex)
        {
            this.ID = id;
            this.Handle = handle;
            this.Name = name;
            this.MediaDir = mediaDir;
            this.PTZIndex = ptzIndex;
        }

        public ResultValue Open(GARNEMEXPlugInformation plugInfo)
        {
            return Open(this.PlayerControl, plugInfo);
        }

        public ResultValue Open(Control browControl, GARNEMEXPlugInformation plugInfo)
        {
            return Open(plugInfo, browControl, BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEORECV | BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIORECV);
        }

        /// <summary>
        /// Opens the channel into browControl (the whole control); only the video direction decides
        /// whether video is carried.
        /// </summary>
        public ResultValue Open(GARNEMEXPlugInformation plugInfo, Control browControl, BVCUEMediaDir streamDir)
        {
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null || param.mainForm == null || browControl == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            this.PlayerControl = browControl;
            GARNEMEX_Rect rect = new GARNEMEX_Rect();
            rect.left = 0;
            rect.top = 0;
            rect.right = browControl.Width;
            rect.bottom = browControl.Height;
            bool isTransVideo = (streamDir & BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEORECV) != 0;
            return param.mainForm.GARNEMEXCmd.SendCmd_AudioVideoDialog_Open(ref _Handle, Parent.Parent.Handle, Parent.ID, this.ID,
                browControl.Handle, rect, 100, isTransVideo, plugInfo);
        }

        public ResultValue Open(GARNEMEXPlugInformation plugInfo, Layer_GARNEMEX_DialogParam dialogParam, Layer_GARNEMEX_DialogControlParam dialogControlParam)
        {
            Layer_LCMT_GARNEMEX_Dialog_Open layerMediaParam = new Layer_LCMT_GARNEMEX_Dialog_Open();
            layerMediaParam.param = dialogParam;
            layerMediaParam.controlParam = dialogControlParam;
            Layer_LCMT_GARNEMEX_HDialog dialogHandle;
            ResultValue result = Parent.Parent.GARNEMEX_Dialog_Open(plugInfo, layerMediaParam, out dialogHandle);
            if (result == ResultValue.GARNEMEX_RESULT_S_OK)
            {
                this.Handle = new IntPtr(dialogHandle.hDialog);
            }
            return result;
        }

        public ResultValue Close(GARNEMEXPlugInformation plugInfo)
        {
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null || param.mainForm == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            ResultValue result = param.mainForm.GARNEMEXCmd.SendCmd_AudioVideoDialog_Close(this.Handle, plugInfo);
            this.Handle = IntPtr.Zero;
            return result;
        }

        public ResultValue Update(GARNEMEXPlugInformation plugInfo, Layer_GARNEMEX_DialogParam param)
        {
            Layer_LCMT_GARNEMEX_Dialog_Update update = new Layer_LCMT_GARNEMEX_Dialog_Update();
            update.hDialog = this.Handle.ToInt64();
            update.param = param;
            return Parent.Parent.GARNEMEX_Dialog_Update(plugInfo, update);
        }

        public ResultValue GetInfo(GARNEMEXPlugInformation plugInfo, out Layer_GARNEMEX_DialogInfo dialogInfo)
        {
            Layer_LCMT_GARNEMEX_HDialog hDialog = new Layer_LCMT_GARNEMEX_HDialog();
            hDialog.hDialog = this.Handle.ToInt64();
            return Parent.Parent.GARNEMEX_GetDialogInfo(plugInfo, hDialog, out dialogInfo);
        }

        public ResultValue Control(GARNEMEXPlugInformation plugInfo, Layer_GARNEMEX_DialogControlParam param)
        {
            Layer_LCMT_GARNEMEX_Dialog_Control control = new Layer_LCMT_GARNEMEX_Dialog_Control();
            control.hDialog = this.Handle.ToInt64();
            control.param = param;
            return Parent.Parent.GARNEMEX_Dialog_Control(plugInfo, control);
        }

        public ResultValue Snapshot(GARNEMEXPlugInformation plugInfo, string filename, int quality)
        {
            Layer_LCMT_GARNEMEX_Dialog_Snapshot snapshot = new Layer_LCMT_GARNEMEX_Dialog_Snapshot();
            snapshot.hDialog = this.Handle.ToInt64();
            snapshot.szFileName = filename;
            snapshot.iQuality = quality;
            return Parent.Parent.GARNEMEX_Dialog_Snapshot(plugInfo, snapshot);
        }

        public ResultValue PTZCtrl(GARNEMEXPlugInformation plugInfo, PTZCtrlType ctrlType, bool startOrStop)
        {
            return PTZCtrl(plugInfo, ctrlType, startOrStop, 0, 0);
        }

        public ResultValue PTZCtrl(GARNEMEXPlugInformation plugInfo, PTZCtrlType ctrlType, bool startOrStop, int speed)
        {
            return PTZCtrl(plugInfo, ctrlType, startOrStop, speed, speed);
        }

        /// <summary>
        /// startOrStop true starts the movement, false stops it; the speeds go as the first two
        /// parameters of the command.
        /// </summary>
        public ResultValue PTZCtrl(GARNEMEXPlugInformation plugInfo, PTZCtrlType ctrlType, bool startOrStop, int hSpeed, int vSpeed)
        {
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null || param.mainForm == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            GARNEMEX_PUCFG_PTZControl ptzCtrl = new GARNEMEX_PUCFG_PTZControl();
            ptzCtrl.iPTZCommand = (int)ctrlType;
            ptzCtrl.bStop = startOrStop ? 0 : 1;
            ptzCtrl.iParam1 = hSpeed;
            ptzCtrl.iParam2 = new IntPtr(vSpeed);
            return param.mainForm.GARNEMEXCmd.SendCmd_PTZControl(Parent.Parent.Handle, plugInfo, Parent.ID, this.PTZIndex, ptzCtrl);
        }
    }

    /// <summary>
    /// The audio/video, GPS and serial channels of one device.
    /// </summary>
    public class GARNEMEXChannelManage : IBVCUChannelManage
    {
        public GARNEMEXChannelManage()
        {
            AudioVideoManage = new GARNEMEXAudioVideoManage();
            GpsManage = new GARNEMEXGpsManage();
            TspManage = new GARNEMEXTspManage();
        }

        public IBVCUAudioVideoManage AudioVideoManage { get; protected set; }

        public IBVCUGpsManage GpsManage { get; protected set; }

        public IBVCUTspManage TspManage { get; protected set; }
    }

    /// <summary>
    /// The alert inputs of one device, by index.
    /// </summary>
    public class GARNEMEXAlertInManage : IBVCUAlertInManage
    {
        private IList<IBVCUAlertIn> _AlertInList = new List<IBVCUAlertIn>();

        public int Count
        {
            get { return _AlertInList.Count; }
        }

        public IBVCUAlertIn GetAt(int index)
        {
            if (0 > index || Count <= index)
            {
                return null;
            }
            return _AlertInList[index];
        }

        public bool Contains(IBVCUAlertIn instance)
        {
            return _AlertInList.Contains(instance);
        }

        public bool Get(int alertInID, out IBVCUAlertIn alertIn)
        {
            foreach (IBVCUAlertIn item in _AlertInList)
            {
                if (item.ID == alertInID)
                {
                    alertIn = item;
                    return true;
                }
            }
            alertIn = null;
            return false;
        }

        protected void Add(IBVCUAlertIn instance)
        {
            _AlertInList.Add(instance);
        }

        protected void Replace(int alertInID, IBVCUAlertIn instance)
        {
            for (int i = 0; i < _AlertInList.Count; i++)
            {
                if (_AlertInList[i].ID == alertInID)
                {
                    _AlertInList[i] = instance;
                }
            }
        }

        protected void Clear()
        {
            _AlertInList.Clear();
        }
    }
}
