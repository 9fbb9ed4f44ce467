/*
 * Gives PuConf_TimeSlice's week and period enums two extension methods each: one returns the
 * numeric value, the other passes the member's name with "puConf_TimeSlice" to
 * SelraRix.MultiLanguage.ConvertString and returns its result.
 */
using System;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 标签扩展类
    /// </summary>
    public static class LabelExtensions
    {
        /// <summary>
        /// 注：类型为 PuConf_TimeSlice.Enum_Week 的扩展方法
        /// </summary>
        public static int EnumToInt(this PuConf_TimeSlice.Enum_Week value)
        {
            // The cast returns the underlying number, so a value with no declared member still
            // converts.
            return (int)value;
        }

        /// <summary>
        /// 注：类型为 PuConf_TimeSlice.Enum_Week 的扩展方法
        /// </summary>
        public static string EnumTranslate(this PuConf_TimeSlice.Enum_Week value)
        {
            // Enum.GetName returns null for an undeclared value, and that null is passed on as the
            // name.
            var enumValueName = Enum.GetName(typeof(PuConf_TimeSlice.Enum_Week), value);
            return SelraRix.MultiLanguage.ConvertString("puConf_TimeSlice", enumValueName);
        }
        //---------------- Enum_Period---------------------
        /// <summary>
        /// 注：类型为 PuConf_TimeSlice.Enum_Period 的扩展方法
        /// </summary>
        public static string EnumTranslate(this PuConf_TimeSlice.Enum_Period value)
        {
            var Name = Enum.GetName(typeof(PuConf_TimeSlice.Enum_Period), value);
            // Both enums use the same "puConf_TimeSlice" key, so a member name found in both gets
            // the same text.
            return SelraRix.MultiLanguage.ConvertString("puConf_TimeSlice", Name);
        }

        /// <summary>
        /// 注：类型为 PuConf_TimeSlice.Enum_Period 的扩展方法
        /// </summary>
        public static int EnumToInt(this PuConf_TimeSlice.Enum_Period value)
        {
            return (int)value;
        }

    }
}
