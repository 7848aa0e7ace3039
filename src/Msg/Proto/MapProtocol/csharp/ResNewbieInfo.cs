/*
 * Holds a required int isGuideOpen, two repeated int lists of identifiers and an optional int
 * state that defaults to 0.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ResNewbieInfo")]
    [Serializable]
    public class ResNewbieInfo : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 109102)]
            eMsgID = 109102
        }

        private int _isGuideOpen;
        /// <summary>
        /// Typed as int, not bool, so any 32-bit value can be sent. The class gives no meaning to
        /// particular values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isGuideOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isGuideOpen
        {
            get { return _isGuideOpen; }
            set { _isGuideOpen = value; }
        }
		/// <summary>
		/// Not packed, so each integer is written with its own tag 2 key and varint; three entries
		/// cost three keys. On read, values are appended to this never-null list, and finishIds
		/// works the same way under tag 3.
		/// </summary>
		private readonly List<int> _currGuideIds = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"currGuideIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> currGuideIds
        {
            get { return _currGuideIds; }
        }
        private readonly List<int> _finishIds = new List<int>();
        [global::ProtoBuf.ProtoMember(3, Name = @"finishIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> finishIds
        {
            get { return _finishIds; }
        }
		
        /// <summary>
        /// Omitted on write while it is 0. Because the initializer matches the DefaultValue, it
        /// reads back as 0 when tag 4 is absent.
        /// </summary>
        private int _state = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
