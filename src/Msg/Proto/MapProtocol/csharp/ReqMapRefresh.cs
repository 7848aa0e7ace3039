/*
 * Holds three required fields: a user identifier (tag 1), a star identifier (tag 2) and a
 * RectPoint value (tag 3). It also has the usual holder for fields this class does not define.
 */
using System;
using ProtoBuf;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ReqMapRefresh")]
    [Serializable]
    public class ReqMapRefresh : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 200201)]
            eMsgID = 200201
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
		
        private RectPoint _rectPoint;
        /// <summary>
        /// No initializer is given, so the property holds the type's default until a caller assigns
        /// one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"rectPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RectPoint rectPoint
        {
            get { return _rectPoint; }
            set { _rectPoint = value; }
        }
        /// <summary>
        /// Keeps unknown fields met during deserialization so they can be written back out.
        /// GetExtensionObject creates it lazily, only when createIfMissing is true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
