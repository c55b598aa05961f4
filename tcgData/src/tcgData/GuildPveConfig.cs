/*
 * Defines the protobuf-net message GuildPveConfig: ten required int fields on tags 1 to 10, all
 * encoded as plain varints. It is a data holder only; properties assign and return their backing
 * fields directly, and nothing ties one field's value to another's.
 */
using System;
namespace tcgData
{
    [Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"GuildPveConfig")]
    public class GuildPveConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this constructor; every field starts at 0 until
        /// it is assigned or read.
        /// </summary>
        public GuildPveConfig() {}
        
        private int _ID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Need1 and NeedNum1 sit on tags 2 and 3, so their keys are 0x10 and 0x18.
        /// </summary>
        private int _Need1;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Need1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Need1
        {
            get { return _Need1; }
            set { _Need1 = value; }
        }
        private int _NeedNum1;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"NeedNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int NeedNum1
        {
            get { return _NeedNum1; }
            set { _NeedNum1 = value; }
        }
        /// <summary>
        /// BossHp shares its name with a field in GuildBossIdConfig but lives on tag 4 here; the
        /// two messages are independent, so tags need not match across them.
        /// </summary>
        private int _BossHp;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"BossHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossHp
        {
            get { return _BossHp; }
            set { _BossHp = value; }
        }
        /// <summary>
        /// Tags 5 to 10 repeat a RewardN, RewardNumN pattern for N from 1 to 3; IsRequired makes
        /// each one be written even when it is 0, at two bytes each.
        /// </summary>
        private int _Reward1;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward1
        {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }
        private int _RewardNum1;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum1
        {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }
        private int _Reward2;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward2
        {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }
        private int _RewardNum2;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum2
        {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }
        private int _Reward3;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"Reward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward3
        {
            get { return _Reward3; }
            set { _Reward3 = value; }
        }
        private int _RewardNum3;
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum3
        {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }
        /// <summary>
        /// Returns null, so protobuf-net keeps no unknown fields for this record.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
