/*
 * Holds a single required integer result, which protobuf-net writes as tag 1 alongside the usual
 * extension holder.
 */
using System;
using ProtoBuf;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ResSendMail")]
    [Serializable]
    public class ResSendMail : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 105006)]
            eMsgID = 105006
        }

        private int _res;
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative result takes ten bytes.
        /// Because the field is required, 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int res
        {
            get { return _res; }
            set { _res = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
