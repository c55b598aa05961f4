/*
 * Holds one record of four integers, Month, Day, ItemId and ItemNum, under protobuf-net tags 1 to
 * 4, with no range check on any of them.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"MonthSignInConfig")]
    public class MonthSignInConfig : IExtensible
    {
        /// <summary>
        /// Month and Day accept any int, so values such as 0 or 13 are stored and serialized
        /// exactly as given.
        /// </summary>
        private int _Month;
        [ProtoMember(1, IsRequired = true, Name = @"Month", DataFormat = DataFormat.TwosComplement)]
        public int Month
        {
            get { return _Month; }
            set { _Month = value; }
        }
        private int _Day;
        [ProtoMember(2, IsRequired = true, Name = @"Day", DataFormat = DataFormat.TwosComplement)]
        public int Day
        {
            get { return _Day; }
            set { _Day = value; }
        }
        private int _ItemId;
        [ProtoMember(3, IsRequired = true, Name = @"ItemId", DataFormat = DataFormat.TwosComplement)]
        public int ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }
        private int _ItemNum;
        [ProtoMember(4, IsRequired = true, Name = @"ItemNum", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum
        {
            get { return _ItemNum; }
            set { _ItemNum = value; }
        }
        /// <summary>
        /// Returns null for either argument value.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
