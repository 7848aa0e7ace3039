#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Message
{

    /// <summary>
    /// Login request: six required members (fields 1 to 5 and field 18), followed by optional
    /// device and client details in fields 6 to 17 that fall back to empty strings or zero when not
    /// sent.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqLogin")]
    [global::System.Serializable]
    public class ReqLogin : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Holds only the numeric identifier for this message type. Because it is a nested type and
        /// not a member, it is never written into the message body. The same pattern repeats in
        /// every class below, each with its own value.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100201)]
            eMsgID = 100201
        }

        /// <summary>
        /// Required strings have no initializer, so they stay null until assigned. Optional strings
        /// further down start as the empty string instead.
        /// </summary>
        private string _SDKuid;
        /// <summary>
        /// Field 1 is written as length-delimited UTF-8 text. IsRequired makes protobuf-net write
        /// it even when it holds the type's default value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SDKuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SDKuid
        {
            get { return _SDKuid; }
            set { _SDKuid = value; }
        }

        private string _token;
        /// <summary>
        /// Field number 18 is declared between fields 1 and 2 in the source, but protobuf-net
        /// orders output by field number, so the token comes last on the wire. Its tag (18 &lt;&lt;
        /// 3 | 2 = 146) exceeds 127 and takes two bytes, while fields 1 to 15 fit their tags in one
        /// byte. Renumbering any member breaks compatibility with whatever reads these numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }

        private int _ServerId;
        /// <summary>
        /// TwosComplement writes the int as a plain varint. Values 0 to 127 take one byte and 300
        /// takes two. A negative value such as -1 costs ten bytes because it is sign-extended to 64
        /// bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ServerId
        {
            get { return _ServerId; }
            set { _ServerId = value; }
        }

        private int _PlatformId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"PlatformId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PlatformId
        {
            get { return _PlatformId; }
            set { _PlatformId = value; }
        }

        private long _LoginTime;
        /// <summary>
        /// A long also goes out as a varint, so its size grows with magnitude: roughly seven bits
        /// of value per byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"LoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long LoginTime
        {
            get { return _LoginTime; }
            set { _LoginTime = value; }
        }

        private string _LoginKey;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"LoginKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string LoginKey
        {
            get { return _LoginKey; }
            set { _LoginKey = value; }
        }

        /// <summary>
        /// Optional members pair an initializer with a matching DefaultValue. protobuf-net skips
        /// writing a value equal to the DefaultValue, so an unset DeviceType costs no bytes, and
        /// when the field is absent on read the initializer leaves "" instead of null. Changing one
        /// of the two without the other would make an omitted field read back differently from how
        /// it was set.
        /// </summary>
        private string _DeviceType = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"DeviceType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }

        private string _ActiveCode = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"ActiveCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ActiveCode
        {
            get { return _ActiveCode; }
            set { _ActiveCode = value; }
        }

        private string _MobileBrand = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"MobileBrand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string MobileBrand
        {
            get { return _MobileBrand; }
            set { _MobileBrand = value; }
        }

        private string _MobileModel = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"MobileModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string MobileModel
        {
            get { return _MobileModel; }
            set { _MobileModel = value; }
        }

        private string _IOS = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"IOS", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string IOS
        {
            get { return _IOS; }
            set { _IOS = value; }
        }

        private string _UUID = "";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"UUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string UUID
        {
            get { return _UUID; }
            set { _UUID = value; }
        }

        /// <summary>
        /// Zero is both the initializer and the DefaultValue here. A ScreenW of 0 is therefore
        /// never sent, and an absent field reads back as 0, so a receiver cannot tell 0 apart from
        /// a value that was not supplied.
        /// </summary>
        private int _ScreenW = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"ScreenW", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ScreenW
        {
            get { return _ScreenW; }
            set { _ScreenW = value; }
        }

        /// <summary>
        /// Same rule as ScreenW: 0 is omitted on write and restored on read.
        /// </summary>
        private int _ScreenH = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"ScreenH", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ScreenH
        {
            get { return _ScreenH; }
            set { _ScreenH = value; }
        }

        private string _CpuFrequency = "";
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"CpuFrequency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string CpuFrequency
        {
            get { return _CpuFrequency; }
            set { _CpuFrequency = value; }
        }

        private string _CpuType = "";
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"CpuType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string CpuType
        {
            get { return _CpuType; }
            set { _CpuType = value; }
        }

        /// <summary>
        /// Field 16 is the first in this class whose tag needs two bytes, since 16 &lt;&lt; 3 = 128
        /// no longer fits in seven bits.
        /// </summary>
        private string _config = "";
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string config
        {
            get { return _config; }
            set { _config = value; }
        }

        /// <summary>
        /// The same name appears in ReqCreatePlayer as field 3. Field numbers are scoped to each
        /// message, so the two are unrelated on the wire.
        /// </summary>
        private string _whiteListKey = "";
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"whiteListKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string whiteListKey
        {
            get { return _whiteListKey; }
            set { _whiteListKey = value; }
        }
        /// <summary>
        /// Starts null. protobuf-net fills it when a read meets field numbers this class does not
        /// declare, so those bytes can be written back out unchanged. Nothing else in the class
        /// touches it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through
        /// IExtensible. Extensible.GetExtensionObject creates the store on demand when
        /// createIfMissing is true; otherwise it returns the current value, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Login response whose only declared payload is the required int res.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResLogin")]
    [global::System.Serializable]
    public class ResLogin : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100101)]
            eMsgID = 100101
        }

        /// <summary>
        /// Because res is required, a value of 0 is still written: one tag byte (0x08) plus one
        /// value byte, so two bytes in total.
        /// </summary>
        private int _res;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int res
        {
            get { return _res; }
            set { _res = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Reconnect request with two required members. Here token is field 2, whereas ReqLogin puts
    /// its token at field 18.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqReconnect")]
    [global::System.Serializable]
    public class ReqReconnect : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100202)]
            eMsgID = 100202
        }

        /// <summary>
        /// A long identifier sent as a varint. It is required, so it is written even when it is 0.
        /// </summary>
        private long _roleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private string _token;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Reconnect response with three required members.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResReconnect")]
    [global::System.Serializable]
    public class ResReconnect : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100102)]
            eMsgID = 100102
        }

        private int _res;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int res
        {
            get { return _res; }
            set { _res = value; }
        }

        /// <summary>
        /// curTime is a long sent as a varint, like the other long members in this file.
        /// </summary>
        private long _curTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"curTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long curTime
        {
            get { return _curTime; }
            set { _curTime = value; }
        }

        /// <summary>
        /// Here sessionToken is required field 3 and starts null. In ResPlayerInfo the same name is
        /// optional field 31 defaulting to "", so a reader of that message gets "" when the field
        /// is absent.
        /// </summary>
        private string _sessionToken;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sessionToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sessionToken
        {
            get { return _sessionToken; }
            set { _sessionToken = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Declares no fields, so its serialized body is zero bytes long unless extension data has been
    /// attached.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqCancelQueue")]
    [global::System.Serializable]
    public class ReqCancelQueue : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100203)]
            eMsgID = 100203
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Another field-less request: an empty body on the wire, identified only by its class and
    /// MsgID value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqConfigReloadCount")]
    [global::System.Serializable]
    public class ReqConfigReloadCount : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100204)]
            eMsgID = 100204
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Response holding a single required int count. A count of 0 is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResConfigReloadCount")]
    [global::System.Serializable]
    public class ResConfigReloadCount : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100104)]
            eMsgID = 100104
        }

        /// <summary>
        /// Required varint. A negative count would take ten bytes for the reason given on
        /// ReqLogin.ServerId.
        /// </summary>
        private int _count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Field-less response. A deserialized instance holds nothing but any unknown fields captured
    /// in its extension object.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResForceQuitGame")]
    [global::System.Serializable]
    public class ResForceQuitGame : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100105)]
            eMsgID = 100105
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Response with one required int, waitNum.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResQueue")]
    [global::System.Serializable]
    public class ResQueue : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100106)]
            eMsgID = 100106
        }

        /// <summary>
        /// waitNum is written even when it is 0, so a receiver always sees an explicit value.
        /// </summary>
        private int _waitNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"waitNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int waitNum
        {
            get { return _waitNum; }
            set { _waitNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Field-less request, like ReqCancelQueue and ReqConfigReloadCount.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqPlayerInfo")]
    [global::System.Serializable]
    public class ReqPlayerInfo : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100207)]
            eMsgID = 100207
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// The largest message here: 27 required members, five repeated lists in fields 21 to 25, and
    /// two optional members in fields 30 and 31. Fields 16 to 34 all need two-byte tags.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResPlayerInfo")]
    [global::System.Serializable]
    public class ResPlayerInfo : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100107)]
            eMsgID = 100107
        }

        /// <summary>
        /// Required result code in field 1, the same layout used by ResLogin, ResReconnect and
        /// ResCreatePlayer.
        /// </summary>
        private int _res;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int res
        {
            get { return _res; }
            set { _res = value; }
        }

        private long _userId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long userId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// Required and starting null, unlike ResCheckPlayerExist.userName, which is optional and
        /// starts as "".
        /// </summary>
        private string _userName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private MyUnion _myUnion;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"myUnion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MyUnion myUnion
        {
            get { return _myUnion; }
            set { _myUnion = value; }
        }

        private long _curTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"curTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long curTime
        {
            get { return _curTime; }
            set { _curTime = value; }
        }

        /// <summary>
        /// The same VLimit type is used again for land (field 8) and decree_limit (field 20).
        /// </summary>
        private VLimit _prestige;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"prestige", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public VLimit prestige
        {
            get { return _prestige; }
            set { _prestige = value; }
        }

        private int _forces;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"forces", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int forces
        {
            get { return _forces; }
            set { _forces = value; }
        }

        private VLimit _land;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"land", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public VLimit land
        {
            get { return _land; }
            set { _land = value; }
        }

        /// <summary>
        /// Declared as int here, while ReqLogin and ReqReconnect declare a member of the same name
        /// as string. Each is a separate field in its own message with its own wire type.
        /// </summary>
        private int _token;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"token", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int token
        {
            get { return _token; }
            set { _token = value; }
        }

        private int _warehouse;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"warehouse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int warehouse
        {
            get { return _warehouse; }
            set { _warehouse = value; }
        }

        /// <summary>
        /// Steel, H, water and crystal are each followed by a matching *Rise member at the next
        /// field number (11/12, 13/14, 15/16, 17/18). Coin at 19 has no such partner.
        /// </summary>
        private int _steel;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"steel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int steel
        {
            get { return _steel; }
            set { _steel = value; }
        }

        private int _steelRise;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"steelRise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int steelRise
        {
            get { return _steelRise; }
            set { _steelRise = value; }
        }

        /// <summary>
        /// A required int in field 13, written like the other int members as a varint.
        /// </summary>
        private int _H;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"H", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int H
        {
            get { return _H; }
            set { _H = value; }
        }

        private int _HRise;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"HRise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HRise
        {
            get { return _HRise; }
            set { _HRise = value; }
        }

        private int _water;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"water", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int water
        {
            get { return _water; }
            set { _water = value; }
        }

        private int _waterRise;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"waterRise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int waterRise
        {
            get { return _waterRise; }
            set { _waterRise = value; }
        }

        private int _crystal;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"crystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crystal
        {
            get { return _crystal; }
            set { _crystal = value; }
        }

        private int _crystalRise;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"crystalRise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crystalRise
        {
            get { return _crystalRise; }
            set { _crystalRise = value; }
        }

        private int _coin;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }

        private VLimit _decree_limit;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"decree_limit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public VLimit decree_limit
        {
            get { return _decree_limit; }
            set { _decree_limit = value; }
        }

        /// <summary>
        /// Repeated fields use a readonly list with no setter. protobuf-net appends decoded items
        /// to this existing instance, so deserializing into an object that already holds entries
        /// merges them rather than replacing them. An empty list writes nothing, and a message
        /// without field 21 leaves the list empty, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<City> _cityList = new global::System.Collections.Generic.List<City>();
        [global::ProtoBuf.ProtoMember(21, Name = @"cityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<City> cityList
        {
            get { return _cityList; }
        }

        /// <summary>
        /// Same readonly-list rule as cityList. It appends on read and writes nothing when empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Hero> _heroList = new global::System.Collections.Generic.List<Hero>();
        [global::ProtoBuf.ProtoMember(22, Name = @"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Hero> heroList
        {
            get { return _heroList; }
        }

        /// <summary>
        /// Field 23 follows the same append-on-read, empty-writes-nothing rule.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Troop> _troopList = new global::System.Collections.Generic.List<Troop>();
        [global::ProtoBuf.ProtoMember(23, Name = @"troopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Troop> troopList
        {
            get { return _troopList; }
        }

        /// <summary>
        /// Field 24 follows the same list rule.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SkillInfo> _skillInfoList = new global::System.Collections.Generic.List<SkillInfo>();
        [global::ProtoBuf.ProtoMember(24, Name = @"skillInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SkillInfo> skillInfoList
        {
            get { return _skillInfoList; }
        }

        /// <summary>
        /// Field 25 is the last of the five lists. Each repeated entry carries its own two-byte
        /// tag, since every field number here is above 15.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SoldierData> _soldierDataList = new global::System.Collections.Generic.List<SoldierData>();
        [global::ProtoBuf.ProtoMember(25, Name = @"soldierDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoldierData> soldierDataList
        {
            get { return _soldierDataList; }
        }

        /// <summary>
        /// Required member after the lists. Being required, it is written even when it holds its
        /// type's default.
        /// </summary>
        private OccupyUnion _occupyUnion;
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name = @"occupyUnion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public OccupyUnion occupyUnion
        {
            get { return _occupyUnion; }
            set { _occupyUnion = value; }
        }

        private int _blue;
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name = @"blue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int blue
        {
            get { return _blue; }
            set { _blue = value; }
        }

        private int _skillExp;
        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name = @"skillExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillExp
        {
            get { return _skillExp; }
            set { _skillExp = value; }
        }

        /// <summary>
        /// Required string with no initializer, so it is null until assigned.
        /// </summary>
        private string _personalDes;
        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name = @"personalDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string personalDes
        {
            get { return _personalDes; }
            set { _personalDes = value; }
        }

        /// <summary>
        /// Optional long with 0 as both initializer and DefaultValue. A redeemDeadline of 0 is
        /// omitted on write and an absent field reads as 0, so 0 doubles as the no-value state.
        /// </summary>
        private long _redeemDeadline = default(long);
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"redeemDeadline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long redeemDeadline
        {
            get { return _redeemDeadline; }
            set { _redeemDeadline = value; }
        }

        /// <summary>
        /// Optional. An empty token is not sent, and an absent field reads back as "".
        /// </summary>
        private string _sessionToken = "";
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"sessionToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sessionToken
        {
            get { return _sessionToken; }
            set { _sessionToken = value; }
        }

        /// <summary>
        /// Required, so even 0 is written, unlike redeemDeadline above.
        /// </summary>
        private long _newbieBuffDeadline;
        [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name = @"newbieBuffDeadline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long newbieBuffDeadline
        {
            get { return _newbieBuffDeadline; }
            set { _newbieBuffDeadline = value; }
        }

        /// <summary>
        /// Required long varint in field 33.
        /// </summary>
        private long _decreeRecoveTime;
        [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name = @"decreeRecoveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long decreeRecoveTime
        {
            get { return _decreeRecoveTime; }
            set { _decreeRecoveTime = value; }
        }

        /// <summary>
        /// Required int in field 34, the highest field number in the class.
        /// </summary>
        private int _buyDecreeRemainCount;
        [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name = @"buyDecreeRemainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buyDecreeRemainCount
        {
            get { return _buyDecreeRemainCount; }
            set { _buyDecreeRemainCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Field-less request. Its body is empty on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqCheckPlayerExist")]
    [global::System.Serializable]
    public class ReqCheckPlayerExist : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100208)]
            eMsgID = 100208
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Response with an optional userName and a repeated stars list. An empty instance serializes
    /// to zero bytes, because "" is omitted and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResCheckPlayerExist")]
    [global::System.Serializable]
    public class ResCheckPlayerExist : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100108)]
            eMsgID = 100108
        }

        /// <summary>
        /// Unlike the other userName members in this file, this one is optional: an absent field
        /// reads as "" and an empty name is never sent.
        /// </summary>
        private string _userName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// Readonly list that is appended to on read. A message without field 2 leaves it empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<StarInfo> _stars = new global::System.Collections.Generic.List<StarInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"stars", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<StarInfo> stars
        {
            get { return _stars; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Player creation request. userName and starId are required, and whiteListKey is optional with
    /// an empty default.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqCreatePlayer")]
    [global::System.Serializable]
    public class ReqCreatePlayer : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100209)]
            eMsgID = 100209
        }

        /// <summary>
        /// Required and starting null, so it must be assigned before the message holds a name.
        /// </summary>
        private string _userName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// starId is a required int varint. Values up to 127 take one byte.
        /// </summary>
        private int _starId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starId
        {
            get { return _starId; }
            set { _starId = value; }
        }

        /// <summary>
        /// Optional field 3. Omitted when "" and read back as "" when absent.
        /// </summary>
        private string _whiteListKey = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"whiteListKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string whiteListKey
        {
            get { return _whiteListKey; }
            set { _whiteListKey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Creation response with only the required int res.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResCreatePlayer")]
    [global::System.Serializable]
    public class ResCreatePlayer : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 100109)]
            eMsgID = 100109
        }

        /// <summary>
        /// Written even when 0, costing two bytes (tag plus value).
        /// </summary>
        private int _res;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int res
        {
            get { return _res; }
            set { _res = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Mail request with one required long. Its identifier sits at 105001, outside the 1002xx range
    /// of the other requests.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqViewMail")]
    [global::System.Serializable]
    public class ReqViewMail : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 105001)]
            eMsgID = 105001
        }

        /// <summary>
        /// mailId is sent as a varint: ids up to 127 fit in one byte, 128 takes two, and a negative
        /// id takes ten.
        /// </summary>
        private long _mailId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long mailId
        {
            get { return _mailId; }
            set { _mailId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
