/*
 * Holds one record of two integers, id and type, and three strings, name, ip and port, under
 * protobuf-net tags 1 to 5.
 */
using ProtoBuf;
using System;
namespace tcgData
{
    [Serializable]
    [ProtoContract(Name = @"ServerConfig")]
    public class ServerConfig : IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _type;
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _name;
        [ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// ip is kept as unchecked text, and no address parsing happens in this class.
        /// </summary>
        private string _ip;
        [ProtoMember(4, IsRequired = true, Name = @"ip", DataFormat = DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// port is stored as text, so a value such as "8080" is written as a four-character string
        /// rather than a varint, and it is never parsed or range-checked here.
        /// </summary>
        private string _port;
        [ProtoMember(5, IsRequired = true, Name = @"port", DataFormat = DataFormat.Default)]
        public string port
        {
            get { return _port; }
            set { _port = value; }
        }
        /// <summary>
        /// Returns null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
