/*
 * Represents one GPS sub-device of a device and opens or closes its media dialog. The channel
 * number sent to the command layer is the GPS ID shifted into the GPS index range. The dialog
 * handle produced by Open is kept in _Handle and used later by Close. One Open overload goes
 * through the main form's command object via the shared global parameters, and the other goes
 * through the parent session and stores the handle only when the open succeeds.
 */
using SelraRix;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Event;
using System;
namespace spPlugInterrelate_Entity
{
    public class GARNEMEXGps : IBVCUGps
    {
        /// <summary>
        /// Stays zero until an Open call writes a dialog handle into it, and Close sends whatever
        /// it holds.
        /// </summary>
        private nint _Handle = System.IntPtr.Zero;

        public GARNEMEXGps(IBVCUPu parentPu)
        {
            Parent = parentPu;
           
            EventListener = new GARNEMEXGpsListenerManage();
        }
        /// <summary>
        /// GPS所属PU
        /// </summary>
        public IBVCUPu Parent { get; protected set; }


        public nint Handle
        {
            get 
            {
                return _Handle;
            }
            protected set
            {
                _Handle = value;
            }
        }

        /// <summary>
        /// 实时GPS数据
        /// </summary>
        public GARNEMEXGpsData ActualTimeData { get; protected set; }

        /// <summary>
        /// GPS通道ID
        /// </summary>
        public int ID { get; protected set; }

        /// <summary>
        /// GPS通道名称
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Classifies the ID after offsetting it into the GPS channel range, as Open does.
        /// </summary>
        public ChannelType Type
        {
            get
            {
                // For example, ID 3 maps to 65539 and is GPS, while ID 256 maps to 65792 and is
                // classified as TSP.
                return ChannelIndexValueRange.GetChannelType(this.ID + (int)ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_GPS);
            }
        }

        /// <summary>
        /// GPS事件管理器
        /// </summary>
        public GARNEMEXGpsListenerManage EventListener { get; protected set; }


        #region 功能函数
        /// <summary>
        /// 打开GPS媒体对话框
        /// </summary>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue Open(GARNEMEXPlugInformation plugInfo)
        {
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                return spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_FAILED;
            }


            IBVCUPu pu = this.Parent as IBVCUPu;

            // The session handle comes from the PU's parent session, two levels up from this GPS.
            nint session = pu.Parent.Handle;

            //GPS 通道号范围：65536 ~ 65791 
            // 0 + 65536 = 65536  
            // 255 + 65536 = 65791            
            int channelId = this.ID + (int)ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_GPS;

            // _Handle is passed by ref, so the command call can write the new dialog handle
            // directly into the backing field.
            ResultValue result = param.mainForm.GARNEMEXCmd.SendCmd_GpsDialog_Open(ref _Handle, session, pu.ID, channelId, plugInfo);

            return result;
        }
        /// <summary>
        /// Wraps the two caller blocks into one open request and hands it to the parent session's
        /// dialog open.
        /// </summary>
        public ResultValue Open(GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_GARNEMEX_DialogParam dialogParam, ManagedLayer.Layer_GARNEMEX_DialogControlParam dialogControlParam)
        {
            IBVCUSession session = this.Parent.Parent as IBVCUSession;

            ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Open layerMediaParam = new ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Open();
            layerMediaParam.param = dialogParam;
            layerMediaParam.controlParam = dialogControlParam;

            ManagedLayer.Layer_LCMT_GARNEMEX_HDialog dialogHandle;
            ResultValue result = session.GARNEMEX_Dialog_Open(plugInfo, layerMediaParam, out dialogHandle);

            // On any other result, Handle keeps its previous value.
            if (result == ResultValue.GARNEMEX_RESULT_S_OK)
            {
                this.Handle = new IntPtr(dialogHandle.hDialog);
            }

            return result;
        }
        /// <summary>
        /// 关闭GPS媒体对话框
        /// </summary>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue Close(GARNEMEXPlugInformation plugInfo)
        {
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                return spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_FAILED;
            }

            IBVCUPu pu = this.Parent as IBVCUPu;
            IBVCUSession session = pu.Parent as IBVCUSession;

            // The close request carries only the stored dialog handle.
            ResultValue result = param.mainForm.GARNEMEXCmd.SendCmd_GpsDialog_Close(this.Handle);

            return result;
        }
        /// <summary>
        /// 设置GPS
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="actualTimeData"></param>
        protected void Set(int id, string name, GARNEMEXGpsData actualTimeData)
        {
            this.ID = id;
            this.Name = name;
            this.ActualTimeData = actualTimeData;
        }
        
        /// <summary>
        /// This public variant sets only ID and Name and leaves ActualTimeData as it was.
        /// </summary>
        public void Set(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }
        #endregion
    }
}
