/*
 * Declares protobuf-net message contracts for a set of configuration record types in namespace
 * tcgData. Each record is a plain set of int and string properties over private backing fields,
 * with no logic or validation of its own. A serializer reads or writes every member through its
 * ProtoMember tag number. Each record type has a matching class in namespace pridalin whose only
 * member is a static string-to-string dictionary. That dictionary starts empty and is the only
 * state shared across callers.
 */
using System;
using System.Collections.Generic;

namespace tcgData
{
	/// <summary>
	/// Only tag numbers reach the wire; the ProtoContract Name is used when protobuf-net describes
	/// the message. Renaming the class or this Name leaves stored bytes readable, but renumbering
	/// any ProtoMember does not. The Serializable attribute also lets .NET runtime serialization
	/// copy the private fields directly, bypassing the property setters.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroSkinConfig")]
	public class HeroSkinConfig : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Every backing field starts at its type default, 0 for int and null for string, until a
		/// serializer or caller assigns it. No code in the class sets them any other way.
		/// </summary>
		private int _ID;

		private string _Hero_Icon;
		private int _HeroId;
		private string _Hero_Name;
		private string _Hero_IconName;
		private string _Hurt_Icon;
		private string _Dead_Icon;
		private string _Group_Icon;
		private string _Full_Body;
		private string _Face1_Icon;
		private string _Face2_Icon;
		private string _Face3_Icon;
		private string _Face4_Icon;
		private string _Face5_Icon;
		private string _Face6_Icon;
		private string _Face7_Icon;
		private string _Face8_Icon;
		private string _Face9_Icon;
		private string _Face10_Icon;
		private string _Align_Text;
		private string _Default_GroupName;
		private string _OpenTalk;
		private int _CardId;
		private string _Say1;
		private string _Say2;
		private string _Say3;
		private string _Say4;
		private string _Say5;
		private string _Say6;
		private string _Body_Area;
		private string _Face_Area;
		private string _Gal_Area;
		private int _UnlockStage;
		private int _UnlockFeature1;
		private int _UnlockFeature2;
		private string _UnlockFeature1Str;
		private string _UnlockFeature2Str;
		private string _CV_Author;
		private int _Free;
		/// <summary>
		/// IsRequired = true makes protobuf-net write the field even when it holds its default, so
		/// an ID of 0 still appears on the wire instead of being omitted. TwosComplement is the
		/// plain varint form. ID 5 is written as key byte 0x08 (tag 1 shifted left 3, wire type 0)
		/// followed by 0x05. A negative value always takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		/// <summary>
		/// For strings, DataFormat.Default means length-prefixed UTF-8. Tag 2 gives key byte 0x12
		/// (2 shifted left 3, plus wire type 2), then the byte length, then the bytes themselves.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Hero_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Hero_Icon
		{
			get { return _Hero_Icon; }
			set { _Hero_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"HeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HeroId
		{
			get { return _HeroId; }
			set { _HeroId = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Hero_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Hero_Name
		{
			get { return _Hero_Name; }
			set { _Hero_Name = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Hero_IconName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Hero_IconName
		{
			get { return _Hero_IconName; }
			set { _Hero_IconName = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Hurt_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Hurt_Icon
		{
			get { return _Hurt_Icon; }
			set { _Hurt_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Dead_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Dead_Icon
		{
			get { return _Dead_Icon; }
			set { _Dead_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Group_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Group_Icon
		{
			get { return _Group_Icon; }
			set { _Group_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Full_Body", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Full_Body
		{
			get { return _Full_Body; }
			set { _Full_Body = value; }
		}

		/// <summary>
		/// Face1_Icon through Face10_Icon take consecutive tags 10 to 19, so FaceN uses tag N + 9;
		/// Face7_Icon, for example, is tag 16. Stored data is matched by these numbers, not by the
		/// property names, so the run must stay as it is.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Face1_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Face1_Icon
		{
			get { return _Face1_Icon; }
			set { _Face1_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Face2_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Face2_Icon
		{
			get { return _Face2_Icon; }
			set { _Face2_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"Face3_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Face3_Icon
		{
			get { return _Face3_Icon; }
			set { _Face3_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Face4_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Face4_Icon
		{
			get { return _Face4_Icon; }
			set { _Face4_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Face5_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Face5_Icon
		{
			get { return _Face5_Icon; }
			set { _Face5_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Face6_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Face6_Icon
		{
			get { return _Face6_Icon; }
			set { _Face6_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Face7_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Face7_Icon
		{
			get { return _Face7_Icon; }
			set { _Face7_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"Face8_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Face8_Icon
		{
			get { return _Face8_Icon; }
			set { _Face8_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Face9_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Face9_Icon
		{
			get { return _Face9_Icon; }
			set { _Face9_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"Face10_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Face10_Icon
		{
			get { return _Face10_Icon; }
			set { _Face10_Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"Align_Text", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Align_Text
		{
			get { return _Align_Text; }
			set { _Align_Text = value; }
		}

		[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"Default_GroupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Default_GroupName
		{
			get { return _Default_GroupName; }
			set { _Default_GroupName = value; }
		}

		[global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"OpenTalk", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OpenTalk
		{
			get { return _OpenTalk; }
			set { _OpenTalk = value; }
		}

		/// <summary>
		/// CardId is an int placed at tag 23, between string members. Only its tag matters to the
		/// wire; its position in the class does not.
		/// </summary>
		[global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"CardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CardId
		{
			get { return _CardId; }
			set { _CardId = value; }
		}

		/// <summary>
		/// Say1 to Say6 occupy tags 24 to 29, so SayN is tag N + 23; Say4, for example, is tag 27.
		/// </summary>
		[global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"Say1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Say1
		{
			get { return _Say1; }
			set { _Say1 = value; }
		}

		[global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"Say2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Say2
		{
			get { return _Say2; }
			set { _Say2 = value; }
		}

		[global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"Say3", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Say3
		{
			get { return _Say3; }
			set { _Say3 = value; }
		}

		[global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"Say4", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Say4
		{
			get { return _Say4; }
			set { _Say4 = value; }
		}

		[global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"Say5", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Say5
		{
			get { return _Say5; }
			set { _Say5 = value; }
		}

		[global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"Say6", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Say6
		{
			get { return _Say6; }
			set { _Say6 = value; }
		}

		[global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"Body_Area", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Body_Area
		{
			get { return _Body_Area; }
			set { _Body_Area = value; }
		}

		[global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"Face_Area", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Face_Area
		{
			get { return _Face_Area; }
			set { _Face_Area = value; }
		}

		[global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"Gal_Area", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Gal_Area
		{
			get { return _Gal_Area; }
			set { _Gal_Area = value; }
		}

		/// <summary>
		/// UnlockStage is a plain int at tag 33. No code here checks its range, so any value,
		/// including zero or a negative, is stored and serialized as given.
		/// </summary>
		[global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"UnlockStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int UnlockStage
		{
			get { return _UnlockStage; }
			set { _UnlockStage = value; }
		}

		/// <summary>
		/// UnlockFeature1 and UnlockFeature2 are ints at tags 34 and 35, and their Str companions
		/// are separate strings at tags 36 and 37. Only the names link each pair; nothing here
		/// keeps an int and its string consistent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"UnlockFeature1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int UnlockFeature1
		{
			get { return _UnlockFeature1; }
			set { _UnlockFeature1 = value; }
		}

		[global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"UnlockFeature2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int UnlockFeature2
		{
			get { return _UnlockFeature2; }
			set { _UnlockFeature2 = value; }
		}

		[global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"UnlockFeature1Str", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string UnlockFeature1Str
		{
			get { return _UnlockFeature1Str; }
			set { _UnlockFeature1Str = value; }
		}

		[global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"UnlockFeature2Str", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string UnlockFeature2Str
		{
			get { return _UnlockFeature2Str; }
			set { _UnlockFeature2Str = value; }
		}

		[global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"CV_Author", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string CV_Author
		{
			get { return _CV_Author; }
			set { _CV_Author = value; }
		}

		/// <summary>
		/// Free has the highest tag in this record, 39. Tags above 15 need a two-byte key: 39
		/// shifted left 3 is 312, written as varint bytes 0xB8 0x02. A new member must take a tag
		/// not yet used here, such as 40.
		/// </summary>
		[global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"Free", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Free
		{
			get { return _Free; }
			set { _Free = value; }
		}

		/// <summary>
		/// The createIfMissing argument is ignored and no extension object is ever supplied. This
		/// record therefore keeps no storage for fields outside its declared members.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

}

namespace pridalin
{
    /// <summary>
    /// The class has no instance state; its one member is static and is reached through the class
    /// name.
    /// </summary>
    public class HeroSkinConfig_ValidateInfo
    {
        /// <summary>
        /// The field initializer creates this dictionary empty, and one instance is shared by every
        /// caller. Add throws ArgumentException on a duplicate key, whereas the indexer overwrites.
        /// Reading a missing key through the indexer throws KeyNotFoundException, so TryGetValue
        /// avoids that. Dictionary only supports concurrent readers while no write is in progress.
        /// The field is not readonly, so assigning a new dictionary affects later lookups through
        /// the class name but not references copied earlier.
        /// </summary>
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
	/// <summary>
	/// Item record with twelve members at tags 1 to 12, numbered in declaration order. It uses the
	/// same required and encoding rules as HeroSkinConfig: ints are plain varints and strings are
	/// length-prefixed UTF-8.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemConfig")]
	public class ItemConfig : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Like every record here, the fields stay at 0 or null until a serializer or caller
		/// assigns them.
		/// </summary>
		private int _ID;

		private string _ItemName;
		private string _ItemComment;
		private int _Rare;
		private string _Altas;
		private string _Icon;
		private int _ItemType;
		private int _MaxCount;
		private int _PurposeItem;
		private string _Source;
		private int _Free;
		private int _TreasureId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ItemName
		{
			get { return _ItemName; }
			set { _ItemName = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ItemComment", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ItemComment
		{
			get { return _ItemComment; }
			set { _ItemComment = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Rare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Rare
		{
			get { return _Rare; }
			set { _Rare = value; }
		}

		/// <summary>
		/// The property name Altas is used exactly as written. Altas and Icon are separate strings
		/// at tags 5 and 6, and nothing here checks that either is set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Altas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Altas
		{
			get { return _Altas; }
			set { _Altas = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ItemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemType
		{
			get { return _ItemType; }
			set { _ItemType = value; }
		}

		/// <summary>
		/// MaxCount has no bound check. Zero and negative values are stored as given, and a
		/// negative value encodes as ten bytes under TwosComplement.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"MaxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MaxCount
		{
			get { return _MaxCount; }
			set { _MaxCount = value; }
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"PurposeItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PurposeItem
		{
			get { return _PurposeItem; }
			set { _PurposeItem = value; }
		}

		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Source", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Source
		{
			get { return _Source; }
			set { _Source = value; }
		}

		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Free", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Free
		{
			get { return _Free; }
			set { _Free = value; }
		}

		/// <summary>
		/// TreasureId at tag 12 is the last tag in this record, so an added member would start at
		/// 13. Tags up to 15 still fit in a one-byte key: 12 shifted left 3 gives 0x60.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"TreasureId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TreasureId
		{
			get { return _TreasureId; }
			set { _TreasureId = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

}

namespace pridalin
{
    /// <summary>
    /// Holds its own static dictionary, separate from the other ValidateInfo classes, so entries
    /// added for ItemConfig never appear under another record type.
    /// </summary>
    public class ItemConfig_ValidateInfo
    {
        /// <summary>
        /// Created empty and shared for the life of the loaded type; the same duplicate-key and
        /// missing-key rules as HeroSkinConfig_ValidateInfo apply.
        /// </summary>
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
	/// <summary>
	/// Smallest populated record: an int ID at tag 1 and two strings at tags 2 and 3, all written
	/// on every serialization because each is marked required.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KeywordConfig")]
	public class KeywordConfig : global::ProtoBuf.IExtensible
	{
		private int _ID;

		private string _KeyWords;
		private string _Tips;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		/// <summary>
		/// KeyWords is one string. Any splitting of it into several keywords would happen outside
		/// this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"KeyWords", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string KeyWords
		{
			get { return _KeyWords; }
			set { _KeyWords = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Tips
		{
			get { return _Tips; }
			set { _Tips = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

}

namespace pridalin
{
    /// <summary>
    /// A separate, initially empty dictionary for KeywordConfig, shared by all callers through the
    /// class name.
    /// </summary>
    public class KeywordConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
	/// <summary>
	/// Unlike most of the records, this one has Level, not ID, at tag 1. A reader that indexes
	/// records by their first field gets the level number here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelConfig")]
	public class LevelConfig : global::ProtoBuf.IExtensible
	{
		private int _Level;

		private int _Exp;
		private int _VitalityLimit;
		private int _Vitality;
		private string _Unlock1;
		private string _Unlock2;
		private string _Unlock3;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}

		/// <summary>
		/// Exp, VitalityLimit and Vitality are independent ints at tags 2 to 4. No code here
		/// requires Vitality to stay at or below VitalityLimit, or Exp to be positive.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Exp
		{
			get { return _Exp; }
			set { _Exp = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"VitalityLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int VitalityLimit
		{
			get { return _VitalityLimit; }
			set { _VitalityLimit = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Vitality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Vitality
		{
			get { return _Vitality; }
			set { _Vitality = value; }
		}

		/// <summary>
		/// Unlock1 to Unlock3 are separate strings at tags 5 to 7, so UnlockN uses tag N + 4. An
		/// empty or null entry is stored as such.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Unlock1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Unlock1
		{
			get { return _Unlock1; }
			set { _Unlock1 = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Unlock2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Unlock2
		{
			get { return _Unlock2; }
			set { _Unlock2 = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Unlock3", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Unlock3
		{
			get { return _Unlock3; }
			set { _Unlock3 = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

}

namespace pridalin
{
    /// <summary>
    /// A separate, initially empty static dictionary keyed and valued by string, holding nothing
    /// until a caller adds entries.
    /// </summary>
    public class LevelConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
	/// <summary>
	/// Four-member record: an int ID at tag 1 and three strings at tags 2 to 4, each a
	/// length-prefixed UTF-8 field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelTexture")]
	public class LevelTexture : global::ProtoBuf.IExtensible
	{
		private int _ID;

		private string _MainName;
		private string _FlowerName;
		private string _HuanName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MainName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string MainName
		{
			get { return _MainName; }
			set { _MainName = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FlowerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string FlowerName
		{
			get { return _FlowerName; }
			set { _FlowerName = value; }
		}

		/// <summary>
		/// The name HuanName is kept exactly as declared. Like the other two strings, it is written
		/// even when empty because IsRequired is set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"HuanName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string HuanName
		{
			get { return _HuanName; }
			set { _HuanName = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

}

namespace pridalin
{
    /// <summary>
    /// A separate, initially empty dictionary for LevelTexture, one instance for every caller.
    /// </summary>
    public class LevelTexture_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
	/// <summary>
	/// No members are declared, so serializing an instance writes zero bytes. Any data read into it
	/// carries no values the class can expose.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LibraryConfig")]
	public class LibraryConfig : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// No extension object is returned, so even fields present in the input have nowhere to be
		/// kept on this memberless record.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

}

namespace pridalin
{
    /// <summary>
    /// A separate, initially empty dictionary for LibraryConfig, created at type initialization and
    /// shared by all callers.
    /// </summary>
    public class LibraryConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
	/// <summary>
	/// Like LibraryConfig, this contract declares no members and serializes to an empty message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LimitChestConfig")]
	public class LimitChestConfig : global::ProtoBuf.IExtensible
	{
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

}

namespace pridalin
{
    /// <summary>
    /// A separate, initially empty static dictionary for LimitChestConfig, shared by every caller
    /// through the class name.
    /// </summary>
    public class LimitChestConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
	/// <summary>
	/// Seven int members at tags 1 to 7, each a plain varint that is written even when zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LimitShopItemConfig")]
	public class LimitShopItemConfig : global::ProtoBuf.IExtensible
	{
		private int _ID;

		private int _ItemID;
		private int _ItemNum;
		private int _UseItemID;
		private int _UseItemNum;
		private int _BuyCount;
		private int _ActivityID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		/// <summary>
		/// ItemID with ItemNum at tags 2 and 3, and UseItemID with UseItemNum at tags 4 and 5, form
		/// two id-and-count pairs. Only the names pair them; no check ties a count to its id or
		/// keeps it positive.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemID
		{
			get { return _ItemID; }
			set { _ItemID = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemNum
		{
			get { return _ItemNum; }
			set { _ItemNum = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"UseItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int UseItemID
		{
			get { return _UseItemID; }
			set { _UseItemID = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"UseItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int UseItemNum
		{
			get { return _UseItemNum; }
			set { _UseItemNum = value; }
		}

		/// <summary>
		/// BuyCount and ActivityID are plain ints with no range check. Zero is still written
		/// because IsRequired is set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"BuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BuyCount
		{
			get { return _BuyCount; }
			set { _BuyCount = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ActivityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ActivityID
		{
			get { return _ActivityID; }
			set { _ActivityID = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

}

namespace pridalin
{
    /// <summary>
    /// A separate, initially empty dictionary for LimitShopItemConfig, one shared instance for
    /// every caller.
    /// </summary>
    public class LimitShopItemConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
	/// <summary>
	/// Record with an ID, a level Lv and four id-and-count pairs. Pair n uses tags 2n + 1 and 2n +
	/// 2: pair 3 gives ItemId3 at tag 7 and ItemNum3 at tag 8.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LvRewardConfig")]
	public class LvRewardConfig : global::ProtoBuf.IExtensible
	{
		private int _ID;

		/// <summary>
		/// Lv at tag 2 is separate from ID at tag 1. No code here requires it to be unique across
		/// records or to match any LevelConfig.Level.
		/// </summary>
		private int _Lv;
		/// <summary>
		/// Each ItemIdN sits directly before its ItemNumN. An unused slot simply keeps 0 in both
		/// fields, and that 0 is still written because every member is required.
		/// </summary>
		private int _ItemId1;
		private int _ItemNum1;
		private int _ItemId2;
		private int _ItemNum2;
		private int _ItemId3;
		private int _ItemNum3;
		private int _ItemId4;
		private int _ItemNum4;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Lv
		{
			get { return _Lv; }
			set { _Lv = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ItemId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemId1
		{
			get { return _ItemId1; }
			set { _ItemId1 = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ItemNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemNum1
		{
			get { return _ItemNum1; }
			set { _ItemNum1 = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ItemId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemId2
		{
			get { return _ItemId2; }
			set { _ItemId2 = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ItemNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemNum2
		{
			get { return _ItemNum2; }
			set { _ItemNum2 = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ItemId3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemId3
		{
			get { return _ItemId3; }
			set { _ItemId3 = value; }
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"ItemNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemNum3
		{
			get { return _ItemNum3; }
			set { _ItemNum3 = value; }
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"ItemId4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemId4
		{
			get { return _ItemId4; }
			set { _ItemId4 = value; }
		}

		/// <summary>
		/// ItemNum4 at tag 10 is the highest tag here. A fifth pair, if added, would follow the
		/// same pattern at tags 11 and 12.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"ItemNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemNum4
		{
			get { return _ItemNum4; }
			set { _ItemNum4 = value; }
		}

		/// <summary>
		/// Returns no extension object whatever createIfMissing says, like every record in this
		/// namespace.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

}

namespace pridalin
{
    /// <summary>
    /// A separate, initially empty dictionary for LvRewardConfig; entries added here stay apart
    /// from every other ValidateInfo class.
    /// </summary>
    public class LvRewardConfig_ValidateInfo
    {
        /// <summary>
        /// Shared for the life of the loaded type; the same duplicate-key, missing-key and
        /// concurrency rules as the other dictionaries apply.
        /// </summary>
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
