/*
 * Defines a protobuf-net contract with 26 required members: eighteen ints at tags 1 to 18 and
 * eight strings at tags 19 to 26. The ints run as ID and VipPoint, then four Reward/Reward_Item
 * pairs, then eight named counters. Each string carries the name of one of those counters plus a
 * _Format suffix, in the same order. Every property only stores and returns its private field, so
 * nothing here links the pairs or checks any range. The IExtensible method returns null.
 */
using ProtoBuf;
using System;


namespace tcgData
{
  /// <summary>
  /// Serializable also exposes the private fields to .NET formatters, while the contract Name
  /// labels the message in generated schema and the wire uses tag numbers only.
  /// </summary>
  [Serializable, ProtoContract(Name = @"VIPConfig")]
  public class VIPConfig : ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// Ints use TwosComplement varints and are required, so even 0 is written as a key byte plus
    /// one zero byte, two bytes in all; a negative such as -5 takes eleven bytes with its key.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _VipPoint;
    [ProtoMember(2, IsRequired = true, Name = @"VipPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int VipPoint
    {
      get { return _VipPoint; }
      set { _VipPoint = value; }
    }
    private int _Reward1;
    /// <summary>
    /// Reward1 and Reward_Item1 sit at tags 3 and 4, and the same N then N+1 layout repeats for
    /// suffixes 2, 3 and 4, up to tag 10.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward1
    {
      get { return _Reward1; }
      set { _Reward1 = value; }
    }
    private int _Reward_Item1;
    [ProtoMember(4, IsRequired = true, Name = @"Reward_Item1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward_Item1
    {
      get { return _Reward_Item1; }
      set { _Reward_Item1 = value; }
    }
    private int _Reward2;
    [ProtoMember(5, IsRequired = true, Name = @"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward2
    {
      get { return _Reward2; }
      set { _Reward2 = value; }
    }
    private int _Reward_Item2;
    [ProtoMember(6, IsRequired = true, Name = @"Reward_Item2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward_Item2
    {
      get { return _Reward_Item2; }
      set { _Reward_Item2 = value; }
    }
    private int _Reward3;
    [ProtoMember(7, IsRequired = true, Name = @"Reward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward3
    {
      get { return _Reward3; }
      set { _Reward3 = value; }
    }
    private int _Reward_Item3;
    [ProtoMember(8, IsRequired = true, Name = @"Reward_Item3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward_Item3
    {
      get { return _Reward_Item3; }
      set { _Reward_Item3 = value; }
    }
    private int _Reward4;
    [ProtoMember(9, IsRequired = true, Name = @"Reward4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward4
    {
      get { return _Reward4; }
      set { _Reward4 = value; }
    }
    private int _Reward_Item4;
    [ProtoMember(10, IsRequired = true, Name = @"Reward_Item4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward_Item4
    {
      get { return _Reward_Item4; }
      set { _Reward_Item4 = value; }
    }
    private int _Vitality_Buy;
    /// <summary>
    /// Tags 11 to 18 hold eight counters whose names reappear with a _Format suffix at tags 19 to
    /// 26, offset by exactly 8: Vitality_Buy is 11 and Vitality_Buy_Format is 19.
    /// </summary>
    [ProtoMember(11, IsRequired = true, Name = @"Vitality_Buy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Vitality_Buy
    {
      get { return _Vitality_Buy; }
      set { _Vitality_Buy = value; }
    }
    private int _Guild_Change;
    [ProtoMember(12, IsRequired = true, Name = @"Guild_Change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Guild_Change
    {
      get { return _Guild_Change; }
      set { _Guild_Change = value; }
    }
    private int _Favor_Change;
    [ProtoMember(13, IsRequired = true, Name = @"Favor_Change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Favor_Change
    {
      get { return _Favor_Change; }
      set { _Favor_Change = value; }
    }
    private int _Draw_Soul;
    [ProtoMember(14, IsRequired = true, Name = @"Draw_Soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Draw_Soul
    {
      get { return _Draw_Soul; }
      set { _Draw_Soul = value; }
    }
    private int _Quest_Challenge;
    [ProtoMember(15, IsRequired = true, Name = @"Quest_Challenge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Quest_Challenge
    {
      get { return _Quest_Challenge; }
      set { _Quest_Challenge = value; }
    }
    private int _Stage_Refresh;
    /// <summary>
    /// Stage_Refresh at tag 16 is the first member with a two-byte key: (16 &lt;&lt; 3) | 0 = 128,
    /// past the 127 that one varint byte holds.
    /// </summary>
    [ProtoMember(16, IsRequired = true, Name = @"Stage_Refresh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Stage_Refresh
    {
      get { return _Stage_Refresh; }
      set { _Stage_Refresh = value; }
    }
    /// <summary>
    /// Sign is a plain int like its neighbours; nothing in this type ties it to Sign_Format at tag
    /// 25 beyond the shared name.
    /// </summary>
    private int _Sign;
    [ProtoMember(17, IsRequired = true, Name = @"Sign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Sign
    {
      get { return _Sign; }
      set { _Sign = value; }
    }
    private int _Stair_Chest;
    [ProtoMember(18, IsRequired = true, Name = @"Stair_Chest", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Stair_Chest
    {
      get { return _Stair_Chest; }
      set { _Stair_Chest = value; }
    }
    private string _Vitality_Buy_Format;
    /// <summary>
    /// The _Format strings are length-prefixed UTF-8 and null until assigned; at tag 19 the key is
    /// (19 &lt;&lt; 3) | 2 = 154, so a 4-character ASCII string costs 2 key bytes + 1 length byte +
    /// 4 bytes = 7 bytes.
    /// </summary>
    [ProtoMember(19, IsRequired = true, Name = @"Vitality_Buy_Format", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Vitality_Buy_Format
    {
      get { return _Vitality_Buy_Format; }
      set { _Vitality_Buy_Format = value; }
    }
    private string _Guild_Change_Format;
    [ProtoMember(20, IsRequired = true, Name = @"Guild_Change_Format", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Guild_Change_Format
    {
      get { return _Guild_Change_Format; }
      set { _Guild_Change_Format = value; }
    }
    private string _Favor_Change_Format;
    [ProtoMember(21, IsRequired = true, Name = @"Favor_Change_Format", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Favor_Change_Format
    {
      get { return _Favor_Change_Format; }
      set { _Favor_Change_Format = value; }
    }
    private string _Draw_Soul_Format;
    [ProtoMember(22, IsRequired = true, Name = @"Draw_Soul_Format", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Draw_Soul_Format
    {
      get { return _Draw_Soul_Format; }
      set { _Draw_Soul_Format = value; }
    }
    private string _Quest_Challenge_Format;
    [ProtoMember(23, IsRequired = true, Name = @"Quest_Challenge_Format", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Quest_Challenge_Format
    {
      get { return _Quest_Challenge_Format; }
      set { _Quest_Challenge_Format = value; }
    }
    private string _Stage_Refresh_Format;
    [ProtoMember(24, IsRequired = true, Name = @"Stage_Refresh_Format", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Stage_Refresh_Format
    {
      get { return _Stage_Refresh_Format; }
      set { _Stage_Refresh_Format = value; }
    }
    private string _Sign_Format;
    [ProtoMember(25, IsRequired = true, Name = @"Sign_Format", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Sign_Format
    {
      get { return _Sign_Format; }
      set { _Sign_Format = value; }
    }
    private string _Stair_Chest_Format;
    [ProtoMember(26, IsRequired = true, Name = @"Stair_Chest_Format", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Stair_Chest_Format
    {
      get { return _Stair_Chest_Format; }
      set { _Stair_Chest_Format = value; }
    }

    /// <summary>
    /// Returns null regardless of createIfMissing, so VIPConfig instances keep no extension object.
    /// </summary>
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

}
