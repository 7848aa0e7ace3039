/*
 * Two protobuf-net contracts with no fields, one request and one response, each identified only by
 * the value in its nested MsgID enum. The body of either serializes to zero bytes unless extension
 * data was stored.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqCheckNetwork")]
    public class ReqCheckNetwork : global::ProtoBuf.IExtensible
    {
        public ReqCheckNetwork()
        {
        }



        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            /// <summary>
            /// Request id 110201.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 110201)]
            eMsgID = 110201,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResCheckNetwork")]
    public class ResCheckNetwork : global::ProtoBuf.IExtensible
    {
        public ResCheckNetwork()
        {
        }



        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            /// <summary>
            /// Response id 110101, which differs from the request id in a single digit.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "eMsgID", Value = 110101)]
            eMsgID = 110101,
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
