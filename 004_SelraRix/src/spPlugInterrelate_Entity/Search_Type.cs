/*
 * Lists search kinds with explicit values from 0 to 10, covering files, several log kinds, lists,
 * events and messages.
 */
using System.Xml.Serialization;

namespace spPlugInterrelate_Entity
{
    /// <summary>查询类型枚举</summary>
    public enum Search_Type
    {
        /// <summary>
        /// Zero is the default for an unset Search_Type field, so an uninitialised value reads as
        /// unknown.
        /// </summary>
        GARNEMEX_SEARCH_TYPE_UNKNOWN = 0,
        GARNEMEX_SEARCH_TYPE_FILE = 1,
        GARNEMEX_SEARCH_TYPE_LOG_CU_LOGIN = 2,
        GARNEMEX_SEARCH_TYPE_LOG_PU_LOGIN = 3,
        GARNEMEX_SEARCH_TYPE_LOG_OPERATE = 4,
        GARNEMEX_SEARCH_TYPE_LOG_DIALOG = 5,
        GARNEMEX_SEARCH_TYPE_PULIST = 6,
        GARNEMEX_SEARCH_TYPE_EVENT = 7,
        GARNEMEX_SEARCH_TYPE_USERLIST = 8,
        GARNEMEX_SEARCH_TYPE_IM_MSG = 9,
        GARNEMEX_SEARCH_TYPE_UALIST = 10
    }
}
