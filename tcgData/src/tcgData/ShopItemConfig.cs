/*
 * Describes one ShopItemConfig row as an eight-field protobuf-net message of ints, all plain
 * varints written even when zero. Index rather than ID holds tag 1. ID takes tag 2, followed by
 * ItemNum, Rmb, Gold, Recommend, Group and IsHide in tags 3 to 8. A pridalin companion sets up an
 * empty static dictionary for the type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopItemConfig")]
    public class ShopItemConfig : global::ProtoBuf.IExtensible
    {
        private int _Index;
        private int _ID;
        private int _ItemNum;
        private int _Rmb;
        private int _Gold;
        private int _Recommend;
        private int _Group;
        private int _IsHide;
        public ShopItemConfig() {}

        /// <summary>
        /// Unlike the other shop records, tag 1 is Index here, and ID moves to tag 2 with key 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum
        {
            get { return _ItemNum; }
            set { _ItemNum = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Rmb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Rmb
        {
            get { return _Rmb; }
            set { _Rmb = value; }
        }

        /// <summary>
        /// Gold is tag 5 with key 0x28, so a value of 1000 is sent as 0xE8 0x07 after its key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Gold
        {
            get { return _Gold; }
            set { _Gold = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Recommend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Recommend
        {
            get { return _Recommend; }
            set { _Recommend = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        /// <summary>
        /// IsHide is an int, not a bool, so any value, not only 0 or 1, survives a round trip; tag
        /// 8 gives key 0x40.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"IsHide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsHide
        {
            get { return _IsHide; }
            set { _IsHide = value; }
        }
        /// <summary>
        /// Returns null for either argument, which leaves no extension store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }
}

namespace pridalin
{
    public class ShopItemConfig_ValidateInfo
    {
            public static Dictionary<string, string> m_validateDefine;
    /// <summary>
    /// Runs once, before the class is first used, and creates the dictionary empty; nothing here
    /// adds entries.
    /// </summary>
    static ShopItemConfig_ValidateInfo()
    {
    m_validateDefine = new Dictionary<string, string>();
    }
    }
}
