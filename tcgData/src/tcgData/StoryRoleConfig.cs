/*
 * Defines a protobuf-net message with one integer, ID at tag 1, followed by sixteen string
 * properties at tags 2 to 17. Ten of them are Face1_Icon through Face10_Icon, at tags 8 to 17.
 * Every property is a plain get/set over a private field with no checks. All are marked required,
 * and tag numbers, not names, bind encoded data to members.
 */
#pragma warning disable 1591

namespace tcgData {
  #region Messages
  /// <summary>
  /// The class for the message StoryRoleConfig.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoryRoleConfig")]
  public class StoryRoleConfig : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// ID is the only varint member; its key byte is (1 &lt;&lt; 3) | 0 = 8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _Hero_Name;
    /// <summary>
    /// Each string is written as wire type 2, a varint length and then UTF-8 bytes. For tag 2 the
    /// key byte is (2 &lt;&lt; 3) | 2 = 18, and a 5-character ASCII value adds 1 length byte and 5
    /// data bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Hero_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Hero_Name
    {
      get { return _Hero_Name; }
      set { _Hero_Name = value; }
    }

    private string _Hero_Icon;
    /// <summary>
    /// The icon and body strings are stored as given; nothing here checks that they are non-empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Hero_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Hero_Icon
    {
      get { return _Hero_Icon; }
      set { _Hero_Icon = value; }
    }

    private string _Hurt_Icon;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Hurt_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Hurt_Icon
    {
      get { return _Hurt_Icon; }
      set { _Hurt_Icon = value; }
    }

    private string _Dead_Icon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Dead_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Dead_Icon
    {
      get { return _Dead_Icon; }
      set { _Dead_Icon = value; }
    }

    private string _Group_Icon;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Group_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Group_Icon
    {
      get { return _Group_Icon; }
      set { _Group_Icon = value; }
    }

    private string _Full_Body;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Full_Body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Full_Body
    {
      get { return _Full_Body; }
      set { _Full_Body = value; }
    }

    private string _Face1_Icon;
    /// <summary>
    /// FaceN_Icon takes tag N + 7, so Face1_Icon is 8 and Face10_Icon is 17. Any new member needs a
    /// tag that is not already used, 18 or higher.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Face1_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face1_Icon
    {
      get { return _Face1_Icon; }
      set { _Face1_Icon = value; }
    }

    private string _Face2_Icon;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Face2_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face2_Icon
    {
      get { return _Face2_Icon; }
      set { _Face2_Icon = value; }
    }

    private string _Face3_Icon;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Face3_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face3_Icon
    {
      get { return _Face3_Icon; }
      set { _Face3_Icon = value; }
    }

    private string _Face4_Icon;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Face4_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face4_Icon
    {
      get { return _Face4_Icon; }
      set { _Face4_Icon = value; }
    }

    private string _Face5_Icon;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"Face5_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face5_Icon
    {
      get { return _Face5_Icon; }
      set { _Face5_Icon = value; }
    }

    private string _Face6_Icon;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Face6_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face6_Icon
    {
      get { return _Face6_Icon; }
      set { _Face6_Icon = value; }
    }

    private string _Face7_Icon;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Face7_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face7_Icon
    {
      get { return _Face7_Icon; }
      set { _Face7_Icon = value; }
    }

    private string _Face8_Icon;
    /// <summary>
    /// Face8_Icon at tag 15 is the last member with a one-byte key: (15 &lt;&lt; 3) | 2 = 122.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Face8_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face8_Icon
    {
      get { return _Face8_Icon; }
      set { _Face8_Icon = value; }
    }

    private string _Face9_Icon;
    /// <summary>
    /// From Face9_Icon at tag 16 the key needs two bytes, since (16 &lt;&lt; 3) | 2 = 130 exceeds
    /// 127.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Face9_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face9_Icon
    {
      get { return _Face9_Icon; }
      set { _Face9_Icon = value; }
    }

    private string _Face10_Icon;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"Face10_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face10_Icon
    {
      get { return _Face10_Icon; }
      set { _Face10_Icon = value; }
    }

    /// <summary>
    /// Returning null means fields with tags outside 1 to 17 are not kept when reading.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  #endregion

}

#pragma warning restore 1591
