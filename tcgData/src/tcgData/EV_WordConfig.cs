/*
 * Defines one serializable record of four strings and two ints, mapped two-way to protobuf-net
 * tags 1 through 6. Each public property simply reads or writes its private backing field with no
 * validation, so any int or string, including null, is accepted. The serializer creates instances
 * through the parameterless constructor and then assigns each tagged property; ints are
 * varint-encoded and strings length-prefixed.
 */
namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"EV_WordConfig")]
    public class EV_WordConfig : global::ProtoBuf.IExtensible
  {
		private int _TalkId;
		private string _TalkName;
		private int _TalkSide;
		private int _TalkUnit;
		private string _TalkFrame;
		private string _TalkTxt;

		public EV_WordConfig() { 		}
		
		/// <summary>
		/// Tag 1 identifies this value on the wire and the name is not written, so renaming the
		/// property leaves the encoding unchanged but renumbering breaks reading previously encoded
		/// data.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"TalkId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TalkId
		{
			get { return _TalkId;}
			set { _TalkId = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"TalkName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string TalkName
		{
			get { return _TalkName;}
			set { _TalkName = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"TalkSide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TalkSide
		{
			get { return _TalkSide;}
			set { _TalkSide = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"TalkUnit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TalkUnit
		{
			get { return _TalkUnit;}
			set { _TalkUnit = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"TalkFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string TalkFrame
		{
			get { return _TalkFrame;}
			set { _TalkFrame = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"TalkTxt", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string TalkTxt
		{
			get { return _TalkTxt;}
			set { _TalkTxt = value;}
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
  }
}
