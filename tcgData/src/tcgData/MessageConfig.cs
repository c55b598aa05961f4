/*
 * Holds one record pairing an integer ID with three strings, LocalMessage, InternationalMeassage
 * and Color, which protobuf-net writes under tags 1 to 4.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"MessageConfig")]
    public class MessageConfig : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _LocalMessage;
        [ProtoMember(2, IsRequired = true, Name = @"LocalMessage", DataFormat = DataFormat.Default)]
        public string LocalMessage
        {
            get { return _LocalMessage; }
            set { _LocalMessage = value; }
        }
        private string _InternationalMeassage;
        /// <summary>
        /// The spelling InternationalMeassage is used for both the property and the contract Name,
        /// but only tag 3 identifies the field in encoded data.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"InternationalMeassage", DataFormat = DataFormat.Default)]
        public string InternationalMeassage
        {
            get { return _InternationalMeassage; }
            set { _InternationalMeassage = value; }
        }
        /// <summary>
        /// Color is kept as free text; this class neither parses nor checks it.
        /// </summary>
        private string _Color;
        [ProtoMember(4, IsRequired = true, Name = @"Color", DataFormat = DataFormat.Default)]
        public string Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
