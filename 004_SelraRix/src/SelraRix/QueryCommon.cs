using System.Runtime.InteropServices;

namespace SelraRix
{
    public class QueryCommon
    {
        /// <summary>
        /// What a query keeps to handle its result: the request's own data and a second object.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct QueryUserData
        {
            public object userData;
            public object userData2;
        }
    }
}
