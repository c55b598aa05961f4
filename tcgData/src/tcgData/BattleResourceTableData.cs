/*
 * Holds one battle resource row as a protobuf-net record at tags 1 to 3: an integer ID, an integer
 * IsCanRandom and a ResName string. An empty static string map sits beside it under pridalin.
 */
namespace tcgData
{
  using System;
  using System.Collections.Generic;
  using ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"BattleResourceConfig")]
  [System.Serializable]
  public class BattleResourceConfig : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private int _IsCanRandom;
    /// <summary>
    /// Kept as an int rather than a bool, and no range is placed on it here, so any int value
    /// round-trips.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsCanRandom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsCanRandom
    {
      get { return _IsCanRandom; }
      set { _IsCanRandom = value; }
    }

    private string _ResName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ResName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ResName
    {
      get { return _ResName; }
      set { _ResName = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
}

namespace pridalin
{
  using System.Collections.Generic;
  public class BattleResourceConfig_ValidateInfo
  {
    /// <summary>
    /// Static, so one map is shared by every caller in the process.
    /// </summary>
    public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
  }
}
