/*
 * Defines protobuf-net message types for game configuration tables in namespace tcgData. Each type
 * is a plain set of properties over private backing fields, and each property carries a numbered
 * tag so the serializer can read and write rows field by field. Each message type is followed by a
 * class in namespace pridalin with the same name plus a _ValidateInfo suffix, whose static
 * constructor creates an empty string-to-string dictionary. The two kinds of class hold no
 * reference to each other and call nothing on each other here; the only link between them is the
 * shared name. Apart from those dictionaries, no static state exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
namespace tcgData
{
/// <summary>
/// The contract name is the message name protobuf-net uses for this type, for example when it emits
/// a .proto schema. It matches the class name, but the two are separate, so renaming the class
/// alone leaves the wire contract as it was. The Serializable attribute makes the private backing
/// fields eligible for runtime binary serialization as well.
/// </summary>
[ProtoContract(Name=@"ChapterConfig")]
[Serializable]
public class ChapterConfig: global::ProtoBuf.IExtensible
{

        /// <summary>
        /// Int fields start at zero. Every member in these contracts is marked IsRequired, so a
        /// zero is still written out instead of being left out as a default value.
        /// </summary>
        private int _ID = default(int);
        /// <summary>
        /// Tag 1 identifies this value on the wire, and data already serialized depends on it.
        /// Renumbering or reusing a tag makes old bytes decode into the wrong property.
        /// TwosComplement writes the int as a plain varint, so a small positive value takes one
        /// byte and any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            // The accessors only pass values to and from the backing field, with no validation or
            // notification. Setting a property in code has the same effect as the serializer
            // filling it from data.
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Strings have no initializer, so they stay null until they are set or read from data.
        /// With DataFormat.Default they are written as length-prefixed UTF-8.
        /// </summary>
        private string _ChapterName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ChapterName",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ChapterName
        {
            get { return _ChapterName; }
            set { _ChapterName = value; }
        }

        private int _ChapterIcon = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ChapterIcon",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ChapterIcon
        {
            get { return _ChapterIcon; }
            set { _ChapterIcon = value; }
        }

        /// <summary>
        /// Rewards come as three pairs of Reward and RewardNum on consecutive tags 4 through 9.
        /// Tags 10 to 15 are already taken, so any added field would need tag 16 or higher.
        /// </summary>
        private int _Reward1 = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Reward1",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward1
        {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }

        private int _RewardNum1 = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"RewardNum1",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum1
        {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }

        private int _Reward2 = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Reward2",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward2
        {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }

        private int _RewardNum2 = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"RewardNum2",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum2
        {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }

        private int _Reward3 = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Reward3",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward3
        {
            get { return _Reward3; }
            set { _Reward3 = value; }
        }

        private int _RewardNum3 = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"RewardNum3",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum3
        {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }

        private int _ChapterBossId = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"ChapterBossId",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ChapterBossId
        {
            get { return _ChapterBossId; }
            set { _ChapterBossId = value; }
        }

        private int _StoryIcon = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"StoryIcon",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StoryIcon
        {
            get { return _StoryIcon; }
            set { _StoryIcon = value; }
        }

        /// <summary>
        /// UnlockLv is stored like every other int here. No code in this class compares it or
        /// checks its range, so any value, negatives included, is kept as it is.
        /// </summary>
        private int _UnlockLv = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"UnlockLv",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int UnlockLv
        {
            get { return _UnlockLv; }
            set { _UnlockLv = value; }
        }

        /// <summary>
        /// The three Word_AD strings take tags 13 to 15, the last tags whose field key fits in one
        /// byte. A sixteenth field would get a two-byte key.
        /// </summary>
        private string _Word_AD1;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Word_AD1",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Word_AD1
        {
            get { return _Word_AD1; }
            set { _Word_AD1 = value; }
        }

        private string _Word_AD2;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Word_AD2",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Word_AD2
        {
            get { return _Word_AD2; }
            set { _Word_AD2 = value; }
        }

        private string _Word_AD3;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Word_AD3",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Word_AD3
        {
            get { return _Word_AD3; }
            set { _Word_AD3 = value; }
        }

        /// <summary>
        /// This is an explicit IExtensible implementation. It returns null whatever createIfMissing
        /// asks for, so the message gives the serializer no object to hold extension data.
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
/// This class is paired with tcgData.ChapterConfig by name only. It holds no field of that type and
/// never refers to it.
/// </summary>
public class ChapterConfig_ValidateInfo
{
/// <summary>
/// The field is public, static and writable. All code therefore sees one shared dictionary for this
/// class, and any caller may fill it or replace it. Nothing here adds entries.
/// </summary>
public static Dictionary<string, string> m_validateDefine;
/// <summary>
/// A static constructor runs once, before the first access to m_validateDefine. Readers therefore
/// find an empty dictionary, not null, unless some code later assigns null to the field.
/// </summary>
static ChapterConfig_ValidateInfo()		
	{
		m_validateDefine = new Dictionary<string, string>();
	}
}
}
namespace tcgData
{
[ProtoContract(Name=@"ContentColorConfig")]
[Serializable]
public class ContentColorConfig: global::ProtoBuf.IExtensible
{

        /// <summary>
        /// Both members of this contract are strings, so the color value travels as text. No
        /// parsing or format check of it happens here.
        /// </summary>
        private string _colorType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"colorType",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string colorType
        {
            get { return _colorType; }
            set { _colorType = value; }
        }

        private string _color;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"color",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string color
        {
            get { return _color; }
            set { _color = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
namespace pridalin
{
/// <summary>
/// This class is separate from ChapterConfig_ValidateInfo and holds its own dictionary instance, so
/// entries added to one table's dictionary do not show up in another's.
/// </summary>
public class ContentColorConfig_ValidateInfo
{
public static Dictionary<string, string> m_validateDefine;
static ContentColorConfig_ValidateInfo()		
	{
		m_validateDefine = new Dictionary<string, string>();
	}
}
}
namespace tcgData
{
[ProtoContract(Name=@"ContentConfig")]
[Serializable]
public class ContentConfig: global::ProtoBuf.IExtensible
{

        /// <summary>
        /// The id starts at zero and, being required, is written even when it was never set. A row
        /// left unset therefore cannot be told apart from one whose id really is 0.
        /// </summary>
        private int _id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _text;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"text",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
namespace pridalin
{
public class ContentConfig_ValidateInfo
{
public static Dictionary<string, string> m_validateDefine;
static ContentConfig_ValidateInfo()		
	{
		m_validateDefine = new Dictionary<string, string>();
	}
}
}
namespace tcgData
{
[ProtoContract(Name=@"ContentKeyConfig")]
[Serializable]
public class ContentKeyConfig: global::ProtoBuf.IExtensible
{

        /// <summary>
        /// type is an int on tag 1 and key a string on tag 2. Code here does not check that either
        /// value is unique across rows; any such rule belongs to whatever builds or reads the
        /// table.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _key;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"key",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
namespace pridalin
{
public class ContentKeyConfig_ValidateInfo
{
public static Dictionary<string, string> m_validateDefine;
static ContentKeyConfig_ValidateInfo()		
	{
		m_validateDefine = new Dictionary<string, string>();
	}
}
}
namespace tcgData
{
[ProtoContract(Name=@"CVSound")]
[Serializable]
public class CVSound: global::ProtoBuf.IExtensible
{

        /// <summary>
        /// Unlike the int IDs of ChapterConfig and DailyQuestConfig, this ID is a string on tag 1.
        /// Changing it to an int, or the other way round, would break existing serialized data.
        /// </summary>
        private string _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Path;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Path",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        /// <summary>
        /// delay, start and end are bare ints. No unit or order is enforced here, so nothing stops
        /// start from being greater than end.
        /// </summary>
        private int _delay = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"delay",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int delay
        {
            get { return _delay; }
            set { _delay = value; }
        }

        private int _start = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"start",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int start
        {
            get { return _start; }
            set { _start = value; }
        }

        private int _end = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"end",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int end
        {
            get { return _end; }
            set { _end = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
namespace pridalin
{
public class CVSound_ValidateInfo
{
public static Dictionary<string, string> m_validateDefine;
static CVSound_ValidateInfo()		
	{
		m_validateDefine = new Dictionary<string, string>();
	}
}
}
namespace tcgData
{
[ProtoContract(Name=@"DailyQuestConfig")]
[Serializable]
public class DailyQuestConfig: global::ProtoBuf.IExtensible
{

        /// <summary>
        /// DailyQuestConfig uses tags 1 through 15 with no gaps. Tag 1 holds the int ID, and tags 2
        /// and 3 hold Condition and ConditionNum as plain ints.
        /// </summary>
        private int _ID = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _Condition = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Condition",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Condition
        {
            get { return _Condition; }
            set { _Condition = value; }
        }

        private int _ConditionNum = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ConditionNum",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ConditionNum
        {
            get { return _ConditionNum; }
            set { _ConditionNum = value; }
        }

        /// <summary>
        /// Name and Comment are strings on tags 4 and 5. Like the other strings in these contracts,
        /// they are null until set or read.
        /// </summary>
        private string _Name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Name",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Comment;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Comment",DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        /// <summary>
        /// Four Reward and RewardNum pairs fill tags 6 to 13, one pair more than ChapterConfig has.
        /// Code that handles both types cannot assume the same number of reward slots.
        /// </summary>
        private int _Reward1 = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Reward1",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward1
        {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }

        private int _RewardNum1 = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"RewardNum1",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum1
        {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }

        private int _Reward2 = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Reward2",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward2
        {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }

        private int _RewardNum2 = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"RewardNum2",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum2
        {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }

        private int _Reward3 = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Reward3",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward3
        {
            get { return _Reward3; }
            set { _Reward3 = value; }
        }

        private int _RewardNum3 = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"RewardNum3",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum3
        {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }

        private int _Reward4 = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"Reward4",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward4
        {
            get { return _Reward4; }
            set { _Reward4 = value; }
        }

        private int _RewardNum4 = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"RewardNum4",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum4
        {
            get { return _RewardNum4; }
            set { _RewardNum4 = value; }
        }

        /// <summary>
        /// QuestEntry and QuestEntryParameter take tags 14 and 15. Because they are required, both
        /// are written even when they are zero.
        /// </summary>
        private int _QuestEntry = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"QuestEntry",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int QuestEntry
        {
            get { return _QuestEntry; }
            set { _QuestEntry = value; }
        }

        private int _QuestEntryParameter = default(int);
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"QuestEntryParameter",DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int QuestEntryParameter
        {
            get { return _QuestEntryParameter; }
            set { _QuestEntryParameter = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
namespace pridalin
{
/// <summary>
/// This class follows the same pattern as the other ValidateInfo classes. Its dictionary starts
/// empty and belongs only to this class.
/// </summary>
public class DailyQuestConfig_ValidateInfo
{
public static Dictionary<string, string> m_validateDefine;
static DailyQuestConfig_ValidateInfo()		
	{
		m_validateDefine = new Dictionary<string, string>();
	}
}
}
namespace tcgData
{
/// <summary>
/// DeckAIConfig declares no members, so an instance serializes to an empty message. Incoming fields
/// have no property to map to.
/// </summary>
[ProtoContract(Name=@"DeckAIConfig")]
[Serializable]
public class DeckAIConfig: global::ProtoBuf.IExtensible
{
        /// <summary>
        /// Like the other contracts, this returns null whatever createIfMissing asks for. It is the
        /// only member of this type.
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
/// This class is paired with DeckAIConfig by name only. Its dictionary starts empty, as in every
/// other ValidateInfo class here, and nothing shown fills it.
/// </summary>
public class DeckAIConfig_ValidateInfo
{
public static Dictionary<string, string> m_validateDefine;
static DeckAIConfig_ValidateInfo()		
	{
		m_validateDefine = new Dictionary<string, string>();
	}
}
}
