#region


#endregion

namespace spPlugInterrelate_Entity
{
    /// <summary>
    ///     AlertIn管理对象
    /// </summary>
    public interface IBVCUAlertInManage : IBVCUBaseManage<IBVCUAlertIn>
    {
        /// <summary>
        ///     返回指定的报警输入
        /// </summary>
        /// <param name="alertInID">报警输入的ID</param>
        /// <param name="alertIn">报警输入对象</param>
        /// <returns></returns>
        bool Get(int alertInID, out IBVCUAlertIn alertIn);
    }
}
