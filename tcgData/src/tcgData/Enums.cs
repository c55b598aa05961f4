/*
 * An empty protobuf-net message contract named Enums: with no members, an instance serializes to
 * zero bytes.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using pridalin;

namespace tcgData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Enums")]
    public class Enums : global::ProtoBuf.IExtensible
    {
        public Enums() {}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }
}
