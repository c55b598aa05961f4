/*
 * Defines a protobuf-net contract of six required fields at tags 1 to 6: five ints encoded as
 * plain varints, and one string, Display, at tag 3. Properties just store and return their private
 * fields, so any int value or null string passes through unchanged. Members are matched on the
 * wire by tag number, and the IExtensible method returns null.
 */
using ProtoBuf;
using System;


namespace tcgData
{
  [Serializable, ProtoContract(Name = @"UserConditionConfig")]
  public class UserConditionConfig : ProtoBuf.IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Location;
    [ProtoMember(2, IsRequired = true, Name = @"Location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Location
    {
      get { return _Location; }
      set { _Location = value; }
    }
    private string _Display;
    [ProtoMember(3, IsRequired = true, Name = @"Display", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Display
    {
      get { return _Display; }
      set { _Display = value; }
    }
    private int _AP;
    [ProtoMember(4, IsRequired = true, Name = @"AP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AP
    {
      get { return _AP; }
      set { _AP = value; }
    }
    private int _Challenge;
    [ProtoMember(5, IsRequired = true, Name = @"Challenge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Challenge
    {
      get { return _Challenge; }
      set { _Challenge = value; }
    }
    private int _MailOrChat;
    /// <summary>
    /// MailOrChat is an int, so nothing here restricts it to two values; 300 takes two varint bytes
    /// and 0 takes one.
    /// </summary>
    [ProtoMember(6, IsRequired = true, Name = @"MailOrChat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MailOrChat
    {
      get { return _MailOrChat; }
      set { _MailOrChat = value; }
    }

    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

}
