/*
 * Converts instant messages between the raw GARNEMEX_IM_Msg form and managed fields. In the raw
 * form, stMsg holds either UTF-8 text or a marshalled struct, chosen by msgType. For incoming
 * messages, the single-message constructor fills IMMsgData's own fields, while the array
 * constructor and Add_IMMsgDataList decode each entry into a SingleIMMsgData kept in MsgList. For
 * outgoing messages, setData stores one payload and records its type in the private IM_Msg; getMsg
 * then gives IM_Msg a fresh 512-byte buffer, and copyToByteArray marshals the stored payload into
 * it. setData must therefore run before getMsg, and every constructor marks the result INSTANT.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;
using SelraRix;

namespace SelraRix
{
    /// <summary>
    /// One decoded entry of a message list. Only the payload field that matches imMsgType is filled
    /// from the bytes, and imMsg keeps the raw entry it came from, so the original bytes stay
    /// available next to the decoded form.
    /// </summary>
    public class SingleIMMsgData
    {
        public GARNEMEX_IM_TYPE imMsgType;
        public string TextMsg;  ///文本消息
        public GARNEMEX_PUCFG_GPSData stGpsData;  ///GPS消息
        public GARNEMEX_IM_File stFile;  ///多媒体消息
        public GARNEMEX_IM_Msg imMsg;//原始消息
        public GARNEMEX_IM_AV_Call stAVCall;  ///视音频呼叫消息消息
        public GARNEMEX_IM_Notify m_stIMNotify;  ///通知消息
        public GARNEMEX_IM_IMCtrl m_stIMCtrl;  ///控制消息
        /// <summary>
        /// Gives TextMsg an empty string and every payload field an empty instance. Readers can
        /// then access any field of an entry without checking imMsgType first; the fields that
        /// don't match the type simply stay empty.
        /// </summary>
        public SingleIMMsgData()
        {
            imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_UNKNOWN;
            TextMsg = string.Empty;  ///文本消息
            stGpsData = new GARNEMEX_PUCFG_GPSData();  ///GPS消息
            stFile = new GARNEMEX_IM_File();  ///多媒体消息
            imMsg = new GARNEMEX_IM_Msg();//原始消息
            stAVCall = new GARNEMEX_IM_AV_Call();  ///视音频呼叫消息消息
            m_stIMNotify = new GARNEMEX_IM_Notify();  ///通知消息
            m_stIMCtrl = new GARNEMEX_IM_IMCtrl();  ///控制消息
        }
    }
    /// <summary>
    /// Source and target fields come from the notification through setInfo, or from the arguments
    /// in the file-search constructor. Which payload field holds data depends on im_Type here, or
    /// on each entry's imMsgType in MsgList.
    /// </summary>
    public class IMMsgData
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public GARNEMEX_IM_TYPE im_Type;

        /// <summary>
        /// 目标用户
        /// </summary>
        public string targetId;

        /// <summary>
        /// 发送方用户名
        /// </summary>
        public string sourceId;

        /// <summary>
        /// 目标用户在组内的序号，发给组内用户时使用
        /// </summary>
        public int iTargetIndex;

        /// <summary>
        /// 发送方用户在组内的序号
        /// </summary>
        public int iSourceIndex;

        /// <summary>
        /// IM消息发送用户名
        /// </summary>
        public string userAccount;

        #region 各类消息
        /// <summary>
        /// 文本消息
        /// </summary>
        public string textMsg;

        /// <summary>
        /// GPS消息
        /// </summary>
        public GARNEMEX_PUCFG_GPSData stGPSData;

        /// <summary>
        /// 多媒体消息
        /// </summary>
        public GARNEMEX_IM_File stFile;

        /// <summary>
        /// 通知消息
        /// </summary>
        public GARNEMEX_IM_Notify m_stIMNotify;

        /// <summary>
        /// 控制消息
        /// </summary>
        public GARNEMEX_IM_IMCtrl m_stIMCtrl;
        #endregion
        /// <summary>
        /// Outgoing message. setData writes only its msgType, and getMsg replaces its stMsg on
        /// every call, so a returned message reflects the payload stored at the time of that call.
        /// </summary>
        private GARNEMEX_IM_Msg IM_Msg;

        /// <summary>
        /// Left null by the single-message constructor; every other constructor creates it.
        /// Add_IMMsgDataList creates it when it is still null, so entries can be appended to any
        /// instance.
        /// </summary>
        public List<SingleIMMsgData> MsgList;
        private IM_MSG_TIME_TYPE msg_TimeType;
        public IM_MSG_TIME_TYPE Msg_TimeType
        {
            get { return msg_TimeType; }
            set { msg_TimeType = value; }
        }

        /// <summary>
        /// A property over the public userAccount field, so both give the same value. No
        /// constructor sets it.
        /// </summary>
        public string IMMsgUserAccount
        {
            get { return userAccount; }
            set { userAccount = value; }
        }
        #region IM消息类
        /// <summary>
        /// Decodes one message into the instance fields. Only text, face and picture payloads are
        /// read; any other type sets im_Type and leaves the payload fields at their defaults.
        /// </summary>
        public IMMsgData(GARNEMEX_NotifyMsgContent content, GARNEMEX_IM_Msg msg)
        {
            setInfo(content);
            im_Type = msg.msgType;
            switch(msg.msgType)
            {
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TEXT:
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FACE:
                    // The whole buffer is decoded, including the zero padding after the text. Each
                    // zero byte becomes a '\0' character here.
                    textMsg = System.Text.Encoding.UTF8.GetString(msg.stMsg);
                    // Cuts the string at the first '\0'. For example, a 512-byte buffer holding
                    // "hi" followed by 510 zero bytes gives iStart 2, which is below 511, so the
                    // string becomes "hi".
                    int iStart = textMsg.IndexOf('\0');
                    if(iStart >= 0 && iStart < textMsg.Length - 1)
                    {
                        textMsg = textMsg.Remove(iStart, textMsg.Length - iStart);
                    }
                    break;
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PICTURE:
                    // A missing or short payload returns before any struct is read, leaving stFile
                    // at its default. The skipped assignment to msg_TimeType makes no difference,
                    // because the field's default value 0 is INSTANT.
                    if(msg.stMsg == null || msg.stMsg.Length < Marshal.SizeOf(typeof(GARNEMEX_IM_File)))
                        return;
                    stFile = new GARNEMEX_IM_File();
                    // The bytes are copied into an unmanaged block of exactly the struct's
                    // marshalled size and read back as the struct. Bytes past that size are
                    // ignored; the length check above guarantees that Marshal.Copy has enough
                    // source bytes to read.
                    IntPtr fileData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_File)));
                    Marshal.Copy(msg.stMsg, 0, fileData, Marshal.SizeOf(typeof(GARNEMEX_IM_File)));
                    stFile = (GARNEMEX_IM_File)(Marshal.PtrToStructure(fileData, typeof(GARNEMEX_IM_File)));
                    Marshal.FreeHGlobal(fileData);
                    break;
            }
            msg_TimeType = IM_MSG_TIME_TYPE.INSTANT;
        }

        /// <summary>
        /// Decodes every entry of msgList into its own SingleIMMsgData. Entries are added in array
        /// order, and entries that can't be decoded are left out, so MsgList may be shorter than
        /// msgList.
        /// </summary>
        public IMMsgData(GARNEMEX_NotifyMsgContent content, GARNEMEX_IM_Msg[] msgList)
        {
            setInfo(content);
            MsgList = new List<SingleIMMsgData>();
            MsgList.Clear();
            SingleIMMsgData tmpData = null;
            bool bCanAdd;
            for(int i = 0; i < msgList.Length; i++)
            {
                tmpData = new SingleIMMsgData();
                tmpData.imMsgType = msgList[i].msgType;
                tmpData.imMsg = msgList[i];
                // Reset for each entry. A type without a case here, or a payload that fails its
                // length check, leaves the flag false, and the entry is dropped.
                bCanAdd = false;
                switch(tmpData.imMsgType)
                {
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TEXT:
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FACE:
                        tmpData.TextMsg = System.Text.Encoding.UTF8.GetString(msgList[i].stMsg);
                        int iStart = tmpData.TextMsg.IndexOf('\0');
                        if(iStart >= 0 && iStart < tmpData.TextMsg.Length - 1)
                        {
                            tmpData.TextMsg = tmpData.TextMsg.Remove(iStart, tmpData.TextMsg.Length - iStart);
                        }
                        bCanAdd = true;
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FILE:
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PICTURE:
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_AUDIO:
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CONF_AUDIO:
                        // A payload too short for its struct skips only this entry; later
                        // entries are still decoded.
                        if(msgList[i].stMsg == null || msgList[i].stMsg.Length < Marshal.SizeOf(typeof(GARNEMEX_IM_File)))
                            break;
                        tmpData.stFile = new GARNEMEX_IM_File();
                        IntPtr fileData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_File)));
                        Marshal.Copy(msgList[i].stMsg, 0, fileData, Marshal.SizeOf(typeof(GARNEMEX_IM_File)));
                        tmpData.stFile = (GARNEMEX_IM_File)(Marshal.PtrToStructure(fileData, typeof(GARNEMEX_IM_File)));
                        Marshal.FreeHGlobal(fileData);
                        bCanAdd = true;
                        break;
                    // Each payload kind is checked against its own struct size. A buffer large
                    // enough for one struct type may still be rejected for another.
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_GPS:
                        if(msgList[i].stMsg == null || msgList[i].stMsg.Length < Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GPSData)))
                            break;
                        tmpData.stGpsData = new GARNEMEX_PUCFG_GPSData();
                        IntPtr gpsData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GPSData)));
                        Marshal.Copy(msgList[i].stMsg, 0, gpsData, Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GPSData)));
                        tmpData.stGpsData = (GARNEMEX_PUCFG_GPSData)(Marshal.PtrToStructure(gpsData, typeof(GARNEMEX_PUCFG_GPSData)));
                        Marshal.FreeHGlobal(gpsData);
                        bCanAdd = true;
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CALL_AUDIO:
                        if(msgList[i].stMsg == null || msgList[i].stMsg.Length < Marshal.SizeOf(typeof(GARNEMEX_IM_AV_Call)))
                            break;
                        tmpData.stAVCall = new GARNEMEX_IM_AV_Call();
                        IntPtr avCall = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_AV_Call)));
                        Marshal.Copy(msgList[i].stMsg, 0, avCall, Marshal.SizeOf(typeof(GARNEMEX_IM_AV_Call)));
                        tmpData.stAVCall = (GARNEMEX_IM_AV_Call)(Marshal.PtrToStructure(avCall, typeof(GARNEMEX_IM_AV_Call)));
                        Marshal.FreeHGlobal(avCall);
                        bCanAdd = true;
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_NOTIFY:
                        if(msgList[i].stMsg == null || msgList[i].stMsg.Length < Marshal.SizeOf(typeof(GARNEMEX_IM_Notify)))
                            break;
                        tmpData.m_stIMNotify = new GARNEMEX_IM_Notify();
                        IntPtr notify = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_Notify)));
                        Marshal.Copy(msgList[i].stMsg, 0, notify, Marshal.SizeOf(typeof(GARNEMEX_IM_Notify)));
                        tmpData.m_stIMNotify = (GARNEMEX_IM_Notify)(Marshal.PtrToStructure(notify, typeof(GARNEMEX_IM_Notify)));
                        Marshal.FreeHGlobal(notify);
                        bCanAdd = true;
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CTRL:
                        if(msgList[i].stMsg == null || msgList[i].stMsg.Length < Marshal.SizeOf(typeof(GARNEMEX_IM_IMCtrl)))
                            break;
                        tmpData.m_stIMCtrl = new GARNEMEX_IM_IMCtrl();
                        IntPtr imCtrl = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_IMCtrl)));
                        Marshal.Copy(msgList[i].stMsg, 0, imCtrl, Marshal.SizeOf(typeof(GARNEMEX_IM_IMCtrl)));
                        tmpData.m_stIMCtrl = (GARNEMEX_IM_IMCtrl)(Marshal.PtrToStructure(imCtrl, typeof(GARNEMEX_IM_IMCtrl)));
                        Marshal.FreeHGlobal(imCtrl);
                        bCanAdd = true;
                        break;
                }
                // Only entries that decoded fully reach the list. A skipped entry does not stop
                // the loop.
                if(bCanAdd)
                {
                    MsgList.Add(tmpData);
                }
            }
            msg_TimeType = IM_MSG_TIME_TYPE.INSTANT;
        }

        /// <summary>
        /// Wraps a file found by a log search as a single FILE entry in MsgList. The path, size and
        /// source ID come straight from fileInfo, with no bytes to decode.
        /// </summary>
        public IMMsgData(string szTargetID, string szSourceID, BVSearchLogAdapt.GARNEMEX_Search_FileInfo fileInfo)
        {
            targetId = szTargetID;
            sourceId = szSourceID;
            // Set to -1 here rather than read from a notification, since no
            // GARNEMEX_NotifyMsgContent is available on this path.
            iTargetIndex = -1;
            iSourceIndex = -1;

            MsgList = new List<SingleIMMsgData>();
            MsgList.Clear();
            SingleIMMsgData tmpData = null;
            tmpData = new SingleIMMsgData();
            tmpData.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FILE;
            // An empty raw message, because this entry was built from search data rather than
            // received as bytes.
            tmpData.imMsg = new GARNEMEX_IM_Msg();
            tmpData.stFile = new GARNEMEX_IM_File();
            tmpData.stFile.FilePath = fileInfo.filePath;
            tmpData.stFile.iFileSize = fileInfo.iFileSize;
            tmpData.stFile.ID = fileInfo.sourceID;

            MsgList.Add(tmpData);
            msg_TimeType = IM_MSG_TIME_TYPE.INSTANT;
        }

        /// <summary>
        /// Starting point for an outgoing message: an empty list and INSTANT. setData and getMsg
        /// are used next.
        /// </summary>
        public IMMsgData()
        {
            MsgList = new List<SingleIMMsgData>();
            MsgList.Clear();
            msg_TimeType = IM_MSG_TIME_TYPE.INSTANT;
        }

        /// <summary>
        /// Stores data in the field that matches e_IM_Type and records the type for getMsg. For
        /// text, a non-string argument yields null through "as". For the struct types, the boxed
        /// value must be exactly that struct, or the cast throws. Types with no case here, such as
        /// FACE or FILE, only record the type.
        /// </summary>
        public void setData(GARNEMEX_IM_TYPE e_IM_Type, object data)
        {
            switch(e_IM_Type)
            {
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TEXT:
                    textMsg = data as string;
                    break;
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PICTURE:
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_AUDIO:
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_VIDEO:
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CONF_AUDIO:
                    stFile = (GARNEMEX_IM_File)data;
                    break;
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_NOTIFY:
                    m_stIMNotify = (GARNEMEX_IM_Notify)data;
                    break;
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CTRL:
                    m_stIMCtrl = (GARNEMEX_IM_IMCtrl)data;
                    break;
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_GPS:
                    stGPSData = (GARNEMEX_PUCFG_GPSData)data;
                    break;
            }
            // im_Type is not changed here. The type used for sending lives only in IM_Msg.msgType.
            IM_Msg.msgType = e_IM_Type;
        }

        /// <summary>
        /// Copies the addressing from the notification. Both message-decoding constructors call
        /// this first.
        /// </summary>
        private void setInfo(GARNEMEX_NotifyMsgContent content)
        {
            targetId = content.szTargetID;
            sourceId = content.szSourceID;
            iTargetIndex = content.iTargetIndex;
            iSourceIndex = content.iSourceIndex;
        }

        /// <summary>
        /// Fills IM_Msg.stMsg, which getMsg has just allocated, by the branch that msgType selects.
        /// The bytes start at offset 0, and the rest of the buffer stays zero. A type with no case
        /// here leaves the payload all zero.
        /// </summary>
        private void copyToByteArray()
        {
            switch(IM_Msg.msgType)
            {
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TEXT:
                    byte[] tmpData = System.Text.Encoding.UTF8.GetBytes(textMsg);
                    // The UTF-8 bytes of textMsg must fit in the 512-byte buffer from getMsg. The
                    // zero bytes after them end the text, which is how the decoding side finds its
                    // '\0'.
                    Array.Copy(tmpData, IM_Msg.stMsg, tmpData.Length);
                    break;
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PICTURE:
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_AUDIO:
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_VIDEO:
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CONF_AUDIO:
                    int iLength = Marshal.SizeOf(typeof(GARNEMEX_IM_File));
                    IntPtr fileData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_File)));
                    // fDeleteOld is false because the block was just allocated and holds no
                    // earlier structure to release.
                    Marshal.StructureToPtr(stFile, fileData, false);
                    Marshal.Copy(fileData, IM_Msg.stMsg, 0, Marshal.SizeOf(typeof(GARNEMEX_IM_File)));
                    Marshal.FreeHGlobal(fileData);
                    break;
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_NOTIFY:
                    int notifyLength = Marshal.SizeOf(typeof(GARNEMEX_IM_Notify));
                    IntPtr imNotify = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_Notify)));
                    Marshal.StructureToPtr(m_stIMNotify, imNotify, false);
                    Marshal.Copy(imNotify, IM_Msg.stMsg, 0, Marshal.SizeOf(typeof(GARNEMEX_IM_Notify)));
                    Marshal.FreeHGlobal(imNotify);
                    break;
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CTRL:
                    int ctrlLength = Marshal.SizeOf(typeof(GARNEMEX_IM_IMCtrl));
                    IntPtr imCtrl = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_IMCtrl)));
                    Marshal.StructureToPtr(m_stIMCtrl, imCtrl, false);
                    Marshal.Copy(imCtrl, IM_Msg.stMsg, 0, Marshal.SizeOf(typeof(GARNEMEX_IM_IMCtrl)));
                    Marshal.FreeHGlobal(imCtrl);
                    break;
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_GPS:
                    int gpsLength = Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GPSData));
                    IntPtr gpsData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GPSData)));
                    Marshal.StructureToPtr(this.stGPSData, gpsData, false);
                    Marshal.Copy(gpsData, IM_Msg.stMsg, 0, Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GPSData)));
                    Marshal.FreeHGlobal(gpsData);
                    break;
            }
        }

        /// <summary>
        /// Builds the outgoing message from whatever setData stored last. A new buffer on each call
        /// means bytes from an earlier call never carry over.
        /// </summary>
        public GARNEMEX_IM_Msg getMsg()
        {
            // Must come before copyToByteArray, because every branch there writes into this array.
            IM_Msg.stMsg = new byte[512];

            copyToByteArray();

            return IM_Msg;
        }

        /// <summary>
        /// Appends decoded entries to the existing MsgList under the same rules as the array
        /// constructor. Unlike that constructor, it keeps earlier entries and does not change
        /// Msg_TimeType.
        /// </summary>
        public void Add_IMMsgDataList(GARNEMEX_IM_Msg[] msgList)
        {
            // A null or empty array leaves both the list and the instance unchanged.
            if(msgList == null || msgList.Length <= 0)
                return;
            if(MsgList == null)
                MsgList = new List<SingleIMMsgData>();
            SingleIMMsgData tmpData = null;
            bool bCanAdd;
            
            for(int i = 0; i < msgList.Length; i++)
            {
                tmpData = new SingleIMMsgData();
                tmpData.imMsgType = msgList[i].msgType;
                tmpData.imMsg = msgList[i];
                bCanAdd = false;
                switch(tmpData.imMsgType)
                {
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TEXT:
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FACE:
                        tmpData.TextMsg = System.Text.Encoding.UTF8.GetString(msgList[i].stMsg);
                        int iStart = tmpData.TextMsg.IndexOf('\0');
                        if(iStart >= 0 && iStart < tmpData.TextMsg.Length - 1)
                        {
                            tmpData.TextMsg = tmpData.TextMsg.Remove(iStart, tmpData.TextMsg.Length - iStart);
                        }
                        bCanAdd = true;
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FILE:
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PICTURE:
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_AUDIO:
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CONF_AUDIO:
                        // As in the batch constructor, one short payload skips only this entry;
                        // later entries are still added.
                        if(msgList[i].stMsg == null || msgList[i].stMsg.Length < Marshal.SizeOf(typeof(GARNEMEX_IM_File)))
                            break;
                        tmpData.stFile = new GARNEMEX_IM_File();
                        IntPtr fileData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_File)));
                        Marshal.Copy(msgList[i].stMsg, 0, fileData, Marshal.SizeOf(typeof(GARNEMEX_IM_File)));
                        tmpData.stFile = (GARNEMEX_IM_File)(Marshal.PtrToStructure(fileData, typeof(GARNEMEX_IM_File)));
                        Marshal.FreeHGlobal(fileData);
                        bCanAdd = true;
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_GPS:
                        if(msgList[i].stMsg == null || msgList[i].stMsg.Length < Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GPSData)))
                            break;
                        tmpData.stGpsData = new GARNEMEX_PUCFG_GPSData();
                        IntPtr gpsData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GPSData)));
                        Marshal.Copy(msgList[i].stMsg, 0, gpsData, Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GPSData)));
                        tmpData.stGpsData = (GARNEMEX_PUCFG_GPSData)(Marshal.PtrToStructure(gpsData, typeof(GARNEMEX_PUCFG_GPSData)));
                        Marshal.FreeHGlobal(gpsData);
                        bCanAdd = true;
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CALL_AUDIO:
                        if(msgList[i].stMsg == null || msgList[i].stMsg.Length < Marshal.SizeOf(typeof(GARNEMEX_IM_AV_Call)))
                            break;
                        tmpData.stAVCall = new GARNEMEX_IM_AV_Call();
                        IntPtr avCall = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_AV_Call)));
                        Marshal.Copy(msgList[i].stMsg, 0, avCall, Marshal.SizeOf(typeof(GARNEMEX_IM_AV_Call)));
                        tmpData.stAVCall = (GARNEMEX_IM_AV_Call)(Marshal.PtrToStructure(avCall, typeof(GARNEMEX_IM_AV_Call)));
                        Marshal.FreeHGlobal(avCall);
                        bCanAdd = true;
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_NOTIFY:
                        if(msgList[i].stMsg == null || msgList[i].stMsg.Length < Marshal.SizeOf(typeof(GARNEMEX_IM_Notify)))
                            break;
                        tmpData.m_stIMNotify = new GARNEMEX_IM_Notify();
                        IntPtr notify = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_Notify)));
                        Marshal.Copy(msgList[i].stMsg, 0, notify, Marshal.SizeOf(typeof(GARNEMEX_IM_Notify)));
                        tmpData.m_stIMNotify = (GARNEMEX_IM_Notify)(Marshal.PtrToStructure(notify, typeof(GARNEMEX_IM_Notify)));
                        Marshal.FreeHGlobal(notify);
                        bCanAdd = true;
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CTRL:
                        if(msgList[i].stMsg == null || msgList[i].stMsg.Length < Marshal.SizeOf(typeof(GARNEMEX_IM_IMCtrl)))
                            break;
                        tmpData.m_stIMCtrl = new GARNEMEX_IM_IMCtrl();
                        IntPtr imCtrl = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_IMCtrl)));
                        Marshal.Copy(msgList[i].stMsg, 0, imCtrl, Marshal.SizeOf(typeof(GARNEMEX_IM_IMCtrl)));
                        tmpData.m_stIMCtrl = (GARNEMEX_IM_IMCtrl)(Marshal.PtrToStructure(imCtrl, typeof(GARNEMEX_IM_IMCtrl)));
                        Marshal.FreeHGlobal(imCtrl);
                        bCanAdd = true;
                        break;
                }
                if(bCanAdd)
                {
                    MsgList.Add(tmpData);
                }
            }
        }

        /// <summary>
        /// IM消息时间类型以及离线总结性信息定义
        /// IM_MSG_INSTANT，心跳中传来的实时消息
        /// IM_MSG_OFFLINE，被动接收到的离线消息
        /// IM_MSG_HISTORY，主动查询获取的离线历史消息
        /// </summary>
        public enum IM_MSG_TIME_TYPE
        {
            /// <summary>
            /// 实时消息
            /// </summary>
            INSTANT = 0,
            /// <summary>
            /// 被动接收到的离线消息
            /// </summary>
            OFFLINE,
            /// <summary>
            /// 主动查询获取的离线消息
            /// </summary>
            HISTORY,
            // The names the monitor's chat files use for these kinds
            TIME_NOW = INSTANT, IM_ONLINE_MSG = INSTANT, MSG_TODAY_TIME = INSTANT, IM_MSG_TIME_INIT = INSTANT, IM_MSG_TIME_TYPE_NOTIME = INSTANT,
            /// <summary>
            /// These aliases share their values with OFFLINE or HISTORY, so comparisons treat them
            /// as the same kind. Enum.ToString on a shared value may return any one of its names.
            /// </summary>
            Msg_Time_Type_Offline = OFFLINE, TIME_OFFLINE = OFFLINE, IM_OFFLINE_MSG = OFFLINE, MSG_NOT_TODAY_TIME = OFFLINE, IM_MSG_TIME_TYPE_LOCALTIME = OFFLINE,
            Msg_Time_Type_His = HISTORY, IM_HISTORY_MSG = HISTORY, IM_MSG_FROM_REMOTE_HISTORY = HISTORY, IM_MSG_TIME_TYPE_SERVERTIME = HISTORY,
        }
        #endregion
    }
}
