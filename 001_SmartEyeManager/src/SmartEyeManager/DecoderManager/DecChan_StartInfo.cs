/*
 * Shows one decoder channel's settings and lets the user edit them and send them back to the
 * device. GetDecoderChannelInfo fills the controls, the row list and the online-status tab from a
 * CDecoderChannelParam. It also stores the device ID and channel number, and enables the apply
 * button, which starts out disabled. Each list row is a CDecChanListViewItem whose AdditionData
 * holds that row's data channel object; the add, modify, double-click and delete handlers edit
 * those rows through FormDecoderDataChanInfo. The apply handler packs the controls and every row's
 * AdditionData into unmanaged structs and queues a network command. That command later runs
 * setDecoderChannelInfo, which calls the SDK with the stored device ID and channel number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelraRix;
using static SelraRix.CDecoderManage;
using static SelraRix.NetworkCmdSend;


namespace SmartEyeManager.DecoderManager
{
    public partial class DecChan_StartInfo : UserControl
    {
        #region UserDefineDecChan

        /// <summary>
        /// Shared application state: the main panel and the global page instances (this control and
        /// the status control), the command sender, the session and the SDK handle.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Set on every GetDecoderChannelInfo call, even when the parameter is null.
        /// setDecoderChannelInfo reads it when the queued command runs.
        /// </summary>
        private string m_deviceId;
        /// <summary>
        /// The decoder channel number of the last displayed channel. setDecoderChannelInfo passes
        /// it to the SDK together with m_deviceId.
        /// </summary>
        private int m_channelIndex;
        /// <summary>
        /// Created on the first GetDecoderChannelInfo call and reused afterwards, so at most one
        /// status tab exists per control.
        /// </summary>
        private TabPage m_tabPageDecChanStatus;

        public DecChan_StartInfo(ManagerGlobalParam   globalParam)
        {
            m_globalParam = globalParam;
            // InitializeComponent creates the controls that InitControls configures, so it must
            // run first.
            InitializeComponent();


            InitControls();
        }

        /// <summary>
        /// 窗口控件初始设置
        /// </summary>
        private void InitControls()
        {
            // Header text comes from MultiLanguage with the Chinese default as fallback. The five
            // headers match SubItems indices 0 to 4 used by the handlers below.
            string strSerial = MultiLanguage.ConvertString("DecChan_StartInfo", "SERIAL_NUMBER", "序号"); 
            string strDataOrgCode = MultiLanguage.ConvertString("DecChan_StartInfo", "SOURCE_DEVICE_ID", "源设备ID");
            string strDDNS = MultiLanguage.ConvertString("DecChan_StartInfo", "SOURCE_CHANNEL_NO", "源设备通道号");
            string strDevState = MultiLanguage.ConvertString("DecChan_StartInfo", "B_ENABLE", "是否使能");
            string strSource = MultiLanguage.ConvertString("DecChan_StartInfo", "PROTOCOL_TYPE", "协议类型");
            listViewDecChanData.View = View.Details;
            listViewDecChanData.GridLines = true;   //设置网格线  
            listViewDecChanData.FullRowSelect = true;
            listViewDecChanData.View = View.Details;          
            listViewDecChanData.Scrollable = true;
            listViewDecChanData.MultiSelect = false; //设置多选  
            listViewDecChanData.HeaderStyle = ColumnHeaderStyle.Clickable; //表头样式 
            listViewDecChanData.GridLines = true;   //设置网格线  
            listViewDecChanData.FullRowSelect = true;
            // ListView.Clear removes columns as well as items, so only the five columns added next
            // exist, in this order.
            listViewDecChanData.Clear();       //清除之前所有项  
            listViewDecChanData.Columns.Add(strSerial, 60, HorizontalAlignment.Center);
            listViewDecChanData.Columns.Add(strDataOrgCode, 200, HorizontalAlignment.Center);
            listViewDecChanData.Columns.Add(strDDNS, 100, HorizontalAlignment.Center);
            listViewDecChanData.Columns.Add(strDevState, 100, HorizontalAlignment.Center);
            listViewDecChanData.Columns.Add(strSource, 200, HorizontalAlignment.Center);
            listViewDecChanData.Visible = true;
            // This image list is the list view's StateImageList. In Details view the row height
            // grows to fit its image height, so rows are about 25 pixels tall.
            imageListDecChanListview.ImageSize = new Size(1, 25);
        }

        /// <summary>
        /// 根据设备ID和解码通道参数取得解码通道信息
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        /// <param name="decChanInfo">解码通道参数</param>
        public void GetDecoderChannelInfo(string deviceId, CDecoderChannelParam decChanInfo)
        {
            // Stored before the null check, so a null parameter still changes the device ID used
            // by a later apply.
            m_deviceId = deviceId;
            if (null == decChanInfo)
            {
                return;
            }

            // If the global instance of this control is not in the main panel, the panel is
            // emptied and that instance is docked to fill it.
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.decoderChannelStartInfo))
            {
                m_globalParam.globalPage.panelMainPage.Controls.Clear();
                m_globalParam.globalPage.decoderChannelStartInfo.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.decoderChannelStartInfo);
            }

            // Always brings the basic-information tab to the front when a channel is loaded.
            if (tabControlDecChan.SelectedTab != tabPageDecChanInfo)
            {
                tabControlDecChan.SelectedTab = tabPageDecChanInfo;
            }

            m_channelIndex = decChanInfo.decoderChannelIndex;
            textBoxDecChanIndex.Text = decChanInfo.decoderChannelIndex.ToString();
            // Values 0, 1 and 2 select stop, active decoding and remote replay. Any other value
            // leaves the radio buttons as they were.
            switch (decChanInfo.decoderEnable)
            {
                case 0:
                    radioButtonDecStop.Checked = true;
                    break;
                case 1:
                    radioButtonDecoding.Checked = true;
                    break;
                case 2:
                    radioButtonRemoteReplay.Checked = true;
                    break;
                default:break;
            }
            numericUpDownExPoolTime.Value = decChanInfo.poolTime;
            textBoxDataChanMaxCount.Text = decChanInfo.dataChannelMaxCount.ToString();
            //数据列表信息填写
            listViewDecChanData.Items.Clear();
            // Builds one row per data channel. The serial column starts at 0, so three channels
            // show 0, 1 and 2. AdditionData keeps the object that apply will send, and ProtoType
            // tells the edit dialog which protocol to show.
            for (int listItemIndex = 0; listItemIndex < decChanInfo.dataChannelInfoList.Count; listItemIndex++)
            {
                CDecChanListViewItem listItem = new CDecChanListViewItem();
                listItem.AdditionData = decChanInfo.dataChannelInfoList[listItemIndex];
                listItem.ProtoType = decChanInfo.dataChannelInfoList[listItemIndex].dataChannelType;
                listItem.SubItems.Clear();
                listItem.SubItems[0].Text = listItemIndex.ToString();
                // For non-SmartEye protocols the ID column is empty and the channel column shows
                // 0; see GetDeviceId and GetChannelIndex.
                listItem.SubItems.Add(GetDeviceId(decChanInfo.dataChannelInfoList[listItemIndex]));
                listItem.SubItems.Add(GetChannelIndex(decChanInfo.dataChannelInfoList[listItemIndex]).ToString());
                listItem.SubItems.Add(GetEnable(decChanInfo.dataChannelInfoList[listItemIndex]));
                listItem.SubItems.Add(GetProtoName(decChanInfo.dataChannelInfoList[listItemIndex].dataChannelType));
                listViewDecChanData.Items.Add(listItem);
            }
            // Apply starts disabled in the designer and becomes usable only here, once a channel's
            // data has filled the text boxes that apply parses.
            if (!DecChanButtonConfig.Enabled)
            {
                DecChanButtonConfig.Enabled = true;
            }

            //在线状态Tab
            if (null == m_tabPageDecChanStatus)
            {
                m_tabPageDecChanStatus = new TabPage();
            }

            m_tabPageDecChanStatus.Text = MultiLanguage.ConvertString("DecChan_StartInfo", "ONLINE_STATUS", "在线状态");
            // The shared status control is added to this tab only once and docked to fill it.
            if (!m_tabPageDecChanStatus.Controls.Contains(m_globalParam.globalPage.decoderChanStatus))
            {
                m_tabPageDecChanStatus.Controls.Add(m_globalParam.globalPage.decoderChanStatus);
                m_globalParam.globalPage.decoderChanStatus.Parent = m_tabPageDecChanStatus;
                m_globalParam.globalPage.decoderChanStatus.Dock = DockStyle.Fill;
            }
            // If only the basic tab exists, the status tab is appended. Otherwise it is inserted
            // at index 1 when missing, so it sits second in either case.
            if (tabControlDecChan.TabCount <= 1
                && !tabControlDecChan.Controls.Contains(m_tabPageDecChanStatus))
            {
                tabControlDecChan.TabPages.Add(m_tabPageDecChanStatus);
            }
            else
            {
                if (tabControlDecChan.TabPages.IndexOf(m_tabPageDecChanStatus) < 0)
                {
                    tabControlDecChan.TabPages.Insert(1, m_tabPageDecChanStatus);
                }
            }
            // Passes the same parameter to the status control so both tabs show the same channel.
            m_globalParam.globalPage.decoderChanStatus.GetDecChanStatus(decChanInfo);
        }

        /// <summary>
        /// 取得设备ID
        /// </summary>
        /// <param name="dataChanInfo">数据通道参数</param>
        /// <returns> 设备ID</returns>
        private string GetDeviceId(CDecoderChannelParam.CDataChannelInfo dataChanInfo)
        {
            // Only the SmartEye protocol carries a device ID (szPUID). ONVIF, HIK and unknown
            // types return an empty string.
            string strDevId = "";
            switch (dataChanInfo.dataChannelType)
            {
                case (int)DeviceProtocolType.SmartEye:
                     strDevId = dataChanInfo.channelParam.stBVChannelInfo.szPUID;
                    break;
                case (int)DeviceProtocolType.ONVIF:
                    break;
                case (int)DeviceProtocolType.HIK_PROTOCOL:
                    break;
                default:break;
            }
            return strDevId;
        }

        /// <summary>
        /// 取得通道号
        /// </summary>
        /// <param name="dataChanInfo">数据通道参数</param>
        /// <returns> 通道ID</returns>
        private int GetChannelIndex(CDecoderChannelParam.CDataChannelInfo dataChanInfo)
        {
            // Only SmartEye rows supply a channel index; every other type returns 0.
            int iChanIndex = 0;
            switch (dataChanInfo.dataChannelType)
            {
                case (int)DeviceProtocolType.SmartEye:
                    iChanIndex = dataChanInfo.channelParam.stBVChannelInfo.iChannelIndex;
                    break;
                case (int)DeviceProtocolType.ONVIF:
                    break;
                case (int)DeviceProtocolType.HIK_PROTOCOL:
                    break;
                default: break;
            }
            return iChanIndex;
        }

        /// <summary>
        /// 取得是否使能
        /// </summary>
        /// <param name="dataChanInfo">数据通道参数</param>
        /// <returns> 是否使能</returns>
        private string GetEnable(CDecoderChannelParam.CDataChannelInfo dataChanInfo)
        {
            // Returns the localized yes or no text for the row's enable flag.
            string strEnable = "";
            if (dataChanInfo.enable)
            {
                strEnable = MultiLanguage.ConvertString("DecChan_StartInfo", "DEC_ENABLE", "是");
            }
            else
            {
                strEnable = MultiLanguage.ConvertString("DecChan_StartInfo", "DEC_DISABLE", "否");
            }
            return strEnable;
        }

        /// <summary>
        /// 取得协议名称
        /// </summary>
        /// <param name="iProtoType">协议类型值</param>
        /// <returns> 协议名称</returns>
        private string GetProtoName(int iProtoType)
        {
            // Maps a protocol type to its localized display name. Any unlisted value returns the
            // localized unknown-protocol text.
            string strProtolName = "";
            switch (iProtoType)
            {
                case (int)DeviceProtocolType.ONVIF:
                    strProtolName = MultiLanguage.ConvertString("DecChan_StartInfo", "ONVIE_PROTOCOL", "ONVIF 协议");
                    break;
                case (int)DeviceProtocolType.SmartEye:
                    strProtolName = MultiLanguage.ConvertString("DecChan_StartInfo", "SMARTEYE_PROTOCOL", "SmartEye 平台协议");
                    break;
                case (int)DeviceProtocolType.HIK_PROTOCOL:
                    strProtolName = MultiLanguage.ConvertString("DecChan_StartInfo", "HIK_PROTOCOL", "海康协议");
                    break;
                default:
                    strProtolName = MultiLanguage.ConvertString("DecChan_StartInfo", "UNKNOWN_PROTOCOL", "未知协议");
                    break;
            }
            return strProtolName;
        }

        /// <summary>
        /// Adds a row through the data channel dialog, opened with a new default CDataChannelInfo.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The limit is the number shown in the read-only max-count box, parsed on each click.
            // With a maximum of 4 and 4 rows, the click shows an error and no dialog opens.
            if (listViewDecChanData.Items.Count >= int.Parse(textBoxDataChanMaxCount.Text))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("DecChan_StartInfo", "MAC_CHANNEL_COUNT", "总列表数不可超过支持的最大通道数"), MessageBoxIcon.Error, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            CDecoderChannelParam.CDataChannelInfo dataItem = new CDecoderChannelParam.CDataChannelInfo();
            FormDecoderDataChanInfo formDecDataChan = new FormDecoderDataChanInfo();
            formDecDataChan.SetDataDecChanInfo(dataItem);
            // Taken before the dialog opens; this is the new row's serial number. With 3 existing
            // rows the new row shows 3.
            int index = listViewDecChanData.Items.Count;
            if (DialogResult.OK == formDecDataChan.ShowDialog())
            {
                object obj = formDecDataChan.GetDecDataChanInfo();
                if (null != obj)
                {
                    // The dialog's result becomes AdditionData, so apply sends exactly what the
                    // user confirmed. Cancel or a null result leaves the list unchanged.
                    CDecChanListViewItem listItem = new CDecChanListViewItem();
                    listItem.AdditionData = obj;
                    CDecoderChannelParam.CDataChannelInfo dataChanItem = new CDecoderChannelParam.CDataChannelInfo();
                    dataChanItem = (CDecoderChannelParam.CDataChannelInfo)obj;
                    listItem.SubItems[0].Text = index.ToString();
                    listItem.SubItems.Add(dataChanItem.channelParam.stBVChannelInfo.szPUID);
                    listItem.SubItems.Add(dataChanItem.channelParam.stBVChannelInfo.iChannelIndex.ToString());
                    listItem.SubItems.Add(dataChanItem.enable.ToString());
                    listItem.SubItems.Add(GetProtoName(dataChanItem.dataChannelType));
                    listViewDecChanData.Items.Add(listItem);
                }
            }
        }

        /// <summary>
        /// Edits the selected row and needs a selection; MultiSelect is off, so only
        /// SelectedItems[0] matters.
        /// </summary>
        private void buttonMod_Click(object sender, EventArgs e)
        {
            if ((null == listViewDecChanData.SelectedItems) || (listViewDecChanData.SelectedItems.Count == 0))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("DecChan_StartInfo", "SELECT_ITEM_FIRST", "请选择列表中某项"), MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            CDecChanListViewItem listItem = (CDecChanListViewItem)(object)listViewDecChanData.SelectedItems[0];
            if (null == listItem)
            {
                return;
            }
            // The dialog is built with the row's stored protocol type and preloaded with its
            // current data.
            FormDecoderDataChanInfo formDecDataChan = new FormDecoderDataChanInfo(listItem.ProtoType);
            formDecDataChan.SetDataDecChanInfo(listItem.AdditionData);
            if (DialogResult.OK == formDecDataChan.ShowDialog())
            {
                object obj = formDecDataChan.GetDecDataChanInfo();
                if (null != obj)
                {
                    // Replacing AdditionData is what changes what apply sends. Columns 1 to 4 are
                    // then redrawn with the same helpers used when loading.
                    listItem.AdditionData = obj;
                    CDecoderChannelParam.CDataChannelInfo dataChanItem = (CDecoderChannelParam.CDataChannelInfo)obj;
                    listItem.SubItems[1].Text = dataChanItem.channelParam.stBVChannelInfo.szPUID;
                    listItem.SubItems[2].Text = dataChanItem.channelParam.stBVChannelInfo.iChannelIndex.ToString();
                    listItem.SubItems[3].Text = GetEnable(dataChanItem);
                    listItem.SubItems[4].Text = GetProtoName(dataChanItem.dataChannelType);
                }
            }
        }

        /// <summary>
        /// Removes the selected row. It refuses when one or no rows remain, so this button cannot
        /// empty the list.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (listViewDecChanData.Items.Count <= 1)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("DecChan_StartInfo", "LIST_CANNOT_DELETE", "不可删除"), MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            if ((null == listViewDecChanData.SelectedItems) || (listViewDecChanData.SelectedItems.Count == 0))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("DecChan_StartInfo", "SELECT_ITEM_FIRST", "请选择列表中某项"), MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            CDecChanListViewItem listItem = (CDecChanListViewItem)(object)listViewDecChanData.SelectedItems[0];
            if (null == listItem)
            {
                return;
            }
            // The serial numbers of the remaining rows are not renumbered.
            listViewDecChanData.Items.Remove(listItem);
        }

        /// <summary>
        /// Opens the same dialog as the modify button for the selected row. Nothing happens without
        /// a selection.
        /// </summary>
        private void listViewDecChanData_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if ((null == listViewDecChanData.SelectedItems) || (listViewDecChanData.SelectedItems.Count == 0))
            {
                return;
            }
            CDecChanListViewItem listItem = (CDecChanListViewItem)(object)listViewDecChanData.SelectedItems[0];
            if (null == listItem)
            {
                return;
            }
            FormDecoderDataChanInfo formDecDataChan = new FormDecoderDataChanInfo(listItem.ProtoType);
            formDecDataChan.SetDataDecChanInfo(listItem.AdditionData);
            if (DialogResult.OK == formDecDataChan.ShowDialog())
            {
                object obj = formDecDataChan.GetDecDataChanInfo();
                if (null != obj)
                {
                    // The new data is stored before the null check below. A null result keeps both
                    // the old data and the old column text.
                    listItem.AdditionData = obj;
                }
                
                CDecoderChannelParam.CDataChannelInfo dataChanItem = new CDecoderChannelParam.CDataChannelInfo();
                if (null == obj)
                {
                    return;
                }
                dataChanItem = (CDecoderChannelParam.CDataChannelInfo)obj;
                listItem.SubItems[1].Text = dataChanItem.channelParam.stBVChannelInfo.szPUID;
                listItem.SubItems[2].Text = dataChanItem.channelParam.stBVChannelInfo.iChannelIndex.ToString();
                listItem.SubItems[3].Text = dataChanItem.enable.ToString();
                listItem.SubItems[4].Text = GetProtoName(dataChanItem.dataChannelType);
            }
        }

        /// <summary>
        /// Builds a GARNEMEX_DECCFG_DecoderParam from the controls and the rows, then queues it as
        /// a set-decoder-channel command.
        /// </summary>
        private void DecChanButtonConfig_Click(object sender, EventArgs e)
        {
            GARNEMEX_DECCFG_DecoderParam decChanInfoConfig = new GARNEMEX_DECCFG_DecoderParam();
            // The channel number is parsed from the read-only box filled by GetDecoderChannelInfo.
            decChanInfoConfig.iDecChanIndex = int.Parse(textBoxDecChanIndex.Text);   ///解码通道号
            // If no radio button is checked, bDecodeEnable keeps the default value of the new
            // struct.
            if (radioButtonDecStop.Checked)
            {
                decChanInfoConfig.bDecodeEnable = 0;   ///主动解码开关(0 停止,1 打开, 2 远程回放)
            }
            else if (radioButtonDecoding.Checked)
            {
                decChanInfoConfig.bDecodeEnable = 1;
            }
            else if (radioButtonRemoteReplay.Checked)
            {
                decChanInfoConfig.bDecodeEnable = 2;
            }

            // The decimal is cast to int, which drops any fraction; 1500.7 becomes 1500.
            decChanInfoConfig.iPoolTime = (int)numericUpDownExPoolTime.Value;
            decChanInfoConfig.iDataChanMaxCount = int.Parse(textBoxDataChanMaxCount.Text);
            // The count matches the number of slots allocated below, so the receiver can walk the
            // array by this count.
            decChanInfoConfig.iDataChanCount = listViewDecChanData.Items.Count;
            decChanInfoConfig.iDecodeStatus = m_globalParam.globalPage.decoderChanStatus.GetDecoderStatus();
            ///数据通道信息，包含数据通道类型和参数部分信息
            GARNEMEX_DECCFG_DataChanInfo pDataChanInfo = new GARNEMEX_DECCFG_DataChanInfo();
            // One contiguous unmanaged block holds every row's GARNEMEX_DECCFG_DataChanInfo back to
            // back. Its size is the struct size times the row count, so three rows of size S take
            // 3*S bytes. The pointer is stored in pDataChanInfo before the outer struct is
            // marshaled, so the copied struct carries the array address.
            IntPtr dataChanPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_DECCFG_DataChanInfo)) * decChanInfoConfig.iDataChanCount);
            decChanInfoConfig.pDataChanInfo = dataChanPtr;
            // Write cursor into the block. It advances by one struct size per row, so row i is
            // written at offset i times the size.
            IntPtr pDataChanInfoTemp = dataChanPtr;
            for (int i=0;i<listViewDecChanData.Items.Count;i++)
            {
                CDecChanListViewItem item = (CDecChanListViewItem)(object)listViewDecChanData.Items[i];
                if (null == item)
                {
                    continue;
                }
                // One struct value is reused for every row. StructureToPtr copies it into
                // unmanaged memory, so overwriting it for the next row does not change rows
                // already written.
                CDecoderChannelParam.CDataChannelInfo pTemp = (CDecoderChannelParam.CDataChannelInfo)item.AdditionData;
                pDataChanInfo.bEnable =pTemp.enable?1:0;   ///0 不使用 1 使用
                pDataChanInfo.iDataChanType = pTemp.dataChannelType;   ///数据通道类型  
                pDataChanInfo.stChannelParam = pTemp.channelParam;        ///通道参数
                pDataChanInfo.stStatus = pTemp.stStatus;
                // fDeleteOld is false because the AllocHGlobal block holds no earlier marshaled
                // data to release.
                Marshal.StructureToPtr(pDataChanInfo, pDataChanInfoTemp, false);
                pDataChanInfoTemp += Marshal.SizeOf(typeof(GARNEMEX_DECCFG_DataChanInfo));
            }
            // The command carries the marshaled config pointer in userData and
            // setDecoderChannelInfo as its send function. It is handed to the sender immediately.
            NetCommand cmd = new NetCommand();
            cmd.commandOper = NetCommand.OPER_QUEUE;
            cmd.commandType = (int)BSCP_CommandType.D_BSCP_SETDECODERCHANNELINFO;
            // A second unmanaged block holds the outer struct, which includes the pointer to the
            // row array.
            IntPtr ptr = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(decChanInfoConfig));
            System.Runtime.InteropServices.Marshal.StructureToPtr(decChanInfoConfig, ptr, false); 
            cmd.userData = ptr;
            cmd.sendFunction = setDecoderChannelInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// Runs as the command's send function with the NetCommand as its argument. The result
        /// stays Failed unless a default session exists. The device ID is passed as UTF-8 bytes,
        /// together with the stored channel number and the config pointer.
        /// </summary>
        private object setDecoderChannelInfo(object obj)
        {
            int iRetVal = (int)BVSDK_RET.BVSDK_RET_Failed;
            NetCommand Cmd = (NetCommand)obj;
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                iRetVal = BVSDKAdapter.ManagedLayer_SetDecoderChannelParam(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_deviceId), m_channelIndex, (IntPtr)Cmd.userData);
            }
            // On any non-success code it shows a tooltip, frees the outer config block held in
            // userData, and returns the TimeOut code instead of the SDK's code.
            if (!BVSDKAdapter.SUCCEEDED(iRetVal))
            {
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(MultiLanguage.ConvertString("DecChan_StartInfo", "SET_DECODER_FAILED", "设置解码通道信息失败")), CuToInterface.SHOW_MSG_TYPE.MSG_TYPE_TOOLTIP);
                Marshal.FreeHGlobal((IntPtr)Cmd.userData);
                return (int)BVSDK_RET.BVSDK_RET_TimeOut; 
            }
            // On success the SDK's own return code is passed back to the sender.
            return iRetVal;
        }

        /// <summary>
        /// Applies the localized strings and fonts once the control loads.
        /// </summary>
        private void DecChan_StartInfo_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Virtual and public, so it can also be called from outside to reapply this control's
        /// language strings and font.
        /// </summary>
        virtual public void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        #endregion UserDefineDecChan

    }
}
