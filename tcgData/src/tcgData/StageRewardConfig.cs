/*
 * Defines a protobuf-net message with two integer properties at tags 1 and 2. Both are marked
 * required, so both are written as plain varints even when zero.
 */
#pragma warning disable 1591

namespace tcgData {
  #region Messages
  /// <summary>
  /// The class for the message StageRewardConfig.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StageRewardConfig")]
  public class StageRewardConfig : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private int _ItemID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemID
    {
      get { return _ItemID; }
      set { _ItemID = value; }
    }

    /// <summary>
    /// Returning null means the type keeps no extension data for other tags.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  #endregion

}

#pragma warning restore 1591
