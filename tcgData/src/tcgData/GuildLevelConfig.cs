/*
 * Stores three ints, Level, Member and Exp, as message GuildLevelConfig on tags 1 to 3; the
 * properties are plain pass-throughs with no validation.
 */
using System;
namespace tcgData
{
    [Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"GuildLevelConfig")]
    public class GuildLevelConfig : global::ProtoBuf.IExtensible
    {
        public GuildLevelConfig() {}
        
        private int _Level;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private int _Member;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Member", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Member
        {
            get { return _Member; }
            set { _Member = value; }
        }
        /// <summary>
        /// Each int is a varint, one byte up to 127 and two up to 16383, so Exp 1000 is written as
        /// key 0x18 and then 0xE8 0x07.
        /// </summary>
        private int _Exp;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
