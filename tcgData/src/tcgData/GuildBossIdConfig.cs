/*
 * Defines a protobuf-net message named GuildBossIdConfig with ten required fields: eight ints on
 * tags 1, 2 and 5 to 10, and two strings on tags 3 and 4. The class carries no logic; each
 * property passes straight through to its private field, so no range or consistency checks happen
 * here.
 */
using System;
namespace tcgData
{
    [Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"GuildBossIdConfig")]
    public class GuildBossIdConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Needed by protobuf-net and by code that fills a record by hand; a new instance holds 0
        /// in every int and null in both strings.
        /// </summary>
        public GuildBossIdConfig() {}
        
        private int _BossId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"BossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossId
        {
            get { return _BossId; }
            set { _BossId = value; }
        }
        /// <summary>
        /// BossHp is a signed 32-bit int, so values above 2,147,483,647 can't be stored, and a
        /// negative one would encode in ten bytes.
        /// </summary>
        private int _BossHp;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"BossHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossHp
        {
            get { return _BossHp; }
            set { _BossHp = value; }
        }
        /// <summary>
        /// Tag 3 is length-delimited: key byte 0x1A, then the UTF-8 byte count as a varint, then
        /// the bytes; "abc" would become 0x1A 0x03 followed by three bytes.
        /// </summary>
        private string _BossContext;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"BossContext", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BossContext
        {
            get { return _BossContext; }
            set { _BossContext = value; }
        }
        private string _BossIdPIC;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"BossIdPIC", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BossIdPIC
        {
            get { return _BossIdPIC; }
            set { _BossIdPIC = value; }
        }
        /// <summary>
        /// Tags 5 to 10 alternate BossRewardN and RewardNumN for N from 1 to 3; the tag numbers,
        /// not the property names, identify fields on the wire, so renumbering breaks reading
        /// stored data.
        /// </summary>
        private int _BossReward1;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"BossReward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossReward1
        {
            get { return _BossReward1; }
            set { _BossReward1 = value; }
        }
        private int _RewardNum1;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum1
        {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }
        private int _BossReward2;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"BossReward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossReward2
        {
            get { return _BossReward2; }
            set { _BossReward2 = value; }
        }
        private int _RewardNum2;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum2
        {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }
        private int _BossReward3;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"BossReward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BossReward3
        {
            get { return _BossReward3; }
            set { _BossReward3 = value; }
        }
        private int _RewardNum3;
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum3
        {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }
        /// <summary>
        /// No extension object is supplied, so unknown tags met while reading are discarded.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
