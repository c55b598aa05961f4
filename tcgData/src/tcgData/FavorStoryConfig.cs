/*
 * Represents one record of three ints and five strings bound to protobuf-net tags 1 through 8. The
 * properties pass values through to private fields without checks. NormalStoryId is declared as a
 * string while StoryId is an int, so the two are encoded differently: StoryId as a varint,
 * NormalStoryId as length-prefixed text.
 */
namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"FavorStoryConfig")]
    public class FavorStoryConfig : global::ProtoBuf.IExtensible
  {
		private int _ID;
		private int _HeroId;
		private int _FavorLevel;
		private int _StoryId;
		private string _NormalStoryId;
		private string _DateTitle;
		private string _BindTitle;
		private string _NormalTitle;

		/// <summary>
		/// Parameterless constructor used by the deserializer; until properties are assigned, ints
		/// are 0 and strings null.
		/// </summary>
		public FavorStoryConfig() { 		}
		
		/// <summary>
		/// Marked required, so the serializer writes the ID even when it is 0, costing one key byte
		/// plus one value byte.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID;}
			set { _ID = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"HeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HeroId
		{
			get { return _HeroId;}
			set { _HeroId = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"FavorLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FavorLevel
		{
			get { return _FavorLevel;}
			set { _FavorLevel = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"StoryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StoryId
		{
			get { return _StoryId;}
			set { _StoryId = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"NormalStoryId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string NormalStoryId
		{
			get { return _NormalStoryId;}
			set { _NormalStoryId = value;}
		}
		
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
		
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"NormalTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string NormalTitle
		{
			get { return _NormalTitle;}
			set { _NormalTitle = value;}
		}
		
		/// <summary>
		/// Null is returned for every call, so no extension data object is ever supplied.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
  }
}
