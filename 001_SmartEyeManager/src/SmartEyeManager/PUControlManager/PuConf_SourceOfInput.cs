/*
 * A WinForms user control that edits how one channel gets its input: which connect type is active,
 * which IP cameras are connected or found for IPC, and which sensor is used for CMOS. onGetVideoIn
 * or onGetAudioIn hands in a channel's connect config. showSourceOfInputInfo then builds the type
 * combo and the tab pages, transPtrToStruct copies the unmanaged IPC arrays into managed lists,
 * and freshList draws those lists. The UI handlers edit m_ChannelDevConnectCfg and the lists in
 * place. upLoadChannelDevConnectCfg marshals the lists back into unmanaged memory and returns the
 * config. The isIPCLocked and isCMOSDisabled flags decide what it writes, and the refresh button
 * asks the SDK for video-in data again through the shared command sender.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net;
using System.Data;
using SelraRix;
using static SelraRix.CuSession;
using static SelraRix.NetworkCmdSend;
using static SelraRix.Event;

namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_SourceOfInput : UserControl
    {
        /// <summary>
        /// Shared context used here for the SDK handle, the session, the config page that owns the
        /// tab, the language helpers and the command sender.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Set from the first deviceInfo entry of the channel passed to onGetVideoIn.
        /// </summary>
        private GARNEMEX_PUCFG_VideoIn m_GARNEMEX_PUCFG_VideoIn;
        private GARNEMEX_PUCFG_AudioIn m_GARNEMEX_PUCFG_AudioIn;
        /// <summary>
        /// The connect config that every handler reads and writes; upLoadChannelDevConnectCfg hands
        /// it back to the caller.
        /// </summary>
        private GARNEMEX_PUCFG_ChannelDevConnectCfg m_ChannelDevConnectCfg;
        private Channel m_channel;
        /// <summary>
        /// True while every control on the IPC page is disabled. While it is true, the upload sends
        /// empty IPC lists and onRepay sends no new request.
        /// </summary>
        public bool isIPCLocked;
        /// <summary>
        /// Null unless the connect type options include IPC; m_index records which option slot, and
        /// so which stParam slot, it came from.
        /// </summary>
        private IPChaConfig m_IPChannelConfig;                    //存储 IP 设备配置
        private CMOSChaConfig m_CMOSChannelConfig;

        /// <summary>
        /// Row k of listView_ConnectDev shows entry k of this list; the add, remove and edit paths
        /// index the list with FocusedItem.Index, so the two must stay in the same order.
        /// </summary>
        private List<GARNEMEX_PUCFG_IPChannelInfo> iPChannelConnectList;
        /// <summary>
        /// Devices read from pstIPChannelFindList, in the same row-for-row order as
        /// listView_FindedDev.
        /// </summary>
        private List<GARNEMEX_PUCFG_IPChannelInfo> iPChannelFindList;

        /// <summary>
        /// Scratch field that freshList overwrites with the ONVIF info of each row as it draws it.
        /// </summary>
        private GARNEMEX_PUCFG_OnvifChannelInfo oCIf;

        /// <summary>
        /// A read-back copy of the connected list, decoded by the upload from the unmanaged block
        /// it has just written.
        /// </summary>
        private List<GARNEMEX_PUCFG_IPChannelInfo> iPChannelConnectListT;
        private List<GARNEMEX_PUCFG_IPChannelInfo> iPChannelFindListT;

        /// <summary>
        /// Set by DisableTabpageCMOS and cleared by EnableTagpageCMOS. While it is true, the upload
        /// skips the CMOS selection check.
        /// </summary>
        private bool isCMOSDisabled;

        /// <summary>
        /// Pairs an IP channel config with its option index, so the upload can write the edited
        /// data back into the same stParam slot.
        /// </summary>
        private class IPChaConfig
        {
            public int m_index;
            public GARNEMEX_PUCFG_IPChannelConfig m_IPChaData;
        }

        /// <summary>
        /// Same pairing for the CMOS config; m_index selects the stParam slot that the upload
        /// writes back.
        /// </summary>
        private class CMOSChaConfig
        {
            public int m_index;
            public GARNEMEX_PUCFG_CMOSChannelConfig m_CMOSChaData;
        }

        /// <summary>
        /// The lists start empty so transPtrToStruct and freshList can run before any config
        /// arrives. ChangeLanguage must follow InitializeComponent, because it rewrites the column
        /// headers and combo items that InitializeComponent creates.
        /// </summary>
        public PuConf_SourceOfInput(ManagerGlobalParam globalParam)
        {
            InitializeComponent();
            m_globalParam = globalParam;
            iPChannelConnectList = new List<GARNEMEX_PUCFG_IPChannelInfo>();
            iPChannelFindList = new List<GARNEMEX_PUCFG_IPChannelInfo>();
            ChangeLanguage();
        }

        /// <summary>
        /// Shows the input tab only when the channel reports at least one video-in entry. With
        /// none, it removes the tab and returns before any state is changed.
        /// </summary>
        public void onGetVideoIn(Channel channel)
        {
            if (null == channel)
                return;
            if (channel.videoIn.deviceInfo.Count > 0)
                m_globalParam.globalPage.puConfigChannel.addTabPage(this.tabPage_SourceOfInput);
            else
            {
                m_globalParam.globalPage.puConfigChannel.removeTabPage(this.tabPage_SourceOfInput);
                return;
            }
            this.m_channel = channel;
            // Only the first deviceInfo entry is used; the cast requires it to be a
            // GARNEMEX_PUCFG_VideoIn.
            m_GARNEMEX_PUCFG_VideoIn = (GARNEMEX_PUCFG_VideoIn)channel.videoIn.deviceInfo[0];
            m_ChannelDevConnectCfg = m_GARNEMEX_PUCFG_VideoIn.stChannelDevConnectCfg;

            // showSourceOfInputInfo fills m_IPChannelConfig and the managed lists, so it must run
            // before freshList draws them.
            showSourceOfInputInfo();

            freshList();
        }

        /// <summary>
        /// Takes the connect config from the audio input and runs the same display path as
        /// video-in, but does not add or remove the tab page.
        /// </summary>
        public void onGetAudioIn(GARNEMEX_PUCFG_AudioIn audioIn, Channel channel)
        {
            this.m_channel = channel;
            this.m_GARNEMEX_PUCFG_AudioIn = audioIn;
            this.m_ChannelDevConnectCfg = audioIn.stChannelDevConnectCfg;

            showSourceOfInputInfo();
            freshList();
        }

        /// <summary>
        /// Asks the SDK again for the channel's video-in settings, but only while IPC editing is
        /// unlocked. The failure branch is empty, so the display keeps its current values.
        /// </summary>
        public void onRepay()
        {
            if (!isIPCLocked)
            {
                Channel tempchanel = m_channel;
                int result = BVSDKAdapter.ManagedLayer_CuGetPuVideoIn(m_globalParam.garnemexSdkHandle, m_channel.parent.parent.session, System.Text.Encoding.UTF8.GetBytes(m_channel.parent.id), m_channel.channelNo);
                if (!BVSDKAdapter.SUCCEEDED(result))
                {
                }
            }
        }

        /// <summary>
        /// Rebuilds the type combo and the tab pages from szChannelConnectTypeOption. Each option
        /// code is mapped to a name, and only the first option with a given name is added. For IPC
        /// or CMOS it records the option index with that config and locks that page. If the options
        /// array is null, the pages are cleared and both configs set to null, but the combo keeps
        /// its old items.
        /// </summary>
        private void showSourceOfInputInfo()
        {
            if (tabControlDevConnect.Controls.Count > 0)
            { tabControlDevConnect.Controls.Clear(); }
            // InputType is not reset in each pass, so an unrecognised code keeps the name from the
            // pass before; the Contains check below then skips it.
            string InputType = "";
            m_IPChannelConfig = null;
            m_CMOSChannelConfig = null;
            if (null == m_ChannelDevConnectCfg.szChannelConnectTypeOption)
                return;

            cbox_InputType.Items.Clear();
            for (int i = 0; i < m_ChannelDevConnectCfg.szChannelConnectTypeOption.Length; i++)
            {
                switch (m_ChannelDevConnectCfg.szChannelConnectTypeOption[i])
                {
                    case (int)ConnectType.ANALOG:
                        InputType = "ANALOG";
                        break;
                    case (int)ConnectType.HDMI:
                        InputType = "HDMI";
                        break;
                    case (int)ConnectType.IPC:
                        InputType = "IPC";
                        break;
                    case (int)ConnectType.CMOS:
                        InputType = "CMOS";
                        break;
                    case (int)ConnectType.SDI:
                        InputType = "SDI";
                        break;
                    case (int)ConnectType.USB:
                        InputType = "USB";
                        break;
                    case (int)ConnectType.AHD:
                        InputType = "AHD";
                        break;
                    case (int)ConnectType.UNKNOW:
                    default :
                        break;
                }

                // Example: options {IPC, ANALOG, IPC} give the combo items IPC and ANALOG, and
                // only index 0 becomes m_IPChannelConfig.m_index.
                if (!cbox_InputType.Items.Contains(InputType) && InputType != string.Empty)
                {
                    switch (InputType)
                    {
                        case "IPC":
                            if(!tabControlDevConnect.Controls.Contains(tabPage_IPC))
                                tabControlDevConnect.Controls.Add(tabPage_IPC);
                            m_IPChannelConfig = new IPChaConfig();
                            m_IPChannelConfig.m_index = i;
                            m_IPChannelConfig.m_IPChaData = m_ChannelDevConnectCfg.stParam[i].stIPChannelConfig;
                            // The IPC page starts locked; it is unlocked only when the selection
                            // handler runs for IPC.
                            lockIPC();
                            break;
                        case "CMOS":
                            if (!tabControlDevConnect.Controls.Contains(tabPage_CMOS))
                                tabControlDevConnect.Controls.Add(tabPage_CMOS);
                            m_CMOSChannelConfig = new CMOSChaConfig();
                            m_CMOSChannelConfig.m_index = i;
                            m_CMOSChannelConfig.m_CMOSChaData = m_ChannelDevConnectCfg.stParam[i].stCMOSChannelConfig;
                            DisableTabpageCMOS();
                            break;
                        default:
                            break;
                    }
                    cbox_InputType.Items.Add(InputType);
                    // Assigning SelectedItem raises SelectedIndexChanged.
                    // cboxInputTypeSelectedIndexChanged therefore runs here, in the middle of the
                    // loop, and for IPC or CMOS it uses the config created just above.
                    if (m_ChannelDevConnectCfg.iChannelConnectType == m_ChannelDevConnectCfg.szChannelConnectTypeOption[i])
                    {
                        cbox_InputType.SelectedItem = InputType;
                    }
                }
            }
            if (null != m_IPChannelConfig)
            {
                cbox_EnableIPC.Checked = m_IPChannelConfig.m_IPChaData.bEnable == 1;
                // SelectedIndex must be 0 or 1, since only two link types are listed; any other
                // value of iConnectType makes the combo throw ArgumentOutOfRangeException.
                cbox_IinkType.SelectedIndex = m_IPChannelConfig.m_IPChaData.iConnectType;
            }
            // Reloads the managed lists from the unmanaged pointers even when IPC is not the
            // selected type, so onGetVideoIn's freshList still has data to draw.
            transPtrToStruct();
        }

        /// <summary>
        /// 当输入源类型变化时，采集参数发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboxInputTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Removes every device page so that only the page of the newly chosen type is shown
            // again below.
            if (tabControlDevConnect.Controls.Count > 0)
            {
                tabControlDevConnect.Controls.Clear();
            }
            listView_FindedDev.Items.Clear();
            listView_ConnectDev.Items.Clear();
            // Locking first means that any choice other than IPC leaves isIPCLocked true, and the
            // upload then sends empty IPC lists.
            lockIPC();
            if (cbox_InputType.SelectedIndex == -1)
                return;
            if (cbox_InputType.Text == "UNKNOW")
            {
                // Each branch stores the numeric code of the chosen ConnectType;
                // showSourceOfInputInfo compares this code with the (int)ConnectType values.
                m_ChannelDevConnectCfg.iChannelConnectType = ConnectType.UNKNOW.GetHashCode();
                listView_FindedDev.Items.Clear();
                listView_ConnectDev.Items.Clear();
            }
            if (cbox_InputType.Text == "ANALOG")
            {
                m_ChannelDevConnectCfg.iChannelConnectType = ConnectType.ANALOG.GetHashCode();
                listView_FindedDev.Items.Clear();
                listView_ConnectDev.Items.Clear();
            }
            if (cbox_InputType.Text == "HDMI")
            {
                m_ChannelDevConnectCfg.iChannelConnectType = ConnectType.HDMI.GetHashCode();
                listView_FindedDev.Items.Clear();
                listView_ConnectDev.Items.Clear();
            }
            // Switching to IPC re-reads both lists from the stored pointers. Any list edits made
            // before the switch and not yet uploaded are replaced by what those pointers hold.
            if (cbox_InputType.Text == "IPC")
            {
                if (!tabControlDevConnect.Controls.Contains(tabPage_IPC))
                    tabControlDevConnect.Controls.Add(tabPage_IPC);
                unlockIPC();
                m_ChannelDevConnectCfg.iChannelConnectType = ConnectType.IPC.GetHashCode();
                transPtrToStruct();
                freshList();
            }
            // Enables the CMOS page and rebuilds its table, with the row for the stored
            // iConnectIndex checked.
            if(cbox_InputType.Text == "CMOS")
            {
                if (!tabControlDevConnect.Controls.Contains(tabPage_CMOS))
                    tabControlDevConnect.Controls.Add(tabPage_CMOS);
                EnableTagpageCMOS();
                m_ChannelDevConnectCfg.iChannelConnectType = ConnectType.CMOS.GetHashCode();
                UpdateCMOSChannelInfo();
            }
            // SDI, USB and AHD only record the type code; they have no page of their own.
            if(cbox_InputType.Text == "SDI")
            {
                m_ChannelDevConnectCfg.iChannelConnectType = ConnectType.SDI.GetHashCode();
            }
            if (cbox_InputType.Text == "USB")
            {
                m_ChannelDevConnectCfg.iChannelConnectType = ConnectType.USB.GetHashCode();
            }
            if (cbox_InputType.Text == "AHD")
            {
                m_ChannelDevConnectCfg.iChannelConnectType = ConnectType.AHD.GetHashCode();
            }
        }

        /// <summary>
        /// Decodes two unmanaged arrays of contiguous GARNEMEX_PUCFG_IPChannelInfo structs into the
        /// managed lists. A null config or a zero pointer leaves that list empty.
        /// </summary>
        private void transPtrToStruct()
        {
            this.iPChannelConnectList.Clear();
            this.iPChannelFindList.Clear();
            GARNEMEX_PUCFG_IPChannelInfo iPCHInfo;
            if (null != m_IPChannelConfig && m_IPChannelConfig.m_IPChaData.pstIPChannelConnectList != IntPtr.Zero)
            {
                IntPtr pIp = m_IPChannelConfig.m_IPChaData.pstIPChannelConnectList;
                int i = 0;
                // The post-increment runs the body exactly count times: with a count of 3, i is 0,
                // 1 and 2 when tested, so three structs are read.
                while (i++ < m_IPChannelConfig.m_IPChaData.iIPChannelConnectCount)
                {
                    iPCHInfo = (GARNEMEX_PUCFG_IPChannelInfo)Marshal.PtrToStructure(pIp, typeof(GARNEMEX_PUCFG_IPChannelInfo));
                    iPChannelConnectList.Add(iPCHInfo);
                    // Moves to the next element by the marshalled size of one struct; the
                    // unmanaged array must be laid out with exactly that stride.
                    pIp += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo));
                }
            }
            if (null != m_IPChannelConfig && m_IPChannelConfig.m_IPChaData.pstIPChannelFindList != IntPtr.Zero)
            {
                IntPtr pIp = m_IPChannelConfig.m_IPChaData.pstIPChannelFindList;
                int i = 0;
                while (i++ < m_IPChannelConfig.m_IPChaData.iIPChannelFindCount)
                {
                    iPCHInfo = (GARNEMEX_PUCFG_IPChannelInfo)Marshal.PtrToStructure(pIp, typeof(GARNEMEX_PUCFG_IPChannelInfo));
                    iPChannelFindList.Add(iPCHInfo);
                    pIp += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo));
                }
            }
        }

        /// <summary>
        /// Redraws both device lists from the managed lists. The SN column is a 1-based row
        /// counter, not device data, so it is renumbered on every redraw.
        /// </summary>
        private void freshList()
        {
            ListViewItem lvw;

            if (null != this.iPChannelConnectList)
            {
                listView_ConnectDev.Items.Clear();
                // BeginUpdate and EndUpdate hold off repainting until every row has been added.
                this.listView_ConnectDev.BeginUpdate();
                int i = 1;
                for (int k = 0; k < iPChannelConnectList.Count; k++)
                {
                    lvw = new ListViewItem();
                    oCIf = iPChannelConnectList[k].stIpChParam.stOnvifChannelInfo;
                    lvw.Text = i.ToString();
                    lvw.SubItems.Add(oCIf.iPConfigName);
                    lvw.SubItems.Add(oCIf.Addr);
                    lvw.SubItems.Add(oCIf.iPort.ToString());
                    listView_ConnectDev.Items.Add(lvw);
                    i++;
                }
                this.listView_ConnectDev.EndUpdate();
            }

            if (null != this.iPChannelFindList)
            {
                int j = 1;

                listView_FindedDev.Items.Clear();
                this.listView_FindedDev.BeginUpdate();
                for (int k = 0; k < iPChannelFindList.Count; k++)
                {
                    lvw = new ListViewItem();
                    oCIf = iPChannelFindList[k].stIpChParam.stOnvifChannelInfo;
                    lvw.Text = j.ToString();
                    lvw.SubItems.Add(oCIf.iPConfigName);
                    lvw.SubItems.Add(oCIf.Addr);
                    lvw.SubItems.Add(oCIf.iPort.ToString());
                    listView_FindedDev.Items.Add(lvw);
                    j++;
                }
                this.listView_FindedDev.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the entry behind the focused row: FIX reads the connected list and SCAN reads
        /// the found list. An index out of range, no focused row or any other style gives a
        /// default-constructed struct.
        /// </summary>
        private GARNEMEX_PUCFG_IPChannelInfo getIPChannelInfoByIPDevName(int index, IPCDevDetils.ScanStyle sS)
        {
            if (sS == IPCDevDetils.ScanStyle.FIX)
            {
                if (null != iPChannelConnectList && null != listView_ConnectDev.FocusedItem && iPChannelConnectList.Count > index)
                    return iPChannelConnectList[index];
            }
            else if (sS == IPCDevDetils.ScanStyle.SCAN)
            {
                if (null != iPChannelFindList && null != listView_FindedDev.FocusedItem && iPChannelFindList.Count > index)
                    return iPChannelFindList[index];
            }
            return new GARNEMEX_PUCFG_IPChannelInfo();
        }

        /// <summary>
        /// Called by IPCDevDetils when its dialog reports a result. NEW appends the device to the
        /// connected list, and every other style goes to setIPChannelInfo.
        /// </summary>
        public void OnOnvifChannelInfoChanged(GARNEMEX_PUCFG_IPChannelInfo newIPChannelInfo, IPCDevDetils.ScanStyle scanStyle)
        {
            if (IPCDevDetils.ScanStyle.NEW != scanStyle)
                setIPChannelInfo(newIPChannelInfo);
            else
                addADevToActiveDevList(newIPChannelInfo);
        }

        /// <summary>
        /// Replaces the focused connected row by removing it and appending the new entry, so the
        /// edited device moves to the end. Editing row 2 of 4 makes it row 4, and the SN numbers
        /// are redrawn. Nothing happens without a focused row.
        /// </summary>
        private void setIPChannelInfo(GARNEMEX_PUCFG_IPChannelInfo m_iCIf)
        {
            if (null != listView_ConnectDev.FocusedItem)
            {
                iPChannelConnectList.RemoveAt(listView_ConnectDev.FocusedItem.Index);
                iPChannelConnectList.Add(m_iCIf);
                freshList();
            }
        }

        /// <summary>
        /// Writes the edited state into the caller's config. Returns false only when CMOS is the
        /// selected type, its page is enabled and no row is checked.
        /// </summary>
        public bool upLoadChannelDevConnectCfg(ref GARNEMEX_PUCFG_ChannelDevConnectCfg ChannelDevConnectCfg)
        {
            bool result = false;
            

            iPChannelConnectListT = new List<GARNEMEX_PUCFG_IPChannelInfo>();
            iPChannelFindListT = new List<GARNEMEX_PUCFG_IPChannelInfo>();
            //IPC设备列表配置
            if (!isIPCLocked&&null!=m_IPChannelConfig)
            {
                if (null != iPChannelConnectList)
                {
                    IntPtr pDevsP;
                    if (iPChannelConnectList.Count != 0)
                        pDevsP = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo)) * iPChannelConnectList.Count);
                    else
                        pDevsP = IntPtr.Zero;
                    IntPtr pDevs = pDevsP;
                    foreach (GARNEMEX_PUCFG_IPChannelInfo m_iCIf in iPChannelConnectList)
                    {
                        // fDeleteOld is false, so nothing in the fresh block is freed before the
                        // write. The block is reachable only through the pointer stored in
                        // m_IPChaData.
                        Marshal.StructureToPtr(m_iCIf, pDevs, false);
                        pDevs += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo));
                    }
                    m_IPChannelConfig.m_IPChaData.pstIPChannelConnectList = pDevsP;
                    m_IPChannelConfig.m_IPChaData.iIPChannelConnectCount = iPChannelConnectList.Count;
                }

                if (null != iPChannelFindList)
                {
                    IntPtr pDevsP;
                    if (iPChannelFindList.Count != 0)
                        pDevsP = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo)) * iPChannelFindList.Count);
                    else
                        pDevsP = IntPtr.Zero;
                    IntPtr pDevs = pDevsP;
                    foreach (GARNEMEX_PUCFG_IPChannelInfo m_iCIf in iPChannelFindList)
                    {
                        Marshal.StructureToPtr(m_iCIf, pDevs, false);
                        pDevs += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo));
                    }
                    m_IPChannelConfig.m_IPChaData.pstIPChannelFindList = pDevsP;
                    m_IPChannelConfig.m_IPChaData.iIPChannelFindCount = iPChannelFindList.Count;
                }
            }
            else if (null != m_IPChannelConfig)
            {
                m_IPChannelConfig.m_IPChaData.iIPChannelConnectCount = 0;
                m_IPChannelConfig.m_IPChaData.iIPChannelFindCount = 0;
                m_IPChannelConfig.m_IPChaData.pstIPChannelConnectList = IntPtr.Zero;
                m_IPChannelConfig.m_IPChaData.pstIPChannelFindList = IntPtr.Zero;
            }

            // The ref output is set here already, so it holds the config even when the CMOS check
            // below returns false.
            ChannelDevConnectCfg = m_ChannelDevConnectCfg;

            this.iPChannelConnectListT.Clear();
            this.iPChannelFindListT.Clear();
            // Decodes the blocks just written back into the T lists, using the same stride and
            // count rules as transPtrToStruct.
            if (null != m_IPChannelConfig )
            {
                if (m_IPChannelConfig.m_IPChaData.pstIPChannelConnectList != IntPtr.Zero)
                {
                    IntPtr pIp = m_IPChannelConfig.m_IPChaData.pstIPChannelConnectList;
                    int i = 0;
                    while (i++ < m_IPChannelConfig.m_IPChaData.iIPChannelConnectCount)
                    {
                        GARNEMEX_PUCFG_IPChannelInfo iPCNls = (GARNEMEX_PUCFG_IPChannelInfo)Marshal.PtrToStructure(pIp, typeof(GARNEMEX_PUCFG_IPChannelInfo));
                        this.iPChannelConnectListT.Add(iPCNls);
                        pIp += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo));
                    }
                }

                if (m_IPChannelConfig.m_IPChaData.pstIPChannelFindList != IntPtr.Zero)
                {
                    IntPtr pIp = m_IPChannelConfig.m_IPChaData.pstIPChannelFindList;
                    int i = 0;
                    while (i++ < m_IPChannelConfig.m_IPChaData.iIPChannelFindCount)
                    {
                        GARNEMEX_PUCFG_IPChannelInfo iPCNlf = (GARNEMEX_PUCFG_IPChannelInfo)Marshal.PtrToStructure(pIp, typeof(GARNEMEX_PUCFG_IPChannelInfo));
                        this.iPChannelFindListT.Add(iPCNlf);
                        pIp += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo));
                    }
                }
            }

            // The CMOS selection is checked only when its page is enabled, its config exists and
            // CMOS is the selected type.
            if (!isCMOSDisabled && null != m_CMOSChannelConfig &&  (int)ConnectType.CMOS == m_ChannelDevConnectCfg.iChannelConnectType)
            {
                bool hasSelect = false;
                foreach (ListViewItem item in listViewCMOSChannelInfo.Items)
                {
                    if (item.Checked)
                    {
                        hasSelect = true;
                        // Tag holds the GARNEMEX_PUCFG_CMOSChannelInfo put there by
                        // UpdateCMOSChannelInfo; the first checked row wins.
                        m_CMOSChannelConfig.m_CMOSChaData.iConnectIndex = ((GARNEMEX_PUCFG_CMOSChannelInfo)item.Tag).iCMOSIndex;
                        break;
                    }
                }
                if (!hasSelect)
                {
                    // The warning text is fixed and not passed through MultiLanguage; the method
                    // returns false, and stParam is not updated.
                    CuToInterface.showWinMsgBox("No CMOS Device used", MessageBoxIcon.Warning, MessageBoxButtons.OK);
                    return result;
                }
            }
            result = true;
            //赋上配置采集参数的 Index
            if(m_IPChannelConfig!=null)
                m_ChannelDevConnectCfg.stParam[m_IPChannelConfig.m_index].stIPChannelConfig = m_IPChannelConfig.m_IPChaData;
            // Copies the edited configs back into their option slots, because m_IPChaData and
            // m_CMOSChaData were edited separately from stParam.
            if (m_CMOSChannelConfig != null)
                m_ChannelDevConnectCfg.stParam[m_CMOSChannelConfig.m_index].stCMOSChannelConfig = m_CMOSChannelConfig.m_CMOSChaData;
            // Assigned a second time so that the output also carries the stParam write-back above.
            ChannelDevConnectCfg = m_ChannelDevConnectCfg;
            return result;
        }

        /// <summary>
        /// Opens the device detail dialog modally. For NEW the passed entry is ignored and an empty
        /// dialog is shown. Results come back through OnOnvifChannelInfoChanged, which is
        /// subscribed before ShowDialog blocks.
        /// </summary>
        private void newIPCUserControl(GARNEMEX_PUCFG_IPChannelInfo iCIf, IPCDevDetils.ScanStyle scanStyle)
        {
            IPCDevDetils iCDet;
            if (IPCDevDetils.ScanStyle.NEW != scanStyle)
                iCDet = new IPCDevDetils(iCIf, scanStyle);
            else
                iCDet = new IPCDevDetils();
            iCDet.OnvifChannelInfoChangedFunc += new IPCDevDetils.OnvifChannelInfoChanged(OnOnvifChannelInfoChanged);
            iCDet.ShowDialog();
        }

        /// <summary>
        /// Disables every control on the IPC page, including both lists and all buttons, so no
        /// device can be added, removed or edited until unlockIPC runs.
        /// </summary>
        private void lockIPC()
        {
            foreach (Control item in tabPage_IPC.Controls)
            {
                item.Enabled = false;
            }
            isIPCLocked = true;
        }

        private void unlockIPC()
        {
            foreach (Control item in tabPage_IPC.Controls)
            {
                item.Enabled = true;
            }
            isIPCLocked = false;
        }

        /// <summary>
        /// One handler serves three buttons and tells them apart by reference. Row choice uses
        /// FocusedItem.Index, while SelectedItems.Count only checks that something is selected.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == button_AddAIPCDev)
            {
                if (listView_FindedDev.SelectedItems.Count != 0)
                {
                    addADevToActiveDevList(iPChannelFindList[listView_FindedDev.FocusedItem.Index]);
                }
                else
                {
                    string message = "no_device_finded";
                    // The message key doubles as its own fallback, so the key text appears when no
                    // translation exists.
                    message = MultiLanguage.ConvertString("PuConf_SourceOfInput", message, message);
                    MessageBox.Show(message);
                }
            }
            if (button == button_ManualSet)
            {
                // The manual button always opens an empty dialog; its result is appended to the
                // connected list.
                newIPCUserControl(new GARNEMEX_PUCFG_IPChannelInfo(), IPCDevDetils.ScanStyle.NEW);
            }

            if (button == button_RemoveAOnlineIPCDev)
            {
                if (listView_ConnectDev.SelectedItems.Count != 0)
                {
                    removeDevFromActiveDevList(listView_ConnectDev.FocusedItem.Index);
                }
                else
                {
                    string message = "no_device_connected";
                    message = MultiLanguage.ConvertString("PuConf_SourceOfInput", message, message);
                    MessageBox.Show(message);
                }
            }
        }
        //添加设备操作的实际语句
        private void addADevToActiveDevList(GARNEMEX_PUCFG_IPChannelInfo sICIF)
        {
            if (!iPChannelConnectList.Contains(sICIF))
            {
                iPChannelConnectList.Add(sICIF);
            }
            freshList();
        }

        /// <summary>
        /// Remove drops the first entry equal to the one at index, and the list is then redrawn and
        /// renumbered.
        /// </summary>
        private void removeDevFromActiveDevList(int index)
        {
            if (iPChannelConnectList.Contains(iPChannelConnectList[index]))
            {
                iPChannelConnectList.Remove(iPChannelConnectList[index]);
            }
            freshList();
        }

        /// <summary>
        /// Shared by both device lists: the found list opens the dialog in SCAN style and the
        /// connected list in FIX style, with the entry for the focused row.
        /// </summary>
        private void listViewFindedDevMouseDoubleClick(object sender, MouseEventArgs e)
        {
            IPCDevDetils.ScanStyle scanStyle;    
            ListView selectListView = sender as ListView;
            if (selectListView.SelectedItems.Count != 0)
            {
                if (selectListView == listView_FindedDev)
                {
                    scanStyle = IPCDevDetils.ScanStyle.SCAN;
                }
                else
                {
                    scanStyle = IPCDevDetils.ScanStyle.FIX;
                }

                GARNEMEX_PUCFG_IPChannelInfo iPCIF = getIPChannelInfoByIPDevName(selectListView.FocusedItem.Index, scanStyle);
                newIPCUserControl(iPCIF, scanStyle);
            }
            else
                MessageBox.Show("no sheet be selected!");
        }

        /// <summary>
        /// Translates the headers, shared by both lists, and the link type items. Each item is
        /// looked up with its own text as key and fallback, so an untranslated item keeps its text.
        /// The stored link type follows SelectedIndex rather than the text, so translating the
        /// items does not change the saved value.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            listView_FindedDev.Columns[0].Text = listView_ConnectDev.Columns[0].Text = MultiLanguage.ConvertString("PuConf_SourceOfInput", "SN", "序号");
            listView_FindedDev.Columns[1].Text = listView_ConnectDev.Columns[1].Text = MultiLanguage.ConvertString("PuConf_SourceOfInput", "ConfigName", "配置名称");
            listView_FindedDev.Columns[2].Text = listView_ConnectDev.Columns[2].Text = MultiLanguage.ConvertString("PuConf_SourceOfInput", "IPAddress", "IP地址");
            listView_FindedDev.Columns[3].Text = listView_ConnectDev.Columns[3].Text = MultiLanguage.ConvertString("PuConf_SourceOfInput", "Port", "端口号");
            //此 UI 的多语言绑定 写在 cbox_IinkType 里
            string itemName;
            for (int i = 0; i < cbox_IinkType.Items.Count; i++)
            {
                itemName = (string)cbox_IinkType.Items[i];
                cbox_IinkType.Items[i] = MultiLanguage.ConvertString("PuConf_SourceOfInput", itemName, itemName);
            }
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// The index is stored as the link type: 0 is the first listed item, Single_Link, and 1 is
        /// Muti_Link.
        /// </summary>
        private void cbox_IinkType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null != m_IPChannelConfig)
            {
                m_IPChannelConfig.m_IPChaData.iConnectType = cbox_IinkType.SelectedIndex;
            }
        }

        private void cbox_EnableIPC_CheckedChanged(object sender, EventArgs e)
        {
            if (null != m_IPChannelConfig)
            {
                // Stored as 1 or 0; showSourceOfInputInfo treats only 1 as checked.
                m_IPChannelConfig.m_IPChaData.bEnable = (cbox_EnableIPC.Checked) ? 1 : 0;
            }
        }

        /// <summary>
        /// Rebuilds the CMOS table from iCMOSCount contiguous structs at pstCMOSChannelList. A
        /// missing config or a count of zero or less leaves only the empty columns.
        /// </summary>
        private void UpdateCMOSChannelInfo()
        {
            InitListView();
            if (null == m_CMOSChannelConfig)
                return;

            if (m_CMOSChannelConfig.m_CMOSChaData.iCMOSCount <= 0)
                return;

            GARNEMEX_PUCFG_CMOSChannelConfig item = m_CMOSChannelConfig.m_CMOSChaData;
            IntPtr pChannelInfo = m_CMOSChannelConfig.m_CMOSChaData.pstCMOSChannelList;
            for (int i = 0; i < m_CMOSChannelConfig.m_CMOSChaData.iCMOSCount; i++)
            {
                GARNEMEX_PUCFG_CMOSChannelInfo cmosInfo = (GARNEMEX_PUCFG_CMOSChannelInfo)Marshal.PtrToStructure(pChannelInfo, typeof(GARNEMEX_PUCFG_CMOSChannelInfo));

                ListViewItem lvw = new ListViewItem();
                // The Tag holds the decoded struct, which the upload reads back to get the chosen
                // iCMOSIndex.
                lvw.Tag = cmosInfo;
                // The first column stays empty and shows only the check box; the sub-items fill
                // the index and name columns.
                lvw.SubItems.Add(cmosInfo.iCMOSIndex.ToString());
                lvw.SubItems.Add(cmosInfo.stName);
                // Checks the row whose sensor is the one in use now.
                if (item.iConnectIndex == cmosInfo.iCMOSIndex)
                    lvw.Checked = true;

                listViewCMOSChannelInfo.Items.Add(lvw);
                pChannelInfo += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_CMOSChannelInfo));
            }
        }

        /// <summary>
        /// Disables the CMOS page's controls and sets the flag that makes the upload skip the
        /// selection check.
        /// </summary>
        private void DisableTabpageCMOS()
        {
            foreach (Control item in tabPage_CMOS.Controls)
            {
                item.Enabled = false;
            }
            isCMOSDisabled = true;
        }
        private void EnableTagpageCMOS()
        {
            foreach (Control item in tabPage_CMOS.Controls)
            {
                item.Enabled = true;
            }
            isCMOSDisabled = false;
        }

        /// <summary>
        /// ListView.Clear removes columns as well as rows, so the three localized columns are added
        /// again on every rebuild.
        /// </summary>
        private void InitListView()
        {
            listViewCMOSChannelInfo.GridLines = true;
            listViewCMOSChannelInfo.FullRowSelect = true;
            listViewCMOSChannelInfo.View = View.Details;
            listViewCMOSChannelInfo.Scrollable = true;
            listViewCMOSChannelInfo.MultiSelect = false;
            listViewCMOSChannelInfo.HeaderStyle = ColumnHeaderStyle.Clickable;
            listViewCMOSChannelInfo.Clear();
            string currentuse = MultiLanguage.ConvertString("PuConf_SourceOfInput", "CMOS_CurrentUse", "当前使用");
            string cmosindex = MultiLanguage.ConvertString("PuConf_SourceOfInput", "CMOS_Index", "CMOS设备编号");
            string cmosname = MultiLanguage.ConvertString("PuConf_SourceOfInput", "CMOS_DeviceName", "CMOS设备名称");
            listViewCMOSChannelInfo.Columns.Add(currentuse, 150, HorizontalAlignment.Center);
            listViewCMOSChannelInfo.Columns.Add(cmosindex, 150, HorizontalAlignment.Center);
            listViewCMOSChannelInfo.Columns.Add(cmosname, 200, HorizontalAlignment.Center);

            listViewCMOSChannelInfo.Visible = true;
            // CheckBoxes places a check box in the first column, which is the current-use column.
            listViewCMOSChannelInfo.CheckBoxes = true;
            listViewCMOSChannelInfo.ItemChecked += new ItemCheckedEventHandler(listViewCMOSChannelInfo_ItemChecked);
        }

        /// <summary>
        /// Keeps at most one CMOS row checked. Checking row B while row A is checked unchecks A;
        /// that raises ItemChecked again with Checked false, which changes nothing.
        /// </summary>
        void listViewCMOSChannelInfo_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                foreach (ListViewItem item in listViewCMOSChannelInfo.CheckedItems)
                {
                    if (item != e.Item)
                        item.Checked = false;
                }
            }
        }

        private void buttonFresh_Click(object sender, EventArgs e)
        { 
            showVideoInInfo();
        }

        /// <summary>
        /// Send function run by the command sender with a NetCommand whose data is a Channel. It
        /// requests video-in data only when a default session exists. It returns 10002 after a
        /// failed request, once it has shown a note, and 10001 in every other case, including when
        /// there is no session.
        /// </summary>
        private object getVideoInInfo(object obj)
        {
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                NetCommand cmdEntry = (NetCommand)obj;
                Channel cchanel = (Channel)cmdEntry.commandData;

                int result = BVSDKAdapter.ManagedLayer_CuGetPuVideoIn(m_globalParam.garnemexSdkHandle, cchanel.parent.parent.session, Encoding.UTF8.GetBytes(cchanel.parent.id), cchanel.channelNo);
                if (!BVSDKAdapter.SUCCEEDED(result))
                {
                    m_globalParam.cuToInterface.showMessageBox(
                        new EventRecord("获取视频采集参数失败"),
                        CuToInterface.SHOW_MSG_TYPE.NOTE);
                    return 10002;
                }
            }
            return 10001;
        }

        /// <summary>
        /// Does nothing before a channel has been loaded. Otherwise it wraps the current channel
        /// and its parent in a NetCommand that runs getVideoInInfo, and queues it with
        /// sendCmdImmediate.
        /// </summary>
        private void showVideoInInfo()
        {
            if (null == this.m_channel)
                return;

            NetCommand netCmd = new NetCommand();
            netCmd.commandType = 65545;
            netCmd.commandOper = -2;
            netCmd.commandData = this.m_channel;
            netCmd.pu = this.m_channel.parent;
            netCmd.sendFunction = getVideoInInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

    }
}
