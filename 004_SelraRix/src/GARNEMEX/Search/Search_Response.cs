/*
 * Carries the results of one search as a protobuf-net message: the SearchInfo header at tag 1 and
 * ten repeated result lists at tags 2 to 11, whose numbers mirror the filter tags in
 * Search_Request. Each list is created with the object and has no setter, so it is never null, and
 * protobuf-net fills it by appending decoded items. Lists the sender leaves empty cost nothing on
 * the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using GARNEMEX.PUConfig;
using GARNEMEX.UserConfig;

namespace GARNEMEX.Search
{
    /// <summary>
    /// 文件和日志记录查询响应
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Search_Response")]
    public class Search_Response : IExtensible
    {
        private SearchInfo _stSearchInfo;
        /// <summary>
        /// Every list is initialized here and exposed only through a getter. A reply that omits a
        /// result kind still reads back as an empty list, so callers can iterate any of them
        /// without a null check.
        /// </summary>
        private List<Search_FileInfo> _pFileInfo = new List<Search_FileInfo>();
        private List<Search_CULoginLog> _pCULoginLog = new List<Search_CULoginLog>();
        private List<Search_PULoginLog> _pPULoginLog = new List<Search_PULoginLog>();
        private List<Search_OperateLog> _pOperateLog = new List<Search_OperateLog>();
        private List<Search_DialogLog> _pDialogLog = new List<Search_DialogLog>();
        private List<Search_PUList> _pPUList = new List<Search_PUList>();
        /// <summary>
        /// Event results come back as Event_SourceSaved items and user results as User items, not
        /// as Search_-prefixed types.
        /// </summary>
        private List<Event_SourceSaved> _pEventLog = new List<Event_SourceSaved>();
        private List<User> _pUserList = new List<User>();
        private List<Search_IMMsg> _pIMMsgList = new List<Search_IMMsg>();
        private List<Search_UAInfo> _pUAList = new List<Search_UAInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "stSearchInfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public SearchInfo stSearchInfo
        {
            get
            {
                return _stSearchInfo;
            }
            set
            {
                _stSearchInfo = value;
            }
        }

        /// <summary>
        /// Each element is written as a separate length-delimited tag 2 entry, so a reply with 3
        /// files writes tag 2 three times. Decoding into a reused instance adds to the files
        /// already present.
        /// </summary>
        [ProtoMember(2, Name = "pFileInfo", DataFormat = DataFormat.Default)]
        public List<Search_FileInfo> pFileInfo
        {
            get
            {
                return _pFileInfo;
            }
        }

        [ProtoMember(3, Name = "pCULoginLog", DataFormat = DataFormat.Default)]
        public List<Search_CULoginLog> pCULoginLog
        {
            get
            {
                return _pCULoginLog;
            }
        }

        [ProtoMember(4, Name = "pPULoginLog", DataFormat = DataFormat.Default)]
        public List<Search_PULoginLog> pPULoginLog
        {
            get
            {
                return _pPULoginLog;
            }
        }

        [ProtoMember(5, Name = "pOperateLog", DataFormat = DataFormat.Default)]
        public List<Search_OperateLog> pOperateLog
        {
            get
            {
                return _pOperateLog;
            }
        }

        [ProtoMember(6, Name = "pDialogLog", DataFormat = DataFormat.Default)]
        public List<Search_DialogLog> pDialogLog
        {
            get
            {
                return _pDialogLog;
            }
        }

        [ProtoMember(7, Name = "pPUList", DataFormat = DataFormat.Default)]
        public List<Search_PUList> pPUList
        {
            get
            {
                return _pPUList;
            }
        }

        [ProtoMember(8, Name = "pEventLog", DataFormat = DataFormat.Default)]
        public List<Event_SourceSaved> pEventLog
        {
            get
            {
                return _pEventLog;
            }
        }

        [ProtoMember(9, Name = "pUserList", DataFormat = DataFormat.Default)]
        public List<User> pUserList
        {
            get
            {
                return _pUserList;
            }
        }

        [ProtoMember(10, Name = "pIMMsgList", DataFormat = DataFormat.Default)]
        public List<Search_IMMsg> pIMMsgList
        {
            get
            {
                return _pIMMsgList;
            }
        }

        [ProtoMember(11, Name = "pUAList", DataFormat = DataFormat.Default)]
        public List<Search_UAInfo> pUAList
        {
            get
            {
                return _pUAList;
            }
        }

        /// <summary>
        /// Returns the per-instance unknown-field store, created lazily when createIfMissing is
        /// true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
