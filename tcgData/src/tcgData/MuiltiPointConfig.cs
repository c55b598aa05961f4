/*
 * Holds one record of three integers, ID, WinPoint and LosePoint, under protobuf-net tags 1 to 3.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"MuiltiPointConfig")]
    public class MuiltiPointConfig : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _WinPoint;
        [ProtoMember(2, IsRequired = true, Name = @"WinPoint", DataFormat = DataFormat.TwosComplement)]
        public int WinPoint
        {
            get { return _WinPoint; }
            set { _WinPoint = value; }
        }
        /// <summary>
        /// LosePoint is stored as given, and a negative value, encoded as a TwosComplement varint,
        /// takes ten bytes instead of one.
        /// </summary>
        private int _LosePoint;
        [ProtoMember(3, IsRequired = true, Name = @"LosePoint", DataFormat = DataFormat.TwosComplement)]
        public int LosePoint
        {
            get { return _LosePoint; }
            set { _LosePoint = value; }
        }
        /// <summary>
        /// Returns null, so no extension data is kept.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
