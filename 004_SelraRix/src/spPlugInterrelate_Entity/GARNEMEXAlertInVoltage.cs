/*
 * Voltage alert input. Its constructor fixes the alert type to voltage. A protected Set overload
 * first applies the shared id, handle, enable and listener values through the base Set. It then
 * records the current voltage, the voltage limits and the alarm delay.
 */
using System;
using spPlugInterrelate_Cmd;
using SelraRix;
using spPlugInterrelate_Event;

namespace spPlugInterrelate_Entity
{
    public class GARNEMEXAlertInVoltage : GARNEMEXAlertIn
    {
        public GARNEMEXAlertInVoltage(IBVCUPu parentPu)
            : base(parentPu)
        {
            this.AlertInType = GARNEMEXAlertInType.GARNEMEX_ALERTIN_TYPE_VOLTAGE;
        }

        /// <summary>
        /// 当前电压
        /// </summary>
        public double CurVoltage { get; protected set; }

        /// <summary>
        /// 最小电压
        /// </summary>
        public double MinVoltage { get; protected set; }

        /// <summary>
        /// 最大电压
        /// </summary>
        public double MaxVoltage { get; protected set; }

        /// <summary>
        /// 报警延迟时间
        /// </summary>
        public int Delay { get; protected set; }

        /// <summary>
        /// The parameters come in the order max then min, unlike the properties, so callers must
        /// pass them in that order.
        /// </summary>
        protected void Set(int id,
               IntPtr handle,
               bool enable,
               GARNEMEXAlertInListenerInManage eventListener,
               double curVoltage,         //当前电压
               double maxVoltage,
               double minVoltage,
               int delay)
        {
            // Runs the base-class setup before the voltage-specific values are stored.
            Set(id, handle, enable, eventListener );

            this.CurVoltage = curVoltage;
            this.Delay = delay;
            this.MaxVoltage = maxVoltage;
            this.MinVoltage = minVoltage;
        }
    }

}
