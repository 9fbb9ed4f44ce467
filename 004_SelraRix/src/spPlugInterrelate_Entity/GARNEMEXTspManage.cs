/*
 * Keeps a list of IBVCUTsp objects and finds them by ID, by handle or by index, using linear scans
 * that return the first match. Reads are public, while Add and Remove are protected, so only a
 * derived class changes the list; Add does not check for duplicates.
 */
using System.Collections.Generic;

namespace spPlugInterrelate_Entity
{
    public class GARNEMEXTspManage : IBVCUTspManage, IBVCUBaseManage<IBVCUTsp>
    {
        private IList<IBVCUTsp> _gpsList = new List<IBVCUTsp>();
        #region IBVCUBaseManage 成员
        public int Count
        {
            get
            {
                return _gpsList.Count;
            }
        }

        /// <summary>
        /// Scans in list order, so with duplicate IDs the first one added wins; on a miss gps is
        /// set to null and false is returned.
        /// </summary>
        public bool Get(int gpsID, out IBVCUTsp gps)
        {
            for (int i = 0; i < _gpsList.Count; i++)
            {
                if (_gpsList[i].ID == gpsID)
                {
                    gps =_gpsList[i];

                    return true;
                }
            }
            gps = null;
            return false;
        }

        /// <summary>
        /// garnemexGps is set to null first, so it is null whenever the result is false.
        /// </summary>
        public bool Get(System.IntPtr  gpsHandle, out IBVCUTsp garnemexGps)
        {
            garnemexGps = null;
            for (int i = 0; i < _gpsList.Count; i++)
            {
                // Handles are compared with Equals, so the match is by pointer value.
                if (_gpsList[i].Handle.Equals(gpsHandle))
                {
                    garnemexGps = _gpsList[i];
                    return true;
                }
            }
            return false;
        }

        public bool Contains(IBVCUTsp instance)
        {
            return _gpsList.Contains(instance);
        }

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

        public IBVCUTsp GetAt(int index)
        {
            // Out-of-range indexes, including negative ones, give null rather than an exception.
            if (index < 0 || index >= Count)
            {
                return null;
            }
            return _gpsList[index];
        }

        protected void Add(IBVCUTsp instance)
        {
            _gpsList.Add(instance);
        }

        /// <summary>
        /// Removes only the first entry with this ID; any further entries with the same ID stay.
        /// </summary>
        protected bool Remove(int gpsID)
        {
            for (int i = 0; i < _gpsList.Count; i++)
            {
                if (gpsID == _gpsList[i].ID)
                {
                    _gpsList.RemoveAt(i);
                    return true;
                }
            } return false;
        }
        #endregion
    }
}
