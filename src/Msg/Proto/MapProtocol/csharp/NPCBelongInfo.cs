/*
 * Pairs a required integer CId with a required 64-bit union identifier. ResMoonMap carries a
 * repeated list of these entries under its tag 1.
 */
using System;
using ProtoBuf;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"NPCBelongInfo")]
    [Serializable]
    public class NPCBelongInfo : ProtoBuf.IExtensible
    {
        private int _CId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"CId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CId
        {
            get { return _CId; }
            set { _CId = value; }
        }
		
        private long _unionId;
        /// <summary>
        /// Required, so tag 2 is written even when it holds 0; a zero therefore arrives as an
        /// explicit value and not as an omitted field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long unionId
        {
            get { return _unionId; }
            set { _unionId = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
