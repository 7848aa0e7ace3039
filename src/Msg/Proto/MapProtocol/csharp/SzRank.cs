/*
 * An entry holding a required user name (tag 1) and a required integer count (tag 2). NPCInfo
 * keeps two ordered lists of these under its tags 8 and 9.
 */
using System;
using ProtoBuf;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"SzRank")]
    [Serializable]
    public class SzRank : ProtoBuf.IExtensible
    {
        private string _userName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }
		
        private int _num;
        /// <summary>
        /// Written as a plain varint, so a negative num takes ten bytes. 0 is still written because
        /// the field is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
