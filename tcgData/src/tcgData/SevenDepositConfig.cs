/*
 * Describes one SevenDepositConfig row as a 13-field protobuf-net message whose fields are all
 * ints written as plain varints. ID, Day and Num take tags 1 to 3, and five Reward/RewardNum pairs
 * take tags 4 to 13. The pairs are flat fields rather than a repeated list, so adding a sixth pair
 * needs new properties and new tag numbers. Since each field is written even at zero, a pair left
 * at zero still costs four bytes, a key and 0x00 for each half. The pridalin companion carries an
 * empty static dictionary for the type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SevenDepositConfig")]
    public class SevenDepositConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// ID takes tag 1, ahead of Day and Num. Stored bytes are read back by tag number, so
        /// renumbering any property makes old bytes land in the wrong field.
        /// </summary>
        private int _ID;
        private int _Day;
        private int _Num;
        /// <summary>
        /// Each RewardN sits at tag 2N+2 and its RewardNumN at 2N+3; for example, Reward3 is tag 8
        /// and RewardNum3 is tag 9.
        /// </summary>
        private int _Reward1;
        private int _RewardNum1;
        private int _Reward2;
        private int _RewardNum2;
        private int _Reward3;
        private int _RewardNum3;
        private int _Reward4;
        private int _RewardNum4;
        private int _Reward5;
        private int _RewardNum5;
        public SevenDepositConfig() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Day
        {
            get { return _Day; }
            set { _Day = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        /// <summary>
        /// Tag 4 with the varint wire type gives key byte 0x20, so a Reward1 of 0 is still sent as
        /// 0x20 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward1
        {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum1
        {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward2
        {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum2
        {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Reward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward3
        {
            get { return _Reward3; }
            set { _Reward3 = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum3
        {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Reward4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward4
        {
            get { return _Reward4; }
            set { _Reward4 = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"RewardNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum4
        {
            get { return _RewardNum4; }
            set { _RewardNum4 = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"Reward5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward5
        {
            get { return _Reward5; }
            set { _Reward5 = value; }
        }

        /// <summary>
        /// RewardNum5, tag 13, is the last field. Its key byte is 0x68, still a single byte because
        /// tags up to 15 fit in one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"RewardNum5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum5
        {
            get { return _RewardNum5; }
            set { _RewardNum5 = value; }
        }
        /// <summary>
        /// Returns null whatever createIfMissing is, which leaves the instance without an extension
        /// store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }
}

namespace pridalin
{
    public class SevenDepositConfig_ValidateInfo
    {
            public static Dictionary<string, string> m_validateDefine;
    /// <summary>
    /// The static constructor runs once, before first access, and sets up an empty dictionary that
    /// stays empty unless other code adds to it.
    /// </summary>
    static SevenDepositConfig_ValidateInfo()
    {
    m_validateDefine = new Dictionary<string, string>();
    }
    }
}
