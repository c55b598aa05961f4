/*
 * Holds one record of three ints and a string, bound to protobuf-net tags 1 to 4. Properties store
 * values unchanged with no checks, and because every member is required, each one is written even
 * at its default.
 */
namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"FunctionUnlockConfig")]
    public class FunctionUnlockConfig : global::ProtoBuf.IExtensible
  {
		private int _ID;
		private string _Name;
		private int _StageNumber;
		private int _Level;

		public FunctionUnlockConfig() { 		}
		
		/// <summary>
		/// Varint-encoded: an ID of 1000 needs two bytes, while a negative ID takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID;}
			set { _ID = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name;}
			set { _Name = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"StageNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StageNumber
		{
			get { return _StageNumber;}
			set { _StageNumber = value;}
		}
		
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level;}
			set { _Level = value;}
		}
		
		/// <summary>
		/// Always returns null, so no extension object exists.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
  }
}
