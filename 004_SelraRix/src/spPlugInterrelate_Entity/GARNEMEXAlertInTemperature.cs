/*
 * A temperature alert input that marks itself with the temperature alert-in type and holds the
 * current, maximum and minimum temperatures plus a delay. The values can only be set from this
 * class or a subclass, through the protected Set, which first runs the base Set and then stores
 * the four readings.
 */
using System;
using SelraRix;

namespace spPlugInterrelate_Entity
{
    /// <summary>
    /// 温感报警输入子类
    /// </summary>
    public class GARNEMEXAlertInTemperature : GARNEMEXAlertIn
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parentPu">该报警输入的父设备的引用</param>
        public GARNEMEXAlertInTemperature(IBVCUPu parentPu)
            : base(parentPu)
        {
            AlertInType = spPlugInterrelate_Cmd.GARNEMEXAlertInType.GARNEMEX_ALERTIN_TYPE_TEMPERATURE;

            // Both limits start at -65535 and keep that value until Set supplies real ones.
            MaxTemperature = -65535d;
            MinTemperature = -65535d;
        }

        #region 属性的定义
        /// <summary>
        /// 当前温度
        /// </summary>
        public double CurTemperature
        {
            // The protected setter means outside code can only read these values; they change
            // through Set.
            protected set;
            get;
        }
        /// <summary>
        /// 最低温度
        /// </summary>
        public double MinTemperature
        {
            protected set;
            get;
        }
        /// <summary>
        /// 最高温度
        /// </summary>
        public double MaxTemperature
        {
            protected set;
            get;
        }
        /// <summary>
        /// 延时
        /// </summary>
        public int Delay
        {
            protected set;
            get;
        }
        #endregion

        /// <summary>
        /// 温度更新
        /// </summary>
        /// <param name="id">报警输入通道索引号</param>
        /// <param name="handle"></param>
        /// <param name="enable"></param>
        /// <param name="eventListener"></param>
        /// <param name="curTemperature"></param>
        /// <param name="maxTemperature"></param>
        /// <param name="minTemperature"></param>
        protected void Set(int id, IntPtr handle, bool enable,
              spPlugInterrelate_Event.GARNEMEXAlertInListenerInManage eventListener, double curTemperature,
            double maxTemperature, double minTemperature, int delay)
        {
            // The base Set runs first with the shared id, handle, enable flag and listener, and
            // then the temperature fields are overwritten.
            Set(id, handle, enable, eventListener);
            CurTemperature = curTemperature;
            Delay = delay;
            MaxTemperature = maxTemperature;
            MinTemperature = minTemperature;
        }
    }
}
