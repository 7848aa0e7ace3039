/*
 * Holds eight required fields, tags 1 to 8: user and star identifiers, start and end Points, a
 * troop identifier, start and end times, and a MarchHandleType value. Tag 9 is an optional event
 * identifier that is skipped whenever it holds 0. protobuf-net writes the required fields even at
 * their defaults.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ReqMarchEvent")]
    [Serializable]
    public class ReqMarchEvent : ProtoBuf.IExtensible
    {
        /// <summary>
        /// A nested enum and not a ProtoMember, so it is never serialized; eMsgID gives the numeric
        /// identifier paired with this type.
        /// </summary>
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 200203)]
            eMsgID = 200203
        }

        private long _userId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
		
        private int _starId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starId
        {
            get { return _starId; }
            set { _starId = value; }
        }
		
        private Point _startPoint;
        /// <summary>
        /// startPoint and endPoint are separate properties, each written under its own tag. Neither
        /// has an initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"startPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Point startPoint
        {
            get { return _startPoint; }
            set { _startPoint = value; }
        }
		
        private Point _endPoint;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"endPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Point endPoint
        {
            get { return _endPoint; }
            set { _endPoint = value; }
        }
		
        private int _troopId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"troopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int troopId
        {
            get { return _troopId; }
            set { _troopId = value; }
        }
		
        private long _startTime;
        /// <summary>
        /// The times are 64-bit values under tags 6 and 7. Nothing in the class checks that endTime
        /// comes after startTime, so any ordering is serialized as given.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private long _endTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        private MarchHandleType _type;
        /// <summary>
        /// Written as the varint of the enum's underlying integer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MarchHandleType type
        {
            get { return _type; }
            set { _type = value; }
        }
		
        private long _eventId = default(long);
        /// <summary>
        /// Same optional pattern as in ReqBuildCommand: 0 is both the value kept when tag 9 is
        /// absent and the value that keeps the field off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long eventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
