/*
 * Its only content is a repeated list of MapTileInfo entries under tag 1.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace Message
{
    [ProtoBuf.ProtoContract(Name = @"ResMapRefresh")]
    [Serializable]
    public class ResMapRefresh : ProtoBuf.IExtensible
    {
        [ProtoContract(Name = @"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name = @"eMsgID", Value = 200101)]
            eMsgID = 200101
        }

        /// <summary>
        /// Read-only and created with the object, so deserialization appends entries to it and it
        /// is never null. An empty list writes no bytes at all.
        /// </summary>
        private readonly List<MapTileInfo> _mapList = new List<MapTileInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mapList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MapTileInfo> mapList
        {
            get { return _mapList; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
