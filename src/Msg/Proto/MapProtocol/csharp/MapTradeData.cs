/*
 * Groups three required values: an integer cId (tag 1), a 64-bit endTime (tag 2) and an int
 * remainTroopNum (tag 3). ResTiledDetailInfo embeds one as its optional mapTradeData, tag 8.
 */
using System;
using ProtoBuf;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"MapTradeData")]
    [Serializable]
    public class MapTradeData : ProtoBuf.IExtensible
{
        private int _cId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cId
        {
            get { return _cId; }
            set { _cId = value; }
        }
		
        private long _endTime;
        /// <summary>
        /// Declared as long, so any value up to long.MaxValue round-trips. Being required, it is
        /// written even at 0, and nothing here checks its range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
		
        private int _remainTroopNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"remainTroopNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remainTroopNum
        {
            get { return _remainTroopNum; }
            set { _remainTroopNum = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
