/*
 * Defines a protobuf-net data contract for a row of 13 fields: two ints and eleven strings, with
 * wire tags 1 to 13 in declaration order. Each property only reads or writes its private backing
 * field. Serialization goes through protobuf-net's attribute model, which matches members by tag
 * number rather than by name, so existing tags must stay fixed for data already written. The type
 * holds no logic of its own, and its explicit IExtensible member returns null.
 */
using ProtoBuf;
using System;


namespace tcgData
{
  /// <summary>
  /// Serializable also lets .NET formatters serialize the private fields, while the ProtoContract
  /// Name is the message name used in generated schema, not on the wire.
  /// </summary>
  [Serializable, ProtoContract(Name = @"StoryScriptConfig")]
  public class StoryScriptConfig : ProtoBuf.IExtensible
  {
    private int _StoryGroup;
    /// <summary>
    /// TwosComplement writes a plain varint, so 5 takes one byte but -1 takes ten, because negative
    /// ints are sign-extended to 64 bits; IsRequired makes protobuf-net write 0 instead of skipping
    /// it.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"StoryGroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StoryGroup
    {
      get { return _StoryGroup; }
      set { _StoryGroup = value; }
    }
    private int _ID;
    [ProtoMember(2, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Text;
    /// <summary>
    /// Strings are written as length-prefixed UTF-8; at tag 3, a text of 5 ASCII characters costs 1
    /// key byte + 1 length byte + 5 bytes = 7 bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"Text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Text
    {
      get { return _Text; }
      set { _Text = value; }
    }
    private string _ActorL_1;
    [ProtoMember(4, IsRequired = true, Name = @"ActorL_1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ActorL_1
    {
      get { return _ActorL_1; }
      set { _ActorL_1 = value; }
    }
    private string _SpeakerFaceL;
    [ProtoMember(5, IsRequired = true, Name = @"SpeakerFaceL", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SpeakerFaceL
    {
      get { return _SpeakerFaceL; }
      set { _SpeakerFaceL = value; }
    }
    private string _ActorR_1;
    [ProtoMember(6, IsRequired = true, Name = @"ActorR_1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ActorR_1
    {
      get { return _ActorR_1; }
      set { _ActorR_1 = value; }
    }
    private string _SpeakerFaceR;
    [ProtoMember(7, IsRequired = true, Name = @"SpeakerFaceR", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SpeakerFaceR
    {
      get { return _SpeakerFaceR; }
      set { _SpeakerFaceR = value; }
    }
    private string _SpeakerId;
    [ProtoMember(8, IsRequired = true, Name = @"SpeakerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SpeakerId
    {
      get { return _SpeakerId; }
      set { _SpeakerId = value; }
    }
    private string _TalkBox;
    [ProtoMember(9, IsRequired = true, Name = @"TalkBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TalkBox
    {
      get { return _TalkBox; }
      set { _TalkBox = value; }
    }
    private string _BackGround;
    [ProtoMember(10, IsRequired = true, Name = @"BackGround", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string BackGround
    {
      get { return _BackGround; }
      set { _BackGround = value; }
    }
    private string _Event;
    [ProtoMember(11, IsRequired = true, Name = @"Event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Event
    {
      get { return _Event; }
      set { _Event = value; }
    }
    private string _Sound;
    [ProtoMember(12, IsRequired = true, Name = @"Sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Sound
    {
      get { return _Sound; }
      set { _Sound = value; }
    }
    private string _EnText;
    [ProtoMember(13, IsRequired = true, Name = @"EnText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string EnText
    {
      get { return _EnText; }
      set { _EnText = value; }
    }

    /// <summary>
    /// Explicit IExtensible member that returns null whatever createIfMissing says, so instances
    /// keep no extension object.
    /// </summary>
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

}
