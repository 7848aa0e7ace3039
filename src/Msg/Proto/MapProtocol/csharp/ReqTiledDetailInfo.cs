/*
 * Addresses one position by a required star identifier (tag 1) and a required Point (tag 2). The
 * same pair opens ReqFangQiTiled and ReqBuildCommand.
 */
using System;
using ProtoBuf;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ReqTiledDetailInfo")]
    [Serializable]
    public class ReqTiledDetailInfo : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 200202)]
            eMsgID = 200202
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
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
