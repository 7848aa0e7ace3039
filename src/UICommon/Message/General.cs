/*
 * Defines protobuf-net contracts for guide and tutorial gift messages. ReqFinishGuide,
 * ReqFinishTSGuide and ReqTutorialGift each send required ints, ResTutorialListGift holds a list
 * of ints, and ResTutorialGift holds a single currentGiftId. Each class nests a MsgID enum with a
 * distinct eMsgID, has no logic of its own, and keeps an extension slot so that undeclared fields
 * are preserved across a read and write.
 */
namespace Message
{
	/// <summary>
	/// Two required ints, finishId as field 1 and openId as field 2, both written even when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqFinishGuide")]
	public class ReqFinishGuide : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=109103)]
			eMsgID = 109103
		}
		
		private int _finishId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="finishId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int finishId
		{
			get { return _finishId; }
			set { _finishId = value; }
		}
		private int _openId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="openId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int openId
		{
			get { return _openId; }
			set { _openId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A single required guideId under field 1, with no other data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqFinishTSGuide")]
	public class ReqFinishTSGuide : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=109105)]
			eMsgID = 109105
		}
		
		private int _guideId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="guideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int guideId
		{
			get { return _guideId; }
			set { _guideId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A single required giftId under field 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqTutorialGift")]
	public class ReqTutorialGift : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=109107)]
			eMsgID = 109107
		}
		
		private int _giftId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="giftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int giftId
		{
			get { return _giftId; }
			set { _giftId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// giftList is a repeated int without IsPacked, so each id is written with its own field-1 tag:
	/// the list [3, 5] becomes bytes 08 03 08 05. An empty list writes nothing and reads back as
	/// empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResTutorialListGift")]
	public class ResTutorialListGift : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=109108)]
			eMsgID = 109108
		}
		
		/// <summary>
		/// Readonly and created with the object, so decoding appends ids to it and callers use Add
		/// rather than assigning a new list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _giftList = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name="giftList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> giftList
		{
			get { return _giftList; }
		}
	  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A single required int, currentGiftId, under field 1. For example, 150 encodes as bytes 08 96
	/// 01.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResTutorialGift")]
	public class ResTutorialGift : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			
			/// <summary>
			/// This eMsgID value is distinct from the four others in this file.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="eMsgID", Value=109110)]
			eMsgID = 109110
		}
		
		private int _currentGiftId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="currentGiftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int currentGiftId
		{
			get { return _currentGiftId; }
			set { _currentGiftId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
