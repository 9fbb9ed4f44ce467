using System.Collections.Generic;

namespace SelraRix
{
    /// <summary>
    /// Keeps the managed data of a request while the SDK carries only its index as user data; the
    /// result handler gets the data back by the index.
    /// </summary>
    public class UserDataDeposit
    {
        private readonly Dictionary<int, object> m_data = new Dictionary<int, object>();
        private int m_nextIndex = 1;

        public int DepositAData(object data)
        {
            lock (m_data)
            {
                int index = m_nextIndex++;
                if (m_nextIndex <= 0)
                {
                    m_nextIndex = 1;
                }
                m_data[index] = data;
                return index;
            }
        }

        /// <summary>
        /// The data deposited under index (null when there is none); bIsDelete forgets it.
        /// </summary>
        public object GetUserDataByIndex(int index, bool bIsDelete)
        {
            lock (m_data)
            {
                object data;
                if (!m_data.TryGetValue(index, out data))
                {
                    return null;
                }
                if (bIsDelete)
                {
                    m_data.Remove(index);
                }
                return data;
            }
        }
    }
}
