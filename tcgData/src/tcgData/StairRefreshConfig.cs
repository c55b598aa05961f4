/*
 * Defines a protobuf-net message of two integer properties at tags 1 and 2. Each is a plain
 * get/set over a private field and is always written because both are marked required.
 */
#pragma warning disable 1591

namespace tcgData {
  #region Messages
  /// <summary>
  /// The class for the message StairRefreshConfig.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StairRefreshConfig")]
  public class StairRefreshConfig : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private int _Cost;
    /// <summary>
    /// Cost is an int with no range check; a negative value encodes as a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cost
    {
      get { return _Cost; }
      set { _Cost = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  #endregion

}

#pragma warning restore 1591
