/*
 * Declares a protobuf-net contract with no members; its only method returns null as the extension
 * object.
 */
using ProtoBuf;
using System;


namespace tcgData
{
  [Serializable, ProtoContract(Name = @"TreasureBoxConfig")]
  public class TreasureBoxConfig : ProtoBuf.IExtensible
  {
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

}
