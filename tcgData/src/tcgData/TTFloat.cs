/*
 * Holds one int, v, in tag 1, written even when zero. The layout matches TFloat, so the bytes of
 * one decode as the other; for example, v = -1 takes eleven bytes in either.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TTFloat")]
    public class TTFloat : global::ProtoBuf.IExtensible
    {
        private int _v;
        public TTFloat() {}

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
