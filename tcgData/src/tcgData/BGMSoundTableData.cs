/*
 * Defines the protobuf-net record for one BGMSound table row: two strings, ID and Path, plus four
 * integers, each bound to a fixed field tag. Beside it, under pridalin, sits a static string map
 * that starts empty. Only tag numbers reach the wire, so the order of the properties in the source
 * does not matter.
 */
namespace tcgData
{
  using System;
  using System.Collections.Generic;
  using ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"BGMSound")]
  [System.Serializable]
  public class BGMSound : global::ProtoBuf.IExtensible
  {
    private string _ID;
    /// <summary>
    /// IsRequired makes protobuf-net write the field even when it holds its default value; every
    /// member here uses the same setting.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _Path;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Path", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Path
    {
      get { return _Path; }
      set { _Path = value; }
    }

    private int _Loop;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Loop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Loop
    {
      get { return _Loop; }
      set { _Loop = value; }
    }

    private int _Fadein;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Fadein", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Fadein
    {
      get { return _Fadein; }
      set { _Fadein = value; }
    }

    private int _Fadeout;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Fadeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Fadeout
    {
      get { return _Fadeout; }
      set { _Fadeout = value; }
    }

    private int _MaxVolume;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"MaxVolume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxVolume
    {
      get { return _MaxVolume; }
      set { _MaxVolume = value; }
    }

    /// <summary>
    /// No extension storage is supplied, so fields read with tags not declared here are not kept on
    /// the instance.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
}

namespace pridalin
{
  using System.Collections.Generic;
  public class BGMSound_ValidateInfo
  {
    public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
  }
}
