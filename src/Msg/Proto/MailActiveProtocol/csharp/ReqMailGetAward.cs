/*
 * Holds one required 64-bit mail identifier, which protobuf-net writes as tag 1. The nested MsgID
 * enum carries the numeric identifier paired with this message type. The extension object keeps
 * any unknown fields read from the wire.
 */
using System;
using ProtoBuf;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ReqMailGetAward")]
    [Serializable]
    public class ReqMailGetAward : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 105003)]
            eMsgID = 105003
        }

        private long _mailId;
        /// <summary>
        /// Marked required, so protobuf-net writes tag 1 even when the identifier is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long mailId
        {
            get { return _mailId; }
            set { _mailId = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
