/*
 * Wraps one int, v, as a protobuf-net message in tag 1, written as a plain varint even at zero: v
 * = 5 serializes as 0x08 0x05, and a fresh instance as 0x08 0x00.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TFloat")]
    public class TFloat : global::ProtoBuf.IExtensible
    {
        private int _v;
        public TFloat() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"v", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int v
        {
            get { return _v; }
            set { _v = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }
}
