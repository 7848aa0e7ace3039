/*
 * Defines the protobuf-net wire contracts for game state: unions and their map marks, heroes,
 * skills and hero statuses, cities with their armies and buildings, troops, map marks, map tiles
 * and war declarations. Each class is a plain property bag. Its ProtoMember numbers fix each
 * field's identity on the wire, so a property may be renamed, but its number and DataFormat must
 * match what the peer expects. Types nest: City holds Army and Building lists, Hero holds
 * HeroStatus entries, MyUnion holds UnionMarkInfo entries, and MapTileInfo can carry a DeclareWar.
 * Protobuf-net drives all reading and writing from the attributes, and each class keeps an
 * extension slot so fields it doesn't declare survive a read-then-write round trip.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Message
{

    /// <summary>
    /// Pairs two Point corners under tags 1 and 2. Serializable marks the class for .NET runtime
    /// serializers, separately from the ProtoContract that protobuf-net uses. Both fields have no
    /// initializer, so they start null and nothing in this class fills them in; a caller builds and
    /// assigns both before the object is written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RectPoint")]
    public class RectPoint : global::ProtoBuf.IExtensible
    {
        private Point _leftTop;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"leftTop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Point leftTop
        {
            get { return _leftTop; }
            set { _leftTop = value; }
        }
        private Point _rightBottom;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"rightBottom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Point rightBottom
        {
            get { return _rightBottom; }
            set { _rightBottom = value; }
        }
        /// <summary>
        /// Holds any fields read from the wire whose numbers this class doesn't declare.
        /// Extensible.GetExtensionObject creates the holder lazily, only when createIfMissing is
        /// true. Protobuf-net writes what it holds back out, so extra fields from a peer pass
        /// through this object unchanged. Every class in this file has the same slot.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the hook is reachable only through the IExtensible interface
        /// and stays off the class's public members; the body just forwards the private field by
        /// ref so the library can store the holder it creates.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Snapshot of one union: its id and name, a remaining-time value, the job type, a successor
    /// flag, and three repeated lists of related union ids and marks. The five scalar fields are
    /// required, so they are written on every serialization even when they hold their defaults. The
    /// three lists are not required and are written only when they have entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MyUnion")]
    public class MyUnion : global::ProtoBuf.IExtensible
    {
        private long _unionId;
        /// <summary>
        /// TwosComplement encodes the long as a plain varint: 300 takes two bytes, while any
        /// negative value, such as -1, takes ten. Switching this member to ZigZag would change the
        /// bytes, and peers still reading the old layout would decode wrong numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long unionId
        {
            get { return _unionId; }
            set { _unionId = value; }
        }
        /// <summary>
        /// No initializer, so the name is null until assigned; compare MapTileInfo.unionName, which
        /// starts as an empty string.
        /// </summary>
        private string _unionName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }
        private long _cdRemainTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"cdRemainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long cdRemainTime
        {
            get { return _cdRemainTime; }
            set { _cdRemainTime = value; }
        }
        private UnionJobType _unionJobType;
        /// <summary>
        /// UnionJobType is sent with the same varint encoding as the integer fields, so whatever
        /// numbers its values carry are exactly what the peer reads back.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"unionJobType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public UnionJobType unionJobType
        {
            get { return _unionJobType; }
            set { _unionJobType = value; }
        }
        /// <summary>
        /// Because the field is required, a false value is still written, costing one key byte plus
        /// one zero byte, rather than being left out.
        /// </summary>
        private bool _isSuccessor;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"isSuccessor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuccessor
        {
            get { return _isSuccessor; }
            set { _isSuccessor = value; }
        }
        /// <summary>
        /// Repeated fields expose only a getter over a list created with the object. Protobuf-net
        /// adds each decoded id to this existing list instead of replacing it, so deserializing
        /// into an instance that already holds ids appends to them. An empty list writes nothing,
        /// and since IsPacked isn't set, each id goes out under its own tag 6 key.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _friendUnionIdList = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(6, Name = @"friendUnionIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> friendUnionIdList
        {
            get { return _friendUnionIdList; }
        }

        /// <summary>
        /// Same pattern as friendUnionIdList under tag 7. The two lists are independent, and
        /// nothing here stops one id from appearing in both or appearing twice.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _badUnionIdList = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(7, Name = @"badUnionIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> badUnionIdList
        {
            get { return _badUnionIdList; }
        }

        /// <summary>
        /// Each UnionMarkInfo in this list is written as its own length-delimited nested message
        /// under tag 8, in list order, and read back in the same order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<UnionMarkInfo> _markInfoList = new global::System.Collections.Generic.List<UnionMarkInfo>();
        [global::ProtoBuf.ProtoMember(8, Name = @"markInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<UnionMarkInfo> markInfoList
        {
            get { return _markInfoList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One mark placed on the map: the star and point it sits on, a time, the author's user name,
    /// the mark's title and description, and a job type. All seven fields are required, so each is
    /// written even when zero or false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnionMarkInfo")]
    public class UnionMarkInfo : global::ProtoBuf.IExtensible
    {
        private int _starId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starId
        {
            get { return _starId; }
            set { _starId = value; }
        }
        /// <summary>
        /// Point has no initializer here, so the mark's position is null until a caller assigns it.
        /// </summary>
        private Point _point;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Point point
        {
            get { return _point; }
            set { _point = value; }
        }
        private long _markTime;
        /// <summary>
        /// Sent as a varint long; the unit of the time is not set anywhere in this contract.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"markTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long markTime
        {
            get { return _markTime; }
            set { _markTime = value; }
        }
        private string _userName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        private string _markName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"markName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string markName
        {
            get { return _markName; }
            set { _markName = value; }
        }
        private string _markDes;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"markDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string markDes
        {
            get { return _markDes; }
            set { _markDes = value; }
        }
        /// <summary>
        /// Uses the same UnionJobType as MyUnion.unionJobType, with the same varint encoding, under
        /// tag 7.
        /// </summary>
        private UnionJobType _type;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public UnionJobType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Minimal id-and-name pair for a union; both fields are required and encoded exactly like the
    /// matching tags 1 and 2 of MyUnion.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OccupyUnion")]
    public class OccupyUnion : global::ProtoBuf.IExtensible
    {
        private long _unionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long unionId
        {
            get { return _unionId; }
            set { _unionId = value; }
        }
        private string _unionName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Full state of one hero: identity, a config id, experience and power, three skill ids and a
    /// flag for the wake skill, a protected flag, troop placement, two soldier counts, and a list
    /// of statuses. Every scalar is required. Only statusList is optional, and it is written only
    /// when non-empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Hero")]
    public class Hero : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Hero ids are long, and the hero-id lists in SkillInfo and Troop also hold longs, so they
        /// share this width.
        /// </summary>
        private long _uId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long uId
        {
            get { return _uId; }
            set { _uId = value; }
        }
        private int _cId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cId
        {
            get { return _cId; }
            set { _cId = value; }
        }
        private int _exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// Declared between exp and power because its tag is 4; protobuf-net orders fields by tag
        /// number, not by declaration, so moving properties within the class doesn't change the
        /// bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<HeroStatus> _statusList = new global::System.Collections.Generic.List<HeroStatus>();
        [global::ProtoBuf.ProtoMember(4, Name = @"statusList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HeroStatus> statusList
        {
            get { return _statusList; }
        }

        private int _power;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        private int _fristSkillCId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"fristSkillCId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fristSkillCId
        {
            get { return _fristSkillCId; }
            set { _fristSkillCId = value; }
        }
        private int _secondSkillCId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"secondSkillCId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int secondSkillCId
        {
            get { return _secondSkillCId; }
            set { _secondSkillCId = value; }
        }
        private int _wakeSkillCId;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"wakeSkillCId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wakeSkillCId
        {
            get { return _wakeSkillCId; }
            set { _wakeSkillCId = value; }
        }
        private bool _canUseWakeSkill;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"canUseWakeSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool canUseWakeSkill
        {
            get { return _canUseWakeSkill; }
            set { _canUseWakeSkill = value; }
        }
        private bool _protected;
        /// <summary>
        /// The C# keyword is escaped with @ to serve as a property name; the wire Name stays the
        /// bare word "protected", and code uses hero.@protected.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"protected", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool @protected
        {
            get { return _protected; }
            set { _protected = value; }
        }
        /// <summary>
        /// Same width as Troop.uId and Army.troopid, both int.
        /// </summary>
        private int _troopId;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"troopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int troopId
        {
            get { return _troopId; }
            set { _troopId = value; }
        }
        private int _position;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        private int _military;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"military", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int military
        {
            get { return _military; }
            set { _military = value; }
        }
        private int _hurtSoldier;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"hurtSoldier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hurtSoldier
        {
            get { return _hurtSoldier; }
            set { _hurtSoldier = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A skill entry: config id, a rate, and the ids of heroes in learnHeroIdList. The rate is a
    /// plain int; nothing here sets its scale.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SkillInfo")]
    public class SkillInfo : global::ProtoBuf.IExtensible
    {
        private int _cId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cId
        {
            get { return _cId; }
            set { _cId = value; }
        }
        private int _rate;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rate
        {
            get { return _rate; }
            set { _rate = value; }
        }
        /// <summary>
        /// Getter-only like the other repeated fields, so a merge into an existing SkillInfo
        /// appends ids rather than replacing the list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _learnHeroIdList = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(3, Name = @"learnHeroIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> learnHeroIdList
        {
            get { return _learnHeroIdList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One city: its id, the star and coordinate it sits on, an element type, recruit and military
    /// counts, a defense value, a cost, a name, a level, and lists of armies and buildings.
    /// City.uId is an int, unlike the long Hero.uId, so ids from the two messages aren't
    /// interchangeable.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"City")]
    public class City : global::ProtoBuf.IExtensible
    {
        private int _uId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uId
        {
            get { return _uId; }
            set { _uId = value; }
        }
        private int _starId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starId
        {
            get { return _starId; }
            set { _starId = value; }
        }
        /// <summary>
        /// Required, but with no initializer; it starts null until assigned.
        /// </summary>
        private Point _coord;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"coord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Point coord
        {
            get { return _coord; }
            set { _coord = value; }
        }
        private int _elementType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"elementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int elementType
        {
            get { return _elementType; }
            set { _elementType = value; }
        }
        private int _recruit;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"recruit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recruit
        {
            get { return _recruit; }
            set { _recruit = value; }
        }
        private int _military;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"military", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int military
        {
            get { return _military; }
            set { _military = value; }
        }
        /// <summary>
        /// Declared before tags 7 and 8 but numbered 9, so its entries are written after cost;
        /// reordering the source is harmless, while reusing or renumbering a tag would make peers
        /// misread the field.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Army> _armyList = new global::System.Collections.Generic.List<Army>();
        [global::ProtoBuf.ProtoMember(9, Name = @"armyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Army> armyList
        {
            get { return _armyList; }
        }

        /// <summary>
        /// VLimit is written as a nested value under tag 7 and starts at its C# default until set.
        /// </summary>
        private VLimit _defense;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public VLimit defense
        {
            get { return _defense; }
            set { _defense = value; }
        }
        private int _cost;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        /// <summary>
        /// Buildings go out under tag 10 in list order; an empty list adds nothing to the message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Building> _buildingList = new global::System.Collections.Generic.List<Building>();
        [global::ProtoBuf.ProtoMember(10, Name = @"buildingList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Building> buildingList
        {
            get { return _buildingList; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Links one army, by uid, to a troop by troopid; both are required ints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Army")]
    public class Army : global::ProtoBuf.IExtensible
    {
        private int _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _troopid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"troopid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int troopid
        {
            get { return _troopid; }
            set { _troopid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A troop with two city ids, cityId and curCityId, which are separate required fields, plus
    /// the ids of its heroes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Troop")]
    public class Troop : global::ProtoBuf.IExtensible
    {
        private int _uId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uId
        {
            get { return _uId; }
            set { _uId = value; }
        }
        private int _cityId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }
        private int _curCityId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"curCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curCityId
        {
            get { return _curCityId; }
            set { _curCityId = value; }
        }
        /// <summary>
        /// The property name starts with a capital unlike its neighbours, and the wire Name repeats
        /// that exact spelling. Protobuf-net keys on tag 4, so the casing doesn't affect the bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _HeroIdList = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(4, Name = @"HeroIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> HeroIdList
        {
            get { return _HeroIdList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One status entry for a hero: the status code as an int and a long recovery time; both are
    /// always written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HeroStatus")]
    public class HeroStatus : global::ProtoBuf.IExtensible
    {
        private int _heroStatus;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"heroStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int heroStatus
        {
            get { return _heroStatus; }
            set { _heroStatus = value; }
        }
        private long _recoveryTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"recoveryTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long recoveryTime
        {
            get { return _recoveryTime; }
            set { _recoveryTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A building's config id and level, both required ints; City.buildingList carries these in
    /// order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Building")]
    public class Building : global::ProtoBuf.IExtensible
    {
        private int _cId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cId
        {
            get { return _cId; }
            set { _cId = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One map mark: an id, a MapMarkTypeEnum type sent as a varint, the star, position and a name.
    /// All five are required, and pos starts null until assigned.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapMark")]
    public class MapMark : global::ProtoBuf.IExtensible
    {
        private int _uId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uId
        {
            get { return _uId; }
            set { _uId = value; }
        }
        private MapMarkTypeEnum _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MapMarkTypeEnum type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _starId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starId
        {
            get { return _starId; }
            set { _starId = value; }
        }
        private Point _pos;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Point pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// State of a single map tile. Tags 1 to 6 are required and always written; tags 7 to 15 are
    /// optional and carry a DefaultValue. Protobuf-net skips an optional member whose value equals
    /// its DefaultValue, and a reader that finds the tag absent keeps the field initializer. The
    /// initializer and the DefaultValue therefore have to agree.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapTileInfo")]
    public class MapTileInfo : global::ProtoBuf.IExtensible
    {
        private int _starId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starId
        {
            get { return _starId; }
            set { _starId = value; }
        }
        private Point _coord;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"coord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Point coord
        {
            get { return _coord; }
            set { _coord = value; }
        }
        private int _elementType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"elementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int elementType
        {
            get { return _elementType; }
            set { _elementType = value; }
        }
        /// <summary>
        /// Player and union ids are longs, matching the width of MyUnion.unionId.
        /// </summary>
        private long _playerId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private long _unionId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long unionId
        {
            get { return _unionId; }
            set { _unionId = value; }
        }
        private int _status;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// The initializer and DefaultValue("") match. An empty name is not sent, and the reader's
        /// field stays empty, so the round trip holds. If the initializer were changed to "none"
        /// while the attribute stayed "", a sent empty string would be skipped and come back as
        /// "none".
        /// </summary>
        private string _buildingName = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"buildingName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string buildingName
        {
            get { return _buildingName; }
            set { _buildingName = value; }
        }
        /// <summary>
        /// false equals the DefaultValue, so a tile that isn't building sends no tag 8 at all; only
        /// true costs bytes.
        /// </summary>
        private bool _isBuilding = default;
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"isBuilding", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isBuilding
        {
            get { return _isBuilding; }
            set { _isBuilding = value; }
        }
        /// <summary>
        /// No explicit initializer, but a C# field already starts at default(VLimit), which is
        /// exactly the DefaultValue. An unset durability is therefore skipped and reads back the
        /// same.
        /// </summary>
        private VLimit _durability;
        [global::System.ComponentModel.DefaultValue(default(VLimit))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"durability", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public VLimit durability
        {
            get { return _durability; }
            set { _durability = value; }
        }
        /// <summary>
        /// tildStatus entries are appended on read, like the other repeated fields, and omitted
        /// when the list is empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<tildStatus> _statusList = new global::System.Collections.Generic.List<tildStatus>();
        [global::ProtoBuf.ProtoMember(10, Name = @"statusList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<tildStatus> statusList
        {
            get { return _statusList; }
        }

        /// <summary>
        /// The attribute order is reversed compared with buildingName; attribute order has no
        /// effect. An id of 0 is omitted and reads back as 0 from the initializer.
        /// </summary>
        private long _supUnionId = default;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"supUnionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long supUnionId
        {
            get { return _supUnionId; }
            set { _supUnionId = value; }
        }
        private string _supUnionName = string.Empty;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"supUnionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string supUnionName
        {
            get { return _supUnionName; }
            set { _supUnionName = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null, unlike MyUnion.unionName, so code reading an
        /// unset tile gets "" here.
        /// </summary>
        private string _unionName = string.Empty;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }
        /// <summary>
        /// DeclareWar is a class, so default(DeclareWar) is null. A tile without a declaration
        /// sends no tag 14, and the reader leaves the field null, so consumers check for null
        /// before reading its members.
        /// </summary>
        private DeclareWar _declareWar = default;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"declareWar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(DeclareWar))]
        public DeclareWar declareWar
        {
            get { return _declareWar; }
            set { _declareWar = value; }
        }
        /// <summary>
        /// A trade id of 0 is treated as absent and not written; a reader then sees 0 from the
        /// initializer, so 0 cannot be told apart from "not sent".
        /// </summary>
        private int _MapTradeCId = default;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"MapTradeCId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MapTradeCId
        {
            get { return _MapTradeCId; }
            set { _MapTradeCId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A war declaration between two unions: attacker and defender ids and names, an end time, and
    /// a flag. All six are required, so once a DeclareWar is attached to a tile, every field is
    /// written, including a false isDeclareWar.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeclareWar")]
    public class DeclareWar : global::ProtoBuf.IExtensible
    {
        private long _attackUnionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"attackUnionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackUnionId
        {
            get { return _attackUnionId; }
            set { _attackUnionId = value; }
        }
        private long _defendUnionId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"defendUnionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long defendUnionId
        {
            get { return _defendUnionId; }
            set { _defendUnionId = value; }
        }
        private string _attackUnionName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"attackUnionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string attackUnionName
        {
            get { return _attackUnionName; }
            set { _attackUnionName = value; }
        }
        private string _defendUnionName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"defendUnionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string defendUnionName
        {
            get { return _defendUnionName; }
            set { _defendUnionName = value; }
        }
        /// <summary>
        /// A varint long like the other time fields here; its unit isn't fixed by this contract.
        /// </summary>
        private long _endTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        /// <summary>
        /// Kept as an explicit flag inside the message, so a declaration object can be present with
        /// isDeclareWar false; that state differs from MapTileInfo.declareWar being null.
        /// </summary>
        private bool _isDeclareWar;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"isDeclareWar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isDeclareWar
        {
            get { return _isDeclareWar; }
            set { _isDeclareWar = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
