/*
 * Has no fields of its own, so it serializes to zero bytes unless it still holds extension data
 * from an earlier read. Only its nested MsgID value distinguishes it.
 */
using System;
using ProtoBuf;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ReqMoonMap")]
    [Serializable]
    public class ReqMoonMap : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 108001)]
            eMsgID = 108001
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
