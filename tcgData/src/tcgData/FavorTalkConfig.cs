/*
 * Defines one record of four strings followed by two ints, bound to protobuf-net tags 1 to 6 in
 * that order. The first tag holds a string, TalkGroup, rather than an int. Properties are
 * unchecked pass-throughs to private fields.
 */
namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"FavorTalkConfig")]
    public class FavorTalkConfig : global::ProtoBuf.IExtensible
  {
		private string _TalkGroup;
		private string _TalkTXT;
		private string _Sound;
		private string _FaceIcon;
		private int _Usage;
		private int _Part;

		/// <summary>
		/// Required by the deserializer to create the instance before it sets properties.
		/// </summary>
		public FavorTalkConfig() { 		}
		
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"TalkGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string TalkGroup
		{
			get { return _TalkGroup;}
			set { _TalkGroup = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"TalkTXT", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string TalkTXT
		{
			get { return _TalkTXT;}
			set { _TalkTXT = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"Sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Sound
		{
			get { return _Sound;}
			set { _Sound = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"FaceIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string FaceIcon
		{
			get { return _FaceIcon;}
			set { _FaceIcon = value;}
		}
		
		/// <summary>
		/// Usage and Part use varint encoding, so a value of 127 fits in one byte while 128 needs
		/// two.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"Usage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Usage
		{
			get { return _Usage;}
			set { _Usage = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"Part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Part
		{
			get { return _Part;}
			set { _Part = value;}
		}
		
		/// <summary>
		/// Always returns null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
  }
}
