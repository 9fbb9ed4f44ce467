using System;
using System.Collections.Generic;
using static SelraRix.UserGroupInfo;

namespace EvneTra
{
    /// <summary>
    /// P2P聊天用户管理: the contacts of the one-to-one chat, each with the login instances (device id
    /// and applier id) under which the account is online.
    /// </summary>
    public class P2PTalkUserManager
    {
        private MonitorGlobalParam m_globalParam;
        private List<P2PTalkUser> m_p2pTalkUserList;

        public P2PTalkUserManager(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            m_p2pTalkUserList = new List<P2PTalkUser>();
        }

        /// <summary>
        /// 查找用户 (the account is compared ignoring case)
        /// </summary>
        public P2PTalkUser FindP2PTalkUser(string userAccount)
        {
            if (string.IsNullOrEmpty(userAccount))
            {
                return null;
            }
            foreach (P2PTalkUser user in m_p2pTalkUserList)
            {
                if (user.TalkUserInfo != null && userAccount.Equals(user.TalkUserInfo.id, StringComparison.CurrentCultureIgnoreCase))
                {
                    return user;
                }
            }
            return null;
        }

        /// <summary>
        /// 添加用户; an account already held is returned as it is.
        /// </summary>
        public P2PTalkUser AddP2PTalkUser(UserInfo userInfo)
        {
            if (userInfo == null)
            {
                return null;
            }
            P2PTalkUser user = FindP2PTalkUser(userInfo.id);
            if (user == null)
            {
                user = new P2PTalkUser(userInfo);
                m_p2pTalkUserList.Add(user);
            }
            return user;
        }

        /// <summary>
        /// 添加用户登录实例; an instance with the same device id and applier id is not added twice.
        /// A device id starting with "UA_" is a UA login.
        /// </summary>
        public P2PTalkUserLoginInstance AddLoginInstance(P2PTalkUser talkUser, string deviceId, int applyId)
        {
            if (talkUser == null || string.IsNullOrEmpty(deviceId))
            {
                return null;
            }
            P2PTalkUserLoginInstance instance = FindLoginInstance(talkUser, deviceId, applyId);
            if (instance == null)
            {
                instance = new P2PTalkUserLoginInstance(deviceId, applyId);
                if (deviceId.StartsWith("UA_"))
                {
                    instance.Type = P2PTalkUserLoginInstance.InstanceType.UA;
                }
                talkUser.UserLoginInstanceList.Add(instance);
            }
            return instance;
        }

        public P2PTalkUserLoginInstance FindUserLoginInstance(string userAccount, string deviceId, int applyId)
        {
            return FindLoginInstance(FindP2PTalkUser(userAccount), deviceId, applyId);
        }

        private P2PTalkUserLoginInstance FindLoginInstance(P2PTalkUser talkUser, string deviceId, int applyId)
        {
            if (talkUser == null || deviceId == null)
            {
                return null;
            }
            foreach (P2PTalkUserLoginInstance instance in talkUser.UserLoginInstanceList)
            {
                if (instance.ApplierID == applyId && deviceId.Equals(instance.DeviceID, StringComparison.CurrentCultureIgnoreCase))
                {
                    return instance;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过登录实例(device id and applier id)获取用户信息
        /// </summary>
        public UserInfo GetUserInfo(string deviceId, int applyId)
        {
            foreach (P2PTalkUser user in m_p2pTalkUserList)
            {
                if (FindLoginInstance(user, deviceId, applyId) != null)
                {
                    return user.TalkUserInfo;
                }
            }
            return null;
        }

        public bool IsExistUserLoginInstance(string userAccount)
        {
            P2PTalkUser user = FindP2PTalkUser(userAccount);
            return user != null && user.UserLoginInstanceList.Count > 0;
        }

        public bool IsExistUALoginInstance(string userAccount)
        {
            P2PTalkUser user = FindP2PTalkUser(userAccount);
            if (user == null)
            {
                return false;
            }
            foreach (P2PTalkUserLoginInstance instance in user.UserLoginInstanceList)
            {
                if (instance.Type == P2PTalkUserLoginInstance.InstanceType.UA)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 用户登录: the account is added when unknown (userName, or the account, as its name), the
        /// login becomes one of its instances, and an open chat not yet bound to a login takes it.
        /// </summary>
        public void onUserLogin(string userAccount, string userName, string deviceId, int applyId, P2PTalkTreeNode treeNode, P2PTalkNode p2pTalkNode)
        {
            P2PTalkUser talkUser = FindP2PTalkUser(userAccount);
            if (talkUser == null)
            {
                UserInfo userInfo = m_globalParam.userGroupInfo.findUserFromAllUserList(userAccount);
                if (userInfo == null)
                {
                    userInfo = new UserInfo(userAccount);
                    userInfo.Name = string.IsNullOrEmpty(userName) ? userAccount : userName;
                }
                talkUser = AddP2PTalkUser(userInfo);
            }
            if (treeNode != null)
            {
                talkUser.SetTalkTreeNode(treeNode);
            }
            AddLoginInstance(talkUser, deviceId, applyId);

            if (p2pTalkNode != null && p2pTalkNode.ApplierID == 0)
            {
                p2pTalkNode.DeviceID = deviceId;
                p2pTalkNode.ApplierID = applyId;
            }
        }

        /// <summary>
        /// 用户退出: the instance is dropped, and an open chat bound to it falls back to another
        /// instance of the account, or to none.
        /// </summary>
        public void onUserLogout(string userAccount, string deviceId, int applyId, P2PTalkNode p2pTalkNode)
        {
            P2PTalkUser talkUser = FindP2PTalkUser(userAccount);
            P2PTalkUserLoginInstance instance = FindLoginInstance(talkUser, deviceId, applyId);
            if (instance == null)
            {
                return;
            }
            talkUser.UserLoginInstanceList.Remove(instance);

            if (p2pTalkNode != null && p2pTalkNode.ApplierID == applyId && deviceId.Equals(p2pTalkNode.DeviceID, StringComparison.CurrentCultureIgnoreCase))
            {
                P2PTalkUserLoginInstance other = talkUser.UserLoginInstanceList.Count > 0 ? (P2PTalkUserLoginInstance)talkUser.UserLoginInstanceList[0] : null;
                p2pTalkNode.DeviceID = other != null ? other.DeviceID : string.Empty;
                p2pTalkNode.ApplierID = other != null ? other.ApplierID : 0;
            }
        }

        /// <summary>
        /// After a disconnect nobody is known to be online; the next online list rebuilds it all.
        /// </summary>
        public void OnSessionDisconnect()
        {
            m_p2pTalkUserList.Clear();
        }
    }
}
