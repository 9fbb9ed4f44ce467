/*
 * Keeps the client's login session and its cached device tree. A Session holds the SDK handle and
 * a list of Pu objects, and each Pu holds PuDevice containers whose deviceInfo lists carry
 * Channel, PuPtz and similar entries. CuSession runs login, logout and automatic relogin through
 * SDK calls. Its public on* handlers turn PuInfo records into new or updated Pu and Channel
 * objects and point open dialogs at the rebuilt Channel objects. The relogin, PU retry and
 * notification timers pass their work to the main form's thread with BeginInvoke, while the PTZ
 * request timer ages its list on the timer thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using SelraRix;
using SelraRix;
using System.Threading;
using System.Text.RegularExpressions;
using Timer = System.Threading.Timer;

namespace SelraRix
{
    /// <summary>
    /// Holds the session list, the retry and notification state, and the handlers that build Pu and
    /// Channel objects from SDK replies. The GlobalParam given to the constructor supplies the
    /// config, dialogs and interface objects used throughout.
    /// </summary>
    public class CuSession:IDisposable
    {
        /// <summary>
        /// One server connection: the handle the SDK fills in at login, the address it was made
        /// with, and the Pu list built from PU list replies. Name, built from ip and port, is the
        /// key getSession(string) and DefaultSession match on. status is set true by onLoginOk and
        /// false on login failure, disconnect and logout; Pu.onlineStatus reads it.
        /// </summary>
        public class Session
        {
            /// <summary>
            /// id and applyId are filled from the server's session info in onLoginOk, and cuId from
            /// the client ID string chosen in login; until then they keep their defaults.
            /// </summary>
            public string id;
            public string cuId;
            public int applyId;

            //logined server. A session must be empty while logining
            public IntPtr session;

            //session.serverip
            public string ip;

            //session.serverport
            public int port;

            //session.username
            public string userName;

            //get from server .when search pu on line ok
            public ArrayList puList;
            /// <summary>
            /// Holds the search UA info values appended by OnGetSearchUAList, not Pu objects, so
            /// code reading it must not cast entries to Pu.
            /// </summary>
            public ArrayList uaList;

            //status: login ok or not
            //true:logined/false:login failed/none:
            public bool status;

            //login server ok.server.get the name
            public string m_alias = "";

            /// <summary>
            /// With m_alias empty or null the getter returns Name alone; with m_alias "Main" it
            /// returns "Main(" + Name + ")". onLoginOk sets it from the server name.
            /// </summary>
            public string Alias
            {
                get
                {
                    if (m_alias == null || m_alias.Length == 0)
                    {
                        return Name; 
                    }
                    return m_alias + "(" + Name + ")";
                }
                set
                {
                    m_alias = value;
                }
            }
            public string Name
            {
                get
                {
                    //ip:port
                    return BVSDKAdapter.SessionName(ip, port);
                }
            }
            /// <summary>
            /// true----收到20700发送自身UR18666消息;
            /// false----还未收到。
            /// </summary>
            public bool bShowForm = true;

            public Session()
            {
                puList = new ArrayList();
                uaList = new ArrayList();
                m_alias = "";
            }

            /// <summary>
            /// Linear, ordinal, case-insensitive match on id over puList, returning the first match
            /// or null. Unlike CuSession.getPu, it does not rewrite a UA prefix first.
            /// </summary>
            public CuSession.Pu GetPuByID(string puID)
            {
                foreach (CuSession.Pu pu in puList)
                {
                    if (pu.id.Equals(puID, StringComparison.OrdinalIgnoreCase))
                    {
                        return pu;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Container for one kind of device: deviceInfo holds the real entries, while a separately
        /// stored count answers DeviceCount until entries exist.
        /// </summary>
        public class PuDevice
        {
            public ArrayList deviceInfo;

            private int m_deviceCount;

            /// <summary>
            /// The stored value only counts while the list is empty. Example: after DeviceCount = 4
            /// with no entries the getter returns 4; after two channels are added it returns 2, and
            /// after deviceInfo.Clear() it falls back to 4.
            /// </summary>
            public int DeviceCount
            {
                get
                {
                    if (deviceInfo.Count == 0)
                    {
                        return m_deviceCount;
                    }
                    return deviceInfo.Count;
                }
                set
                { m_deviceCount = value; }
            }

            public PuDevice()
            {
                m_deviceCount = 0;
                deviceInfo = new ArrayList();
            }
        }

        /// <summary>
        /// One device in a session's list, with one PuDevice per device kind. channel holds media
        /// and GPS Channel entries, serialInfo the channels in the serial number range, and ptzInfo
        /// the PuPtz objects.
        /// </summary>
        public class Pu
        {
            private bool m_onlyChannelChange = true;   //判断PU是否仅通道状态发生变化
            public string id;
            private string m_name;
            public GARNEMEX_WallTime OnlineTime;
            public GARNEMEX_WallTime BootTime;

            /// <summary>
            /// frushPropaganda is static, so one callback is shared by every Pu; the
            /// beginPropaganda setter invokes it on every assignment, even when the value does not
            /// change.
            /// </summary>
            public delegate void DeleFrushPropaganda();
            public CuDialog.Dialog m_propagandaDialog;
            public static DeleFrushPropaganda frushPropaganda;
            
            private bool m_onlineStatus;
            public bool beginTalk;
            public bool m_beginPropaganda;
            public bool talkTrans;
            public CuSession.PuDevice channel;//All channel info.video audio text and so on
            public bool groupConfigPermission;
            public bool userConfigPermission;
            public const int MAX_GET_DEVICE_INFO_RETRY_TIMES = 5;
            /// <summary>
            /// Reset to 0 by the constructor and each time onlineStatus is set to true.
            /// </summary>
            public int m_getDeviceInfoRetry; //常规查询设备属性重试次数
            //Pu type.suc as DVR DVS Trns ect
            public string manufacturerName;
            public string productName;
            public string softwareVersion;
            public string hardwareVersion;
            public string onlineThrough;
            public string bluetoothAddr;
            public int puType;
            public int[] language;
            public int languageIndex;
            public bool m_bShowTrack; //判断自身轨迹复选框是否选中
            public bool m_bShowGps;  //判断接受GPS复选框是否选中
            public bool m_bRecordGps; //判断是否记录GPS信息
            public XmlDocument m_gpsXml; //GPS轨迹XML文件
            public CuSession.PuDevice serverInfo;
            public CuSession.PuDevice powerInfo;
            public CuSession.PuDevice onlineControl;
            public CuSession.PuDevice etherNet;
            public CuSession.PuDevice radioNet;
            public CuSession.PuDevice wifiNet;
            public CuSession.PuDevice audioIn;//A list of audioin device per pu
            public CuSession.PuDevice audioOut;//A list of audioout device per pu
            public CuSession.PuDevice videoIn;//A list of videoin device per pu
            public CuSession.PuDevice gpsInfo;//A list of gpsinformation pu support
            public CuSession.PuDevice gpsParam;//A list of gpsinformation pu support
            //ptzInfo per pu pan/tilt device
            public CuSession.PuDevice ptzInfo;
            public string gpsDataFilePath = "";//保存GPS数据文件的名称及路径
            public CuSession.PuDevice serialInfo;// serial device info
            public CuSession.PuDevice alertIn;
            public CuSession.PuDevice alertOut;//alert out
            public CuSession.PuDevice storage;
            public CuSession.PuDevice linkAction;
            public CuSession.PuDevice carInfo;
            public CuSession.PuDevice zfyInfo;
            public CuSession.PuDevice MiscHardware;
            public CuSession.PuDevice recordStatus;
            public bool supportSMS;
            public int presentCount;//The number of pu preset.preset is a collection of pan/tilt
            public int cruiseCount;//The number of pu cruise.preset is a collection of pan/tilt
            public int alarmLinkActionCount;
            /// <summary>
            /// Holds the coordinates after the SDK's integers are divided by GARNEMEX_LAT_LNG_UNIT;
            /// puConvertPuInfo multiplies them back.
            /// </summary>
            public BVMapAdapter.BVMAP_Point position;
            public int positionChangeCnt;
            public CuSession.Session parent;
            /// <summary>
            /// Falls back to id when no name is set or the name is empty, so callers get a
            /// non-empty text whenever id is set.
            /// </summary>
            public string Name
            {
                get
                {
                    //id

                    if (m_name == null || m_name.Length == 0)
                    {
                        return id;
                    }
                    return m_name;
                }
                set
                {
                    m_name = value;
                }
            }

            /// <summary>
            /// onNotifyChannelInfo picks its path from this flag: true together with an online
            /// report means the in-place channel update. onNotifyPuLoginOutInfo clears it to force
            /// the full status path.
            /// </summary>
            public bool onlyChannelChange
            {
                get
                {
                    return m_onlyChannelChange;
                }
                set
                {
                    m_onlyChannelChange = value;
                }

            }

            public GARNEMEX_WallTime m_lastWallTime = new GARNEMEX_WallTime();
            /// <summary>
            /// Assigning this property is what fires the shared frushPropaganda refresh; writing
            /// m_beginPropaganda directly changes the state without it.
            /// </summary>
            public bool beginPropaganda
            {
                get
                { return m_beginPropaganda; }
                set
                {
                    m_beginPropaganda = value;
                    if (frushPropaganda != null)
                        frushPropaganda();
                }
            }

            /// <summary>
            /// The getter combines the stored flag with the parent session's status, so every PU of
            /// a session that is logged out or disconnected reads offline without being touched.
            /// The stored value shows again once status is true. Setting true also restarts the
            /// device info retry count.
            /// </summary>
            public bool onlineStatus
            {
                get
                {
                    //offline if parent is not login
                    if (parent.status != true)
                    {
                        return false;
                    }
                    return m_onlineStatus;
                }
                set
                {
                    m_onlineStatus = value;
                    if(value)
                        m_getDeviceInfoRetry = 0;
                }
            }

            /// <summary>
            /// Scans from the last channel back and returns the last one flagged propaganda.
            /// speakChannel scans forward and returns the first with speak. setChannel sets both
            /// flags from the same send-audio bit, so with two such channels the two properties
            /// return different channels.
            /// </summary>
            public CuSession.Channel propagandaChannel
            {
                get
                {
                    if (channel == null || channel.deviceInfo.Count == 0)
                    {
                        return null;
                    }
                    for (int ichannel = channel.deviceInfo.Count - 1; ichannel >= 0; ichannel --)
                    {
                        Channel channel1 = (Channel)channel.deviceInfo[ichannel];
                        if (channel1.propaganda)
                        {
                            return (Channel)channel.deviceInfo[ichannel];
                        }
                    }
                    return null;
                }
            }

            public CuSession.Channel speakChannel
            {
                get
                {
                    if (channel == null || channel.deviceInfo.Count == 0)
                    {
                        return null;
                    }
                    for (int ichannel = 0; ichannel < channel.deviceInfo.Count; ichannel++)
                    {
                        Channel channel1 = (Channel)channel.deviceInfo[ichannel];
                        if (channel1.speak)
                        {
                            return (Channel)channel.deviceInfo[ichannel];
                        }
                    }
                    return null;
                }
            }

            /// <summary>
            /// Counts channels whose number lies in 65536..65791, the isGpsChannel range; serial
            /// channels sit in serialInfo and are not counted.
            /// </summary>
            public int gpsChannelCnt
            {
                get
                {
                    int gpsChannelCnt = 0;
                    foreach (Channel tmpChannel in channel.deviceInfo)
                    {
                        if (tmpChannel.isGpsChannel)
                        {
                            gpsChannelCnt++;
                        }
                    }
                    return gpsChannelCnt;
                }
            }

            //This function is used for generating video/audio channel
            //Basically when login an pu,a request is sent to get all pu info back,but underlay device only
            //return one channel which was occupied,as a result,we had to specify another function to retrive
            //other channels to ensure positive user experience.
            public Channel getChannel(int iChannelIndex)
            {
                // Matches on channelNo rather than list position, so a number kept by a dialog
                // still finds its channel after the list is rebuilt; an empty or absent list gives
                // null.
                if(channel == null || channel.deviceInfo.Count == 0)
                {
                    return null;
                }
                //get all channel
                for(int ichannel = 0; ichannel < channel.deviceInfo.Count; ichannel ++)
                {
                    Channel channel1 = (Channel)channel.deviceInfo[ichannel];
                    if(channel1.channelNo == iChannelIndex)
                    {
                        return (Channel)channel.deviceInfo[ichannel];
                    }
                }
                return null;
            }

            /// <summary>
            /// Either source grants the right; setCfgPermission fills both flags from the current
            /// user and group.
            /// </summary>
            public bool ConfigPermission
            {
                get
                {
                    return this.groupConfigPermission || this.userConfigPermission;
                }
            }
            /// <summary>
            /// Leaves parent, channel and every PuDevice container null; getChannel,
            /// propagandaChannel and speakChannel return null in that state.
            /// </summary>
            public Pu()
            {
                
            }

            private int m_iAVCount; //设备输入输出状态组合
            public int iAVCount
            {
                get
                {
                    return m_iAVCount;
                }
                set
                {
                    m_iAVCount = value;
                }
            }

            public GARNEMEX_ENCFG_Candidate m_stIPAddr;

            /// <summary>
            /// Sizes every device container from the reported channel info before any channel list
            /// arrives, so DeviceCount answers with the reported counts. Kinds the info gives no
            /// count for are fixed at one entry.
            /// </summary>
            public Pu(CuSession.Session session, GARNEMEX_PUChannelInfo puChannelInfo)
            {

                this.parent = session;
                //allocate device space
                this.radioNet = new PuDevice();
                this.wifiNet = new PuDevice();
                this.audioIn = new PuDevice();
                this.audioOut = new PuDevice();
                this.videoIn = new PuDevice();
                this.gpsInfo = new PuDevice();
                this.ptzInfo = new PuDevice();
                this.serialInfo = new PuDevice();
                this.alertIn = new PuDevice();
                this.alertOut = new PuDevice();
                this.storage = new PuDevice();
                this.serverInfo = new PuDevice();
                this.etherNet = new PuDevice();
                this.gpsParam = new PuDevice();     //GPS参数
                this.powerInfo = new PuDevice();    //电源参数
                this.onlineControl = new PuDevice();//外设控制
                this.carInfo = new PuDevice();
                this.zfyInfo = new PuDevice();
                this.linkAction = new PuDevice();
                this.MiscHardware = new PuDevice(); //其它外设
                this.recordStatus = new PuDevice();

                if (this.channel == null)
                {
                    this.channel = new PuDevice();
                }
                this.channel.DeviceCount = puChannelInfo.iChannelCount;
                this.videoIn.DeviceCount = puChannelInfo.iVideoInCount;
                this.audioIn.DeviceCount = puChannelInfo.iAudioInCount;
                this.audioOut.DeviceCount = puChannelInfo.iAudioOutCount;
                this.ptzInfo.deviceInfo.Clear();

                // ptzInfo gets real entries rather than a count: one PuPtz per reported PTZ, built
                // with loop index 0 to iPTZCount-1, which Channel.PtzInfo and getPtz later match
                // against a channel's PTZIdx.
                for (int iptz = 0; iptz < puChannelInfo.iPTZCount; iptz++)
                {
                    PuPtz ptz = new PuPtz(this, iptz);
                    //parent is alway pu
                    this.ptzInfo.deviceInfo.Add(ptz);
                }
                this.serialInfo.DeviceCount = puChannelInfo.iSerialPortCount;
                this.alertIn.DeviceCount = puChannelInfo.iAlertInCount;
                this.alertOut.DeviceCount = puChannelInfo.iAlertOutCount;
                this.storage.DeviceCount = puChannelInfo.iStorageCount;
                this.gpsInfo.DeviceCount = puChannelInfo.iGPSCount;
                this.linkAction.DeviceCount = 1;
                this.carInfo.DeviceCount = 1;
                this.powerInfo.DeviceCount = 1;
                this.onlineControl.DeviceCount = 1;
                this.etherNet.DeviceCount = 1;
                this.serverInfo.DeviceCount = 1;
                this.radioNet.DeviceCount = 1;
                this.wifiNet.DeviceCount = 1;
                this.MiscHardware.DeviceCount = 1;
                this.recordStatus.DeviceCount = 1;
                this.m_getDeviceInfoRetry = 0;
                this.userConfigPermission = false;
                this.groupConfigPermission = false;
                this.hardwareVersion = this.softwareVersion = this.productName =
                    this.manufacturerName = this.onlineThrough = this.bluetoothAddr = "";
                this.m_iAVCount = puChannelInfo.iAVCount;
                this.m_stIPAddr = puChannelInfo.stIPAddr;
                this.position = new BVMapAdapter.BVMAP_Point();
                // -200 lies outside any valid latitude or longitude, so each axis keeps that value
                // when its reported coordinate fails ValidLatLngValue; the two axes are checked
                // separately.
                this.position.dLat = this.position.dLng = -200;
                this.positionChangeCnt = 0;
                // The raw value is divided by GARNEMEX_LAT_LNG_UNIT; a raw value equal to 120
                // times that unit yields 120.
                double longitude = puChannelInfo.iLongitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;
                if (BVMapAdapter.ValidLatLngValue(longitude))
                {
                    this.position.dLng = longitude;
                }

                double latitude = puChannelInfo.iLatitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;
                if (BVMapAdapter.ValidLatLngValue(latitude))
                {
                    this.position.dLat = latitude;
                }
            }

            /// <summary>
            /// 生成GPS轨线XML数据
            /// </summary>
            /// <param name="gpsData"></param>
            public void addGpsItem(GARNEMEX_PUCFG_GPSData gpsData)
            {                
                 // Appends one GPSData element under the root of m_gpsXml, so the document must
                 // already exist; saveGpsDataFile creates it before calling here. The attributes
                 // carry the raw SDK integers and flags, so lat and lng stay in the unit-scaled
                 // integer form.
                 XmlNode rootNode = m_gpsXml.DocumentElement;
                 XmlElement gpsNode = m_gpsXml.CreateElement("GPSData");
                rootNode.AppendChild(gpsNode);                 
                 XmlAttribute gpsDataAttr = m_gpsXml.CreateAttribute("angle");
                 gpsDataAttr.Value = gpsData.iAngle.ToString();
                 gpsNode.Attributes.Append(gpsDataAttr);
                
                 gpsDataAttr = m_gpsXml.CreateAttribute("antennaState");
                 gpsDataAttr.Value = gpsData.bAntennaState.ToString();
                 gpsNode.Attributes.Append(gpsDataAttr);

                 gpsDataAttr = m_gpsXml.CreateAttribute("height");
                 gpsDataAttr.Value = gpsData.iHeight.ToString();
                 gpsNode.Attributes.Append(gpsDataAttr);

                 gpsDataAttr = m_gpsXml.CreateAttribute("lat");
                 gpsDataAttr.Value = gpsData.iLatitude.ToString();
                 gpsNode.Attributes.Append(gpsDataAttr);

                 gpsDataAttr = m_gpsXml.CreateAttribute("lng");
                 gpsDataAttr.Value = gpsData.iLongitude.ToString();
                 gpsNode.Attributes.Append(gpsDataAttr);

                 gpsDataAttr = m_gpsXml.CreateAttribute("orientationState");
                 gpsDataAttr.Value = gpsData.bOrientationState.ToString();
                 gpsNode.Attributes.Append(gpsDataAttr);

                 gpsDataAttr = m_gpsXml.CreateAttribute("speed");
                 gpsDataAttr.Value = gpsData.iSpeed.ToString();
                 gpsNode.Attributes.Append(gpsDataAttr);

                 gpsDataAttr = m_gpsXml.CreateAttribute("starCount");
                 gpsDataAttr.Value = gpsData.iStarCount.ToString();
                 gpsNode.Attributes.Append(gpsDataAttr);

                 // Written as year padded to four digits, then month, day, hour, minute and second
                 // padded to two, in the form yyyy-MM-dd HH:mm:ss.
                 gpsDataAttr = m_gpsXml.CreateAttribute("time");
                 gpsDataAttr.Value = gpsData.stTime.iYear.ToString("D4") + "-" + gpsData.stTime.iMonth.ToString("D2") + "-" + gpsData.stTime.iDay.ToString("D2") + " " + gpsData.stTime.iHour.ToString("D2") + ":" +
                                                 gpsData.stTime.iMinute.ToString("D2") + ":" + gpsData.stTime.iSecond.ToString("D2");
                 gpsNode.Attributes.Append(gpsDataAttr);
            }

            /// <summary>
            /// 保存GPS数据文件
            /// </summary>
            /// <param name="gpsData"></param>
            /// <param name="xmlPath"></param>
            public void saveGpsDataFile(GARNEMEX_PUCFG_GPSData gpsData, string xmlPath)
            {
                // Called per GPS point, and the whole document is saved again for each accepted
                // point, so the file holds every point since the last closeGpsDataFile. A point
                // with the same timestamp to the second as the previous accepted one is dropped
                // first, before recording is checked.
                if (gpsData.stTime.iYear == m_lastWallTime.iYear && gpsData.stTime.iMonth == m_lastWallTime.iMonth &&
                    gpsData.stTime.iDay == m_lastWallTime.iDay && gpsData.stTime.iHour == m_lastWallTime.iHour &&
                    gpsData.stTime.iMinute == m_lastWallTime.iMinute && gpsData.stTime.iSecond == m_lastWallTime.iSecond)
                {
                    return;
                }

                // The timestamp is kept even while recording is off, so the duplicate filter sees
                // every point.
                m_lastWallTime = gpsData.stTime;

                // Created on first use with an XML declaration and a Pu root carrying id and Name,
                // so id should be set before the first point arrives.
                if (m_gpsXml == null) //生成XML文件
                {
                    m_gpsXml = new System.Xml.XmlDocument();                    
                    XmlDeclaration xmldecl;
                    xmldecl = m_gpsXml.CreateXmlDeclaration("1.0", "UTF-8", "no");                    
                    m_gpsXml.AppendChild(xmldecl);
                    XmlElement xmlPu = m_gpsXml.CreateElement("Pu");
                    XmlAttribute puID = m_gpsXml.CreateAttribute("id");
                    puID.Value = id;
                    xmlPu.Attributes.Append(puID);

                    XmlAttribute puName = m_gpsXml.CreateAttribute("name");
                    puName.Value = Name;
                    xmlPu.Attributes.Append(puName);
                    m_gpsXml.AppendChild(xmlPu); //向一个节点添加子节点
                }
                
                // Points are written only when both the record and show flags are set; otherwise
                // they pass the filter but are not kept.
                if (m_bRecordGps && m_bShowGps)
                {
                    // An empty path short-circuits the || so Substring never runs on it. A new
                    // file is chosen when there is none yet or its folder no longer exists, named
                    // from the current point: under xmlPath a folder named yyyy-MM-dd, and a file
                    // of the PU id, "_00_", yyyyMMdd, "_", HHmmss and ".gps". The path then stays
                    // fixed until closeGpsDataFile.
                    if (gpsDataFilePath == "" || !Directory.Exists(gpsDataFilePath.Substring(0, gpsDataFilePath.LastIndexOf('\\'))))
                    {
                        //创建GPS轨迹文件
                        Directory.CreateDirectory(xmlPath + "\\" + gpsData.stTime.iYear.ToString("D4") + "-" + gpsData.stTime.iMonth.ToString("D2") + "-" + gpsData.stTime.iDay.ToString("D2"));
                        gpsDataFilePath = xmlPath + "\\" + gpsData.stTime.iYear.ToString("D4") + "-" + gpsData.stTime.iMonth.ToString("D2") + "-" + gpsData.stTime.iDay.ToString("D2") + "\\" +
                            id + "_00_" + gpsData.stTime.iYear.ToString("D4") + gpsData.stTime.iMonth.ToString("D2") + gpsData.stTime.iDay.ToString("D2") + "_" + gpsData.stTime.iHour.ToString("D2") +
                            gpsData.stTime.iMinute.ToString("D2") + gpsData.stTime.iSecond.ToString("D2") + ".gps";
                    }
                        addGpsItem(gpsData);

                        // Saving is skipped when the folder has vanished since it was chosen; the
                        // point stays in the document and goes out with the next save.
                        string gpsPath = gpsDataFilePath.Substring(0, gpsDataFilePath.LastIndexOf('\\'));
                        if (Directory.Exists(gpsPath))
                        {
                            m_gpsXml.Save(gpsDataFilePath);
                        }
                }
            }

            /// <summary>
            /// 关闭GPS数据文件
            /// </summary>
            public void closeGpsDataFile()
            {
                // Drops the document, the path and the last timestamp, so the next saveGpsDataFile
                // starts a new document and a file named after that next point.
                m_gpsXml = null;                
                gpsDataFilePath = "";
                m_lastWallTime = new GARNEMEX_WallTime();
            }
        }

        public class ChannelDevice : PuDevice
        {
            public ChannelDevice()
            {

            }
        }

        /// <summary>
        /// One media, GPS or serial channel of a Pu. Its number range decides its kind, and its
        /// transfer flags are kept in line with what its direction allows.
        /// </summary>
        public class Channel
        {
            /// <summary>
            /// PTZIdx value meaning no PTZ; HasPTZ compares against it, and it passes through the
            /// byte cast in puConvertPuInfo unchanged.
            /// </summary>
            public const int INVALID_INDEX = 255;
            public int channelNo; //real time channel index if in multiple audio/video channel and 
            //qualified channel index if in audio/video/play back channel
            private string m_channelName;
            private bool m_isDefaultName;
            public bool speak;
            public bool propaganda;
            public bool audio;
            public bool video;
            public bool recordTrans; //无用变量
            public BVSDKAdapter.AVDirection avDirection;//该通道的输入输出属性
            private bool m_videoTrans;
            private bool m_audioTrans;
            public bool beginTrans;
            private int m_PTZIdx;
            public string currentPreset;
            public string currentCruise;
            public string description;
            public int videoInIndex;
            public int audioInIndex;
            public int audioOutIndex;
            public CuSession.ChannelDevice encoderStream; 
            public bool contentChanged;

            public BVSDKAdapter.SNAPSHOTSTATUS snapshotStatus { get; set; }
            public BVSDKAdapter.MANUALRECORDSTATUS manualRecordStaus { get; set; }
            public BVSDKAdapter.SOUDRECORDSTATUS soudRecordStatus { get; set; }



            public CuSession.PuDevice videoIn;//VideoInfo resolution quality brightness contrast
            public CuSession.PuDevice snapshotParam;
            public CuSession.PuDevice storageSchedule;
            public CuSession.Pu parent;
            public CuSession.PuDevice channelStatus;

            /// <summary>
            /// gps通道
            /// </summary>
            public bool isGpsChannel
            {
                get
                {
                    // 65536..65791 is 0x10000..0x100FF, 256 numbers; getGpsChannel maps GPS index
                    // n to channel number n + 65536.
                    return this.channelNo >= 65536 && this.channelNo <= 65791;
                }
            }

            /// <summary>
            /// 音视频通道
            /// </summary>
            public bool isSoundVideoChannel
            {
                get 
                {
                    // 0..65535 fits in the low 16 bits; GPS and serial numbers lie above it, so
                    // isGpsChannel and this property are never both true.
                    return this.channelNo >= 0 && this.channelNo <= 65535;
                }
            }

            public string channelRealName
            {
                get { return m_channelName; }
            }
            /// <summary>
            /// Until a non-empty name is assigned the getter builds one from channelNo: 0 gives
            /// "channel1", 3 gives "channel4". Assigning an empty string stores it but leaves the
            /// default flag as it was, so a channel that once had a name then returns the empty
            /// string.
            /// </summary>
            public string channelName
            {
                get
                {
                    if (m_isDefaultName)
                    {
                        return "channel" + (channelNo + 1);
                    }
                    return m_channelName;
                }
                set
                {
                    m_channelName = value;

                    if(m_channelName.Length != 0)
                        m_isDefaultName = false;
                }
            }
            public bool IsDefaultName 
            {
                get { return m_isDefaultName; }
            }
            public bool onlineStatus
            {
                get
                {
                    //online if parent is online
                    return parent.onlineStatus;
                }
            }

            /// <summary>
            /// The setter clamps: on a channel without video any value stores false. The list
            /// handlers call setChannel before copying transfer flags so the clamp uses the new
            /// direction.
            /// </summary>
            public bool videoTrans
            {
                get
                {
                    return m_videoTrans;
                }
                set
                {
                    if(!video)
                    {
                        m_videoTrans = false;
                        return;
                    }
                    m_videoTrans = value;
                }
            }
            /// <summary>
            /// Same clamp as videoTrans, checked against the audio flag.
            /// </summary>
            public bool audioTrans
            {
                get
                {
                    return m_audioTrans;
                }
                set
                {
                    if(!audio)
                    {
                        m_audioTrans = false;
                        return;
                    }
                    m_audioTrans = value;
                }
            }

            public int PTZIdx
            {
                get
                {
                    return m_PTZIdx;
                }
                set
                {
                    m_PTZIdx = value;
                }
            }

            public bool HasPTZ
            {
                get
                {
                    return (PTZIdx != INVALID_INDEX);
                }
            }

            /// <summary>
            /// Linear search of the parent's ptzInfo by ptzIndex; returns null when nothing
            /// matches, including when PTZIdx is INVALID_INDEX and no PuPtz has that index.
            /// </summary>
            public PuPtz PtzInfo
            {
                get
                {
                    //an invalid index that smaller than 1
                    //IMPORTANT,by default,we always added one ptz device while generating a pu.thus,we have to make sure
                    //the invalid index is >=ptz count
                    for(int iptz = 0; iptz < parent.ptzInfo.deviceInfo.Count; iptz ++)
                    {
                        PuPtz ptz = (PuPtz)parent.ptzInfo.deviceInfo[iptz];
                        if (this.PTZIdx == ptz.ptzIndex)
                        {
                            return (PuPtz)parent.ptzInfo.deviceInfo[iptz];
                        }
                    }
                    return null;
                }
            }
            //Generator
            public Channel(CuSession.Pu pu)
            {
                // Each per-channel device kind starts with a count of one. The transfer flags come
                // from the configured default mode, since video and audio are still false at this
                // point.
                parent = pu;
                m_isDefaultName = true;
                currentPreset = "";
                currentCruise = "";
                contentChanged = false;
                videoIn = new PuDevice();
                videoIn.DeviceCount = 1;
                snapshotParam = new PuDevice();
                snapshotParam.DeviceCount = 1;
                storageSchedule = new PuDevice();
                storageSchedule.DeviceCount = 1;
                channelStatus = new PuDevice();
                channelStatus.DeviceCount = 1;

                InitDefaultTransMode();

            }

            /// <summary>
            /// Returns true only when the dialog accepted the new mode. It refuses while a transfer
            /// runs unless the third argument allows changes then, when the requested pair already
            /// matches, or when the channel has no default dialog. A rejected update restores the
            /// previous flags.
            /// </summary>
            public bool UpdateTransMode(bool isTransAudio, bool isTransVidoe, bool isChangeWhileBeginTrans)
            {
                if (this.beginTrans && !isChangeWhileBeginTrans)
                    return false;

                // Snapshot for rollback, also compared with the request. Since the setters clamp,
                // asking for video on an audio-only channel stores false, so repeating that
                // request reads as a change every time.
                bool audio = audioTrans;
                bool video = videoTrans;
                if (audio == isTransAudio && video == isTransVidoe)
                {
                    return false;
                }
                // The flags are set before updateDialog, which receives the raw arguments rather
                // than the clamped values.
                this.audioTrans = isTransAudio;
                this.videoTrans = isTransVidoe;
                CuDialog.Dialog dialog = GlobalParam.GetInstance().garnemexDialog.getDialog(this, CuDialog.EDlgOpenType.DEFAULT);
                if(dialog == null)
                {
                    return false;
                }
                dialog.playDialog.BackgroundImage = null;
                
                if (GlobalParam.GetInstance().garnemexDialog.updateDialog(this, isTransAudio, isTransVidoe, CuDialog.EDlgOpenType.DEFAULT, 1))
                {
                    this.audioTrans = isTransAudio;
                    this.videoTrans = isTransVidoe;
                    return true;
                }
                else
                {
                    audioTrans = audio;
                    videoTrans = video;
                }
                return false;
            }

            /// <summary>
            /// Maps the configured mode to a flag pair: "MEDIA" both, "VIDEO" video only, "AUDIO"
            /// audio only; any other string changes nothing. Channels with a running transfer
            /// change only when IsChangeBeginTransMode allows it.
            /// </summary>
            public void UpdateTransMode()
            {
                string mode = GlobalParam.GetInstance().config.MediaTranOpt;
                bool isChangeWhileBeginTrans = GlobalParam.GetInstance().config.IsChangeBeginTransMode;
                if (mode.Equals("MEDIA"))
                {
                    UpdateTransMode(true, true, isChangeWhileBeginTrans);
                }
                if (mode.Equals("VIDEO"))
                {
                    UpdateTransMode(false, true, isChangeWhileBeginTrans);
                }
                if (mode.Equals("AUDIO"))
                {
                    UpdateTransMode(true, false, isChangeWhileBeginTrans);
                }
            }

            /// <summary>
            /// 刷新媒体传输模式
            /// </summary>
            public void RefurbishTransMode()
            {
                // Same mapping, but the third argument is always false, so channels with a running
                // transfer are left as they are.
                string mode = GlobalParam.GetInstance().config.MediaTranOpt;
                if (mode.Equals("MEDIA"))
                {
                    UpdateTransMode(true, true, false);
                }
                if (mode.Equals("VIDEO"))
                {
                    UpdateTransMode(false, true, false);
                }
                if (mode.Equals("AUDIO"))
                {
                    UpdateTransMode(true, false, false);
                }
            }
            /// <summary>
            /// Writes the backing fields directly, because the setters would force false while
            /// audio and video are still unset. Example: "VIDEO" gives audio false and video true;
            /// an unknown mode leaves both false.
            /// </summary>
            private void InitDefaultTransMode()
            {
                string mode = GlobalParam.GetInstance().config.MediaTranOpt;
                m_audioTrans = mode.Equals("AUDIO");
                m_videoTrans = mode.Equals("VIDEO");
                if (mode.Equals("MEDIA"))
                {
                    m_audioTrans = true;
                    m_videoTrans = true;
                }
            }

            public enum ChangeTransModeOPT
            {
                /// <summary>
                /// Update is 0 and Refurbish is 1; every alias below shares one of these two
                /// values, so a switch can name only one member per value.
                /// </summary>
                Update = 0,
                Refurbish,
                // The monitor's names: a changed transfer setting (also applied on every settings apply), an ordinary refresh.
                ModTransConfig = Update, CTM_OPT_SET_STATUS = Update, OodinaryTran = Refurbish,
            }
            /// <summary>
            /// Orders channels by channelNo ascending through subtraction; a null or non-Channel
            /// argument compares equal. Example: channel 2 against channel 5 gives -3.
            /// </summary>
            public class ChannelCompare : IComparer
            {
                public int Compare(object x, object y)
                {
                    Channel channelFirst = x as Channel;
                    Channel channelSecond = y as Channel;
                    if ((null == channelFirst) || (null == channelSecond))
                    {
                        return 0;
                    }
                    else
                    {
                        return (int)(channelFirst.channelNo - channelSecond.channelNo);
                    }
                }
            }
        }

        private delegate void MainFormDelegate(IntPtr session);
        /// <summary>
        /// 无参数的回调委托
        /// </summary>
        private delegate void OnDelegate();
        //sessions list.do not use list pls
        private ArrayList m_alSession;
        /// <summary>
        /// Marks that no notification batch is pending; onNotifyChannelInfo compares the count
        /// against the literal -1, so the two must stay equal.
        /// </summary>
        private const int STOP_NOTIFY_TIMER = -1;
        //if server is server_on_retry
        //need store the old
        private GlobalParam m_globalParam;
        /// <summary>
        /// Built once per CuSession, and its two callbacks are handed to every login call, so SDK
        /// events for all logins go to this one object.
        /// </summary>
        private SessionEventHandler m_sessionEventHandler;
        /// <summary>
        /// Read by onServerDisconnect: while false, a disconnect logs no offline event and ends in
        /// reInit instead of relogin. onLoginOk sets it back to true.
        /// </summary>
        private bool m_bAllowRetry;
        //login sucessed callback
        public SessionEventHandler SessionEvent
        {
            get { return m_sessionEventHandler; }
        }
        /// <summary>
        /// Starts the notification timer at once with a one-second period for the object's whole
        /// life; its ticks do nothing until a notification sets the count to 0.
        /// </summary>
        public CuSession(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
            //login sessions.do not use list pls
            m_alSession = new ArrayList();
            m_sessionEventHandler = new SessionEventHandler(globalParam);

            m_notifyTimer = new Timer(notifyTick);
            m_notifyTimer.Change(0, 1000);

            m_notifyPu = new ArrayList();
            m_notifyTimerTickCount = STOP_NOTIFY_TIMER;
            m_loginRetryCount = 0;
            m_serverOnRetry = false;
            m_bAllowRetry = true;
        }
        /// <summary>
        /// Each logout is wrapped so an exception in one session does not stop the others. The
        /// sessions stay in the list, and one logout record is written at the end.
        /// </summary>
        public void Dispose()
        {
            //true if while quit program
            for (int isession = 0; isession < m_alSession.Count; isession++)
            {
                Session se = (Session)m_alSession[isession];
                try
                {
                    logout(se);
                }
                catch
                {
                }
            }
            writeLogoutRecord();
        }

        //login sucessed callback
        public void login(string serverIp, int serverPort,
            string usrName, string usrPsw, string ukeyid, string ukeycode)
        {
            // Reuses the Session whose Name matches this address, keeping its handle; otherwise
            // the list is cleared before the new Session is added, so login never leaves more than
            // one session in the list.
            Session se = getSession(BVSDKAdapter.SessionName(serverIp, serverPort));
            if (se == null)
            {
                se = new Session();
                se.session = IntPtr.Zero;
                se.port = serverPort;
                se.ip = serverIp;
                se.userName = usrName;
                m_alSession.Clear();
                this.m_alSession.Add(se);
            }
            try
            {
                GARNEMEX_ServerParam login_info = new GARNEMEX_ServerParam();
                login_info.iSize = Marshal.SizeOf(typeof(GARNEMEX_ServerParam));
                // Client ID and user agent depend on whether this runs as the manager or monitor
                // component; cuId keeps the client ID afterwards.
                if (m_globalParam.componentType == GlobalParam.ComponentType.Manager)
                {
                    login_info.szClientID = "CU_02";
                    login_info.szUserAgent = "CU_Manager";
                }
                else
                {
                    login_info.szClientID = "CU_01";
                    login_info.szUserAgent = "CU_Monitor";
                }
                login_info.szServerAddr = serverIp;
                login_info.iServerPort = serverPort;
                login_info.iCmdProtoType = 0; //PB
                login_info.szUserName = usrName;
                login_info.szPassword = usrPsw;
                // The config holds seconds and the SDK field takes milliseconds, so 10 becomes
                // 10000.
                login_info.iTimeOut = m_globalParam.config.ServerTimeoutSec * 1000; //login server timeout
                login_info.szUkeyID = ukeyid == null ? "" : ukeyid;
                login_info.szUkeyCode = ukeycode == null ? "" : ukeycode;
                // se.session is passed by ref, so the SDK writes the new handle straight into the
                // Session that getSession(IntPtr) searches. The returned code only goes to FAILED;
                // the SDK also gets the two delegates of m_sessionEventHandler as its routes for
                // events and commands.
                BVSDKAdapter.FAILED(BVSDKAdapter.ManagedLayer_CuLogin(m_globalParam.garnemexSdkHandle,
                    ref se.session, ref login_info, this.m_sessionEventHandler.server_OnEvent, this.m_sessionEventHandler.cu_OnCommand));
                se.cuId = login_info.szClientID;
            }
            catch
            {
                // Any exception while building the request or during the call shows a login
                // failure for the address and informs the interface, without starting a relogin
                // timer.
                string strInfo = MultiLanguage.ConvertDynamicString("CuSession_LoginFail") + ":";
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strInfo +
                    BVSDKAdapter.SessionName(serverIp, serverPort)), CuToInterface.SHOW_MSG_TYPE.SHOW);
                m_globalParam.cuToInterface.onSessionLoginFailed();
            }
        }

        //after returned from login try timer
        private void procRelogin()
        {
            // Runs on the main form's thread through reloginTimer. Null UKey values become empty
            // strings before the call. Each run counts one attempt, and once the count passes
            // ServerRetryTimes the timer is released; with 3, the timer stops after the fourth
            // attempt, with the count at 4.
            if (m_globalParam.strUkeyID == null)
            {
                m_globalParam.strUkeyID = "";
            }
            if (m_globalParam.strUkeyCode == null)
            {
                m_globalParam.strUkeyCode = "";
            }
            login(m_globalParam.config.LoginIp, m_globalParam.config.LoginPort, m_globalParam.config.LoginUsrName,
                m_globalParam.config.m_memorizedPassword , m_globalParam.strUkeyID, m_globalParam.strUkeyCode);
            m_loginRetryCount++;

            Console.WriteLine("procRelogin执行第{0}次", m_loginRetryCount);
            if (m_loginRetryCount > m_globalParam.config.ServerRetryTimes)
            {
                Console.WriteLine("注销timer");
                releaseReloginTimer();
            }
        }

        /// <summary>
        /// Runs on a timer thread, so the work is only queued with BeginInvoke; ticks while the
        /// main form is absent or has no handle are dropped. The delegate is created once and
        /// reused.
        /// </summary>
        private void reloginTimer(object state)
        {
            if (m_globalParam.mainForm != null
                && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleRelogin == null)
                {
                    deleRelogin = new OnDelegate(procRelogin);
                }
                m_globalParam.mainForm.BeginInvoke(deleRelogin);
            }
        }

        private OnDelegate deleRelogin;

        /// <summary>
        /// 通知设备超时定时器
        /// </summary>
        private Timer m_notifyTimer = null;

        /// <summary>
        /// 通知设备超时定时器计数
        /// </summary>
        private int m_notifyTimerTickCount = STOP_NOTIFY_TIMER;
        private OnDelegate onNotifyTick;

        /// <summary>
        /// 通知设备超时定时器调用函数
        /// </summary>
        /// <param name="state"></param>
        private void notifyTick(object state)
        {
            // Same pattern as reloginTimer: procNotifyTick is queued onto the form's thread, or
            // the tick is dropped while the form has no handle.
            if (m_globalParam.mainForm != null
                 && m_globalParam.mainForm.IsHandleCreated)
            {
                if (onNotifyTick == null)
                {
                    onNotifyTick = new OnDelegate(procNotifyTick);
                }
                m_globalParam.mainForm.BeginInvoke(onNotifyTick);
            }
        }

        /// <summary>
        /// PUs gathered by onNotifyChannelInfo since the last flush; a PU is added once per
        /// notification, so it can appear more than once.
        /// </summary>
        private ArrayList m_notifyPu;

        /// <summary>
        /// Counts only after a notification has set the count to 0. The count goes 1, 2, 3, 4, and
        /// the batch is flushed on the tick that reaches 4, about four seconds after the batch's
        /// first notification; later notifications in that window do not restart the count.
        /// </summary>
        private void procNotifyTick()
        {
            if (STOP_NOTIFY_TIMER == m_notifyTimerTickCount)
            {
                return;
            }

            m_notifyTimerTickCount++;
            if (m_notifyTimerTickCount > 3)
            {
                //关闭定时器
                m_notifyTimerTickCount = STOP_NOTIFY_TIMER;

                // The pending list is cloned and cleared inside this loop, so with one session the
                // whole batch is handed over once, followed by the dialog check.
                for (int iSession = 0; iSession < m_alSession.Count; iSession++)
                {
                    ArrayList alNotifyPu = (ArrayList)m_notifyPu.Clone();
                    m_notifyPu.Clear();
                    m_globalParam.cuToInterface.onPuChannelNotify(alNotifyPu);
                    m_globalParam.garnemexDialog.checkDialogValid();
                }
            }
        }

        /// <summary>
        /// 是否自动登录服务器
        /// </summary>
        /// <returns></returns>
        public bool SessionOnRetry
        {
            // True while a relogin timer exists: from loginRetry until onLoginOk, clearResource or
            // the retry limit releases it.
            get
            {
                return m_loginRetryTimer != null;
            }
        }

        /// <summary>
        /// 不能进行重试
        /// </summary>
        public void NotAllowRetry()
        {
            m_bAllowRetry = false;
        }
        /// <summary>
        /// 允许进行重试。
        /// </summary>
        public void AllowRetry()
        {
            m_bAllowRetry = true;
        }

        public bool IsAllowRetry()
        {
            return m_bAllowRetry;
        }


        /// <summary>
        /// Can be called repeatedly: the field is nulled after Dispose, and SessionOnRetry turns
        /// false.
        /// </summary>
        public void releaseReloginTimer()
        {
            if (m_loginRetryTimer != null)
            {
                m_loginRetryTimer.Dispose();
                m_loginRetryTimer = null;
            }
        }
        /// <summary>
        /// Replaces any running relogin timer without resetting the attempt count. Due time and
        /// period are both ServerRetryInterval seconds, so with 5 the first attempt comes 5000 ms
        /// after this call.
        /// </summary>
        public void loginRetry()
        {
            releaseReloginTimer();
            m_loginRetryTimer = new Timer(reloginTimer);
            m_loginRetryTimer.Change(m_globalParam.config.ServerRetryInterval * 1000,
                m_globalParam.config.ServerRetryInterval * 1000);
        }

        /// <summary>
        /// Looks the session up by name, logs it out and removes it from the list; an unknown
        /// address does nothing.
        /// </summary>
        public void logout(string serverIp, int serverPort)
        {
            Session se = getSession(BVSDKAdapter.SessionName(serverIp, serverPort));
            if (se != null)
            {
                logout(se);
                m_alSession.Remove(se);
            }
        }
        /// <summary>
        /// Marks the session down and clears the reconnect state first, then lets the dialog
        /// manager clear this session's dialogs before the SDK logout. The main form is told only
        /// when the SDK call succeeds, and the session stays in the list.
        /// </summary>
        void logout(Session session)
        {
            session.status = false;
            //清除客户端重连服务器状态
            m_serverOnRetry = false;
            m_globalParam.garnemexDialog.onLogoutClearDialog(session);
            int result = BVSDKAdapter.ManagedLayer_CuLogout(m_globalParam.garnemexSdkHandle, session.session);
            if (BVSDKAdapter.SUCCEEDED(result))
            {
                m_globalParam.mainForm.OnLoginOut(session.session);
            }
        }

        public ArrayList SessionList
        {
            get { return m_alSession; }
        }
        /// <summary>
        /// Both lists come from the session for the configured login address and are null, not
        /// empty, when that session is absent.
        /// </summary>
        public ArrayList PuList
        {
            get
            {
                Session session = this.getSession(DefaultSessionName);
                if (session == null)
                {
                    return null;
                }
                return session.puList;
            }
        }
        public ArrayList UAList
        {
            get
            {
                Session session = this.getSession(DefaultSessionName);
                if (session == null)
                {
                    return null;
                }
                return session.uaList;
            }
        }
        /// <summary>
        /// Runs as a queued network command whose commandData is the Session. The request goes out
        /// only while a default session exists, but it uses the command's session. On success the
        /// cached PU list is emptied and onGetPuList fills it again; on failure the user sees a
        /// message and the command reports failure.
        /// </summary>
        public object getPuList(object obj)
        {
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            //In general,the underlayer will pass back as much pu as it can
            Session session = (Session)cmd.commandData;
            int result = (int)BVSDKAdapter.ResultEnum.GARNEMEX_RESULT_E_FAILED;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                result = BVSDKAdapter.ManagedLayer_CuGetPuList(
                    m_globalParam.garnemexSdkHandle, session.session, 0);
            }
            //if failed.we gonna call ui back
            if (BVSDKAdapter.SUCCEEDED(result))
            {
                session.puList.Clear();
            }
            else
            {
                string searchPuFail = MultiLanguage.ConvertDynamicString("CuSession_GetPuListFail");
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(searchPuFail),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
                return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_FAILED;
            }
            return (int)BVSDKAdapter.ResultEnum.GARNEMEX_RESULT_S_OK;
        }
        /// <summary>
        /// With no default session no request is sent and the command still reports OK; otherwise
        /// the PU id goes out as UTF-8 bytes over its parent session.
        /// </summary>
        public object getPuDeviceInfo(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {

                NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
                Pu pu = (Pu)cmd.commandData;
                int result = BVSDKAdapter.ManagedLayer_CuGetPuDeviceInfo(m_globalParam.garnemexSdkHandle,
                    pu.parent.session, Encoding.UTF8.GetBytes(pu.id), 0);
                //if failed.we gonna call ui back
                if (!BVSDKAdapter.SUCCEEDED(result))
                {
                    return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_FAILED;
                }
            }
            
            return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_OK;
        }

        /// <summary>
        /// Null whenever no relogin is scheduled, which is what SessionOnRetry tests.
        /// </summary>
        private Timer m_loginRetryTimer;
        /// <summary>
        /// Attempts since the last successful login or reset; compared with ServerRetryTimes in
        /// procRelogin, onLoginFailed and onServerDisconnect.
        /// </summary>
        private int m_loginRetryCount;

        //call for each login
        public void onLoginOk(IntPtr session)
        {
            //记忆登录选项
            m_globalParam.loginForm.saveLoginInfo();
            // Login options are saved before the session is looked up. Once it is found, the
            // relogin timer is stopped first so no further ticks start new logins, and then the
            // counters and retry permission are reset.
            Session se = m_globalParam.garnemexSession.getSession(session);
            if (se == null) //dereference
            {
                return;
            }

            //stop timer ASAP
            releaseReloginTimer();
            //set status ok
            se.status = true;
            m_loginRetryCount = 0;
            m_serverOnRetry = false;
            AllowRetry();
            GARNEMEX_SessionInfo sessionInfo = new GARNEMEX_SessionInfo();
            // When the session info call fails, the alias, id and applyId keep their earlier
            // values.
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetSessionInfo(
                m_globalParam.garnemexSdkHandle, session, ref sessionInfo)))
            {
                se.Alias = sessionInfo.szServerName;
                se.id = sessionInfo.szServerID;
                se.applyId = sessionInfo.iApplierID;
            }
            // Search results and search settings cached for the previous login are dropped before
            // the interface hears of the new one.
            m_globalParam.m_SearchPuListManual.ClearResource();

            //清空搜索配置信息缓存对象
            m_globalParam.m_SearchConfMsg.ClearData();

            //notory ui
            m_globalParam.cuToInterface.onSessionLoginOk(se);
            string strInfo = MultiLanguage.ConvertDynamicString("CuSession_LoginServerSuccess") + ":";
            Event.EventRecord eventInfo = new Event.EventRecord(strInfo + se.Alias);
            eventInfo.mainType = Event.MainEventType.System;
            eventInfo.sessionName = se.Name;
            eventInfo.source = Event.EventSource.Server;
            eventInfo.subType = (int)CuToInterface.SERVERCLICK_TYPE.SERVER_RINNING_CONNECT;
            eventInfo.usrName = m_globalParam.config.LoginUsrName;
            m_globalParam.cuToInterface.showMessageBox(eventInfo, CuToInterface.SHOW_MSG_TYPE.WRITE);

            //判断是否为C客户端
            Regex regex = new Regex(@"[0-9]\.[0-9]\.[0-9]\s[c]\s[0-9]{4}\-[0-9]{2}\-[0-9]{2}", RegexOptions.IgnoreCase);
            // The pattern is three single digits joined by dots, whitespace, the letter c in
            // either case, whitespace, then four, two and two digits joined by dashes; a match
            // anywhere in the server version string sets bIsServerC.
            Match mSection = regex.Match(sessionInfo.szServerVersion);
            m_globalParam.bIsServerC = mSection.Success;
            m_globalParam.mainForm.OnLoginOK(session);
        }

        /// <summary>
        /// A handle not in the list is ignored. Otherwise the connect handle is cleared, the error
        /// text is shown and the session is marked down before any retry decision.
        /// </summary>
        public void onLoginFailed(IntPtr session, int errorCode)
        {
            Session se = getSession(session);
            if (se == null)
            {
                return;
            }
            if (m_globalParam.pConnectHandle != IntPtr.Zero)
            {
                m_globalParam.pConnectHandle = IntPtr.Zero;
            }
            //notory ui
            string strInfo = " " + MultiLanguage.ConvertDynamicString("CuSession_LoginFail") + ":";//登录失败
            m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(se.Name + strInfo +
                BVSDKAdapter.ConvertResultToString(errorCode, BVSDKAdapter.EScenes.COMMON)),
                CuToInterface.SHOW_MSG_TYPE.SHOW);
            m_globalParam.cuToInterface.onSessionLoginFailed();
            se.status = false;
            string strAgainTishi = MultiLanguage.ConvertString("FormMonitorMain",
                "SERVER_AGAIN_CONNECT", "服务器断线重连...");

            // Relogin needs bServerRetry to arm m_serverOnRetry and config.ServerRetry as well; a
            // flag left set by an earlier disconnect also counts.
            if (m_globalParam.bServerRetry)
            {
                //记忆重连选项
                m_serverOnRetry = true;
            }
            //try to relogin in serverretry is on
            if (m_globalParam.config.ServerRetry && m_serverOnRetry)
            {
                // ServerRetryTimes 0 means no limit here: procRelogin releases the timer after its
                // first attempt (1 > 0), and the next failure arrives here and starts a new timer,
                // so attempts go on. With 3, failures restart the timer while the count is at most
                // 3; once it has passed 3 the user is told, the interface is reinitialised and the
                // count returns to 0.
                if(m_globalParam.config.ServerRetryTimes == 0 || m_globalParam.config.ServerRetryTimes >= m_loginRetryCount)
                {
                    loginRetry();
                }
                else
                {
                    string strInfoOver = MultiLanguage.ConvertDynamicString("CuSession_ConnServerOvertime") + ".";
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strInfoOver + se.Alias),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
                    m_globalParam.cuToInterface.reInit(se.Name);
                    m_loginRetryCount = 0;
                }
                return;
            }
        }

       
        /// <summary>
        /// The interface is told first, then the main form with the handle, then the logout record
        /// is written.
        /// </summary>
        public void onLogoutOk(IntPtr session)
        {
            m_globalParam.cuToInterface.sessionLogoutOk();
            //user manual click logout
            m_globalParam.mainForm.OnLoginOut(session);
            writeLogoutRecord();
        }

        /// <summary>
        /// The record names the configured login address rather than a particular session, and
        /// nothing is written when called before the interface exists.
        /// </summary>
        private void writeLogoutRecord()
        {
            if (m_globalParam == null || m_globalParam.cuToInterface == null)
            {
                return;
            }
            string strLoginOut = MultiLanguage.ConvertDynamicString("CuSession_LoginOutServer") + ":";//注销服务器
            Event.EventRecord eventInfo = new Event.EventRecord(strLoginOut + BVSDKAdapter.SessionName(
                m_globalParam.config.LoginIp , m_globalParam.config.LoginPort));
            eventInfo.mainType = Event.MainEventType.System;
            eventInfo.sessionName = BVSDKAdapter.SessionName(m_globalParam.config.LoginIp ,m_globalParam.config.LoginPort);
            eventInfo.source = Event.EventSource.Server;
            eventInfo.subType = (int)CuToInterface.SERVERCLICK_TYPE.SERVER_DISCONNECT;
            eventInfo.usrName = m_globalParam.config.LoginUsrName;
            m_globalParam.cuToInterface.showMessageBox(eventInfo, CuToInterface.SHOW_MSG_TYPE.WRITE);


        }
    

        public bool ServerOnRetry
        {
            get
            {
                return m_serverOnRetry;
            }
        }

        /// <summary>
        /// True while the client is in automatic reconnect; set by onLoginFailed and
        /// onServerDisconnect and cleared by login success, logout, clearResource and a disallowed
        /// retry.
        /// </summary>
        private bool m_serverOnRetry;
        //there is some error.need to close this session.if a session is closed/bad
        public void onServerDisconnect(IntPtr session, int errorCode)
        {
            //试图销毁
            if (!m_globalParam.mainForm.IsHandleCreated)
                return;
            // Ignored when the main form has no handle or the handle is not a known session. The
            // offline event is logged only while retry is allowed; the session is always marked
            // down and the interface informed before the relogin decision.
            Session se = getSession(session);
            if (se == null)
            {
                return;
            }
            m_globalParam.cuToInterface.sessionLogoutOk();
            string strservername = MultiLanguage.ConvertDynamicString("CuSession_Server");//服务器
            string strInfoOffline = MultiLanguage.ConvertDynamicString("CuSession_OffLine") + ":";
            if (IsAllowRetry())
            {
                Event.EventRecord eventInfo = new Event.EventRecord(strservername + se.Name + strInfoOffline + BVSDKAdapter.ConvertResultToString(
                    errorCode,BVSDKAdapter.EScenes.COMMON));
                eventInfo.mainType = Event.MainEventType.System;
                eventInfo.sessionName = se.Name;
                eventInfo.source = Event.EventSource.Server;
                eventInfo.subType = (int)CuToInterface.SERVERCLICK_TYPE.SERVER_OFFLINE;
                eventInfo.usrName = m_globalParam.config.LoginUsrName;
                m_globalParam.cuToInterface.showMessageBox(eventInfo, CuToInterface.SHOW_MSG_TYPE.SHOW_WRITE);
            }
            m_globalParam.mainForm.OnServerDisconnect(session);
            se.status = false;
            m_globalParam.cuToInterface.onSessionDisconnect(se);
            if (!m_globalParam.garnemexSession.IsAllowRetry())
                m_serverOnRetry = false;
            //try to relogin in serverretry is on
            if (m_globalParam.garnemexSession.IsAllowRetry() && m_globalParam.config.ServerRetry && m_globalParam.config.ServerRetryTimes >= m_loginRetryCount)
            {
                // Relogin starts when retry is allowed, config.ServerRetry is on and the count has
                // not passed ServerRetryTimes; here 0 is not unlimited but permits only a count of
                // 0.
                m_serverOnRetry = true;    //启动重连服务器
                loginRetry();

                //停止接收视频,“等待服务器重连完成...”
                for (int iDialog = 0; iDialog < m_globalParam.garnemexDialog.DialogList.Count; iDialog++)
                {
                    // Every open dialog is flagged onRetry and its dialog handle is zeroed before
                    // relogin, and the item is stored back into DialogList after the change.
                    CuDialog.Dialog di = (CuDialog.Dialog)m_globalParam.garnemexDialog.DialogList[iDialog];
                    di.onRetry = true;
                    di.dialog = IntPtr.Zero;
                    m_globalParam.garnemexDialog.DialogList[iDialog] = di;
                }
            }
            else
            {
                // Without relogin the interface is reinitialised for this session and the session
                // leaves the list, so later lookups by its handle return null.
                m_globalParam.cuToInterface.reInit(se.Name);
                this.m_alSession.Remove(se);
            }

            // The dialog manager hears of the disconnect in both branches, after the dialogs have
            // been flagged.
            m_globalParam.garnemexDialog.onServerDisconnect(se);
        }

        //clear everything and reset
        public void clearResource()
        {
            // Resets the session list, pending PTZ requests and all retry state without logging
            // out. The notification timer keeps ticking, but its count returns to stopped, so PUs
            // already in m_notifyPu stay there unflushed.
            this.m_alSession.Clear();
            if (m_getPTZList != null)
                m_getPTZList.Clear();
            if (m_getPTZTimer != null)
            {
                m_getPTZTimer.Dispose();
                m_getPTZTimer = null;
            }
            m_loginRetryCount = 0;
            if(m_loginRetryTimer != null)
            {
                m_loginRetryTimer.Dispose();
                m_loginRetryTimer = null;
            }
            m_notifyTimerTickCount = STOP_NOTIFY_TIMER;
            m_puRetryCounter = 0;
            if(m_puRetryTimer != null)
            {
                m_puRetryTimer.Dispose();
                m_puRetryTimer = null;
            }
            m_serverOnRetry = false;
        }


        private OnDelegate delePuRetry;
        /// <summary>
        /// Ticks seen by procPuRetry since the PU retry timer started; compared with PuRetryTimes.
        /// </summary>
        private int m_puRetryCounter;
        private Timer m_puRetryTimer;
        /// <summary>
        /// Ends the retry phase when PU retry is off, no dialogs exist, the count exceeds a
        /// positive PuRetryTimes, or no dialog still needs a retry; &amp;&amp; binds tighter than
        /// ||, so the limit applies only when PuRetryTimes &gt; 0. Example: with 3 and an immediate
        /// first tick, ticks one to four raise the count to 4 and the fifth tick stops.
        /// </summary>
        private void procPuRetry()
        {
            if (!m_globalParam.config.PuRetry || m_globalParam.garnemexDialog.DialogCount == 0 ||
                (m_globalParam.config.PuRetryTimes > 0 && m_puRetryCounter > m_globalParam.config.PuRetryTimes ||
                !m_globalParam.garnemexDialog.NeedRetryDialog))
            {
                // On stopping, the timer is released first, then dialogs still waiting are timed
                // out and each session reports its PU list as finished.
                releaseRetryPuTimer();
                m_globalParam.garnemexDialog.onRetryDialogTimeout();
                for(int isession = 0; isession < m_alSession.Count; isession ++)
                {
                    Session session = (Session)m_alSession[isession];
                    m_globalParam.cuToInterface.onGetPuListFinish(session);
                }
                return;
            }
            m_puRetryCounter++;
        }
        /// <summary>
        /// Queues procPuRetry onto the form's thread; ticks are dropped while the form has no
        /// handle.
        /// </summary>
        private void retryPuTimer(object state)
        {
            if (m_globalParam.mainForm != null
                && m_globalParam.mainForm.IsHandleCreated)
            {
                if (delePuRetry == null)
                {
                    delePuRetry = new OnDelegate(procPuRetry);
                }
                m_globalParam.mainForm.BeginInvoke(delePuRetry);
            }

        }

        public void releaseRetryPuTimer()
        {
            if (m_puRetryTimer != null)
            {
                m_puRetryTimer.Dispose();
                m_puRetryTimer = null;
            }
        }


        /// <summary>
        /// Nothing is set without a PU or a logged-in user. A group id of exactly "Admin"
        /// (case-sensitive) or the deviceAdmin flag grants group permission and skips both resource
        /// lists.
        /// </summary>
        private void setCfgPermission(Pu pu)
        {

            if (pu == null || m_globalParam.currentUser == null)
            {
                return;
            }
            //empty just calculate group
            if (m_globalParam.currentUser != null)
            {
                //admin .i don't know why admin is none
                if (m_globalParam.currentUser.groupInfo.id.Equals("Admin") || m_globalParam.currentUser.deviceAdmin)
                {
                    pu.groupConfigPermission = true;
                    return;
                }
            }
            //find in user
            foreach (UserGroupInfo.ResourceInfo res in m_globalParam.currentUser.resourceList)
            {
                // The first user resource with the same PU id, compared case-insensitively by
                // current culture, sets userConfigPermission; later matches are ignored and a PU
                // without an entry keeps its previous value, false for a new Pu.
                if (res != null)
                {
                    if (res.puId.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase))

                    {
                        pu.userConfigPermission = res.config;
                        break;
                    }
                }
            }

            //find in group
            foreach (UserGroupInfo.ResourceInfo res in m_globalParam.currentUser.groupInfo.resourceList)
            {
                // Same rule over the group's resources for groupConfigPermission; ConfigPermission
                // ORs both flags.
                if ((res != null) && res.puId.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase))
                {
                    pu.groupConfigPermission = res.config;
                    break;
                }
            }
        }

        //called in login ok
        public void onGetPuList(IntPtr session, SessionEventHandler.PuInfo[] puInfo, int percent)
        {
            // Handles one batch of the PU list; percent is the progress of the whole list, and the
            // finishing steps run only on a batch at 100 or more. Cached PUs are updated in place
            // and unknown ones are created and added.
            Session se = getSession(session);
            if (se == null)
            {
                return;
            }
            for (int ipu = 0; ipu < puInfo.Length; ipu++)
            {
                Pu pu = getPu(se, puInfo[ipu].puChannelInfo.szPUID);
                if (null == pu)
                {
                    // The constructor has already set the position from the same values, so the
                    // checks below repeat them. A new Pu gets its empty channel container and its
                    // permissions only here, at creation.
                    pu = new Pu(se, puInfo[ipu].puChannelInfo);
                    se.puList.Add(pu);
                    pu.id = puInfo[ipu].puChannelInfo.szPUID;
                    pu.Name = puInfo[ipu].puChannelInfo.szPUName.Replace("\n", "");
                    //POS le100000000
                    double latitude = puInfo[ipu].puChannelInfo.iLatitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;
                    if (BVMapAdapter.ValidLatLngValue(latitude))
                    {
                        pu.position.dLat = latitude;
                    }
                    double longitude = puInfo[ipu].puChannelInfo.iLongitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;
                    if (BVMapAdapter.ValidLatLngValue(longitude))
                    {
                        pu.position.dLng = longitude;
                    }
                    pu.channel = new PuDevice();
                    setCfgPermission(pu);
                }

                // Refreshed for every PU in the batch. onlineStatus is assigned before
                // setPuOnlineThrough because that method maps the connection type only for online
                // PUs.
                pu.BootTime = puInfo[ipu].puChannelInfo.stBootTime;
                pu.OnlineTime = puInfo[ipu].puChannelInfo.stOnlineTime;
                pu.onlineStatus = (puInfo[ipu].puChannelInfo.iOnlineStatus == 1) ? true : false; ;
                //reinit the channel
                pu.channel.deviceInfo.Clear();
                pu.serialInfo.deviceInfo.Clear();
                // The old Channel objects are dropped, and DeviceCount carries the reported
                // channel count until new entries arrive.
                pu.channel.DeviceCount = puInfo[ipu].puChannelInfo.iChannelCount;
                setPuOnlineThrough(pu, puInfo[ipu].puChannelInfo);
                for (int ichannel = 0; ichannel < puInfo[ipu].channels.Length; ichannel++)
                {
                    // 0x101<<8 is 0x10100 (65792) and 0x101FF is 66047; numbers in this range go
                    // to serialInfo without a PTZ index, and everything else, media and GPS alike,
                    // goes to the channel list.
                    if ((puInfo[ipu].channels[ichannel].iChannelIndex >= 0x101<<8) &&
                        (puInfo[ipu].channels[ichannel].iChannelIndex <= 0x101FF))
                    { //串口
                        Channel channel = new Channel(pu);

                        pu.serialInfo.deviceInfo.Add(channel);
                        channel.channelName = puInfo[ipu].channels[ichannel].szName;
                        setChannel(channel, puInfo[ipu].channels[ichannel].iMediaDir,
                            puInfo[ipu].channels[ichannel].iChannelIndex);
                    }
                    else
                    {

                        //01 00 note it
                        //so qualified index is (channel index&0xffff)>>8
                        Channel channel = new Channel(pu);

                        pu.channel.deviceInfo.Add(channel);
                        channel.channelName = puInfo[ipu].channels[ichannel].szName;
                        setChannel(channel, puInfo[ipu].channels[ichannel].iMediaDir,
                            puInfo[ipu].channels[ichannel].iChannelIndex);
                        //it may not equal to qualified index if some one dele his ptz
                        channel.PTZIdx = puInfo[ipu].channels[ichannel].iPTZIndex;
                        // An open dialog for this channel keeps its state: the transfer flags are
                        // copied onto the new Channel after setChannel, so the clamps use the new
                        // direction, and the dialog is pointed at the new object because the old
                        // one has left the list.
                        CuDialog.Dialog tmpDialog = m_globalParam.garnemexDialog.getDialog(channel, CuDialog.EDlgOpenType.DEFAULT);
                        if (tmpDialog != null)
                        {
                            channel.beginTrans = tmpDialog.channel.beginTrans;
                            channel.audioTrans = tmpDialog.channel.audioTrans;
                            channel.videoTrans = tmpDialog.channel.videoTrans;
                            tmpDialog.channel = channel;
                        }

                    }
                }

            }
            // If a talk dialog is open, its PU is found again by session name and id and marked as
            // talking, since after getPuList clears the list the Pu is a rebuilt object.
            if (m_globalParam.garnemexDialog.SpeakDialog != null)
            {
                Pu pu = getPu(m_globalParam.garnemexDialog.SpeakDialog.channel.parent.parent.Name,
                    m_globalParam.garnemexDialog.SpeakDialog.channel.parent.id);
                if (pu != null)
                {
                    pu.beginTalk = true;
                }
            }
            // With PU retry on and a dialog waiting, dialogs are retried against the new list and
            // the retry timer is started once, first tick at once, then every PuRetryInterval
            // seconds.
            if (m_globalParam.config.PuRetry && m_globalParam.garnemexDialog.NeedRetryDialog)
            {
                m_globalParam.garnemexDialog.retryOnGetPuList();
                if (m_puRetryTimer == null)
                {
                    m_puRetryTimer = new Timer(retryPuTimer);
                    m_puRetryTimer.Change(0, m_globalParam.config.PuRetryInterval * 1000);
                    m_puRetryCounter = 0;
                }
            }
            //auto play gps. note it as ui
            if (percent >= 100)
            {
                //finish.last call
                m_globalParam.cuToInterface.onGetPuListFinish(se);
                // Last batch: the interface learns the list is complete, and a done message for
                // the get-PU-info command in wait-finish mode is sent with this session as its
                // data.
                NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
                cmd.commandData = se;
                cmd.pu = null;
                cmd.commandType = (int)NetworkCmdSend.NetCmdTypeEnum.NETWORK_CMD_TYPE_GET_PU_INFO;
                cmd.commandOper = (int)NetworkCmdSend.NetCmdOperEnum.NETWORK_CMD_OPER_WAIT_FINISH;
                m_globalParam.netCmdSender.sendDone(cmd);
                //anto play map if has gps channel
                foreach (CuDialog.Dialog dialog in m_globalParam.garnemexDialog.GpsDialogList)
                {
                    // GPS dialogs that have no dialog handle are opened again for their PU.
                    if (dialog.dialog == IntPtr.Zero)
                    {
                        m_globalParam.garnemexDialog.openGpsDialog(dialog.channel.parent);
                    }
                }
                //the channel count change frequently in login ok or
                m_globalParam.garnemexDialog.checkDialogValid();
            }

        }

        /// <summary>
        /// Offline PUs always read "UNKNOWN"; online ones map the SDK code to "ETHERNET", "WIFI" or
        /// "RADIO", and any other code also gives "UNKNOWN".
        /// </summary>
        private void setPuOnlineThrough(Pu pu,GARNEMEX_PUChannelInfo puChannelInfo)
        {
            if(pu==null)
            {
                return;
            }

            pu.onlineThrough ="UNKNOWN";
            if(pu.onlineStatus)
            {
                  switch(puChannelInfo.iOnlineThrough)
                 {
                     case (int)BVSDKAdapter.ONLINETHROUGH.GARNEMEX_ONLINETHROUGH_ETHERNET:
                            pu.onlineThrough = "ETHERNET";
                        break;
                     case (int)BVSDKAdapter.ONLINETHROUGH.GARNEMEX_ONLINETHROUGH_WIFI:
                            pu.onlineThrough = "WIFI";
                        break;
                     case (int)BVSDKAdapter.ONLINETHROUGH.GARNEMEX_ONLINETHROUGH_RADIO:
                            pu.onlineThrough = "RADIO";
                        break;
                     case (int)BVSDKAdapter.ONLINETHROUGH.GARNEMEX_ONLINETHROUGH_UNKNOWN:
                     default:
                            pu.onlineThrough = "UNKNOWN";
                        break;
                 }               
             }
        }

        /// <summary>
        /// Inverse of setPuOnlineThrough for building a PuInfo: the three names map back to their
        /// codes, and any other string, "UNKNOWN" included, writes 0.
        /// </summary>
        private void setPuChannelInfoThrough(Pu pu,ref GARNEMEX_PUChannelInfo puChannelInfo)
        {
             if(pu==null)
            {
                return;
            }       

            string  onlineThrough =pu.onlineThrough ;

            switch(onlineThrough)
                 {
                 case "ETHERNET" :
                     puChannelInfo.iOnlineThrough = (int)BVSDKAdapter.ONLINETHROUGH.GARNEMEX_ONLINETHROUGH_ETHERNET;
                        break;
                 case "WIFI":
                     puChannelInfo.iOnlineThrough = (int)BVSDKAdapter.ONLINETHROUGH.GARNEMEX_ONLINETHROUGH_WIFI;
            
                        break;
                 case "RADIO":
                     puChannelInfo.iOnlineThrough = (int)BVSDKAdapter.ONLINETHROUGH.GARNEMEX_ONLINETHROUGH_RADIO;
                        break;
                 default :
                        puChannelInfo.iOnlineThrough = 0;
                        break;
                 }  
        }

        /// <summary>
        /// Both overloads ask for one PU's channel data over the default session, sending the id as
        /// UTF-8 bytes; with no default session nothing is sent.
        /// </summary>
        public void getPuChannelInfo(string puId)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                BVSDKAdapter.ManagedLayer_CuGetPuChannelInfo(
                    m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                        Encoding.UTF8.GetBytes(puId));
            }
        }

        public void getPuChannelInfo(Pu pu)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                BVSDKAdapter.ManagedLayer_CuGetPuChannelInfo(
                    m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                        Encoding.UTF8.GetBytes(pu.id));
            }
        }

        public void onGetPuChannelInfo(SessionEventHandler.PuInfo puInfo)
        {
            // Applies one PU's channel data to the default session with the same create, rebuild
            // and dialog rebinding steps as onGetPuList, except that the name is refreshed for
            // existing PUs too and the interface redraws the PU at the end.
            Pu pu = getPu(DefaultSession, puInfo.puChannelInfo.szPUID);

            if (null == pu)
            {
                pu = new Pu(DefaultSession, puInfo.puChannelInfo);
                DefaultSession.puList.Add(pu);
                pu.id = puInfo.puChannelInfo.szPUID;
                pu.Name = puInfo.puChannelInfo.szPUName.Replace("\n","");
                //POS le100000000
                double latitude = puInfo.puChannelInfo.iLatitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;
                if (BVMapAdapter.ValidLatLngValue(latitude))
                {
                    pu.position.dLat = latitude;
                }
                double longitude = puInfo.puChannelInfo.iLongitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;
                if (BVMapAdapter.ValidLatLngValue(longitude))
                {
                    pu.position.dLng = longitude;
                }
                pu.channel = new PuDevice();
                setCfgPermission(pu);
            }

            pu.onlineStatus = (puInfo.puChannelInfo.iOnlineStatus == 1) ? true : false;
            pu.Name = puInfo.puChannelInfo.szPUName.Replace("\n", "");
            pu.BootTime = puInfo.puChannelInfo.stBootTime;
            pu.OnlineTime = puInfo.puChannelInfo.stOnlineTime;
            pu.onlineStatus = (puInfo.puChannelInfo.iOnlineStatus == 1)?true:false;;
            //reinit the channel
            pu.channel.deviceInfo.Clear();
            pu.serialInfo.deviceInfo.Clear();
            pu.channel.DeviceCount = puInfo.puChannelInfo.iChannelCount;
            setPuOnlineThrough(pu, puInfo.puChannelInfo);
            for (int ichannel = 0; ichannel < puInfo.channels.Length; ichannel++)
            {
                if ((puInfo.channels[ichannel].iChannelIndex >= 0x101<<8) &&
                    (puInfo.channels[ichannel].iChannelIndex <= 0x101FF))
                { //串口
                    Channel channel = new Channel(pu);

                    pu.serialInfo.deviceInfo.Add(channel);
                    channel.channelName = puInfo.channels[ichannel].szName;
                    setChannel(channel, puInfo.channels[ichannel].iMediaDir, puInfo.channels[ichannel].iChannelIndex);
                }
                else
                {

                    //01 00 note it
                    //so qualified index is (channel index&0xffff)>>8
                    Channel channel = new Channel(pu);
                    pu.channel.deviceInfo.Add(channel);
                    channel.channelName = puInfo.channels[ichannel].szName;
                    setChannel(channel, puInfo.channels[ichannel].iMediaDir, puInfo.channels[ichannel].iChannelIndex);
                    channel.PTZIdx = puInfo.channels[ichannel].iPTZIndex;

                    CuDialog.Dialog tmpDialog = m_globalParam.garnemexDialog.getDialog(channel, CuDialog.EDlgOpenType.DEFAULT);
                    if (tmpDialog != null)
                    {
                        channel.beginTrans = tmpDialog.channel.beginTrans;
                        channel.audioTrans = tmpDialog.channel.audioTrans;
                        channel.videoTrans = tmpDialog.channel.videoTrans;
                        tmpDialog.channel = channel;
                    }
                }
            }
            //done
            m_globalParam.cuToInterface.refreshPuStatus(pu);
        }

        //notify channel change.pu iOnlineStatus change
        //pu iOnlineStatus down完全client所接受到通知320后的处理
        //解耦policy response server
        public void onNotifyChannelInfo(IntPtr session,
            SessionEventHandler.PuInfo[] puInfo)
        {
            // Each reported PU takes one of three paths: unknown PUs are added only when online; a
            // known PU whose flag allows it and which is reported online has its channels updated
            // in place; everything else, offline reports and login or logout events, takes the
            // full status path. Only the first and third paths queue the PU for the batched
            // notification.
            Session se = getSession(session);
            if (se == null)
            {
                return;
            }
            //display notify only if pu status is changed.
            //handle notify function and callback


            for (int ipu = 0; ipu < puInfo.Length; ipu++)
            {
                Pu pu = getPu(session, puInfo[ipu].puChannelInfo.szPUID);

                // The online record is written before the PU is looked at, so every online report,
                // including one that only changes channels, produces a log entry.
                if (IsPuStatusOnline(puInfo[ipu]))
                {
                    ShowChannelNotify(puInfo[ipu], pu);
                }
                if (null == pu)
                {
                    // AddNewOnlinePu returns null for an offline report and AddToNotifyPuList
                    // skips null, so an unknown offline PU changes nothing.
                    pu = AddNewOnlinePu(se,puInfo[ipu]);
                    if(pu != null)
                    {
                        m_globalParam.cuToInterface.onNotifyNewPu(pu);
                    }

                    AddToNotifyPuList(pu);
                }
                else if (pu.onlyChannelChange == true && IsPuStatusOnline(puInfo[ipu]))
                {
                    HandleChannelStatusChange(pu, puInfo[ipu]);
                }
                else
                {
                    // Full path: the flag goes back to true so the next online report takes the
                    // in-place branch, and name and status are refreshed before the online or
                    // offline handling reads them.
                    pu.onlyChannelChange = true;
                    pu.Name = puInfo[ipu].puChannelInfo.szPUName.Replace("\n", "");
                    pu.onlineStatus = this.IsPuStatusOnline(puInfo[ipu]);
                    m_globalParam.garnemexDialog.onChannelConnectForGpsDialog(pu); //gps online

                    if (pu.onlineStatus)
                    {                      
                        HandleOnlinePu(pu, puInfo[ipu]);
                    }
                    else
                    {
                        HandleOfflinePu(pu);
                    }

                    setPuOnlineThrough(pu, puInfo[ipu].puChannelInfo);
                    AddToNotifyPuList(pu);
                }
            }

            // Starts the batch countdown only when none is running; -1 is the STOP_NOTIFY_TIMER
            // value.
            if (-1 == m_notifyTimerTickCount) m_notifyTimerTickCount = 0;
        }

        private  void puConvertPuInfo(Pu pu, ref SessionEventHandler.PuInfo puInfo, GARNEMEX_Event_Source source)
        {
           
            // Builds a PuInfo from the cached Pu so that a login or logout event can run through
            // onNotifyChannelInfo like a server report.
            puInfo.SetInfo(pu);

            //字符"("注销非法用户
            //GARNEMEX_Event_Pu_UnauthoUser
            if (pu.Name.Contains("("))
            {
                // Everything from the first "(" on is cut and the shorter name is stored back into
                // the Pu; "Gate(extra)" becomes "Gate".
                string[] stringSeparators = new string[] { "(" };
                string[] result;
                result = pu.Name.Split(stringSeparators, StringSplitOptions.None);

                pu.Name = result[0];
            }

            puInfo.puChannelInfo.szPUName = pu.Name;
            puInfo.puChannelInfo.szPUID = source.szDevID;
            // Online and talk-up events are written as online with the event's time; any other
            // event as offline, keeping the stored online time.
            if (source.iEventType == (int)LVSPECIFICEVENT.GARNEMEX_Event_Pu_OnLine || source.iEventType == (int)LVSPECIFICEVENT.GARNEMEX_Event_UA_TalkUp)
            {
                puInfo.puChannelInfo.iOnlineStatus = 1;
                puInfo.puChannelInfo.stOnlineTime = source.stTime;
            }
            else
            {
                puInfo.puChannelInfo.iOnlineStatus = 0;
                puInfo.puChannelInfo.stOnlineTime = pu.OnlineTime;

            }
            puInfo.puChannelInfo.stBootTime = pu.BootTime;

            // The array has DeviceCount slots, which equals the channel list length when the list
            // has entries; with an empty list it takes the stored count and those slots keep
            // default values.
            puInfo.channels = new GARNEMEX_PUOneChannelInfo[pu.channel.DeviceCount];

            for (int ichannel = 0; ichannel < pu.channel.deviceInfo.Count; ichannel++)
            {
                GARNEMEX_PUOneChannelInfo oneChannel = new GARNEMEX_PUOneChannelInfo();

                Channel channel = (Channel)pu.channel.deviceInfo[ichannel];
                
                oneChannel.szName = channel.channelName;               
                oneChannel.iMediaDir = BVSDKAdapter.GetAVDirectionInt(channel.avDirection);
                oneChannel.iChannelIndex = channel.channelNo;
                // PTZIdx passes through a byte cast, and INVALID_INDEX 255 survives it unchanged.
                oneChannel.iPTZIndex = (byte)channel.PTZIdx;
                puInfo.channels[ichannel] = oneChannel;
            }
            // Coordinates return to the SDK integer form; Convert.ToInt32 rounds to the nearest
            // integer with ties to even, and an unset -200 becomes -200 times the unit.
            puInfo.puChannelInfo.iLatitude = Convert.ToInt32(pu.position.dLat * BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT);
            puInfo.puChannelInfo.iLongitude =Convert.ToInt32(pu.position.dLng * BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT);
            setPuChannelInfoThrough(pu, ref puInfo.puChannelInfo);
        }


        //notify pu logoff
        public void onNotifyPuLoginOutInfo(IntPtr session,
            GARNEMEX_Event_Source source)
        {
            // A known PU is turned into a one-entry PuInfo and sent through onNotifyChannelInfo.
            Session se = getSession(session);
            if (se == null)
            {
                return;
            }
            Pu pu = getPu(session, source.szDevID);
            //构建，实例化新局部变量Pu对象
            if (pu!= null)        
            {
                SessionEventHandler.PuInfo [] puInfo = new SessionEventHandler.PuInfo[1];
                for (int i = 0; i < puInfo.Length;i++)
                {
                    puInfo[i] = new SessionEventHandler.PuInfo();
                }
               

                puConvertPuInfo(pu, ref puInfo[0], source);
                 
                // Clearing the flag before the call forces the full status path. That path sets
                // the flag back to true, so it is cleared again afterwards and the PU's next
                // notification also takes the full path.
                pu.onlyChannelChange = false;
                onNotifyChannelInfo(session, puInfo);
                pu.onlyChannelChange = false;

                return;
            }

            //用户上线或对讲用户上线
            if (source.iEventType == (int)LVSPECIFICEVENT.GARNEMEX_Event_Pu_OnLine
                || source.szDevID.StartsWith("UA_", StringComparison.OrdinalIgnoreCase))
            {
                // For an unknown device only an online event, or an id starting with UA_ in any
                // case, triggers a channel info request; other events for unknown devices are
                // ignored.
                getPuChannelInfo(source.szDevID);
            }
        }

        /// <summary>
        /// Derives the channel flags from the SDK media direction: video and audio from the receive
        /// bits, propaganda and speak both from the send-audio bit. Transfer flags are only
        /// switched off when their kind is missing, so a channel keeps its default or copied mode
        /// wherever it can.
        /// </summary>
        private void setChannel(Channel channel, int iMediaDir, int channelNo)
        {
            BVSDKAdapter.AVDirection iDire = BVSDKAdapter.GetAVDirection(iMediaDir);
            //set video audio sound state
            channel.video = iDire.videoRecv;
            channel.audio = iDire.audioRecv;
            channel.propaganda = iDire.audioSnd;
            if(!channel.audio)
            {
                channel.audioTrans = false;
            }
            channel.speak = iDire.audioSnd;

            channel.video = iDire.videoRecv;

            if (!channel.video)
            {
                channel.videoTrans = false;
            }
            // channelNo is set after the flags; channelName, isGpsChannel and the dialog lookups
            // read it afterwards.
            channel.channelNo = channelNo;
            channel.avDirection = iDire;
        }

        /// <summary>
        /// 直接赋值，而没有改变传输方式
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="iMediaDir"></param>
        /// <param name="channelNo"></param>
        private void setChannelDir(Channel channel, int iMediaDir, int channelNo)
        {
            // Unlike setChannel, the transfer flags follow availability, so every available kind
            // is switched on whatever the configured mode. HandleChannelStatusChange then
            // overwrites them with the dialog's flags when a dialog is open.
            BVSDKAdapter.AVDirection iDire = BVSDKAdapter.GetAVDirection(iMediaDir);
            //set video audio sound state
            channel.video = iDire.videoRecv;
            channel.audio = iDire.audioRecv;
            channel.propaganda = iDire.audioSnd;
            channel.audioTrans = channel.audio;

            channel.speak = iDire.audioSnd;

            channel.video = iDire.videoRecv;
            channel.videoTrans = channel.video;
            channel.channelNo = channelNo;
            channel.avDirection = iDire;
        }

         //通道有新设备上线
        private void ShowChannelNotify(SessionEventHandler.PuInfo puInfo, Pu pu)
        {
            // Writes a device-online record without a popup, using the cached name when the PU is
            // known and the reported name otherwise, with the id in brackets.
            if (puInfo == null)
                return;
            string strDevice = MultiLanguage.ConvertDynamicString("CuSession_DevOnLine") + ":";
            Event.EventRecord eventInfo;
            if (pu != null)
                eventInfo = new Event.EventRecord(strDevice + pu.Name + "(" +
                    puInfo.puChannelInfo.szPUID + ")");
            else
                eventInfo = new Event.EventRecord(strDevice + puInfo.puChannelInfo.szPUName + "(" +
                     puInfo.puChannelInfo.szPUID + ")");
            eventInfo.mainType = Event.MainEventType.System;
            eventInfo.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
            eventInfo.source = Event.EventSource.Server;
            eventInfo.subType = (int)CuToInterface.SERVERCLICK_TYPE.PU_ONLINE;
            eventInfo.usrName = m_globalParam.config.LoginUsrName;
            m_globalParam.cuToInterface.showMessageBox(eventInfo, CuToInterface.SHOW_MSG_TYPE.WRITE);
        }

        //添加设备端通道数据
        private Pu AddNewOnlinePu(Session session, SessionEventHandler.PuInfo puInfo)
        {
            // Builds a Pu for a device first seen in a notification. Unlike the list handlers,
            // every channel, including those in the serial range, goes to the channel list, and
            // the position is taken without the validity check.
            if (session == null || puInfo == null)
                return null;
            //通道没有上线
            if (puInfo.puChannelInfo.iOnlineStatus != 1)
                return null;
            //创建设备端数据通道
            Pu pu = new Pu(session, puInfo.puChannelInfo);
            pu.Name = puInfo.puChannelInfo.szPUName;
            pu.id = puInfo.puChannelInfo.szPUID;
            pu.onlineStatus = (puInfo.puChannelInfo.iOnlineStatus == 1) ? true : false;
            pu.BootTime = puInfo.puChannelInfo.stBootTime;
            pu.OnlineTime = puInfo.puChannelInfo.stOnlineTime;
            pu.channel = new PuDevice();
            for (int ichannel = 0; ichannel < puInfo.channels.Length; ichannel++)
            {
                Channel channel = new Channel(pu);

                pu.channel.deviceInfo.Add(channel);
                // Keeping DeviceCount equal to the list length after each add makes the stored
                // count match once the list is complete.
                pu.channel.DeviceCount = pu.channel.deviceInfo.Count;
                channel.channelName = puInfo.channels[ichannel].szName;
                setChannel(channel, puInfo.channels[ichannel].iMediaDir, puInfo.channels[ichannel].iChannelIndex);

                channel.PTZIdx = puInfo.channels[ichannel].iPTZIndex;
                
            }
            //pos 
            pu.position.dLat = puInfo.puChannelInfo.iLatitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;
            pu.position.dLng = puInfo.puChannelInfo.iLongitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;

            setPuOnlineThrough(pu, puInfo.puChannelInfo);
            setCfgPermission(pu);
            // The Pu joins the session list last, after its channels, connection type and
            // permissions are set.
            session.puList.Add(pu);
            return pu;
        }

        //判断设备端状态
        private bool IsPuStatusOnline(SessionEventHandler.PuInfo puInfo)
        {
            // Only the value 1 counts as online; a null record counts as offline.
            if (puInfo == null)
                return false;
            //状态在线
            if (puInfo.puChannelInfo.iOnlineStatus == 1)
            {
                return true;
            }
            return false;
        }
        
        //处理设备端状态不正常的情况
        private void HandleOnlinePu(Pu pu,SessionEventHandler.PuInfo puInfo)
        {
            // Does nothing unless the PU is already marked online, which the caller does first.
            // Times and position are taken as reported, without the validity check, and then the
            // channels are rebuilt.
            if (pu == null || puInfo == null || !pu.onlineStatus)
            {
                return;
            }
            pu.BootTime = puInfo.puChannelInfo.stBootTime;
            pu.OnlineTime = puInfo.puChannelInfo.stOnlineTime;
            pu.position.dLat = puInfo.puChannelInfo.iLatitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;
            pu.position.dLng = puInfo.puChannelInfo.iLongitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;

            HandleOnlineChannel(pu, puInfo);
        }

        //处理设备端通道不正常得情况

        private void HandleOnlineChannel(Pu pu, SessionEventHandler.PuInfo puInfo)
        {
            // An online report without channels leaves the current channel list untouched;
            // otherwise the list is rebuilt from scratch as in onGetPuList.
            if (puInfo.channels == null || puInfo.channels.Length <= 0)
                return;
            pu.channel.deviceInfo.Clear();
            pu.channel.DeviceCount = puInfo.channels.Length;

            bool bChanged = false;
            for (int ichannel = 0; ichannel < puInfo.channels.Length; ichannel++)
            {
                Channel channel = new Channel(pu);

                pu.channel.deviceInfo.Add(channel);
                pu.channel.DeviceCount = pu.channel.deviceInfo.Count;
                channel.channelName = puInfo.channels[ichannel].szName;

                setChannel(channel, puInfo.channels[ichannel].iMediaDir, puInfo.channels[ichannel].iChannelIndex);
                channel.PTZIdx = puInfo.channels[ichannel].iPTZIndex;

                CuDialog.Dialog tmpDialog = m_globalParam.garnemexDialog.getDialog(channel, CuDialog.EDlgOpenType.DEFAULT);

                BVSDKAdapter.AVDirection dau = channel.avDirection;
                // A dialog is rebound to the new Channel when the channel reports any direction,
                // or always when PU retry is off; with retry on, a channel with no direction
                // leaves its dialog on the old object.
                if (dau.audioRecv || dau.audioSnd || dau.videoRecv || dau.videoSnd || dau.dataRecv || dau.dataSnd ||
                    m_globalParam.config.PuRetry == false)
                {
                    if (tmpDialog != null)
                    {
                        channel.beginTrans = tmpDialog.channel.beginTrans;
                        channel.audioTrans = tmpDialog.channel.audioTrans;
                        channel.videoTrans = tmpDialog.channel.videoTrans;
                        tmpDialog.channel = channel;

                        // Dialogs not yet opened once are connected now and logged as a reconnect;
                        // bChanged then makes the interface redraw the PU once after the loop.
                        if (!tmpDialog.openOnce)
                        {
                            m_globalParam.garnemexDialog.onChannelConnect(tmpDialog);

                            string strDevice = MultiLanguage.ConvertDynamicString("CuSession_DevAfreshOnLine") + ":";
                            Event.EventRecord eventInfo = new Event.EventRecord(strDevice +
                                m_globalParam.garnemexDialog.getDialogString(tmpDialog));
                            eventInfo.mainType = Event.MainEventType.LocalOperation;
                            eventInfo.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
                            eventInfo.source = Event.EventSource.Local;
                            eventInfo.subType = (int)CuToInterface.LOCALCLICK_TYPE.PU_ONLINENOTIFY;
                            eventInfo.usrName = m_globalParam.config.LoginUsrName;
                            m_globalParam.cuToInterface.showMessageBox(eventInfo, CuToInterface.SHOW_MSG_TYPE.SHOW_WRITE);
                            bChanged = true;
                        }
                    }
                }
            }

            if (bChanged)
            {
                m_globalParam.cuToInterface.refreshPuStatus(pu);
            }
        }

        //处理设备端通道不正常状态的情况
        private void HandleOfflinePu(Pu pu)
        {
            // Runs only for a PU already marked offline. The offline record is written once, and
            // each channel with an open dialog then shows it as a popup, disconnects the dialog
            // and redraws the PU.
            if (pu == null || pu.onlineStatus)
                return;
            string strDevice = MultiLanguage.ConvertDynamicString("CuSession_DevOffLine") + ":";
            Event.EventRecord eventInfo = new Event.EventRecord(strDevice + pu.Name + "(" + pu.id + ")");
            eventInfo.mainType = Event.MainEventType.System;
            eventInfo.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
            eventInfo.source = Event.EventSource.Server;
            eventInfo.subType = (int)CuToInterface.SERVERCLICK_TYPE.PU_OFFLINE;
            eventInfo.usrName = m_globalParam.config.LoginUsrName;
            m_globalParam.cuToInterface.showMessageBox(eventInfo, CuToInterface.SHOW_MSG_TYPE.WRITE);

            foreach (Channel channel in pu.channel.deviceInfo)
            {
                CuDialog.Dialog dialog = m_globalParam.garnemexDialog.getDialog(channel, CuDialog.EDlgOpenType.DEFAULT);
                if (dialog != null)
                {
                    m_globalParam.cuToInterface.showMessageBox(eventInfo, CuToInterface.SHOW_MSG_TYPE.SHOW);
                    m_globalParam.garnemexDialog.onChannelDisconnect(dialog);

                    m_globalParam.cuToInterface.refreshPuStatus(pu);
                    // With PU retry on, the retry timer starts if not running and the dialog is
                    // flagged for retry with its handle zeroed; a dialog already flagged is left
                    // as it is.
                    if (m_globalParam.config.PuRetry)
                    {
                        if (m_puRetryTimer == null)
                        {
                            m_puRetryTimer = new Timer(retryPuTimer);
                            m_puRetryTimer.Change(0, m_globalParam.config.PuRetryInterval * 1000);
                            m_puRetryCounter = 0;
                        }

                        if (!dialog.onRetry)
                        {
                            dialog.onRetry = true;
                            dialog.dialog = IntPtr.Zero;
                        }

                    }

                }
            }
        }

        /// <summary>
        /// True when both the cached PU and the report say online.
        /// </summary>
        private bool IsOnlyChannelStatusChange(Pu pu, SessionEventHandler.PuInfo puInfo)
        {
            if (pu.onlineStatus && (puInfo.puChannelInfo.iOnlineStatus == 1))
                return true;
            else
                return false;
        }


        private void HandleChannelStatusChange(Pu pu, SessionEventHandler.PuInfo puInfo)
        {
            // Updates the existing Channel objects in place, pairing them with the report by
            // position: channel i takes entry i, and channels beyond the report's length keep
            // their old direction. bChanged starts true, so the PU is redrawn after every call
            // that passes this guard.
            if (pu == null || pu.channel == null || !pu.onlineStatus)
            {
                return;
            }

            bool bChanged = true;
            for (int iChannel = 0; iChannel < pu.channel.deviceInfo.Count; iChannel++)
            {
                Channel channel = (Channel)pu.channel.deviceInfo[iChannel];
                CuDialog.Dialog tmpDialog = m_globalParam.garnemexDialog.getDialog(channel, CuDialog.EDlgOpenType.DEFAULT);

                BVSDKAdapter.AVDirection origIOAVD = channel.avDirection;
                if (iChannel < puInfo.channels.Length)
                {
                    setChannelDir(channel, puInfo.channels[iChannel].iMediaDir, puInfo.channels[iChannel].iChannelIndex);
                }

                BVSDKAdapter.AVDirection dau = channel.avDirection;

                // Same rebinding rule as HandleOnlineChannel; the Channel is the same object here,
                // but the flags setChannelDir set from availability are overwritten with the
                // dialog's.
                if (dau.audioRecv || dau.audioSnd || dau.videoRecv || dau.videoSnd || dau.dataRecv || dau.dataSnd ||
                    m_globalParam.config.PuRetry == false)
                {
                    if (tmpDialog != null)
                    {
                        channel.beginTrans = tmpDialog.channel.beginTrans;
                        channel.audioTrans = tmpDialog.channel.audioTrans;
                        channel.videoTrans = tmpDialog.channel.videoTrans;
                        tmpDialog.channel = channel;

                        // Only channels numbered 0..65535 get dialog updates; GPS channels are
                        // rebound but not reconnected.
                        if (channel.isSoundVideoChannel)
                        {
                            // For an opened dialog the new direction is compared with m_dialogDir,
                            // the direction the dialog was opened with.
                            if (tmpDialog.openOnce)
                            {
                                BVSDKAdapter.AVDirection curIOAVD = channel.avDirection;

                                //<1>监视： video radio -> 均不可用了
                                if (!curIOAVD.videoRecv && !curIOAVD.audioRecv)
                                {
                                    m_globalParam.garnemexDialog.onChannelDisconnect(tmpDialog);
                                }

                                //<2>音视频监视：video ratio -> 某一路可用，或video ratio -> 另一路可用
                                // orig: recv.video && recv.ratio 均为1
                                // curr: xxx.video, yyy.radio    > 或者 xxx.ratio, yyy.video
                                if (tmpDialog.m_dialogDir.videoRecv && tmpDialog.m_dialogDir.audioRecv)
                                {
                                    // A dialog opened for both kinds is updated to whatever
                                    // remains when one is lost, or kept at both when both remain;
                                    // continue skips the single-kind checks below.
                                    if (!curIOAVD.videoRecv || !curIOAVD.audioRecv)
                                    {
                                        m_globalParam.garnemexDialog.updateDialog(channel,
                                            curIOAVD.audioRecv,
                                            curIOAVD.videoRecv, CuDialog.EDlgOpenType.DEFAULT, 1);
                                    }
                                    else if (curIOAVD.videoRecv && curIOAVD.audioRecv)
                                    {
                                        m_globalParam.garnemexDialog.updateDialog(channel,
                                            true,
                                            true,
                                            CuDialog.EDlgOpenType.DEFAULT, 1);
                                    }
                                    continue;
                                }

                                //<3>视频监视： 在视频传输模式下，另一路由原来的ratio -> video
                                if (tmpDialog.m_dialogDir.videoRecv && !tmpDialog.m_dialogDir.audioRecv)
                                {
                                    // A video-only dialog whose channel now offers only audio is
                                    // disconnected instead of being switched over.
                                    if (!curIOAVD.videoRecv && curIOAVD.audioRecv)
                                    {
                                        m_globalParam.garnemexDialog.onChannelDisconnect(tmpDialog);
                                        continue;
                                    }
                                }

                                //<4>音频监视，由ratio视频 切换到 ratio音频
                                if (!tmpDialog.m_dialogDir.videoRecv && tmpDialog.m_dialogDir.audioRecv)
                                {
                                    // An audio-only dialog whose channel now offers only video is
                                    // disconnected in the same way.
                                    if (curIOAVD.videoRecv && !curIOAVD.audioRecv)
                                    {
                                        m_globalParam.garnemexDialog.onChannelDisconnect(tmpDialog);
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                // A dialog not yet opened is connected now and the media direction
                                // change is logged.
                                m_globalParam.garnemexDialog.onChannelConnect(tmpDialog);
                                string strDevice = MultiLanguage.ConvertDynamicString("CuSession_DevUpdateMedir")
                                    + ":";
                                Event.EventRecord eventInfo = new Event.EventRecord(strDevice +
                                    m_globalParam.garnemexDialog.getDialogString(tmpDialog));
                                eventInfo.mainType = Event.MainEventType.LocalOperation;
                                eventInfo.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
                                eventInfo.source = Event.EventSource.Local;
                                eventInfo.subType = (int)CuToInterface.LOCALCLICK_TYPE.PU_UPDATEMEDIADIR;
                                eventInfo.usrName = m_globalParam.config.LoginUsrName;
                                m_globalParam.cuToInterface.showMessageBox(eventInfo, CuToInterface.SHOW_MSG_TYPE.SHOW_WRITE);
                                bChanged = true;
                            }
                        }
                    }
                }
            }
            if (bChanged)
            {
                m_globalParam.cuToInterface.refreshPuStatus(pu);
            }
        }

        private void AddToNotifyPuList(Pu pu)
        {
            if (pu != null)
            {
                m_notifyPu.Add(pu);
            }
        }


        /// <summary>
        /// Pending PTZ attribute request: the channel asked for, its PTZ index at that time, and
        /// its age in one-second ticks.
        /// </summary>
        private struct GetPTZ
        {
            public Channel channel;
            public int PTZidx;
            public int time;

        }

        private Timer m_getPTZTimer = null;
        private ArrayList m_getPTZList = null;

        public void getPTZPreset(Channel channel)
        {
            // The first request creates the list and a one-second timer. While the timer runs, a
            // channel already in the list gets the cached PtzInfo through onGetPTZInfo at once
            // instead of a new request.
            if (m_getPTZTimer == null)
            {
                m_getPTZList = new ArrayList();
                m_getPTZTimer = new Timer(getPTZTimerProc);
                m_getPTZTimer.Change(0, 1000);
            }
            else
            {
                //查找是否已经存在通道数据
                if (this.existInGetPTZTimerList(channel))
                {
                    m_globalParam.cuToInterface.onGetPTZInfo(channel.PtzInfo);
                    return;
                }
            }
            // Sent over the session of the channel's PU, with the PU id as UTF-8 bytes and the
            // channel's PTZIdx; the request is recorded only when the call succeeds.
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuPtzAttr(
                m_globalParam.garnemexSdkHandle, channel.parent.parent.session,
                Encoding.UTF8.GetBytes(channel.parent.id), channel.PTZIdx)))
            {                
                GetPTZ tmpPTZ;
                tmpPTZ.channel = channel;
                tmpPTZ.PTZidx = channel.PTZIdx;
                tmpPTZ.time = 0;                
                m_getPTZList.Add(tmpPTZ);
            }        
        }

        //查找是否已经存在列表。
        private bool existInGetPTZTimerList(Channel channel)
        {
            // Matches on PU id (case-insensitive), channel number and session name rather than
            // object identity, so a rebuilt Channel still matches its earlier request.
            for (int iPTZ = 0; iPTZ < m_getPTZList.Count; iPTZ++)
            {
                GetPTZ tmpPTZ = (GetPTZ)m_getPTZList[iPTZ];
                if (tmpPTZ.channel.parent.id.Equals(channel.parent.id, StringComparison.CurrentCultureIgnoreCase) 
                    && tmpPTZ.channel.channelNo == channel.channelNo 
                    && tmpPTZ.channel.parent.parent.Name.Equals(channel.parent.parent.Name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs on a thread pool thread, not the form's thread. Each tick ages every entry by one,
        /// and an entry at 60 is removed on the next tick, about 61 seconds after the request. When
        /// the list is empty at the start of a tick the timer is disposed and nulled, so the next
        /// request builds a new list and timer.
        /// </summary>
        private void getPTZTimerProc(object state)
        {
            if (m_getPTZList.Count == 0 && m_getPTZTimer != null)
            {
                m_getPTZTimer.Dispose();
                m_getPTZTimer = null;
            }
            int iCount = m_getPTZList.Count;
            // Walking backwards keeps the remaining indices valid while entries are removed;
            // Remove compares struct values and takes the first equal entry.
            for (int iPZT = (iCount - 1); iPZT >= 0; iPZT--)
            {
                GetPTZ tmpPTZ = (GetPTZ)m_getPTZList[iPZT];
                if (tmpPTZ.time < 60)
                {
                    tmpPTZ.time++;
                    m_getPTZList[iPZT] = tmpPTZ;
                }
                else
                {
                    m_getPTZList.Remove(tmpPTZ);
                }
            }
        }

        /// <summary>
        /// Built from the configured login address, so DefaultSession is the session login created
        /// for that address, or null once it has been removed.
        /// </summary>
        public string DefaultSessionName
        {
            get
            {
                return BVSDKAdapter.SessionName(m_globalParam.config.LoginIp , m_globalParam.config.LoginPort);
            }
        }

        public Session DefaultSession
        {
            get
            {
                return getSession(DefaultSessionName);
            }
        }

        /// <summary>
        /// Matches on the SDK handle; a Session whose handle has not been filled still holds
        /// IntPtr.Zero.
        /// </summary>
        public Session getSession(IntPtr session)
        {
            for (int iSession = 0; iSession < m_alSession.Count; iSession++)
            {
                Session se = (Session)m_alSession[iSession];
                if (se.session == session)
                {
                    return (Session)m_alSession[iSession];
                }
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive comparison with Name.
        /// </summary>
        public Session getSession(string name)
        {
            for (int isession = 0; isession < m_alSession.Count; isession++)
            {
                Session session = (Session)m_alSession[isession];
                if (session.Name.Equals(name))
                {
                    return (Session)m_alSession[isession];
                }
            }
            return null;
        }

        /// <summary>
        /// Bounded by both DeviceCount and the list length, so a stored count larger than the list
        /// stops at the list's end.
        /// </summary>
        public Channel getChannel(string sessionName, string puId, int channelNo)
        {
            Pu pu = getPu(sessionName, puId);
            if (pu == null)
            {
                return null;
            }
            for (int ichannel = 0; ichannel < pu.channel.DeviceCount; ichannel++)
            {
                if (pu.channel.deviceInfo.Count <= ichannel)
                {
                    break;
                }
                Channel channel = (Channel)pu.channel.deviceInfo[ichannel];
                if (channel.channelNo == channelNo)
                {
                    return (Channel)pu.channel.deviceInfo[ichannel];
                }
            }
            return null;
        }

        public Channel getChannel(IntPtr session, string puId, int channelNo)
        {
            Pu pu = getPu(session, puId);
            if (pu == null)
            {
                return null;
            }
            for (int ichannel = 0; ichannel < pu.channel.deviceInfo.Count; ichannel++)
            {
                Channel channel = (Channel)pu.channel.deviceInfo[ichannel];
                if (channel.channelNo == channelNo)
                {
                    return channel;
                }
            }
            return null;
        }

        public Pu getPu(string sessionName, string puId)
        {
            Session se = getSession(sessionName);
            if (se == null)
            {
                return null;
            }
            return getPu(se, puId);
        }

        /// <summary>
        /// An id starting with "UA" or "ua" is rewritten to the PU form before the case-insensitive
        /// search; String.Replace changes every occurrence, so "UA_01" becomes "PU_01" and "UA_UA2"
        /// becomes "PU_PU2". Mixed-case prefixes such as "Ua" stay as they are.
        /// </summary>
        private Pu getPu(Session session, string puId)
        {
            if (puId.StartsWith("UA"))
            {
                puId = puId.Replace("UA", "PU");
            }
            else if (puId.StartsWith("ua"))
            {
                puId = puId.Replace("ua", "PU");
            }

            for (int ipu = 0; ipu < session.puList.Count; ipu++)
            {
                Pu pu = (Pu)session.puList[ipu];
                if (pu.id.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                {
                    return (Pu)session.puList[ipu];
                }
            }
            return null;
        }


        public Pu getPu(IntPtr session, string puId)
        {
            Session se = getSession(session);
            if (se == null)
            {
                return null;
            }
            return getPu(se, puId);
        }


        public PuPtz getPtz(string sessionName, string puId, int ptzIdx)
        {
            Pu pu = getPu(sessionName, puId);
            if (pu == null)
            {
                return null;
            }
            for (int iptz = 0; iptz < pu.ptzInfo.deviceInfo.Count; iptz++)
            {
                PuPtz ptz = (PuPtz)pu.ptzInfo.deviceInfo[iptz];
                if (ptzIdx == ptz.ptzIndex)
                {
                    return ptz;
                }
            }

            return null;

        }


        /// <summary>
        /// GPS index n matches channel number n + 0x100 * 0x100, that is n + 65536; index 0 finds
        /// channel 65536, the first number isGpsChannel accepts.
        /// </summary>
        public Channel getGpsChannel(string sessionName, string puId, int gpsIdx)
        {
            Pu pu = getPu(sessionName, puId);
            if (pu == null)
            {
                return null;
            }
            for (int ichannel = 0; ichannel < pu.channel.deviceInfo.Count; ichannel++)
            {
                Channel channel = (Channel)pu.channel.deviceInfo[ichannel];
                if (gpsIdx + 0x100 * 0x100 == channel.channelNo)
                {
                    return channel;
                }
            }
            return null;
        }

        /// <summary>
        /// 查询添加UA设备
        /// </summary>
        /// <param name="session"></param>
        /// <param name="searchUAInfoList"></param>
        public void OnGetSearchUAList(IntPtr session, GARNEMEX_Search_UAInfo[] searchUAInfoList)
        {
            // An empty batch returns before the session lookup. Each batch is appended to the
            // session's uaList; the interface gets only this batch, while the loaded count gives
            // the running total.
            if (searchUAInfoList.Length <= 0)
                return;

            Session se = getSession(session);
            if (se == null)
            {
                return;
            }

            ArrayList arrayListRet = new ArrayList();
            for (int iDevice = 0; iDevice < searchUAInfoList.Length; iDevice++)
            {
                se.uaList.Add(searchUAInfoList[iDevice]);
                arrayListRet.Add(searchUAInfoList[iDevice]);
            }

            m_globalParam.m_SearchPuListManual.LoadedUADeviceCount = se.uaList.Count;

            m_globalParam.cuToInterface.OnGetSearchUAListResult(se, arrayListRet);
        }

        /// <summary>
        /// 查询添加PU设备
        /// </summary>
        /// <param name="session"></param>
        /// <param name="searchResponse"></param>
        public void OnGetSearchPUList(IntPtr session, BVSearchResponse searchResponse)
        {
            if (searchResponse == null)
            {
                return;
            }

            Session se = getSession(session);
            if (se == null)
            {
                return;
            }

            foreach (GARNEMEX_PUChannelInfo TempInfo in searchResponse.pulist)
            {
            }
        }

        public void OnGetSearchPUList(IntPtr session, SessionEventHandler.PuInfo[] searchPuInfoList, bool bFirstResult)
        {
            // Search results run through the same create and rebuild steps as onGetPuList, but
            // only newly created PUs are collected for the interface; existing ones are updated
            // without being reported.
            if (searchPuInfoList.Length <= 0)
                return;

            Session se = getSession(session);
            if (se == null)
            {
                return;
            }

            ArrayList arrayListRet = new ArrayList();
            for (int ipu = 0; ipu < searchPuInfoList.Length; ipu++)
            {
                Pu pu = getPu(se, searchPuInfoList[ipu].puChannelInfo.szPUID);

                if (null == pu)
                {
                    pu = new Pu(se, searchPuInfoList[ipu].puChannelInfo);
                    se.puList.Add(pu);
                    arrayListRet.Add(pu);

                    pu.id = searchPuInfoList[ipu].puChannelInfo.szPUID;
                    pu.Name = searchPuInfoList[ipu].puChannelInfo.szPUName.Replace("\n", "");
                    //POS le100000000
                    double latitude = searchPuInfoList[ipu].puChannelInfo.iLatitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;

                    if (BVMapAdapter.ValidLatLngValue(latitude))
                    {
                        pu.position.dLat = latitude;
                    }
                    double longitude = searchPuInfoList[ipu].puChannelInfo.iLongitude / BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT;

                    if (BVMapAdapter.ValidLatLngValue(longitude))
                    {
                        pu.position.dLng = longitude;
                    }
                    pu.channel = new PuDevice();
                    setCfgPermission(pu);
                }

                pu.BootTime = searchPuInfoList[ipu].puChannelInfo.stBootTime;
                pu.OnlineTime = searchPuInfoList[ipu].puChannelInfo.stOnlineTime;
                pu.onlineStatus = (searchPuInfoList[ipu].puChannelInfo.iOnlineStatus == 1) ? true : false; ;
                //reinit the channel
                pu.channel.deviceInfo.Clear();
                pu.serialInfo.deviceInfo.Clear();
                pu.channel.DeviceCount = searchPuInfoList[ipu].puChannelInfo.iChannelCount;

                setPuOnlineThrough(pu, searchPuInfoList[ipu].puChannelInfo);
                for (int ichannel = 0; ichannel < searchPuInfoList[ipu].channels.Length; ichannel++)
                {
                    if ((searchPuInfoList[ipu].channels[ichannel].iChannelIndex >= 0x101<<8) &&
                        (searchPuInfoList[ipu].channels[ichannel].iChannelIndex <= 0x101FF))
                    { //串口
                        Channel channel = new Channel(pu);

                        pu.serialInfo.deviceInfo.Add(channel);
                        channel.channelName = searchPuInfoList[ipu].channels[ichannel].szName;
                        setChannel(channel, searchPuInfoList[ipu].channels[ichannel].iMediaDir,
                            searchPuInfoList[ipu].channels[ichannel].iChannelIndex);
                    }
                    else
                    {
                        //01 00 note it
                        //so qualified index is (channel index&0xffff)>>8
                        Channel channel = new Channel(pu);

                        pu.channel.deviceInfo.Add(channel);
                        channel.channelName = searchPuInfoList[ipu].channels[ichannel].szName;
                        setChannel(channel, searchPuInfoList[ipu].channels[ichannel].iMediaDir,
                            searchPuInfoList[ipu].channels[ichannel].iChannelIndex);
                        //it may not equal to qualified index if some one dele his ptz
                        channel.PTZIdx = searchPuInfoList[ipu].channels[ichannel].iPTZIndex;
                        CuDialog.Dialog tmpDialog = m_globalParam.garnemexDialog.getDialog(channel, CuDialog.EDlgOpenType.DEFAULT);
                        if (tmpDialog != null)
                        {
                            channel.beginTrans = tmpDialog.channel.beginTrans;
                            channel.audioTrans = tmpDialog.channel.audioTrans;
                            channel.videoTrans = tmpDialog.channel.videoTrans;
                            tmpDialog.channel = channel;
                        }
                    }
                }

                // A PU with an open propaganda dialog is marked active and keeps a reference to
                // that dialog; setting beginPropaganda also fires the shared refresh callback.
                CuDialog.Dialog propagandaDialog = m_globalParam.garnemexDialog.GetPropagadaDialog(pu.id);
                if (propagandaDialog != null)
                {
                    pu.beginPropaganda = true;
                    pu.m_propagandaDialog = propagandaDialog;
                }
            }

            if (m_globalParam.garnemexDialog.SpeakDialog != null)
            {
                Pu pu = getPu(m_globalParam.garnemexDialog.SpeakDialog.channel.parent.parent.Name,
                    m_globalParam.garnemexDialog.SpeakDialog.channel.parent.id);
                if (pu != null)
                {
                    pu.beginTalk = true;
                }
            }
            
            if (m_globalParam.config.PuRetry && m_globalParam.garnemexDialog.NeedRetryDialog)
            {
                m_globalParam.garnemexDialog.retryOnGetPuList();
                if (m_puRetryTimer == null)
                {
                    m_puRetryTimer = new Timer(retryPuTimer);
                    m_puRetryTimer.Change(0, m_globalParam.config.PuRetryInterval * 1000);
                    m_puRetryCounter = 0;
                }
            }

            // The loaded count is the whole cached list rather than this batch, and bFirstResult
            // is passed on to the interface unchanged.
            m_globalParam.m_SearchPuListManual.LoadedDeviceCount = se.puList.Count;

            m_globalParam.cuToInterface.OnGetSearchPuListResult(se, arrayListRet, bFirstResult);

        }
    }
}
