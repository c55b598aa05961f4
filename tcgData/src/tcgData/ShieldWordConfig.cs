/*
 * Describes one ShieldWordConfig row as a protobuf-net message with the same three tags as
 * ShieldSymbolConfig: int ID, string KeyWord and int ErrorID. Its pridalin companion holds an
 * empty static dictionary.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShieldWordConfig")]
    public class ShieldWordConfig : global::ProtoBuf.IExtensible
    {
        private int _ID;
        private string _KeyWord;
        private int _ErrorID;
        public ShieldWordConfig() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"KeyWord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string KeyWord
        {
            get { return _KeyWord; }
            set { _KeyWord = value; }
        }

        /// <summary>
        /// ErrorID is tag 3 with key byte 0x18. As a plain varint, a negative value costs ten
        /// bytes, while values from 1 through 127 cost one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ErrorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ErrorID
        {
            get { return _ErrorID; }
            set { _ErrorID = value; }
        }
        /// <summary>
        /// Returns null whatever createIfMissing is, so the object has no extension store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }
}

namespace pridalin
{
    public class ShieldWordConfig_ValidateInfo
    {
            public static Dictionary<string, string> m_validateDefine;
    /// <summary>
    /// Creates the empty dictionary once, before the class is first touched.
    /// </summary>
    static ShieldWordConfig_ValidateInfo()
    {
    m_validateDefine = new Dictionary<string, string>();
    }
    }
}
