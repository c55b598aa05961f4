/*
 * Defines a protobuf-net message with seven integer properties and one string, OptionText at tag
 * 4, spread over tags 1 to 8. The properties are plain get/set pairs. Any link between GroupID and
 * the Jump2 or Return2 values lies outside this class, which neither checks nor resolves them.
 */
#pragma warning disable 1591

namespace tcgData {
  #region Messages
  /// <summary>
  /// The class for the message StoryOptionsConfig.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoryOptionsConfig")]
  public class StoryOptionsConfig : global::ProtoBuf.IExtensible
  {
    private int _GroupID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GroupID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GroupID
    {
      get { return _GroupID; }
      set { _GroupID = value; }
    }

    private int _Option_L;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Option_L", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Option_L
    {
      get { return _Option_L; }
      set { _Option_L = value; }
    }

    private int _OptionNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"OptionNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int OptionNum
    {
      get { return _OptionNum; }
      set { _OptionNum = value; }
    }

    private string _OptionText;
    /// <summary>
    /// OptionText is written as length-prefixed UTF-8 under the key byte (4 &lt;&lt; 3) | 2 = 34;
    /// the other tags are varints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"OptionText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OptionText
    {
      get { return _OptionText; }
      set { _OptionText = value; }
    }

    private int _Jump2Group;
    /// <summary>
    /// Jump2Group and Jump2Idx at tags 5 and 6, and Return2Group and Return2Idx at tags 7 and 8,
    /// are independent ints. Nothing here keeps the two values of either pair consistent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Jump2Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Jump2Group
    {
      get { return _Jump2Group; }
      set { _Jump2Group = value; }
    }

    private int _Jump2Idx;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Jump2Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Jump2Idx
    {
      get { return _Jump2Idx; }
      set { _Jump2Idx = value; }
    }

    private int _Return2Group;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Return2Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Return2Group
    {
      get { return _Return2Group; }
      set { _Return2Group = value; }
    }

    private int _Return2Idx;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Return2Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Return2Idx
    {
      get { return _Return2Idx; }
      set { _Return2Idx = value; }
    }

    /// <summary>
    /// Returning null leaves no extension storage, so tags beyond 8 in the input are not held on
    /// the object.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  #endregion

}

#pragma warning restore 1591
