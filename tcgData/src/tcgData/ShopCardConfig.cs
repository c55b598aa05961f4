/*
 * Describes one ShopCardConfig row as a 22-field protobuf-net message that mixes ints and strings,
 * tagged 1 through 22 in declaration order, with each field written even when zero. Besides ID,
 * Name and the Rmb and Gold ints, it carries CardList as a single string and four Item/ItemNum
 * pairs as flat fields, followed by bag, group, style and background settings. Fields from tag 16
 * onward need two-byte keys. A pridalin companion holds an empty static dictionary keyed by
 * string.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopCardConfig")]
    public class ShopCardConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field order here matches tag order. A new field must take tag 23 or higher, because a
        /// reused number makes old bytes land in the wrong property.
        /// </summary>
        private int _ID;
        private string _Name;
        private int _DepositID;
        private int _ShowType;
        private int _Rmb;
        private int _Gold;
        private int _Recommend;
        /// <summary>
        /// CardList is held as one string rather than as a repeated field, so the message carries
        /// it as a single length-prefixed value.
        /// </summary>
        private string _CardList;
        /// <summary>
        /// ItemN is tag 2N+7 and ItemNumN is tag 2N+8, so Item1 is tag 9 and ItemNum4 is tag 16.
        /// </summary>
        private int _Item1;
        private int _ItemNum1;
        private int _Item2;
        private int _ItemNum2;
        private int _Item3;
        private int _ItemNum3;
        private int _Item4;
        private int _ItemNum4;
        private int _BagType;
        private string _BagSprite;
        private string _BagSpine;
        private int _Group;
        private string _UIStyle;
        private string _Bg;
        public ShopCardConfig() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Name is tag 2, written as key 0x12, then a length, then UTF-8 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"DepositID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DepositID
        {
            get { return _DepositID; }
            set { _DepositID = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ShowType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShowType
        {
            get { return _ShowType; }
            set { _ShowType = value; }
        }

        /// <summary>
        /// Rmb and Gold are plain varints: an Rmb of 6 writes 0x28 0x06, and an Rmb of 128 writes
        /// 0x28 0x80 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Rmb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Rmb
        {
            get { return _Rmb; }
            set { _Rmb = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Gold
        {
            get { return _Gold; }
            set { _Gold = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Recommend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Recommend
        {
            get { return _Recommend; }
            set { _Recommend = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"CardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string CardList
        {
            get { return _CardList; }
            set { _CardList = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Item1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Item1
        {
            get { return _Item1; }
            set { _Item1 = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"ItemNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum1
        {
            get { return _ItemNum1; }
            set { _ItemNum1 = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Item2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Item2
        {
            get { return _Item2; }
            set { _Item2 = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"ItemNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum2
        {
            get { return _ItemNum2; }
            set { _ItemNum2 = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Item3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Item3
        {
            get { return _Item3; }
            set { _Item3 = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"ItemNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum3
        {
            get { return _ItemNum3; }
            set { _ItemNum3 = value; }
        }

        /// <summary>
        /// Item4 at tag 15 is the last field whose key fits in one byte: 15 shifted left by three
        /// is 120, or 0x78.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Item4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Item4
        {
            get { return _Item4; }
            set { _Item4 = value; }
        }

        /// <summary>
        /// ItemNum4 at tag 16 gives key 128, which as a varint takes two bytes, 0x80 0x01; every
        /// later field pays the same extra byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"ItemNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum4
        {
            get { return _ItemNum4; }
            set { _ItemNum4 = value; }
        }

        /// <summary>
        /// BagType is an int at tag 17, so its key is 136, written as 0x88 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"BagType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BagType
        {
            get { return _BagType; }
            set { _BagType = value; }
        }

        /// <summary>
        /// BagSprite and BagSpine are strings at tags 18 and 19; BagSprite's key is 146, written as
        /// 0x92 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"BagSprite", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BagSprite
        {
            get { return _BagSprite; }
            set { _BagSprite = value; }
        }

        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"BagSpine", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BagSpine
        {
            get { return _BagSpine; }
            set { _BagSpine = value; }
        }

        /// <summary>
        /// Group, at tag 20, is an int like the Group in ShopHeroConfig and ShopItemConfig, though
        /// those use tags 8 and 7.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"UIStyle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string UIStyle
        {
            get { return _UIStyle; }
            set { _UIStyle = value; }
        }

        /// <summary>
        /// Bg, tag 22, is the last field; its key of 178 encodes as 0xB2 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"Bg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Bg
        {
            get { return _Bg; }
            set { _Bg = value; }
        }
        /// <summary>
        /// Returns null for any argument, so the instance keeps no extension store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }
}

namespace pridalin
{
    public class ShopCardConfig_ValidateInfo
    {
            public static Dictionary<string, string> m_validateDefine;
    /// <summary>
    /// Runs once, before first access, and only creates an empty dictionary; any entries come from
    /// other code writing to the public field.
    /// </summary>
    static ShopCardConfig_ValidateInfo()
    {
    m_validateDefine = new Dictionary<string, string>();
    }
    }
}
