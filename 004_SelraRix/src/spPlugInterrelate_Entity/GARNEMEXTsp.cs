/*
 * Represents one transparent serial channel under a parent PU and drives its dialog. Open gets a
 * dialog handle, and Close and Write then act on that stored handle, so Open has to succeed before
 * they can reach a dialog. Two Open overloads, Close and Write go through the main form's
 * GARNEMEXCmd object, which they reach via GlobalParam. The third Open goes through the parent
 * session's GARNEMEX_Dialog_Open instead. The session handle and PU ID come from Parent and
 * Parent.Parent, and Set must assign ID before Open because the channel index is built from it.
 */
using System;
using SelraRix;
using spPlugInterrelate_Event;

namespace spPlugInterrelate_Entity
{
    /// <summary>
    /// A device's transparent serial channel. ID is relative to the serial range, and the absolute
    /// channel index is ID plus GARNEMEX_SUBDEV_INDEXMAJOR_MIN_TSP.
    /// </summary>
    public class GARNEMEXTsp : IBVCUTsp
    {
        #region IBVCUChannel interface
        public IBVCUPu Parent { get; protected set; }

        /// <summary>
        /// Backing field kept apart from the Handle property because the first two Open overloads
        /// pass it by ref to SendCmd_TspDialog_Open, and C# does not allow a property as a ref
        /// argument. It stays IntPtr.Zero until an Open stores a handle.
        /// </summary>
        private IntPtr _Handle = IntPtr.Zero;
        public IntPtr Handle 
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
        
        public int ID { get; protected set; }

        public string Name { get; protected set; }

        public spPlugInterrelate_Cmd.ChannelType Type
        {
            get
            {
                // Converts the relative ID to the absolute index before the lookup. For example,
                // with ID 1 the lookup receives 1 plus GARNEMEX_SUBDEV_INDEXMAJOR_MIN_TSP.
                return spPlugInterrelate_Cmd.ChannelIndexValueRange.GetChannelType(ID + (int)spPlugInterrelate_Cmd.ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_TSP);
            }
        }
        #endregion

        public GARNEMEXTspListenerManage EventListener { get; protected set; }

        /// <summary>
        /// ID and Name keep their defaults (0 and null) until Set is called. Each channel gets its
        /// own listener manager here.
        /// </summary>
        public GARNEMEXTsp(IBVCUPu parentPu)
        {
            this.Parent = parentPu;
            this.EventListener = new GARNEMEXTspListenerManage();
        }

        /// <summary>
        /// 接口函数
        /// </summary>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public spPlugInterrelate_Cmd.ResultValue Open(GARNEMEXPlugInformation plugInfo)
        {
            // 获得主框架
            GlobalParam param = GlobalParam.GetInstance();
            // Without the global instance there is no main form to send through, so the call fails
            // and _Handle is left unchanged.
            if (param == null)
            {
                return spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_FAILED;
            }

            IBVCUPu parentPu = this.Parent;
            // Parent and its own Parent must both be set; if either is null, this dereference
            // throws a NullReferenceException.
            IBVCUSession parentSession = parentPu.Parent;
            int iPuVideoChannel = this.ID + (int)spPlugInterrelate_Cmd.ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_TSP;
            // This overload enables both reading and writing. The command writes the new handle
            // straight into _Handle through the ref argument.
            spPlugInterrelate_Cmd.ResultValue ret_val = param.mainForm.GARNEMEXCmd.SendCmd_TspDialog_Open(ref this._Handle, parentSession.Handle, parentPu.ID, iPuVideoChannel, plugInfo, true, true);
            return ret_val;
        }

        /// <summary>
        /// 接口函数
        /// </summary>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public spPlugInterrelate_Cmd.ResultValue Open(GARNEMEXPlugInformation plugInfo, 
                                                      bool enableReadTsp, bool enableWriteTsp)
        {
            // 获得主框架
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                return spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_FAILED;
            }

            IBVCUPu parentPu = this.Parent;
            IBVCUSession parentSession = parentPu.Parent;
            int iPuVideoChannel = this.ID + (int)spPlugInterrelate_Cmd.ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_TSP;
            // Works the same as the overload above, but the read and write flags come from the
            // caller.
            spPlugInterrelate_Cmd.ResultValue ret_val = param.mainForm.GARNEMEXCmd.SendCmd_TspDialog_Open(ref this._Handle, parentSession.Handle, parentPu.ID, iPuVideoChannel, plugInfo, enableReadTsp, enableWriteTsp);
            return ret_val;

        }

        /// <summary>
        /// 接口函数
        /// </summary>
        /// <param name="plugInfo"></param>
        /// <param name="dialogParam"></param>
        /// <param name="dialogControlParam"></param>
        /// <returns></returns>
        public spPlugInterrelate_Cmd.ResultValue Open(GARNEMEXPlugInformation plugInfo, 
                                                      ManagedLayer.Layer_GARNEMEX_DialogParam dialogParam, ManagedLayer.Layer_GARNEMEX_DialogControlParam dialogControlParam)
        {
            // Unlike the other overloads, this one does not use GlobalParam. It builds the open
            // command from the caller's dialog and control parameters and sends it through the
            // parent session.
            IBVCUSession parentSession = this.Parent.Parent;
            ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Open cmd = new ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Open();
            cmd.param = dialogParam;
            cmd.controlParam = dialogControlParam;

            ManagedLayer.Layer_LCMT_GARNEMEX_HDialog hDialog;
            spPlugInterrelate_Cmd.ResultValue ret_val = parentSession.GARNEMEX_Dialog_Open(plugInfo, cmd, out hDialog);
            // The handle is replaced only when the result is GARNEMEX_RESULT_S_OK; any other
            // result keeps the previous handle.
            if (ret_val == spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_S_OK)
            {
                // The session returns the dialog handle as a number inside hDialog, and it is
                // wrapped as an IntPtr here.
                this.Handle = new IntPtr(hDialog.hDialog);
            }
            return ret_val;
        }

        /// <summary>
        /// 接口函数
        /// </summary>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public spPlugInterrelate_Cmd.ResultValue Close(GARNEMEXPlugInformation plugInfo)
        {
            // 获得主框架
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                return spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_FAILED;
            }

            IBVCUPu parentPu = this.Parent;
            IBVCUSession parentSession = parentPu.Parent;
            // Closing is keyed only by the stored handle, and Handle keeps its value after the
            // call returns.
            spPlugInterrelate_Cmd.ResultValue ret_val = param.mainForm.GARNEMEXCmd.SendCmd_TspDialog_Close(this.Handle);
            return ret_val;
        }

        /// <summary>
        /// 接口函数
        /// </summary>
        /// <param name="plugInfo"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public spPlugInterrelate_Cmd.ResultValue Write(GARNEMEXPlugInformation plugInfo, byte[] data)
        {
            // 获得主框架
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                return spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_FAILED;
            }

            IBVCUPu parentPu = this.Parent;
            IBVCUSession parentSession = parentPu.Parent;
            // Sends the bytes on the dialog named by the stored handle and returns the command's
            // result as it comes back.
            return param.mainForm.GARNEMEXCmd.SendCmd_TspDialog_Write(this.Handle, data, plugInfo);
        }

        #region Public Function
        /// <summary>
        /// Call this before Open, Close or Write, because both the channel index sent on Open and
        /// the Type property are derived from the ID set here.
        /// </summary>
        public void Set(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }
        #endregion
    }





}
