/*
 * Defines protobuf-net contracts for hero and skill requests plus two responses. Requests carry
 * hero ids as 64-bit longs, either singly or in repeated lists, together with int positions or
 * base ids, bools and the enums DataHandleType and EnumPayType. Every scalar field is marked
 * required, so it is written even at its default value. Request ids run from 600201 to 600211, and
 * the two responses, 600108 and 600109, share their last digits with ReqBreakHeroForExp and
 * ReqRecruitHeroNew. As in the other message classes, an extensionObject field keeps unknown
 * fields across a read and re-write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
    /// <summary>
    /// Its fields use tags 1, 2 and 4, with tag 3 unused. The tag numbers, not the declaration
    /// order, decide how a peer reads the message, so type must stay at tag 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqHandleHeroSkill")]
    public class ReqHandleHeroSkill : global::ProtoBuf.IExtensible
    {
        public ReqHandleHeroSkill()
        {
        }


        /// <summary>
        /// Hero id as a 64-bit signed varint; an id of 300 takes two bytes (AC 02) after the 08
        /// key, while any negative id takes ten.
        /// </summary>
        private long _heroId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        private int _skillPos;
        /// <summary>
        /// Required int at tag 2 with key byte 10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "skillPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillPos
        {
            get { return _skillPos; }
            set { _skillPos = value; }
        }
        private DataHandleType _type;
        /// <summary>
        /// Key byte for tag 4 as a varint is (4 &lt;&lt; 3) | 0 = 0x20, followed by the enum's
        /// numeric value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public DataHandleType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600201)]
            eMsgID = 600201,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// Uses the same heroId and skillPos tags as ReqHandleHeroSkill, but its third field is baseId,
    /// an int at tag 3, not an enum at tag 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqStudyHeroSkill")]
    public class ReqStudyHeroSkill : global::ProtoBuf.IExtensible
    {
        public ReqStudyHeroSkill()
        {
        }


        private long _heroId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        private int _skillPos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "skillPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillPos
        {
            get { return _skillPos; }
            set { _skillPos = value; }
        }
        private int _baseId;
        /// <summary>
        /// Required int at tag 3, key byte 18; written as 18 00 when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "baseId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int baseId
        {
            get { return _baseId; }
            set { _baseId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600202)]
            eMsgID = 600202,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// Carries a single required heroId at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqBreakHeroForSkill")]
    public class ReqBreakHeroForSkill : global::ProtoBuf.IExtensible
    {
        public ReqBreakHeroForSkill()
        {
        }


        private long _heroId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600203)]
            eMsgID = 600203,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqReserchSkill")]
    public class ReqReserchSkill : global::ProtoBuf.IExtensible
    {
        public ReqReserchSkill()
        {
        }

        /// <summary>
        /// Repeated longs without IsPacked are written unpacked, so each id gets its own key byte.
        /// For example, ids 7 and 9 encode as 08 07 08 09, and an empty list writes nothing. The
        /// list is readonly and filled with Add.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _heroIds = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(1, Name = "heroIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> heroIds
        {
            get { return _heroIds; }
        }

        private int _baseId;
        /// <summary>
        /// Required int at tag 2, written after any heroIds entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "baseId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int baseId
        {
            get { return _baseId; }
            set { _baseId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600204)]
            eMsgID = 600204,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqDeleteSkill")]
    public class ReqDeleteSkill : global::ProtoBuf.IExtensible
    {
        public ReqDeleteSkill()
        {
        }


        /// <summary>
        /// Only field, tag 1; the same baseId name sits at tag 3 in ReqStudyHeroSkill and tag 2 in
        /// ReqReserchSkill, so each message must use its own tag.
        /// </summary>
        private int _baseId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "baseId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int baseId
        {
            get { return _baseId; }
            set { _baseId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600205)]
            eMsgID = 600205,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqHeroWake")]
    public class ReqHeroWake : global::ProtoBuf.IExtensible
    {
        public ReqHeroWake()
        {
        }


        /// <summary>
        /// Required target hero id at tag 1.
        /// </summary>
        private long _heroId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        /// <summary>
        /// Repeated longs encoded unpacked at tag 2, so each entry is prefixed with 10. Unlike
        /// heroId, this list may be empty, in which case nothing is written for tag 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _sacrificedIds = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(2, Name = "sacrificedIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> sacrificedIds
        {
            get { return _sacrificedIds; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600206)]
            eMsgID = 600206,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqLockOrUnlockHero")]
    public class ReqLockOrUnlockHero : global::ProtoBuf.IExtensible
    {
        public ReqLockOrUnlockHero()
        {
        }


        private long _heroId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        private bool _lock;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "lock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool @lock
        {
            get { return _lock; }
            set { _lock = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600207)]
            eMsgID = 600207,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqBreakHeroForExp")]
    public class ReqBreakHeroForExp : global::ProtoBuf.IExtensible
    {
        public ReqBreakHeroForExp()
        {
        }

        /// <summary>
        /// Unpacked repeated longs at tag 1, filled with Add; an empty list sends only the type
        /// field.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _heroIds = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(1, Name = "heroIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> heroIds
        {
            get { return _heroIds; }
        }

        private EnumPayType _type;
        /// <summary>
        /// Required enum at tag 2, key byte 10 followed by the enum's numeric value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EnumPayType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600208)]
            eMsgID = 600208,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResBreakHeroForExp")]
    public class ResBreakHeroForExp : global::ProtoBuf.IExtensible
    {
        public ResBreakHeroForExp()
        {
        }


        /// <summary>
        /// The result here is a required bool rather than the int res used by the responses in the
        /// other message files.
        /// </summary>
        private bool _res;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "res", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool res
        {
            get { return _res; }
            set { _res = value; }
        }
        private int _AddExp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "AddExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AddExp
        {
            get { return _AddExp; }
            set { _AddExp = value; }
        }
        /// <summary>
        /// coin and token are int varints at tags 3 and 4. Values up to 127 take one byte after the
        /// key, while coin 150 encodes as 18 96 01.
        /// </summary>
        private int _coin;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        private int _token;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "token", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int token
        {
            get { return _token; }
            set { _token = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600108)]
            eMsgID = 600108,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqRecruitHeroNew")]
    public class ReqRecruitHeroNew : global::ProtoBuf.IExtensible
    {
        public ReqRecruitHeroNew()
        {
        }


        /// <summary>
        /// Required 64-bit id at tag 1.
        /// </summary>
        private long _bagUId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "bagUId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long bagUId
        {
            get { return _bagUId; }
            set { _bagUId = value; }
        }
        private bool _isOnce;
        /// <summary>
        /// Required bool at tag 2, written as 10 00 or 10 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "isOnce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isOnce
        {
            get { return _isOnce; }
            set { _isOnce = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600209)]
            eMsgID = 600209,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResRecruitHeroNew")]
    public class ResRecruitHeroNew : global::ProtoBuf.IExtensible
    {
        public ResRecruitHeroNew()
        {
        }

        /// <summary>
        /// The response's only field. An empty list leaves the body empty apart from stored
        /// extension data, and since the list is initialized with the object, a reader still sees
        /// an empty list rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _heroIdList = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(1, Name = "heroIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> heroIdList
        {
            get { return _heroIdList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600109)]
            eMsgID = 600109,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqSetFJSatus")]
    public class ReqSetFJSatus : global::ProtoBuf.IExtensible
    {
        public ReqSetFJSatus()
        {
        }


        private bool _isAutoFj;
        /// <summary>
        /// Required bool at tag 1, written even when false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "isAutoFj", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isAutoFj
        {
            get { return _isAutoFj; }
            set { _isAutoFj = value; }
        }
        private int _autoLev;
        /// <summary>
        /// Required int at tag 2; it is sent whether or not isAutoFj is true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "autoLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int autoLev
        {
            get { return _autoLev; }
            set { _autoLev = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600210)]
            eMsgID = 600210,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// Has no fields, so its body is empty unless extension data was stored.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqCheckRecruitPage")]
    public class ReqCheckRecruitPage : global::ProtoBuf.IExtensible
    {
        public ReqCheckRecruitPage()
        {
        }



        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            /// <summary>
            /// 600211, the highest request id in this file.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 600211)]
            eMsgID = 600211,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
