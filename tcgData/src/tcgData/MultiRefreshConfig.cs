/*
 * Holds one record of two integers, ID and Cost, under protobuf-net tags 1 and 2, each a plain
 * get/set over its private field with no checks.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"MultiRefreshConfig")]
    public class MultiRefreshConfig : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Cost;
        [ProtoMember(2, IsRequired = true, Name = @"Cost", DataFormat = DataFormat.TwosComplement)]
        public int Cost
        {
            get { return _Cost; }
            set { _Cost = value; }
        }
        /// <summary>
        /// Returns null whatever createIfMissing is.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
