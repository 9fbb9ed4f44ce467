/*
 * Exposes the account of the logged-in user through the plugin user interfaces. The user arrives
 * through SetUser after startup. Until then, each getter falls back to an empty string or false.
 */
using System.Runtime.InteropServices;   //mixed dll

namespace spPlugInterrelate_Entity
{
    public class GARNEMEXUserInfo :IBVCUUserInfo, IBVCUBase
    {
        /// <summary>
        /// Null until SetUser runs, and every getter checks this before reading it. Passing null to
        /// SetUser returns the getters to their fallbacks.
        /// </summary>
        private SelraRix.UserGroupInfo.UserInfo mUser;
        //启动完成后得到的用户信息
        public void SetUser(SelraRix.UserGroupInfo.UserInfo user)
        {
            mUser = user;
        }

        public string UserName
        {
            get
            {
                if (mUser != null)
                {
                    return mUser.id;
                }
                return string.Empty;
            }
        }

        public string GroupId
        {
            get
            {
                // Both the user and its group must be present. A user without groupInfo gives an
                // empty group ID rather than an exception.
                if (mUser != null && mUser.groupInfo != null)
                {
                    return mUser.groupInfo.id;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Like the three flags after it, this reads false while no user is set. A missing user
        /// therefore never reports admin or assign rights.
        /// </summary>
        public bool groupadmin
        {
            get
            {
                if (mUser != null)
                    return mUser.groupAdmin;
                else
                    return false;
            }
        }
        public bool useradmin
        {
            get
            {
                if (mUser != null)
                    return mUser.userAdmin;
                else
                    return false;
            }
        }
        public bool devadmin
        {
            get
            {
                if (mUser != null)
                    return mUser.deviceAdmin;
                else
                    return false;
            }
        }
        public bool devassign
        {
            get
            {
                if (mUser != null)
                    return mUser.deviceAssign;
                else
                    return false;
            }
        }
    }
}
