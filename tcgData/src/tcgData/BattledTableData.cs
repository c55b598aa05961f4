/*
 * Holds one row of the battle entry table as a protobuf-net record with nineteen required fields
 * at tags 1 to 19. These are an integer ID and an EntryName, chapter and map area numbers, Atlas
 * and Sprite strings, type, unlock and UI values, and a stage number. After them come a Describe
 * number, two reward id and count pairs, two story numbers, a hero id and a ticket id. Strings
 * travel length-prefixed and every integer as a varint. An empty static string map sits beside the
 * record under pridalin.
 */
namespace tcgData
{
  using System;
  using System.Collections.Generic;
  using ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"BattleEntryConfig")]
  [System.Serializable]
  public class BattleEntryConfig : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// Only the tag number ties a value to a property on the wire, so renaming a property keeps old
    /// data readable, but renumbering a tag does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _EntryName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EntryName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string EntryName
    {
      get { return _EntryName; }
      set { _EntryName = value; }
    }

    private int _Chapter;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Chapter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Chapter
    {
      get { return _Chapter; }
      set { _Chapter = value; }
    }

    private int _MapArea;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"MapArea", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MapArea
    {
      get { return _MapArea; }
      set { _MapArea = value; }
    }

    private string _Atlas;
    /// <summary>
    /// Atlas and Sprite are separate strings; this class does not check that they are non-empty or
    /// that they belong together.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Atlas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Atlas
    {
      get { return _Atlas; }
      set { _Atlas = value; }
    }

    private string _Sprite;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Sprite", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Sprite
    {
      get { return _Sprite; }
      set { _Sprite = value; }
    }

    private int _Type;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }

    private int _UnlockLv;
    /// <summary>
    /// UnlockLv is a plain int with no range check here; a negative value is legal and costs ten
    /// bytes under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"UnlockLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UnlockLv
    {
      get { return _UnlockLv; }
      set { _UnlockLv = value; }
    }

    private int _UIBackType;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"UIBackType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UIBackType
    {
      get { return _UIBackType; }
      set { _UIBackType = value; }
    }

    private int _StageNumber;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"StageNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StageNumber
    {
      get { return _StageNumber; }
      set { _StageNumber = value; }
    }

    /// <summary>
    /// Describe holds an int, not text, so it carries a number rather than a description string.
    /// </summary>
    private int _Describe;

    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"Describe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Describe
    {
      get { return _Describe; }
      set { _Describe = value; }
    }

    private int _Reward1;
    /// <summary>
    /// Reward1 pairs with RewardNum1, and Reward2 with RewardNum2; each id and count is a separate
    /// field, so one can be set without the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward1
    {
      get { return _Reward1; }
      set { _Reward1 = value; }
    }

    private int _RewardNum1;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum1
    {
      get { return _RewardNum1; }
      set { _RewardNum1 = value; }
    }

    private int _Reward2;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward2
    {
      get { return _Reward2; }
      set { _Reward2 = value; }
    }

    private int _RewardNum2;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum2
    {
      get { return _RewardNum2; }
      set { _RewardNum2 = value; }
    }

    private int _PreStory;
    /// <summary>
    /// PreStory and EndStory are two ints at tags 16 and 17, with no link between them enforced
    /// here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"PreStory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PreStory
    {
      get { return _PreStory; }
      set { _PreStory = value; }
    }

    private int _EndStory;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"EndStory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EndStory
    {
      get { return _EndStory; }
      set { _EndStory = value; }
    }

    private int _UnLockHeroId;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"UnLockHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UnLockHeroId
    {
      get { return _UnLockHeroId; }
      set { _UnLockHeroId = value; }
    }

    private int _TicketId;

    /// <summary>
    /// TicketId takes tag 19, the highest in use; a field added later needs an unused tag, 20 or
    /// higher, so that existing tags keep their meaning.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"TicketId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TicketId
    {
      get { return _TicketId; }
      set { _TicketId = value; }
    }

    /// <summary>
    /// With no extension object, fields whose tags are not declared above are skipped on read
    /// rather than kept.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
}

namespace pridalin
{
  using System.Collections.Generic;
  public class BattleEntryConfig_ValidateInfo
  {
    /// <summary>
    /// Static and initialized empty, so one map is shared by every caller in the process.
    /// </summary>
    public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
  }
}
