/*
 * Defines a protobuf-net contract of three required strings at tags 1 to 3, each a property over
 * an unchecked private field. All three, including the one named ID, are written as
 * length-prefixed UTF-8 and matched by tag, not by name. The IExtensible method returns null.
 */
using ProtoBuf;
using System;


namespace tcgData
{
  [Serializable, ProtoContract(Name = @"UXSound")]
  public class UXSound : ProtoBuf.IExtensible
  {
    private string _ID;
    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Path;
    [ProtoMember(2, IsRequired = true, Name = @"Path", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Path
    {
      get { return _Path; }
      set { _Path = value; }
    }
    private string _preloadOn;
    [ProtoMember(3, IsRequired = true, Name = @"preloadOn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string preloadOn
    {
      get { return _preloadOn; }
      set { _preloadOn = value; }
    }

    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

}
