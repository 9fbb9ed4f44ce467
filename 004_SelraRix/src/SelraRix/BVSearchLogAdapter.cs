/*
 * Turns the raw result of a native log search into managed lists, and supplies the pack-1 structs,
 * enums and formatting helpers that describe those records. LogResult reads the response's count
 * and data pointer. By the search type, it copies that many fixed-size records of one struct kind
 * out of unmanaged memory into a list. Each record struct keeps its text in fixed-length byte
 * arrays filled by the marshaller, and exposes them as UTF-8 strings through BVSDKAdapter. Its
 * numbers become display text: seconds become "DD HH:MM:SSs" through createTime, Unix-second
 * stamps become local date strings, and media-direction bit masks become localized labels through
 * CetifyMediaDir and OneMediaDir. ManagedLayer_SearchLog is declared as a cdecl import from
 * ManagedLayer.dll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;

namespace SelraRix
{
    /// <summary>
    /// Holds one decoded search response. Only the list that matches stSearchInfo.iType is created;
    /// the others stay null, so a reader must check the type, or check for null, before using a
    /// list. The constructor never assigns fileInfo.
    /// </summary>
    public class LogResult
    {
        public GARNEMEX_SearchInfo searchInfo;
        public List<BVSearchLogAdapt.GARNEMEX_Search_PULoginLog> puLoginLog;
        public List<BVSearchLogAdapt.GARNEMEX_Search_CULoginLog> cuLoginLog;
        public List<BVSearchLogAdapt.GARNEMEX_Search_DialogLog> dialogLog;
        public List<BVSearchLogAdapt.GARNEMEX_Search_OperateLog> operateLog;
        public List<BVSearchLogAdapt.GARNEMEX_Search_FileInfo> fileInfo;

        /// <summary>
        /// Walks the block at pData as an array of iCount records laid end to end. Each step
        /// marshals one struct at ptr, then moves ptr forward by that struct's marshalled size, so
        /// the native records must use the same pack-1 layout. With iCount 0 the chosen list is
        /// created but left empty. Nothing here frees or keeps the memory at pData.
        /// </summary>
        public LogResult(GARNEMEX_Search_Response logResponse)
        {
            searchInfo = logResponse.stSearchInfo;
            // IntPtr is a value type, so advancing this local copy leaves logResponse.pData
            // unchanged.
            IntPtr ptr = logResponse.pData;
            switch ( logResponse.stSearchInfo.iType )
            {
                case (int)GARNEMEX_SearchType.GARNEMEX_Search_CU_Login_Log:
                    cuLoginLog = new List<BVSearchLogAdapt.GARNEMEX_Search_CULoginLog>();
                    for ( int i = 0; i < logResponse.iCount; ++i )
                    {
                        cuLoginLog.Add( (BVSearchLogAdapt.GARNEMEX_Search_CULoginLog)Marshal.PtrToStructure( ptr,
                            typeof( BVSearchLogAdapt.GARNEMEX_Search_CULoginLog ) ) );
                        // Stride is 160 bytes: 32+64+32 text bytes, four 4-byte ints and two
                        // 8-byte longs. For example, three records start at pData, pData+160 and
                        // pData+320.
                        ptr += Marshal.SizeOf( typeof( BVSearchLogAdapt.GARNEMEX_Search_CULoginLog ) );
                    }
                    break;
                // This search type is read as DialogLog records.
                case (int)GARNEMEX_SearchType.GARNEMEX_Search_CU_PU_Video_Log:
                    dialogLog = new List<BVSearchLogAdapt.GARNEMEX_Search_DialogLog>();
                    for ( int i = 0; i < logResponse.iCount; ++i )
                    {
                        dialogLog.Add( (BVSearchLogAdapt.GARNEMEX_Search_DialogLog)Marshal.PtrToStructure( ptr,
                            typeof( BVSearchLogAdapt.GARNEMEX_Search_DialogLog ) ) );
                        // Stride is 176 bytes: 128 text bytes, five ints, the 12-byte reserved
                        // block and two longs.
                        ptr += Marshal.SizeOf( typeof( BVSearchLogAdapt.GARNEMEX_Search_DialogLog ) );
                    }
                    break;
                case (int)GARNEMEX_SearchType.GARNEMEX_Search_Operate_Log:
                    operateLog = new List<BVSearchLogAdapt.GARNEMEX_Search_OperateLog>();
                    for ( int i = 0; i < logResponse.iCount; ++i )
                    {
                        operateLog.Add( (BVSearchLogAdapt.GARNEMEX_Search_OperateLog)Marshal.PtrToStructure( ptr,
                            typeof( BVSearchLogAdapt.GARNEMEX_Search_OperateLog ) ) );
                        // Stride is 288 bytes: 128 text bytes, four ints, two longs and the
                        // 128-byte description.
                        ptr += Marshal.SizeOf( typeof( BVSearchLogAdapt.GARNEMEX_Search_OperateLog ) );
                    }
                    break;
                case (int)GARNEMEX_SearchType.GARNEMEX_Search_PU_Login_Log:
                    puLoginLog = new List<BVSearchLogAdapt.GARNEMEX_Search_PULoginLog>();
                    for ( int i = 0; i < logResponse.iCount; ++i )
                    {
                        puLoginLog.Add( (BVSearchLogAdapt.GARNEMEX_Search_PULoginLog)Marshal.PtrToStructure( ptr, typeof( BVSearchLogAdapt.GARNEMEX_Search_PULoginLog ) ) );
                        // Stride is 96 bytes: 64 text bytes, four ints and two longs.
                        ptr += Marshal.SizeOf( typeof( BVSearchLogAdapt.GARNEMEX_Search_PULoginLog ) );
                    }
                    break;
                // Any other iType leaves all five lists null, while searchInfo is still set.
                default:
                    break;
            }
        }
    }



    /// <summary>
    /// Groups the native import, the static formatting helpers and the marshalled record structs.
    /// The struct getters call createTime and CetifyMediaDir from here.
    /// </summary>
    public class BVSearchLogAdapt
    {
        /// <summary>The kind of a file search (SearchInfo.iType): the file list.</summary>
        public enum GARNEMEX_SearchType
        {
            /// <summary>
            /// The only member takes its value from the namespace-level GARNEMEX_SearchType, so the
            /// two stay equal. LogResult sits outside this class, so there GARNEMEX_SearchType
            /// names the namespace-level enum, not this one.
            /// </summary>
            GARNEMEX_SEARCH_LIST = SelraRix.GARNEMEX_SearchType.GARNEMEX_SEARCH_LIST
        }

        /// <summary>Files asked for in one search (SearchInfo.iCount).</summary>
        public static class GARNEMEX_SearchConst
        {
            public const int GARNEMEX_SEARCH_FILE_MAX = 100;
        }

        /// <summary>
        /// Every value except ALL is a single bit, so kinds combine with OR: RECORD | CAPTURE is
        /// 0x3. ALL is 0, with no bit set.
        /// </summary>
        public enum GARNEMEX_STORAGE_FILE_TYPE
        {
            GARNEMEX_STORAGE_FILE_TYPE_ALL = 0x0,
            GARNEMEX_STORAGE_FILE_TYPE_RECORD = 0x1,
            GARNEMEX_STORAGE_FILE_TYPE_CAPTURE = 0x2,
            GARNEMEX_STORAGE_FILE_TYPE_GPS = 0x4,
            GARNEMEX_STORAGE_FILE_TYPE_AUDIO = 0x8,
            GARNEMEX_STORAGE_FILE_TYPE_LOG = 0x10,
            GARNEMEX_STORAGE_FILE_TYPE_FIRMWARE = 0x100,
        }

        /// <summary>
        /// The three pointers are passed through unchanged, so whatever they point to must stay
        /// valid for the whole call. The int result is returned as the native side gives it.
        /// </summary>
        [DllImport( "ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl )]
        public static extern int ManagedLayer_SearchLog(
                            IntPtr           handle,
                            IntPtr           session,
                            IntPtr           require );

        /// <summary>
        /// Splits a count of seconds into days, hours, minutes and seconds by integer division and
        /// remainder, and pads each part below 10 with one leading zero. Example: 90061 gives 1 s
        /// and 1501 min; 1501 gives 1 min and 25 h; 25 gives 1 h and 1 day, so the result is "01
        /// 01:01:01s". Days have no cap, so 100 days or more print three digits.
        /// </summary>
        public static string createTime(int seconds)
        {   
            int iDay, iHour, iMin, iSecond;
            string str = "";
           
            iSecond = seconds % 60;
            iMin = (seconds / 60) % 60;       
            // Hours wrap at 24 because whole days are split off into iDay on the next line.
            iHour = (seconds / 60 / 60) % 24;
            iDay = (seconds / 60 / 60 / 24);
            
            if (iDay < 10)
                str += "0";

            str += iDay.ToString() + " ";
            if (iHour < 10)
                str += "0";

            str += iHour.ToString() + ":";
            if (iMin < 10)
                str += "0";

            str += iMin.ToString() + ":";
            if (iSecond < 10)
                str += "0";

            str += iSecond.ToString() + "s";
            return str;
        }

        /// <summary>
        /// Keeps only the bits of intMedir that are also in medirEnum and returns an empty string
        /// if none remain. Otherwise it looks up the enum name of the masked value, localizes it
        /// under "ShowLogQurryResult" with that name as both key and fallback, and appends a comma.
        /// A name is found only when the masked value equals a named member of the enum.
        /// </summary>
        private static string cetifyMediaDir( spPlugInterrelate_Cmd.BVCUEMediaDir medirEnum, int intMedir )
        {
            string str = "";
            int iMedir = 0;
            iMedir = ( (int)medirEnum) & intMedir;
            if ( iMedir == 0 )
                return "";
            str = Enum.GetName( typeof( spPlugInterrelate_Cmd.BVCUEMediaDir ), iMedir );
            str = MultiLanguage.ConvertString( "ShowLogQurryResult", str, str );
            return str + ",";
        }

        /// <summary>
        /// 将媒体方向转换为以逗号分隔的描述文本
        /// </summary>
        /// <param name="intMedir"></param>
        /// <returns></returns>
        private static string CetifyMediaDir( int intMedir )
        {
            // Adds labels in a fixed order, each followed by a comma: audio-video receive,
            // audio-video send, then video and audio receive or send singly (only when the
            // matching pair is absent), then data receive and data send. Example: with VIDEORECV,
            // AUDIORECV and VIDEOSEND set, the result is the audio-video receive label, a comma,
            // the video send label and a comma.
            string str = "";
            string str1 = "";
            bool haveVideoAudioRecv = false;
            bool haveVideoAudioSend = false;
            // Bit values come from the enum itself, so they follow any change to BVCUEMediaDir.
            int iVideoRecv = (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEORECV;
            int iVideoSend = (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEOSEND;
            int iAudioRecv = (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIORECV;
            int iAudioSend = (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIOSEND;
            int iVideoAudioRecv = (int)( spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEORECV | spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIORECV );
            int iVideoAudioSend = (int)( spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEOSEND | spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIOSEND );
            int iDataSend = (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_DATASEND;
            int iDataRecv = (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_DATARECV;

            haveVideoAudioRecv = false;
            haveVideoAudioSend = false;
            // Each pair is checked first. OneMediaDir returns text only when every bit of the pair
            // is set, so a mask with just one half falls through to the single checks below.
            str1 = OneMediaDir( iVideoAudioRecv, intMedir );
            if ( str1.Length > 0 )
            {
                str = str + str1;
                str = str + ",";
                haveVideoAudioRecv = true;
            }

            str1 = OneMediaDir( iVideoAudioSend, intMedir );
            if ( str1.Length > 0 )
            {
                str = str + str1;
                str = str + ",";
                haveVideoAudioSend = true;
            }

            // The single receive checks run only when the combined pair did not match, so no
            // direction is listed twice.
            if ( !haveVideoAudioRecv )
            {
                str1 = OneMediaDir( iVideoRecv, intMedir );
                if ( str1.Length > 0 )
                {
                    str = str + str1;
                    str = str + ",";
                }

                str1 = OneMediaDir( iAudioRecv, intMedir );
                if ( str1.Length > 0 )
                {
                    str = str + str1;
                    str = str + ",";
                }
            }

            // Same rule for the send side: single video and audio send appear only without the
            // combined send label.
            if ( !haveVideoAudioSend )
            {
                str1 = OneMediaDir( iVideoSend, intMedir );
                if ( str1.Length > 0 )
                {
                    str = str + str1;
                    str = str + ",";
                }

                str1 = OneMediaDir( iAudioSend, intMedir );
                if ( str1.Length > 0 )
                {
                    str = str + str1;
                    str = str + ",";
                }
            }

            // Data directions are listed on their own, whatever audio and video matched.
            str1 = OneMediaDir( iDataRecv, intMedir );
            if ( str1.Length > 0 )
            {
                str = str + str1;
                str = str + ",";
            }

            str1 = OneMediaDir( iDataSend, intMedir );
            if ( str1.Length > 0 )
            {
                str = str + str1;
                str = str + ",";
            }

            if ( str.Length > 0 )
                str.Remove( str.LastIndexOf( "," ) );

            return str;
        }


        /// <summary>
        /// Returns a localized label only when every bit of iDir is present in iMediaDir, that is,
        /// when iDir &amp; iMediaDir equals iDir. Partial overlap, or an iDir that matches no case,
        /// gives an empty string. Example: iDir = VIDEORECV|AUDIORECV against a mask holding only
        /// VIDEORECV gives "". Each label uses "ShowLogQurryResult" as section, a member-like key,
        /// and Chinese fallback text.
        /// </summary>
        private static string OneMediaDir( int iDir, int iMediaDir )
        {
            string str = "";
            int iTemp = iDir & iMediaDir;
            if ( iTemp == iDir )
            {
                int value = iDir;
                switch ( iDir )
                {
                    case (int)( spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEORECV | spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIORECV ) ://VIDEORECV + AUDIORECV(10)
                        str = MultiLanguage.ConvertString( "ShowLogQurryResult", "GARNEMEX_MEDIADIR_VIDEO_AUDIO_RECEIVE", "音视频接收" );//音视频接收
                        break;
                    case (int)( spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEOSEND | spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIOSEND ) ://VIDEOSEND + AUDIOSEND(5)
                        str = MultiLanguage.ConvertString( "ShowLogQurryResult", "GARNEMEX_MEDIADIR_VIDEO_AUDIO_SEND", "音视频发送" ); //音视频发送
                        break;
                    case (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEORECV:       //2
                        str = MultiLanguage.ConvertString( "ShowLogQurryResult", "GARNEMEX_MEDIADIR_VIDEORECV", "视频接收" );//视频接收
                        break;
                    case (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEOSEND:       //1
                        str = MultiLanguage.ConvertString( "ShowLogQurryResult", "GARNEMEX_MEDIADIR_VIDEOSEND", "视频发送" );//视频发送    
                        break;
                    case (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIORECV:        //8
                        str = MultiLanguage.ConvertString( "ShowLogQurryResult", "GARNEMEX_MEDIADIR_AUDIORECV", "音频接收" );//音频接收
                        break;
                    case (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIOSEND:        //4
                        str = MultiLanguage.ConvertString( "ShowLogQurryResult", "GARNEMEX_MEDIADIR_AUDIOSEND", "音频发送" );//音频发送
                        break;
                    case (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_DATARECV:    //32
                        str = MultiLanguage.ConvertString( "ShowLogQurryResult", "GARNEMEX_MEDIADIR_DATARECV", "数据接收" );//数据接收
                        break;
                    case (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_DATASEND:    //16
                        str = MultiLanguage.ConvertString( "ShowLogQurryResult", "GARNEMEX_MEDIADIR_DATASEND", "数据发送" );//数据发送
                        break;
                    default:
                        break;
                }
            }
            return str;
        }


        /// <summary>
        /// Sequential pack-1 layout has no padding, so field order and the SizeConst lengths fix
        /// every byte offset the native side reads. Moving or resizing any field, including the
        /// private reserved ones, shifts every offset after it. Text is written through
        /// BVSDKAdapter.String2Utf8Byte with the same length as the field's SizeConst.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1 )]
        public struct GARNEMEX_Search_FileFilter
        {
            /// <summary>
            /// 通道号(新平台下前端设备没有多通道，该字段设置为-1)
            /// </summary>
            public int iChannelIndex;
            /// <summary>
            /// 文件大小下限（单位：字节，-1表示不用此限制）
            /// </summary>
            public uint iFileSizeMin;
            /// <summary>
            /// 文件大小上限（单位：字节，-1表示不用此限制）
            /// </summary>
            public uint iFileSizeMax;
            /// <summary>
            /// 指定文件类型为录像，0x1为本地录像,0x2为转存录像
            /// </summary>
            public int iRecordType;
            /// <summary>
            /// 指定文件格式，0x0为 EC格式, 0x1为 第三方SDK格式, 0x2为Avi格式
            /// </summary>
            public int iFileType;
            int iReserve1;     //保留
            int iReserve2;     //保留

            /// <summary>
            /// No member of the struct writes iTimeCondition, so it is marshalled as 0. The eight
            /// 4-byte fields up to here fill bytes 0-31, so iTimeBegin starts at 32. The struct
            /// totals 496 bytes.
            /// </summary>
            private int iTimeCondition;

            /// <summary>
            /// 文件开始时间
            /// </summary>
            public Int64 iTimeBegin;

            /// <summary>
            /// 文件结束时间
            /// </summary>
            public Int64 iTimeEnd;

            /// <summary>
            /// szPUID starts at offset 48, after the two 8-byte times, and szFileName follows at
            /// 80.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
            byte[] szPUID;
            public string puID
            {
                get { return BVSDKAdapter.GetUtf8Byte( szPUID ); }
                // Setting puID also blanks desc1 and desc2 through initDesc. Set puID first, or
                // any desc values set earlier are cleared.
                set { BVSDKAdapter.String2Utf8Byte( value, ref szPUID, 32 ); initDesc(); }
            }
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 256 )]
            byte[] szFileName;

            /// <summary>
            /// 文件名称，大小写不敏感，暂时支持前缀匹配
            /// </summary>
            public string fileName
            {
                get { return BVSDKAdapter.GetUtf8Byte( szFileName ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szFileName, 256 ); }
            }

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 64 )]
            byte[] szDesc1;
            /// <summary>
            /// 自定义查询字段1开始时间
            /// </summary>
            public string desc1
            {
                get { return BVSDKAdapter.GetUtf8Byte( szDesc1 ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szDesc1, 64 ); }
            }

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 64 )]
            byte[] szDesc2;
            /// <summary>
            /// 自定义查询字段2结束时间
            /// </summary>
            public string desc2
            {
                get { return BVSDKAdapter.GetUtf8Byte( szDesc2 ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szDesc2, 64 ); }
            }

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
            byte[] szUserID;
            /// <summary>
            /// 用户ID
            /// </summary>
            public string userID
            {
                get { return BVSDKAdapter.GetUtf8Byte( szUserID ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szUserID, 32 ); }
            }

            /// <summary>
            /// Writes empty strings into both 64-byte desc buffers. It is called only from the puID
            /// setter.
            /// </summary>
            private void initDesc()
            {
                BVSDKAdapter.String2Utf8Byte( "", ref szDesc1, 64 );
                BVSDKAdapter.String2Utf8Byte( "", ref szDesc2, 64 );
            }
        }

        /// <summary>
        /// 操作文件信息结构体
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi )]
        public struct GARNEMEX_Search_FileInfo
        {
            /// <summary>
            /// 录像类型
            /// </summary>
            public int iRecordType;
            /// <summary>
            /// 文件类型，录像 = 0x00000001,截图 = 0x00000002,Gps = 0x00000004,音频 = 0x00000008,日志 = 0x00000010,固件包=0x00000100
            /// </summary>
            public int iFileType;
            /// <summary>
            /// 文件大小
            /// </summary>
            public uint iFileSize;
            /// <summary>
            /// 文件记录ID
            /// </summary>
            public int iRecordID;
            /// <summary>
            /// 文件开始时间
            /// </summary>
            public Int64 iTimeBegin;
            /// <summary>
            /// 文件结束时间
            /// </summary>
            public Int64 iTimeEnd;
            /// <summary>
            /// 文件记录时间
            /// </summary>
            public Int64 iTimeRecord;
            /// <summary>
            /// 文件路径
            /// </summary>		
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 256 )]
            byte[] szFilePath;
            /// <summary>
            /// For a path ending in lowercase ".gps" only, each pair of backslashes becomes one
            /// backslash and each pair of slashes becomes one slash. Any other path is returned as
            /// stored. The setter writes the text unchanged into the 256-byte buffer.
            /// </summary>
            public string filePath
            {
                get
                {
                    string str = BVSDKAdapter.GetUtf8Byte( szFilePath );
                    if ( str.EndsWith( ".gps" ) )
                    {
                        if ( str.Contains( "\\\\" ) || str.Contains( "//" ) )
                        {
                            str = str.Replace( "\\\\", "\\" ).Replace( "//", "/" );
                        }
                    }
                    return str;
                }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szFilePath, 256 ); }
            }

            /// <summary>
            /// 自定义字段
            /// </summary>		
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 64 )]
            byte[] szDesc1;
            /// <summary>
            /// desc1, desc2 and sourceID have getters only: they are decoded from the buffers the
            /// marshaller fills.
            /// </summary>
            public string desc1
            {
                get { return BVSDKAdapter.GetUtf8Byte( szDesc1 ); }
            }
            /// <summary>
            /// 自定义字段
            /// </summary>
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 64 )]
            byte[] szDesc2;
            public string desc2
            {
                get { return BVSDKAdapter.GetUtf8Byte( szDesc2 ); }
            }
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
            byte[] szSourceID;
            /// <summary>
            /// 录像文件所对应的SourceID
            /// </summary>
            public string sourceID
            {
                get { return BVSDKAdapter.GetUtf8Byte( szSourceID ); }
            }
        }


        /// <summary>
        /// A 160-byte pack-1 record that LogResult reads at that stride, so the field list must
        /// match the native record exactly. The properties below add no bytes.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public struct GARNEMEX_Search_CULoginLog
        {
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
            byte[] szCUID;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 64 )]
            byte[] szUserName;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
            byte[] szIP;

            public int iPort;

            public int iApplierId;

            /// <summary>
            /// iDuration and iTotalDuration are counts of seconds shown through createTime.
            /// iOnlineTime and iOfflineTime are read as seconds since the Unix epoch in UTC.
            /// </summary>
            public int iDuration;
            public int iTotalDuration;

            public long iOnlineTime;

            public long iOfflineTime;

            public string duration
            {
                get
                {
                    // Example: 3725 seconds shows as "00 01:02:05s".
                    return createTime( iDuration );
                }
            }

            public string totalDuration
            {
                get
                {
                    return createTime( iTotalDuration );
                }
            }

            /// <summary>
            /// Scales the second count to milliseconds and adds it to the epoch. That DateTime has
            /// an unspecified kind, which ToLocalTime treats as UTC, so the result moves into the
            /// machine's time zone. It is printed in the current culture's default format.
            /// </summary>
            public string onlineTime
            {
                get
                {
                    string str = string.Empty;

                    DateTime time = new DateTime( 1970, 1, 1 );
                    time = time.AddMilliseconds( iOnlineTime * 1000 );
                    time = time.ToLocalTime();

                    return time.ToString();
                }
            }

            /// <summary>
            /// Same epoch-to-local conversion, applied to iOfflineTime.
            /// </summary>
            public string offlineTime
            {
                get
                {
                    string str = string.Empty;

                    DateTime time = new DateTime( 1970, 1, 1 );
                    time = time.AddMilliseconds( iOfflineTime * 1000 );
                    time = time.ToLocalTime();

                    return time.ToString();
                }
            }

            public string iP
            {
                get { return BVSDKAdapter.GetUtf8Byte( szIP ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szIP, 32 ); }
            }

            public string userName
            {
                get { return BVSDKAdapter.GetUtf8Byte( szUserName ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szUserName, 64 ); }
            }
            public string cuID
            {
                get { return BVSDKAdapter.GetUtf8Byte( szCUID ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szCUID, 32 ); }
            }

        }

        /// <summary>
        /// A 96-byte pack-1 record: 32+32 text bytes, four ints and two longs. It must match the
        /// native stride that LogResult steps by.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public struct GARNEMEX_Search_PULoginLog
        {
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
            byte[] szPUID;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
            byte[] szIP;

            public int iPort;

            public int iApplierId;

            public int iDuration;
            public int iTotalDuration;

            public long iOnlineTime;

            public long iOfflineTime;

            /// <summary>
            /// Returns the same local time that onlineTime formats, as a DateTime rather than text,
            /// so it can be compared or sorted.
            /// </summary>
            public DateTime DTOnlineTime
            {
                get
                {
                    DateTime dt = new DateTime( 1970, 1, 1 );
                    dt = dt.AddMilliseconds( iOnlineTime * 1000 );
                    dt = dt.ToLocalTime();

                    return dt;
                }
            }

            public string onlineTime
            {
                get
                {
                    DateTime dt = new DateTime( 1970, 1, 1 );
                    dt = dt.AddMilliseconds( iOnlineTime * 1000 );
                    dt = dt.ToLocalTime();

                    return dt.ToString();
                }
            }

            /// <summary>
            /// Example: iDuration 3725 gives 3725%60 = 5 s, 62%60 = 2 min and 1 h, shown as "00
            /// 01:02:05s".
            /// </summary>
            public string duration
            {
                get
                {
                    return createTime( iDuration );
                }
            }

            public string totalDuration
            {
                get
                {
                    return createTime( iTotalDuration );
                }
            }

            /// <summary>
            /// Same as DTOnlineTime, for iOfflineTime.
            /// </summary>
            public DateTime DTOfflineTime
            {
                get
                {
                    string str = string.Empty;

                    DateTime dt = new DateTime( 1970, 1, 1 );
                    dt = dt.AddMilliseconds( iOfflineTime * 1000 );
                    dt = dt.ToLocalTime();

                    return dt;
                }
            }

            public string offlineTime
            {
                get
                {
                    string str = string.Empty;

                    DateTime time = new DateTime( 1970, 1, 1 );
                    time = time.AddMilliseconds( iOfflineTime * 1000 );
                    time = time.ToLocalTime();

                    return time.ToString();
                }
            }

            public string IP
            {
                get { return BVSDKAdapter.GetUtf8Byte( szIP ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szIP, 32 ); }
            }

            public string puID
            {
                get { return BVSDKAdapter.GetUtf8Byte( szPUID ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szPUID, 32 ); }
            }
        }

        /// <summary>
        /// A 288-byte pack-1 record. The private long u sits between iOperateTime and
        /// szDescription, so it is part of the native layout even though it has no public field.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1 )]
        public struct GARNEMEX_Search_OperateLog
        {
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
            byte[] szSourceID;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 64 )]
            byte[] szUserName;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
            byte[] szTargetID;

            /// <summary>
            /// BVCU主方法，使用BVCU_CmdMainMthod
            /// </summary>
            public int iMethod;
            /// <summary>
            /// SubMethod涉及的方法，以BVCU_SET开始的除外
            /// </summary>
            public int iSubMethod;

            public int iApplierId;

            /// <summary>
            /// GARNEMEX_METHOD_PTZ，通道号
            /// </summary>
            public int iTargetIndex;

            public long iOperateTime;
            /// <summary>
            /// Holds the operation result. It is written through iResult and read through result,
            /// which narrows it to int.
            /// </summary>
            long u;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 128 )]
            byte[] szDescription;

            /// <summary>
            /// Labels the index by range: 0-65535 is a channel, 65536-65791 is GPS, 65792-66047 is
            /// a serial port, and anything else is a localized "none". The full raw number is
            /// appended, not an offset into the range: 65540 gives "GPS65540" and 65792 gives
            /// "SerialPort65792".
            /// </summary>
            public string targetIndex
            {
                get
                {
                    string str = iTargetIndex.ToString();
                    if ( iTargetIndex >= 0 && iTargetIndex <= 65535 )
                    {
                        return "Channel" + str;
                    }
                    else if ( iTargetIndex >= 65536 && iTargetIndex <= 65791 )
                    {
                        return "GPS" + str;
                    }
                    else if ( iTargetIndex >= 65792 && iTargetIndex <= 66047 )
                    {
                        return "SerialPort" + str;
                    }
                    else
                    {
                        return MultiLanguage.ConvertString( "ShowLogQurryResult", "None", "none" );
                    }
                }
                set
                {
                    // Expects plain digits. Int32.Parse throws on text such as "Channel3" from the
                    // getter, and on numbers outside the int range.
                    iTargetIndex = Int32.Parse( value );
                }
            }

            public string method
            {
                get 
                {
                    // Enum.GetName returns null when iMethod is not a defined member, which leads
                    // to the localized METHOD_UNKNOWN text.
                    string str = Enum.GetName( typeof( spPlugInterrelate_Cmd.GARNEMEXCmdMainMthod ), iMethod );
                    if ( str == null )
                    {
                        return MultiLanguage.ConvertString("String", "METHOD_UNKNOWN", "METHOD_UNKNOWN");
                    }

                    // The "GARNEMEX_" prefix is removed so that the bare name serves as the
                    // localization key and as its fallback text.
                    string strTemp = str.ToString().Replace( "GARNEMEX_", "" );
                    strTemp = MultiLanguage.ConvertString( "String", strTemp, strTemp );

                    return strTemp;
                }               
            }

            public string subMethod
            {
                get
                {
                    // The sub-method text comes from BVSDKAdapter, with the audio/video
                    // distinction passed as UNKOWN.
                    return BVSDKAdapter.ConvertSubMethodToString( iSubMethod, BVSDKAdapter.EDifVideoAudio.UNKOWN );
                }
            }

            /// <summary>
            /// Write-only; the value goes into u, which result reads.
            /// </summary>
            public long iResult
            {
                set
                {
                    try
                    {
                        u = value;
                    }
                    catch ( Exception )
                    {
                        u = 0;
                    }
                }
            }

            /// <summary>
            /// Truncates u to int, takes the matching ResultValue name without its "GARNEMEX_"
            /// prefix, and passes it through MultiLanguage.ConvertDynamicString. When the value has
            /// no member, Enum.GetName returns null and the chained ToString throws, so the catch
            /// uses the decimal number instead.
            /// </summary>
            public string result
            {
                get {
                    int iResult = (int)u;
                    string strTemp;
                    try
                    {
                        strTemp = Enum.GetName( typeof( spPlugInterrelate_Cmd.ResultValue ), iResult ).ToString().Replace( "GARNEMEX_", "" );
                    }
                    catch ( Exception )
                    {
                        strTemp = iResult.ToString();
                    }
                    strTemp = MultiLanguage.ConvertDynamicString( strTemp );
                    return strTemp;
                }
            }

            /// <summary>
            /// Write-only counterpart of iOperateTime. The cast to Int64 does not change the value.
            /// </summary>
            public long OperateTime
            {
                set
                {
                    try
                    {   
                        iOperateTime = (Int64)value;
                    }
                    catch (System.Exception )
                    {
                        iOperateTime = 0;
                    }
                }
            }

            /// <summary>
            /// Same epoch-to-local conversion as the login records, applied to iOperateTime.
            /// </summary>
            public string operateTime
            {
                get
                {
                    //将时间戳转换为标准时间
                    DateTime dt = new DateTime( 1970, 1, 1 );
                    dt = dt.AddMilliseconds( iOperateTime * 1000 );
                    dt = dt.ToLocalTime();

                    return dt.ToString();
                }
            }

            public string sourseID
            {
                get { return BVSDKAdapter.GetUtf8Byte( szSourceID ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szSourceID, 32 ); }
            }

            public string userName
            {
                get { return BVSDKAdapter.GetUtf8Byte( szUserName ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szUserName, 128 ); }
            }
            public string targetID
            {
                get { return BVSDKAdapter.GetUtf8Byte( szTargetID ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szTargetID, 32 ); }
            }

            public string description
            {
                get { return BVSDKAdapter.GetUtf8Byte( szDescription ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szDescription, 128 ); }
            }
        }


        /// <summary>
        /// A 176-byte pack-1 record: 128 text bytes, five ints, the 12-byte reserved block, and
        /// then the open and close times.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi )]
        public struct GARNEMEX_Search_DialogLog
        {
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
            byte[] szPUID;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
            byte[] szSourceID;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 64 )]
            byte[] szUserName;

            public int iApplierId;
            public int iChannelIndex;
            public int iMediaDir;

            public int iDuration;
            public int iCUPUDuration;

            /// <summary>
            /// Fixed at three ints in the native layout. setReserved is the only member here that
            /// fills it.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 3 )]
            int[] iReserved;

            public long iOpenTime;

            public long iCloseTime;

            /// <summary>
            /// Replaces iReserved with a new three-element array and writes value into every slot,
            /// matching SizeConst 3.
            /// </summary>
            public int setReserved
            {
                set
                {
                    iReserved = new int[3];
                    for ( int i = 0; i < iReserved.Length; ++i )
                    {
                        iReserved[i] = value;
                    }
                }
            }
            
            public string channelIndex
            {
                get { return iChannelIndex.ToString(); }
                set { iChannelIndex = Int32.Parse( value ); }
            }

            /// <summary>
            /// CetifyMediaDir leaves a comma after each label, so this drops the last comma.
            /// Example: with VIDEORECV, AUDIORECV and DATASEND set, it returns the audio-video
            /// receive label and the data send label joined by one comma. With no matching bit the
            /// text is empty and is returned as is.
            /// </summary>
            public string mediaDir
            {
                get
                {
                    string str = CetifyMediaDir( iMediaDir );
                    if ( str.Length > 0 )
                    {
                        return str.Remove( str.LastIndexOf( ',' ) );
                    }
                    return str;
                }
            }

            public string cuPUDuration
            {
                get
                {
                    // Both durations are counts of seconds and use the same day/hour/minute/second
                    // format as the login records.
                    return createTime( iCUPUDuration );
                }
            }

            public string duration
            {
                get
                {
                    return createTime( iDuration );
                }
            }

            /// <summary>
            /// iopenTime and icloseTime are write-only setters for the raw stamps that openTime and
            /// closeTime convert.
            /// </summary>
            public long iopenTime
            {
                set
                {                    
                    iOpenTime = value;
                }
            }

            /// <summary>
            /// Treats iOpenTime as seconds since the Unix epoch in UTC and formats it as local time
            /// in the current culture.
            /// </summary>
            public string openTime
            {
                get
                {
                    
                    System.DateTime dt = new System.DateTime( 1970, 1, 1 );
                    dt = dt.AddMilliseconds( iOpenTime * 1000 );
                    dt = dt.ToLocalTime();

                    return dt.ToString();
                }
            }

            public long icloseTime
            {
                set
                {
                    iCloseTime = value;
                }
            }

            /// <summary>
            /// Same conversion as openTime, applied to iCloseTime.
            /// </summary>
            public string closeTime
            {
                get
                {
                    System.DateTime dt = new System.DateTime( 1970, 1, 1 );
                    dt = dt.AddMilliseconds( iCloseTime * 1000 );
                    dt = dt.ToLocalTime();

                    return dt.ToString();
                }
            }

            public string puID
            {
                get { return BVSDKAdapter.GetUtf8Byte( szPUID ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szPUID, 32 ); }
            }

            public string sourceID
            {
                get { return BVSDKAdapter.GetUtf8Byte( szSourceID ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szSourceID, 32 ); }
            }

            public string userName
            {
                get { return BVSDKAdapter.GetUtf8Byte( szUserName ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szUserName, 64 ); }
            }
        }
        /// <summary>
        /// 事件搜索条件及返回数据结构体
        /// </summary>

        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1 )]
        public struct GARNEMEX_Search_EventFilter
        {
            /// <summary>
            /// 事件类型， 当事件表来自设备（Device）时没有意义
            /// </summary>

            public int iEventType;
            /// <summary>
            /// 子设备序号，仅当事件表来自设备，取值为0-设备自身发生的告警，>0-代表子设备
            /// </summary>
            public int iSubDevIdx;
            /// <summary>
            /// 0-查询告警期间的告警信息, 1-只查询已处理告警
            /// </summary>
            public int bProcessed;
            /// <summary>
            /// Under pack 1 the four ints take bytes 0-15, so iTimeBegin starts at 16, iTimeEnd at
            /// 24 and the 64-byte szID at 32, 96 bytes in all.
            /// </summary>
            public int iReserved;
            /// <summary>
            /// 起始时间,服务器自当前时间向前查询的时间
            /// </summary>
            public Int64 iTimeBegin;     //必选
            /// <summary>
            /// 结束时间,查询报警的结束时间
            /// </summary>
            public Int64 iTimeEnd;     //必选
            /// <summary>
            /// 事件ID
            /// </summary>                     
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 64 )]
            byte[] szID;
            /// <summary>
            /// The event ID is read and written as UTF-8 in the 64-byte szID buffer.
            /// </summary>
            public string id
            {
                get { return BVSDKAdapter.GetUtf8Byte( szID ); }
                set { BVSDKAdapter.String2Utf8Byte( value, ref szID, 64 ); }
            }
        }
    }
}
