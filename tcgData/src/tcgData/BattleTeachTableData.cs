/*
 * Holds one row of the battle teach table as a protobuf-net record of seventeen required fields at
 * tags 1 to 17. The fields are a battle and index pair, three integer flags, two trigger type and
 * parameter pairs, guide settings, a Content string, and a cancel type and parameter pair. The
 * class holds data only and reads or checks none of the values, so their meaning is set by the
 * code that uses the deserialized rows. An empty static string map sits beside it under pridalin.
 */
namespace tcgData
{
  using System;
  using System.Collections.Generic;
  using ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"BattleTeachConfig")]
  [System.Serializable]
  public class BattleTeachConfig : global::ProtoBuf.IExtensible
  {
    private int _BattleID;
    /// <summary>
    /// Tag numbers are the wire identity of each field: changing one, or reusing it for a value of
    /// another type, makes existing serialized data land in the wrong property or fail to read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"BattleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BattleID
    {
      get { return _BattleID; }
      set { _BattleID = value; }
    }

    private int _IndexID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IndexID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IndexID
    {
      get { return _IndexID; }
      set { _IndexID = value; }
    }

    private int _IsLoopCheck;
    /// <summary>
    /// The three Is fields are ints, not bools; with TwosComplement, 0 and 1 each take one byte of
    /// value, while any negative value costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"IsLoopCheck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsLoopCheck
    {
      get { return _IsLoopCheck; }
      set { _IsLoopCheck = value; }
    }

    private int _IsPauseFight;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"IsPauseFight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsPauseFight
    {
      get { return _IsPauseFight; }
      set { _IsPauseFight = value; }
    }

    private int _IsMask;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"IsMask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsMask
    {
      get { return _IsMask; }
      set { _IsMask = value; }
    }

    private int _Trigger1Type;
    /// <summary>
    /// Trigger1Type and Trigger1Param form a pair, and Trigger2Type and Trigger2Param repeat the
    /// same layout at tags 8 and 9.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Trigger1Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Trigger1Type
    {
      get { return _Trigger1Type; }
      set { _Trigger1Type = value; }
    }

    private int _Trigger1Param;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Trigger1Param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Trigger1Param
    {
      get { return _Trigger1Param; }
      set { _Trigger1Param = value; }
    }

    private int _Trigger2Type;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Trigger2Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Trigger2Type
    {
      get { return _Trigger2Type; }
      set { _Trigger2Type = value; }
    }

    private int _Trigger2Param;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Trigger2Param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Trigger2Param
    {
      get { return _Trigger2Param; }
      set { _Trigger2Param = value; }
    }

    private int _GuideType;
    /// <summary>
    /// GuideType, GuideParam, GuideAniParam and GuideTarget are integers, while GuideTargetParam at
    /// tag 14 is a string, so it is written as length-prefixed UTF-8 rather than as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"GuideType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideType
    {
      get { return _GuideType; }
      set { _GuideType = value; }
    }

    private int _GuideParam;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"GuideParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideParam
    {
      get { return _GuideParam; }
      set { _GuideParam = value; }
    }

    private int _GuideAniParam;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"GuideAniParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideAniParam
    {
      get { return _GuideAniParam; }
      set { _GuideAniParam = value; }
    }

    private int _GuideTarget;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"GuideTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideTarget
    {
      get { return _GuideTarget; }
      set { _GuideTarget = value; }
    }

    private string _GuideTargetParam;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"GuideTargetParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string GuideTargetParam
    {
      get { return _GuideTargetParam; }
      set { _GuideTargetParam = value; }
    }

    private string _Content;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Content
    {
      get { return _Content; }
      set { _Content = value; }
    }

    private int _CancelType;
    /// <summary>
    /// CancelType and CancelParam follow the same type and parameter pattern as the two triggers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"CancelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CancelType
    {
      get { return _CancelType; }
      set { _CancelType = value; }
    }

    private int _CancelParam;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"CancelParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CancelParam
    {
      get { return _CancelParam; }
      set { _CancelParam = value; }
    }

    /// <summary>
    /// Returning null gives protobuf-net nowhere to store fields with unknown tags, so a row
    /// written with extra fields loses them when it is read back into this class.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
}

namespace pridalin
{
  using System.Collections.Generic;
  public class BattleTeachConfig_ValidateInfo
  {
    /// <summary>
    /// Created empty when the type is initialized and shared by every caller in the process.
    /// </summary>
    public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
  }
}
