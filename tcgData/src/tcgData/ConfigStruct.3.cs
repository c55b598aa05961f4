/*
 * Declares protobuf-net message contracts for eight record types in namespace tcgData. Each record
 * is a flat set of int and string properties tagged with fixed field numbers, and has no logic
 * beyond plain accessors. When reading, protobuf-net builds an instance through the public
 * parameterless constructor and fills it through the setters; when writing, it reads the getters,
 * so no call order among members is required. Most records are followed by a class in namespace
 * pridalin holding one public static string-to-string dictionary, the only state shared across
 * instances. This using directive covers every namespace block below and is needed only for those
 * dictionaries.
 */
using System.Collections.Generic;

namespace tcgData
{
  /// <summary>
  /// Serializable lets .NET runtime serializers store the private backing fields. ProtoContract
  /// exposes the type to protobuf-net under the message name given here, and protobuf-net works
  /// from the attributed properties instead of the fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DrawPackConfig")]
  public class DrawPackConfig : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net and other reflection-based readers call this empty public constructor to create
    /// an instance; it leaves every int at 0 and every string at null until values are assigned.
    /// </summary>
    public DrawPackConfig() {}
    
    /// <summary>
    /// Every backing field in this file is plain storage behind a pass-through property, so no
    /// range or null check applies; any int, including negatives, is accepted as is.
    /// </summary>
    private int _ID;
    /// <summary>
    /// The number 1 is the field's wire identity, not the property name. ID = 5 is written as tag
    /// byte 0x08 (field 1, varint wire type 0) followed by 0x05, so renumbering a member breaks
    /// reading of data already written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Pic;
    /// <summary>
    /// Strings with DataFormat.Default are written length-prefixed in UTF-8. Pic = "ab" becomes tag
    /// 0x12 (field 2, wire type 2), then length 0x02, then the two character bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Pic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Pic
    {
      get { return _Pic; }
      set { _Pic = value; }
    }
    private string _Frame;
    /// <summary>
    /// Frame is stored as a string, so any structure inside the value is left to whoever reads it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Frame", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Frame
    {
      get { return _Frame; }
      set { _Frame = value; }
    }
    private string _Name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _NameCH;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"NameCH", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NameCH
    {
      get { return _NameCH; }
      set { _NameCH = value; }
    }
    private string _NameRaw;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"NameRaw", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NameRaw
    {
      get { return _NameRaw; }
      set { _NameRaw = value; }
    }
    private string _TypeIcon;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"TypeIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TypeIcon
    {
      get { return _TypeIcon; }
      set { _TypeIcon = value; }
    }
    private string _IntroduceIcon;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"IntroduceIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string IntroduceIcon
    {
      get { return _IntroduceIcon; }
      set { _IntroduceIcon = value; }
    }
    private string _UiPosition;
    /// <summary>
    /// UiPosition is a string rather than numbers, so code using it must parse the text itself.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"UiPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string UiPosition
    {
      get { return _UiPosition; }
      set { _UiPosition = value; }
    }
    private int _CostType1;
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so 300 becomes 0xAC 0x02. A negative value
    /// is sign-extended to 64 bits and always takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"CostType1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CostType1
    {
      get { return _CostType1; }
      set { _CostType1 = value; }
    }
    private int _CostNum1;
    /// <summary>
    /// Nothing here ties CostNum1 to CostType1 or checks that the amount is positive; they are two
    /// independent ints that only share a naming pattern.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"CostNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CostNum1
    {
      get { return _CostNum1; }
      set { _CostNum1 = value; }
    }
    private int _CostType2;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"CostType2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CostType2
    {
      get { return _CostType2; }
      set { _CostType2 = value; }
    }
    private int _CostNum2;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"CostNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CostNum2
    {
      get { return _CostNum2; }
      set { _CostNum2 = value; }
    }
    private int _Cost10_Type1;
    /// <summary>
    /// Cost10_Type1 starts a second group of type/amount pairs at fields 14 to 17, laid out the
    /// same way as fields 10 to 13.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Cost10_Type1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cost10_Type1
    {
      get { return _Cost10_Type1; }
      set { _Cost10_Type1 = value; }
    }
    private int _Cost10_Num1;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Cost10_Num1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cost10_Num1
    {
      get { return _Cost10_Num1; }
      set { _Cost10_Num1 = value; }
    }
    private int _Cost10_Type2;
    /// <summary>
    /// Field numbers from 16 up need a two-byte tag: (16 &lt;&lt; 3) | 0 = 128 is written as 0x80
    /// 0x01, whereas fields 1 to 15 fit in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Cost10_Type2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cost10_Type2
    {
      get { return _Cost10_Type2; }
      set { _Cost10_Type2 = value; }
    }
    private int _Cost10_Num2;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"Cost10_Num2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cost10_Num2
    {
      get { return _Cost10_Num2; }
      set { _Cost10_Num2 = value; }
    }
    private int _Cost_Soul_Type1;
    /// <summary>
    /// Field 18 gets tag (18 &lt;&lt; 3) | 0 = 144, written as 0x90 0x01, before the value's own
    /// varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Cost_Soul_Type1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cost_Soul_Type1
    {
      get { return _Cost_Soul_Type1; }
      set { _Cost_Soul_Type1 = value; }
    }
    private int _Cost_Soul_Num1;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"Cost_Soul_Num1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cost_Soul_Num1
    {
      get { return _Cost_Soul_Num1; }
      set { _Cost_Soul_Num1 = value; }
    }
    private int _RegularPool;
    /// <summary>
    /// The four pool members at fields 20 to 23 are plain ints. For field 20 the tag is (20
    /// &lt;&lt; 3) | 0 = 160, written as 0xA0 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"RegularPool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RegularPool
    {
      get { return _RegularPool; }
      set { _RegularPool = value; }
    }
    private int _BetterPool;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"BetterPool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BetterPool
    {
      get { return _BetterPool; }
      set { _BetterPool = value; }
    }
    private int _BestPool;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"BestPool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BestPool
    {
      get { return _BestPool; }
      set { _BestPool = value; }
    }
    private int _SoulPool;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"SoulPool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SoulPool
    {
      get { return _SoulPool; }
      set { _SoulPool = value; }
    }
    private string _Word_AD1;
    /// <summary>
    /// Word_AD1 to Word_AD3 are three separate string members at fields 24 to 26, so code wanting
    /// all three must read each property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"Word_AD1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Word_AD1
    {
      get { return _Word_AD1; }
      set { _Word_AD1 = value; }
    }
    private string _Word_AD2;
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"Word_AD2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Word_AD2
    {
      get { return _Word_AD2; }
      set { _Word_AD2 = value; }
    }
    private string _Word_AD3;
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"Word_AD3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Word_AD3
    {
      get { return _Word_AD3; }
      set { _Word_AD3 = value; }
    }
    private int _MaxNum;
    /// <summary>
    /// MaxNum has the highest field number in this message. A new member needs a number not yet
    /// used here, such as 28, to stay readable alongside existing data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"MaxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxNum
    {
      get { return _MaxNum; }
      set { _MaxNum = value; }
    }
    /// <summary>
    /// This explicit IExtensible implementation ignores createIfMissing and always returns null, so
    /// instances keep no store for extension data.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }
}

namespace pridalin
{
  /// <summary>
  /// In the code shown, this class holds only a static dictionary and has no link to DrawPackConfig
  /// beyond the shared name prefix.
  /// </summary>
  public class DrawPackConfig_ValidateInfo
  {
    /// <summary>
    /// Being static, one dictionary is shared by every caller in the process. It starts empty, and
    /// since it is public and not readonly, any code can fill or replace it.
    /// </summary>
    static public Dictionary<string,string> m_validateDefine = new Dictionary<string,string>();
  }
}

namespace tcgData
{
  /// <summary>
  /// Follows the same contract pattern as DrawPackConfig, with four int members that are all
  /// required and varint-encoded.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DrawPoolConfig")]
  public class DrawPoolConfig : global::ProtoBuf.IExtensible
  {
    public DrawPoolConfig() {}
    
    private int _ID;
    /// <summary>
    /// IsRequired makes protobuf-net write the member even when it holds the default value, so an
    /// ID of 0 still costs two bytes: 0x08 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _ItemID;
    /// <summary>
    /// ItemID is a plain int with no link to any other record enforced here; a value of 0, or a
    /// number matching no record, is not rejected.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemID
    {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    private int _Number;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Number
    {
      get { return _Number; }
      set { _Number = value; }
    }
    private int _SE_Level;
    /// <summary>
    /// protobuf-net uses the Name argument as the schema name, while the number 4 alone decides the
    /// wire tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"SE_Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SE_Level
    {
      get { return _SE_Level; }
      set { _SE_Level = value; }
    }
    /// <summary>
    /// Returns null regardless of the argument, as in every record type in this file.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }
}

namespace pridalin
{
  /// <summary>
  /// A separate static store for DrawPoolConfig, so each record type gets its own dictionary
  /// instead of sharing one.
  /// </summary>
  public class DrawPoolConfig_ValidateInfo
  {
    /// <summary>
    /// Starts empty; because the field is static, any entries added remain for the life of the
    /// application domain.
    /// </summary>
    static public Dictionary<string,string> m_validateDefine = new Dictionary<string,string>();
  }
}

namespace tcgData
{
  /// <summary>
  /// A contract with one int key and three strings; the strings stay null until set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DrawSoulPopular")]
  public class DrawSoulPopular : global::ProtoBuf.IExtensible
  {
    public DrawSoulPopular() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Card1;
    /// <summary>
    /// Card1 is a string even though its name ends in a digit, so readers get text and must parse
    /// any number themselves.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Card1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Card1
    {
      get { return _Card1; }
      set { _Card1 = value; }
    }
    private string _TypeIcon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"TypeIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TypeIcon
    {
      get { return _TypeIcon; }
      set { _TypeIcon = value; }
    }
    private string _Pic;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Pic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Pic
    {
      get { return _Pic; }
      set { _Pic = value; }
    }
    /// <summary>
    /// There is no extension storage, so createIfMissing has no effect.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }
}

namespace pridalin
{
  /// <summary>
  /// A dictionary store paired with DrawSoulPopular by name prefix only.
  /// </summary>
  public class DrawSoulPopular_ValidateInfo
  {
    static public Dictionary<string,string> m_validateDefine = new Dictionary<string,string>();
  }
}

namespace tcgData
{
  /// <summary>
  /// An 18-member contract. Each of the three First, Second and Third groups uses ints for its ID
  /// and Low_ID and a string for its END member, and the last six members are all ints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EffectSE_Config")]
  public class EffectSE_Config : global::ProtoBuf.IExtensible
  {
    public EffectSE_Config() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Trig_END;
    /// <summary>
    /// Field 2 is a string, so the value travels as text and any structure inside it is left to the
    /// reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Trig_END", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Trig_END
    {
      get { return _Trig_END; }
      set { _Trig_END = value; }
    }
    private string _Direct_END;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Direct_END", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Direct_END
    {
      get { return _Direct_END; }
      set { _Direct_END = value; }
    }
    private int _FirstSE_ID;
    /// <summary>
    /// The three groups each take three consecutive numbers (4-6, 7-9, 10-12). protobuf-net matches
    /// members by number, so reordering properties in source does not change the wire layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FirstSE_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FirstSE_ID
    {
      get { return _FirstSE_ID; }
      set { _FirstSE_ID = value; }
    }
    private int _FirstSE_Low_ID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"FirstSE_Low_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FirstSE_Low_ID
    {
      get { return _FirstSE_Low_ID; }
      set { _FirstSE_Low_ID = value; }
    }
    private string _FirstSE_END;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"FirstSE_END", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FirstSE_END
    {
      get { return _FirstSE_END; }
      set { _FirstSE_END = value; }
    }
    private int _SecondSE_ID;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"SecondSE_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SecondSE_ID
    {
      get { return _SecondSE_ID; }
      set { _SecondSE_ID = value; }
    }
    private int _SecondSE_Low_ID;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"SecondSE_Low_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SecondSE_Low_ID
    {
      get { return _SecondSE_Low_ID; }
      set { _SecondSE_Low_ID = value; }
    }
    private string _SecondSE_END;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"SecondSE_END", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SecondSE_END
    {
      get { return _SecondSE_END; }
      set { _SecondSE_END = value; }
    }
    private int _ThirdSE_ID;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"ThirdSE_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ThirdSE_ID
    {
      get { return _ThirdSE_ID; }
      set { _ThirdSE_ID = value; }
    }
    private int _ThirdSE_Low_ID;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"ThirdSE_Low_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ThirdSE_Low_ID
    {
      get { return _ThirdSE_Low_ID; }
      set { _ThirdSE_Low_ID = value; }
    }
    private string _ThirdSE_END;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"ThirdSE_END", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ThirdSE_END
    {
      get { return _ThirdSE_END; }
      set { _ThirdSE_END = value; }
    }
    private int _Benefactor_ID;
    /// <summary>
    /// Fields 13 to 18 are all ints; from field 16 (Beneficiary_ID) onward, each tag takes two
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Benefactor_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Benefactor_ID
    {
      get { return _Benefactor_ID; }
      set { _Benefactor_ID = value; }
    }
    private int _Benefactor_Low_ID;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Benefactor_Low_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Benefactor_Low_ID
    {
      get { return _Benefactor_Low_ID; }
      set { _Benefactor_Low_ID = value; }
    }
    private int _Benefactor_Die_ID;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Benefactor_Die_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Benefactor_Die_ID
    {
      get { return _Benefactor_Die_ID; }
      set { _Benefactor_Die_ID = value; }
    }
    private int _Beneficiary_ID;
    /// <summary>
    /// The tag (16 &lt;&lt; 3) | 0 = 128 needs two bytes, 0x80 0x01, so this is the first member
    /// here whose tag is wider than one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Beneficiary_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Beneficiary_ID
    {
      get { return _Beneficiary_ID; }
      set { _Beneficiary_ID = value; }
    }
    private int _Beneficiary_Low_ID;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"Beneficiary_Low_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Beneficiary_Low_ID
    {
      get { return _Beneficiary_Low_ID; }
      set { _Beneficiary_Low_ID = value; }
    }
    private int _Beneficiary_Die_ID;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Beneficiary_Die_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Beneficiary_Die_ID
    {
      get { return _Beneficiary_Die_ID; }
      set { _Beneficiary_Die_ID = value; }
    }
    /// <summary>
    /// Returns a null extension object, as in the other records.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }
}

namespace pridalin
{
  /// <summary>
  /// The dictionary store paired with EffectSE_Config.
  /// </summary>
  public class EffectSE_Config_ValidateInfo
  {
    static public Dictionary<string,string> m_validateDefine = new Dictionary<string,string>();
  }
}

namespace tcgData
{
  /// <summary>
  /// A four-member contract with one int key and three strings.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ElementConfig")]
  public class ElementConfig : global::ProtoBuf.IExtensible
  {
    public ElementConfig() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _ElementLibrary;
    /// <summary>
    /// An empty string "" is still written as tag 0x12 followed by length 0x00; only the contents
    /// are absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ElementLibrary", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ElementLibrary
    {
      get { return _ElementLibrary; }
      set { _ElementLibrary = value; }
    }
    private string _ElementName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ElementName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ElementName
    {
      get { return _ElementName; }
      set { _ElementName = value; }
    }
    private string _Hero;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Hero
    {
      get { return _Hero; }
      set { _Hero = value; }
    }
    /// <summary>
    /// Returns null, so no extension data is kept.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }
}

namespace pridalin
{
  /// <summary>
  /// The dictionary store paired with ElementConfig.
  /// </summary>
  public class ElementConfig_ValidateInfo
  {
    static public Dictionary<string,string> m_validateDefine = new Dictionary<string,string>();
  }
}

namespace tcgData
{
  /// <summary>
  /// A 14-member contract in which every member is an int except the description string at field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipConfig")]
  public class EquipConfig : global::ProtoBuf.IExtensible
  {
    public EquipConfig() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Equip_description;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Equip_description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Equip_description
    {
      get { return _Equip_description; }
      set { _Equip_description = value; }
    }
    private int _EquipType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"EquipType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EquipType
    {
      get { return _EquipType; }
      set { _EquipType = value; }
    }
    private int _Alignment;
    /// <summary>
    /// Alignment is a plain int, so negative values are allowed, but each one costs ten bytes on
    /// the wire under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Alignment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Alignment
    {
      get { return _Alignment; }
      set { _Alignment = value; }
    }
    private int _Atk;
    /// <summary>
    /// Atk and Def at fields 5 and 6 are independent ints; no sum or bound is checked between them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Atk
    {
      get { return _Atk; }
      set { _Atk = value; }
    }
    private int _Def;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Def
    {
      get { return _Def; }
      set { _Def = value; }
    }
    private int _Cost;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cost
    {
      get { return _Cost; }
      set { _Cost = value; }
    }
    private int _Buff1;
    /// <summary>
    /// Buff1 to Buff4 sit at consecutive fields 8 to 11 as separate members, so code wanting all
    /// four must read each property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Buff1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Buff1
    {
      get { return _Buff1; }
      set { _Buff1 = value; }
    }
    private int _Buff2;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Buff2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Buff2
    {
      get { return _Buff2; }
      set { _Buff2 = value; }
    }
    private int _Buff3;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Buff3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Buff3
    {
      get { return _Buff3; }
      set { _Buff3 = value; }
    }
    private int _Buff4;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Buff4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Buff4
    {
      get { return _Buff4; }
      set { _Buff4 = value; }
    }
    private int _Aura;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"Aura", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Aura
    {
      get { return _Aura; }
      set { _Aura = value; }
    }
    private int _PlayerMagic;
    /// <summary>
    /// Fields 13 and 14 end the message. A new member could take 15, the last field number whose
    /// tag fits in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"PlayerMagic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PlayerMagic
    {
      get { return _PlayerMagic; }
      set { _PlayerMagic = value; }
    }
    private int _PlayerHp;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"PlayerHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PlayerHp
    {
      get { return _PlayerHp; }
      set { _PlayerHp = value; }
    }
    /// <summary>
    /// Returns null regardless of the argument.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }
}

namespace pridalin
{
  /// <summary>
  /// The dictionary store paired with EquipConfig.
  /// </summary>
  public class EquipConfig_ValidateInfo
  {
    static public Dictionary<string,string> m_validateDefine = new Dictionary<string,string>();
  }
}

namespace tcgData
{
  /// <summary>
  /// A contract with one int key and two strings.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ErrorConfig")]
  public class ErrorConfig : global::ProtoBuf.IExtensible
  {
    public ErrorConfig() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _ErrorContent;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ErrorContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ErrorContent
    {
      get { return _ErrorContent; }
      set { _ErrorContent = value; }
    }
    private string _EN;
    /// <summary>
    /// EN is field 3, a length-prefixed UTF-8 string that stays null until set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"EN", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string EN
    {
      get { return _EN; }
      set { _EN = value; }
    }
    /// <summary>
    /// Returns a null extension object, as in the other records.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }
}

namespace pridalin
{
  /// <summary>
  /// The dictionary store paired with ErrorConfig.
  /// </summary>
  public class ErrorConfig_ValidateInfo
  {
    static public Dictionary<string,string> m_validateDefine = new Dictionary<string,string>();
  }
}

namespace tcgData
{
  /// <summary>
  /// Unlike the other records, the int key at field 1 is named FunctionId rather than ID.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EV_FunctionConfig")]
  public class EV_FunctionConfig : global::ProtoBuf.IExtensible
  {
    public EV_FunctionConfig() {}
    
    private int _FunctionId;
    /// <summary>
    /// The wire tag is still 0x08 for field 1, so the property's name has no effect on the encoded
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"FunctionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FunctionId
    {
      get { return _FunctionId; }
      set { _FunctionId = value; }
    }
    private string _FunctionName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FunctionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FunctionName
    {
      get { return _FunctionName; }
      set { _FunctionName = value; }
    }
    private string _FunctionDesc;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FunctionDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FunctionDesc
    {
      get { return _FunctionDesc; }
      set { _FunctionDesc = value; }
    }
    private int _FunctionData_1;
    /// <summary>
    /// FunctionData_1 to FunctionData_7 are seven independent int members at fields 4 through 10.
    /// Because they are required, a slot holding 0 is still written, as its tag followed by 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FunctionData_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FunctionData_1
    {
      get { return _FunctionData_1; }
      set { _FunctionData_1 = value; }
    }
    private int _FunctionData_2;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"FunctionData_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FunctionData_2
    {
      get { return _FunctionData_2; }
      set { _FunctionData_2 = value; }
    }
    private int _FunctionData_3;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"FunctionData_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FunctionData_3
    {
      get { return _FunctionData_3; }
      set { _FunctionData_3 = value; }
    }
    private int _FunctionData_4;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"FunctionData_4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FunctionData_4
    {
      get { return _FunctionData_4; }
      set { _FunctionData_4 = value; }
    }
    private int _FunctionData_5;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"FunctionData_5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FunctionData_5
    {
      get { return _FunctionData_5; }
      set { _FunctionData_5 = value; }
    }
    private int _FunctionData_6;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"FunctionData_6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FunctionData_6
    {
      get { return _FunctionData_6; }
      set { _FunctionData_6 = value; }
    }
    private int _FunctionData_7;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"FunctionData_7", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FunctionData_7
    {
      get { return _FunctionData_7; }
      set { _FunctionData_7 = value; }
    }
    /// <summary>
    /// Returns null, as in every other record; this is the last member in the file.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }
}
