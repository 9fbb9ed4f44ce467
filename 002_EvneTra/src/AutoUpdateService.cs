/*
 * Checks a remote server for a newer release of the running program, downloads its installer into
 * a per-user local folder, and starts it. One shared instance holds all state, and the delegate
 * properties route replies, progress and completion to the registered manual client when there is
 * one, otherwise to the automatic client. CheckUpdate runs sendRequest on a task, which fetches
 * softwareInfo.xml, deserializes it into Software, compares versions and sets currentStatus to
 * DOWNLOAD. DownloadOrSetup then downloads the package, reusing a cached copy whose marker XML
 * matches, or, once the status is SETUP, runs the installer and exits the process.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using System.ComponentModel;
using System.Threading.Tasks;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// Shared update controller; obtain it through getInstace, since the constructor is private.
    /// </summary>
    public class AutoUpdateService
    {

        private AutoUpdateService(MonitorGlobalParam m_globalParam)
        {
            this.m_globalParam = m_globalParam;
        }
        /// <summary>
        /// Appended to the local application data folder and the software name to form the cache
        /// folder for the package and its marker file.
        /// </summary>
        private const string strUpdateDir = "/update/";
        /// <summary>
        /// Milliseconds the checking thread sleeps after receiving the server response.
        /// </summary>
        private const int micSecond = 1500;
        private static AutoUpdateService instance;
        private MonitorGlobalParam m_globalParam;
        private IUpdateClient autoUpgradeForm;
        private IUpdateClient manualUpgradeForm;

        /// <summary>
        /// Copy of receivePath taken during a check; executeUpdateProgram launches the file at this
        /// path.
        /// </summary>
        private string strReceiveFilePath;
        /// <summary>
        /// Cache folder ending in "/update/"; the marker file is created in it and the download
        /// creates it when missing.
        /// </summary>
        private string updatePrePath;
        private string receivePath; //文件存放路径 包括文件名称
        /// <summary>
        /// Base folder for downloads: the user's local application data folder plus a trailing
        /// slash.
        /// </summary>
        private string strReceivePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/";
        /// <summary>
        /// Marker XML written after a download, recording the version and time version of the
        /// cached package.
        /// </summary>
        private string updataCFGPath;

        private Software software;
        /// <summary>
        /// Set only after DownloadFileAsync starts without throwing, and cleared in the completion
        /// handler; it blocks a second download and lets a newly registered manual client receive
        /// the current reply.
        /// </summary>
        private bool isDownloading;
        private HttpWebRequest request;
        private HttpWebResponse response;
        /// <summary>
        /// Moves from NOTSET at each check, to DOWNLOAD when a newer release is found, to SETUP
        /// when the package is on disk; DownloadOrSetup and ClearUpgradeCache act on it.
        /// </summary>
        private Status currentStatus;
        private WebClient client;

        /// <summary>
        /// Copied from the manual client when it unregisters, so the completion handler still knows
        /// whether to notify after that client is gone.
        /// </summary>
        private bool isNotifyAfterDownloadComplete;

        private delegate string DeleGetAttri();
        static private DeleGetAttri getVersion = delegate()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        };
        /// <summary>
        /// Builds a time stamp from the executable's last write time in UTC; parts are not
        /// zero-padded, so seven minutes past nine becomes "9:7", and an empty module path yields
        /// an empty string.
        /// </summary>
        static private DeleGetAttri getTimeVersion = delegate()
        {
            string strModuleName = Process.GetCurrentProcess().MainModule.FileName;
            if (strModuleName.Length > 0)
            {
                FileInfo fileInfo = new FileInfo(strModuleName);
                if (fileInfo != null)
                {

                    DateTime dt = fileInfo.LastWriteTime;
                    DateTime dT = dt.ToUniversalTime();
                    return dT.Year + "/" + dT.Month + "/" + dT.Day + " " + dT.Hour + ":" + dT.Minute + ":" + dT.Second;
                }
            }

            return "";
        };

        private DeleGetAttri getSoftwareName = delegate()
        {
            return BVSDKAdapter.PRODUCT_NAME;
        };
        public delegate void DeleSendDownloadIndo(int percentage, bool visiable);
        public delegate void DeleOnReply(AutoUpdateService.Software updateReplyInfo);
        public delegate void DeleSendInfo();

        /// <summary>
        /// Parses the UTC stamp from getTimeVersion back using a yyyy/MM/dd date pattern, converts
        /// it to local time, and prefixes the localized label and the assembly version; an empty
        /// stamp makes Convert.ToDateTime throw.
        /// </summary>
        public static string GetLocalVersionDes()
        {
            string strDateTime = getTimeVersion.Invoke();
            DateTimeFormatInfo mMonthType = new DateTimeFormatInfo();
            mMonthType.ShortDatePattern = "yyyy/MM/dd";
            mMonthType.ShortTimePattern = " HH:mm:ss";
            DateTime dt = Convert.ToDateTime(strDateTime, mMonthType);
            DateTime localDateTime = dt.ToLocalTime();

            string message = MultiLanguage.ConvertString("SettingDialog", "label32.Ct", "Local Version") + getVersion.Invoke() + "   " + localDateTime + "\n";
            return message;
        }

        /// <summary>
        /// True only when the two adapter constants are equal.
        /// </summary>
        public static bool IsSupportAutoUpdate()
        {
            return BVSDKAdapter.IS_SUPPOSR_AUTO_UPDATE == BVSDKAdapter.SUPPOSR_AUTO_UPDATE;
        }

        /// <summary>
        /// Creates the instance on the first call that passes a non-null m_globalParam; until then
        /// instance stays null. A null client only returns the instance, while a non-null one is
        /// also registered.
        /// </summary>
        public static AutoUpdateService getInstace(MonitorGlobalParam m_globalParam, AutoUpdateService.IUpdateClient updateClient)
        {
            if (instance == null && null != m_globalParam)
            {
                instance = new AutoUpdateService(m_globalParam);
            }
            if (null == updateClient)
            {
                return instance;
            }
            instance.register(updateClient);

            return instance;
        }
        /// <summary>
        /// initialUpdateParam runs first so the client's CurrentUpgradeType is set before it is
        /// read; a client still reporting NOTSET is not stored.
        /// </summary>
        private void register(AutoUpdateService.IUpdateClient updateClient)
        {
            updateClient.initialUpdateParam();
            if (UpgradeType.AUTOUPGRADE == updateClient.CurrentUpgradeType)
            {
                autoUpgradeForm = updateClient;
            }
            else if (UpgradeType.MANUAL == updateClient.CurrentUpgradeType)
            {
                manualUpgradeForm = updateClient;
                // A newly registered manual client gets the current reply replayed if a download
                // is already running.
                initialDownloadStatus();
            }

        }
        /// <summary>
        /// Only manual clients are removed, and their notify flag is captured before the reference
        /// is dropped.
        /// </summary>
        public void unRegiest(IUpdateClient updateClient)
        {
            if (UpgradeType.MANUAL != updateClient.CurrentUpgradeType)
            {
                return;
            }
            isNotifyAfterDownloadComplete = updateClient.IsNotifyAfterDownloadComplete;
            if (UpgradeType.MANUAL == updateClient.CurrentUpgradeType)
            {
                manualUpgradeForm = null;
            }
        }
        private UpgradeType enumCurrentUpgradeType
        {
            get
            {
                return getWorkIUpdateClient().CurrentUpgradeType;
            }
        }
        /// <summary>
        /// Manual takes precedence over automatic. The delegate properties below dereference this
        /// result, so they require at least one registered client.
        /// </summary>
        private IUpdateClient getWorkIUpdateClient()
        {
            if (null != manualUpgradeForm)
            {
                return manualUpgradeForm;
            }
            if (null != autoUpgradeForm)
            {
                return autoUpgradeForm;
            }
            return null;
        }
        /// <summary>
        /// Progress goes only to a manual working client; for an automatic one this is null and
        /// callers check for that.
        /// </summary>
        private DeleSendDownloadIndo downloadStatusChanged
        {
            get
            {
                if (UpgradeType.MANUAL == getWorkIUpdateClient().CurrentUpgradeType)
                {
                    return new DeleSendDownloadIndo(getWorkIUpdateClient().downloadStatusChanged);
                }
                return null;
            }
        }
        /// <summary>
        /// Bound to whichever client is working, manual or automatic.
        /// </summary>
        private DeleSendInfo downloadCompleted
        {
            get
            {
                return new DeleSendInfo(getWorkIUpdateClient().downloadCompleted);
            }
        }
        /// <summary>
        /// Non-null only when the working client is automatic, so the manual path never calls it.
        /// </summary>
        private DeleSendInfo autoUpgradeDownloadCompleted
        {
            get
            {
                if (UpgradeType.AUTOUPGRADE == getWorkIUpdateClient().CurrentUpgradeType)
                {
                    return new DeleSendInfo(getWorkIUpdateClient().downloadCompleted);
                }
                return null;
            }
        }
        /// <summary>
        /// A new delegate is built on each access, bound to the client that is working at that
        /// moment.
        /// </summary>
        private DeleOnReply onReply
        {
            get
            {
                return new DeleOnReply(getWorkIUpdateClient().afterQueryReply);
            }
        }
        /// <summary>
        /// Callbacks a window implements to drive and display an update; the service calls them
        /// from its own threads.
        /// </summary>
        public interface IUpdateClient
        {
            void initialUpdateParam();
            void afterQueryReply(AutoUpdateService.Software updateReplyInfo);
            void downloadCompleted();
            void downloadStatusChanged(int percentage, bool visiable);
            UpgradeType CurrentUpgradeType { get; set; }
            bool IsNotifyAfterDownloadComplete { get; set; }
            String ServerDomainName { get; set; }
        }
        public enum UpgradeType
        {
            NOTSET,
            AUTOUPGRADE,
            MANUAL
        }
        public enum Status
        {
            NOTSET,
            DOWNLOAD,
            SETUP
        };

        /// <summary>
        /// The public fields are filled by XML deserialization of the server's softwareInfo.xml;
        /// the members marked XmlIgnore are local state for display.
        /// </summary>
        public class Software
        {
            public string Name;
            public string LastVersion;
            public string timeVersion;
            public string Description;

            public string updateDirX86;
            public string updateDirX64;

            [XmlIgnore]
            public string headDescrpion;

            [XmlIgnore]
            public bool hasNewVersion
            {
                get;
                set;
            }
            /// <summary>
            /// Without a new version only the header text is shown; with one, the header is
            /// followed by the server time version, a newline and the server Description.
            /// </summary>
            [XmlIgnore]
            public string description
            {
                get
                {
                    string info;
                    if (!hasNewVersion)
                    {
                        info = headDescrpion;
                    }
                    else
                    {
                        info = headDescrpion + timeVersion + "\n" + Description;
                    }
                    return info;
                }
            }
            /// <summary>
            /// Resets the serialized fields to empty strings but leaves headDescrpion and
            /// hasNewVersion unchanged.
            /// </summary>
            public void clear()
            {
                Name = LastVersion = timeVersion = Description = updateDirX64 = updateDirX86 = "";
            }
        }
        private string domainName
        {
            get
            {
                string strServerDomainName = "";
                if (null != manualUpgradeForm && null != manualUpgradeForm.ServerDomainName && manualUpgradeForm.ServerDomainName.Trim().Length > 0)
                {
                    strServerDomainName = manualUpgradeForm.ServerDomainName.Trim();
                }
                if(strServerDomainName.Length > 0 && m_globalParam.config.domainName != strServerDomainName)
                {
                    m_globalParam.config.domainName = strServerDomainName;
                    m_globalParam.config.writeConfigFile();
                }
                string strDomainName;
                if (m_globalParam.config.domainName.Length > 0)
                {
                    strDomainName = m_globalParam.config.domainName;
                }
                else
                {
                    strDomainName = BVSDKAdapter.UPDATE_DOMAIN;

                }
                if (strDomainName.IndexOf("http://") >= 0 || strDomainName.IndexOf("https://") >= 0)
                {
                    return strDomainName;
                }
                else
                {
                    return "http://" + strDomainName;
                }

            }
            // Changes only the in-memory config; nothing is written to the file here.
            set
            {
                m_globalParam.config.domainName = value;
            }
        }


        /// <summary>
        /// When no download is running, the status goes back to NOTSET, so a fresh check is needed
        /// before DownloadOrSetup acts.
        /// </summary>
        private void initialDownloadStatus()
        {
            if (isDownloading)
            {
                onReply(software);
                return;
            }
            currentStatus = Status.NOTSET;
        }
        /// <summary>
        /// The check runs on a new task, so every reply callback arrives on that task rather than
        /// on the caller's thread.
        /// </summary>
        public void CheckUpdate()
        {
            new Task(new Action(() => checkVersion())).Start();
        }
        private void checkVersion()
        {
            sendRequest(getSoftwareName(), getVersion());
        }

        /// <summary>
        /// hasNewVersion and the status are reset first, so any early failure leaves the status at
        /// NOTSET and DownloadOrSetup does nothing.
        /// </summary>
        private void sendRequest(string softwareName, string strVersion)
        {
            if (software == null)
            {
                software = new Software();
            }
            software.hasNewVersion = false;
            currentStatus = Status.NOTSET;
            try
            {
                // Manifest URL is the domain, then BVSDKAdapter.UPDATE_DIR, then softwareInfo.xml.
                request = System.Net.HttpWebRequest.Create(domainName + BVSDKAdapter.UPDATE_DIR + "softwareInfo.xml") as HttpWebRequest;
            }
            catch (Exception e)
            {
                software.headDescrpion = infoTranslate("ConnectToServerFailed");
                onReply(software);
                return;
            }



            request.Method = "GET";
            request.ProtocolVersion = System.Version.Parse("1.1");
            request.ContentType = "text/xml;charset=utf-8";
            // Thirty-second timeout for the synchronous GetResponse below.
            request.Timeout = 30000;
            try
            {
                response = request.GetResponse() as HttpWebResponse;
            }
            catch (Exception e)
            {
                software.headDescrpion = infoTranslate("ConnectToServerFailed");
                software.hasNewVersion = false;
                onReply(software);
                return;
            }
            Thread.Sleep(micSecond);



            // HttpWebResponse reports -1 when the length header is absent, so a response without
            // it is handled the same way as an empty one.
            if (response.ContentLength <= 0)
            {
                software.headDescrpion = infoTranslate("server has none response");
                software.hasNewVersion = false;
                onReply(software);
                return;
            }
            byte[] result;
            using (System.IO.Stream responseStream = response.GetResponseStream())
            {
                // The buffer is sized from the declared length, and the loop keeps reading until
                // it is full or the stream ends, because a single Read may return fewer bytes.
                result = new byte[response.ContentLength];
                int n = 0, r;
                while (n < result.Length && (r = responseStream.Read(result, n, result.Length - n)) > 0)
                {
                    n += r;
                }
                // Tells the client "Server error" when no bytes arrived.
                if (n <= 0)
                {
                    software.headDescrpion = infoTranslate("Server error");
                    software.hasNewVersion = false;
                    onReply(software);
                }
            }
            #region

            System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding(true);
            string software_xml = utf8.GetString(result);

            // Drops everything before the first '<', which includes a UTF-8 byte order mark that
            // GetString keeps as a character.
            int index = software_xml.IndexOf('<');
            software_xml = software_xml.Substring(index, (software_xml.Length - index));

            //解析xml
            try
            {
                // On a parse failure the assignment does not happen, so the previous Software
                // object receives the error text along with the exception details.
                software = XmlUtil.Deserialize(typeof(Software), software_xml) as Software;
            }
            catch (Exception e)
            {
                software.headDescrpion = infoTranslate("Server error" + e.ToString());
                onReply(software);
                return;
            }
            // The manifest must name this product, or the one fixed alternative name accepted
            // here; anything else is reported as no release.
            if (software.Name != softwareName && software.Name != "SmartEye")
            {
                software.headDescrpion = infoTranslate("NoneReleaseHasBeenDetected");
                if (onReply != null)
                {
                    onReply(software);
                }
                return;
            }
            // The package path is the local data folder, the software name, "/update/" and the
            // server's updateDirX86. Because updatePrePath already ends with a slash, the marker
            // path contains a doubled slash.
            receivePath = strReceivePath + softwareName + strUpdateDir;
            String updateDirName = software.updateDirX86;

            updatePrePath = receivePath; //升级包下载目录
            receivePath += updateDirName;
            strReceiveFilePath = receivePath;
            updataCFGPath = updatePrePath + "/softwareInfo.xml";
            try
            {
                // The release counts as newer when either the server time version or the dotted
                // version is greater than the local one.
                if (compareTimeVersion(getTimeVersion(), software.timeVersion) || compareVersion(getVersion(), software.LastVersion))
                {
                    software.hasNewVersion = true;
                }
                else
                {
                    software.hasNewVersion = false;
                }
                if (software.hasNewVersion)
                {
                    // After a fresh deserialization the header is null, which concatenates as
                    // empty, so it starts with the local version line.
                    software.headDescrpion += GetLocalVersionDes();
                    software.headDescrpion += infoTranslate("NewReleaseHasBeenDetected");
                    currentStatus = Status.DOWNLOAD;
                }
                else
                {
                    software.headDescrpion += GetLocalVersionDes();
                    software.headDescrpion += infoTranslate("NoneReleaseHasBeenDetected");
                }
            }
            catch (Exception)
            {

                // Any exception here, such as int.Parse failing on a non-numeric version part,
                // replaces the header with "Server error"; the status keeps whatever value it had
                // reached.
                software.headDescrpion = infoTranslate("Server error");
            }

            if (onReply != null)
            {
                onReply(software);
            }
            #endregion

        }
        /// <summary>
        /// Converts both stamps to dotted form so compareVersion can compare them part by part;
        /// "a/b/c d:e:f" becomes "a.b.c.d.e.f".
        /// </summary>
        private bool compareTimeVersion(string src,string des)
        {
            return compareVersion(dealTimeVersion(src), dealTimeVersion(des));
        }
        /// <summary>
        /// Returns true only when des is greater at the first differing numeric part. For src
        /// "1.2.3" and des "1.3.0", 2 &lt; 3 gives true; for "1.2.10" and "1.2.9", 10 &gt; 9 gives
        /// false. Equal strings, or a shorter common prefix such as "1.2" against "1.2.1", give
        /// false.
        /// </summary>
        private bool compareVersion(string src,string des)
        {
            if (src == des)
            {
                return false;
            }
            string[] srcSplit = src.Split('.');
            string[] desSplit = des.Split('.');
            int minLenth = Math.Min(desSplit.Length,srcSplit.Length);
            
            int i = 0;
            for(;i < minLenth;i++)
            {
                if (int.Parse(srcSplit[i]) > int.Parse(desSplit[i]))
                {
                    return false;
                }
                if (int.Parse(srcSplit[i]) < int.Parse(desSplit[i]))
                {
                    return true;
                }
            }
            if(i == minLenth)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Spaces, backslashes, hyphens, slashes and colons all become dots.
        /// </summary>
        private string dealTimeVersion(string timeVersion)
        {
            string ret = timeVersion.Replace(" ", ".");
            ret = ret.Replace("\\", ".");
            ret = ret.Replace("-", ".");
            ret = ret.Replace("/", ".");
            ret = ret.Replace(":", ".");
            return ret;
        }
        /// <summary>
        /// When the cached package and a matching marker exist, this reports 100% and runs the
        /// completion handler directly, so the status becomes SETUP without downloading. The
        /// handler's reply step is skipped because isDownloading is false.
        /// </summary>
        private bool isNewVersionHasDownloaded()
        {
            //check安装包存在，并且软件版本号存在
            if (File.Exists(receivePath) && File.Exists(updataCFGPath) && isLastVersion())
            {
                if (downloadStatusChanged != null)
                {
                    downloadStatusChanged.Invoke(100, true);
                }
                client_DownloadFileCompleted(null, null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the /Info/version and /Info/timeVersion nodes written by createUpgradeXML and
        /// requires both to equal the server values from the last check.
        /// </summary>
        private bool isLastVersion()
        {
            string path = updataCFGPath;
            if (!File.Exists(path))
            {
                return false;
            }
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.Load(updataCFGPath);
            XmlNode fileVersion = xmlDoc.SelectSingleNode("/Info/version");
            XmlNode timeVersion = xmlDoc.SelectSingleNode("/Info/timeVersion");
            String fileVer = fileVersion.InnerText;
            String timeVer = timeVersion.InnerText;
            if (software.LastVersion == fileVer && software.timeVersion == timeVer) //版本一致
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Does nothing while the status is NOTSET, so CheckUpdate must have found a newer release
        /// first.
        /// </summary>
        public void DownloadOrSetup()
        {
            if (currentStatus == Status.DOWNLOAD && software.updateDirX86 != null)
            {
                download();
            }
            else if (currentStatus == Status.SETUP)
            {
                executeUpdateProgram();
            }
            return;
        }

        /// <summary>
        /// Refused while the status is DOWNLOAD, which covers both "release found" and "download in
        /// progress". Clearing in SETUP sets the status back to DOWNLOAD, so the next
        /// DownloadOrSetup fetches the package again.
        /// </summary>
        public bool ClearUpgradeCache()
        {
            if (currentStatus == Status.DOWNLOAD)
            {
                return false;
            }
            FileOperation.FileDelete(receivePath);
            FileOperation.FileDelete(updataCFGPath);
            if(currentStatus == Status.SETUP)
            {
                currentStatus = Status.DOWNLOAD;
            }
            return true;
        }
        /// <summary>
        /// The cache check comes before the in-progress check; a stale package and marker are
        /// deleted before a new fetch from the domain, UPDATE_DIR and updateDirX86.
        /// </summary>
        private void download()
        {
            if (isNewVersionHasDownloaded())
            {
                return;
            }
            if (isDownloading)
            {
                return;
            }

            FileOperation.FileDelete(receivePath);
            FileOperation.FileDelete(updataCFGPath);
            //直接下载
            Uri curl = new Uri(domainName + BVSDKAdapter.UPDATE_DIR + software.updateDirX86);

            downloadPatch(curl);
        }

        /// <summary>
        /// A new WebClient is created for each download, with both handlers attached before the
        /// asynchronous start so no event is missed.
        /// </summary>
        private void downloadPatch(Uri URLAddress)
        {
            client = new WebClient();
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);

            if (!Directory.Exists(updatePrePath) && null == Directory.CreateDirectory(updatePrePath))
            {
                return;
            }

            try
            {
                client.DownloadFileAsync(URLAddress, receivePath);
                isDownloading = true;
            }
            catch (Exception exception)
            {

                if (software == null)
                {
                    software = new Software();
                }
                software.hasNewVersion = false;
                software.headDescrpion = infoTranslate("DownloadFailed");
                onReply(software);
                return;
            }
        }


        /// <summary>
        /// Forwards the WebClient percentage to the manual client only.
        /// </summary>
        void client_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            if (downloadStatusChanged != null)
            {
                downloadStatusChanged(e.ProgressPercentage, true);
            }
        }
        /// <summary>
        /// A reply goes to an automatic client first, and only after a real download when the
        /// notify flag is set. Then the flag and status change and the marker file is written. An
        /// automatic client gets its completion call when notification or the config's isUpdateAuto
        /// is on, while a manual client always gets it.
        /// </summary>
        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (this.enumCurrentUpgradeType != UpgradeType.MANUAL && isDownloading && onReply != null && isNotifyAfterDownloadComplete)
            {
                onReply(software);
            }
            isDownloading = false;
            currentStatus = Status.SETUP;//首先将状态变为执行，避免多次下载

            createUpgradeXML();
            if (this.enumCurrentUpgradeType != UpgradeType.MANUAL)
            {
                if (null != autoUpgradeDownloadCompleted && (isNotifyAfterDownloadComplete || m_globalParam.config.isUpdateAuto))
                {
                    autoUpgradeDownloadCompleted();
                }
            }
            else if (this.enumCurrentUpgradeType == UpgradeType.MANUAL && null != downloadCompleted)
            {
                downloadCompleted();
            }
        }

        /// <summary>
        /// Passes "/path=" plus the application location to the installer, then ends this process
        /// with exit code 0. If starting the installer throws, the exception is swallowed and the
        /// application keeps running.
        /// </summary>
        private void executeUpdateProgram()
        {
            if (File.Exists(strReceiveFilePath))
            {
                try
                {
                    Process process = new Process();
                    process.StartInfo.FileName = strReceiveFilePath;
                    process.StartInfo.Arguments = "/path=" + GlobalLocalData.AppLocation;
                    process.Start();
                    GC.Collect();
                    Environment.Exit(0);
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// Writes the marker XML with an Info root holding version and timeVersion, which
        /// isLastVersion later compares; a failed save is only printed to the console.
        /// </summary>
        void createUpgradeXML()
        {
            XmlDocument xmlDoc = new XmlDocument();

            //创建类型声明节点,PI processing instruction 即处理指令
            XmlNode node = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "");
            xmlDoc.AppendChild(node);

            XmlNode root = xmlDoc.CreateElement("Info");
            xmlDoc.AppendChild(root);

            CreateNode(xmlDoc, root, "version", software.LastVersion);
            CreateNode(xmlDoc, root, "timeVersion", software.timeVersion);
            try
            {
                xmlDoc.Save(updatePrePath + "/softwareInfo.xml");

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }
        void CreateNode(XmlDocument xmlDoc, XmlNode parentNode, string name, string value)
        {
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, name, null);
            node.InnerText = value;
            parentNode.AppendChild(node);
        }
        /// <summary>
        /// Looks the text up as a key in the SettingDialog section, using the text itself as the
        /// default.
        /// </summary>
        string infoTranslate(string text)
        {
            return MultiLanguage.ConvertString("SettingDialog", text, text);
        }

        /// <summary>
        /// Builds an XML payload of name, versions, OS, bitness, runtime, an update-or-resetup
        /// flag, a local IPv4 and a public IP, and writes it to the stream given at construction.
        /// The field initializers call GetExternalIP and GetIP, so each construction performs a DNS
        /// lookup and an HTTP request.
        /// </summary>
        private class RequireParam
        {
            public RequireParam(Stream stream)
            {
                if (null == stream)
                {
                    return;
                }
                this.stream = stream;
                return;
            }
            /// <summary>
            /// Downloads a public web page and takes the text between the nine-character marker and
            /// the next "]"; any failure returns an empty string.
            /// </summary>
            static private string GetIP()
            {
                string sRedirectUrL = "";  //最后返回的ip
                try
                {
                    HttpWebRequest myReq = (HttpWebRequest)HttpWebRequest.Create("http://www.ip138.com/ips138.asp");
                    Stream myStream = myReq.GetResponse().GetResponseStream();
                    StreamReader sr = new StreamReader(myStream, System.Text.Encoding.Default);
                    string strall = sr.ReadToEnd();
                    string stri = "您的IP地址是：[";
                    // Adding 9 skips past the marker itself.
                    int stratx = strall.IndexOf(stri) + 9;
                    int endx = strall.IndexOf("]", stratx);
                    sRedirectUrL = strall.Substring(stratx, endx - stratx);
                    sr.Close();
                    myStream.Close();

                }
                catch
                { }
                return sRedirectUrL;
            }
            /// <summary>
            /// Returns the first address of the local host whose family name is "InterNetwork"
            /// (IPv4), or "?" when there is none.
            /// </summary>
            static private string GetExternalIP()
            {
                IPHostEntry IpEntry;
                string strHostIP = "?";
                IpEntry = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress TestIP in IpEntry.AddressList)
                {
                    if (TestIP.AddressFamily.ToString() == "InterNetwork")
                    {
                        strHostIP = TestIP.ToString();
                        break;
                    }
                }

                return strHostIP;
            }
            /// <summary>
            /// Returns false without a stream; otherwise the whole payload is written in one call,
            /// with the count taken from the string's character length.
            /// </summary>
            public bool writePayLoad()
            {
                if (null == stream)
                {
                    return false;
                }
                string paramStr = getParamStr();

                stream.Write(Encoding.Default.GetBytes(paramStr), 0, paramStr.Length);

                return true;
            }
            public string updateOrResetpu
            {
                set
                {
                    jUpdateOrResetup.SetValue(value.Trim());
                }
            }
            public string softwareName
            {
                get
                {
                    return jSoftwareName.Value;
                }
                set
                {
                    // Spaces are removed inside the value as well as trimmed from the ends.
                    jSoftwareName.SetValue(value.Trim().Replace(" ", "")); //不能包含空格
                }
            }
            public string timeVersion
            {
                set
                {
                    jTimeVersion.SetValue(value.Trim());
                }
            }
            public string version
            {
                set
                {
                    jVersion.SetValue(value.Trim());
                }
            }
            /// <summary>
            /// The elements always appear in this fixed order inside a Software root.
            /// </summary>
            private string getParamStr()
            {
                string paramStr = "<?xml version=\"1.0\"?><Software>" 
                    + jSoftwareName.getJson()
                    + jVersion.getJson()
                    + jTimeVersion.getJson()
                    + jSystem.getJson() + jBit.getJson() + jRunTime.getJson()
                    + jUpdateOrResetup.getJson() 
                    + jIpAddress.getJson() 
                    + jIpPublicAddress.getJson()
                    + "</Software>";
                return paramStr;
            }

            private Stream stream;
            private json jSoftwareName = new json("Name");
            private json jVersion = new json("Version");
            private json jTimeVersion = new json("TimeVersion");
            private json jBit = new json("Bit", Environment.Is64BitOperatingSystem? "64" : "32");
            private json jSystem = new json("SystemInfo", Environment.OSVersion.ToString());
            private json jRunTime = new json("RunTime", Environment.Version.ToString());
            private json jUpdateOrResetup = new json("UpdateOrResetup");
            private json jIpAddress = new json("IpAddress",GetExternalIP());
            private json jIpPublicAddress = new json("IpPublicAddress", GetIP());
            /// <summary>
            /// Holds one key and value, and getJson renders them as an XML element
            /// "&lt;Key&gt;value&lt;/Key&gt;" without escaping the value.
            /// </summary>
            private class json
            {

                /// <summary>
                /// Leaves the value null until SetValue is called; null concatenates as empty, so
                /// the element is emitted empty.
                /// </summary>
                public json(string key)
                {
                    this.key = key;
                }
                string key;
                private string Key
                {
                    get
                    {
                        return key;
                    }
                }
                string value;
                public string Value
                {
                    get
                    {
                        return value;
                    }
                }
                public string getJson()
                {
                    return "<" + Key + ">" + value + "</" + Key + ">";
                }
                /// <summary>
                /// Both the key and the value are trimmed, so a null value throws here.
                /// </summary>
                public json(string key, string value)
                {
                    this.key = key.Trim();
                    this.value = value.Trim();
                }
                public void SetValue(string value)
                {
                    this.value = value;
                }
            }
        }
    }
}
