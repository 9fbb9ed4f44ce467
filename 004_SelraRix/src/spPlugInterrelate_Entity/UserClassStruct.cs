/*
 * Plain property bags with no logic, carrying search paging state, a file search filter and file
 * transfer settings between callers.
 */
using spPlugInterrelate_Cmd;
namespace spPlugInterrelate_Entity
{
    public class Search_SearchInfo
    {
        public Search_Type iType { get; set; }
        public uint iPostition { get; set; }
        public uint iCount { get; set; }
        public uint iTotalCount { get; set; }
    }
    public class Search_Search_FileFilter
    {
        public string szPUID { get; set; }
        public uint iChannelIndex { get; set; }
        public uint iFileSizeMin { get; set; }
        public uint iFileSizeMax { get; set; }
        public uint iRecordType { get; set; }
        public uint iFileType { get; set; }
        public uint iTimeCondition { get; set; }
        /// <summary>
        /// Begin and end times are 64-bit unsigned values, and nothing here checks that begin comes
        /// before end.
        /// </summary>
        public ulong iTimeBegin { get; set; }
        public ulong iTimeEnd { get; set; }
        public string szFileName { get; set; }
        public string szDesc1 { get; set; }
        public string szDesc2 { get; set; }
        public string szUserID { get; set; }
    }
    public class File_TransferParam
    {
        public long pUserData { get; set; }
        public string szTargetID { get; set; }
        public string pRemoteFilePathName { get; set; }
        public string pLocalFilePathName { get; set; }
        public uint iFileStartOffset { get; set; }
        public int iTimeOut { get; set; }
        /// <summary>
        /// The transfer direction is stored as an int, and no values are enforced here.
        /// </summary>
        public int bUpload { get; set; }
    };
}
