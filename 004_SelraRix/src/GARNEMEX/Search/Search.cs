/*
 * Defines three protobuf-net message contracts that hold data and no other behaviour. SearchInfo
 * carries four unsigned counters. Search_FileFilter carries filter criteria: numeric ranges, type
 * codes, two 64-bit times and several text fields. Search_FileInfo carries the fields of one file
 * entry. Each public property wraps a private backing field and is bound to a fixed tag by
 * ProtoMember, so the wire layout depends on those tag numbers and not on property names or
 * declaration order. No class refers to another, and any field missing from the input keeps its
 * initializer value.
 */
namespace GARNEMEX.Search
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// SearchInfo uses tags 1 to 4 (iType, iPostition, iCount, iTotalCount). Changing one of these
    /// numbers breaks compatibility with data the other side has already written, while renaming a
    /// property does not.
    /// </summary>
    [Serializable, ProtoContract(Name="SearchInfo")]
    public class SearchInfo : IExtensible
    {
        private uint _iType;
        private uint _iPostition;
        private uint _iCount;
        private uint _iTotalCount;
        /// <summary>
        /// Holds wire fields whose tags this class does not declare, so a message from a peer with
        /// a wider schema can be read and written back without losing them. It stays null until the
        /// serializer asks for it with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// This is the explicit IExtensible hook that protobuf-net calls.
        /// Extensible.GetExtensionObject creates the store through the ref parameter only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// With IsRequired false and DefaultValue 0, protobuf-net does not write this member while
        /// it is 0. On reading, an absent tag leaves the field at 0, so "zero" and "not sent" look
        /// the same. TwosComplement on a uint means a plain varint: 300 goes out as the two bytes
        /// 0xAC 0x02, and 4294967295 takes five.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="iPostition", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint iPostition
        {
            get
            {
                return this._iPostition;
            }
            set
            {
                this._iPostition = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="iCount", DataFormat=DataFormat.TwosComplement)]
        public uint iCount
        {
            get
            {
                return this._iCount;
            }
            set
            {
                this._iCount = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="iTotalCount", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint iTotalCount
        {
            get
            {
                return this._iTotalCount;
            }
            set
            {
                this._iTotalCount = value;
            }
        }

        /// <summary>
        /// iType owns tag 1 even though it is declared last. Serialization is keyed by tag, so
        /// reordering the properties has no wire effect.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(1, IsRequired=false, Name="iType", DataFormat=DataFormat.TwosComplement)]
        public uint iType
        {
            get
            {
                return this._iType;
            }
            set
            {
                this._iType = value;
            }
        }
    }

    /// <summary>
    /// Tags 1 to 13 are all used by this contract, so a new member needs tag 14 or higher.
    /// </summary>
    [ProtoContract(Name="Search_FileFilter"), Serializable]
    public class Search_FileFilter : IExtensible
    {
        /// <summary>
        /// The explicit 0 matches the DefaultValue on iChannelIndex. A value equal to DefaultValue
        /// is not written, so a receiver reproduces it only if its own field starts at that same
        /// value. Keep the initializer and DefaultValue in step.
        /// </summary>
        private uint _iChannelIndex = 0;
        private uint _iFileSizeMin;
        private uint _iFileSizeMax;
        private uint _iRecordType;
        private uint _iFileType;
        private uint _iTimeCondition = 0;
        private ulong _iTimeBegin;
        private ulong _iTimeEnd;
        /// <summary>
        /// The strings start as "" rather than null, matching DefaultValue(""). An empty string is
        /// therefore not sent, and a receiver that gets no tag for it still reads "" instead of
        /// null. A null assigned through a setter is also left out of the output.
        /// </summary>
        private string _szFileName = "";
        private string _szDesc1 = "";
        private string _szDesc2 = "";
        private string _szPUID = "";
        private string _szUserID = "";
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(2, IsRequired=false, Name="iChannelIndex", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint iChannelIndex
        {
            get
            {
                return this._iChannelIndex;
            }
            set
            {
                this._iChannelIndex = value;
            }
        }

        /// <summary>
        /// iFileSizeMin (tag 3) and iFileSizeMax (tag 4) are independent fields. Nothing here
        /// checks that the minimum does not exceed the maximum.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="iFileSizeMin", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint iFileSizeMin
        {
            get
            {
                return this._iFileSizeMin;
            }
            set
            {
                this._iFileSizeMin = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(4, IsRequired=false, Name="iFileSizeMax", DataFormat=DataFormat.TwosComplement)]
        public uint iFileSizeMax
        {
            get
            {
                return this._iFileSizeMax;
            }
            set
            {
                this._iFileSizeMax = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(6, IsRequired=false, Name="iFileType", DataFormat=DataFormat.TwosComplement)]
        public uint iFileType
        {
            get
            {
                return this._iFileType;
            }
            set
            {
                this._iFileType = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(12, IsRequired=false, Name="iTimeCondition", DataFormat=DataFormat.TwosComplement)]
        public uint iTimeCondition
        {
            get
            {
                return this._iTimeCondition;
            }
            set
            {
                this._iTimeCondition = value;
            }
        }

        /// <summary>
        /// The 64-bit times travel as varints, one byte per seven bits. For example, 2^35 needs 36
        /// bits and takes six bytes, and the largest ulong takes ten.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="iTimeBegin", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
        public ulong iTimeBegin
        {
            get
            {
                return this._iTimeBegin;
            }
            set
            {
                this._iTimeBegin = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="iTimeEnd", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
        public ulong iTimeEnd
        {
            get
            {
                return this._iTimeEnd;
            }
            set
            {
                this._iTimeEnd = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(5, IsRequired=false, Name="iRecordType", DataFormat=DataFormat.TwosComplement)]
        public uint iRecordType
        {
            get
            {
                return this._iRecordType;
            }
            set
            {
                this._iRecordType = value;
            }
        }

        /// <summary>
        /// szPUID holds tag 1 although it is declared after the numeric members.
        /// </summary>
        [DefaultValue(""), ProtoMember(1, IsRequired=false, Name="szPUID", DataFormat=DataFormat.Default)]
        public string szPUID
        {
            get
            {
                return this._szPUID;
            }
            set
            {
                this._szPUID = value;
            }
        }

        /// <summary>
        /// With DataFormat.Default a string is written as a length prefix followed by its UTF-8
        /// bytes, so "abc" becomes the length 3 and then three bytes.
        /// </summary>
        [DefaultValue(""), ProtoMember(9, IsRequired=false, Name="szFileName", DataFormat=DataFormat.Default)]
        public string szFileName
        {
            get
            {
                return this._szFileName;
            }
            set
            {
                this._szFileName = value;
            }
        }

        [ProtoMember(10, IsRequired=false, Name="szDesc1", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szDesc1
        {
            get
            {
                return this._szDesc1;
            }
            set
            {
                this._szDesc1 = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="szDesc2", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szDesc2
        {
            get
            {
                return this._szDesc2;
            }
            set
            {
                this._szDesc2 = value;
            }
        }

        [ProtoMember(13, IsRequired=false, Name="szUserID", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szUserID
        {
            get
            {
                return this._szUserID;
            }
            set
            {
                this._szUserID = value;
            }
        }
    }

    /// <summary>
    /// Search_FileInfo uses tags 1 to 11, with szFilePath on tag 1. iRecordID and iTimeRecord take
    /// tags 9 and 10 although their fields are declared among the earlier numbers.
    /// </summary>
    [ProtoContract(Name="Search_FileInfo"), Serializable]
    public class Search_FileInfo : IExtensible
    {
        private uint _iRecordType;
        private uint _iFileType;
        private uint _iFileSize;
        private uint _iRecordID;
        private ulong _iTimeBegin;
        private ulong _iTimeEnd;
        private ulong _iTimeRecord;
        private string _szFilePath = "";
        private string _szDesc1 = "";
        private string _szDesc2 = "";
        private string _szSourceID = "";
        /// <summary>
        /// Keeps unknown tags for round-tripping, as in the other contracts.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(2, IsRequired=false, Name="iRecordType", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint iRecordType
        {
            get
            {
                return this._iRecordType;
            }
            set
            {
                this._iRecordType = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="iFileType", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint iFileType
        {
            get
            {
                return this._iFileType;
            }
            set
            {
                this._iFileType = value;
            }
        }

        /// <summary>
        /// iFileSize is a uint, so it can hold only 0 to 4294967295.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(4, IsRequired=false, Name="iFileSize", DataFormat=DataFormat.TwosComplement)]
        public uint iFileSize
        {
            get
            {
                return this._iFileSize;
            }
            set
            {
                this._iFileSize = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(9, IsRequired=false, Name="iRecordID", DataFormat=DataFormat.TwosComplement)]
        public uint iRecordID
        {
            get
            {
                return this._iRecordID;
            }
            set
            {
                this._iRecordID = value;
            }
        }

        [DefaultValue(0f), ProtoMember(5, IsRequired=false, Name="iTimeBegin", DataFormat=DataFormat.TwosComplement)]
        public ulong iTimeBegin
        {
            get
            {
                return this._iTimeBegin;
            }
            set
            {
                this._iTimeBegin = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="iTimeEnd", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
        public ulong iTimeEnd
        {
            get
            {
                return this._iTimeEnd;
            }
            set
            {
                this._iTimeEnd = value;
            }
        }

        /// <summary>
        /// iTimeRecord defaults to 0 like the other times, so an absent tag 10 and an explicit 0
        /// read back the same.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="iTimeRecord", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
        public ulong iTimeRecord
        {
            get
            {
                return this._iTimeRecord;
            }
            set
            {
                this._iTimeRecord = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="szFilePath", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szFilePath
        {
            get
            {
                return this._szFilePath;
            }
            set
            {
                this._szFilePath = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="szDesc1", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szDesc1
        {
            get
            {
                return this._szDesc1;
            }
            set
            {
                this._szDesc1 = value;
            }
        }

        [DefaultValue(""), ProtoMember(8, IsRequired=false, Name="szDesc2", DataFormat=DataFormat.Default)]
        public string szDesc2
        {
            get
            {
                return this._szDesc2;
            }
            set
            {
                this._szDesc2 = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="szSourceID", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szSourceID
        {
            get
            {
                return this._szSourceID;
            }
            set
            {
                this._szSourceID = value;
            }
        }
    }
}
