/*
 * Has no fields, so an instance writes nothing beyond any retained extension data. Its MsgID value
 * is all that separates it from ReqMoonMap, which has the same shape.
 */
using System;
using ProtoBuf;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ReqNewbieInfo")]
    [Serializable]
    public class ReqNewbieInfo : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 109101)]
            eMsgID = 109101
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
