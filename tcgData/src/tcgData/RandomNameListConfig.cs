/*
 * Holds one record of three name strings and an integer Weight, identified by an integer ID, under
 * protobuf-net tags 1 to 5.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"RandomNameListConfig")]
    public class RandomNameListConfig : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// First_Name, Second_Name and Last_Name are separate strings; this class neither joins
        /// them nor checks for null or empty values.
        /// </summary>
        private string _First_Name;
        [ProtoMember(2, IsRequired = true, Name = @"First_Name", DataFormat = DataFormat.Default)]
        public string First_Name
        {
            get { return _First_Name; }
            set { _First_Name = value; }
        }
        private string _Second_Name;
        [ProtoMember(3, IsRequired = true, Name = @"Second_Name", DataFormat = DataFormat.Default)]
        public string Second_Name
        {
            get { return _Second_Name; }
            set { _Second_Name = value; }
        }
        private string _Last_Name;
        [ProtoMember(4, IsRequired = true, Name = @"Last_Name", DataFormat = DataFormat.Default)]
        public string Last_Name
        {
            get { return _Last_Name; }
            set { _Last_Name = value; }
        }
        /// <summary>
        /// Weight accepts any int with no check, so zero or negative values are kept and serialized
        /// unchanged.
        /// </summary>
        private int _Weight;
        [ProtoMember(5, IsRequired = true, Name = @"Weight", DataFormat = DataFormat.TwosComplement)]
        public int Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }
        /// <summary>
        /// Returns null, so no extension store is attached to the record.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
