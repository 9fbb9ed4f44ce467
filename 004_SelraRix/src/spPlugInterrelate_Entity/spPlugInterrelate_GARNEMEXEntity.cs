/*
 * Two data holders for plugins. GARNEMEXPlugInformation carries a plugin's name, version, company,
 * author, required SDK version and ID. Its constructor and CreateInstance are both private, so
 * outside code can't create an instance directly. GARNEMEXGpsData holds one GPS reading, and its
 * constructor gives every property a zeroed or "bad" default.
 */
using System;

namespace spPlugInterrelate_Entity
{
    /// <summary>
    /// 插件信息。
    /// </summary>
    public sealed class GARNEMEXPlugInformation
    {
        #region Constructor
        /// <summary>
        /// 使用依赖控制中心SDK版本构造 GARNEMEXPlugInformation 实例。
        /// </summary>
        /// <param name="dependSmartCommonVersion">依赖控制中心SDK版本。</param>
        private GARNEMEXPlugInformation(string dependSmartCommonVersion)
        {
            Author = "";
            Company = "";
            // Field initializers run before this body, so the placeholder version is always
            // replaced by the argument, even when the argument is null.
            _SmartCommonVersion = dependSmartCommonVersion;
            Name = "";
            Version = "0.0.0.0";
        }
        /// <summary>
        /// (供内部使用)构造插件信息的实例。
        /// </summary>
        /// <param name="dependSmartCommonVersion">依赖CMS版本。</param>
        /// <returns> 插件信息的实例。 </returns>
        private static GARNEMEXPlugInformation CreateInstance(string dependSmartCommonVersion)
        {
            return new GARNEMEXPlugInformation(dependSmartCommonVersion);    
        }
        #endregion

        #region Property
        /// <summary>
        /// 插件名称。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 版本。
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 开发公司名称。
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// 开发公司人名称。
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// 依赖的控制中心SDK版本。
        /// </summary>
        public string SmartCommonVersion
        {
            get
            {
                return _SmartCommonVersion;
            }

        }

        /// <summary>
        /// 插件ID。
        /// </summary>
        public string ID 
        {
            get
            {
                return _ID;
            }

            set
            {
                // A null or empty value is ignored and the current ID is kept. Because _ID starts
                // as a new GUID string, ID is never null or empty.
                _ID = value == null || value.Length == 0 ? _ID : value;
            }
        }

        #endregion

        #region Overrides
        /// <summary>
        /// 转换为表示插件信息的字符串。
        /// </summary>
        /// <returns> 表示插件信息的字符串。 </returns>
        public override string ToString()
        {
            // Company and Author are left out of this text.
            return string.Format("Name:{0}, Version:{1}, Dependent:{2}, ID:{3}",
                Name,
                Version,
                SmartCommonVersion,
                ID);
        }
        #endregion

        #region Members
        /// <summary>
        /// 依赖CMS的版本。
        /// </summary>
        private string _SmartCommonVersion = "9999.9999.9999.9999";

        /// <summary>
        /// 插件ID。
        /// </summary>
        private string _ID = System.Guid.NewGuid().ToString();
        #endregion
    }
    /// <summary>
    /// GPS数据结构类
    /// </summary>
    public class GARNEMEXGpsData
    {
        /// <summary>
        /// GPS数据构造函数
        /// </summary>
        public GARNEMEXGpsData()
        {
            // Each instance gets its own new point and date-time objects, so two fresh instances
            // never share them.
            Angle = 0;
            Antenna = spPlugInterrelate_Cmd.AntennaState.BAD;
            Location = new GARNEMEXPoint(0, 0);
            DataRecvTime = new GARNEMEXDateTime();
            Height = 0;
            Orientation = spPlugInterrelate_Cmd.OrientationState.NOOrientate;
            Speed = 0;
            StarCount = 0;
        }

        public GARNEMEXDateTime DataRecvTime
        {
            get;
            set;
        }

        public GARNEMEXPoint Location
        {
            get;
            set;
        }

        public double Height
        {
            get;
            set;
        }

        public double Angle
        {
            get;
            set;
        }
        public double Speed
        {
            get;
            set;
        }

        public int StarCount
        {
            get;
            set;
        }

        public spPlugInterrelate_Cmd.AntennaState Antenna
        {
            get;
            set;
        }

        public spPlugInterrelate_Cmd.OrientationState Orientation
        {
            get;
            set;
        }
    }
}
