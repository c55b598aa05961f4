/*
 * Another memberless protobuf-net contract: only the constructor and the null-returning
 * GetExtensionObject exist, so serializing an instance writes no field data at all.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace tcgData
{
    /// <summary>
    /// 【ArenaCardDrawConfig】 竞技场卡牌抽卡
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"ArenaCardDrawConfig")]
    public class ArenaCardDrawConfig : ProtoBuf.IExtensible
    {
        public ArenaCardDrawConfig() {}
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}


namespace pridalin
{
    public class ArenaCardDrawConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
