/*
 * Wraps a single search query as a protobuf-net message: a SearchInfo header at tag 1 and ten
 * optional filter messages at tags 2 to 11. Every filter starts null and is written only when set,
 * so a request carries only the filters its sender filled in. The tag numbers line up with
 * Search_Response, where tag N holds the result list matching filter N; for example, tag 8 pairs
 * stEventFilter here with pEventLog there.
 */
using System;
using ProtoBuf;

namespace GARNEMEX.Search
{
    /// <summary>
    /// 文件和日志记录查询请求
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Search_Request")]
    public class Search_Request : IExtensible
    {
        /// <summary>
        /// Header type shared with Search_Response. Like every other member here it starts null, so
        /// a request built without it carries no header on the wire.
        /// </summary>
        private SearchInfo _stSearchInfo;
        private Search_FileFilter _stFileFilter;
        /// <summary>
        /// The login-log, operate and dialog filters reuse the record types Search_CULoginLog,
        /// Search_PULoginLog, Search_OperateLog and Search_DialogLog. The file, device-list, event,
        /// user, IM and session filters use their own filter types.
        /// </summary>
        private Search_CULoginLog _stCULoginLogFilter;
        private Search_PULoginLog _stPULoginLogFilter;
        private Search_OperateLog _stOperateFilter;
        private Search_DialogLog _stDialogLogFilter;
        private Search_PUListFilter _stPUListFilter;
        private Search_EventFilter _stEventFilter;
        private Search_UserFilter _stUserFilter;
        private Search_IMMsgFilter _stIMMsgFilter;
        private Search_UAListFilter _stUAListFilter;
        private IExtension extensionObject;

        /// <summary>
        /// Null is the declared default for each message member, matching the field's starting
        /// value, so protobuf-net skips unset filters instead of writing empty messages.
        /// </summary>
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

        [ProtoMember(2, IsRequired = false, Name = "stFileFilter", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Search_FileFilter stFileFilter
        {
            get
            {
                return _stFileFilter;
            }
            set
            {
                _stFileFilter = value;
            }
        }

        [ProtoMember(3, IsRequired = false, Name = "stCULoginLogFilter", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Search_CULoginLog stCULoginLogFilter
        {
            get
            {
                return _stCULoginLogFilter;
            }
            set
            {
                _stCULoginLogFilter = value;
            }
        }

        [ProtoMember(4, IsRequired = false, Name = "stPULoginLogFilter", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Search_PULoginLog stPULoginLogFilter
        {
            get
            {
                return _stPULoginLogFilter;
            }
            set
            {
                _stPULoginLogFilter = value;
            }
        }

        [ProtoMember(5, IsRequired = false, Name = "stOperateFilter", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Search_OperateLog stOperateFilter
        {
            get
            {
                return _stOperateFilter;
            }
            set
            {
                _stOperateFilter = value;
            }
        }

        [ProtoMember(6, IsRequired = false, Name = "stDialogLogFilter", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Search_DialogLog stDialogLogFilter
        {
            get
            {
                return _stDialogLogFilter;
            }
            set
            {
                _stDialogLogFilter = value;
            }
        }

        /// <summary>
        /// Typed as Search_PUListFilter, not Search_PUList. Search_PUList is the per-device result
        /// type held in Search_Response.pPUList.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = "stPUListFilter", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Search_PUListFilter stPUListFilter
        {
            get
            {
                return _stPUListFilter;
            }
            set
            {
                _stPUListFilter = value;
            }
        }

        /// <summary>
        /// A non-null Search_EventFilter whose members are all at their defaults still writes a
        /// zero-length tag 8 entry. A reader therefore sees a present but empty filter rather than
        /// null.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = "stEventFilter", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Search_EventFilter stEventFilter
        {
            get
            {
                return _stEventFilter;
            }
            set
            {
                _stEventFilter = value;
            }
        }

        [ProtoMember(9, IsRequired = false, Name = "stUserFilter", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Search_UserFilter stUserFilter
        {
            get
            {
                return _stUserFilter;
            }
            set
            {
                _stUserFilter = value;
            }
        }

        [ProtoMember(10, IsRequired = false, Name = "stIMMsgFilter", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Search_IMMsgFilter stIMMsgFilter
        {
            get
            {
                return _stIMMsgFilter;
            }
            set
            {
                _stIMMsgFilter = value;
            }
        }

        [ProtoMember(11, IsRequired = false, Name = "stUAListFilter", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public Search_UAListFilter stUAListFilter
        {
            get
            {
                return _stUAListFilter;
            }
            set
            {
                _stUAListFilter = value;
            }
        }

        /// <summary>
        /// Exposes the unknown-field store, so tags beyond 11 from a peer with a wider schema are
        /// kept and sent again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
