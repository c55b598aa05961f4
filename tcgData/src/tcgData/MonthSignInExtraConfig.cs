/*
 * Holds one record of three integers, month, extraItemID and extraNum, under protobuf-net tags 1
 * to 3; the lower-case property names match the contract names in the attributes.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"MonthSignInExtraConfig")]
    public class MonthSignInExtraConfig : IExtensible
    {
        private int _month;
        /// <summary>
        /// Encoded data identifies this field only by tag 1, so renaming the property alone leaves
        /// existing data readable.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"month", DataFormat = DataFormat.TwosComplement)]
        public int month
        {
            get { return _month; }
            set { _month = value; }
        }
        private int _extraItemID;
        [ProtoMember(2, IsRequired = true, Name = @"extraItemID", DataFormat = DataFormat.TwosComplement)]
        public int extraItemID
        {
            get { return _extraItemID; }
            set { _extraItemID = value; }
        }
        private int _extraNum;
        [ProtoMember(3, IsRequired = true, Name = @"extraNum", DataFormat = DataFormat.TwosComplement)]
        public int extraNum
        {
            get { return _extraNum; }
            set { _extraNum = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
