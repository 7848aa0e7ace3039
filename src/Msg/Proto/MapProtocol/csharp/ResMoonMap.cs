/*
 * Carries two repeated lists: NPCBelongInfo entries under tag 1 and Point values under tag 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ResMoonMap")]
    [Serializable]
    public class ResMoonMap : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 108002)]
            eMsgID = 108002
        }
		/// <summary>
		/// Both lists are readonly and created with the object, so protobuf-net appends into them
		/// on read and they are never null. Each entry is written as its own item in list order.
		/// </summary>
		private readonly List<NPCBelongInfo> _NPCBelongInfoList = new List<NPCBelongInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"NPCBelongInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NPCBelongInfo> NPCBelongInfoList
        {
            get { return _NPCBelongInfoList; }
        }
		
        /// <summary>
        /// May be empty; nothing in the class ties its length to NPCBelongInfoList.
        /// </summary>
        private readonly List<Point> _unionMemPosList = new List<Point>();
        [global::ProtoBuf.ProtoMember(2, Name = @"unionMemPosList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Point> unionMemPosList
        {
            get { return _unionMemPosList; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
