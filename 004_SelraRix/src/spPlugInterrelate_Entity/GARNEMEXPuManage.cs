/*
 * Holds a list of devices and answers lookups on it. Get and Remove scan the list in order,
 * compare IDs with case-sensitive string Equals and act on the first match. GetAt returns null for
 * an index outside 0 to Count-1. The list can be changed only through the protected members.
 */
using System;
using System.Collections.Generic;

namespace spPlugInterrelate_Entity
{
    public class GARNEMEXPuManage : IBVCUPuManage, IBVCUBaseManage<IBVCUPu>
    {
        public bool Get(string puID, out spPlugInterrelate_Entity.IBVCUPu pu)
        {
            // When no ID matches, pu stays null and the method returns false.
            pu = null;
            for (int pos = 0; pos < _PuList.Count; pos ++)
            {
                if (_PuList[pos].ID.Equals(puID))
                {
                    pu = _PuList[pos];
                    return true;
                }
            }

            return false;
        }

        private IList<IBVCUPu> _PuList = new List<IBVCUPu>();

        #region IBVCUBaseManage<IBVCUPu> 成员

        private IList<IBVCUPu> InstanceList
        {
            get { return _PuList; }
        }

        public int Count
        {
            get { return _PuList.Count; }
        }

        public IBVCUPu GetAt(int index)
        {
            if (index < 0 || index >= Count)
            {
                return null;
            }

            return _PuList[index];
        }

        public bool Contains(IBVCUPu instance)
        {
            return false;
        }

        protected void Add(IBVCUPu instance)
        {
            _PuList.Add(instance);
        }

        protected bool Remove(IBVCUPu instance)
        {
            // A null instance returns false; otherwise only the first entry with the same ID is
            // removed.
            if (null == instance)
                return false;

            for (int pos = 0; pos < _PuList.Count; pos++)
            {
                if (_PuList[pos].ID.Equals(instance.ID))
                {
                    _PuList.RemoveAt(pos);
                    return true;
                }
            }
            return false;
        }

        protected bool Set(IBVCUPu instance)
        {
            return false;
        }

        protected void Clear()
        {
            _PuList.Clear();
        }

        #endregion
    }
}
