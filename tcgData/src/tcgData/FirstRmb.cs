/*
 * Describes one record holding an int ID, two strings and six numbered Item/ItemNum int pairs,
 * mapped to protobuf-net tags 1 through 15. The pairs occupy tags 4 to 15, with the item at the
 * even tag and its count at the following odd tag, for example Item3 at 8 and ItemNum3 at 9.
 * Nothing ties a pair together or checks the values, so any slot may be left at 0. Because all
 * members are required, every encoded record carries all fifteen fields.
 */
namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"FirstRmb")]
    public class FirstRmb : global::ProtoBuf.IExtensible
  {
		/// <summary>
		/// Private backing fields; these are what field-based serializers enabled by the
		/// Serializable attribute capture.
		/// </summary>
		private int _ID;
		private string _Icon;
		private string _CardIcon;
		private int _Item1;
		private int _ItemNum1;
		private int _Item2;
		private int _ItemNum2;
		private int _Item3;
		private int _ItemNum3;
		private int _Item4;
		private int _ItemNum4;
		private int _Item5;
		private int _ItemNum5;
		private int _Item6;
		private int _ItemNum6;

		/// <summary>
		/// The deserializer needs this parameterless constructor; new instances start with ints at
		/// 0 and both strings null.
		/// </summary>
		public FirstRmb() { 		}
		
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID;}
			set { _ID = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Icon
		{
			get { return _Icon;}
			set { _Icon = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"CardIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string CardIcon
		{
			get { return _CardIcon;}
			set { _CardIcon = value;}
		}
		
		/// <summary>
		/// The slot pattern puts Item n at tag 2n+2 and ItemNum n at tag 2n+3: for n = 1 that gives
		/// tags 4 and 5, and for n = 6 tags 14 and 15.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"Item1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Item1
		{
			get { return _Item1;}
			set { _Item1 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"ItemNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemNum1
		{
			get { return _ItemNum1;}
			set { _ItemNum1 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"Item2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Item2
		{
			get { return _Item2;}
			set { _Item2 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"ItemNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemNum2
		{
			get { return _ItemNum2;}
			set { _ItemNum2 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"Item3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Item3
		{
			get { return _Item3;}
			set { _Item3 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"ItemNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemNum3
		{
			get { return _ItemNum3;}
			set { _ItemNum3 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true, Name=@"Item4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Item4
		{
			get { return _Item4;}
			set { _Item4 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = true, Name=@"ItemNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemNum4
		{
			get { return _ItemNum4;}
			set { _ItemNum4 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = true, Name=@"Item5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Item5
		{
			get { return _Item5;}
			set { _Item5 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = true, Name=@"ItemNum5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemNum5
		{
			get { return _ItemNum5;}
			set { _ItemNum5 = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = true, Name=@"Item6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Item6
		{
			get { return _Item6;}
			set { _Item6 = value;}
		}
		
		/// <summary>
		/// Tag 15 is the largest field number whose key still fits in one byte, since 15 shifted
		/// left by three plus the wire type stays below 128.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = true, Name=@"ItemNum6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemNum6
		{
			get { return _ItemNum6;}
			set { _ItemNum6 = value;}
		}
		
		/// <summary>
		/// Returns null whatever createIfMissing is, so the record provides no extension object.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
  }
}
