/*
 * Holds one record with an integer ID and two text members, HEAD and MESSAGE, which protobuf-net
 * writes under tags 1 to 3; the class is also marked for .NET binary serialization.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"MailRewardConfig")]
    public class MailRewardConfig : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _HEAD;
        [ProtoMember(2, IsRequired = true, Name = @"HEAD", DataFormat = DataFormat.Default)]
        public string HEAD
        {
            get { return _HEAD; }
            set { _HEAD = value; }
        }
        private string _MESSAGE;
        [ProtoMember(3, IsRequired = true, Name = @"MESSAGE", DataFormat = DataFormat.Default)]
        public string MESSAGE
        {
            get { return _MESSAGE; }
            set { _MESSAGE = value; }
        }
        /// <summary>
        /// Ignores createIfMissing and returns null, so the record carries no extension data beyond
        /// its three members.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
