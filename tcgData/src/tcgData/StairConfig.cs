/*
 * Defines a protobuf-net message of twenty-two properties under tags 1 to 22. Three are strings,
 * at tags 2 to 4, and the rest are integers; the last twelve alternate Reward and RewardNum
 * members numbered 1 to 6. Each property is a bare get/set over a private field, so the class
 * holds values without checking them. All members are marked required, so every integer is written
 * even when zero. The serializer matches encoded data to members by tag number alone.
 */
#pragma warning disable 1591

namespace tcgData {
  #region Messages
  /// <summary>
  /// The class for the message StairConfig.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StairConfig")]
  public class StairConfig : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// The key byte for tag 1 as a varint is (1 &lt;&lt; 3) | 0 = 8. Tag numbers, not property
    /// names, must stay fixed for stored data to keep reading into the same members.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _BattleName;
    /// <summary>
    /// Strings use wire type 2, a length prefix and then UTF-8 bytes. Tag 2 gives the key byte (2
    /// &lt;&lt; 3) | 2 = 18.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BattleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string BattleName
    {
      get { return _BattleName; }
      set { _BattleName = value; }
    }

    private string _StairRank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"StairRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string StairRank
    {
      get { return _StairRank; }
      set { _StairRank = value; }
    }

    private string _TreasureBox;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"TreasureBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TreasureBox
    {
      get { return _TreasureBox; }
      set { _TreasureBox = value; }
    }

    private int _RankNum;
    /// <summary>
    /// From tag 5 onward every member is an int, encoded as a varint through TwosComplement. For
    /// example, 300 takes two bytes, while a negative value such as -1 takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"RankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RankNum
    {
      get { return _RankNum; }
      set { _RankNum = value; }
    }

    private int _Star;
    /// <summary>
    /// Star, LostStar and AddStar are independent plain ints; nothing here ties them together or
    /// limits their range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Star
    {
      get { return _Star; }
      set { _Star = value; }
    }

    private int _LostStar;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"LostStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int LostStar
    {
      get { return _LostStar; }
      set { _LostStar = value; }
    }

    private int _AddStar;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"AddStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AddStar
    {
      get { return _AddStar; }
      set { _AddStar = value; }
    }

    private int _GuildChangeSoul;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"GuildChangeSoul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuildChangeSoul
    {
      get { return _GuildChangeSoul; }
      set { _GuildChangeSoul = value; }
    }

    private int _WinGold;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"WinGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WinGold
    {
      get { return _WinGold; }
      set { _WinGold = value; }
    }

    private int _Reward1;
    /// <summary>
    /// Tags 11 to 22 alternate RewardN and RewardNumN for N from 1 to 6. Each Reward has the odd
    /// tag and its RewardNum the next even one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward1
    {
      get { return _Reward1; }
      set { _Reward1 = value; }
    }

    private int _RewardNum1;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum1
    {
      get { return _RewardNum1; }
      set { _RewardNum1 = value; }
    }

    private int _Reward2;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward2
    {
      get { return _Reward2; }
      set { _Reward2 = value; }
    }

    private int _RewardNum2;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum2
    {
      get { return _RewardNum2; }
      set { _RewardNum2 = value; }
    }

    private int _Reward3;
    /// <summary>
    /// Tag 15 is the highest tag whose key fits in one byte: (15 &lt;&lt; 3) | 0 = 120.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Reward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward3
    {
      get { return _Reward3; }
      set { _Reward3 = value; }
    }

    private int _RewardNum3;
    /// <summary>
    /// Tags 16 to 22 need a two-byte key, since (16 &lt;&lt; 3) | 0 = 128 passes the 127 limit of a
    /// single varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum3
    {
      get { return _RewardNum3; }
      set { _RewardNum3 = value; }
    }

    private int _Reward4;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"Reward4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward4
    {
      get { return _Reward4; }
      set { _Reward4 = value; }
    }

    private int _RewardNum4;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"RewardNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum4
    {
      get { return _RewardNum4; }
      set { _RewardNum4 = value; }
    }

    private int _Reward5;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"Reward5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward5
    {
      get { return _Reward5; }
      set { _Reward5 = value; }
    }

    private int _RewardNum5;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"RewardNum5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum5
    {
      get { return _RewardNum5; }
      set { _RewardNum5 = value; }
    }

    private int _Reward6;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"Reward6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward6
    {
      get { return _Reward6; }
      set { _Reward6 = value; }
    }

    private int _RewardNum6;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"RewardNum6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum6
    {
      get { return _RewardNum6; }
      set { _RewardNum6 = value; }
    }

    /// <summary>
    /// Returning null leaves no place to store fields with tags outside 1 to 22, so such fields are
    /// not kept on the object.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  #endregion

}

#pragma warning restore 1591
