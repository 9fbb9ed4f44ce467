/*
 * Carries a single optional group ID string at tag 1 for a user-list query. Left empty it is not
 * written, so the whole message encodes to zero bytes.
 */
using System;
using ProtoBuf;

namespace GARNEMEX.Search
{
    /// <summary>
    /// 用户列表过滤条件
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Search_UserFilter")]
    public class Search_UserFilter : IExtensible
    {
        private string _szGroupId = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "szGroupId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szGroupId
        {
            get
            {
                return _szGroupId;
            }
            set
            {
                _szGroupId = value;
            }
        }

        /// <summary>
        /// Keeps unknown fields from wider-schema peers so they survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
