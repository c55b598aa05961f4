#pragma warning disable 1591

namespace tcgData {
  #region Messages
  /// <summary>
  /// The class for the message ShopTabNameConfig.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopTabNameConfig")]
  public class ShopTabNameConfig : global::ProtoBuf.IExtensible
  {
    private int _Group;
    /// <summary>
    /// IsRequired makes protobuf-net write this value even when it is 0. TwosComplement encodes it
    /// as a plain varint, so a negative number such as -1 takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Group
    {
      get { return _Group; }
      set { _Group = value; }
    }

    private string _GroupName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"GroupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string GroupName
    {
      get { return _GroupName; }
      set { _GroupName = value; }
    }

    private int _Order;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Order
    {
      get { return _Order; }
      set { _Order = value; }
    }

    private int _paddingLeft;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"paddingLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int paddingLeft
    {
      get { return _paddingLeft; }
      set { _paddingLeft = value; }
    }

    private int _width;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int width
    {
      get { return _width; }
      set { _width = value; }
    }

    private int _GridLength;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"GridLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GridLength
    {
      get { return _GridLength; }
      set { _GridLength = value; }
    }

    /// <summary>
    /// Returning null gives the message no extension storage.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  #endregion

}

#pragma warning restore 1591
