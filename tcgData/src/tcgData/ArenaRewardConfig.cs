/*
 * Memberless protobuf-net contract: an instance carries no data and serializes to an empty
 * message. A same-named companion class holds one empty static dictionary.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace tcgData
{
    /// <summary>
    /// 【ArenaRewardConfig】 竞技场展示奖
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"ArenaRewardConfig")]
    public class ArenaRewardConfig : ProtoBuf.IExtensible
    {
        public ArenaRewardConfig() {}
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}


namespace pridalin
{
    public class ArenaRewardConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
