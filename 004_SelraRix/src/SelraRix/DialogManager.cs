/*
 * Tracks the program's media dialogs as a list of DialogNode objects matched by session name,
 * device ID, channel, owner and media direction, and turns open, update, close and query requests
 * into calls on the matching node. Callbacks from the native dialog layer enter through the three
 * delegate fields built in the constructor. Dialog_OnDialogEvent, Dialog_OnStorageEvent and
 * Dialog_AfterRender post those callbacks with BeginInvoke to the main form. There the proc
 * methods look up the node by its native handle and pass the event on. Before that hand-off, the
 * storage callback rewrites the file name of a recording that has just started, in place in the
 * native buffer. Nodes enter the list only through CreateDialogNode and leave through
 * RemoveDialogNode or OnServerDisconnect, which take the list lock for those changes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;


//对话框管理器
namespace SelraRix
{
    public class DialogManager
    {
        /// <summary>
        /// Dialog event callback signature: eventCode selects opened, closed or updated handling in
        /// procDialogEvent, errorCode carries the result, and mediaDir carries the direction
        /// reported for an update.
        /// </summary>
        public delegate void GARNEMEX_Dialog_OnDialogEventV2(IntPtr dialog, int eventCode, int errorCode, int mediaDir, IntPtr userData);
        /// <summary>
        /// Storage callback signature: fileName points to a native buffer that is read as 256
        /// bytes, and timeStamp is multiplied by 10 to get TimeSpan ticks, so one unit is a
        /// microsecond.
        /// </summary>
        public delegate void GARNEMEX_Dialog_OnStorageEventV2(IntPtr dialog, int eventCode, int errorCode, IntPtr fileName, Int64 timeStamp, IntPtr userData);
        /// <summary>
        /// Render callback signature, forwarded unchanged to DialogNode.OnAfterRender on the UI
        /// thread.
        /// </summary>
        public delegate void GARNEMEX_Dialog_afterRender(IntPtr dialog, int iMediaType, Int64 iTimeStamp);

        //全局参数结构
        private GlobalParam m_globalParam;
        //对话框节点列表
        private List<DialogNode> m_dialogNodeList;

        //通知事件订阅函数
        public GARNEMEX_Dialog_OnDialogEventV2 dialog_OnDialogEvent;
        /// <summary>
        /// Created on the first dialog event and reused for every later BeginInvoke, so a callback
        /// does not allocate a new delegate each time.
        /// </summary>
        private GARNEMEX_Dialog_OnDialogEventV2 deleDialogEvent;


        //存储事件
        public GARNEMEX_Dialog_OnStorageEventV2 dialog_OnStorageEvent;
        /// <summary>
        /// Created lazily in the same way; its signature takes a managed string in place of the
        /// native pointer and drops userData, because the name is decoded before posting.
        /// </summary>
        private OnStorageEvent deleStorageEvent;

        public GARNEMEX_Dialog_afterRender dialog_AfterRender;
        private GARNEMEX_Dialog_afterRender deleAfterRender;

        public DialogManager(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
            m_dialogNodeList = new List<DialogNode>();
            m_dialogNodeList.Clear();

            // The three public delegates are kept in fields so they stay reachable as long as this
            // manager does; each one only moves its event onto the UI thread.
            dialog_OnDialogEvent = new GARNEMEX_Dialog_OnDialogEventV2(Dialog_OnDialogEvent);

            dialog_OnStorageEvent = new GARNEMEX_Dialog_OnStorageEventV2(Dialog_OnStorageEvent);

            dialog_AfterRender = new GARNEMEX_Dialog_afterRender(Dialog_AfterRender);
        }

        public GlobalParam GetGlobalParam()
        {
            return m_globalParam;
        }

        //判断指定的对话框打开在播放（只要有一个打开成功，则为true）
        public bool IsOpenDialog(DialogParam dialogParam)
        {
            // Returns true only when FindDialogNodeWithData finds a node and that node's
            // GetBeginTrans is true; a node that exists but has not begun transmitting gives
            // false.
            if (dialogParam == null)
            {
                return false;
            }

            //寻找会话中相同参数的对话框
            DialogNode dialogNode = null;
            dialogNode = FindDialogNodeWithData(dialogParam);

            if (dialogNode != null)
            {
                if (dialogNode.GetBeginTrans())
                {
                    return true;
                }
            }

            return false;
        }

        //判断指定的对话框打开在播放
        public bool IsOpenDialog(DialogNode dialogNode)
        {
            if (dialogNode != null)
            {
                if (dialogNode.GetBeginTrans())
                {
                    return true;
                }
            }

            return false;
        }

        // 判断该会话是否已经存在
        // 不去事件通知最大路数的限制
        public bool IsExistDialog(DialogParam dialogParam)
        {
            // Unlike IsOpenDialog, any matching node counts here, whether or not it is
            // transmitting.
            if (dialogParam == null)
            {
                return false;
            }

            //寻找会话中相同参数的对话框
            DialogNode dialogNode = null;
            dialogNode = FindDialogNodeWithData(dialogParam);
            if (dialogNode == null)
            {
                return false;
            }
            else 
            {
                return true;
            }

        }

        //打开会话框
        public bool OpenDialog(DialogParam dialogParam)
        {
            // The checks run in this order: a node already bound to the same PlayControl blocks
            // the open, then a node with the same data and direction group blocks it, and only
            // then is a new node created, added to the list and asked to open.
            if (dialogParam == null)
            {
                return false;
            }

            DialogNode dialogNode = null;

            //寻找会话中相同播放窗口的对话框，如果有的话，则不能打开
            dialogNode = FindDialogNodeWithCtrl(dialogParam.PlayControl);
            if (dialogNode != null)
            {
                return false;
            }

            //寻找会话中相同参数的对话框
            dialogNode = FindDialogNodeWithData(dialogParam);
            if (dialogNode != null)
            {
                //如果已经打开，则不能重复打开
                return false;
            }

            //创建对话框
            dialogNode = CreateDialogNode(dialogParam);
            // Null here means there is no default session or CreateDialogNode rejected the
            // parameters.
            if (dialogNode == null)
            {
                return false;
            }

            //打开对话框
            return dialogNode.OpenDialog();
        }

        //修改会话，设置使用音频，使用画质
        public bool UpdateDialog(DialogParam dialogParam)
        {
            if (dialogParam == null)
            {
                return false;
            }

            DialogNode dialogNode = null;

            //寻找会话中相同参数的对话框
            dialogNode = FindDialogNodeWithData(dialogParam);
            // Only an existing node can be updated, and that node receives the full new
            // dialogParam.
            if (dialogNode == null)
            {
                return false;
            }

            //发起修改对话框
            return dialogNode.UpdateDialog(dialogParam);
        }

        // 关闭会话
        public bool CloseDialog(DialogParam dialogParam)
        {
            if (dialogParam == null)
            {
                return false;
            }

            //寻找会话中相同参数的对话框
            DialogNode dialogNode = null;
            dialogNode = FindDialogNodeWithData(dialogParam);
            if (dialogNode == null)
            {
                return false;
            }

            //发起关闭对话框
            return dialogNode.CloseDialog();
        }

        public bool CloseDialog(DialogNode dialogNode)
        {
            if (dialogNode == null)
            {
                return false;
            }

            //发起关闭对话框
            return dialogNode.CloseDialog();
        }


        //通过播放控件关闭对应的会话
        public bool CloseDialog(Control playCtrl)
        {
            if (playCtrl == null)
            {
                return false;
            }

            //寻找包含指定播放窗口的对话框
            DialogNode dialogNode = FindDialogNodeWithCtrl(playCtrl);
            if (dialogNode == null)
            {
                return false;
            }

            // Only this overload marks the node as manually closed before closing it; the
            // DialogParam, DialogNode and handle overloads leave that flag untouched.
            dialogNode.ManuallyClose = true;
            return dialogNode.CloseDialog();
        }

        /// <summary>
        /// 关闭会话框
        /// </summary>
        /// <param name="hDialog"></param>
        /// <returns></returns>
        public bool CloseDialog(IntPtr hDialog)
        {
            // A zero handle is rejected before any search.
            if (hDialog == IntPtr.Zero)
            {
                return false;
            }

            // 寻找指定句柄的对话框
            DialogNode dialogNode = FindDilaogWithHandle(hDialog);
            if (dialogNode == null)
            {
                return false;
            }

            return dialogNode.CloseDialog();
        }

        //获取对话框信息
        public bool GetDialogInfo(DialogParam dialogParam
            , ref GARNEMEX_DialogParam bvDialogParam, ref GARNEMEX_DialogControlParam bvDialogCtrlParam)
        {
            if (dialogParam == null)
            {
                return false;
            }

            //寻找会话中相同参数的对话框
            DialogNode dialogNode = null;
            dialogNode = FindDialogNodeWithData(dialogParam);

            if (dialogNode == null)
            {
                return false;
            }

            // The node fills both ref structures; when any check above returns false, they are
            // left as they were passed in.
            return dialogNode.GetDialogInfo(ref bvDialogParam, ref bvDialogCtrlParam);
        }

        //连接断开
        public void OnServerDisconnect()
        {
            // Each node's two retry timers are released and the node is cleared; no node is closed
            // through CloseDialog. The list is then emptied under its lock.
            for (int i = 0; i < m_dialogNodeList.Count; i++)
            {
                DialogNode dialogNode = m_dialogNodeList[i];
                dialogNode.releaseRetryPuTimer();
                dialogNode.releaseRetryOpengDlgTimer();
                dialogNode.Clear();
            }

            lock (m_dialogNodeList)
            {
                m_dialogNodeList.Clear();
            }
        }

        public int IndexOfDialogNode(DialogNode dialogNode)
        {
            if (dialogNode == null)
            {
                // Returning -1 for null matches List.IndexOf, which also returns -1 for a node not
                // in the list.
                return (-1);
            }

            return (m_dialogNodeList.IndexOf(dialogNode));
        }

        public int GetDialogCount()
        {
            return m_dialogNodeList.Count;
        }

        private DialogNode CreateDialogNode(DialogParam dialogParam)
        {
            // A node can only be created while a default session exists.
            if (m_globalParam.garnemexSession.DefaultSession == null
                || dialogParam == null)
            {
                return null;
            }

            // Session name and device ID must be non-empty, and the channel must lie between 0 and
            // 66047 (65535 + 512). For example, channel 66048 is rejected and no node is added.
            if (dialogParam.SessionName.Length <= 0
                   || dialogParam.DeviceID.Length <= 0
                    || dialogParam.ChannelNo < 0
                    || dialogParam.ChannelNo > 65535 + 512)
            {
                return null;
            }

            // The node is added under the list lock, the same lock the storage callback thread
            // holds while it looks nodes up by handle.
            DialogNode dialogNode = new DialogNode(this, dialogParam);
            lock (m_dialogNodeList)
            {
                m_dialogNodeList.Add(dialogNode);
            }
            return dialogNode;
        }

        public void RemoveDialogNode(DialogNode dialogNode)
        {
            if (dialogNode == null)
            {
                return;
            }

            dialogNode.releaseRetryPuTimer();
            dialogNode.releaseRetryOpengDlgTimer();

            lock (m_dialogNodeList)
            {
                m_dialogNodeList.Remove(dialogNode);
            }
        }

        public void RemoveDialogNode(DialogParam dialogParam)
        {
            // Matches through FindDialogNode, that is by session, device and channel only,
            // ignoring owner and direction, and removes the node without releasing its retry
            // timers.
            DialogNode dialogNode = FindDialogNode(dialogParam);
            if (dialogNode != null)
            {
                lock (m_dialogNodeList)
                {
                    m_dialogNodeList.Remove(dialogNode);
                }
            }
        }

        //查找对话框节点
        public DialogNode FindDialogNode(DialogParam dialogParam)
        {
            if (dialogParam == null)
            {
                return null;
            }

            DialogNode dialogNode = null;
            // Session and device are compared case-insensitively under the current culture and the
            // channel exactly; the first match in list order wins, and owner and direction play no
            // part.
            for (int i = 0; i < m_dialogNodeList.Count; i++)
            {
                DialogNode node = m_dialogNodeList[i];

                //相同的会话名
                if (node.GetSessionName().Equals(
                     dialogParam.SessionName, StringComparison.CurrentCultureIgnoreCase)
                    //相同的设备ID
                    && node.GetDeviceID().Equals(
                       dialogParam.DeviceID, StringComparison.CurrentCultureIgnoreCase)
                       //相同的通道号
                    && node.GetChannelNo() == dialogParam.ChannelNo)
                {
                    dialogNode = node;
                    break;
                }
            }

            return dialogNode;
        }


        //查找对话框节点
        public DialogNode FindDialogNodeWithData(DialogParam dialogParam)
        {
            // Delegates to FindDialogWithDataAndDir, so every caller of this method also matches
            // on owner and media direction.
            return FindDialogWithDataAndDir(dialogParam);
        }

        public System.Collections.ArrayList FindDialogNodeWithOfflineUAData(DialogParam dialogParam)
        {
            if (dialogParam == null)
            {
                return null;
            }

            // Collects every node with the same session, user name and device. A node qualifies if
            // it has the same owner, or, with any owner, if its MediaDirection has the upload bit
            // set. The result is empty, not null, when nothing matches.
            ArrayList dialogs = new ArrayList();
            for (int i = 0; i < m_dialogNodeList.Count; i++)
            {
                DialogNode node = m_dialogNodeList[i];

                //本端的会话名相同
                if (node.GetSessionName().Equals(
                     dialogParam.SessionName, StringComparison.CurrentCultureIgnoreCase)
                     // 本端用户名相同
                    && node.GetName().Equals(
                      dialogParam.Name, StringComparison.CurrentCultureIgnoreCase)
                    //设备ID相同
                    && node.GetDeviceID().Equals(
                        dialogParam.DeviceID, StringComparison.CurrentCultureIgnoreCase)
                    )
                {
                    //相同的对话方
                    if (node.GetDialogParam().EquelDialogOwner(dialogParam.m_dialogOwner))
                    {
                        dialogs.Add(node);
                    }
                    else
                    {
                        //不相同的对话方, 但是要是因为被动上传时, 
                        if ((node.GetDialogParam().MediaDirection & (int)MEDIA_DIR.MEDIADIR_UPLOAD) == (int)MEDIA_DIR.MEDIADIR_UPLOAD)
                        {
                            dialogs.Add(node);
                        }
                    }
                }
            }

            return dialogs;
        }


        public System.Collections.ArrayList FindDialogNodeWithOnlineUAData(DialogParam dialogParam)
        {
            if (dialogParam == null)
            {
                return null;
            }

            // Unlike the offline search, the device ID is not compared and the upload exception
            // does not apply: session, user name and owner must all match.
            ArrayList dialogs = new ArrayList();
            for (int i = 0; i < m_dialogNodeList.Count; i++)
            {
                DialogNode node = m_dialogNodeList[i];

                //本端的会话名相同
                if (node.GetSessionName().Equals(
                     dialogParam.SessionName, StringComparison.CurrentCultureIgnoreCase)
                     // 本端用户名相同
                    && node.GetName().Equals(
                      dialogParam.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    //相同的对话方
                    if (node.GetDialogParam().EquelDialogOwner(dialogParam.m_dialogOwner))
                    {
                        dialogs.Add(node);
                    }
                }
            }

            return dialogs;
        }


        private DialogNode FindDialogWithDataAndDir(DialogParam dialogParam)
        {
            if (dialogParam == null)
            {
                return null;
            }

            DialogNode dialogNode = null;
            // A candidate must match on session and device (case-insensitive), channel and owner.
            // SENDRECV, RECVONLY and RECV then count as one group, so an existing SENDRECV node
            // matches a RECV request. Other directions match only when equal: UPLOAD matches
            // UPLOAD but not SENDRECV.
            for (int i = 0; i < m_dialogNodeList.Count; i++)
            {
                DialogNode node = m_dialogNodeList[i];

                //相同的会话名
                if (node.GetSessionName().Equals(
                        dialogParam.SessionName, StringComparison.CurrentCultureIgnoreCase)
                    //相同的设备ID
                    && node.GetDeviceID().Equals(
                        dialogParam.DeviceID, StringComparison.CurrentCultureIgnoreCase)
                     //相同的通道号
                    && node.GetChannelNo() == dialogParam.ChannelNo
                     //相同的本端域
                    && node.GetDialogParam().EquelDialogOwner(dialogParam.m_dialogOwner)
                    )
                {
                    //将直播，双向对讲，接收对讲视为相同类型
                    if ((node.GetDialogParam().MediaDirection == (int)MEDIA_DIR.MEDIADIR_SENDRECV)
                         || (node.GetDialogParam().MediaDirection == (int)MEDIA_DIR.MEDIADIR_RECVONLY)
                         || (node.GetDialogParam().MediaDirection == (int)MEDIA_DIR.MEDIADIR_RECV))
                    {
                        if ((dialogParam.MediaDirection == (int)MEDIA_DIR.MEDIADIR_SENDRECV)
                         || (dialogParam.MediaDirection == (int)MEDIA_DIR.MEDIADIR_RECVONLY)
                         || (dialogParam.MediaDirection == (int)MEDIA_DIR.MEDIADIR_RECV))
                        {
                            dialogNode = node;
                            break;
                        }
                    }
                    //相同的方向
                    if (node.GetDialogParam().MediaDirection == dialogParam.MediaDirection)
                    {
                        dialogNode = node;
                        break;
                    }
                }
            }
            return dialogNode;
        }


        //查找使用指定播放窗口的对话框节点
        public DialogNode FindDialogNodeWithCtrl(Control playCtrl)
        {
            if (playCtrl == null)
            {
                return null;
            }

            DialogNode dialogNode = null;
            // Compares control references, so only the same Control instance matches; the first
            // node in the list that uses it is returned.
            for (int i = 0; i < m_dialogNodeList.Count; i++)
            {
                DialogNode node = m_dialogNodeList[i];

                //使用相同的播放窗口
                if ((node.GetDialogParam().PlayControl == playCtrl))
                {
                    dialogNode = node;
                    break;
                }
            }

            return dialogNode;
        }

        public DialogNode FindDilaogWithHandle(IntPtr hDialog)
        {
            DialogNode dialogNode = null;
            // Returns the first node whose native DialogHandle equals hDialog, or null; every
            // native callback finds its node here.
            for (int i = 0; i < m_dialogNodeList.Count; i++)
            {
                DialogNode node = m_dialogNodeList[i];

                if (node.DialogHandle == hDialog)
                {
                    dialogNode = node;
                    break;
                }
            }

            return dialogNode;
        }

        //处理对话框的线程事件
        private void procDialogEvent(IntPtr dialog, int eventCode
            , int errorCode, int mediaDir, IntPtr userData)
        {
            // Runs on the UI thread after BeginInvoke; the event is dropped when the default
            // session is gone or the handle belongs to no listed node.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            DialogNode dialogNode = null;

            dialogNode = FindDilaogWithHandle(dialog);
            if (dialogNode == null)
            {
                return;
            }

            switch (eventCode)
            {
                case (int)GARNEMEX_OnDialogEventCode.GARNEMEX_DIALOG_OPENED_V2://打开会话
                    {
                        // An opened event splits on errorCode: S_OK goes to OnOpenDialogOK, and
                        // any other code goes to OnOpenDialogFailed along with that code.
                        if (errorCode == (int)GARNEMEX_RESULT.GARNEMEX_RESULT_S_OK)
                        {
                            dialogNode.OnOpenDialogOK(dialog);
                        }
                        else
                        {
                            dialogNode.OnOpenDialogFailed(dialog, errorCode);
                        }
                    }
                    break;
                case (int)GARNEMEX_OnDialogEventCode.GARNEMEX_DIALOG_CLOSED:
                    {
                        dialogNode.OnCloseDialog(dialog);
                    }
                    break;
                case (int)GARNEMEX_OnDialogEventCode.GARNEMEX_DIALOG_UPDATED:
                    {
                        dialogNode.OnUpdateDialog(dialog, errorCode, mediaDir);
                    }
                    break;
                // Event codes other than opened, closed and updated are ignored.
                default:
                    break;
            }
        }

        /// <summary>
        /// A fixed 256-byte, byte-packed view of the native file name buffer, so that
        /// PtrToStructure copies the whole buffer into a managed array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct FileNameBytes
        {
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] fileName;
        }

        //给Dialog注册的响应函数
        private void Dialog_OnDialogEvent(IntPtr dialog, int eventCode
            , int errorCode, int mediaDir, IntPtr userData)
        {
            // The event is dropped if the main form is missing or its handle has not been created
            // yet, since BeginInvoke needs a window handle.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleDialogEvent == null)
                {
                    deleDialogEvent = new GARNEMEX_Dialog_OnDialogEventV2(procDialogEvent);
                }

                // BeginInvoke returns at once, so the native thread does not wait for the UI
                // thread to handle the event.
                m_globalParam.mainForm.BeginInvoke(deleDialogEvent, new object[] { dialog, eventCode, errorCode, mediaDir, userData });
            }
        }


        private delegate void OnStorageEvent(IntPtr dialog, int eventCode, int errorCode, String szFileName, Int64 timeStamp);
        /// <summary>
        /// 为下载和录像文件添加时标
        /// </summary>
        private void Dialog_OnStorageEvent(IntPtr dialog, int eventCode, int errorCode, IntPtr fileName, Int64 timeStamp, IntPtr userData)
        {
            FileNameBytes fbs = (FileNameBytes)Marshal.PtrToStructure(fileName, typeof(FileNameBytes));
            string szFileName = Encoding.UTF8.GetString(fbs.fileName);
            // The decoded string spans all 256 bytes, trailing zero bytes included, so it is cut
            // just after the first ".mkv". For "rec\a.mkv" followed by zeros, IndexOf gives 5,
            // plus 4 gives 9, keeping "rec\a.mkv". A name without ".mkv", or one that starts with
            // it, ends the callback with nothing posted.
            int index = szFileName.IndexOf(@".mkv");
            if (index > 0)
            {
                index += ".mkv".Length;
            }
            else
            {
                return;
            }

            string szFileNametemp = szFileName.Substring(0, index);
            // The added terminator is carried into the UTF-8 bytes written back below, so the
            // native side reads a terminated string.
            szFileNametemp = szFileNametemp + '\0';

            // Only a successful file start is rewritten here, and that path returns without
            // posting to the UI thread; all other storage events fall through to the posting
            // further down.
            if (eventCode == (int)GARNEMEX_OnStorageEventCode.GARNEMEX_STORAGE_FILESTART
                && errorCode == (int)GARNEMEX_RESULT.GARNEMEX_RESULT_S_OK)
            {
                DialogNode dialogNode = null;
                // This runs on a native thread while the UI thread adds and removes nodes, so the
                // lookup holds the list's lock as those changes do.
                lock (m_dialogNodeList)
                {
                    dialogNode = FindDilaogWithHandle(dialog);
                }
                if (dialogNode == null)
                {
                    return;
                }

                if (!dialogNode.GetBeginTrans())
                {
                    return;
                }

                //添加时标
                long time = timeStamp * 10;
                // timeStamp times 10 is a tick count (100 ns units) since the Unix epoch, shifted
                // by the local standard offset without daylight saving. For example, 3,600,000,000
                // becomes one hour past midnight, or 09:00 under a +08:00 offset.
                DateTime dStart = new DateTime(1970, 1, 1, 0, 0, 0);
                TimeSpan toAdd = new TimeSpan(time);
                DateTime dateTime = dStart + toAdd + System.TimeZoneInfo.Local.BaseUtcOffset;

                // Whichever of the last backslash and the last slash comes later splits the
                // directory from the file name, so either separator style is handled.
                int index1 = szFileNametemp.LastIndexOf('\\');
                int index2 = szFileNametemp.LastIndexOf('/');
                int index3 = index1 > index2 ? index1 : index2;
               

                string szFilePath = szFileNametemp.Substring(0, index3);
                string szFileName1 = szFileNametemp.Substring(index3 + 1);
             

                // A year-month-day folder is created under the original directory if needed, with
                // month and day padded to two digits, so month 3 becomes 03. If creation fails,
                // the native buffer keeps its original name.
                szFilePath = szFilePath + "\\" + dateTime.Year + "-" + dateTime.Month.ToString().PadLeft(2, '0') + "-" + dateTime.Day.ToString().PadLeft(2, '0');
                if (!Directory.Exists(szFilePath))
                {
                    try
                    {
                        Directory.CreateDirectory(szFilePath);
                    }
                    catch
                    {
                        return;
                    }
                }
             
                szFileNametemp = szFilePath + "\\" + szFileName1;
                // Every ".mkv" in the new path is replaced by "_" plus the dialog's Name plus
                // ".mkv", so "a.mkv" with Name cam1 becomes "a_cam1.mkv".
                string name = "_" + dialogNode.GetDialogParam().Name + ".mkv";
                szFileNametemp = szFileNametemp.Replace(".mkv", name);
                Byte[] str = Encoding.UTF8.GetBytes(szFileNametemp);
                // The rewritten name is copied over the native buffer only if it fits in its 256
                // bytes; a longer one leaves the original name in place.
                if (str.Length > fbs.fileName.Length)
                {
                    return;
                }
                Marshal.Copy(str, 0, fileName, str.Length);           

                return;
            }
                // For every other event, the name is decoded and trimmed the same way, then posted
                // to the UI thread as a managed string.
                string str1 = Encoding.UTF8.GetString(fbs.fileName);
                index = str1.IndexOf(@".mkv");
                if (index > 0)
                {
                    index += ".mkv".Length;
                }
                else
                {
                    return;
                }
            string szFileName2 = str1.Substring(0, index);
            szFileName2 = szFileName2 + '\0';

            // As with dialog events, posting needs a main form whose handle has been created;
            // otherwise the storage event is dropped.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleStorageEvent == null)
                {
                    deleStorageEvent = new OnStorageEvent(procStorageEvnet);
                }


                m_globalParam.mainForm.BeginInvoke(deleStorageEvent, new object[] { dialog, eventCode, errorCode, szFileName2, timeStamp });
            }

        }

       
        //处理对话框的线程事件
        private void procStorageEvnet(IntPtr dialog,
                                      int eventCode,
                                      int errorCode,
                                      String szFileName,
                                      Int64 timeStamp)
        {
            // On the UI thread the event is forwarded only when the handle is non-zero, a default
            // session exists, the handle maps to a listed node and that node has begun
            // transmitting.
            if (dialog == IntPtr.Zero)
            {
                return;
            }

            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            DialogNode dialogNode = null;
            dialogNode = FindDilaogWithHandle(dialog);
            if (dialogNode == null)
            {
                return;
            }

            if (!dialogNode.GetBeginTrans())
            {
                return;
            }

            dialogNode.OnStorageEvent(dialog, eventCode, errorCode, szFileName, timeStamp);
        }

        private void Dialog_AfterRender(IntPtr dialog, int iMediaType, Int64 iTimeStamp)
        {
            // Render notifications follow the same path as dialog events: a lazily created
            // delegate, then BeginInvoke.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleAfterRender == null)
                {
                    deleAfterRender = new GARNEMEX_Dialog_afterRender(procDialogAfterRender);
                }

                m_globalParam.mainForm.BeginInvoke(deleAfterRender, new object[] { dialog, iMediaType, iTimeStamp });
            }
        }

        private void procDialogAfterRender(IntPtr dialog, int iMediaType, Int64 iTimeStamp)
        {
            
            // Forwarded to the node only while a default session exists and the handle still maps
            // to a listed node.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            DialogNode dialogNode = null;

            dialogNode = FindDilaogWithHandle(dialog);
            if (dialogNode == null)
            {
                return;
            }
            dialogNode.OnAfterRender(dialog, iMediaType, iTimeStamp);

        }
    }
}
