/*
 * Describes one ShopHeroConfig row as an eight-field protobuf-net message. Int ID, Rmb and Gold
 * take tags 1 to 3, string Atlas and Icon take tags 4 and 5, and int Recommend, string Name and
 * int Group take tags 6 to 8. Every field is written even when zero, and the pridalin companion
 * sets up an empty static dictionary.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopHeroConfig")]
    public class ShopHeroConfig : global::ProtoBuf.IExtensible
    {
        private int _ID;
        private int _Rmb;
        private int _Gold;
        private string _Atlas;
        private string _Icon;
        private int _Recommend;
        private string _Name;
        private int _Group;
        public ShopHeroConfig() {}

        /// <summary>
        /// Tags follow declaration order within this record but not across records: Rmb is tag 2
        /// here and tag 5 in ShopCardConfig, so bytes from one type decoded as the other put values
        /// in the wrong properties.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Rmb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Rmb
        {
            get { return _Rmb; }
            set { _Rmb = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Gold
        {
            get { return _Gold; }
            set { _Gold = value; }
        }

        /// <summary>
        /// Atlas and Icon are length-prefixed UTF-8 strings with keys 0x22 and 0x2A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Atlas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Atlas
        {
            get { return _Atlas; }
            set { _Atlas = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Recommend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Recommend
        {
            get { return _Recommend; }
            set { _Recommend = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Group, tag 8, closes the record with key byte 0x40; a zero Group still adds 0x40 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Group
        {
            get { return _Group; }
            set { _Group = value; }
        }
        /// <summary>
        /// Returns null whatever createIfMissing is, so there is no extension store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }
}

namespace pridalin
{
    public class ShopHeroConfig_ValidateInfo
    {
            public static Dictionary<string, string> m_validateDefine;
    static ShopHeroConfig_ValidateInfo()
    {
    m_validateDefine = new Dictionary<string, string>();
    }
    }
}
