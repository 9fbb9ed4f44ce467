/*
 * Holds the custom payload for a device event. The payload is a struct that pairs a usage kind
 * (conference or one-to-one talk) with an arbitrary object and an integer request identifier. The
 * enum adds several alias names, but every alias resolves to one of its two base values. The outer
 * class carries no state of its own and has only an empty constructor.
 */
using System.Runtime.InteropServices;
using spPlugInterrelate_Entity;
using spPlugInterrelate_Cmd;

namespace SelraRix
{
    /// <summary>
    /// GARNEMEXDeviceEvent事件中，UserInfo用户自定义数据
    /// </summary>
    public class BVUserData
    {
        /// <summary>
        /// 使用类型 交谈或会议
        /// </summary>
        public enum UserInfoType
        {
            /// <summary>
            /// Confrence takes the implicit value 0 and P2PTalk takes 1.
            /// </summary>
            Confrence,
            P2PTalk,
            /// <summary>
            /// Every name on this line equals Confrence (0), so an alias and Confrence can't both
            /// be case labels in one switch, and Enum.ToString on 0 may print any of these names.
            /// </summary>
            USERINFO_TYPE_CONF = Confrence, Conf = Confrence, CONFUSER = Confrence, TYPE_CUR_CONF = Confrence,
            /// <summary>
            /// Both aliases equal P2PTalk (1), so comparing against either one is the same as
            /// comparing against P2PTalk.
            /// </summary>
            USERINFO_TYPE_P2P = P2PTalk, UI_OFFLINE_P2P_IMMSG = P2PTalk,
        }

        /// <summary>
        /// 用户自定义数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UserInfoData
        {
            #region 成员变量

            /// <summary>
            /// 用户数据类型
            /// </summary>
            public UserInfoType m_Type;

            /// <summary>
            /// 用户数据
            /// </summary>
            public object m_Obj;

            #endregion

            #region 属性

            /// <summary>
            /// 设备请求ID。
            /// </summary>
            public int CmdIdentifier
            {
                // The backing field has no initializer, so a default UserInfoData reads 0 here
                // until it is set.
                get
                {
                    return m_iCmdIdentifier;
                }

                set
                {
                    m_iCmdIdentifier = value;
                }
            }

            /// <summary>
            /// 设备请求ID。
            /// </summary>
            private int m_iCmdIdentifier;

            #endregion
        }

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public BVUserData()
        {
        }

        #endregion
    }


}
