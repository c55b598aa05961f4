/*
 * Declares a protobuf-net contract with no members, so an instance serializes to an empty message
 * and there is no member for read data to land in. The pridalin class beside it holds one empty
 * static dictionary.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace tcgData
{
    /// <summary>
    /// 【ActivityDrawPoolConfig】 爬塔抽卡奖池配置
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"ActivityDrawPoolConfig")]
    public class ActivityDrawPoolConfig : ProtoBuf.IExtensible
    {
        public ActivityDrawPoolConfig() {}
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}


namespace pridalin
{
    public class ActivityDrawPoolConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
