/*
 * Adjusts a channel's video colour settings, follows device-list searches, paints the video tree
 * and handles the tree's menus. getVideoInParam checks the chosen channel node, disables the
 * sliders and asks the device for its video-input config; onGetVideoColorCtl takes the reply into
 * m_GARNEMEX_PUCFG_VideoIn and m_IPC_list and enables the sliders. btn_VideoParamApply_Click
 * writes the slider values back, copies the IP channel lists into unmanaged buffers and sends the
 * struct, and onSetVideoColorCtl frees those lists when the result arrives. The rest mostly passes
 * personal-list and propaganda-form events on to m_globalParam.personnalList and
 * m_formPropagandaUA.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using SmartEyeManager;
using SelraRix;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections;

namespace EvneTra
{
    public partial class VideoReviewControl : UserControl
    {
        #region delegate
        public delegate void DeleTreeViewOperate();
        /// <summary>
        /// treeViewVideo_DrawNode compares a channel node's ForeColor with this value and draws
        /// matching channels in bold green.
        /// </summary>
        public static Color ACTIVE_COLOR = Color.Green;
        public static Color DEFAULT_COLOR = Color.Black;
        #endregion delegate


        #region Function - video parameter set menu item

        #region video param set menu item click callback

        /// <summary>
        /// Keeps the received struct and raw lists for the next apply, but loads only the stVCC[0]
        /// values into the four sliders. Each value has to lie within its TrackBar's Minimum and
        /// Maximum, or setting Value throws. The sliders are enabled at the end, so they stay off
        /// from the request until a reply arrives.
        /// </summary>
        public void onGetVideoColorCtl(SelraRix.CuSession.Channel channel, GARNEMEX_PUCFG_VideoIn videoInParam, byte[][] list)
        {
            m_GARNEMEX_PUCFG_VideoIn = videoInParam;
            // m_IPC_list[0] holds the connect-list bytes and m_IPC_list[1] the find-list bytes;
            // btn_VideoParamApply_Click copies each into unmanaged memory.
            m_IPC_list = list;
            m_tb_lighteness.Value = m_GARNEMEX_PUCFG_VideoIn.stVCC[0].cBrightness;
            m_tb_contrast.Value = m_GARNEMEX_PUCFG_VideoIn.stVCC[0].cContrast;
            m_tb_hue.Value = m_GARNEMEX_PUCFG_VideoIn.stVCC[0].cHue;
            m_tb_saturation.Value = m_GARNEMEX_PUCFG_VideoIn.stVCC[0].cSaturation;
            changeEnableStatus(true);
        }

        #endregion video param set menu item click callback

        #region video param set operate

        /// <summary>
        /// 获取视频颜色参数
        /// </summary>                               
        private void getVideoInParam(TreeNodeInType node)
        {
            // Any return before disableVideoParamSet leaves the sliders and any loaded values as
            // they are.
            if (node == null)
            {
                return;
            }

            if (node.type != TreeNodeInType.Type.Channel)  // 通道节点
            {
                return;
            }

            // Sliders that are already enabled for this same node hold values that were loaded or
            // edited, so a second request for the node is skipped.
            if (m_tb_contrast.Enabled && node == m_Node)
            {
                return;
            }


            // The sliders are turned off before the checks below. A node that fails any later
            // check therefore leaves them disabled rather than showing values of the previous
            // channel.
            disableVideoParamSet();


            // The parent node's Name names the device and the node's Tag has to hold a boxed int
            // channel number, or the cast throws.
            SelraRix.CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSession.session,node.Parent.Name, (int)node.Tag);

            if(channel == null)
            {
                return;
            }
            if (false == channel.beginTrans)
            {
                return;
            }

            if(false== channel.video){
                return;
            }

            SelraRix.CuDialog.Dialog dialog = m_globalParam.garnemexDialog.getDialog(channel,SelraRix.CuDialog.EDlgOpenType.DLGTYPE_UNKNOWN);
            if (dialog == null)
			{
			    return;
			}
			if (false == dialog.channel.beginTrans)
			{
			    return;
			}

			if (channel.parent.onlineStatus == false)
			{
			    return;
			}

            // m_Node is set only after every check passes, and btn_VideoParamApply_Click sends the
            // settings to this node.
            m_Node = node;
            // The request returns nothing here. The sliders show values only once
            // onGetVideoColorCtl is called with the device's config.
            BVSDKAdapter.ManagedLayer_CuGetPuVideoIn(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(node.Parent.Name), (int)node.Tag);

        }



        /// <summary>
        /// m_tb_contrast.Enabled serves as the state of the whole group: a call asking for the
        /// state it already has changes nothing. Disabling also hides the apply indicator, while
        /// enabling leaves it as it was.
        /// </summary>
        private void changeEnableStatus(bool isEnable)
        {
            if (m_tb_contrast.Enabled == isEnable)
            {
                return;
            }
            else
            {
                m_tb_lighteness.Enabled = isEnable;
                m_tb_hue.Enabled = isEnable;
                m_tb_saturation.Enabled = isEnable;
                m_tb_contrast.Enabled = isEnable;
                btn_VideoParamApply.Enabled = isEnable;
                if (!isEnable)
                {
                    pictureBoxApply.Visible = false;
                }

            }

        }


        /// <summary>
        /// Refreshes all four value labels whichever slider changed. D3 pads to three digits, so a
        /// value of 7 shows as "(007)" and 128 as "(128)". The hue value goes to m_lab_rgb_value.
        /// </summary>
        private void m_tb_lighteness_ValueChanged(object sender, EventArgs e)
        {
            m_lab_lighteness_value.Text = String.Format("({0:D3})", m_tb_lighteness.Value); ;
            m_lab_rgb_value.Text = String.Format("({0:D3})", m_tb_hue.Value); ;
            m_lab_saturation_value.Text = String.Format("({0:D3})", m_tb_saturation.Value); ;
            m_lab_contrast_value.Text = String.Format("({0:D3})", m_tb_contrast.Value); ;
        }


        private void btn_VideoParamApply_Click(object sender, EventArgs e)
        {
            // The indicator stays visible and the button stays disabled until onSetVideoColorCtl
            // reports the result.
            pictureBoxApply.Visible = true;
            btn_VideoParamApply.Enabled = false;
            // Both stVCC entries get the same slider value. The byte cast keeps only the low 8
            // bits, so an out-of-range 300 would become 44; sliders confined to 0–255 pass through
            // unchanged.
            m_GARNEMEX_PUCFG_VideoIn.stVCC[0].cBrightness = m_GARNEMEX_PUCFG_VideoIn.stVCC[1].cBrightness = (byte)m_tb_lighteness.Value;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[0].cContrast = m_GARNEMEX_PUCFG_VideoIn.stVCC[1].cContrast = (byte)m_tb_contrast.Value;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[0].cHue = m_GARNEMEX_PUCFG_VideoIn.stVCC[1].cHue = (byte)m_tb_hue.Value;
            m_GARNEMEX_PUCFG_VideoIn.stVCC[0].cSaturation = m_GARNEMEX_PUCFG_VideoIn.stVCC[1].cSaturation = (byte)m_tb_saturation.Value;

            IntPtr ptrIPC_Connect = IntPtr.Zero;
            IntPtr ptrIPC_Find = IntPtr.Zero;
            // Only entries whose option value is 3 carry IP channel lists that must be passed by
            // pointer; every other entry is sent as received.
            for (int i = 0; i < m_GARNEMEX_PUCFG_VideoIn.stChannelDevConnectCfg.szChannelConnectTypeOption.Length; i++)
            {
                int iOptionType = m_GARNEMEX_PUCFG_VideoIn.stChannelDevConnectCfg.szChannelConnectTypeOption[i];
                if (iOptionType == 3)
                {
                    // The config is edited in a local variable and written back into stParam[i]
                    // further down, so the change lands in the struct that gets marshalled.
                    GARNEMEX_PUCFG_IPChannelConfig newParam = m_GARNEMEX_PUCFG_VideoIn.stChannelDevConnectCfg.stParam[i].stIPChannelConfig;
                    // Reset for each entry, so a count of zero gives IntPtr.Zero and never a
                    // pointer left from an earlier entry.
                    ptrIPC_Connect = IntPtr.Zero;
                    ptrIPC_Find = IntPtr.Zero;
                    if (newParam.iIPChannelConnectCount > 0)
                    {
                        // Buffer size is the native size of one GARNEMEX_PUCFG_IPChannelInfo times the
                        // count, e.g. a 100-byte entry with 4 connections gives 400 bytes;
                        // m_IPC_list[0] must hold at least that many bytes or Marshal.Copy throws.
                        ptrIPC_Connect = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo)) * newParam.iIPChannelConnectCount);
                        System.Runtime.InteropServices.Marshal.Copy(m_IPC_list[0], 0, ptrIPC_Connect, System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo)) * newParam.iIPChannelConnectCount);
                    }
                    if (newParam.iIPChannelFindCount > 0)
                    {
                        ptrIPC_Find = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo)) * newParam.iIPChannelFindCount);
                        // The find list is copied from m_IPC_list[1] by the same rule: its byte
                        // array must be at least entry size times iIPChannelFindCount long.
                        System.Runtime.InteropServices.Marshal.Copy(m_IPC_list[1], 0, ptrIPC_Find, System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo)) * newParam.iIPChannelFindCount);
                    }
                    // Both pointers are always replaced, so the result callback frees only blocks
                    // allocated here; an empty list is passed as IntPtr.Zero.
                    newParam.pstIPChannelConnectList = ptrIPC_Connect;
                    newParam.pstIPChannelFindList = ptrIPC_Find;

                    m_GARNEMEX_PUCFG_VideoIn.stChannelDevConnectCfg.stParam[i].stIPChannelConfig = newParam;
                }
            }
            
            // The whole struct, holding the list pointers just set, is copied into a fresh
            // unmanaged block. fDeleteOld is false because the block held no earlier structure.
            IntPtr ptrPUVideoIn = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_PUCFG_VideoIn)));
            System.Runtime.InteropServices.Marshal.StructureToPtr(m_GARNEMEX_PUCFG_VideoIn, ptrPUVideoIn, false);


            // Sends to m_Node, which getVideoInParam sets, so an apply before any successful load
            // would use a null m_Node and throw.
            BVSDKAdapter.ManagedLayer_CuSetPuVideoIn(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_Node.Parent.Name), (int)m_Node.Tag, ptrPUVideoIn);


        }

        /// <summary>
        /// Shorthand for turning the colour controls off; getVideoInParam uses it before each new
        /// request.
        /// </summary>
        private void disableVideoParamSet()
        {
            changeEnableStatus(false);
        }

        public void onSetVideoColorCtl(bool result, GARNEMEX_PUCFG_VideoIn pUCFG_VideoIn)
        {
            // Releases the IP channel lists allocated on apply. It reads the pointers from
            // m_GARNEMEX_PUCFG_VideoIn, so this has to run before the failure path below replaces that
            // struct.
            for (int i = 0; i < m_GARNEMEX_PUCFG_VideoIn.stChannelDevConnectCfg.szChannelConnectTypeOption.Length; i++)
            {
                int iOptionType = m_GARNEMEX_PUCFG_VideoIn.stChannelDevConnectCfg.szChannelConnectTypeOption[i];
                if (iOptionType == 3)
				{
					GARNEMEX_PUCFG_IPChannelConfig newParam = m_GARNEMEX_PUCFG_VideoIn.stChannelDevConnectCfg.stParam[i].stIPChannelConfig;
                    if (newParam.pstIPChannelConnectList != IntPtr.Zero)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(newParam.pstIPChannelConnectList);
                    }

                    if (newParam.pstIPChannelFindList != IntPtr.Zero)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(newParam.pstIPChannelFindList);
                    }
				}

            }

            // Whatever the result, the indicator is hidden and the button turned back on so the
            // user can apply again.
            pictureBoxApply.Visible = false;
            btn_VideoParamApply.Enabled = true;
            // On failure the sliders are reloaded from pUCFG_VideoIn, putting the user's edits
            // aside; on success the edited values stay on screen. Because the sliders are still
            // enabled here, onGetVideoColorCtl's enabling call changes nothing.
            if (!result)
            {
                // The current list is passed back so m_IPC_list stays usable for a later apply.
                onGetVideoColorCtl(null, pUCFG_VideoIn, m_IPC_list);
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// 响应【手动刷新】按钮的单击事件
        /// </summary>
        public void OnBeginOneSearchManual()
        {
            // The refresh menu item stays disabled for the length of the search;
            // OnFinshOneSearchManual and OnSearchTimeout turn it back on.
            if (VideoReview_SessionMenu_Refresh.Enabled)
            {
                VideoReview_SessionMenu_Refresh.Enabled = false;
            }

            loadPuListControl.BegeinOneSearch();
            m_findTreeNode.OnBeginOneSearcuPuList();
        }

        /// <summary>
        /// 设备列表检索结束时调用。此时应该完成界面的一些使能功能
        /// </summary>
        public void OnFinshOneSearchManual()
        {
            if (!VideoReview_SessionMenu_Refresh.Enabled)
            {
                VideoReview_SessionMenu_Refresh.Enabled = true;
            }
            // Ends the progress display first, then fills in the loaded and total counts taken
            // from the manual search.
            loadPuListControl.FinishOneSearch();


            SetDeviceCountLoaded(m_globalParam.m_SearchPuListManual.LoadedDeviceCount);
            SetDeviceCountAll(m_globalParam.m_SearchPuListManual.AllDeviceCount);

            m_findTreeNode.OnFinishOneSearchPuList();
        }

        /// <summary>
        /// 在线检索设备列表函数结束时调用此函数
        /// </summary>
        public void OnFinishSearchPuListOnline()
        {
            // onSessionConnectOk runs only while the attended conference list has not been
            // obtained, so a later search ending does not repeat it.
            if (!m_globalParam.conferenceLeft.HasGetAttendConfList)
            {
                m_globalParam.conferenceLeft.onSessionConnectOk(m_globalParam.garnemexSession.DefaultSession);
            }
        }

        /// <summary>
        /// 设置加载的设备数量(此时加载的设备数量不知，检索到的数量即为加载的设备数量，暂时用作临时数)
        /// </summary>
        public void SetDeviceCountLoaded(int iLoadedCount)
        {
            // Passes the count to loadPuListControl, which shows it.
            loadPuListControl.SetLoadedDeviceCount(iLoadedCount);
        }

        /// <summary>
        /// 设置应该加载的设备数量
        /// </summary>
        public void SetDeviceCountAll(int iAllCount)
        {
            loadPuListControl.SetAllDeviceCount(iAllCount);
        }

        /// <summary>
        /// A search being supported also tells m_findTreeNode that a search pass has ended.
        /// </summary>
        public void OnSupportSearch()
        {
            loadPuListControl.SupportSearch();
            m_findTreeNode.OnFinishOneSearchPuList();
        }

        public void OnUnsupportSearch()
        {
            loadPuListControl.NotSupportSearch();
        }

        /// <summary>
        /// Clean-up as in OnFinshOneSearchManual, but without updating the device counts, followed
        /// by a warning box.
        /// </summary>
        public void OnSearchTimeout()
        {
            if (!VideoReview_SessionMenu_Refresh.Enabled)
            {
                VideoReview_SessionMenu_Refresh.Enabled = true;
            }
            loadPuListControl.FinishOneSearch();
            m_findTreeNode.OnFinishOneSearchPuList();
            String str = MultiLanguage.ConvertString("LoadPuList", "LoadTimeout", "批量检索设备超时");
            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(str), CuToInterface.SHOW_MSG_TYPE.SHOW_WARN);
        }

        /// <summary>
        /// 关键字搜索设备（批量检索）完毕
        /// </summary>
        /// <param name="keyWord">当前关键字</param>
        public void OnFinishKeywordSearch(String keyWord)
        {
            String str = String.Empty;
            String word = MultiLanguage.ConvertString("LoadPuList", "Key", "关键字");
            String strFinish = MultiLanguage.ConvertString("LoadPuList", "KeyWordFinish", "没有检索到或者检索完毕");
            // With keyword "cam" the message is the keyword label, the quoted "cam" and the finish
            // text; a null or empty keyword gives the finish text alone.
            if (keyWord != null && keyWord.Length > 0)
            {
                str = word + " \"" + keyWord + "\" " + strFinish;
            }
            else
            {
                str = strFinish;
            }
            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(str), CuToInterface.SHOW_MSG_TYPE.SHOW_WARN);
        }
        #region function: draw treeview



        /// <summary>
        /// Owner-draw handler: draws the selection background and the node text itself, chosen by
        /// node depth, node type and colour. A node whose text is null or empty is not drawn at
        /// all.
        /// </summary>
        private void treeViewVideo_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.Node == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }

            Font nodeFont = treeViewVideo.Font;
            // Exact equality means only a state of Selected plus Focused with no other flags gets
            // the dark fill. A selected node without focus falls to the next branch and gets the
            // light fill.
            if (e.State == (TreeNodeStates.Selected | TreeNodeStates.Focused))
            {
                Brush selectedBrush1 = new SolidBrush(Color.FromArgb(4, 127, 222)); //暗蓝色

                e.Graphics.FillRectangle(selectedBrush1, e.Node.Bounds);
            }
            else if (e.Node == treeViewVideo.SelectedNode)
            {
                Brush selectedBrush1 = new SolidBrush(Color.FromArgb(0, 180, 255)); //浅蓝色
                e.Graphics.FillRectangle(selectedBrush1, e.Node.Bounds);
            }



            //findNode添加标记字符串
            string flag = "[|]";
            // Split uses each of the three characters '[', '|' and ']' as a separator and drops
            // empty parts. "A[B]" gives ["A","B"], while plain "Cam1" gives one part, so the part
            // count tells the two layouts apart.
            char[] charArry = flag.ToCharArray();
            string[] strArry = e.Node.Text.Split(charArry, StringSplitOptions.RemoveEmptyEntries);

            SizeF stringSize = new SizeF();
            stringSize = e.Graphics.MeasureString(strArry[0], nodeFont);
            PointF nodePoint;

            // Centres the text vertically: with bounds 18 high and a string 12 high, the text
            // starts 3 pixels below the top.
            nodePoint = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + ((e.Node.Bounds.Height - stringSize.Height) / 2));

            // A two-part node draws its first part in black and its second in gray right after it,
            // pulled 5 pixels left. This happens only when the node sits further right than its
            // parent, so a root node with two parts draws no text.
            if (strArry.Length > 1)//为搜索node时
            {
                if (e.Node.Parent != null && e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    e.Graphics.DrawString(strArry[0], nodeFont, Brushes.Black, nodePoint);
                    e.Graphics.DrawString(strArry[1], nodeFont, Brushes.Gray, new PointF(e.Node.Bounds.Left + stringSize.Width - 5, e.Node.Bounds.Top + ((e.Node.Bounds.Height - stringSize.Height) / 2)));
                }
            }
            else
            {
                {
                    // A root node's text is drawn only when its bounds start right of x = 0.
                    if (e.Node.Parent == null)
                    {
                        if (e.Node.Bounds.X > 0)
                        {
                            e.Graphics.DrawString(strArry[0], nodeFont, Brushes.Black, nodePoint);
                        }
                    }
                }

                if (e.Node.Parent != null)
                {
                    // A child is drawn only when it starts right of its parent. The cast that
                    // follows needs every such child to be a TreeNodeInType, or it throws
                    // InvalidCastException.
                    if (e.Node.Parent.Bounds.X < e.Node.Bounds.X)
                    {
                        TreeNodeInType treeNode = (TreeNodeInType)e.Node;

                        if (treeNode.type == TreeNodeInType.Type.Pu)
                        {
                            e.Graphics.DrawString(strArry[0], nodeFont, Brushes.Gray, nodePoint);
                        }
                        else if (treeNode.type == TreeNodeInType.Type.Channel)
                        {
                            // An active channel is drawn with a bold SimSun 9 font, so the text is
                            // measured and centred again because the bold metrics differ.
                            if (treeNode.ForeColor == ACTIVE_COLOR)
                            {
                                nodeFont = new Font("SimSun", 9, FontStyle.Bold);
                                stringSize = e.Graphics.MeasureString(strArry[0], nodeFont);
                                nodePoint = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + ((e.Node.Bounds.Height - stringSize.Height) / 2));
                                e.Graphics.DrawString(strArry[0], nodeFont, Brushes.Green, nodePoint);
                            }
                            else
                            {
                                e.Graphics.DrawString(strArry[0], nodeFont, Brushes.Black, nodePoint);
                            }
                        }
                        else
                        {
                            e.Graphics.DrawString(strArry[0], nodeFont, Brushes.Black, nodePoint);
                        }
                    }
                }



            }
        }
        #endregion

        #region function: treeView menu click




        /// <summary>
        /// Handles both front-end sound-record items: sender decides whether recording starts or
        /// stops. It needs a logged-in default session and a current node whose parent names the
        /// device.
        /// </summary>
        private void tsmiPuSoundRecord_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            SelraRix.CuSession.Channel thisChanel = null;
            if (menuItem == null) return;
            if (m_globalParam == null || m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                string str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NOT_LOGIN_SERVER", "未登录服务器");
                if (m_globalParam.cuToInterface != null)
                {
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(str), CuToInterface.SHOW_MSG_TYPE.SHOW_WARN);
                }
                return;
            }
            

            if (m_currentNode != null && m_currentNode.Parent != null)
            {
                // The channel number comes from the node's Name, so a Name that is not a whole
                // number makes Int32.Parse throw FormatException.
                thisChanel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Parent.Name, Int32.Parse(m_currentNode.Name));
            }

            if (null == thisChanel)
            {
                string str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "FAIL", "失败");
                if (m_globalParam.cuToInterface != null)
                {
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(menuItem.Text + str + "."), CuToInterface.SHOW_MSG_TYPE.SHOW_WARN);
                }
                return;
            }
            // The mode is set before the start or stop call; the Begin item's check mark then
            // shows whether recording is on.
            m_globalParam.difVideoAudio = BVSDKAdapter.EDifVideoAudio.EDifVideoAudio_FrontVideoSound;
            if (menuItem == tsmiPuSoundRecordBegin)
            {
                m_globalParam.CuAdapter.PuManualRemoteSoundRecord(thisChanel, true);
                thisChanel.soudRecordStatus = BVSDKAdapter.SOUDRECORDSTATUS.BEGINSOUND;
                tsmiPuSoundRecordBegin.Checked = true;
            }
            else if (menuItem == tsmiPuSoundRecordEnd)/* "收声音（前端）结束"*/
            {
                m_globalParam.CuAdapter.PuManualRemoteSoundRecord(thisChanel, false);
                thisChanel.soudRecordStatus = BVSDKAdapter.SOUDRECORDSTATUS.ENDSOUND;
                tsmiPuSoundRecordBegin.Checked = false;
            }
        }

        /// <summary>
        /// Local counterpart of tsmiPuSoundRecord_Click: it sets the audio-only mode, calls
        /// BvManualRemoteSoundRecord and reports errors in a Windows message box. m_currentNode and
        /// its parent have to be set before this runs.
        /// </summary>
        private void VideoReview_ChannelMenu_RemoteSoundRecord_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripMenuItem menuItem = sender as System.Windows.Forms.ToolStripMenuItem;
            SelraRix.CuSession.Channel thisChanel = null;
            if (menuItem == null) return;
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                string str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NOT_LOGIN_SERVER", "未登录服务器");
                CuToInterface.showWinMsgBox(str, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            thisChanel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Parent.Name, Int32.Parse(m_currentNode.Name));
            if (null == thisChanel)
            {
                string str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "FAIL", "失败");
                CuToInterface.showWinMsgBox(menuItem.Text + str + ".", MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }


            m_globalParam.difVideoAudio = BVSDKAdapter.EDifVideoAudio.EDifVideoAudio_OnlyAudio;
            if (menuItem == VideoReview_ChannelMenu_BvSoundRecordBegin)
            {
                m_globalParam.CuAdapter.BvManualRemoteSoundRecord(thisChanel, true);
                thisChanel.soudRecordStatus = BVSDKAdapter.SOUDRECORDSTATUS.BVBEGINSOUND;
                VideoReview_ChannelMenu_BvSoundRecordBegin.Checked = true;
            }
            else if (menuItem == VideoReview_ChannelMenu_BvSoundRecordEnd)/* "收声音（本地）结束"*/
            {
                m_globalParam.CuAdapter.BvManualRemoteSoundRecord(thisChanel, false);
                thisChanel.soudRecordStatus = BVSDKAdapter.SOUDRECORDSTATUS.BVENDSOUND;
                VideoReview_ChannelMenu_BvSoundRecordBegin.Checked = false;
            }

        }

        /// <summary>
        /// Redraws whichever tab is showing after the show-offline setting changes. BeginUpdate and
        /// EndUpdate bracket refreshSession so the tree repaints once rather than once per changed
        /// node.
        /// </summary>
        public void isNoDisplayOfflinePU()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (this.tabControlPuList.SelectedTab == LocalGroup ||
               this.tabControlPuList.SelectedTab == RemotePuGroup)
            {
                this.treeViewVideo.BeginUpdate();
                refreshSession(m_globalParam.garnemexSession.DefaultSession);
                this.treeViewVideo.EndUpdate();
            }

            if (this.tabControlPuList.SelectedTab == PersonnalGroup)
            {
                UpdatePersonalNode();
            }
        }

        #endregion


        /// <summary>
        /// Exposes the personal-list tree so other classes can reach it.
        /// </summary>
        public TreeView GetTreeViewPersonnalList()
        {
            return this.treeViewPersonnalList;
        }

        public ContextMenuStrip GetUaContextMenuStrip()
        {
            return this.contextMenuStripUserAgent;
        }

        public ToolStripMenuItem GettoolStripMenuItemOpenDialog()
        {
            return this.ToolStripMenuItemOpenDialog;
        }

        public ToolStripMenuItem GetToolStripMenuItemTalk()
        {
            return this.ToolStripMenuItemTalk;
        }

        public ToolStripMenuItem GetToolStripMenuItemBothAV()
        {
            return this.ToolStripMenuItem_BothAV;
        }

        public ToolStripMenuItem GetToolStripMenuItemOnlyVideo()
        {
            return this.ToolStripMenuItem_OnlyVideo;
        }
        
        public ToolStripMenuItem GetToolStripMenuItemOnlyAudio()
        {
            return this.ToolStripMenuItem_OnlyAudio;
        }
       


        /// <summary>
        /// These handlers pass the personal tree's events on to m_globalParam.personnalList, so
        /// m_globalParam and its personnalList must exist before the tree raises events.
        /// </summary>
        private void treeViewPersonnalList_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            m_globalParam.personnalList.OnTreeView_DrawNode(sender,e);
        }

        private void treeViewPersonnalList_DoubleClick(object sender, EventArgs e)
        {
            m_globalParam.personnalList.OnTreeView_DoubleClick(sender,e);
        }

        private void treeViewPersonnalList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            m_globalParam.personnalList.OnTreeView_NodeMouseClick(sender,e);
        }

        private void treeViewPersonnalList_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            m_globalParam.personnalList.OnTreeView_NodeDoubleClick(sender,e);
        }

        private void treeViewPersonnalList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            m_globalParam.personnalList.OnTreeView_ItemDrag(sender, e);
        }


        /// <summary>
        /// The context menu clicks are passed on to personnalList in the same way as the tree
        /// events above.
        /// </summary>
        private void ToolStripMenuItemOpenDialog_Click(object sender, EventArgs e)
        {
            m_globalParam.personnalList.ToolStripMenuItemOpenDialog(sender,e);
        }

        private void ToolStripMenuItemTalk_Click(object sender, EventArgs e)
        {
            m_globalParam.personnalList.ToolStripMenuItemTalk(sender,e);
        }

        private void ToolStripMenuItem_BothAV_Click(object sender, EventArgs e)
        {
            m_globalParam.personnalList.ToolStripMenuItem_BothAV(sender, e);
        }

        private void ToolStripMenuItem_OnlyVideo_Click(object sender, EventArgs e)
        {
            m_globalParam.personnalList.ToolStripMenuItem_OnlyVideo(sender, e);
        }

        private void ToolStripMenuItem_OnlyAudio_Click(object sender, EventArgs e)
        {
            m_globalParam.personnalList.ToolStripMenuItem_OnlyAudio(sender, e);
        }

        /// <summary>
        /// Passes the session, node, device, channel and colour on to personnalList, which finds
        /// and recolours the matching node.
        /// </summary>
        public void ChangeUaNodeColor(String SessionName,string nodeName,string deviceId, int channelNo, Color color)
        {
            m_globalParam.personnalList.ChangeUaNodeColor(SessionName,nodeName,deviceId,channelNo, color);
        }

        public void SelectUaNode(string sessionName,string nodeName,string deviceId, int channelNo)
        {
            m_globalParam.personnalList.SelectUaNode(sessionName,nodeName,deviceId, channelNo);
        }

        /// <summary>
        /// Rebuilds the personal tree, telling it whether offline devices are hidden.
        /// </summary>
        public void UpdatePersonalNode()
        {
            m_globalParam.personnalList.UpdateTreeNode(loadPuListControl.IsNoDisplayOfflinePU);
        }


        private delegate void UpdateButtonNumeric(String str, bool bStart);

        /// <summary>
        /// Ignored when m_globalParam or its personal list is not set.
        /// </summary>
        public void RetryOpenDlg(DialogNode dialogNode)
        {
            if ((m_globalParam != null) && (m_globalParam.personnalList != null))
            {
                m_globalParam.personnalList.RetryOpenDlg(dialogNode);
            }
        }

        public void OpenDlgByRetryTimer(DialogNode dialogNode)
        {
            if ((m_globalParam != null) && (m_globalParam.personnalList != null))
            {
                m_globalParam.personnalList.OpenDlgByRetryTimer(dialogNode);
            }
        }

        /// <summary>
        /// Until this runs m_formPropagandaUA stays null, and the propaganda menu item and the
        /// forwarding methods below do nothing.
        /// </summary>
        private void formPropagandaUAInitial()
        {
            m_formPropagandaUA = new FormPropagandaUA(m_globalParam);
        }

        private void toolStripMenuItemPropaganda_Click(object sender, EventArgs e)
        {
            if(m_formPropagandaUA != null)
            {
                // The form is given the personal tree's current contents each time it is shown.
                m_formPropagandaUA.displayUserTreeList(treeViewPersonnalList);
                m_formPropagandaUA.displayTheControl();
            }
        }

        /// <summary>
        /// Passed on only while the form is visible.
        /// </summary>
        public void OnOpenPropagandaUADialog()
        {
            if ((m_formPropagandaUA != null)&& (m_formPropagandaUA.Visible))
            {
                m_formPropagandaUA.OnOpenPropagandaUADialog();
            }
        }

        /// <summary>
        /// Online changes reload the form's user list only while it is visible.
        /// </summary>
        public void onUAOnlineStatusChanged()
        {
            if ((m_formPropagandaUA != null) && (m_formPropagandaUA.Visible))
            {
                m_formPropagandaUA.displayUserTreeList(treeViewPersonnalList);
            }
        }

        /// <summary>
        /// Unlike the two methods above, the user list is passed on even when the form is hidden.
        /// </summary>
        public void onGetOnlineUserList(ArrayList userList)
        {
            if (m_formPropagandaUA != null)
            {
                m_formPropagandaUA.OnGetOnlineUserList(userList);
            }
        }

        public void logoutClearFormPropagandaUA()
        {
            if (m_formPropagandaUA != null)
            {
                m_formPropagandaUA.onLogout();            
            }
        }

        public bool GetIsNoDisplayOfflinePU()
        {
            return loadPuListControl.IsNoDisplayOfflinePU;
        }

        /// <summary>
        /// Remembers the top visible node after each vertical scroll.
        /// </summary>
        private void treeViewVideo_ScrollEventHandler(object sender, ScrollEventArgs e)
        {
            m_topTreeNode = treeViewVideo.TopNode;
        }

        private void treeViewVideo_HScrollEventHandler(object sender, ScrollEventArgs e)
        {
            // Records the horizontal scroll position after each horizontal scroll.
            m_iHorizonPos = treeViewVideo.HScrollPos;
        }

        /// <summary>
        /// Creates a folder under the current node and starts a rename at once. The current node's
        /// Tag has to hold a String group id, or the cast throws InvalidCastException.
        /// </summary>
        private void VideoReview_PUGroupMenu_AddPuFolder_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            TreeNodeInType puFolderNode = new TreeNodeInType(TreeNodeInType.Type.PuFolder);

            PuGroup.PuFolder ptg = m_globalParam.puGroup.createPuGroup((String)m_currentNode.Tag);
            puFolderNode.Text = ptg.name;
            puFolderNode.Tag = ptg.id;

            puFolderNode.ContextMenuStrip = this.contextMenuStripPuFolder;


            puFolderNode.ImageIndex = puFolderNode.SelectedImageIndex = PU_FOLDER_IMAGE_IDX;

            // Index 0 puts the new folder first among the current node's children.
            m_currentNode.Nodes.Insert(0, puFolderNode);

            this.treeViewVideo.SelectedNode = puFolderNode;
            this.treeViewVideo.LabelEdit = true;
            puFolderNode.BeginEdit();
            // BeginEdit returns as soon as editing starts, so the save runs with the name
            // createPuGroup produced, before any rename the user types.
            m_globalParam.puGroup.saveXmlFile();
            m_currentNode = puFolderNode;

        }


    }
}
