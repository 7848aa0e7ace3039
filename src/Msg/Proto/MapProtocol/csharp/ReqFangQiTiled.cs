/*
 * Addresses a position by a required star identifier and Point (tags 1 and 2), adds a required
 * isCancel flag (tag 3), and has an optional event identifier (tag 4) that defaults to 0. The
 * starId-plus-point layout matches ReqTiledDetailInfo and ReqBuildCommand.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ReqFangQiTiled")]
    [Serializable]
    public class ReqFangQiTiled : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 200205)]
            eMsgID = 200205
        }
		
        private int _starId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starId
        {
            get { return _starId; }
            set { _starId = value; }
        }
		
        private Point _point;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Point point
        {
            get { return _point; }
            set { _point = value; }
        }

        private bool _isCancel;
        /// <summary>
        /// A bool with DataFormat.Default is written as a one-byte varint: 1 for true, 0 for false.
        /// Because it is required, false is written too.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"isCancel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isCancel
        {
            get { return _isCancel; }
            set { _isCancel = value; }
        }

        private long _eventId = default(long);
        /// <summary>
        /// Omitted on write while it is 0. An incoming message without tag 4 leaves it at the
        /// initializer's 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
