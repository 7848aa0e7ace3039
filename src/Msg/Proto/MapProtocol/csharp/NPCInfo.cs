/*
 * Holds three required numbers (remaining troops and two 64-bit times), four optional union and
 * leader fields, and two repeated SzRank lists. ResTiledDetailInfo holds one as its optional
 * npcInfo. Each optional field's initializer matches its DefaultValue, so protobuf-net skips it on
 * write while it holds that default. The lists are read-only properties that protobuf-net fills in
 * place.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"NPCInfo")]
    [Serializable]
    public class NPCInfo : ProtoBuf.IExtensible
{
        private int _remainTroopNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"remainTroopNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remainTroopNum
        {
            get { return _remainTroopNum; }
            set { _remainTroopNum = value; }
        }

        private long _peaceTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"peaceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long peaceTime
        {
            get { return _peaceTime; }
            set { _peaceTime = value; }
        }

        private long _recoverTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"recoverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long recoverTime
        {
            get { return _recoverTime; }
            set { _recoverTime = value; }
        }

        /// <summary>
        /// The initializer equals the DefaultValue attribute. protobuf-net leaves the field off the
        /// wire while it is 0, and a message lacking tag 4 reads back as 0 because the constructor
        /// already set it. leaderId at tag 6 works the same way.
        /// </summary>
        private long _unionId = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long unionId
        {
            get { return _unionId; }
            set { _unionId = value; }
        }
		
        /// <summary>
        /// Starting at string.Empty means a message without tag 5 reads back with an empty name and
        /// not null. An empty name equals the DefaultValue of "", so it is not written; leaderName
        /// follows the same pattern.
        /// </summary>
        private string _unionName = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }
		
        private long _leaderId = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"leaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long leaderId
        {
            get { return _leaderId; }
            set { _leaderId = value; }
        }
		
        private string _leaderName = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string leaderName
        {
            get { return _leaderName; }
            set { _leaderName = value; }
        }
		/// <summary>
		/// There is no setter, so deserializing appends SzRank entries to this list, and the
		/// readonly initializer keeps it from ever being null. An empty list writes nothing, and
		/// each entry goes out as its own tag 8 item in list order.
		/// </summary>
		private readonly List<SzRank> _sdRankList = new List<SzRank>();
        [global::ProtoBuf.ProtoMember(8, Name = @"sdRankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SzRank> sdRankList
        {
            get { return _sdRankList; }
        }
        /// <summary>
        /// Handled exactly like sdRankList, but under tag 9. The two lists are independent and may
        /// differ in length.
        /// </summary>
        private readonly List<SzRank> _gcRankList = new List<SzRank>();
        [global::ProtoBuf.ProtoMember(9, Name = @"gcRankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SzRank> gcRankList
        {
            get { return _gcRankList; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
