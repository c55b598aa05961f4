/*
 * Describes one ShieldSymbolConfig row as a protobuf-net message: int ID in tag 1, string KeyWord
 * in tag 2 and int ErrorID in tag 3, the same layout as ShieldWordConfig. A pridalin companion
 * holds an empty static dictionary for the type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShieldSymbolConfig")]
    public class ShieldSymbolConfig : global::ProtoBuf.IExtensible
    {
        private int _ID;
        private string _KeyWord;
        private int _ErrorID;
        public ShieldSymbolConfig() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// KeyWord goes out as key 0x12, then a length, then UTF-8 bytes, so "ab" is written as
        /// 0x12 0x02 0x61 0x62.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"KeyWord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string KeyWord
        {
            get { return _KeyWord; }
            set { _KeyWord = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ErrorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ErrorID
        {
            get { return _ErrorID; }
            set { _ErrorID = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }
}

namespace pridalin
{
    public class ShieldSymbolConfig_ValidateInfo
    {
            public static Dictionary<string, string> m_validateDefine;
    /// <summary>
    /// Runs once, before first access, and leaves the dictionary empty.
    /// </summary>
    static ShieldSymbolConfig_ValidateInfo()
    {
    m_validateDefine = new Dictionary<string, string>();
    }
    }
}
