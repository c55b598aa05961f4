/*
 * Defines a protobuf-net message of five integer properties under tags 1 to 5, with no validation
 * in the setters. Each is marked required and uses TwosComplement, so every value is written as a
 * plain varint, zero included.
 */
#pragma warning disable 1591

namespace tcgData {
  #region Messages
  /// <summary>
  /// The class for the message StairShopConfig.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StairShopConfig")]
  public class StairShopConfig : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// With tags 1 to 5 all varints, the key bytes run 8, 16, 24, 32 and 40, one byte each.
    /// </summary>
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

    private int _ItemNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemNum
    {
      get { return _ItemNum; }
      set { _ItemNum = value; }
    }

    private int _Score;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Score
    {
      get { return _Score; }
      set { _Score = value; }
    }

    private int _Stair;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Stair", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Stair
    {
      get { return _Stair; }
      set { _Stair = value; }
    }

    /// <summary>
    /// Null here means there is no extension storage for unknown tags.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  #endregion

}

#pragma warning restore 1591
