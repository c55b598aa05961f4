/*
 * Describes a protobuf-net contract of twenty fields with tags 1 to 20 in declaration order:
 * eighteen ints written as varints and two strings at tags 17 and 18. Each property only reads or
 * writes its private backing field, so no value is checked, clamped or derived here. Rows are
 * filled and read through protobuf-net, which maps members by tag number, so renumbering or
 * reusing a tag would misread data already stored. The explicit IExtensible method returns null.
 */
using ProtoBuf;
using System;


namespace tcgData
{
  /// <summary>
  /// Serializable opts the fields into .NET formatter serialization, and the ProtoContract Name is
  /// the message name in generated schema rather than anything sent on the wire.
  /// </summary>
  [Serializable, ProtoContract(Name = @"TeachConfig")]
  public class TeachConfig : ProtoBuf.IExtensible
  {
    private int _groupID;
    /// <summary>
    /// Every int in this type is required and TwosComplement-encoded: a value of 0 is still written
    /// as two bytes (key plus varint), and a negative value such as -1 takes ten bytes for the
    /// varint alone.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"groupID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int groupID
    {
      get { return _groupID; }
      set { _groupID = value; }
    }
    private int _IndexID;
    [ProtoMember(2, IsRequired = true, Name = @"IndexID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IndexID
    {
      get { return _IndexID; }
      set { _IndexID = value; }
    }
    private int _PlayerType;
    [ProtoMember(3, IsRequired = true, Name = @"PlayerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PlayerType
    {
      get { return _PlayerType; }
      set { _PlayerType = value; }
    }
    private int _GroupStartTag;
    [ProtoMember(4, IsRequired = true, Name = @"GroupStartTag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GroupStartTag
    {
      get { return _GroupStartTag; }
      set { _GroupStartTag = value; }
    }
    private int _GroupOverTag;
    [ProtoMember(5, IsRequired = true, Name = @"GroupOverTag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GroupOverTag
    {
      get { return _GroupOverTag; }
      set { _GroupOverTag = value; }
    }
    private int _GroupOverRecord;
    [ProtoMember(6, IsRequired = true, Name = @"GroupOverRecord", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GroupOverRecord
    {
      get { return _GroupOverRecord; }
      set { _GroupOverRecord = value; }
    }
    private int _IsLoopCheck;
    /// <summary>
    /// IsLoopCheck and IsMask are ints, not bools, so any int passes through unchanged; nothing
    /// here limits them to 0 or 1.
    /// </summary>
    [ProtoMember(7, IsRequired = true, Name = @"IsLoopCheck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsLoopCheck
    {
      get { return _IsLoopCheck; }
      set { _IsLoopCheck = value; }
    }
    private int _IsMask;
    [ProtoMember(8, IsRequired = true, Name = @"IsMask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsMask
    {
      get { return _IsMask; }
      set { _IsMask = value; }
    }
    private int _Trigger1Type;
    /// <summary>
    /// Tags 9 to 12 form two parallel Type/Param pairs, Trigger1 and Trigger2, with identical
    /// encoding.
    /// </summary>
    [ProtoMember(9, IsRequired = true, Name = @"Trigger1Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Trigger1Type
    {
      get { return _Trigger1Type; }
      set { _Trigger1Type = value; }
    }
    private int _Trigger1Param;
    [ProtoMember(10, IsRequired = true, Name = @"Trigger1Param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Trigger1Param
    {
      get { return _Trigger1Param; }
      set { _Trigger1Param = value; }
    }
    private int _Trigger2Type;
    [ProtoMember(11, IsRequired = true, Name = @"Trigger2Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Trigger2Type
    {
      get { return _Trigger2Type; }
      set { _Trigger2Type = value; }
    }
    private int _Trigger2Param;
    [ProtoMember(12, IsRequired = true, Name = @"Trigger2Param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Trigger2Param
    {
      get { return _Trigger2Param; }
      set { _Trigger2Param = value; }
    }
    private int _GuideType;
    [ProtoMember(13, IsRequired = true, Name = @"GuideType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideType
    {
      get { return _GuideType; }
      set { _GuideType = value; }
    }
    private int _GuideParam;
    [ProtoMember(14, IsRequired = true, Name = @"GuideParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideParam
    {
      get { return _GuideParam; }
      set { _GuideParam = value; }
    }
    private int _GuideAniParam;
    [ProtoMember(15, IsRequired = true, Name = @"GuideAniParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideAniParam
    {
      get { return _GuideAniParam; }
      set { _GuideAniParam = value; }
    }
    private int _GuideTarget;
    /// <summary>
    /// Tag 16 is the first tag whose key needs two bytes: (16 &lt;&lt; 3) | 0 = 128, which is past
    /// the 127 that one varint byte can hold.
    /// </summary>
    [ProtoMember(16, IsRequired = true, Name = @"GuideTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideTarget
    {
      get { return _GuideTarget; }
      set { _GuideTarget = value; }
    }
    private string _GuideTargetParam;
    /// <summary>
    /// GuideTargetParam and Content are the only strings: they are length-prefixed UTF-8 on the
    /// wire and null in a fresh instance until assigned.
    /// </summary>
    [ProtoMember(17, IsRequired = true, Name = @"GuideTargetParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string GuideTargetParam
    {
      get { return _GuideTargetParam; }
      set { _GuideTargetParam = value; }
    }
    private string _Content;
    [ProtoMember(18, IsRequired = true, Name = @"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Content
    {
      get { return _Content; }
      set { _Content = value; }
    }
    private int _CancelType;
    [ProtoMember(19, IsRequired = true, Name = @"CancelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CancelType
    {
      get { return _CancelType; }
      set { _CancelType = value; }
    }
    private int _CancelParam;
    [ProtoMember(20, IsRequired = true, Name = @"CancelParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CancelParam
    {
      get { return _CancelParam; }
      set { _CancelParam = value; }
    }

    /// <summary>
    /// Returns null for any createIfMissing value, so no extension object is attached to a
    /// TeachConfig.
    /// </summary>
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

}
