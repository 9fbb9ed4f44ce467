/*
 * Loads one channel's video-input, image-exposure and snapshot settings from the device into the
 * tab pages, lets the user edit them, and writes them back through the SDK adapter. Loading is
 * driven from outside by calling setChannel first and then onGetVideoIn, onGetImageExposure and
 * onGetPuSnapshotParam; each of these does nothing unless its channel is the one stored by
 * setChannel. The loaded structs are kept in fields, so the combo-box handlers edit them in place
 * before applyVideoIn or applySnapshotParam sends them. Selecting an item in code raises the same
 * SelectedIndexChanged handlers as a user click, so the show methods depend on those handlers to
 * fill the dependent controls. A separate preview window shows the overlay layout, and dragging
 * items in it writes the new coordinates back into the numeric boxes.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CuSession;
using static SelraRix.Event;

namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_VideoIn : UserControl
    {
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Working copy of the device's video-input struct, set in onGetVideoIn; the UI handlers
        /// write into it and applyVideoIn marshals it back to the device.
        /// </summary>
        private GARNEMEX_PUCFG_VideoIn m_GARNEMEX_PUCFG_VideoIn;
        /// <summary>
        /// Holds the snapshot sizes reported by the device (at most 8), filled by
        /// onGetPuSnapshotParam and copied back by applySnapshotParam.
        /// </summary>
        private GARNEMEX_ImageSize[] m_ImageSize = new GARNEMEX_ImageSize[8];
        /// <summary>
        /// Only callbacks for this channel update the controls; every callback for another channel
        /// returns at once.
        /// </summary>
        private Channel m_currentChannel;

        // 曝光参数数据
        private int[] iExposureData = new int[]
        { 25,30,50,60,75,90,100,120,125,150,175,180,195,200,215,225,230,250,300,350,425,500,600,725,1000,1250,1500,1750,2000,2500,3000,3500,4000,6000,10000,30000};

        /// <summary>
        /// Exposure struct last received in onGetImageExposure; applyVideoIn changes only the
        /// fields of the chosen mode and sends the rest unchanged.
        /// </summary>
        private GARNEMEX_PUCFG_ImageExposure m_GARNEMEX_PUCFG_imageExposure;

        /// <summary>
        /// Default texts passed to MultiLanguage.ConvertString when no translation is found for the
        /// scan-type entries.
        /// </summary>
        private string progressiveScanning = "逐行扫描";
        private string interlacedScanning = "隔行扫描";

        /// <summary>
        /// One preview window is kept for the life of the control and reused on every preview
        /// click.
        /// </summary>
        public PuConfig_ShowPreview showpreview = new PuConfig_ShowPreview();
        
        public PuConf_VideoIn(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            // The exposure group stays hidden until onGetImageExposure has data to show;
            // DisVisibleCMOS hides it again.
            groupBox_imageExposure.Visible = false;

            String str1 = "白天";
            String str2 = "晚上";
            // Each string is looked up by section and key, with the Chinese text as the fallback.
            str1 = MultiLanguage.ConvertString("PuConf_VideoIn", "dayDaytime", str1);
            str2 = MultiLanguage.ConvertString("PuConf_VideoIn", "dayNight", str2);
            String[] dayorNightInput = new String[]
            {
                str1,str2
            };
            // The hidden capture-time combo has two entries: index 0 is daytime and index 1 is
            // night, matching stVCC[0] and stVCC[1].
            AddListToComboBox.AddListComboBox(dayorNightInput, 2, comboBoxCaptureTime);
            // 叠加时间的时间格式
            String[] timeFormatInput = new String[]
            {
                MultiLanguage.ConvertString("PuConf_VideoIn","NO_TIME","不叠加时间"),
                "YYYY-MM-DD hh:mm:ss",                   //YYYY - YYYY年
                               //MM - 月份 DD - 几日
                               //hh - 小时 mm - 分钟 
                               //ss - 秒 W - 星期几

                "YYYY-MM-DD 星期W hh:mm:ss",
                "DD日MM月YYYY年 hh:mm:ss",
                "DD日MM月YYYY年 星期W hh:mm:ss",
                "MM月DD日YYYY年 hh:mm:ss",
                "MM月DD日YYYY年 星期W hh:mm:ss",
                "YYYY年MM月DD日 hh:mm:ss",
                "YYYY年MM月DD日 星期W hh:mm:ss",
                "DD-MM-YYYY hh:mm:ss",
                "DD-MM-YYYY 星期W hh:mm:ss",
                "MM-DD-YYYY hh:mm:ss",
                "MM-DD-YYYY 星期W hh:mm:ss",
            };
            // The index chosen here is stored as the device's cOSDTime, so the list order must
            // match the device's time-format codes; index 0 turns the time overlay off.
            AddListToComboBox.AddListComboBox(timeFormatInput, 13, comboBoxShowTimeFormat);         
            // 叠加时间时间间隔符
            String[] timeFormatSplitChar = new String[]
            {
                ".",
                "-",
                "/",
            };
            // The index order (0 '.', 1 '-', 2 '/') is the mapping used by showOSDInfo and
            // applyVideoIn.
            AddListToComboBox.AddListComboBox(timeFormatSplitChar, 3, comboBoxShowTimeSplitChar);
            // Runs after the lists are filled, so the translated texts and the tooltips apply to
            // the finished controls.
            ChangeLanguage();
        }
        /// <summary>
        ///  校正曝光设置窗口隐藏
        /// </summary>
        public void DisVisibleCMOS()
        {
            // Hiding it also means applyVideoIn still reads the exposure combos, which keep
            // whatever onGetImageExposure last put in them.
            if (groupBox_imageExposure.Visible == true)
            {
                groupBox_imageExposure.Visible = false;
            }
        }
        /// <summary>
        /// Must be called before the onGet callbacks; they compare against this value by reference.
        /// </summary>
        public void setChannel(Channel channel)
        {
            m_currentChannel = channel;
        }
        public Channel getChannel()
        {
            return m_currentChannel; 
        }

        /// <summary>
        /// Copies the day time slice into the pickers; only hour, minute and second count, so a
        /// fixed date of 2000-01-01 is used.
        /// </summary>
        public void showTimeParam()
        {
            for (int i = 0; i < 2; i++)
            {
                // Both slices are passed by ref, so any change the adapter makes is kept in the
                // stored struct and in what is later sent back.
                BVSDKAdapter.DayTimeSliceValidCheck(ref m_GARNEMEX_PUCFG_VideoIn.stVCC[i].stTime);
            }
            dateTimePicker_DayBegin.Value = new DateTime(2000, 1, 1, m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cHourBegin, m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cMinuteBegin, m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cSecondBegin);
            dateTimePicker_DayEnd.Value = new DateTime(2000, 1, 1, m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cHourEnd, m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cMinuteEnd, m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cSecondEnd);
            //白天时段以外的时段都属于夜间时段！
            dateTimePicker_NightBegin.Value = new DateTime(2000, 1, 1, 0, 0, 0);
            // The night pickers are reset to 00:00, and applyVideoIn writes them into
            // stVCC[1].stTime as they stand.
            dateTimePicker_NightEnd.Value = new DateTime(2000, 1, 1, 0, 0, 0);
        }
        /// <summary>
        /// Index of the capture-time entry whose colours the numeric boxes now show; -1 means
        /// nothing is loaded yet, so there is nothing to save.
        /// </summary>
        private int m_iCaptureTimeCurrentIndex = -1;
        public void showVideoCaptureInfo()
        {
            m_iCaptureTimeCurrentIndex = -1;
            // If the index was already 0, SelectedIndexChanged does not fire, which is why the
            // colours are shown explicitly on the next line.
            comboBoxCaptureTime.SelectedIndex = 0;
            // Fills the four colour boxes from stVCC[0]; their 0-255 ranges match the byte fields.
            showVideoColorCtl(comboBoxCaptureTime.SelectedIndex);
            showVideoType();
        }
        /// <summary>
        /// Reads one stVCC entry into the brightness, hue, contrast and saturation boxes.
        /// </summary>
        private void showVideoColorCtl(int iIndex)
        {
            numericUpDownBrightness.Value = m_GARNEMEX_PUCFG_VideoIn.stVCC[iIndex].cBrightness;
            numericUpDownHue.Value = m_GARNEMEX_PUCFG_VideoIn.stVCC[iIndex].cHue;
            numericUpDownContrast.Value = m_GARNEMEX_PUCFG_VideoIn.stVCC[iIndex].cContrast;
            numericUpDownSaturation.Value = m_GARNEMEX_PUCFG_VideoIn.stVCC[iIndex].cSaturation;            
        }
        /// <summary>
        /// Stores the colour boxes into the given stVCC entry; Convert.ToByte cannot overflow
        /// because each box is capped at 255.
        /// </summary>
        private void saveVideoColorCtl(int iIndex)
        {
            m_GARNEMEX_PUCFG_VideoIn.stVCC[iIndex].cBrightness = Convert.ToByte(numericUpDownBrightness.Value);
            m_GARNEMEX_PUCFG_VideoIn.stVCC[iIndex].cContrast = Convert.ToByte(numericUpDownContrast.Value);
            m_GARNEMEX_PUCFG_VideoIn.stVCC[iIndex].cHue = Convert.ToByte(numericUpDownHue.Value);
            m_GARNEMEX_PUCFG_VideoIn.stVCC[iIndex].cSaturation = Convert.ToByte(numericUpDownSaturation.Value);
            // The same colours are also written into entry 1, so after a save both entries hold
            // what the boxes show.
            m_GARNEMEX_PUCFG_VideoIn.stVCC[1].cBrightness = Convert.ToByte(numericUpDownBrightness.Value);
            m_GARNEMEX_PUCFG_VideoIn.stVCC[1].cContrast = Convert.ToByte(numericUpDownContrast.Value);
            m_GARNEMEX_PUCFG_VideoIn.stVCC[1].cHue = Convert.ToByte(numericUpDownHue.Value);
            m_GARNEMEX_PUCFG_VideoIn.stVCC[1].cSaturation = Convert.ToByte(numericUpDownSaturation.Value);

        }
        // 扫描制式
        private void showVideoType()
        {
            // Six format slots plus one slot for the trailing "Auto" entry.
            string[] VideoTypeInput = new string[7];
            int i=0;
            // Stops at the first format code 0, so item positions match stVideoFormat indexes.
            // Example: codes 1, 2, 0 give PAL, NTSC and then Auto at i = 2.
            for (; i < 6; i++)
            {
                if (m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[i].iVideoForamt == 0)
                {
                    break;
                }
                else if (m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[i].iVideoForamt == 1)
                {
                    VideoTypeInput[i] = "PAL";
                }
                else if (m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[i].iVideoForamt == 2)
                {
                    VideoTypeInput[i] = "NTSC";
                }
                else if (m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[i].iVideoForamt == 3)
                {
                    VideoTypeInput[i] = MultiLanguage.ConvertString("PuConf_VideoIn", "progressiveScanning", progressiveScanning); //"逐行扫描";
                }
                else if (m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[i].iVideoForamt == 4)
                {
                    VideoTypeInput[i] = MultiLanguage.ConvertString("PuConf_VideoIn", "interlacedScanning", interlacedScanning); //"隔行扫描";
                }
                else if (m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[i].iVideoForamt == 32768)//0x8000
                {
                    VideoTypeInput[i] = "自定义";
                }
                else
                {
                    // An unknown code is cleared to 0 in the stored struct, so this and later
                    // formats are neither listed nor selectable.
                    m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[i].iVideoForamt = 0;
                    break;
                }
            }
            // Auto always sits right after the last real format, at index i.
            VideoTypeInput[i] = "Auto";
            AddListToComboBox.AddListComboBox(VideoTypeInput, i + 1, comboBoxCaptureType);
            // -1 is the stored value for Auto; setting SelectedIndex raises
            // comboBoxCaptureType_SelectedIndexChanged, which refills the size list.
            if (m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex == -1)
            {
                comboBoxCaptureType.SelectedIndex = i;
                return;
            }
            // A stored index past the listed items falls through to item 0, and the change handler
            // then writes 0 back into iVideoFormatIndex.
            if (comboBoxCaptureType.Items.Count > m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex)
            {
                comboBoxCaptureType.SelectedIndex = m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex;
                return;
            }
            comboBoxCaptureType.SelectedIndex = 0;

        }

        /// <summary>
        /// Copies the overlay fields (icon, title, time, GPS, channel name) from the stored struct
        /// into the OSD tab.
        /// </summary>
        private void showOSDInfo()
        {
            try
            {
                textBoxShowIconPath.Text = m_GARNEMEX_PUCFG_VideoIn.szOSDIcon;
                numericUpDownIconXPos.Value = m_GARNEMEX_PUCFG_VideoIn.stOSDIconPos.iLeft;
                numericUpDownIconYPos.Value = m_GARNEMEX_PUCFG_VideoIn.stOSDIconPos.iTop;
                tNumEditBoxTitle.Text = m_GARNEMEX_PUCFG_VideoIn.szOSDTitle;
                numericUpDownTitleFontSize.Value = m_GARNEMEX_PUCFG_VideoIn.iOSDTitleFontSize;
                numericUpDownTitleXPos.Value = m_GARNEMEX_PUCFG_VideoIn.stOSDTitlePos.iLeft;
                numericUpDownTitleYPos.Value = m_GARNEMEX_PUCFG_VideoIn.stOSDTitlePos.iTop;

                // Raises ArgumentOutOfRangeException for a code above 12; the catch below then
                // shows a message and leaves the fields after this one unchanged.
                comboBoxShowTimeFormat.SelectedIndex = m_GARNEMEX_PUCFG_VideoIn.cOSDTime;
                // Any split char other than '.' or '-' shows as '/', and applyVideoIn then sends
                // '/'.
                if (m_GARNEMEX_PUCFG_VideoIn.cOSDTimeSplitChar == '.')
                {
                    comboBoxShowTimeSplitChar.SelectedIndex = 0;
                }
                else if (m_GARNEMEX_PUCFG_VideoIn.cOSDTimeSplitChar == '-')
                {
                    comboBoxShowTimeSplitChar.SelectedIndex = 1;
                }
                else
                {
                    comboBoxShowTimeSplitChar.SelectedIndex = 2;
                }
                numericUpDownTimeFontSize.Value = m_GARNEMEX_PUCFG_VideoIn.iOSDTimeFontSize;
                numericUpDownTimeXPos.Value = m_GARNEMEX_PUCFG_VideoIn.stOSDTimePos.iLeft;
                numericUpDownTimeYPos.Value = m_GARNEMEX_PUCFG_VideoIn.stOSDTimePos.iTop;
                // 叠加GPS
                numericUpDownGPSXPos.Value = m_GARNEMEX_PUCFG_VideoIn.stOSDGPSPos.iLeft;
                numericUpDownGPSYPos.Value = m_GARNEMEX_PUCFG_VideoIn.stOSDGPSPos.iTop;
                numericUpDownGPSFontSize.Value = m_GARNEMEX_PUCFG_VideoIn.iOSDGPSFontSize;
                // 叠加通道
                numericUpDownNameXPos.Value = m_GARNEMEX_PUCFG_VideoIn.stOSDNamePos.iLeft;
                numericUpDownNameYPos.Value = m_GARNEMEX_PUCFG_VideoIn.stOSDNamePos.iTop;
                numericUpDownNameFontSize.Value = m_GARNEMEX_PUCFG_VideoIn.iOSDNameFontSize;
            }
            catch
            {
                // Reached when a value falls outside a control's range, for example an X position
                // above 3000; fields set before the failing one keep their new values.
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("接收到的叠加信息数据可能有误！"), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_TYPE_NORMAL);
                return;
            }
            
        }

        /// <summary>
        /// Saves the colours of the entry being left before the newly selected entry's colours are
        /// shown, so switching day/night keeps the edits.
        /// </summary>
        private void comboBoxCaptureTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the first selection after showVideoCaptureInfo nothing is saved, so stale box
            // values are not written into the struct.
            if (m_iCaptureTimeCurrentIndex == -1)
            {
                m_iCaptureTimeCurrentIndex = comboBoxCaptureTime.SelectedIndex;
                showVideoColorCtl(m_iCaptureTimeCurrentIndex);
            }
            else
            {
                saveVideoColorCtl(m_iCaptureTimeCurrentIndex);
                m_iCaptureTimeCurrentIndex = comboBoxCaptureTime.SelectedIndex;
                showVideoColorCtl(m_iCaptureTimeCurrentIndex);
            }
        }
        /// <summary>
        /// Callback with the device's video-input data: it shows or removes the related tab pages,
        /// caches the struct and refreshes the capture and overlay tabs.
        /// </summary>
        public void onGetVideoIn(Channel channel)
        {
            // Results for a channel other than the one set by setChannel are ignored.
            if (m_currentChannel != channel)
            {
                return;
            }
            // An empty deviceInfo list means the channel has no video input, so its tabs are
            // removed and nothing is loaded.
            if (channel.videoIn.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigChannel.addTabPage(tabPageVideoCapture);
                m_globalParam.globalPage.puConfigChannel.addTabPage(tabPageOSDInfo);
            }
            else
            {
                m_globalParam.globalPage.puConfigChannel.removeTabPage(tabPageTimeParam);
                m_globalParam.globalPage.puConfigChannel.removeTabPage(tabPageVideoCapture);
                m_globalParam.globalPage.puConfigChannel.removeTabPage(tabPageOSDInfo);
                return;
            }
            // Only the first entry of deviceInfo is used.
            m_GARNEMEX_PUCFG_VideoIn = (GARNEMEX_PUCFG_VideoIn)channel.videoIn.deviceInfo[0];
            // Any index outside 0-5 but -1 (Auto) returns here. In that case neither the capture
            // nor the overlay controls are refreshed. Auto has no format of its own, so no maximum
            // FPS is passed on.
            if (m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex < -1 || m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex >= 6)
            {
                return;
            }
            // For a concrete format, the maximum FPS of its selected size is passed to the channel
            // page.
            if (m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex != -1)
            {
                int iIndex = m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex].iIndex;
                // iIndex picks one of the 8 sizes and is used to index iFPSMax, so values outside
                // 0-7 stop the refresh here.
                if (iIndex < 0 || iIndex >= 8)
                {
                    return;
                }
                int iFrameRate = m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex].iFPSMax[iIndex];
                // The channel page keeps this value; onGetImageExposure later reads it back
                // through GetMinFrameRate to limit the max-shutter list.
                m_globalParam.globalPage.puConfigChannel.SetFpsMax(iFrameRate);
            }
            // Capture settings are shown before the overlay settings; both read the struct cached
            // above.
            showVideoCaptureInfo();
            showOSDInfo();
        }

        /// <summary>
        /// Copies every edited control into the cached structs and sends three requests in order:
        /// channel device connection config, video input, and image exposure.
        /// </summary>
        public void applyVideoIn()
        {
            m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cHourBegin = (byte)dateTimePicker_DayBegin.Value.Hour;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cMinuteBegin = (byte)dateTimePicker_DayBegin.Value.Minute;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cSecondBegin = (byte)dateTimePicker_DayBegin.Value.Second;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cHourEnd = (byte)dateTimePicker_DayEnd.Value.Hour;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cMinuteEnd = (byte)dateTimePicker_DayEnd.Value.Minute;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[0].stTime.cSecondEnd = (byte)dateTimePicker_DayEnd.Value.Second;

            // The night slice is taken from the night pickers, which showTimeParam resets to
            // 00:00.
            m_GARNEMEX_PUCFG_VideoIn.stVCC[1].stTime.cHourBegin = (byte)dateTimePicker_NightBegin.Value.Hour;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[1].stTime.cMinuteBegin = (byte)dateTimePicker_NightBegin.Value.Minute;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[1].stTime.cSecondBegin = (byte)dateTimePicker_NightBegin.Value.Second;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[1].stTime.cHourEnd = (byte)dateTimePicker_NightEnd.Value.Hour;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[1].stTime.cMinuteEnd = (byte)dateTimePicker_NightEnd.Value.Minute;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[1].stTime.cSecondEnd = (byte)dateTimePicker_NightEnd.Value.Second;

            // Saves the colours shown for the selected capture-time entry; saveVideoColorCtl also
            // copies them into entry 1.
            saveVideoColorCtl(comboBoxCaptureTime.SelectedIndex);

            // 叠加图标
            m_GARNEMEX_PUCFG_VideoIn.szOSDIcon = textBoxShowIconPath.Text;
            m_GARNEMEX_PUCFG_VideoIn.stOSDIconPos.iLeft = Convert.ToInt32(numericUpDownIconXPos.Value);
            m_GARNEMEX_PUCFG_VideoIn.stOSDIconPos.iTop = Convert.ToInt32(numericUpDownIconYPos.Value);
            // 叠加文字
            m_GARNEMEX_PUCFG_VideoIn.szOSDTitle = tNumEditBoxTitle.Text;
            // The font-size boxes keep the default 0-100 range, so Convert.ToByte always fits.
            m_GARNEMEX_PUCFG_VideoIn.iOSDTitleFontSize = Convert.ToByte(numericUpDownTitleFontSize.Value);
            m_GARNEMEX_PUCFG_VideoIn.stOSDTitlePos.iLeft = Convert.ToInt32(numericUpDownTitleXPos.Value);
            m_GARNEMEX_PUCFG_VideoIn.stOSDTitlePos.iTop = Convert.ToInt32(numericUpDownTitleYPos.Value);
            // 叠加时间
            m_GARNEMEX_PUCFG_VideoIn.cOSDTime = Convert.ToByte(comboBoxShowTimeFormat.SelectedIndex);
            // Maps the split-char index back to its character: 0 '.', 1 '-', anything else '/'.
            if (comboBoxShowTimeSplitChar.SelectedIndex == 0)
            {
                m_GARNEMEX_PUCFG_VideoIn.cOSDTimeSplitChar = Convert.ToByte('.');
            }
            else if (comboBoxShowTimeSplitChar.SelectedIndex == 1)
            {
                m_GARNEMEX_PUCFG_VideoIn.cOSDTimeSplitChar = Convert.ToByte('-');
            }
            else
            {
                m_GARNEMEX_PUCFG_VideoIn.cOSDTimeSplitChar = Convert.ToByte('/');
            }
            m_GARNEMEX_PUCFG_VideoIn.iOSDTimeFontSize = Convert.ToByte(numericUpDownTimeFontSize.Value);
            m_GARNEMEX_PUCFG_VideoIn.stOSDTimePos.iLeft = Convert.ToInt32(numericUpDownTimeXPos.Value);
            m_GARNEMEX_PUCFG_VideoIn.stOSDTimePos.iTop = Convert.ToInt32(numericUpDownTimeYPos.Value);
            // 叠加GPS
            m_GARNEMEX_PUCFG_VideoIn.stOSDGPSPos.iLeft = Convert.ToInt32(numericUpDownGPSXPos.Value);
            m_GARNEMEX_PUCFG_VideoIn.stOSDGPSPos.iTop = Convert.ToInt32(numericUpDownGPSYPos.Value);
            m_GARNEMEX_PUCFG_VideoIn.iOSDGPSFontSize = Convert.ToByte(numericUpDownGPSFontSize.Value);
            // 叠加通道
            m_GARNEMEX_PUCFG_VideoIn.stOSDNamePos.iLeft = Convert.ToInt32(numericUpDownNameXPos.Value);
            m_GARNEMEX_PUCFG_VideoIn.stOSDNamePos.iTop = Convert.ToInt32(numericUpDownNameYPos.Value);
            m_GARNEMEX_PUCFG_VideoIn.iOSDNameFontSize = Convert.ToByte(numericUpDownNameFontSize.Value);
            // If this upload fails, the method returns before the video-input and exposure
            // settings are sent.
            bool bSucc = m_globalParam.globalPage.puConfigSourceOfInput.upLoadChannelDevConnectCfg(ref m_GARNEMEX_PUCFG_VideoIn.stChannelDevConnectCfg);
            if (bSucc == false)
            {
                return;
            }
            // The struct is copied into unmanaged memory sized by Marshal.SizeOf so the native SDK
            // call can read it.
            IntPtr dataPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_VideoIn)));
            Marshal.StructureToPtr(m_GARNEMEX_PUCFG_VideoIn, dataPtr, false);
            // The device id is passed as UTF-8 bytes together with the channel number; on failure
            // only a message is shown and the exposure step still runs.
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuVideoIn(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentChannel.parent.id), m_currentChannel.channelNo, dataPtr)) == false)
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("配置视频采集参数失败"), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_TYPE_NORMAL);
                Marshal.FreeHGlobal(dataPtr);
            }

            // 曝光参数
            int exposure = 0;
            int maxShutter = 0;
            int minShutter = 0;
            // Maps combo positions to device modes: 0 manual gives mode 0, 1 auto gives mode 1,
            // and 2 shutter priority gives mode 3. If no mode is selected (index -1), no field
            // changes and the struct is sent as received.
            switch (comboBox_ExposureMode.SelectedIndex)
            {
                //.0：手动曝光   增益0-1000
                case 0:
                    m_GARNEMEX_PUCFG_imageExposure.iMode = 0;
                    exposure = ((CustomExposureData)comboBox_ManualShutter.SelectedItem).ExposureData;
                    m_GARNEMEX_PUCFG_imageExposure.iShutter = exposure;
                    // The UI gain is scaled by 100 for the device; for example 12 in the box is
                    // sent as 1200.
                    m_GARNEMEX_PUCFG_imageExposure.iGain = (int)numericUpDown_ManualGain.Value*100;
                    break;
                //.1：自动曝光   增益 0-100dB
                case 1:
                    m_GARNEMEX_PUCFG_imageExposure.iMode = 1;
                    maxShutter = ((CustomExposureData)comboBox_MaxShutter.SelectedItem).ExposureData;
                    minShutter = ((CustomExposureData)comboBox_MinShutter.SelectedItem).ExposureData;
                    m_GARNEMEX_PUCFG_imageExposure.iMaxShutter = maxShutter;
                    m_GARNEMEX_PUCFG_imageExposure.iMinShutter = minShutter;
                    // Auto mode sends a shutter range and a gain cap with the minimum gain fixed
                    // at 0; iShutter and iGain keep their received values.
                    m_GARNEMEX_PUCFG_imageExposure.iMaxGain = (int)numericUpDown_MaxGainLimited.Value*100;
                    m_GARNEMEX_PUCFG_imageExposure.iMinGain = 0;
                    break;
                //.3：快门优先  固定增益
                case 2:
                    // Combo position 2 is device mode 3; it uses the manual-shutter combo and the
                    // max-gain box.
                    m_GARNEMEX_PUCFG_imageExposure.iMode = 3;
                    exposure = ((CustomExposureData)comboBox_ManualShutter.SelectedItem).ExposureData;
                    m_GARNEMEX_PUCFG_imageExposure.iShutter = exposure;
                    m_GARNEMEX_PUCFG_imageExposure.iMaxGain = (int)numericUpDown_MaxGainLimited.Value*100;
                    m_GARNEMEX_PUCFG_imageExposure.iMinGain = 0;
                    break;
            }
            // Sent even when the video-input request above failed.
            IntPtr dataPtr2 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_ImageExposure)));
            Marshal.StructureToPtr(m_GARNEMEX_PUCFG_imageExposure, dataPtr2, false);
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuImageExposure(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentChannel.parent.id), m_currentChannel.channelNo, dataPtr2)) == false)
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("配置曝光参数失败"), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_TYPE_NORMAL);
                Marshal.FreeHGlobal(dataPtr2);
            }
        }


        /// <summary>
        /// Callback with the device's exposure settings: it rebuilds the three shutter lists,
        /// selects the mode and matches each received value to a list entry.
        /// </summary>
        public void onGetImageExposure(Channel channel, GARNEMEX_PUCFG_ImageExposure imageExposure)
        {
            if (m_currentChannel != channel)
            {
                return;
            }
            // Exposure is shown only while the capture tab is present, which onGetVideoIn
            // controls.
            if (m_globalParam.globalPage.puConfigChannel.IsTabPageExist(tabPageVideoCapture) == false)
            {
                    return;
            }
            // Kept so applyVideoIn can send back the fields the current mode does not edit.
            m_GARNEMEX_PUCFG_imageExposure = imageExposure;

            if (groupBox_imageExposure.Visible == false)
            {
                groupBox_imageExposure.Visible = true;
            }
            // The lists are cleared first so repeated callbacks do not stack duplicate entries.
            comboBox_ExposureMode.Items.Clear();
            comboBox_ManualShutter.Items.Clear();
            comboBox_MaxShutter.Items.Clear();
            comboBox_MinShutter.Items.Clear();

            #region 添加曝光模式
            string manualModel = MultiLanguage.ConvertString("PuConf_VideoIn", "strManualModel", "手动模式");
            string autoModel = MultiLanguage.ConvertString("PuConf_VideoIn", "strAutoModel", "自动曝光");
            string shutterModel = MultiLanguage.ConvertString("PuConf_VideoIn", "strShutterModel", "快门优先");

            string[] imageExposureMode = new string[] { manualModel, autoModel, shutterModel };
            for (int i = 0; i < imageExposureMode.Length; i++)
            {
                comboBox_ExposureMode.Items.Add(imageExposureMode[i]);
            }
            #endregion

            #region 添加手动快门和自动快门的最小快门
            // The manual and minimum shutter lists get all 36 values of iExposureData, in
            // ascending order.
            for (int i = 0; i < iExposureData.Length; i++)
            {
                CustomExposureData exposuerData = new CustomExposureData(iExposureData[i]);
                comboBox_ManualShutter.Items.Add(exposuerData);
                comboBox_MinShutter.Items.Add(exposuerData);
            }
            #endregion
            #region 当前的帧率。CMOS的曝光范围。添加自动模式的最大快门
            // The max-shutter list keeps only values not below the frame rate. Example: at 30 fps,
            // 25 is dropped and the list starts at 30.
            ArrayList arrayList = new ArrayList();
            int frameRate = m_globalParam.globalPage.puConfigChannel.GetMinFrameRate();
            // 25 is used when the channel page reports no positive frame rate.
            if (frameRate <= 0)
            {
                frameRate = 25;
            }
            for (int i = 0; i < iExposureData.Length; i++)
            {
                if (frameRate <= iExposureData[i])
                {
                    arrayList.Add(iExposureData[i]);
                }
            }
            foreach (int ayieldValue in arrayList)
            {
                CustomExposureData exposuerData = new CustomExposureData(ayieldValue);
                comboBox_MaxShutter.Items.Add(exposuerData);
            }
            #endregion

            // Setting SelectedIndex raises comboBox_ExposureMode_SelectedIndexChanged, which
            // enables the controls of that mode.
            switch (imageExposure.iMode)
            {
                // Case 0 has no body and falls through, so modes 0 and 1 map to the same combo
                // position.
                case 0:

                case 1:
                    comboBox_ExposureMode.SelectedIndex = imageExposure.iMode;
                    break;
                // Device mode 3 is shown at position 2, the third entry.
                case 3:
                    comboBox_ExposureMode.SelectedIndex = 2;
                    break;
                

                // An unknown device mode is shown as manual.
                default:
                    comboBox_ExposureMode.SelectedIndex = 0;
                    break;

            }
            #region 匹配设备的曝光参数与客户端的曝光值
            // Matches the received shutter to an entry; each list is ascending, so the insert
            // search below keeps it sorted.
            bool isExist = false;
            for (int i = 0; i < comboBox_ManualShutter.Items.Count; i++)
            {
                if (((CustomExposureData)comboBox_ManualShutter.Items[i]).ExposureData == imageExposure.iShutter)
                {
                    comboBox_ManualShutter.SelectedItem = comboBox_ManualShutter.Items[i];
                    isExist = true;
                    break;
                }
                
            }
            // If there is no exact match, the value is inserted before the first larger entry.
            // Example: 110 goes before 120 at index 7, between 100 and 120.
            if (!isExist)
            {
                for (int i = 0; i < comboBox_ManualShutter.Items.Count; i++)
                {
                    if (imageExposure.iShutter < ((CustomExposureData)comboBox_ManualShutter.Items[i]).ExposureData)
                    {
                        CustomExposureData exposuerData = new CustomExposureData(imageExposure.iShutter);
                        comboBox_ManualShutter.Items.Insert(i, exposuerData);
                        comboBox_ManualShutter.SelectedIndex = i;
                        isExist = true;
                        break;
                    }
                   
                }
                // A value larger than every entry is appended and selected at the end.
                if (!isExist)
                {
                    CustomExposureData exposureData = new CustomExposureData(imageExposure.iShutter);
                    comboBox_ManualShutter.Items.Add(exposureData);
                    comboBox_ManualShutter.SelectedIndex = comboBox_ManualShutter.Items.Count - 1;
                    isExist = true;
                }
            }
            // 匹配设备当前的最大快门与客户端的曝光值
            bool isExistMax = false;
            // Same exact, insert or append matching for the max shutter, against the list already
            // limited by frame rate.
            for (int i = 0; i < comboBox_MaxShutter.Items.Count; i++)
            {
                if (((CustomExposureData)comboBox_MaxShutter.Items[i]).ExposureData == imageExposure.iMaxShutter)
                {
                    comboBox_MaxShutter.SelectedItem = comboBox_MaxShutter.Items[i];
                    isExistMax = true;
                    break;
                }

            }
            if (!isExistMax)
            {
                for (int i = 0; i < comboBox_MaxShutter.Items.Count; i++)
                {
                    if (imageExposure.iMaxShutter < ((CustomExposureData)comboBox_MaxShutter.Items[i]).ExposureData)
                    {
                        CustomExposureData exposuerData = new CustomExposureData(imageExposure.iMaxShutter);
                        comboBox_MaxShutter.Items.Insert(i, exposuerData);
                        comboBox_MaxShutter.SelectedIndex = i;
                        isExistMax = true;
                        break;
                    }
                    
                }
                if (!isExistMax)
                {
                    CustomExposureData exposureData = new CustomExposureData(imageExposure.iMaxShutter);
                    comboBox_MaxShutter.Items.Add(exposureData);
                    comboBox_MaxShutter.SelectedIndex = comboBox_MaxShutter.Items.Count - 1;
                    isExistMax = true;
                }
            }
            // 匹配设备当前的最小快门与客户端的最小曝光值
            bool isExistMin = false;
            // Same matching for the min shutter, against the full list.
            for (int i = 0; i < comboBox_MinShutter.Items.Count; i++)
            {
                if (((CustomExposureData)comboBox_MinShutter.Items[i]).ExposureData == imageExposure.iMinShutter)
                {
                    comboBox_MinShutter.SelectedItem = comboBox_MinShutter.Items[i];
                    isExistMin = true;
                    break;
                }

            }
            if (!isExistMin)
            {
                for (int i = 0; i < comboBox_MinShutter.Items.Count; i++)
                {
                    if (imageExposure.iMinShutter < ((CustomExposureData)comboBox_MinShutter.Items[i]).ExposureData)
                    {
                        CustomExposureData exposuerData = new CustomExposureData(imageExposure.iMinShutter);
                        comboBox_MinShutter.Items.Insert(i, exposuerData);
                        comboBox_MinShutter.SelectedIndex = i;
                        isExistMin = true;
                        break;
                    }
                    
                }
                if (!isExistMin)
                {
                    CustomExposureData exposureData = new CustomExposureData(imageExposure.iMinShutter);
                    comboBox_MinShutter.Items.Add(exposureData);
                    comboBox_MinShutter.SelectedIndex = comboBox_MinShutter.Items.Count - 1;
                    isExistMin = true;
                }
            }
            //匹配设备当前的曝光的增益值
            if (imageExposure.iGain / 100 >= 0 && imageExposure.iGain / 100 <= 1000)
            {
                
                // Integer division by 100 reverses the ×100 used on write, so 1250 shows as 12 and
                // the remainder is dropped; values outside 0-1000 show as 0.
                numericUpDown_ManualGain.Value = imageExposure.iGain/100;
            }
            else
                numericUpDown_ManualGain.Value = 0;
            // 匹配设备当前的最大增益值
            if (imageExposure.iMaxGain/100 >= 0 && imageExposure.iMaxGain/100 <= 1000)
            {
                // Same scaling and range check for the max-gain cap.
                numericUpDown_MaxGainLimited.Value = imageExposure.iMaxGain/100;
            }
            else
                numericUpDown_MaxGainLimited.Value = 0;
            #endregion
        }

        /// <summary>
        /// Only .ico files can be picked; the chosen full path goes into the read-only box and is
        /// sent as szOSDIcon.
        /// </summary>
        private void buttonGetIconPath_Click(object sender, EventArgs e)
        {
            openFileDialogIconPath.Filter = "图标文件(*.ico)|*.ico";
            if (openFileDialogIconPath.ShowDialog() == DialogResult.OK)
            {
                textBoxShowIconPath.Text = openFileDialogIconPath.FileName;
            }
        }

        /// <summary>
        /// Callback with the device's snapshot settings: it shows or removes the snapshot tab and
        /// fills its controls.
        /// </summary>
        public void onGetPuSnapshotParam(Channel channel)
        {
            if (m_currentChannel != channel)
            {
                return;
            }
            // No device data removes the snapshot tab and skips loading.
            if (channel.snapshotParam.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigChannel.addTabPage(tabPageSnapshotParam);
            }
            else
            {
                m_globalParam.globalPage.puConfigChannel.removeTabPage(tabPageSnapshotParam);
                return;
            }
            // Only the first entry of deviceInfo is used.
            GARNEMEX_PUCFG_SnapshotParam snapshotParam = (GARNEMEX_PUCFG_SnapshotParam)channel.snapshotParam.deviceInfo[0];
            comboBoxNumericUpDown.Items.Clear();
            int count = 0;
            // Counts sizes up to the first entry with a zero width or height.
            while (snapshotParam.iImageSize.Length > count)
            {
                if (snapshotParam.iImageSize[count].iHeight == 0 || snapshotParam.iImageSize[count].iWidth == 0)
                {
                    break;
                }
                count++;
            }
            if (count > 0)
            {
                // Each size is both listed and cached in m_ImageSize, so applySnapshotParam can
                // send the same list back.
                for (int i = 0; i < count; i++)
                {
                    string strSize = snapshotParam.iImageSize[i].iWidth + " X "
                                  + snapshotParam.iImageSize[i].iHeight;
                    m_ImageSize[i].iHeight = snapshotParam.iImageSize[i].iHeight;
                    m_ImageSize[i].iWidth = snapshotParam.iImageSize[i].iWidth;
                    comboBoxNumericUpDown.Items.Add(strSize);
                }
                // A stored index past the listed sizes falls back to the first size.
                if (snapshotParam.iImageSizeIndex >= count)
                {
                    comboBoxNumericUpDown.SelectedIndex = 0;
                }
                else if (comboBoxNumericUpDown.Items.Count >= snapshotParam.iImageSizeIndex)
                {
                    comboBoxNumericUpDown.SelectedIndex = snapshotParam.iImageSizeIndex;
                }
                else
                {
                    return;
                }
            }

            // A quality outside the trackbar's 1-100 range stops loading here, and all later
            // controls keep their old values.
            if (snapshotParam.iQuality <= 0 || snapshotParam.iQuality > 100)
            {
                return;
            }
            trackBarQuality.Value = snapshotParam.iQuality;
            labelQuality.Text = snapshotParam.iQuality.ToString();

            // The picture count is clamped to the box's maximum so assigning Value cannot throw.
            numericUpDownPicCount.Value = Math.Min(snapshotParam.iSequencePicCount, numericUpDownPicCount.Maximum);
            numericUpDownInterval.Value = snapshotParam.iSequenceInterval;
            // The device value is divided by 1000 for the seconds box; for example 3500 shows as 3
            // and is later sent back as 3000.
            numericUpDownDelay.Value = snapshotParam.iSequenceDelay/1000;
            numericUpDown_MaxSequence.Value = snapshotParam.iMaxSequenceCount;

            // iOverlay is a bit mask: 1 time, 2 text, 4 GPS, 8 alarm, 16 channel name. Each box is
            // cleared and then set from its bit.
            checkBoxTime.Checked = false;
            if (1 == (snapshotParam.iOverlay & 1))
            {
                checkBoxTime.Checked = true;
            }
            checkBoxText.Checked = false;
            if (2 == (snapshotParam.iOverlay & 2))
            {
                checkBoxText.Checked = true;
            }
            checkBoxGps.Checked = false;
            if (4 == (snapshotParam.iOverlay & 4))
            {
                checkBoxGps.Checked = true;
            }
            checkBoxAlarm.Checked = false;
            if (8 == (snapshotParam.iOverlay & 8))
            {
                checkBoxAlarm.Checked = true;
            }
            checkBoxName.Checked = false;
            if (16 == (snapshotParam.iOverlay & 16))
            {
                checkBoxName.Checked = true;
            }
        }

        /// <summary>
        /// Builds a new snapshot struct from the controls and sends it. It returns false only when
        /// there is no session, channel or snapshot device; otherwise it returns true even if the
        /// SDK call failed.
        /// </summary>
        public bool applySnapshotParam()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentChannel == null || m_currentChannel.snapshotParam.DeviceCount == 0)
            {
                return false;
            }

            // A fresh struct is built, so only the fields set below are sent; iImageSize must hold
            // 8 entries to match the marshalled layout.
            GARNEMEX_PUCFG_SnapshotParam snapshotParam = new GARNEMEX_PUCFG_SnapshotParam();
            snapshotParam.iImageSize = new GARNEMEX_ImageSize[8];
            // The cached sizes are copied back in list order, and the selected index points into
            // that list.
            if (comboBoxNumericUpDown.Items.Count > 0)
            {
                for (int i = 0; i < comboBoxNumericUpDown.Items.Count; i++)
                {
                    snapshotParam.iImageSize[i].iHeight = m_ImageSize[i].iHeight;
                    snapshotParam.iImageSize[i].iWidth = m_ImageSize[i].iWidth;
                }
                snapshotParam.iImageSizeIndex = comboBoxNumericUpDown.SelectedIndex;
            }
            else
            {
                snapshotParam.iImageSizeIndex = 0;
            }

            snapshotParam.iQuality = trackBarQuality.Value;
            // Seconds become the device value; the box maximum of 2147483 keeps ×1000 within int
            // (2147483000).
            snapshotParam.iSequenceDelay = (int)numericUpDownDelay.Value*1000;
            snapshotParam.iSequenceInterval = (int)numericUpDownInterval.Value;
            snapshotParam.iSequencePicCount = (int)numericUpDownPicCount.Value;
            snapshotParam.iMaxSequenceCount = (int)numericUpDown_MaxSequence.Value;

            // Rebuilds the overlay mask from the check boxes; for example time and GPS give 1 | 4
            // = 5.
            snapshotParam.iOverlay = 0;
            if (checkBoxTime.Checked)
            {
                snapshotParam.iOverlay = snapshotParam.iOverlay | 1;
            }
            if (checkBoxText.Checked)
            {
                snapshotParam.iOverlay = snapshotParam.iOverlay | 2;
            }
            if (checkBoxGps.Checked)
            {
                snapshotParam.iOverlay = snapshotParam.iOverlay | 4;
            }
            if (checkBoxAlarm.Checked)
            {
                snapshotParam.iOverlay = snapshotParam.iOverlay | 8;
            }

            if (checkBoxName.Checked)
            {
                snapshotParam.iOverlay = snapshotParam.iOverlay | 16;
            }

            // Marshalled to unmanaged memory for the native call; the last argument is passed as
            // IntPtr.Zero.
            IntPtr dataPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_SnapshotParam)));
            Marshal.StructureToPtr(snapshotParam, dataPtr, false);
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuSnapshotParam(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentChannel.parent.id), m_currentChannel.channelNo, dataPtr, IntPtr.Zero)) == false)
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("配置抓拍设置失败"), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_TYPE_NORMAL);
                Marshal.FreeHGlobal(dataPtr);
            }
            return true;
        }

        /// <summary>
        /// Keeps the number next to the trackbar in step while the user drags it.
        /// </summary>
        private void trackBarQuality_Scroll(object sender, EventArgs e)
        {
            labelQuality.Text = trackBarQuality.Value.ToString();
        }
        /// <summary>
        /// 当界面语言改变时，切换各个控件中的文字
        /// </summary>
        public virtual void ChangeLanguage()
        {
            // Translates the controls and fonts first, so the tooltips below carry the translated
            // text.
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);

            // These labels have fixed widths, so each tooltip shows the full text in case it is
            // cut off.
            toolTip1.SetToolTip(labelFPSMax, labelFPSMax.Text);
            toolTip1.SetToolTip(label18, label18.Text);
            toolTip1.SetToolTip(label21, label21.Text);
            toolTip1.SetToolTip(label27, label27.Text);
            toolTip1.SetToolTip(label47, label47.Text);
            toolTip1.SetToolTip(label52, label52.Text);
            toolTip1.SetToolTip(label4, label4.Text);
            toolTip1.SetToolTip(label43, label43.Text);
            toolTip1.SetToolTip(label_MaxSequence, label_MaxSequence.Text);
            toolTip1.SetToolTip(label22, label22.Text);
        }

        /// <summary>
        /// Refills the size list for the chosen scan type and stores the choice in
        /// iVideoFormatIndex.
        /// </summary>
        private void comboBoxCaptureType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Auto is recognised by its item text, which is never translated.
            if (comboBoxCaptureType.SelectedItem.ToString() == "Auto")
            {
                comboBoxVideoSize.Enabled = false;
                String[] strings = new string[1]{"Auto"};
                AddListToComboBox.AddListComboBox(strings, 1, comboBoxVideoSize);

                comboBoxVideoSize.SelectedIndex = 0;
                textBoxFPSMax.Text = "Auto";
                // -1 is the value onGetVideoIn and showVideoType treat as Auto.
                m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex = -1;
               
            }
            else
            {
                comboBoxVideoSize.Enabled = true;
                // The FPS box shows 0 until a size is selected and the size handler fills in the
                // real value.
                comboBoxVideoSize.Items.Clear();
                textBoxFPSMax.Text = "0";
                m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex = comboBoxCaptureType.SelectedIndex;
                // Up to 8 sizes, stopping at the first entry with a zero width or height.
                String[] sizeList = new String[8];
                int i = 0;
                for (; i < 8; i++)
                {
                    if (m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[comboBoxCaptureType.SelectedIndex].stImageSize[i].iHeight == 0 || m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[comboBoxCaptureType.SelectedIndex].stImageSize[i].iWidth == 0)
                    {
                        break;
                    }
                    sizeList[i] = m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[comboBoxCaptureType.SelectedIndex].stImageSize[i].iWidth.ToString() + "x" + m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[comboBoxCaptureType.SelectedIndex].stImageSize[i].iHeight.ToString();
                }
                // A format with no sizes leaves the size list empty and the format index already
                // stored.
                if (i == 0)
                {
                    return;
                }
                AddListToComboBox.AddListComboBox(sizeList, i, comboBoxVideoSize);

                // Selecting the stored size raises comboBoxVideoSize_SelectedIndexChanged, which
                // shows that size's maximum FPS.
                comboBoxVideoSize.SelectedIndex = m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[comboBoxCaptureType.SelectedIndex].iIndex;
            }
        }

        /// <summary>
        /// Stores the chosen size in the active format and shows its maximum FPS from the matching
        /// iFPSMax slot.
        /// </summary>
        private void comboBoxVideoSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In Auto mode iVideoFormatIndex is -1, so indexing stVideoFormat with it is avoided.
            if (comboBoxCaptureType.SelectedItem.ToString() == "Auto")
            {
                return;
            }
            // Depends on the capture-type handler having set iVideoFormatIndex to the selected
            // format first.
            m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex].iIndex = comboBoxVideoSize.SelectedIndex;
            textBoxFPSMax.Text = m_GARNEMEX_PUCFG_VideoIn.stVideoFormat[m_GARNEMEX_PUCFG_VideoIn.iVideoFormatIndex].iFPSMax[comboBoxVideoSize.SelectedIndex].ToString();
        }
        // 各项叠加的X,Y坐标和文字大小
        private void video_Overlay_Time()
        {
            // Passes the time overlay's display text, split char, position and font size to the
            // preview window.
            string strformat = comboBoxShowTimeFormat.Text;
            int time_size = (int)numericUpDownTimeFontSize.Value;
            string splitChar = comboBoxShowTimeSplitChar.Text;
            int xPos = (int)numericUpDownTimeXPos.Value;
            int yPos = (int)numericUpDownTimeYPos.Value;

            showpreview.setlabelTime(strformat, splitChar, xPos, yPos, time_size);
        }

        /// <summary>
        /// Passes the GPS overlay's position and font size to the preview window.
        /// </summary>
        private void Gps_overlay_Time()       //GPS
        {
            int xGpsPos = (int)numericUpDownGPSXPos.Value;
            int yGpsPos = (int)numericUpDownGPSYPos.Value;
            int gpsFontSize = (int)numericUpDownGPSFontSize.Value;
            showpreview.setLabelGps(xGpsPos, yGpsPos, gpsFontSize);
        }

        /// <summary>
        /// Passes the channel-name overlay's position and font size to the preview window.
        /// </summary>
        private void channel_overlay_Time()       //通道名
        {
            int xChannelPos = (int)numericUpDownNameXPos.Value;
            int yChannelPos = (int)numericUpDownNameYPos.Value;
            int channelFontSize = (int)numericUpDownNameFontSize.Value;
            showpreview.setLabelChannel(xChannelPos, yChannelPos, channelFontSize);
        }
       
       

        /// <summary>
        /// Opens the preview and places the title, time, GPS and channel-name overlays using the
        /// values now on the tab.
        /// </summary>
        private void button_show_word_Click(object sender, EventArgs e)
        {
            // The preview reports dragged positions through these events, and the handlers below
            // write them into the position boxes.
            showpreview.HandlePointGps += showpreview_HandlePointGps;
            showpreview.HandlePointChannel += showpreview_HandlePointChannel;
            showpreview.HandlePointWord += showpreview_HandlePointWord;
            showpreview.HandlePointTime += showpreview_HandlePointTime;

            // Shown before the labels are set, so the one preview instance is reused and updated
            // in place.
            showpreview.Show();
           
            string strTitle = tNumEditBoxTitle.Text;
            int textSize = (int)numericUpDownTitleFontSize.Value;
            int xPos = (int)numericUpDownTitleXPos.Value;
            int yPos = (int)numericUpDownTitleYPos.Value;
            
            // The title uses the same text, position and size fields that applyVideoIn sends.
            showpreview.setLabelTitle(strTitle,xPos, yPos, textSize);    // 标题  
            video_Overlay_Time();                //视频叠加时间

            Gps_overlay_Time();                 //叠加GPS

            channel_overlay_Time();              //叠加通道
           
        }

        /// <summary>
        /// Negative coordinates from the preview are clamped to 0 because the boxes start at 0.
        /// </summary>
        private void showpreview_HandlePointWord(object sender, int curX, int curY)
        {
            // For example, a drop at (-5, 40) is stored as (0, 40).
            if (curX <= 0) curX = 0;
            if (curY <= 0) curY = 0;
            numericUpDownTitleXPos.Value = curX;
            numericUpDownTitleYPos.Value = curY;
        }
        private void showpreview_HandlePointTime(object sender, int curX, int curY)
        {
            if (curX <= 0) curX = 0;
            if (curY <= 0) curY = 0;

            numericUpDownTimeXPos.Value = curX;
            numericUpDownTimeYPos.Value = curY;

        }
        private void showpreview_HandlePointGps(object sender, int curX, int curY)
        {
            if (curX <= 0) curX = 0;
            if (curY <= 0) curY = 0;
            numericUpDownGPSXPos.Value = curX;
            numericUpDownGPSYPos.Value = curY;
        }
        private void showpreview_HandlePointChannel(object sender, int curX, int curY)
        {
            if (curX <= 0) curX = 0;
            if (curY <= 0) curY = 0;
            numericUpDownNameXPos.Value = curX;
            numericUpDownNameYPos.Value = curY;
        }

        /// <summary>
        /// Runs the translation again once the control is loaded.
        /// </summary>
        private void PuConf_VideoIn_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }
        /// <summary>
        /// Enables only the inputs that applyVideoIn reads for the selected mode.
        /// </summary>
        private void comboBox_ExposureMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBox_ExposureMode.SelectedIndex)
            {
                case 0:
                    comboBox_ManualShutter.Enabled = true;
                    numericUpDown_ManualGain.Enabled = true;
                    comboBox_MaxShutter.Enabled = false;
                    comboBox_MinShutter.Enabled = false;
                    numericUpDown_MaxGainLimited.Enabled = false;
                    break;
                case 1:
                    comboBox_ManualShutter.Enabled = false;
                    numericUpDown_ManualGain.Enabled = false;
                    comboBox_MaxShutter.Enabled = true;
                    comboBox_MinShutter.Enabled = true;
                    numericUpDown_MaxGainLimited.Enabled = true;
                    break;
                // Shutter priority uses the manual shutter and the max-gain cap but not the manual
                // gain.
                case 2:
                    comboBox_ManualShutter.Enabled = true;
                    numericUpDown_ManualGain.Enabled = false;
                    comboBox_MaxShutter.Enabled = false;
                    comboBox_MinShutter.Enabled = false;
                    numericUpDown_MaxGainLimited.Enabled = true;
                    break;
                default:
                    break;
            }
        }
    }
}
