/*
 * Describes one record with nine int values and one string, laid out as protobuf-net message
 * fields numbered 1 to 10 in declaration order. Every property is a plain pass-through to its
 * private field, with no range checks and no cross-field rules. Because every member is marked
 * IsRequired, the serializer writes each value even when it equals the default, so a zero Cost or
 * Favor still appears in the encoded output.
 */
namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"FavorActionConfig")]
    public class FavorActionConfig : global::ProtoBuf.IExtensible
  {
		private int _ID;
		private int _Alignment;
		private int _FavorLevel;
		private int _Cost;
		private int _CostVitality;
		private int _Favor;
		private int _RewardId;
		private int _RewardNum;
		private string _Name;
		private int _Icon;

		/// <summary>
		/// The parameterless constructor lets the serializer create instances; fields start at 0 or
		/// null.
		/// </summary>
		public FavorActionConfig() { 		}
		
		/// <summary>
		/// TwosComplement encodes ints as plain varints: 300 takes two bytes, but any negative
		/// value such as -1 takes ten, since it is sign-extended to 64 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID;}
			set { _ID = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Alignment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Alignment
		{
			get { return _Alignment;}
			set { _Alignment = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"FavorLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FavorLevel
		{
			get { return _FavorLevel;}
			set { _FavorLevel = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Cost
		{
			get { return _Cost;}
			set { _Cost = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"CostVitality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CostVitality
		{
			get { return _CostVitality;}
			set { _CostVitality = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"Favor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Favor
		{
			get { return _Favor;}
			set { _Favor = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"RewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardId
		{
			get { return _RewardId;}
			set { _RewardId = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"RewardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum
		{
			get { return _RewardNum;}
			set { _RewardNum = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name;}
			set { _Name = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Icon
		{
			get { return _Icon;}
			set { _Icon = value;}
		}
		
		/// <summary>
		/// Returns null regardless of createIfMissing, so this type provides no extension object
		/// for data under tags it does not declare.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
  }
}
