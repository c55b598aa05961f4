/*
 * Maps an int ID to two strings, Icon and Atlas, as the protobuf-net message GuildIconConfig on
 * tags 1 to 3, with no behavior beyond field storage.
 */
using System;
namespace tcgData
{
    [Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"GuildIconConfig")]
    public class GuildIconConfig : global::ProtoBuf.IExtensible
    {
        public GuildIconConfig() {}
        
        private int _ID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Icon;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        /// <summary>
        /// Atlas is a tag 3 string with key byte 0x1A; swapping the tags of Icon and Atlas would
        /// load old data into the wrong property, since both share the same wire type.
        /// </summary>
        private string _Atlas;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"Atlas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Atlas
        {
            get { return _Atlas; }
            set { _Atlas = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
