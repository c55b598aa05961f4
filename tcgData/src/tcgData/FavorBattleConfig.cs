/*
 * Holds one record of thirteen members, eleven ints and two strings, bound to protobuf-net tags 1
 * through 13. Properties store and return values unchanged, leaving every range and consistency
 * rule to the code that reads the record. The final six members form three Id/Num pairs on
 * consecutive tags 8 to 13, but nothing in the class ties a pair together, so a count may be set
 * without its id or the reverse. Both Serializable and ProtoContract are applied, so an instance
 * can go through a field-based runtime serializer or through protobuf-net, which uses the tagged
 * properties.
 */
namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"FavorBattleConfig")]
    public class FavorBattleConfig : global::ProtoBuf.IExtensible
  {
		private int _ID;
		private int _StoryId;
		private int _StageId;
		private int _Lv;
		private int _Num;
		private string _DateTitle;
		private string _BindTitle;
		private int _RewardId1;
		private int _RewardNum1;
		private int _RewardId2;
		private int _RewardNum2;
		private int _RewardId3;
		private int _RewardNum3;

		/// <summary>
		/// Needed so the serializer can construct an instance before filling tagged properties; all
		/// ints begin at 0 and both strings at null.
		/// </summary>
		public FavorBattleConfig() { 		}
		
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID;}
			set { _ID = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"StoryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StoryId
		{
			get { return _StoryId;}
			set { _StoryId = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"StageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StageId
		{
			get { return _StageId;}
			set { _StageId = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Lv
		{
			get { return _Lv;}
			set { _Lv = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Num
		{
			get { return _Num;}
			set { _Num = value;}
		}
		
		/// <summary>
		/// The Default format for a string writes a length prefix followed by UTF-8 bytes, so a
		/// three-character ASCII title takes one key byte, one length byte and three data bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"DateTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string DateTitle
		{
			get { return _DateTitle;}
			set { _DateTitle = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"BindTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string BindTitle
		{
			get { return _BindTitle;}
			set { _BindTitle = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"RewardId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardId1
		{
			get { return _RewardId1;}
			set { _RewardId1 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum1
		{
			get { return _RewardNum1;}
			set { _RewardNum1 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true, Name=@"RewardId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardId2
		{
			get { return _RewardId2;}
			set { _RewardId2 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum2
		{
			get { return _RewardNum2;}
			set { _RewardNum2 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = true, Name=@"RewardId3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardId3
		{
			get { return _RewardId3;}
			set { _RewardId3 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum3
		{
			get { return _RewardNum3;}
			set { _RewardNum3 = value;}
		}
		
		/// <summary>
		/// Always null, so no extension storage is attached to records of this type.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
  }
}
