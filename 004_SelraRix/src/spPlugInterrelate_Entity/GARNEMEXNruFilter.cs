using System;
using System.Collections;

namespace spPlugInterrelate_Entity
{
    /// <summary>
    /// 北京SDK互联互通的录像搜索过滤条件
    /// </summary>
    public class GARNEMEXNruFilter
    {
        /// <summary>
        /// 录像开始时间
        /// </summary>
        public DateTime beginTime;
        /// <summary>
        /// 录像结束时间
        /// </summary>
        public DateTime endTime;
        /// <summary>
        /// 录像状态
        /// </summary>
        public Status status;

        /// <summary>
        /// Holds GARNEMEX_FTP_RecordFileInfo items. The foreach below casts each one, so an item of
        /// another type throws.
        /// </summary>
        public ArrayList records = new ArrayList();
        /// <summary>
        /// 根据结果，得到录像时间起始时间,结束时间
        /// </summary>
        /// <param name="path"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool getRecordFileInfo(string path, ref SelraRix.GARNEMEX_FTP_RecordFileInfo result)
        {
            // Returns the first match by file name, ignoring case under the current culture. If
            // nothing matches, result is left untouched and false is returned.
            foreach (SelraRix.GARNEMEX_FTP_RecordFileInfo info in this.records)
            {
                if (info.szFileName.Equals(path, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = info;
                    return true;
                }
            }
            return false;
        }

        public GARNEMEXNruFilter()
        { }
        /// <summary>
        /// The numeric values 0 to 3 are explicit and may be stored or compared as integers.
        /// </summary>
        public enum Status
        {
            /// <summary>
            /// 待下载
            /// </summary>
            Todo = 0,
            /// <summary>
            /// 正在下载
            /// </summary>
            Begin = 1,
            /// <summary>
            /// 完成下载
            /// </summary>
            Done = 2,
            /// <summary>
            /// 下载失败
            /// </summary>
            Failed = 3
        }
    }
}
