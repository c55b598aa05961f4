/*
 * Defines a protobuf-net message of six integer and four string properties under tags 1 to 10,
 * each a plain get/set over a private field with no checks. Tags, not names, identify the fields
 * in encoded data. Renaming a property therefore keeps old data readable, while renumbering a tag
 * does not.
 */
#pragma warning disable 1591

namespace tcgData {
  #region Messages
  /// <summary>
  /// The class for the message StageBuyConfig.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StageBuyConfig")]
  public class StageBuyConfig : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// Tag 1 with the varint wire type gives the key byte (1 &lt;&lt; 3) | 0 = 8 ahead of the
    /// value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private int _RMB;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RMB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RMB
    {
      get { return _RMB; }
      set { _RMB = value; }
    }

    private int _MONEY;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"MONEY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MONEY
    {
      get { return _MONEY; }
      set { _MONEY = value; }
    }

    private int _LockStageID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"LockStageID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int LockStageID
    {
      get { return _LockStageID; }
      set { _LockStageID = value; }
    }

    private string _StageName;
    /// <summary>
    /// DataFormat.Default for a string writes a length prefix and then the UTF-8 bytes. Tag 5 with
    /// wire type 2 gives the key byte (5 &lt;&lt; 3) | 2 = 42.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"StageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string StageName
    {
      get { return _StageName; }
      set { _StageName = value; }
    }

    private string _StageTips;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"StageTips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string StageTips
    {
      get { return _StageTips; }
      set { _StageTips = value; }
    }

    private string _StageIcon;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"StageIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string StageIcon
    {
      get { return _StageIcon; }
      set { _StageIcon = value; }
    }

    private int _Group;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Group
    {
      get { return _Group; }
      set { _Group = value; }
    }

    private string _RewardPreview;
    /// <summary>
    /// Tag 9 is the last string member, with key byte (9 &lt;&lt; 3) | 2 = 74.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"RewardPreview", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RewardPreview
    {
      get { return _RewardPreview; }
      set { _RewardPreview = value; }
    }

    private int _RelateChapter;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"RelateChapter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RelateChapter
    {
      get { return _RelateChapter; }
      set { _RelateChapter = value; }
    }

    /// <summary>
    /// No extension object is returned, so this type has no storage for tags outside 1 to 10 found
    /// in the data.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  #endregion

}

#pragma warning restore 1591
