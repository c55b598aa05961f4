/*
 * Carries one record of seventeen members, thirteen ints and four strings, mapped to protobuf-net
 * tags 1 through 17 in declaration order. Each property is a direct getter and setter over its
 * private field, so instances are mutable and nothing is checked on assignment. Every member is
 * marked required, which makes the serializer emit all seventeen fields on every write, including
 * zeros. Tags 7 to 12 alternate between id and num members for three numbered slots, while string
 * members use length-prefixed encoding and int members use varint encoding.
 */
namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"FavorHeroConfig")]
    public class FavorHeroConfig : global::ProtoBuf.IExtensible
  {
		/// <summary>
		/// Private backing fields hold the data; the Serializable attribute lets field-based
		/// serializers capture them directly, independent of the protobuf tags.
		/// </summary>
		private int _ID;
		private int _Lv;
		private int _Exp;
		private int _StoryId;
		private string _FavorTalk;
		private int _UnlockEvent;
		private int _RewardId1;
		private int _RewardNum1;
		private int _RewardId2;
		private int _RewardNum2;
		private int _RewardId3;
		private int _RewardNum3;
		private string _DateTitle;
		private string _BindTitle;
		private int _TrainStage;
		private int _EmotionId;
		private string _UnlockFeature;

		/// <summary>
		/// Empty constructor required by the deserializer, which creates the object first and
		/// assigns properties afterwards.
		/// </summary>
		public FavorHeroConfig() { 		}
		
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID;}
			set { _ID = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Lv
		{
			get { return _Lv;}
			set { _Lv = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Exp
		{
			get { return _Exp;}
			set { _Exp = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"StoryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StoryId
		{
			get { return _StoryId;}
			set { _StoryId = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"FavorTalk", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string FavorTalk
		{
			get { return _FavorTalk;}
			set { _FavorTalk = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"UnlockEvent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int UnlockEvent
		{
			get { return _UnlockEvent;}
			set { _UnlockEvent = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"RewardId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardId1
		{
			get { return _RewardId1;}
			set { _RewardId1 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum1
		{
			get { return _RewardNum1;}
			set { _RewardNum1 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"RewardId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardId2
		{
			get { return _RewardId2;}
			set { _RewardId2 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum2
		{
			get { return _RewardNum2;}
			set { _RewardNum2 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = true, Name=@"RewardId3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardId3
		{
			get { return _RewardId3;}
			set { _RewardId3 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum3
		{
			get { return _RewardNum3;}
			set { _RewardNum3 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = true, Name=@"DateTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string DateTitle
		{
			get { return _DateTitle;}
			set { _DateTitle = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = true, Name=@"BindTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string BindTitle
		{
			get { return _BindTitle;}
			set { _BindTitle = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = true, Name=@"TrainStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TrainStage
		{
			get { return _TrainStage;}
			set { _TrainStage = value;}
		}
		
		/// <summary>
		/// From tag 16 on, the field key no longer fits in one varint byte: 16 shifted left by
		/// three is 128, so EmotionId and UnlockFeature each spend two key bytes per record.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = true, Name=@"EmotionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int EmotionId
		{
			get { return _EmotionId;}
			set { _EmotionId = value;}
		}
		
		/// <summary>
		/// Tag 17 is the highest in use, so an added member would take 18 or above; existing
		/// numbers must stay fixed so earlier encoded records keep decoding to the same properties.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = true, Name=@"UnlockFeature", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string UnlockFeature
		{
			get { return _UnlockFeature;}
			set { _UnlockFeature = value;}
		}
		
		/// <summary>
		/// Returns null unconditionally, so the type exposes no extension object for fields beyond
		/// the declared tags.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
  }
}
