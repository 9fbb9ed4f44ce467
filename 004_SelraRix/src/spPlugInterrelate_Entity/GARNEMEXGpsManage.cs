/*
 * Holds an in-memory list of IBVCUGps objects and looks them up by ID, by handle, by reference or
 * by index. Subclasses fill and trim the list through the protected Add and Remove. Every search
 * is a linear scan that stops at the first match.
 */
using System;
using System.Collections.Generic;
using spPlugInterrelate_Entity;

namespace spPlugInterrelate_Entity
{
    /// <summary>
    /// Gps列表管理类
    /// </summary>
    public class GARNEMEXGpsManage:IBVCUGpsManage
    {
        /// <summary>
        /// Add does not check for repeated IDs or handles, so this list can hold duplicates and
        /// each lookup returns only the earliest one.
        /// </summary>
        IList<IBVCUGps> _gpsList = new List<IBVCUGps>();
        #region IBVCUGpsManage 成员
        /// <summary>
        /// 返回当前Gps列表中的Gps数量
        /// </summary>
        public int Count
        {
            get
            {
                return _gpsList.Count;
            }
        }

        /// <summary>
        /// 查找Gps对象，如果成功则返回true，并返回Gps对象，否则返回false
        /// </summary>
        /// <param name="gpsID"></param>
        /// <param name="gps"></param>
        /// <returns></returns>
        public bool Get(int gpsID, out IBVCUGps gps)
        {
            // The first entry with a matching ID wins. When there is no match, gps is set to null
            // and false is returned.
            for (int i = 0; i < _gpsList.Count; i++)
            {
                if (_gpsList[i].ID == gpsID)
                {
                    gps = _gpsList[i];
                    return true;
                }
            }
            gps = null;
            return false;
        }

        /// <summary>
        /// 查找Gps对象，如果成功则返回true，并返回Gps对象，否则返回false
        /// </summary>
        /// <param name="gpsHandle"></param>
        /// <param name="gps"></param>
        /// <returns></returns>
        public bool Get(IntPtr gpsHandle, out IBVCUGps garnemexGps)
        {
            // The out value is set to null up front so it is assigned on every path, including
            // when nothing matches.
            garnemexGps = null;
            for (int i = 0; i < _gpsList.Count; i++)
            {
                // IntPtr.Equals compares the pointer values, so a match needs the exact same
                // handle value.
                if (_gpsList[i].Handle.Equals(gpsHandle))
                {
                    garnemexGps = _gpsList[i];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 如果Gps存在则返回true，否则返回false
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public bool Contains(IBVCUGps instance)
        {
            // Uses the list's default equality, unlike the ID overload, which compares only the
            // ID.
            return _gpsList.Contains(instance);
        }

        /// <summary>
        /// 如果Gps存在则返回true，否则返回false
        /// </summary>
        /// <param name="gpsID"></param>
        /// <returns></returns>
        public bool Contains(int gpsID)
        {
            for (int i = 0; i < _gpsList.Count; i++)
            {
                if (_gpsList[i].ID == gpsID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取Gps当前列表中某个位置的Gps对象，如果失败返回null
        /// </summary>
        /// <param name="index">位置，最小0，最大为Count-1</param>
        /// <returns></returns>
        public IBVCUGps GetAt(int index)
        {
            // An index outside 0 to Count-1 gives null instead of throwing. For example, with 3
            // entries, GetAt(3) returns null.
            if (index < 0 || index >= Count)
            {
                return null;
            }
            return _gpsList[index];
        }
        #endregion

        protected void Add(IBVCUGps instance)
        {
            _gpsList.Add(instance);
        }
        protected bool Remove(int  gpsID)
        {
            for (int i = 0; i < _gpsList.Count; i++)
            {
                if (gpsID == _gpsList[i].ID)
                {
                    // Only the first entry with this ID is removed; any later duplicate stays in
                    // the list.
                    _gpsList.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }
    }
}
