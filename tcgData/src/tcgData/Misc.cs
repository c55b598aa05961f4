/*
 * Holds a single string pair, ID and Value, under protobuf-net tags 1 and 2 with no parsing, so
 * numeric or other typed settings stay plain text here.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"Misc")]
    public class Misc : IExtensible
    {
        private string _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Value;
        [ProtoMember(2, IsRequired = true, Name = @"Value", DataFormat = DataFormat.Default)]
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        /// <summary>
        /// Returns null regardless of createIfMissing.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
