/*
 * Holds one record of six integers and one string, ItemName, under protobuf-net tags 1 to 7, with
 * every member a plain get/set and no checks. ItemID and ItemName are stored independently, so
 * nothing here keeps them consistent. PriceID, PriceNum and Discount are raw numbers, and no price
 * is computed from them in this class.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"MultiShopConfig")]
    public class MultiShopConfig : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _ItemID;
        [ProtoMember(2, IsRequired = true, Name = @"ItemID", DataFormat = DataFormat.TwosComplement)]
        public int ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }
        private string _ItemName;
        [ProtoMember(3, IsRequired = true, Name = @"ItemName", DataFormat = DataFormat.Default)]
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }
        /// <summary>
        /// Number accepts zero or negative values unchanged.
        /// </summary>
        private int _Number;
        [ProtoMember(4, IsRequired = true, Name = @"Number", DataFormat = DataFormat.TwosComplement)]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        /// <summary>
        /// PriceID at tag 5 and PriceNum at tag 6 form a pair only by their position; no type links
        /// them.
        /// </summary>
        private int _PriceID;
        [ProtoMember(5, IsRequired = true, Name = @"PriceID", DataFormat = DataFormat.TwosComplement)]
        public int PriceID
        {
            get { return _PriceID; }
            set { _PriceID = value; }
        }
        private int _PriceNum;
        [ProtoMember(6, IsRequired = true, Name = @"PriceNum", DataFormat = DataFormat.TwosComplement)]
        public int PriceNum
        {
            get { return _PriceNum; }
            set { _PriceNum = value; }
        }
        private int _Discount;
        [ProtoMember(7, IsRequired = true, Name = @"Discount", DataFormat = DataFormat.TwosComplement)]
        public int Discount
        {
            get { return _Discount; }
            set { _Discount = value; }
        }
        /// <summary>
        /// Returns null, so the record holds no extension data.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
