namespace spPlugInterrelate_Entity
{
    /// <summary>
    ///     管理接口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IBVCUBaseManage<T>
    {
        /// <summary>
        ///     实体对话数量
        /// </summary>
        int Count { get; }

        /// <summary>
        ///     获取索引
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>结果</returns>
        T GetAt(int index);

        /// <summary>
        ///     是否包含这个对象
        /// </summary>
        /// <param name="instance">实体</param>
        /// <returns>结果集</returns>
        bool Contains(T instance);
    }
}
