/*
 * Holds six required fields, written as tags 1 to 6: a star identifier, a Point, a user
 * identifier, a build cId, a MapBuildHandleType value and a name. Tag 7 is an optional event
 * identifier that defaults to 0. The nested MsgID value labels the type without being a field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ReqBuildCommand")]
    [Serializable]
    public class ReqBuildCommand : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 200206)]
            eMsgID = 200206
        }
		
        private int _starId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starId
        {
            get { return _starId; }
            set { _starId = value; }
        }
		
        private Point _point;
        /// <summary>
        /// The backing field has no initializer, so it holds the type's default until a caller
        /// assigns a point.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Point point
        {
            get { return _point; }
            set { _point = value; }
        }
		
        private long _userId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
		
        private int _buildCId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"buildCId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildCId
        {
            get { return _buildCId; }
            set { _buildCId = value; }
        }

        private MapBuildHandleType _type;
        /// <summary>
        /// The enum is written under tag 5 as the varint of its underlying integer value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MapBuildHandleType type
        {
            get { return _type; }
            set { _type = value; }
        }
		
        private string _name;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
		
        private long _eventId = default(long);
        /// <summary>
        /// While left at 0, eventId matches its DefaultValue and is omitted from the output. A
        /// reader that finds no tag 7 keeps the 0 set by the initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
