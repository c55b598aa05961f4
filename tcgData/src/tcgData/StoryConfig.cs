/*
 * Defines a protobuf-net message holding two integers at tags 1 and 2. StoryType is a plain int,
 * so this class enforces no set of allowed values.
 */
#pragma warning disable 1591

namespace tcgData {
  #region Messages
  /// <summary>
  /// The class for the message StoryConfig.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoryConfig")]
  public class StoryConfig : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private int _StoryType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"StoryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StoryType
    {
      get { return _StoryType; }
      set { _StoryType = value; }
    }

    /// <summary>
    /// Returns null, so unrecognized tags in input are not stored on the object.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  #endregion

}

#pragma warning restore 1591
