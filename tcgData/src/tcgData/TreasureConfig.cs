/*
 * An empty protobuf-net contract with no fields, whose IExtensible method returns null.
 */
using ProtoBuf;
using System;


namespace tcgData
{
  [Serializable, ProtoContract(Name = @"TreasureConfig")]
  public class TreasureConfig : ProtoBuf.IExtensible
  {
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

}
