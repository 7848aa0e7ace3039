/*
 * Carries only one required 64-bit event identifier, as tag 1. The same kind of value appears as
 * the optional eventId in ReqMarchEvent, ReqBuildCommand and ReqFangQiTiled.
 */
using System;
using ProtoBuf;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ReqCancelMarchEvent")]
    [Serializable]
    public class ReqCancelMarchEvent : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 200204)]
            eMsgID = 200204
        }

        private long _eventId;
        /// <summary>
        /// Required, so 0 is still written on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
