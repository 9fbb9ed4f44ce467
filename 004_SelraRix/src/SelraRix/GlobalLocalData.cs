/*
 * Works out where the program's install files and per-user files live, and holds the three map
 * mark collections whose XML paths come from those folders. Install resources such as language,
 * icons and sounds sit under AppLocation, while DATA, config, logs and chat sit under
 * UserLocation. Export reads the three mark XML files and the icon images into one ResourcePacker
 * archive. Import unpacks an archive into the temp folder, skipping any entry that would land
 * outside it, and returns the written paths for the caller to load. Dispose empties the chat
 * picture temp folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

//地图标注数据 存储关系
// MapMarkData 地图标注信息
// MapCustomMarkPoint MapCustomMarkLine 检测点信息[MapMarkData 基类]， 标记线信息 [MapMarkData 基类]
// MapCustomMarkPointLine 检测点 标注线点集合 其中存储了 MapMarkData（检测点） 和 MapCustomMarkLine（标注线）

namespace SelraRix
{
    //全局本地数据
    public class GlobalLocalData : IDisposable
    {
        /// <summary>
        /// Built in the constructor from MapCustomMarkFileLocation, so it points at MAP_MARK.xml
        /// under Monitor_Data.
        /// </summary>
        public MapCustomMarkPointCollection mapCustomMarkPoint; //地图标记数据
        public MapCustomMarkLineCollection mapCustomMarkLine; //标记线
        public MapCustomMarkPointLineCollection mapCustomMarkPointLine;//关系

        //是否使用程序目录作为用户数据路径
        private bool mIsUseOldLocation = false;
        /// <summary>
        /// Write-only switch for UserLocation. The constructor has already passed its paths to the
        /// three collections before any caller can set this, so those paths stay under
        /// LocalApplicationData. Setting it later only changes paths read afterwards.
        /// </summary>
        public bool IsUseOldLocation
        {
            set
            {
                mIsUseOldLocation = value;
            }
        }

        /// <summary>
        /// The line collection is built first, then points, then the point-line links. Each one
        /// gets a full file path string computed at this moment.
        /// </summary>
        public GlobalLocalData()
        {
            mapCustomMarkLine = new MapCustomMarkLineCollection(MapCustomMarkLineFileLocation);
            mapCustomMarkPoint = new MapCustomMarkPointCollection(MapCustomMarkFileLocation);
            mapCustomMarkPointLine = new MapCustomMarkPointLineCollection(MapCustomMarkPointLineFileLocation);
        }

        #region 基础目录访问属性

        private string mUserLocation = null;
        public string UserLocation
        {
            get
            {
                // The per-user folder is worked out once and cached. The IsUseOldLocation check
                // comes after the cache, so toggling the flag switches between the cached value
                // and AppLocation without recomputing.
                if (mUserLocation == null)
                {
                    mUserLocation = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    mUserLocation = mUserLocation + "\\" + BVSDKAdapter.PRODUCT_NAME;
                }

                if (mIsUseOldLocation)
                {
                    return AppLocation;
                }

                return mUserLocation;
            }
        }

        //当前执行路径
        private static string mAppLocation = null;
        /// <summary>
        /// Static, so the startup folder is cached once and shared by every instance.
        /// </summary>
        public static string AppLocation
        {
            get
            {
                if (mAppLocation == null)
                {
                    mAppLocation = Application.StartupPath;
                }

                return mAppLocation;
            }
        }

        //语言目录
        public string LanguageLocation
        {
            get
            {
                return AppLocation + "\\Language";
            }
        }

        //数据文件路径
        public string AppDataLocation
        {
            get
            {
                return UserLocation + "\\DATA";
            }
        }

        //地图图标目录
        public string MapIcoLocation
        {
            get
            {
                return AppLocation + "\\DATA\\MapIcon";
            }
        }

        //聊天界面基础图标路径
        public string ChatFaceLocation
        {
            get
            {
                // Ends with a backslash, like the other chat face and EXEIcon paths, so callers
                // can append a file name directly. Paths without it need a separator added.
                return UserLocation + "\\DATA\\ChatFace\\Base\\";
            }
        }

        //聊天界面自定义图标路径
        public string ChatCustomFaceLocation
        {
            get
            {
                return UserLocation + "\\DATA\\ChatFace\\Custom\\";
            }
        }

        //tip提示声音目录
        public string NotifySoundLocation
        {
            get
            {
                return AppLocation + "\\DATA\\NotifySound";
            }
        }

        //事件告警声音目录
        public string AlarmToneLocation
        {
            get
            {
                return AppLocation + "\\DATA\\AlarmTone";
            }
        }

        //程序图标目录
        public string EXEIconLocation
        {
            get
            {
                return AppLocation + "\\DATA\\EXEIcon\\";
            }
        }

        //应用配置文件
        public string AppConfig
        {
            get
            {
                return UserLocation + "\\config.ini";
            }
        }

        //服务器监控数据路径
        public string MonitorDataLocation
        {
            get
            {
                return AppDataLocation + "\\Monitor_Data";
            }
        }

        //监控地图标注信息数据
        public string MonitorMapDataLocation
        {
            get
            {
                return MonitorDataLocation + "\\Map_Mark_Icon";
            }
        }
        //本地日志文件路径
        public string LogLocation
        {
            get
            {
                return UserLocation + "\\log";
            }
        }
        //错误日志文件路径
        public string ErrorLogLocation
        {
            get
            {
                return UserLocation + "\\ErrorLog";
            }
        }


        //事件管理的数据路径
        public string EventDataLocation
        {
            get
            {
                return AppDataLocation + "\\Event_Data";
            }
        }

        //监控地图标注文件路径
        public string MapCustomMarkFileLocation
        {
            get
            {
                // Resolves to UserLocation\DATA\Monitor_Data\MAP_MARK.xml, the same folder that
                // holds the Map_Mark_Icon image folder.
                return MonitorDataLocation + "\\MAP_MARK.xml";
            }
        }
        //监控地图标注线文件路径
        public string MapCustomMarkLineFileLocation
        {
            get
            {
                return MonitorDataLocation + "\\MAP_MARK_LINE.xml";
            }
        }


        //监控地图检测点与标注线关系文件路径
        public string MapCustomMarkPointLineFileLocation
        {
            get
            {
                return MonitorDataLocation + "\\MAP_MARK_POINT_LINE.xml";
            }
        }

        #endregion

        #region 备份还原地图标注数据

        //导出文件 MAP_MARK.xml MAP_MARK_LINE.xml MAP_MARK_POINT_LINE.xml Map_Mark_Icon图标
        public bool ExportMapMarkData(string fileName)
        {
            Dictionary<string, object> dicPack = new Dictionary<string, object>();

            // Archive keys are bare file names, so the three XML files and the icons share one key
            // space. A missing XML file is just left out, but Dictionary.Add throws if the same
            // name is added twice.
            Action<string> addXmlFileAction = (xmlFileName) =>
             {
                 if (!System.IO.File.Exists(xmlFileName))
                     return;

                 // The XML is stored as text, not bytes, which is why import treats string values
                 // as XML.
                 System.IO.StreamReader reader = new System.IO.StreamReader(xmlFileName, Encoding.UTF8);
                 string xmlText = reader.ReadToEnd();
                 reader.Close();
                 reader.Dispose();
                 System.IO.FileInfo fileInfo = new System.IO.FileInfo(xmlFileName);
                 dicPack.Add(fileInfo.Name, xmlText);
             };

            addXmlFileAction(this.MapCustomMarkPointLineFileLocation);
            addXmlFileAction(this.MapCustomMarkFileLocation);
            addXmlFileAction(this.MapCustomMarkLineFileLocation);

            // GetFiles needs the Map_Mark_Icon folder to exist. Every file in it must load through
            // Image.FromFile, because each one is added as an Image object.
            string[] iconfileNames = System.IO.Directory.GetFiles(this.MonitorMapDataLocation);
            foreach (string iconfileName in iconfileNames)
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(iconfileName);
                dicPack.Add(fileInfo.Name, Image.FromFile(iconfileName));
            }

            // Returns whatever ResourcePacker.Pack reports, with the dictionary of strings and
            // images as its input.
            return ResourcePacker.Pack(dicPack, fileName, true);
        }

        //导入文件 MAP_MARK.xml MAP_MARK_LINE.xml MAP_MARK_POINT_LINE.xml Map_Mark_Icon图标
        //返回 解压出的MAP_MARK.xml MAP_MARK_LINE.xml MAP_MARK_POINT_LINE.xml Map_Mark_Icon图标 的文件名全路径 供用户调用导入代码 
        public List<string> InputMapMarkData(string fileName)
        {
            List<string> outFileNames = new List<string>();

            // A null result, such as an unreadable archive, returns null. An archive with no
            // usable entries returns an empty list instead.
            Dictionary<string, object> dic = ResourcePacker.GetAllResources(fileName);
            if (dic == null)
                return null;

            // GetTempPath ends with a separator, so the joined name has a doubled backslash.
            // GetFullPath in IsPathInDirectory collapses it before comparing.
            string tempDir = System.IO.Path.GetTempPath();
            foreach (var item in dic)
            {
                // A key ending in .xml, in any case, or any string value is written as UTF-8 text.
                // Other values are saved only if they are an Image, and anything else is skipped.
                if (item.Key.EndsWith(".xml", StringComparison.CurrentCultureIgnoreCase) || item.Value is string)//xml字符串
                {
                    var outFileName = string.Format("{0}\\{1}", tempDir, item.Key);
                    // Keys come from the archive, so one such as ..\a.xml resolves to the parent
                    // of temp and is skipped, as is an empty key that resolves to the temp folder
                    // itself.
                    if (!IsPathInDirectory(tempDir, outFileName))
                        continue;
                    var xmlText = item.Value as string;

                    // Any existing file with the same name in temp is removed first, so the
                    // archive's copy replaces it.
                    FileOperation.FileDelete(outFileName);
                    System.IO.File.WriteAllText(outFileName, xmlText, Encoding.UTF8);

                    outFileNames.Add(outFileName);
                }
                else if (item.Value is Image)
                {
                    var imgFileName = string.Format("{0}\\{1}", tempDir, item.Key);
                    if (!IsPathInDirectory(tempDir, imgFileName))
                        continue;
                    var image = item.Value as Image;
                    FileOperation.FileDelete(imgFileName);
                    // Image.Save with only a path picks the format from the image object, not from
                    // the key's extension.
                    image.Save(imgFileName);
                    outFileNames.Add(imgFileName);
                }
            }

            return outFileNames;
        }

        /// <summary>
        /// Both paths are resolved through GetFullPath before comparing, and the comparison ignores
        /// case. A separator is added to the base so that C:\Temp2\x does not count as inside
        /// C:\Temp. The length check rejects the base folder itself.
        /// </summary>
        private static bool IsPathInDirectory(string baseDir, string path)
        {
            string baseFull = System.IO.Path.GetFullPath(baseDir);
            if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                baseFull += System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(path);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) && full.Length > baseFull.Length;
        }
        #endregion

        #region 聊天数据路径

        //聊天图片保存临时路径
        public string ChatPictureTempLocation()
        {
            string ChatPictureTempLocation = UserLocation + "\\chat\\temp\\picture\\";
            // This is the only chat path method that creates its folder. The others only build
            // strings.
            if (!System.IO.Directory.Exists(ChatPictureTempLocation))
                System.IO.Directory.CreateDirectory(ChatPictureTempLocation);
            return ChatPictureTempLocation;
        }

        //聊天图片保存路径
        public string ChatPictureLocation(string curIP, string curUserName, string curUserId)
        {
            // An empty IP returns null instead of a path, and a null curIP throws on Length.
            // Picture, file and audio folders are keyed by IP alone, so two ports on one server
            // share them.
            if (curIP.Length <= 0)
            {
                return null;
            }
            return UserLocation + "\\chat\\" + curIP + "\\" + curUserId + "_" + curUserName + "\\picture\\";
        }

        //聊天文件传输
        public string ChatFileLocation(string curIP, string curUserName, string curUserId)
        {
            if (curIP.Length <= 0)
            {
                return null;
            }
            return UserLocation + "\\chat\\" + curIP + "\\" + curUserId + "_" + curUserName + "\\file\\";
        }

        public string ChatAudioLocation(string curIP, string curUserName, string curUserId)
        {
            if (curIP.Length <= 0)
            {
                return null;
            }
            string ChatAudioLocation = UserLocation + "\\chat\\" + curIP + "\\" + curUserId + "_" + curUserName + "\\audio\\";
            return ChatAudioLocation;
        }

        public string ChatVoiceClipLocation(string curIP, int curPort, string curUserName, string curUserId, string voiceProducer)
        {
            if (curIP.Length <= 0)
            {
                return null;
            }
            string ChatAudioLocation = UserLocation + "\\chat\\" + curIP + "_" + curPort.ToString() + "\\" + curUserId + "_" + curUserName + "\\voiceclip\\" + voiceProducer + "\\";
            return ChatAudioLocation;
        }

        public string ChatP2PTalkVoiceMsgLocation(string curIP, int curPort, string curUserName, string curUserId, string voiceProducer)
        {
            if (curIP.Length <= 0)
            {
                return null;
            }
            string ChatAudioLocation = UserLocation + "\\chat\\" + curIP + "_" + curPort.ToString() + "\\" + curUserId + "_" + curUserName + "\\p2pTalkVoiceMsg\\" + voiceProducer + "\\";
            return ChatAudioLocation;
        }

        public string ChatGroupVoiceMsgLocation(string curIP, int curPort, string curUserName, string curUserId, string voiceProducer)
        {
            if (curIP.Length <= 0)
            {
                return null;
            }
            // Same layout as the voice clip path, with groupVoiceMsg in place of voiceclip.
            return UserLocation + "\\chat\\" + curIP + "_" + curPort.ToString() + "\\" + curUserId + "_" + curUserName + "\\groupVoiceMsg\\" + voiceProducer + "\\";
        }

        //多组监听状态记录
        public string MultipleGroupListenStatusLocation()
        {
            return UserLocation + "\\multipleGroupListenStatus\\";
        }

        //置顶组记录保存
        public string TopGroupRecordSaveLocation()
        {
            string TopGroupRecordSaveLocation = UserLocation + "\\topGroup\\";
            return TopGroupRecordSaveLocation;
        }

        //客户端记录保存
        public string ClientRecordSaveLocation(string curIP, int curPort, string curUserId)
        {
            // Has no empty-IP check, so an empty IP still gives a folder such as
            // clientRecord\_5000_7\.
            return UserLocation + "\\clientRecord\\" + curIP + "_" + curPort.ToString() + "_" + curUserId + "\\";
        }
        #endregion

        #region IDisposable 成员

        //清理数据
        public void Dispose()
        {
            // Going through ChatPictureTempLocation creates the folder if it is missing, so
            // GetFileSystemInfos has a folder to list. Nothing outside this folder, including the
            // mark collections, is touched here.
            string tempPath = ChatPictureTempLocation();
            try
            {
                System.IO.DirectoryInfo TempDir = new System.IO.DirectoryInfo(tempPath);
                System.IO.FileSystemInfo[] fileinfo = TempDir.GetFileSystemInfos();
                foreach (System.IO.FileSystemInfo file in fileinfo)
                {
                    if (file is System.IO.DirectoryInfo)
                    {
                        System.IO.DirectoryInfo subdir = new System.IO.DirectoryInfo(file.FullName);
                        // Subfolders are deleted recursively with all their contents. Plain files
                        // go through FileOperation.FileDelete instead.
                        subdir.Delete(true);
                    }
                    else
                    {
                        FileOperation.FileDelete(file.FullName);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while clearing the folder is rethrown to whoever disposes this
                // object, so the remaining entries are left in place.
                throw e;
            }

        }

        #endregion

    }
}
