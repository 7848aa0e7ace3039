/*
 * Holds a required user name and user identifier, plus six optional fields: a union name, a
 * VLimit, an NPCInfo, a 64-bit leaderSupUnionId, an int unionPrestige and a MapTradeData. The
 * optional nested messages start null and are left off the wire while null, so a reader must
 * null-check each to learn which parts were sent. The optional numbers and string are likewise
 * omitted while they hold 0 or "".
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ResTiledDetailInfo")]
    [Serializable]
    public class ResTiledDetailInfo : ProtoBuf.IExtensible
{
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 200102)]
            eMsgID = 200102
        }
		
        private string _userName;
        /// <summary>
        /// Unlike the optional unionName below, userName has no initializer, so it stays null until
        /// assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }
		
        private string _unionName = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }
		
        private VLimit _durable = null;
        /// <summary>
        /// With a null initializer and DefaultValue(null), an absent tag 3 leaves durable null.
        /// npcInfo (tag 4) and mapTradeData (tag 8) behave the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"durable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public VLimit durable
        {
            get { return _durable; }
            set { _durable = value; }
        }
		
        private NPCInfo _npcInfo = null;
        /// <summary>
        /// When set, the whole NPCInfo is nested here, including its two SzRank lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"npcInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public NPCInfo npcInfo
        {
            get { return _npcInfo; }
            set { _npcInfo = value; }
        }
		
        private long _leaderSupUnionId = default(long);
        /// <summary>
        /// 0 is both the initial value and the DefaultValue, so a 0 is never sent and cannot be
        /// told apart from an absent tag 5. unionPrestige at tag 6 works the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"leaderSupUnionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long leaderSupUnionId
        {
            get { return _leaderSupUnionId; }
            set { _leaderSupUnionId = value; }
        }
		
        private int _unionPrestige = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"unionPrestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int unionPrestige
        {
            get { return _unionPrestige; }
            set { _unionPrestige = value; }
        }

        private long _userId;
        /// <summary>
        /// Required although it sits among optional fields, so it is written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
		
        private MapTradeData _mapTradeData = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"mapTradeData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public MapTradeData mapTradeData
        {
            get { return _mapTradeData; }
            set { _mapTradeData = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
