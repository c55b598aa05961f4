/*
 * Holds one record of an integer ID, a RaceName string and an integer RaceDisplay under
 * protobuf-net tags 1 to 3.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"RaceConfig")]
    public class RaceConfig : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _RaceName;
        [ProtoMember(2, IsRequired = true, Name = @"RaceName", DataFormat = DataFormat.Default)]
        public string RaceName
        {
            get { return _RaceName; }
            set { _RaceName = value; }
        }
        /// <summary>
        /// RaceDisplay is a raw int, and this class assigns no meaning to any of its values.
        /// </summary>
        private int _RaceDisplay;
        [ProtoMember(3, IsRequired = true, Name = @"RaceDisplay", DataFormat = DataFormat.TwosComplement)]
        public int RaceDisplay
        {
            get { return _RaceDisplay; }
            set { _RaceDisplay = value; }
        }
        /// <summary>
        /// Returns null regardless of its argument.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
