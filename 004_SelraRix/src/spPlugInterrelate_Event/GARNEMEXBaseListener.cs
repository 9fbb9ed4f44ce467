using spPlugInterrelate_Entity;


namespace spPlugInterrelate_Event
{
    /// <summary>
    /// 监听类
    /// </summary>
    public class GARNEMEXBaseListener
    {
        /// <summary>
        /// 插件实体
        /// </summary>
        public GARNEMEXPlugInformation PlugInfo { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public GARNEMEXBaseListener()
        {
        }
    }
}
