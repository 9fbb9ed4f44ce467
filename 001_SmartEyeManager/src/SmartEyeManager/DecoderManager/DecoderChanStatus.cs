/*
 * User control that shows the state of one decoder channel: a localized decode status, a list of
 * its data channels, and audio and video statistics for whichever row is clicked. A caller passes
 * a CDecoderChannelParam to GetDecChanStatus, which fills the status box, stores the raw status in
 * its Tag, and rebuilds the list with each CDataChannelInfo attached to its row. The click handler
 * reads that attached info back and fills the read-only statistic boxes. MouseMove records the
 * pointer position, and MouseDown hit-tests it to clear the statistics when the press lands on
 * empty space.
 */
using System;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.DecoderManager
{
    public partial class DecoderChanStatus : UserControl
    {
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Last pointer position over the list view, written by listViewDecChanData_MouseMove and
        /// read by listViewDecChanData_MouseDown for its hit test.
        /// </summary>
        private int m_xPos;
        private int m_yPos;

        public DecoderChanStatus(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            // InitControls must run after InitializeComponent, because the list view it configures
            // is created there.
            InitializeComponent();

            InitControls();
        }

        private void InitControls()
        {
            // multi language
            String strSerialNumber = MultiLanguage.ConvertString("DecoderChanStatus", "SERIAL_NUMBER", "序号");
            String strSourceDeviceID = MultiLanguage.ConvertString("DecoderChanStatus", "SOURCE_DEVICE_ID", "源设备ID");
            String strSourceChannelNo = MultiLanguage.ConvertString("DecoderChanStatus", "SOURCE_CHANNEL_NO", "源设备通道号");
            String strEnable = MultiLanguage.ConvertString("DecoderChanStatus", "B_ENABLE", "是否使能");
            String strProtocolType = MultiLanguage.ConvertString("DecoderChanStatus", "PROTOCOL_TYPE", "协议类型");

            // 数据通道列表框
            this.listViewDecChanData.GridLines = true;
            this.listViewDecChanData.FullRowSelect = true;
            this.listViewDecChanData.View = View.Details;
            this.listViewDecChanData.Scrollable = true;             // 是否显示滚动条
            this.listViewDecChanData.MultiSelect = false;           // 是否允许多选
            this.listViewDecChanData.HeaderStyle = ColumnHeaderStyle.Clickable;     //列表头的表现形式
            this.listViewDecChanData.GridLines = true;              // 是否显示表格线
            this.listViewDecChanData.FullRowSelect = true;          // 是否东选中一行

            // ListView.Clear removes columns as well as items, so the five columns added below are
            // the only ones, whatever was there before.
            this.listViewDecChanData.Clear();

            // Column widths 60+200+100+60+235 add up to 655, just inside the 660-pixel-wide list
            // view, so no horizontal scrolling is needed at the default layout.
            this.listViewDecChanData.Columns.Add(strSerialNumber, 60, HorizontalAlignment.Center);
            this.listViewDecChanData.Columns.Add(strSourceDeviceID, 200, HorizontalAlignment.Center);
            this.listViewDecChanData.Columns.Add(strSourceChannelNo, 100, HorizontalAlignment.Center);
            this.listViewDecChanData.Columns.Add(strEnable, 60, HorizontalAlignment.Center);
            this.listViewDecChanData.Columns.Add(strProtocolType, 235, HorizontalAlignment.Center);
            this.listViewDecChanData.Visible = true;

            // Starting at (0,0) means a press before any mouse move hit-tests the top-left corner
            // of the list.
            m_xPos = 0;
            m_yPos = 0;
        }

        /// <summary>
        /// Refreshes the whole display from one channel snapshot; on null it returns at once and
        /// leaves the previous display in place.
        /// </summary>
        public void GetDecChanStatus(SelraRix.CDecoderManage.CDecoderChannelParam decChanInfo)
        {
            if (decChanInfo == null)
            {
                return;
            }

            // 获取解码状态
            int decoderStatus = decChanInfo.decoderStatus;
            // Known status values map to localized text; any other integer shows the "unknown"
            // text rather than throwing.
            switch (decoderStatus)
            {
                case (int)SelraRix.CDecoderManage.DecoderStatus.DECODER_STATUS_NOT_START:
                    this.textBoxDecodeStatus.Text = MultiLanguage.ConvertString("DecoderChanStatus", "DECODER_STATUS_NOT_START", "未启动");
                    break;
                case (int)SelraRix.CDecoderManage.DecoderStatus.DECODER_STATUS_DECODING:
                    this.textBoxDecodeStatus.Text = MultiLanguage.ConvertString("DecoderChanStatus", "DECODER_STATUS_DECODING", "正在主动解码");
                    break;
                case (int)SelraRix.CDecoderManage.DecoderStatus.DECODER_STATUS_REMOTE_PLAYINY:
                    this.textBoxDecodeStatus.Text = MultiLanguage.ConvertString("DecoderChanStatus", "DECODER_STATUS_REMOTE_PLAYINY", "正在远程回放");
                    break;
                default:
                    this.textBoxDecodeStatus.Text = MultiLanguage.ConvertString("DecoderChanStatus", "DECODER_STATUS_UNKNOW", "未知");
                    break;
            }
            // The raw integer is kept in Tag, not the text, so GetDecoderStatus returns the real
            // value even when the display says unknown.
            this.textBoxDecodeStatus.Tag = decChanInfo.decoderStatus;

            // 获取数据通道参数
            this.listViewDecChanData.Items.Clear();
            // Serial numbers start at zero, so the first row shows "0".
            int iIndex = 0;

            foreach (CDecoderManage.CDecoderChannelParam.CDataChannelInfo iter in decChanInfo.dataChannelInfoList)
            {
                CDecChanListViewItem item = new CDecChanListViewItem();
                // The channel info travels with the row so the click handler can show its
                // statistics without keeping a separate lookup.
                item.AdditionData = iter;
                item.ProtoType = iter.dataChannelType;
                item.SubItems.Clear();

                item.SubItems[0].Text = iIndex.ToString();
                // Sub-items are appended in the same order as the columns in InitControls: device
                // ID, channel number, enable, protocol; reordering either side misaligns the
                // table.
                item.SubItems.Add(GetDeviceId(iter));
                item.SubItems.Add(GetChannelIndex(iter).ToString());
                item.SubItems.Add(GetEnable(iter));
                item.SubItems.Add(GetProtoName(iter.dataChannelType));

                this.listViewDecChanData.Items.Add(item);
                iIndex++;
            }
        }

        /// <summary>
        /// Unboxes the Tag set by GetDecChanStatus, so it needs a prior non-null call; with Tag
        /// still null the unboxing throws.
        /// </summary>
        public int GetDecoderStatus()
        {
            return (int)this.textBoxDecodeStatus.Tag;
        }

        /// <summary>
        /// Only the BVSDK protocol yields a device ID, taken from szPUID; ONVIF, HIK and unknown
        /// types leave the column empty.
        /// </summary>
        private String GetDeviceId(CDecoderManage.CDecoderChannelParam.CDataChannelInfo dataChanInfo)
        {
            String deviceId = "";

            switch (dataChanInfo.dataChannelType)
            {
                case GARNEMEX_Type.GARNEMEX_RTPMODE_PROTO_BVSDK:
                    deviceId = dataChanInfo.channelParam.stBVChannelInfo.szPUID;
                    break;
                case GARNEMEX_Type.GARNEMEX_RTPMODE_PROTO_ONVIF:
                    break;
                case GARNEMEX_Type.GARNEMEX_RTPMODE_PROTO_HIK:
                    break;
                default:
                    break;
            }

            return deviceId;
        }

        /// <summary>
        /// As with GetDeviceId, only BVSDK rows carry a channel index; every other type shows 0.
        /// </summary>
        private int GetChannelIndex(CDecoderManage.CDecoderChannelParam.CDataChannelInfo dataChanInfo)
        {
            int iChannelNo = 0;

            switch (dataChanInfo.dataChannelType)
            {
                case GARNEMEX_Type.GARNEMEX_RTPMODE_PROTO_BVSDK:
                    iChannelNo = dataChanInfo.channelParam.stBVChannelInfo.iChannelIndex;
                    break;
                case GARNEMEX_Type.GARNEMEX_RTPMODE_PROTO_ONVIF:
                    break;
                case GARNEMEX_Type.GARNEMEX_RTPMODE_PROTO_HIK:
                    break;
                default:
                    break;
            }

            return iChannelNo;
        }

        /// <summary>
        /// Turns the enable flag into localized yes or no text for the list column.
        /// </summary>
        private String GetEnable(CDecoderManage.CDecoderChannelParam.CDataChannelInfo dataChanInfo)
        {
            String strEnable = "";

            if (dataChanInfo.enable)
            {
                strEnable = MultiLanguage.ConvertString("DecoderChanStatus", "DEC_ENABLE", "是");
            }
            else
            {
                strEnable = MultiLanguage.ConvertString("DecoderChanStatus", "DEC_DISABLE", "否");
            }

            return strEnable;
        }

        /// <summary>
        /// Maps a protocol type code to a localized name; unrecognized codes show the
        /// unknown-protocol text.
        /// </summary>
        private String GetProtoName(int iProtoType)
        {
            String sProtoName = "";

            switch (iProtoType)
            {
                case GARNEMEX_Type.GARNEMEX_RTPMODE_PROTO_ONVIF:
                    sProtoName = MultiLanguage.ConvertString("DecoderChanStatus", "ONVIE_PROTOCOL", "ONVIF 协议");
                    break;
                case GARNEMEX_Type.GARNEMEX_RTPMODE_PROTO_BVSDK:
                    sProtoName = MultiLanguage.ConvertString("DecoderChanStatus", "SMARTEYE_PROTOCOL", "SmartEye 平台协议");
                    break;
                case GARNEMEX_Type.GARNEMEX_RTPMODE_PROTO_HIK:
                    sProtoName = MultiLanguage.ConvertString("DecoderChanStatus", "HIK_PROTOCOL", "海康协议");
                    break;
                default:
                    sProtoName = MultiLanguage.ConvertString("DecoderChanStatus", "UNKNOWN_PROTOCOL", "未知协议");
                    break;
            }

            return sProtoName;
        }

        /// <summary>
        /// Clearing first means stale statistics never stay visible when nothing is selected or a
        /// row carries no info.
        /// </summary>
        private void listViewDecChanData_MouseClick(object sender, MouseEventArgs e)
        {
            // 清空状态数据
            ClearStatusContext();

            if (this.listViewDecChanData.SelectedItems == null || this.listViewDecChanData.SelectedItems.Count == 0)
            {
                return;
            }

            // MultiSelect is off, so index 0 is the only selected row; rows added by
            // GetDecChanStatus are CDecChanListViewItem, so the cast holds for them.
            CDecChanListViewItem item = (CDecChanListViewItem)this.listViewDecChanData.SelectedItems[0];
            if(item == null)
            {
                return;
            }

            CDecoderManage.CDecoderChannelParam.CDataChannelInfo dataChanInfo = (CDecoderManage.CDecoderChannelParam.CDataChannelInfo)item.AdditionData;
            if(dataChanInfo == null)
            {
                return;
            }

            // Values are shown raw; the unit labels mark frame rates and loss rates in 1/10000
            // steps, so an iLostRateA of 250 displays "250", meaning 2.5 percent.
            GARNEMEX_DECCFG_DataChanStatus dataChanStatus = dataChanInfo.stStatus;
            // 在线状态
            this.textBoxOnline.Text = GetbOline(dataChanStatus.bOnline);
            // 音频编码格式
            this.textBoxCodeIDA.Text = BVSDKAdapter.SAVCodec_ID.getSavCodecString(dataChanStatus.iCodeIDA); ;
            // 音频解码帧率
            this.textBoxFpsDecA.Text = dataChanStatus.iFpsDecA.ToString();
            // 音频已解码帧数
            this.textBoxDecodedA.Text = dataChanStatus.iDecodedA.ToString();
            // 音频丢包率
            this.textBoxLostRateA.Text = dataChanStatus.iLostRateA.ToString();
            // 音频码率(kbits/s)
            this.textBoxKbpsA.Text = dataChanStatus.iKbpsA.ToString();
            // 视频编码格式
            this.textBoxCodeIDV.Text = BVSDKAdapter.SAVCodec_ID.getSavCodecString(dataChanStatus.iCodeIDV);
            // 视频解码帧率
            this.textBoxFpsDecV.Text = dataChanStatus.iFpsDecV.ToString();
            // 视频已解码帧数
            this.textBoxDecodedV.Text = dataChanStatus.iDecodedV.ToString();
            // 视频丢包率
            this.textBoxLostRateV.Text = dataChanStatus.iLostRateV.ToString();
            // 视频码率(kbits/s)
            this.textBoxKbpsV.Text = dataChanStatus.iKbpsV.ToString();
            // 图像大小
            this.textBoxImageSize.Text = dataChanStatus.iImgW.ToString() + " X " + dataChanStatus.iImgH.ToString();
        }

        /// <summary>
        /// Maps the online code to localized text; any value other than the offline and online
        /// constants shows unknown.
        /// </summary>
        private String GetbOline(int onlineStatus)
        {
            String strOnlineStatus = "";
            switch (onlineStatus)
            {
                case GARNEMEX_Type.GARNEMEX_ONLINE_STATUS_OFFLINE:
                    strOnlineStatus = MultiLanguage.ConvertString("DecoderChanStatus", "ONLINE_STATUS_OFFLINE", "不在线");
                    break;
                case GARNEMEX_Type.GARNEMEX_ONLINE_STATUS_ONLINE:
                    strOnlineStatus = MultiLanguage.ConvertString("DecoderChanStatus", "ONLINE_STATUS_ONLINE", "在线");
                    break;
                default:
                    strOnlineStatus = MultiLanguage.ConvertString("DecoderChanStatus", "ONLINE_STATUS_UNKNOW", "未知");
                    break;
            }

            return strOnlineStatus;
        }

        /// <summary>
        /// Empties only the twelve statistic boxes; the decode status box and the channel list keep
        /// their contents.
        /// </summary>
        private void ClearStatusContext()
        {
            this.textBoxOnline.Clear();
            this.textBoxCodeIDA.Clear();
            this.textBoxFpsDecA.Clear();
            this.textBoxDecodedA.Clear();
            this.textBoxLostRateA.Clear();
            this.textBoxKbpsA.Clear();
            this.textBoxCodeIDV.Clear();
            this.textBoxFpsDecV.Clear();
            this.textBoxDecodedV.Clear();
            this.textBoxLostRateV.Clear();
            this.textBoxKbpsV.Clear();
            this.textBoxImageSize.Clear();
        }

        /// <summary>
        /// Keeps the latest pointer coordinates so the MouseDown handler can hit-test them.
        /// </summary>
        private void listViewDecChanData_MouseMove(object sender, MouseEventArgs e)
        {
            m_xPos = e.X;
            m_yPos = e.Y;
        }

        private void listViewDecChanData_MouseDown(object sender, MouseEventArgs e)
        {
            // Uses the position saved by the last MouseMove rather than this event's own
            // coordinates; when no row lies there, the statistics are cleared.
            if (listViewDecChanData.HitTest(m_xPos,m_yPos).Item == null)
            {
                ClearStatusContext();
            }
        }

        /// <summary>
        /// Applies the current language once the control loads, after the columns and texts set by
        /// InitControls exist.
        /// </summary>
        private void DecoderChanStatus_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Virtual so a derived control can extend it; it reads the converted strings for this
        /// control, then applies the language's font.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

    }
}
