/*
 * Reacts to linkage-action events by switching the monitoring UI. For an open-dialog action
 * addressed to the logged-in user, it looks up the target channel. It then shows the electronic
 * map for CG channel indices, opens video or dialogs in the map-review view, or starts intercom or
 * stream preview in the monitoring view. Both doAction overloads follow that path; the first
 * decodes the action payload from unmanaged memory itself, and the second receives it already
 * decoded. They share lastShow, which limits view switching to once per five seconds.
 */
using System;
using SelraRix;
using System.Runtime.InteropServices;
using static SelraRix.CuSession;

namespace EvneTra
{
    /// <summary>
    /// 联动接口实现类
    /// </summary>
    public class DoLinkAction
    {
        /// <summary>
        /// Shared application state: configuration, session, main form, map and video views, and
        /// the intercom adapter are all reached through it.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Time of the last handled action. It is rewritten at the end of each handled action, but
        /// early returns skip the update. View switches are suppressed while less than five seconds
        /// have passed since it.
        /// </summary>
        private DateTime lastShow;

        public DoLinkAction(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            // A 1970 start puts the first event far more than five seconds after lastShow, so the
            // first event opens the map or preview view.
            lastShow = new DateTime(1970, 1, 1);
        }

        /// <summary>
        /// 联动执行接口
        /// </summary>
        public void doAction(GARNEMEX_Event_Action eventAction)
        {
            // Only the open-dialog action is handled; any other iAction value falls to the default
            // case and does nothing.
            switch (eventAction.iAction)
            {
                case (int)GARNEMEX_EventAction.GARNEMEX_EACTION_OPENDIALOG:
                    // pAction points to unmanaged memory laid out as
                    // GARNEMEX_Event_Action_OpenDialog; PtrToStructure copies it into a managed
                    // struct.
                    GARNEMEX_Event_Action_OpenDialog actionOpenDialog = (GARNEMEX_Event_Action_OpenDialog)Marshal.PtrToStructure(
                        eventAction.pAction, typeof(GARNEMEX_Event_Action_OpenDialog));
                    
                    // Actions carry the target user ID; events for any other user are ignored.
                    if (!m_globalParam.config.LoginUsrName.Equals(actionOpenDialog.szUserID))
                    {
                        //此动作不是针对当前帐户
                        return;
                    }

                    // Resolves device ID plus channel index to a channel in the default session.
                    // An unknown channel is logged and ends handling without updating lastShow.
                    Channel channel = m_globalParam.garnemexSession.getChannel(
                        m_globalParam.garnemexSession.DefaultSession.session,
                        actionOpenDialog.szID,
                        actionOpenDialog.iChannelIndex);
                    if (channel == null)
                    {
                        Console.WriteLine("channel 为空");
                        return;
                    }

                    //CG设备联动报警时，为了避免打开视频浏览，先处理打开电子地图操作
                    if ((int)GARNEMEX_Resource.GARNEMEX_SUBRESOURCE_VIDEOINWAYCG <= actionOpenDialog.iChannelIndex &&
                        actionOpenDialog.iChannelIndex <= (int)GARNEMEX_Resource.GARNEMEX_SUBRESOURCE_VIDEOINWAYCG + 255)
                    {
                        // DateTime ticks are 100 ns, so 5*1000*10000 ticks is five seconds.
                        // Because lastShow is rewritten on every handled event, steady events keep
                        // suppressing the switch: events at 0 s, 3 s and 7 s open the map only at
                        // 0 s, since 7 s is just 4 s after the 3 s update.
                        if (DateTime.Now.Ticks - lastShow.Ticks > 5 * 1000 * 10000)
                        {
                            //开启电子地图视图
                            Console.WriteLine("打开电子地图");
                            m_globalParam.MonitorMainForm.leftPanelShiftButton.showMapReview();
                            //将地图中心移动至联动报警设备
                            m_globalParam.mapReviewer.centralizePuPoint(channel.parent);
                        }
                        // This map path covers channel indices from the VIDEOINWAYCG base up to
                        // base+255 inclusive (256 values). showTrack runs even when the
                        // five-second window suppressed opening the map, and handling ends without
                        // touching any video view.
                        m_globalParam.mapReviewList.showTrack(channel.parent);  //打开了地图视图，显示终端地图位置
                        this.lastShow = DateTime.Now;
                        return;
                    }

                    SelraRix.CuSession.Pu pu = channel.parent;

                    // When the left panel's selected button is the map-review one, the video opens
                    // inside the map-review list and the view is not switched.
                    if ((int)LeftSettingPanel.ButtonFunctonsEnum.MAP_REVIEW ==
                        m_globalParam.MonitorMainForm.leftPanelShiftButton.CurrentButtonIdx) //当前还是处于回放界面
                    {
                        m_globalParam.mapReviewList.OpenChannelVideo(channel);
                        // Blocks the calling thread for 300 ms before lastShow is updated.
                        System.Threading.Thread.Sleep(300);
                    }
                    else
                    {
                        //当前处于监视界面
                        if (DateTime.Now.Ticks - lastShow.Ticks > 5 * 1000 * 10000)        //处理弹出监视界面过程中，重复点击事件
                        {
                            // Switching to the preview view is throttled by the same five-second
                            // window; the stream handling below runs either way.
                            m_globalParam.MonitorMainForm.leftPanelShiftButton.showVideoPreview();
                        }

                        //判定打开的是 视音频/视频/音频/对讲 中的哪一个？
                        bool v = (actionOpenDialog.iAVStreamDir & 2) == 0 ? false : true;
                        // The stream-direction flags are tested as bit masks: 2 sets v, 8 sets a,
                        // 4 sets inter. For example, iAVStreamDir 10 gives v and a true and inter
                        // false, so the stream path runs UpdateTransMode(true, true, true).
                        bool a = (actionOpenDialog.iAVStreamDir & 8) == 0 ? false : true;
                        bool inter = (actionOpenDialog.iAVStreamDir & 4) == 0 ? false : true; ;
                        // Intercom takes precedence: when bit 4 is set, the video and audio flags
                        // are not used.
                        if (inter == true)   //打开的是对讲
                        {
                            SelraRix.CuSession.Pu findPu = channel.parent;
                            // Intercom needs the channel's device, its speak channel and the
                            // device's parent. If any is missing, it logs and returns before
                            // lastShow is updated.
                            if (findPu == null || findPu.speakChannel == null || findPu.parent == null)
                            {
                                System.Diagnostics.Debug.WriteLine("[DoActionLink--doAction] pu is not found.");
                                return;
                            }

                            if (null != m_globalParam)
                            {
                                if (null != m_globalParam.CuAdapter)
                                {
                                    // The parent's Name and the device id identify the target;
                                    // this overload requests speak_record, while the other
                                    // overload requests speak_single.
                                    m_globalParam.CuAdapter.talk(findPu.parent.Name, findPu.id, Speak_direction.speak_record);
                                }
                                if (null != m_globalParam.videoReview)
                                {
                                    //通知defaultVideReview界面刷新对讲功能
                                    m_globalParam.videoReview.refreshSpeakNode(findPu.parent.Name, findPu.id);
                                }                            
                            }
                        }
                        else  //打开的是录像或者开关预览
                        {
                            // Only bRecord equal to 1 turns recording on; any other value turns it
                            // off.
                            channel.recordTrans = actionOpenDialog.bRecord == 1 ? true : false;
                            channel.UpdateTransMode(a, v, true);
                            // Unlike the second overload, the stream is set up here even if the
                            // channel is already transmitting, and the alarm variant
                            // openBrowseAlarm is used.
                            m_globalParam.monitors.openBrowseAlarm(channel);     //跳转到报警画面
                        }
                    }
                    // Reached by both the map-review and preview paths; restarts the five-second
                    // window.
                    lastShow = DateTime.Now;
                    break;                
                default:
                    break;
            }
        }
        /// <summary>
        /// 联动处理
        /// </summary>
        /// <param name="eventAction"></param>
        /// <param name="actionOpenDialog"></param>
        public void doAction(GARNEMEX_Event_Action eventAction, GARNEMEX_Event_Action_OpenDialog actionOpenDialog)
        {            
            // The payload arrives already decoded and eventAction is not read. The user filter,
            // channel lookup and CG map path follow the same rules as the first overload.
            if (!m_globalParam.config.LoginUsrName.Equals(actionOpenDialog.szUserID))
            {
                return;
            }
            {
                SelraRix.CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(
                    m_globalParam.garnemexSession.DefaultSession.session,
                    actionOpenDialog.szID,
                    actionOpenDialog.iChannelIndex);
                if (channel == null)
                {
                    Console.WriteLine("channel 为空");
                    return;
                }

                if ((int)GARNEMEX_Resource.GARNEMEX_SUBRESOURCE_VIDEOINWAYCG <= actionOpenDialog.iChannelIndex &&
                    actionOpenDialog.iChannelIndex <= (int)GARNEMEX_Resource.GARNEMEX_SUBRESOURCE_VIDEOINWAYCG + 255)
                {
                    //CG设备联动报警时，为了避免打开视频浏览，先处理打开电子地图操作
                    if (DateTime.Now.Ticks - lastShow.Ticks > 5 * 1000 * 10000)
                    {
                        //开启电子地图视图
                        Console.WriteLine("打开电子地图");
                        m_globalParam.MonitorMainForm.leftPanelShiftButton.showMapReview();
                        //将地图中心移动至联动报警设备
                        m_globalParam.mapReviewer.centralizePuPoint(channel.parent);
                    }
                    m_globalParam.mapReviewList.showTrack(channel.parent);  //打开了地图视图，显示终端地图位置
                    this.lastShow = DateTime.Now;
                    return;
                }
                SelraRix.CuSession.Pu pu = channel.parent;
                // present is replay?
                if ((int)LeftSettingPanel.ButtonFunctonsEnum.MAP_REVIEW == m_globalParam.MonitorMainForm.leftPanelShiftButton.CurrentButtonIdx)
                {//当前还是处于回放界面
                    ////对讲联动
                    if (((int)GARNEMEX_ActionOpenDialogType.GARNEMEX_AODT_AUDIO_INTERCOM) == (((int)GARNEMEX_ActionOpenDialogType.GARNEMEX_AODT_AUDIO_INTER | (int)GARNEMEX_ActionOpenDialogType.GARNEMEX_AODT_AUDIO_CHECKBACK) & actionOpenDialog.iAVStreamDir))
                    {
                        // The intercom dialog opens only when the direction bits under the
                        // INTER|CHECKBACK mask equal the INTERCOM value exactly. Otherwise an AV
                        // dialog opens if all bits of VIDEO_PLAY or all bits of AUDIO_PLAY are
                        // set. If neither test passes nothing opens, but the sleep and the
                        // lastShow update still run.
                        m_globalParam.mapReviewList.OpenIntercom_MultiDialog_ForAction(pu);
                    }
                    ///////音视频联动             
                    else if (((int)GARNEMEX_ActionOpenDialogType.GARNEMEX_AODT_VIDEO_PLAY) == ((int)GARNEMEX_ActionOpenDialogType.GARNEMEX_AODT_VIDEO_PLAY & actionOpenDialog.iAVStreamDir) ||
                             ((int)GARNEMEX_ActionOpenDialogType.GARNEMEX_AODT_AUDIO_PLAY) == ((int)GARNEMEX_ActionOpenDialogType.GARNEMEX_AODT_AUDIO_PLAY & actionOpenDialog.iAVStreamDir))
                    {
                        // The raw direction flags are passed through unchanged.
                        m_globalParam.mapReviewList.OpenAV_MultiDialog_ForAction(channel,
                                                                                 actionOpenDialog.iAVStreamDir);
                    }
                    System.Threading.Thread.Sleep(300);
                }
                else
                {//当前处于监视界面
                    if (DateTime.Now.Ticks - lastShow.Ticks > 5 * 1000 * 10000)        //处理弹出监视界面过程中，重复点击事件
                    {
                        m_globalParam.MonitorMainForm.leftPanelShiftButton.showVideoPreview();
                    }
                    //判定打开的是 视音频/视频/音频/对讲 中的哪一个？
                    bool v = (actionOpenDialog.iAVStreamDir & 2) == 0 ? false : true;
                    bool a = (actionOpenDialog.iAVStreamDir & 8) == 0 ? false : true;
                    bool inter = (actionOpenDialog.iAVStreamDir & 4) == 0 ? false : true; ;
                    if (inter == true)   //打开的是对讲
                    {
                        SelraRix.CuSession.Pu findPu = channel.parent;
                        if (findPu == null || findPu.speakChannel == null || findPu.parent == null)
                        {
                            System.Diagnostics.Debug.WriteLine("[DoActionLink--doAction] pu is not found.");
                            return;
                        }

                        if (null != m_globalParam)
                        {
                            if (null != m_globalParam.CuAdapter)
                            {
                                // Here the intercom is requested as speak_single.
                                m_globalParam.CuAdapter.talk(findPu.parent.Name, findPu.id, Speak_direction.speak_single);
                            }
                            if (null != m_globalParam.videoReview)
                            {
                                //通知defaultVideReview界面刷新对讲功能
                                m_globalParam.videoReview.refreshSpeakNode(findPu.parent.Name, findPu.id);
                            }                            
                        }
                    }
                    else if (!channel.beginTrans)
                    {
                        // Skipped when the channel already has beginTrans set, so a repeated alarm
                        // does not set up the stream again; this overload uses openBrowse rather
                        // than openBrowseAlarm.
                        channel.recordTrans = actionOpenDialog.bRecord == 1 ? true : false;
                        channel.UpdateTransMode(a, v, true);                
                        m_globalParam.monitors.openBrowse(channel);     //跳转到报警画面
                    }
                }
                // Restarts the five-second window for both view paths.
                lastShow = DateTime.Now;
                
            }
        }
    }
}
