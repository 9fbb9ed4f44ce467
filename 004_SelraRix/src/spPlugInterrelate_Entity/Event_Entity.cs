/*
 * Entity classes behind the plugin's alert-input and audio/video interfaces. GARNEMEXAlertIn
 * starts in a disabled placeholder state, with an invalid type, a zero handle and ID -65535. Set
 * later fills in its ID, handle, enable flag and listener. GetCurrentData then asks for the
 * input's properties through the command sender on the global singleton's main form, using the
 * default session, the parent's ID and this instance's ID. GARNEMEXAlertInNormal narrows the type
 * to a normal input and adds a circuit mode and an interval. GARNEMEXAudioVideoManage wraps a
 * private list searched linearly by ID or handle, and only subclasses can change its contents.
 */
using System;
using System.Collections.Generic;
using SelraRix;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Event;

namespace spPlugInterrelate_Entity
{
    #region 报警事件
    /*报警事件
     * 功能：IBVCUAlertIn接口实现
    */
    /// <summary>
    /// 报警事件
    /// 功能：IBVCUAlertIn接口实现
    /// </summary>
    public class GARNEMEXAlertIn : IBVCUAlertIn
    {
        #region 接口：IBVCUPuSubDev实现
        /// <summary>
        /// 当前实例的所属父类
        /// </summary>
        public IBVCUPu Parent
        {
            // Parent is set only by the constructor. GetCurrentData reads Parent.ID, so parentPu
            // must be non-null by the time that method runs.
            get;
            protected set;
        }
        /// <summary>
        /// 当前实例的ID
        /// </summary>
        public int ID
        {
            get;
            protected set;
        }
        #endregion
        #region 接口：IBVCUBase实现
        /// <summary>
        /// 当前实例的句柄
        /// </summary>
        public IntPtr Handle
        {
            get { return _Handle; }
            set { _Handle = value; }
        }
        /// <summary>
        /// Unlike the other state, Handle has a public setter, so code outside the class hierarchy
        /// can replace the handle without going through Set.
        /// </summary>
        protected IntPtr _Handle = IntPtr.Zero;
        /// <summary>
        /// 当前实例是否可用
        /// </summary>
        public bool Enable
        {
            get;
            protected set;
        }
        #endregion
        #region 接口：IBVCUAlertIn实现
        /*属性：报警输入的类型
         * */
        /// <summary>
        /// 报警输入的类型
        /// </summary>
        public GARNEMEXAlertInType AlertInType
        {
            get;
            protected set;
        }
        /*属性：报警输入的事件侦听器
         * 属性设置：默认-->对象初始化为BVCUAlertInListenerInManage实例
         * */
        /// <summary>
        /// 报警输入的事件侦听器
        /// </summary>
        public GARNEMEXAlertInListenerInManage EventListener
        {
            get;
            protected set;
        }
        #endregion
        /* 类的构造函数
         * 参数：parentPu-->当前报警输入实例的父实例
         * 初始化：类的属性的初始化
         * */
        public GARNEMEXAlertIn(IBVCUPu parentPu)
        {
            Parent = parentPu;

            // The constructor leaves the instance disabled with an invalid type and a new
            // listener. A derived constructor runs after this one and may overwrite AlertInType.
            AlertInType = GARNEMEXAlertInType.GARNEMEX_ALERTIN_TYPE_INVALID;
            Enable = false;
            EventListener = new GARNEMEXAlertInListenerInManage();
            Handle = IntPtr.Zero;
            // -65535 is the same placeholder that the Interval of GARNEMEXAlertInNormal uses for "not
            // set yet".
            ID = -65535;
        }
        /* 方法：设置当前实例all属性
         * 参数：id-->报警输入的ID
         *       handle-->实例的唯一标识，【预留参数，用于存储实例句柄】
         *       enable-->实例当前的状态
         *       eventListener-->事件实例
         * */
        public void Set(int id, IntPtr handle, bool enable, GARNEMEXAlertInListenerInManage eventListener)
        {
            ID = id;
            Handle = handle;
            Enable = enable;
            // A null eventListener keeps the current listener. Set therefore never leaves
            // EventListener null, and passing null updates only the other three values.
            EventListener = (null == eventListener) ? EventListener : eventListener;
        }
        /* 方法：获取当前实例all属性的接口方法
         * 参数：plugInfo-->调用接口的身份插件
         * 返回值：ResultValue-->操作结果
         * */
        public ResultValue GetCurrentData(GARNEMEXPlugInformation plugInfo)
        {
            /*查询插件的全局参数类实例，用于获取当前会话
             * */
            GlobalParam globalInstance = GlobalParam.GetInstance();
            // Without the global singleton there is no session to send through, so the call fails
            // before any command is built.
            if (null == globalInstance)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            /*当前会话是否已经登录会话服务器
             * */
            if (null != globalInstance.garnemexSession.DefaultSession)
            {
                /*调用插件主模块发送命令的接口方法，以获取当前AlertIn的所有属性
                 * */
                ResultValue ret = globalInstance.mainForm.GARNEMEXCmd.SendCmd_AlertIn_Get(globalInstance.garnemexSession.DefaultSession.session, this.Parent.ID, ID, plugInfo);
                // The sender's result is passed back unchanged.
                return ret;
            }
            // When there is no default session, the method returns failure without sending any
            // command.
            return ResultValue.GARNEMEX_RESULT_E_FAILED;
        }
    }
    /*报警事件
     * 功能：普通报警输入
     * */
    /// <summary>
    /// 报警事件
    /// 功能：普通报警输入
    /// </summary>
    public class GARNEMEXAlertInNormal : spPlugInterrelate_Entity.GARNEMEXAlertIn
    {
        #region 属性
        /*属性：报警输入的开闭路类型
         * */
        /// <summary>
        /// 报警输入的开闭路类型
        /// </summary>
        public GARNEMEXAlartMode AlertMode
        {
            get;
            protected set;
        }
        /*属性：报警输入间隔
         * 属性设置：默认为无效值
         * */
        /// <summary>
        /// 报警输入间隔
        /// </summary>
        public int Interval
        {
            get;
            protected set;
        }
        #endregion
        #region 构造函数
        /* 类的构造函数
         * 参数：parentPu-->当前报警输入实例的父实例
         * 初始化：
         *  1.调用BVCUAlertIn的构造函数进行初始化
         *  2.默认为闭路类型，报警间隔为无效值
         * */
        public GARNEMEXAlertInNormal(IBVCUPu parentPu)
            : base(parentPu)
        {
            // This runs after the base constructor and replaces INVALID with NORMAL. ClosedCircuit
            // and -65535 stay in place until the six-argument Set is called.
            AlertInType = GARNEMEXAlertInType.GARNEMEX_ALERTIN_TYPE_NORMAL;
            AlertMode = GARNEMEXAlartMode.ClosedCircuit;
            Interval = -65535;
        }
        /* 方法：设置当前实例all属性
         * 参数：id-->报警输入的ID
         *       handle-->实例的唯一标识，【预留参数，用于存储实例句柄】
         *       enable-->实例当前的状态
         *       eventListener-->事件实例
         *       alertMode-->开闭路类型
         *       interval-->报警间隔
         * */
        protected void Set(int id, IntPtr handle, bool enable,
                                            GARNEMEXAlertInListenerInManage eventListener, GARNEMEXAlartMode alertMode, int interval)
        {
            // This calls the public four-argument Set, so the rule that a null listener keeps the
            // current one applies here as well. Because this overload is protected, outside
            // callers can reach only the four-argument one, which leaves AlertMode and Interval at
            // their constructor values.
            Set(id, handle, enable, eventListener);

            AlertMode = alertMode;
            Interval = interval;
        }
        #endregion
    }
    #endregion
    #region 音视频事件
    /*音视频事件
     * 功能：音视频实例集合管理类
     * */
    /// <summary>
    /// 音视频事件
    /// 功能：音视频实例集合管理类
    /// </summary>
    public class GARNEMEXAudioVideoManage : IBVCUAudioVideoManage
    {
        #region 变量
        /// <summary>
        /// 音视频实例的自有集合
        /// </summary>
        private IList<IBVCUAudioVideo> _AudioVideoList = new List<IBVCUAudioVideo>();
        #endregion

        #region IBVCUAudioVideoManage:ID集合输出接口
        /// <summary>
        /// 当前ID集合的元素个数
        /// </summary>
        public int Count
        {
            get { return _AudioVideoList.Count; }
        }
        /// <summary>
        /// 获取音视频ID集合的指定元素
        /// </summary>
        /// <param name="audioVideoID">备选音视频ID</param>
        /// <param name="audioVideo">返回指定的音视频ID</param>
        /// <returns>操作是否成功，true-->成功，false-->失败</returns>
        public bool Get(int audioVideoID, out IBVCUAudioVideo audioVideo)
        {
            // This is a linear scan that returns the first element with a matching ID. For IDs [3,
            // 5, 3], Get(3) returns index 0, and the later element with ID 3 can never be found by
            // ID.
            for (int i = 0; i < _AudioVideoList.Count; i++)
            {
                if (_AudioVideoList[i].ID == audioVideoID)
                {
                    audioVideo = _AudioVideoList[i];
                    return true;
                }
            }
            audioVideo = null;
            return false;
        }
        /// <summary>
        /// 检索音视频ID集合的指定元素
        /// </summary>
        /// <param name="audioVideoHandle">备选句柄</param>
        /// <param name="audioVideo">返回指定的音视频ID</param>
        public bool Get(IntPtr audioVideoHandle, out IBVCUAudioVideo audioVideo)
        {
            for (int i = 0; i < _AudioVideoList.Count; i++)
            {
                // Handles are compared by value, and the first match wins. If several elements
                // still hold IntPtr.Zero, a lookup for zero returns the earliest one.
                if (_AudioVideoList[i].Handle.Equals(audioVideoHandle))
                {
                    audioVideo = _AudioVideoList[i];
                    return true;
                }
            }
            audioVideo = null;
            return false;
        }
        /// <summary>
        /// 判断ID集合中是否包含指定实例
        /// </summary>
        /// <param name="instance">备选实例</param>
        /// <returns></returns>
        public bool Contains(IBVCUAudioVideo instance)
        {
            // This uses the list's own equality check rather than IDs. A different object that has
            // the same ID gives false here, while Contains(int) gives true.
            return _AudioVideoList.Contains(instance);
        }
        /// <summary>
        /// 检索音视频ID集合的指定音视频ID是否存在
        /// </summary>
        /// <param name="audioVideoID">备选音视频ID</param>
        public bool Contains(int audioVideoID)
        {
            for (int i = 0; i < _AudioVideoList.Count; i++)
            {
                if (_AudioVideoList[i].ID == audioVideoID)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 根据下标获取音视频ID集合的指定元素
        /// </summary>
        /// <param name="index">备选下标</param>
        /// <returns>指定的音视频ID</returns>
        public IBVCUAudioVideo GetAt(int index)
        {
            // An index out of range returns null instead of throwing. With Count 2, both GetAt(-1)
            // and GetAt(2) return null.
            if (0 > index || Count <= index)
            {
                return null;
            }
            return _AudioVideoList[index];
        }
        #endregion

        /// <summary>
        /// 向所有的音视频ID集合中添加一个实例
        /// </summary>
        /// <param name="instance">备选实例</param>
        protected void Add(IBVCUAudioVideo instance)
        {
            // No duplicate or null check is made here. The ID and handle searches read a property
            // of each element, so callers should add only non-null instances.
            _AudioVideoList.Add(instance);
        }
        /// <summary>
        /// 从音视频ID集合中移除一个实例
        /// </summary>
        /// <param name="instance">备选实例</param>
        /// <returns>操作是否成功，true-->成功，false-->失败</returns>
        protected bool Remove(IBVCUAudioVideo instance)
        {
            if (null == instance)
            {
                return false;
            }
            // The removal goes by ID, so it takes out the first element carrying instance.ID,
            // which may be a different object than instance.
            return Remove(instance.ID);
        }
        /// <summary>
        /// 从音视频ID集合中移除一个ID
        /// </summary>
        /// <param name="audioVideoID">备选音视频ID</param>
        /// <returns>操作是否成功，true-->成功，false-->失败</returns>
        protected bool Remove(int audioVideoID)
        {
            for (int i = 0; i < _AudioVideoList.Count; i++)
            {
                if (audioVideoID == _AudioVideoList[i].ID)
                {
                    // Only the first match is removed before returning. Further elements with the
                    // same ID stay in the list.
                    _AudioVideoList.RemoveAt(i);
                    return true;
                }
            }


            return false;
        }
        /// <summary>
        /// 修改音视频ID集合中的指定音视频ID，该实例通过ID内的音视频ID匹配
        /// </summary>
        /// <param name="instance">备选实例</param>
        /// <returns>操作是否成功，true-->成功，false-->失败</returns>
        protected bool Set(IBVCUAudioVideo instance)
        {
            return false;
        }
    }
    #endregion
}
