/*
 * Stores one row of text keyed by two ints as a protobuf-net message: TalkId and HeroId on tags 1
 * and 2, and TalkTxt as a string on tag 3. Each property is a plain get/set, and an empty static
 * dictionary sits in the pridalin companion.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace tcgData
{
    /// <summary>
    /// 【Battel_WordConfig】 战斗对白
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"Battel_WordConfig")]
    public class Battel_WordConfig : ProtoBuf.IExtensible
    {
        public Battel_WordConfig() {}
        private int _TalkId;
        
        [ProtoMember(1, IsRequired = true, Name = @"TalkId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TalkId
        {
            get { return _TalkId; }
            set { _TalkId = value; }
        }

        private int _HeroId;
        
        [ProtoMember(2, IsRequired = true, Name = @"HeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HeroId
        {
            get { return _HeroId; }
            set { _HeroId = value; }
        }

        private string _TalkTxt;

        /// <summary>
        /// TalkTxt is written length-prefixed as UTF-8 under the key (3 &lt;&lt; 3) | 2 = 26, which
        /// fits in one byte.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"TalkTxt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TalkTxt
        {
            get { return _TalkTxt; }
            set { _TalkTxt = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}


namespace pridalin
{
    public class Battel_WordConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
