/*
 * Declares a protobuf-net message with no fields, so an instance writes as an empty message and
 * keeps no field it reads; an empty static string map sits beside it under pridalin.
 */
namespace tcgData
{
  using System;
  using System.Collections.Generic;
  using ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"BattleEventConfig")]
  [System.Serializable]
  public class BattleEventConfig : global::ProtoBuf.IExtensible
  {
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
}

namespace pridalin
{
  using System.Collections.Generic;
  public class BattleEventConfig_ValidateInfo
  {
    public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
  }
}
