/*
 * Holds one chat entry between two users: the talk node it belongs to, sender and receiver info, a
 * local id, a time-display mode and a list of single messages built from incoming IM data.
 * CreateSingleMsg wraps each data item in a nested P2PTalkSingleMsg and calls its Initialize.
 * Initialize copies the text for text and auto-response types, or loads a photo and shrinks it.
 * TalkMsgTime reads the send time of the first stored message and turns it from UTC into a
 * local-time string. It falls back to an epoch string when there is no message or the conversion
 * fails.
 */
using System;
using System.Collections.Generic;
using SelraRix;
using static SelraRix.IMMsgData;
using System.Drawing;

namespace EvneTra
{
    public class P2PTalkMsg
    {
        /// <summary>
        /// Mine and From both equal Self (0), so they are aliases, and a switch that lists them as
        /// separate cases will not compile because of duplicate labels.
        /// </summary>
        public enum MsgDialogType
        {
            Self = 0,
            Other = 1,
            UnKnow = 2,
            Mine = Self,
            From = Self,
        }
        private string m_szReceiveUserId = string.Empty;
        private P2PTalkNode m_p2pTalkNode;
        private MsgDialogType m_msgDialogType;
        private SelraRix.UserGroupInfo.UserInfo m_sendUser;
        private SelraRix.UserGroupInfo.UserInfo m_receiveUser;

        private int m_localMsgId;
        private IM_MSG_TIME_TYPE m_MsgTimeType;

        /// <summary>
        /// Stays null until the first successful CreateSingleMsg. Items keep insertion order, and
        /// TalkMsgTime relies on that because it reads element 0.
        /// </summary>
        public List<P2PTalkSingleMsg> m_TalkMsgList;
        /// <summary>
        /// The local id starts at 0 and the time type at NOTIME; sender and receiver stay null
        /// until their setters are called.
        /// </summary>
        public P2PTalkMsg(P2PTalkNode p2pTalkNode, MsgDialogType type = MsgDialogType.Self)
        {
            m_p2pTalkNode = p2pTalkNode;
            m_msgDialogType = type;
            m_localMsgId = 0;
            m_MsgTimeType = IM_MSG_TIME_TYPE.IM_MSG_TIME_TYPE_NOTIME;
        }
        public int LocalMsgId
        {
            get
            {
                return m_localMsgId;
            }
            set
            {
                m_localMsgId = value;
            }
        }
        public IM_MSG_TIME_TYPE MsgTimeType
        {
            get
            {
                return m_MsgTimeType;
            }
            set
            {
                 m_MsgTimeType = value;
            }
        }
        public P2PTalkNode TalkNode
        {
            get
            {
                return m_p2pTalkNode;
            }
        }
        public void SetSendUserInfo(SelraRix.UserGroupInfo.UserInfo userInfo)
        {
            m_sendUser = userInfo;
        }
        public SelraRix.UserGroupInfo.UserInfo GetSendUserInfo()
        {
            return m_sendUser;
        }
        public void SetReceiveUserInfo(SelraRix.UserGroupInfo.UserInfo userInfo)
        {
            m_receiveUser = userInfo;
        }
        public SelraRix.UserGroupInfo.UserInfo GetReceiveUserInfo()
        {
            return m_receiveUser;
        }
        /// <summary>
        /// Returns false only for null input. Otherwise it always appends and returns true, even
        /// for a type Initialize does not handle, in which case the item's text and image stay
        /// null.
        /// </summary>
        public bool CreateSingleMsg(SingleIMMsgData singleIMMsgData)
        {
            if (singleIMMsgData == null)
            {
                return false;
            }
            if (m_TalkMsgList == null)
            {
                m_TalkMsgList = new List<P2PTalkSingleMsg>();
                m_TalkMsgList.Clear();
            }

            P2PTalkSingleMsg singleMsg = new P2PTalkSingleMsg(singleIMMsgData);
            // The constructor only stores the data, so Initialize must run before the item's type,
            // text or image can be read.
            singleMsg.Initialize();
            m_TalkMsgList.Add(singleMsg);

            return true;
        }
        public string TalkMsgTime
        {
            get
            {
                if (m_TalkMsgList != null && m_TalkMsgList.Count > 0)
                {

                    // Only the first-added message is consulted, so the entry's time is that
                    // message's send time.
                    SelraRix.SingleIMMsgData singleMsg = m_TalkMsgList[0].m_singleIMMsgData;
                    if (singleMsg == null)
                    {
                        return "1970-01-01 00:00:00";
                    }
                    return utcToLocal(singleMsg.imMsg.msgSendTime);
                }
                else
                {
                    return "1970-01-01 00:00:00";
                }
                
            }
        }
        public MsgDialogType MsgDialogBelongTo
        {
            get
            {
                return m_msgDialogType;
            }
            set
            {
                m_msgDialogType = value;
            }
        }
        /// <summary>
        /// The DateTime is built from the wall-time fields with Kind Unspecified, which
        /// ConvertTimeFromUtc treats as UTC. For example, 12:00:00 in a zone at UTC+8 yields
        /// 20:00:00. An out-of-range field, such as month 0, throws, and the catch returns the
        /// epoch string instead.
        /// </summary>
        private String utcToLocal(GARNEMEX_WallTime time)
        {
            try
            {
                //UTC时间转成正常时间
                System.DateTime dt = new DateTime((int)time.iYear, (int)time.iMonth, (int)time.iDay, (int)time.iHour, 
                    (int)time.iMinute, (int)time.iSecond);
                DateTime dtResult = System.TimeZoneInfo.ConvertTimeFromUtc(dt, System.TimeZoneInfo.Local);
                return dtResult.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
                return "1970-01-01 00:00:00";
            }
        }
        public class P2PTalkSingleMsg
        {
            public SingleIMMsgData m_singleIMMsgData;
            public GARNEMEX_IM_TYPE m_imDataType;
            public String m_szText;
            public Image m_Image;
            public String m_imagePath;
            public Size m_imageSize;
            public Object m_userData;

            public GARNEMEX_IM_TYPE IMDataType
            {
                get
                {
                    return m_imDataType;
                }
            }
            public string Text
            {
                get
                {
                    return m_szText;
                }
            }
            public Image IMImage
            {
                get
                {
                    return m_Image;
                }
            }
            public String ImagePath
            {
                get
                {
                    return m_imagePath;
                }
            }
            private const int iMaxWidth = 200;
            public P2PTalkSingleMsg(SingleIMMsgData singleIMMsgData)
            {
                m_singleIMMsgData = singleIMMsgData;
            }

            public void Initialize()
            {
                if (m_singleIMMsgData == null)
                {
                    return;
                }
                
                m_imDataType = m_singleIMMsgData.imMsgType;
                // Only text, auto-response and photo types fill fields here; for any other type
                // the item keeps just its type.
                if (m_imDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT
                    || m_imDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_AUTO_RESPONSE)
                {
                    m_szText = m_singleIMMsgData.TextMsg;
                }
                else if (m_imDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PHOTO)
                {
                    GARNEMEX_IM_File stImgFile = m_singleIMMsgData.stFile;
                    // A null FilePath makes ChangeImageSize return null, so IMImage is null for
                    // that photo.
                    m_imagePath = stImgFile.FilePath;
                    m_Image = ChangeImageSize(m_imagePath);
                }
            }

            /// <summary>
            /// Replaces the path and reloads the image through the same shrinking path as
            /// Initialize.
            /// </summary>
            public void resetPicture(string path)
            {
                m_imagePath = path;
            
                m_Image =  ChangeImageSize(m_imagePath);
            }

            /// <summary>
            /// Returns null for a null path and the bundled default picture when loading throws; in
            /// both cases m_imageSize is left unchanged. Otherwise it returns a thumbnail whose
            /// longer side is at most 300 and whose aspect ratio is kept.
            /// </summary>
            private Image ChangeImageSize(string filePath)
            {
                Image OriginImage;
                if (null == filePath)
                {
                    return null;
                }

                //预防文件加载失败，监控平台图片收发失败故有此异常捕捉图片有异常显示默认图片
                try
                {
                    // the chat folder's path in full: the image decoder takes no '\' where '/' separates (Mono)
                    OriginImage = Image.FromFile(System.IO.Path.GetFullPath(filePath));
                }
                catch (Exception)
                {
                    //监控端默认图片
                    return Properties.Resources.ContDisplayPicture;
                }
 
                // Each side is capped at 300 on its own, but only the cap for the longer side is
                // used below.
                int wide = OriginImage.Width < 300 ? OriginImage.Width : 300;
                int height = OriginImage.Height < 300 ? OriginImage.Height : 300;
                Size size;
                // Example: 1200x600 gives wide 300 and a height of (600/1200)*300 = 150, so the
                // result is 300x150.
                if(OriginImage.Width > OriginImage.Height)
                {
                    // The ratio is computed in double and then truncated, with a floor of 1 so a very
                    // thin image still gets a height of at least 1.
                    size = new Size(wide, Math.Max(1, (int)((OriginImage.Height* 1.0/OriginImage.Width) * wide)));
                }else
                {
                    // This branch covers square and taller images. A 400x1000 image gives height
                    // 300 and width 0.4*300 = 120; a 250x250 image stays 250x250.
                    size = new Size(Math.Max(1, (int)((OriginImage.Width * 1.0 / OriginImage.Height) * height)), height);
                }

                Image img = OriginImage.GetThumbnailImage(size.Width,  size.Height, null, IntPtr.Zero);
                // GetThumbnailImage returns a separate image, so disposing the original releases
                // the file that FromFile holds open without affecting the result.
                OriginImage.Dispose();
                m_imageSize = img.Size;
                return img;
            }
        }
    }
}
