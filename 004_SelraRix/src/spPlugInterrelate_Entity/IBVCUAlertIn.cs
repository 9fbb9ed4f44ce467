/*
 * Describes a PU's alarm-input sub-device: its parent PU, numeric ID, input type and handle, a
 * request for its current data that returns a ResultValue, and the manager for its event
 * listeners.
 */
#region

using System;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Event;

#endregion

namespace spPlugInterrelate_Entity
{
    /// <summary>
    ///     报警输入通道实体
    /// </summary>
    public interface IBVCUAlertIn : IBVCUPuSubDev, IBVCUBase {
        IBVCUPu Parent { get; }
        int ID { get; }

        GARNEMEXAlertInType AlertInType { get; }
        IntPtr Handle { get; }

        ResultValue GetCurrentData(GARNEMEXPlugInformation plugInfo);

        /// <summary>
        ///     事件管理
        /// </summary>
        GARNEMEXAlertInListenerInManage EventListener { get; }
    }
}
