/*
 * Holds one flat record of eighteen members, sixteen integers and two strings, which protobuf-net
 * reads and writes under tags 1 to 18. Every member is a plain get/set over its own private field
 * with no checks, so any int, including zero or a negative, and any string, including null, is
 * stored as given. Rewards take four fixed slots, each pairing a RewardN value with a RewardNumN
 * value, rather than a list, so one record holds at most four. No member reads or updates another
 * inside this class.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"MainQuestConfig")]
    public class MainQuestConfig : IExtensible
    {
        private int _GroupId;
        /// <summary>
        /// Integers use DataFormat.TwosComplement, a plain varint: a small non-negative value takes
        /// one or two bytes, but any negative value, such as -1, takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"GroupId", DataFormat = DataFormat.TwosComplement)]
        public int GroupId
        {
            get { return _GroupId; }
            set { _GroupId = value; }
        }
        private int _GroupNumber;
        [ProtoMember(2, IsRequired = true, Name = @"GroupNumber", DataFormat = DataFormat.TwosComplement)]
        public int GroupNumber
        {
            get { return _GroupNumber; }
            set { _GroupNumber = value; }
        }
        private int _Level;
        [ProtoMember(3, IsRequired = true, Name = @"Level", DataFormat = DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        /// <summary>
        /// Condition, ConditionVar1 and ConditionNum are three independent ints, and this class
        /// does not check them against each other.
        /// </summary>
        private int _Condition;
        [ProtoMember(4, IsRequired = true, Name = @"Condition", DataFormat = DataFormat.TwosComplement)]
        public int Condition
        {
            get { return _Condition; }
            set { _Condition = value; }
        }
        private int _ConditionVar1;
        [ProtoMember(5, IsRequired = true, Name = @"ConditionVar1", DataFormat = DataFormat.TwosComplement)]
        public int ConditionVar1
        {
            get { return _ConditionVar1; }
            set { _ConditionVar1 = value; }
        }
        private int _ConditionNum;
        [ProtoMember(6, IsRequired = true, Name = @"ConditionNum", DataFormat = DataFormat.TwosComplement)]
        public int ConditionNum
        {
            get { return _ConditionNum; }
            set { _ConditionNum = value; }
        }
        private string _Name;
        /// <summary>
        /// Strings use DataFormat.Default, which protobuf-net writes as length-prefixed UTF-8 text.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Comment;
        [ProtoMember(8, IsRequired = true, Name = @"Comment", DataFormat = DataFormat.Default)]
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }
        /// <summary>
        /// Tags 9 to 16 interleave the reward pairs: each RewardN sits at an odd tag and its
        /// RewardNumN at the next even tag, for example Reward3 at 13 and RewardNum3 at 14.
        /// </summary>
        private int _Reward1;
        /// <summary>
        /// IsRequired = true makes protobuf-net write the member even when it holds its default, so
        /// a reward of 0 is still present in the output.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = @"Reward1", DataFormat = DataFormat.TwosComplement)]
        public int Reward1
        {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }
        private int _RewardNum1;
        [ProtoMember(10, IsRequired = true, Name = @"RewardNum1", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum1
        {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }
        private int _Reward2;
        [ProtoMember(11, IsRequired = true, Name = @"Reward2", DataFormat = DataFormat.TwosComplement)]
        public int Reward2
        {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }
        private int _RewardNum2;
        [ProtoMember(12, IsRequired = true, Name = @"RewardNum2", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum2
        {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }
        private int _Reward3;
        [ProtoMember(13, IsRequired = true, Name = @"Reward3", DataFormat = DataFormat.TwosComplement)]
        public int Reward3
        {
            get { return _Reward3; }
            set { _Reward3 = value; }
        }
        private int _RewardNum3;
        [ProtoMember(14, IsRequired = true, Name = @"RewardNum3", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum3
        {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }
        private int _Reward4;
        [ProtoMember(15, IsRequired = true, Name = @"Reward4", DataFormat = DataFormat.TwosComplement)]
        public int Reward4
        {
            get { return _Reward4; }
            set { _Reward4 = value; }
        }
        private int _RewardNum4;
        [ProtoMember(16, IsRequired = true, Name = @"RewardNum4", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum4
        {
            get { return _RewardNum4; }
            set { _RewardNum4 = value; }
        }
        /// <summary>
        /// QuestEntry and QuestEntryParameter use the last two tags, 17 and 18; a new member needs
        /// tag 19 or above, because reusing a tag would misread data written earlier.
        /// </summary>
        private int _QuestEntry;
        [ProtoMember(17, IsRequired = true, Name = @"QuestEntry", DataFormat = DataFormat.TwosComplement)]
        public int QuestEntry
        {
            get { return _QuestEntry; }
            set { _QuestEntry = value; }
        }
        private int _QuestEntryParameter;
        [ProtoMember(18, IsRequired = true, Name = @"QuestEntryParameter", DataFormat = DataFormat.TwosComplement)]
        public int QuestEntryParameter
        {
            get { return _QuestEntryParameter; }
            set { _QuestEntryParameter = value; }
        }
        /// <summary>
        /// Returns null for either value of createIfMissing, so no extension store is attached.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
