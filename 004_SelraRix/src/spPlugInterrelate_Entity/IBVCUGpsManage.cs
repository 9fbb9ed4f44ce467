#region

using System;

#endregion

namespace spPlugInterrelate_Entity
{
    /// <summary>
    ///     Gps管理对象
    /// </summary>
    public interface IBVCUGpsManage : IBVCUBaseManage<IBVCUGps>
    {
        /// <summary>
        ///     根据Gps标识来查找Gps
        /// </summary>
        /// <param name="gpsID">Gps的Id(非Gps Handle)</param>
        /// <param name="gps">Gps</param>
        /// <returns></returns>
        bool Get(int gpsID, out IBVCUGps gps);

        /// <summary>
        ///     Gps管理中是否包含该Gps
        /// </summary>
        /// <param name="gpsID">Gps的Id</param>
        /// <returns></returns>
        bool Contains(int gpsID);

        /// <summary>
        /// Looks up by native handle; the Get overload above looks up by Gps Id.
        /// </summary>
        bool Get(IntPtr gpsHandle, out IBVCUGps garnemexGps);
    }
}
