/*
 * Holds two optional string filters for a session list query, szDevIDOrName at tag 1 and
 * szUserIDOrName at tag 2, as a protobuf-net message.
 */
using System;
using ProtoBuf;

namespace GARNEMEX.Search
{
    /// <summary>
    /// 会话查询列表过滤条件
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Search_UAListFilter")]
    public class Search_UAListFilter : IExtensible
    {
        /// <summary>
        /// Both fields start empty, and an empty value is not serialized, so a filter with neither
        /// field set encodes to zero bytes.
        /// </summary>
        private string _szDevIDOrName = "";
        private string _szUserIDOrName = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "szDevIDOrName", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szDevIDOrName
        {
            get
            {
                return _szDevIDOrName;
            }
            set
            {
                _szDevIDOrName = value;
            }
        }

        [ProtoMember(2, IsRequired = false, Name = "szUserIDOrName", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szUserIDOrName
        {
            get
            {
                return _szUserIDOrName;
            }
            set
            {
                _szUserIDOrName = value;
            }
        }

        /// <summary>
        /// Hook through which protobuf-net keeps unknown fields for this message.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
