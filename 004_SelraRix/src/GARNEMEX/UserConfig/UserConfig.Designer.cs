#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System;
using ProtoBuf;
using System.Collections.Generic;
using GARNEMEX.PUConfig;

namespace GARNEMEX.UserConfig {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserGroup")]
    public partial class UserGroup : global::ProtoBuf.IExtensible
    {
        public UserGroup() {}
        
        private string _sId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sId
        {
            get { return _sId; }
            set { _sId = value; }
        }
        private string _sName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }
        private string _sParentId = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sParentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sParentId
        {
            get { return _sParentId; }
            set { _sParentId = value; }
        }
        private string _sAbbreviation = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sAbbreviation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sAbbreviation
        {
            get { return _sAbbreviation; }
            set { _sAbbreviation = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User")]
    public partial class User : global::ProtoBuf.IExtensible
    {
        public User() {}
        
        private string _sId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sId
        {
            get { return _sId; }
            set { _sId = value; }
        }
        private string _sGroupId = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sGroupId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sGroupId
        {
            get { return _sGroupId; }
            set { _sGroupId = value; }
        }
        private string _sName = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PUPermissions")]
    public partial class PUPermissions : global::ProtoBuf.IExtensible
    {
        public PUPermissions() {}
        
        private uint _config = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"config", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint config
        {
            get { return _config; }
            set { _config = value; }
        }
        private byte[] _channel;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Resource")]
    public partial class Resource : global::ProtoBuf.IExtensible
    {
        public Resource() {}
        
        private string _sPuID = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sPuID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sPuID
        {
            get { return _sPuID; }
            set { _sPuID = value; }
        }
        private PUPermissions _szPermissions = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szPermissions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PUPermissions szPermissions
        {
            get { return _szPermissions; }
            set { _szPermissions = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserGroupInfo")]
    public partial class UserGroupInfo : global::ProtoBuf.IExtensible
    {
        public UserGroupInfo() {}
        
        private string _sId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sId
        {
            get { return _sId; }
            set { _sId = value; }
        }
        private string _sName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }
        private string _sParentId = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sParentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sParentId
        {
            get { return _sParentId; }
            set { _sParentId = value; }
        }
        private string _sDescription = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sDescription
        {
            get { return _sDescription; }
            set { _sDescription = value; }
        }
        private string _sAbbreviation = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sAbbreviation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sAbbreviation
        {
            get { return _sAbbreviation; }
            set { _sAbbreviation = value; }
        }
        private readonly List<Resource> _pResource = new List<Resource>();
        [global::ProtoBuf.ProtoMember(5, Name=@"pResource", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Resource> pResource
        {
            get { return _pResource; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserInfo")]
    public partial class UserInfo : global::ProtoBuf.IExtensible
    {
        public UserInfo() {}
        
        private string _sId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sId
        {
            get { return _sId; }
            set { _sId = value; }
        }
        private byte[] _sPasswd;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sPasswd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] sPasswd
        {
            get { return _sPasswd; }
            set { _sPasswd = value; }
        }
        private uint _iSysAdmin = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iSysAdmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iSysAdmin
        {
            get { return _iSysAdmin; }
            set { _iSysAdmin = value; }
        }
        private uint _iptz = default(uint);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"iptz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iptz
        {
            get { return _iptz; }
            set { _iptz = value; }
        }
        private string _sServerId = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sServerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sServerId
        {
            get { return _sServerId; }
            set { _sServerId = value; }
        }
        private string _sGroupId = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sGroupId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sGroupId
        {
            get { return _sGroupId; }
            set { _sGroupId = value; }
        }
        private uint _iMaxSession = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iMaxSession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iMaxSession
        {
            get { return _iMaxSession; }
            set { _iMaxSession = value; }
        }
        private string _sAllocateId = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sAllocateId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sAllocateId
        {
            get { return _sAllocateId; }
            set { _sAllocateId = value; }
        }
        private string _sName = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }
        private string _sPhone = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sPhone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sPhone
        {
            get { return _sPhone; }
            set { _sPhone = value; }
        }
        private string _sEmail = "";
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"sEmail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sEmail
        {
            get { return _sEmail; }
            set { _sEmail = value; }
        }
        private string _sPosition = "";
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"sPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sPosition
        {
            get { return _sPosition; }
            set { _sPosition = value; }
        }
        private string _sDescription = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"sDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sDescription
        {
            get { return _sDescription; }
            set { _sDescription = value; }
        }
        private readonly List<Resource> _pResource = new List<Resource>();
        [global::ProtoBuf.ProtoMember(11, Name=@"pResource", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Resource> pResource
        {
            get { return _pResource; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModPassword")]
    public partial class ModPassword : global::ProtoBuf.IExtensible
    {
        public ModPassword() {}
        
        private string _sId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sId
        {
            get { return _sId; }
            set { _sId = value; }
        }
        private byte[] _sPassword;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] sPassword
        {
            get { return _sPassword; }
            set { _sPassword = value; }
        }
        private byte[] _sNewPassword;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sNewPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] sNewPassword
        {
            get { return _sNewPassword; }
            set { _sNewPassword = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UKeyBase")]
    public partial class UKeyBase : global::ProtoBuf.IExtensible
    {
        public UKeyBase() {}
        
        private string _sId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sId
        {
            get { return _sId; }
            set { _sId = value; }
        }
        private string _szUserId = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szUserId
        {
            get { return _szUserId; }
            set { _szUserId = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UKeyInfo")]
    public partial class UKeyInfo : global::ProtoBuf.IExtensible
    {
        public UKeyInfo() {}
        
        private string _sId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sId
        {
            get { return _sId; }
            set { _sId = value; }
        }
        private string _szUserId = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szUserId
        {
            get { return _szUserId; }
            set { _szUserId = value; }
        }
        private string _code = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _allocateUserId = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"allocateUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string allocateUserId
        {
            get { return _allocateUserId; }
            set { _allocateUserId = value; }
        }
        private GARNEMEX.PUConfig.WallTime _beginTime = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GARNEMEX.PUConfig.WallTime beginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }
        private GARNEMEX.PUConfig.WallTime _endTime = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GARNEMEX.PUConfig.WallTime endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private string _description = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserOnline")]
    public partial class UserOnline : global::ProtoBuf.IExtensible
    {
        public UserOnline() {}
        
        private string _sUserId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sUserId
        {
            get { return _sUserId; }
            set { _sUserId = value; }
        }
        private string _szDevID = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szDevID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szDevID
        {
            get { return _szDevID; }
            set { _szDevID = value; }
        }
        private string _szUserName = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"szUserName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szUserName
        {
            get { return _szUserName; }
            set { _szUserName = value; }
        }
        private string _szAddr = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"szAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szAddr
        {
            get { return _szAddr; }
            set { _szAddr = value; }
        }
        private uint _iStatus = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }
        private uint _iApplierID = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iApplierID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iApplierID
        {
            get { return _iApplierID; }
            set { _iApplierID = value; }
        }
        private GARNEMEX.PUConfig.WallTime _stLoginTime = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"stLoginTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GARNEMEX.PUConfig.WallTime stLoginTime
        {
            get { return _stLoginTime; }
            set { _stLoginTime = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DialogChannel")]
    public partial class DialogChannel : global::ProtoBuf.IExtensible
    {
        public DialogChannel() {}
        
        private uint _iChannelIndex = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iChannelIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iChannelIndex
        {
            get { return _iChannelIndex; }
            set { _iChannelIndex = value; }
        }
        private int _iStreamIndex = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iStreamIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iStreamIndex
        {
            get { return _iStreamIndex; }
            set { _iStreamIndex = value; }
        }
        private uint _iAVStreamDir = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iAVStreamDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iAVStreamDir
        {
            get { return _iAVStreamDir; }
            set { _iAVStreamDir = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DialogPU")]
    public partial class DialogPU : global::ProtoBuf.IExtensible
    {
        public DialogPU() {}
        
        private string _szID = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"szID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szID
        {
            get { return _szID; }
            set { _szID = value; }
        }
        private readonly List<DialogChannel> _pDialog = new List<DialogChannel>();
        [global::ProtoBuf.ProtoMember(2, Name=@"pDialog", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DialogChannel> pDialog
        {
            get { return _pDialog; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserOnlineInfo")]
    public partial class UserOnlineInfo : global::ProtoBuf.IExtensible
    {
        public UserOnlineInfo() {}
        
        private UserOnline _stBase = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stBase", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public UserOnline stBase
        {
            get { return _stBase; }
            set { _stBase = value; }
        }
        private readonly List<DialogPU> _pPUDialog = new List<DialogPU>();
        [global::ProtoBuf.ProtoMember(2, Name=@"pPUDialog", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DialogPU> pPUDialog
        {
            get { return _pPUDialog; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Comparison")]
    public partial class Comparison : global::ProtoBuf.IExtensible
    {
        public Comparison() {}
        
        private string _sUserIdA = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sUserIdA", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sUserIdA
        {
            get { return _sUserIdA; }
            set { _sUserIdA = value; }
        }
        private uint _iApplierIDA = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iApplierIDA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iApplierIDA
        {
            get { return _iApplierIDA; }
            set { _iApplierIDA = value; }
        }
        private uint _iBType = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iBType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iBType
        {
            get { return _iBType; }
            set { _iBType = value; }
        }
        private string _sUserIdB = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sUserIdB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sUserIdB
        {
            get { return _sUserIdB; }
            set { _sUserIdB = value; }
        }
        private uint _iApplierIDB = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iApplierIDB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iApplierIDB
        {
            get { return _iApplierIDB; }
            set { _iApplierIDB = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


}

#endregion
#pragma warning restore 1591, 0612, 3021
