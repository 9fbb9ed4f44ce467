/*
 * Shows one forwarding-server record and its channel dialogs in two tabs, and sends edits and
 * refresh requests back through the SDK adapter. Callers push data in through showVtduInfo and
 * showChannelStatusInfo, which fill the text boxes and list views. The last record shown is kept
 * in m_vtdu. The Apply handler builds a new record from the editable boxes and falls back to that
 * snapshot for every field it does not edit or cannot parse, then marshals it to unmanaged memory
 * for ManagedLayer_VtduSetInfo. Bandwidth totals are kept in KB/s but shown and typed in Mbps, so
 * the two conversion helpers must stay inverse to each other.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices; 
using SelraRix;
using static SelraRix.Event;
namespace SmartEyeManager.VTDUManager
{
    public partial class VTDU_Info : UserControl
    {
        /// <summary>
        /// Supplies the SDK handle, the default session, and the message box used when the channel
        /// query fails.
        /// </summary>
        private ManagerGlobalParam m_globalParam = null;

        /// <summary>VTDU Id </summary>
        public string m_vtduId
        {
            // Reads and writes the ID inside m_vtdu, so setting it from showChannelStatusInfo also
            // changes the ID that buttonRefresh_Click requests. While m_vtdu is still default,
            // szID is null, and both refresh handlers then do nothing.
            get
            {
                try
                {
                    return m_vtdu.szID;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set
            {
                m_vtdu.szID = value;
            }
        }
        /// <summary>
        /// Snapshot of the last record passed to showVtduInfo; buttonConfig_Click copies its fields
        /// and uses them as fallbacks when parsing fails.
        /// </summary>
        public GARNEMEX_VTDUCFG_VTDUInfo m_vtdu = default(GARNEMEX_VTDUCFG_VTDUInfo);

        /// <summary>dialogInfo Array</summary>
        private GARNEMEX_CMSCFG_DialogInfo[] m_GARNEMEX_CMSCFG_DialogInfo;

        /// <summary>
        /// The column tags must be set before any header click, because
        /// listViewChannelStatusInfo_ColumnClick unboxes each tag as a bool.
        /// </summary>
        public VTDU_Info(ManagerGlobalParam global)
        {
            InitializeComponent();
            this.m_globalParam = global;
            // A tag of true makes the next click on that column pick the sorter without
            // "Descending" in its name; each click then flips the flag, so clicks alternate
            // between the two sorters. Columns 0, 4 and 6 are the requester, channel number and
            // target columns.
            this.listViewChannelStatusInfo.Columns[0].Tag = true;
            this.listViewChannelStatusInfo.Columns[4].Tag = true;
            this.listViewChannelStatusInfo.Columns[6].Tag = true;
        }

        /// <summary>显示VTDU配置信息</summary>
        public void showVtduInfo(GARNEMEX_VTDUCFG_VTDUInfo vtdu)
        {
            try
            {
                // Any exception below is swallowed, so a failure partway through leaves the fields
                // set up to that point in place.
                this.listViewCandidateInfo.Items.Clear();
                this.m_vtdu = vtdu;

                //VTDU在线可以配置
                this.buttonConfig.Enabled = (vtdu.iOnlineStatus == 1);
                // Apply stays off while the channel tab is showing, even for an online server,
                // which matches the tab-change handler.
                if (this.tabControlVTDU.SelectedTab == this.tabPageChannelStatus)
                {
                    this.buttonConfig.Enabled = false;
                }

                //基础配置
                this.textBoxID.Text = vtdu.szID;
                this.textBoxSoftVer.Text = vtdu.szSoftwareVersion;
                this.textBoxName.Text = vtdu.szName;

                //网络基础配置
                this.textBoxTotalUPBandwidth.Text = KBToMb(vtdu.stNetInfo.iTotalUPBandwidth);
                // Converts stored KB/s to Mbps for display; for example, 12800 becomes "100.00".
                this.textBoxTotalDWBandwidth.Text = KBToMb(vtdu.stNetInfo.iTotalDWBandwidth);
                this.textBoxUsedUPPercent.Text = getPercent(vtdu.stNetInfo.iUsedUPBandwidth, vtdu.stNetInfo.iTotalUPBandwidth);
                this.textBoxUsedUPBandwidth.Text = vtdu.stNetInfo.iUsedUPBandwidth.ToString();
                this.textBoxUsedDWPercent.Text = getPercent(vtdu.stNetInfo.iUsedDWBandwidth, vtdu.stNetInfo.iTotalDWBandwidth);
                this.textBoxUsedDWBandwidth.Text = vtdu.stNetInfo.iUsedDWBandwidth.ToString();
                this.textBoxOnlineDlgCount.Text = vtdu.stNetInfo.iDialogCount.ToString();

                // The address and port are stored in network byte order. The port is cast through
                // short only so that IPAddress.NetworkToHostOrder can swap its two bytes; on a
                // little-endian host, 0x901F becomes 8080.
                this.textBoxIP.Text = NetToHost(vtdu.stRegisterServer.s_ip);
                ushort port = (ushort)System.Net.IPAddress.NetworkToHostOrder((short)vtdu.stRegisterServer.iPort);
                this.textBoxPort.Text = port.ToString(); ;
                this.textBoxTCPDataPort.Text = vtdu.iTCPDataPort.ToString();

                // Adds one row per candidate for the first iCandCount entries of pstCands. The
                // cells follow the designer columns: type, IP, then port.
                for (int i = 0; i < vtdu.stICEInfo.iCandCount; ++i)
                {
                    GARNEMEX_ENCFG_Candidate  an = vtdu.stICEInfo.pstCands[i];
                    ListViewItem item = new ListViewItem();
                    // Type 0 is shown as "host"; every other value is shown as "spflx".
                    item.Text = an.iType == 0 ? "host" : "spflx";

                    ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = NetToHost(an.s_ip);
                    item.SubItems.Add(subItem);

                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = ((ushort)System.Net.IPAddress.NetworkToHostOrder((short)an.iPort)).ToString();
                    item.SubItems.Add(subItem);

                    this.listViewCandidateInfo.Items.Add(item);
                }
            }
            catch
            {

            }           
        }

        /// <summary>判断是否是tcp</summary>
        private string judgmentOverTCP(int overTCP)
        {          
             // Maps 0, 1 and 2 to translated no, yes and not-supported text; any other value gives
             // an empty cell.
             string  response= "";
             if (overTCP == 0)
             {
                 response = MultiLanguage.ConvertString("VTDU_Info", "NO", "否");
             }
             if (1 == overTCP)
             {
                 response = MultiLanguage.ConvertString("VTDU_Info", "YES", "是");
             }
             if (2 == overTCP)
             {
                 response = MultiLanguage.ConvertString("VTDU_Info", "NOT_SUPPORTED_TCP", "不支持TCP");
             }
            return response;
        }

        /// <summary>判断阿谁途径</summary>
        private string judgmentPathWay(int pathWay)
        {
            // Maps 0, 1 and 2 to AUTO, VTDU and P2P; any other value gives an empty string.
            string response = "";
            if (pathWay == 0)
            {
                response = "AUTO";
            }
            if (1 == pathWay)
            {
                response = "VTDU";
            }
            if (2 == pathWay)
            {
                response = "P2P";
            }
            return response;
        }

        /// <summary>获取通道状态</summary>
        public void showChannelStatusInfo(string id,GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray)
        {
            try
            {
                // A null array makes the foreach throw, which the catch swallows, so the list is
                // left empty.
                this.listViewChannelStatusInfo.Items.Clear();
                this.m_vtduId = id;
                this.m_GARNEMEX_CMSCFG_DialogInfo = dialogInfoArray;

                foreach (GARNEMEX_CMSCFG_DialogInfo dialogInfo in m_GARNEMEX_CMSCFG_DialogInfo)
                {
                    //请求者
                    ListViewItem item = new ListViewItem();
                    // Each row gets nine cells in the designer's column order. Later code depends
                    // on index 4 holding the channel number and index 6 holding the target ID.
                    item.Text = dialogInfo.stRequestor.szID;

                    ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = dialogInfo.stRequestor.iApplierID.ToString();
                    item.SubItems.Add(subItem);

                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = BVSDKAdapter.AVDirection.convertAVDir( dialogInfo.stRequestor.iMediaDir);
                    item.SubItems.Add(subItem); 

                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = judgmentOverTCP(dialogInfo.stRequestor.bOverTCP);
                    item.SubItems.Add(subItem);

                    subItem = new ListViewItem.ListViewSubItem();
                    // Cell 4 is read back by the double-click handler and sorted by the column-4
                    // sorters.
                    subItem.Text = dialogInfo.iChannelIndex.ToString();
                    item.SubItems.Add(subItem);

                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = judgmentPathWay(dialogInfo.iPathWay);
                    item.SubItems.Add(subItem);

                    subItem = new ListViewItem.ListViewSubItem();
                    // Cell 6 is read back by the double-click handler as the device ID filter.
                    subItem.Text = dialogInfo.stTarget.szID;
                    item.SubItems.Add(subItem);

                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = BVSDKAdapter.AVDirection.convertAVDir(dialogInfo.stTarget.iMediaDir);
                    item.SubItems.Add(subItem);

                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = judgmentOverTCP(dialogInfo.stTarget.bOverTCP);
                    item.SubItems.Add(subItem);            

                    listViewChannelStatusInfo.Items.Add(item);                   
                }                                       
            }
            catch
            {

            }
        }

        /// <summary>Mb 转换ByKB /秒 </summary>
        private int MbToKB(string bandwidth, int original)
        {
            try
            {
                // Inverse of KBToMb: Mbps times 1024 divided by 8 gives KB/s, so "100" becomes
                // 12800.
                double result = double.Parse(bandwidth);
                result = result * 1024 / 8;
                return Convert.ToInt32(result);
            }
            catch (Exception)
            {
                // Empty or unparsable text, or a result too large for int (the box accepts up to
                // 10 characters), keeps the previous stored value.
                return original;
            }
        }

        /// <summary>获取端口</summary>
        private ushort getPort(ushort original)
        {
            try
            {
                // Converts the text back to network byte order, the same form that showVtduInfo
                // read. Text that is not a valid ushort keeps the stored value.
                ushort port = ushort.Parse(this.textBoxPort.Text);
                return (ushort)System.Net.IPAddress.HostToNetworkOrder((short)port);
            }
            catch (Exception)
            {
                return original;
            }
        }

        /// <summary>获取IP</summary>
        private uint getIP(uint original)
        {
            try
            {
              System.Net.IPAddress ip=  System.Net.IPAddress.Parse(this.textBoxIP.Text);
         
              byte[] byteIP = ip.GetAddressBytes(); 
                 return BitConverter.ToUInt32(byteIP, 0);
            }
            catch (Exception)
            {
                return original;
            }
        }

        /// <summary>点击应用按钮读取更改的信息</summary>
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            // Only the name and the two total bandwidths can be edited. Every other field is
            // either copied from m_vtdu or reparsed from read-only boxes that showVtduInfo filled.
            GARNEMEX_VTDUCFG_VTDUInfo vtdu = default(GARNEMEX_VTDUCFG_VTDUInfo);
            vtdu.szID = this.textBoxID.Text;
            vtdu.szSoftwareVersion = this.textBoxSoftVer.Text;
            vtdu.szName = this.textBoxName.Text;
            vtdu.stNetInfo.iTotalUPBandwidth = MbToKB(this.textBoxTotalUPBandwidth.Text, m_vtdu.stNetInfo.iTotalUPBandwidth);         
            vtdu.stNetInfo.iTotalDWBandwidth = MbToKB(this.textBoxTotalDWBandwidth.Text, m_vtdu.stNetInfo.iTotalDWBandwidth);    
            vtdu.stNetInfo.iUsedUPBandwidth= m_vtdu.stNetInfo.iUsedUPBandwidth;
            vtdu.stNetInfo.iUsedDWBandwidth= m_vtdu.stNetInfo.iUsedDWBandwidth;
            vtdu.stNetInfo.iDialogCount = m_vtdu.stNetInfo.iDialogCount;
            vtdu.iTCPDataPort = m_vtdu.iTCPDataPort;
            vtdu.stICEInfo = m_vtdu.stICEInfo;
            vtdu.iOnlineStatus = m_vtdu.iOnlineStatus;
            vtdu.stRegisterServer.iType = m_vtdu.stRegisterServer.iType;
            vtdu.stRegisterServer.iPort = getPort(m_vtdu.stRegisterServer.iPort);
            vtdu.stRegisterServer.s_ip = getIP(m_vtdu.stRegisterServer.s_ip);
           
            // Without a default session, nothing is sent, and the values typed into the boxes stay
            // unsent.
            if (this.m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The native call takes a pointer, so the record is copied into an unmanaged buffer of
            // the structure's marshaled size.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_VTDUCFG_VTDUInfo)));
            Marshal.StructureToPtr(vtdu, ptr, false);
            // On failure, the buffer is freed here.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_VtduSetInfo(this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, ptr)))
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>获取字节的百分比</summary>
        private string getPercent(int used, int total)
        {
            // The format "0.00%" multiplies by 100, so 512 used of 2048 shows "25.00%". A total of
            // 0 gives a non-finite double instead of an exception.
            return (Convert.ToDouble(used) / Convert.ToDouble(total)).ToString("0.00%");
        }

        /// <summary>KB/秒转换为Mb </summary>
        private string KBToMb(int bandwidth)
        {
            // For example, 2560 KB/s times 8 divided by 1024 gives "20.00" Mbps.
            return (Convert.ToDouble(bandwidth) * 8 / 1024).ToString("0.00");
        }

        /// <summary>NET Ip转换</summary>
        private string NetToHost(uint netIP)
        {
            System.Net.IPAddress ip = new System.Net.IPAddress(netIP);
            return ip.ToString();
        }

        /// <summary>刷新</summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {

            // Issues only the query, keyed by the ID encoded as UTF-8; this method changes no
            // field itself.
            if (this.m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }                    
            if (m_vtdu.szID != null)
            {
                BVSDKAdapter.ManagedLayer_VtduGetInfo(m_globalParam.garnemexSdkHandle, 
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_vtdu.szID));
            }
        }

        /// <summary>清除资源后VTDU信息</summary>
        public void clearResource()
        {
           // Blanks the info tab only. m_vtdu and the Apply button state are left as they were.
           this.listViewCandidateInfo.Items.Clear();

           this.textBoxID.Text = "";
           this.textBoxSoftVer.Text = "";
           this.textBoxName.Text = "";

           this.textBoxTotalUPBandwidth.Text = "";
           this.textBoxTotalDWBandwidth.Text = "";
           this.textBoxUsedUPPercent.Text = "";
           this.textBoxUsedUPBandwidth.Text = "";
           this.textBoxUsedDWPercent.Text = "";
           this.textBoxUsedDWBandwidth.Text = "";
           this.textBoxOnlineDlgCount.Text = "";

           this.textBoxIP.Text = "";
           this.textBoxPort.Text = "";
           this.textBoxTCPDataPort.Text = "";
        }

        /// <summary>清除资源从VTDUManager</summary>
        public void clearChannelStatusResource()
        {
            // Clears the rows and both filter boxes; the stored dialog array is not cleared.
            this.listViewChannelStatusInfo.Items.Clear();
            this.textBoxDeviceId.Text = string.Empty;
            this.textBoxChannelNumb.Text = string.Empty;
        }

        /// <summary>加载VTDU_Info,文本转换</summary>
        private void VTDU_Info_Load(object sender, EventArgs e)
        {
            // The third argument is the Chinese fallback text, the same as the designer's default
            // header text.
            this.columnHeaderAddressType.Text = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "strAddresType", "地址类型");
            this.columnHeaderPort.Text = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "strPort", "端口");
            this.RequestObjectID.Text = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "strRequestObjectID", "请求者");
            this.RequestApplierID.Text = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "strRequestApplierID", "登录标识");
            this.RequestMediaDir.Text = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "strRequestMediaDir", "流媒体方向");
            this.RequestOverTCP.Text = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "strRequestOverTCP", "是否是TCP");
            this.columnHeaderChannelNumber.Text = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "strChannelNumber", "通道号");
            this.columnHeaderPathWay.Text = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "strPathWay", "途径");
            this.RequestedObjectID.Text = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "strRequestedObjectID", "被请求者");
            this.RequestedMediaDir.Text = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "strRequestedMediaDir", "流媒体方向");
            this.RequestedOverTCP.Text = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "strRequestedOverTCP", "是否是TCP");
            this.ChangeLanguage();
        }

        /// <summary>文本转换</summary>
        public virtual void ChangeLanguage()
        {
            // The tooltips are set after ReadConvertString so that they repeat the translated
            // label text, which can be longer than the fixed label width.
            SelraRix.MultiLanguage.ReadConvertString(this);
            this.toolTip1.SetToolTip(this.label1, this.label1.Text);
            this.toolTip1.SetToolTip(this.label3, this.label3.Text);
            this.toolTip1.SetToolTip(this.label5, this.label5.Text);
            this.toolTip1.SetToolTip(this.label16, this.label16.Text);
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        /// <summary>点击刷新按钮更新通道信息</summary>
        private void buttonRefreshChannel_Click(object sender, EventArgs e)
        {            
            IntPtr garnemex_cmscfg_dialoginfoPointer = IntPtr.Zero;

            // Needs both a session and a known server ID; otherwise the click does nothing.
            if (this.m_globalParam.garnemexSession.DefaultSession != null&&m_vtduId!=null)
            {
                GARNEMEX_CMSCFG_DialogInfo dialogInfo = default(GARNEMEX_CMSCFG_DialogInfo);
                dialogInfo.szVTDUID = this.m_vtduId;
                // The target ID is only set when the box has text, so an empty box leaves it at
                // its default.
                if (this.textBoxDeviceId.Text != null && this.textBoxDeviceId.Text != "")
                {
                    dialogInfo.stTarget.szID = this.textBoxDeviceId.Text;
                }
                // The channel index is parsed from the box; empty or non-numeric text (for example
                // "abc") becomes -1.
                if (this.textBoxChannelNumb.Text != null && this.textBoxChannelNumb.Text != "")
                {
                    try
                    {
                        dialogInfo.iChannelIndex = int.Parse(this.textBoxChannelNumb.Text);
                    }
                    catch
                    {
                        dialogInfo.iChannelIndex = -1;
                    }
                } 
                else
                {
                    dialogInfo.iChannelIndex = -1;
                }   
                // The filter record is marshaled into unmanaged memory of its own marshaled size
                // and passed along with the server ID as UTF-8 bytes and the channel index.
                garnemex_cmscfg_dialoginfoPointer = Marshal.AllocHGlobal(Marshal.SizeOf(dialogInfo));
                Marshal.StructureToPtr(dialogInfo, garnemex_cmscfg_dialoginfoPointer, false);
         
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_getLoginCMSChannelInfo(this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session,
                 System.Text.Encoding.UTF8.GetBytes(this.m_vtduId), dialogInfo.iChannelIndex, garnemex_cmscfg_dialoginfoPointer)))
                {
                    // On failure, a translated message is shown at the upper right and the buffer
                    // is freed.
                    string message = SelraRix.MultiLanguage.ConvertString("VTDU_Info", "GET_CHANNEL_STATUS_FAILED", "获取通道状态失败");
                    this.m_globalParam.cuToInterface.showMessageBox(
                           new EventRecord(message), SelraRix.CuToInterface.SHOW_MSG_TYPE.UP_RIGHT);
                    //失败则清除内存资源
                    Marshal.FreeHGlobal(garnemex_cmscfg_dialoginfoPointer);
                }
            }
        }

        /// <summary>端口文本框按键事件</summary>
        private void textBoxPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only characters that Char.IsNumber accepts, plus backspace (char 8); every
            // other key is dropped.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>上传总带宽框按键事件</summary>
        private void textBoxTotalUPBandwidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and backspace always pass. A dot gets the checks below, and every other
            // character is dropped.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                if (e.KeyChar == '.')
                {
                    // A dot is refused as the first character.
                    if (textBoxTotalUPBandwidth.Text.Length <= 0) //首位则返回
                    {
                        e.Handled = true;
                        return;
                    }
                    double floatvalue, _x;
                    bool textValid = false; //检验前缀是否为有效浮点字符
                    bool withPointValid = false; //检验加当前值作为前缀是否有效
                    textValid = double.TryParse(textBoxTotalUPBandwidth.Text, out _x); //判断前缀字符
                    // The dot is tested as appended to the end of the whole text. If that result
                    // parses, the method falls through with Handled still false and the dot is
                    // typed; for example, "12" becomes "12.".
                    withPointValid = double.TryParse(textBoxTotalUPBandwidth.Text + e.KeyChar.ToString(), out floatvalue);
                    // If the text alone parses but the text with the dot does not, as with "12.5",
                    // the dot is refused. If neither parses, the dot is let through.
                    if (withPointValid == false) //小数非法
                    {
                        if (textValid == true) //原字符存在非法前缀，则避免非法前缀
                        {
                            e.Handled = true;
                            return;
                        }
                        e.Handled = false; //原字符非法情况
                        return;
                    }
                }
                else
                {
                    e.Handled = true;
                }                
            }
        }

        /// <summary>下载总带宽框按键事件</summary>
        private void textBoxTotalDWBandwidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same rules as textBoxTotalUPBandwidth_KeyPress, applied to the download total box.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                if (e.KeyChar == '.')
                {
                    if (textBoxTotalDWBandwidth.Text.Length <= 0) //首位则返回
                    {
                        e.Handled = true;
                        return;
                    }
                    double floatvalue, _x;
                    bool textValid = false; //检验前缀是否为有效浮点字符
                    bool withPointValid = false; //检验加当前值作为前缀是否有效
                    textValid = double.TryParse(textBoxTotalDWBandwidth.Text, out _x); //判断前缀字符
                    withPointValid = double.TryParse(textBoxTotalDWBandwidth.Text + e.KeyChar.ToString(),out floatvalue);
                    if (withPointValid == false) //小数非法
                    {
                        if (textValid == true) //原字符存在非法前缀，则避免非法前缀
                        {
                            e.Handled = true;
                            return;
                        }
                        e.Handled = false; //原字符非法情况
                        return;
                    }
                }
                else
                {
                    e.Handled = true;
                } 
            }
        }

        //双击通道信息以显示该行的通道号和设备ID
        private void listViewChannelStatusInfo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click on a selected row fills the filters.
            if (e.Button == MouseButtons.Left)
            {
                ListViewItem item = null;
                if (this.listViewChannelStatusInfo.SelectedItems.Count <= 0)
                {
                    return;
                }
                item = this.listViewChannelStatusInfo.SelectedItems[0];
                if (item == null)
                {
                    return;                    
                }
                else
                {   
                    // Copies the target ID (cell 6) and the channel number (cell 4), so the next
                    // channel refresh queries that row's channel.
                    this.textBoxDeviceId.Text = item.SubItems[6].Text;//选中设备Id
                    this.textBoxChannelNumb.Text = item.SubItems[4].Text;//选中的通道号
                }  
            }
        }

        /// <summary>
        /// 列表框视图排序
        /// </summary>
        private void listViewChannelStatusInfo_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Only columns 0, 4 and 6 sort; clicks on other headers do nothing.
            switch (e.Column)
            {
                case 0://升序和降序
                    bool val0 = (bool)this.listViewChannelStatusInfo.Columns[0].Tag;
                    if (val0)
                    {
                        // Assigning ListViewItemSorter sorts the list at once, so each header
                        // click reorders the rows immediately.
                        listViewChannelStatusInfo.ListViewItemSorter = new ListViewSorterByRequest();
                    }
                    else
                    {
                        listViewChannelStatusInfo.ListViewItemSorter = new ListViewSorterByRequestDescending();
                    }
                    this.listViewChannelStatusInfo.Columns[0].Tag = !val0;
                    break;
                case 4://升序和降序
                    bool val1 = (bool)this.listViewChannelStatusInfo.Columns[4].Tag;
                    if (val1)
                    {
                        listViewChannelStatusInfo.ListViewItemSorter = new ListViewSorterByChannelNumb();
                    }
                    else
                    {
                        listViewChannelStatusInfo.ListViewItemSorter = new ListViewSorterByChannelNumbDescending();
                    }
                    this.listViewChannelStatusInfo.Columns[4].Tag = !val1;
                    break;
                case 6://升序和降序
                    bool val2 = (bool)this.listViewChannelStatusInfo.Columns[6].Tag;
                    if (val2)
                    {
                        listViewChannelStatusInfo.ListViewItemSorter = new ListViewSorterByRequested();
                    }
                    else
                    {
                        listViewChannelStatusInfo.ListViewItemSorter = new ListViewSorterByRequestedDescending();
                    }
                    this.listViewChannelStatusInfo.Columns[6].Tag = !val2;
                    break;
            }
        }

        /// <summary>
        /// Apply is disabled on the channel tab and enabled again on the info tab, regardless of
        /// the online check in showVtduInfo.
        /// </summary>
        private void tabControlVTDU_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControlVTDU.SelectedTab == this.tabPageChannelStatus)
            {
                this.buttonConfig.Enabled = false;
            }
            else
            {  
                this.buttonConfig.Enabled = true;
            }
        }      
    }
}
