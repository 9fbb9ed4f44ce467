#region


#endregion

namespace spPlugInterrelate_Entity {
    /// <summary>
    ///     管理Pu实体
    /// </summary>
    public interface IBVCUPuManage : IBVCUBaseManage<IBVCUPu> {
        /// <summary>
        ///     根据Pu的Id获取Pu对象
        /// </summary>
        /// <param name="puID">Pu的Id</param>
        /// <param name="pu">Pu对象</param>
        /// <returns></returns>
        bool Get(string puID, out IBVCUPu pu);
    }
}
