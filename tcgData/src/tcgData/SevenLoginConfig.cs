/*
 * Describes one SevenLoginConfig row as a nine-field protobuf-net message of ints: ID in tag 1 and
 * four ItemId/ItemNum pairs in tags 2 to 9, each written even when zero. The pairs are separate
 * fields, not a list, so a row holds at most four of them. The pridalin companion sets up an empty
 * static dictionary named for this type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SevenLoginConfig")]
    public class SevenLoginConfig : global::ProtoBuf.IExtensible
    {
        private int _ID;
        /// <summary>
        /// ItemIdN sits at tag 2N and ItemNumN at tag 2N+1, so ItemId3 is tag 6 and ItemNum3 is tag
        /// 7; changing these numbers breaks reading of bytes already written.
        /// </summary>
        private int _ItemId1;
        private int _ItemNum1;
        private int _ItemId2;
        private int _ItemNum2;
        private int _ItemId3;
        private int _ItemNum3;
        private int _ItemId4;
        private int _ItemNum4;
        public SevenLoginConfig() {}

        /// <summary>
        /// With plain varint encoding, an ID of 5 writes 0x08 0x05 and an ID of 200 writes 0x08
        /// 0xC8 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemId1
        {
            get { return _ItemId1; }
            set { _ItemId1 = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ItemNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum1
        {
            get { return _ItemNum1; }
            set { _ItemNum1 = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ItemId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemId2
        {
            get { return _ItemId2; }
            set { _ItemId2 = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ItemNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum2
        {
            get { return _ItemNum2; }
            set { _ItemNum2 = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ItemId3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemId3
        {
            get { return _ItemId3; }
            set { _ItemId3 = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ItemNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum3
        {
            get { return _ItemNum3; }
            set { _ItemNum3 = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"ItemId4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemId4
        {
            get { return _ItemId4; }
            set { _ItemId4 = value; }
        }

        /// <summary>
        /// ItemNum4, tag 9, closes the record. Its key byte is 0x48, and a zero value still adds
        /// 0x48 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"ItemNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum4
        {
            get { return _ItemNum4; }
            set { _ItemNum4 = value; }
        }
        /// <summary>
        /// Returns null for either argument, so no extension store is attached.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }
}

namespace pridalin
{
    public class SevenLoginConfig_ValidateInfo
    {
            public static Dictionary<string, string> m_validateDefine;
    /// <summary>
    /// Runs once, before the class is first used, and sets up an empty dictionary that is publicly
    /// writable.
    /// </summary>
    static SevenLoginConfig_ValidateInfo()
    {
    m_validateDefine = new Dictionary<string, string>();
    }
    }
}
