/*
 * Defines protobuf-net contracts for one request with no fields and three request/response pairs.
 * Each request carries either an enum plus a list of ExchangeData entries, or a single city id.
 * Each response carries one int result. Every top-level message nests a MsgID enum holding its
 * numeric id, and each response id here is one more than its request's, e.g. 103103 and 103104.
 * ExchangeData has no id of its own and appears only as a list element type. Every class
 * implements IExtensible through an extensionObject field, so fields with tags unknown to these
 * classes are kept rather than dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
    /// <summary>
    /// Declares no data members, so an instance with no stored extension data serializes to zero
    /// bytes; only the type itself and its MsgID tell it apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqTax")]
    public class ReqTax : global::ProtoBuf.IExtensible
    {
        public ReqTax()
        {
        }



        /// <summary>
        /// Starts null and is created by protobuf-net's Extensible helper only when unknown fields
        /// must be stored; it holds those raw fields so they are written back out if the same
        /// instance is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Not a ProtoMember, so it is never written into the message body; its single value is the
        /// id that goes with this type.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 103101)]
            eMsgID = 103101,
        }

        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls. Passing the field by ref
        /// lets the helper create and assign the store on first need. With createIfMissing false it
        /// returns the current value, which may still be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqExchange")]
    public class ReqExchange : global::ProtoBuf.IExtensible
    {
        public ReqExchange()
        {
        }

        /// <summary>
        /// Backs field 1; with TwosComplement the enum's numeric value is written as a plain
        /// varint, so a negative value would take ten bytes.
        /// </summary>
        private EnumResourceType _type;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds the default, so a
        /// zero-valued type still costs two bytes, 08 then 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EnumResourceType type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Readonly list created with the object and exposed without a setter, so callers fill it
        /// with Add. When protobuf-net reads into this instance, it appends decoded entries to the
        /// list rather than replacing it. An empty list writes nothing for tag 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ExchangeData> _dataList = new global::System.Collections.Generic.List<ExchangeData>();
        /// <summary>
        /// Each entry is written as its own tag-2 length-delimited record. An entry with type value
        /// 1 and num 5 encodes as 08 01 10 05, so it appears on the wire as 12 04 08 01 10 05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = "dataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ExchangeData> dataList
        {
            get { return _dataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 103103)]
            eMsgID = 103103,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResExchange")]
    public class ResExchange : global::ProtoBuf.IExtensible
    {
        public ResExchange()
        {
        }


        /// <summary>
        /// Single signed-varint result; being required, 0 is still sent as 08 00, while -1 would
        /// take the tag plus ten bytes.
        /// </summary>
        private int _res;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int res
        {
            get { return _res; }
            set { _res = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 103104)]
            eMsgID = 103104,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// Pairs a resource-type enum with an int count; in this file it is used only as the element
    /// type of ReqExchange.dataList and ReqShuhui.dataList.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ExchangeData")]
    public class ExchangeData : global::ProtoBuf.IExtensible
    {
        public ExchangeData()
        {
        }

        private EnumResourceType _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EnumResourceType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _num;
        /// <summary>
        /// Required int at tag 2; for example 300 encodes as 10 AC 02, three bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqQianCheng")]
    public class ReqQianCheng : global::ProtoBuf.IExtensible
    {
        public ReqQianCheng()
        {
        }


        /// <summary>
        /// The request's only field, tag 1 as a signed varint; because it is required, a cityId of
        /// 0 is still written.
        /// </summary>
        private int _cityId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 103105)]
            eMsgID = 103105,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResQianCheng")]
    public class ResQianCheng : global::ProtoBuf.IExtensible
    {
        public ResQianCheng()
        {
        }


        /// <summary>
        /// Same one-int layout as ResExchange; only the MsgID, 103106, tells the two apart.
        /// </summary>
        private int _res;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int res
        {
            get { return _res; }
            set { _res = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 103106)]
            eMsgID = 103106,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqShuhui")]
    public class ReqShuhui : global::ProtoBuf.IExtensible
    {
        public ReqShuhui()
        {
        }

        /// <summary>
        /// Same tag layout as ReqExchange, with the enum at tag 1 and the ExchangeData list at tag
        /// 2; only the enum type of field 1 differs.
        /// </summary>
        private EnumShuhuiType _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EnumShuhuiType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private readonly global::System.Collections.Generic.List<ExchangeData> _dataList = new global::System.Collections.Generic.List<ExchangeData>();
        [global::ProtoBuf.ProtoMember(2, Name = "dataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ExchangeData> dataList
        {
            get { return _dataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 103107)]
            eMsgID = 103107,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResShuhui")]
    public class ResShuhui : global::ProtoBuf.IExtensible
    {
        public ResShuhui()
        {
        }


        /// <summary>
        /// Required int result at tag 1, written even when 0.
        /// </summary>
        private int _res;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int res
        {
            get { return _res; }
            set { _res = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 103108)]
            eMsgID = 103108,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
