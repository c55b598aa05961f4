/*
 * Holds one record of an integer ID, two strings, Name and Icon, and an integer Alignment under
 * protobuf-net tags 1 to 4, each a plain get/set over its private field.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"MatchingConfig")]
    public class MatchingConfig : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Name;
        [ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Icon;
        [ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        /// <summary>
        /// Alignment accepts any int with no range check; encoded as a TwosComplement varint, a
        /// negative value costs ten bytes.
        /// </summary>
        private int _Alignment;
        [ProtoMember(4, IsRequired = true, Name = @"Alignment", DataFormat = DataFormat.TwosComplement)]
        public int Alignment
        {
            get { return _Alignment; }
            set { _Alignment = value; }
        }
        /// <summary>
        /// Ignores its argument and returns null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
