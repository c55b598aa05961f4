/*
 * Declares protobuf-net message contracts for several rows of configuration data in namespace
 * tcgData. After each one comes a companion class in namespace pridalin, named with an added
 * _ValidateInfo, that holds a static string-to-string dictionary. The contract classes carry no
 * logic: every property is a plain get and set over a private field. protobuf-net maps each
 * property to the wire by the integer tag in its ProtoMember attribute, never by its position in
 * the class. Every member is marked IsRequired; int members use TwosComplement varints, string
 * members use the Default format, and every companion dictionary starts empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace tcgData
{
    /// <summary>
    /// A deck row laid out as flat fields rather than a list. ID, Actor and HeroEquip take tags 1
    /// to 3, then fifty numbered card slots, Card1 to Card50, take tags 4 to 53, so a reader always
    /// gets a fixed count of slots. The explicit Name in ProtoContract fixes the contract name
    /// apart from the C# class name. Serializable also opens the type to runtime serializers that
    /// check that attribute.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeckConfig")]
    public class DeckConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields are plain ints and the setters do no checks, so zero, negative and any
        /// other int value is stored and serialized exactly as given.
        /// </summary>
        private int _ID;
		/// <summary>
		/// TwosComplement writes the int as a plain varint: a small non-negative value such as 5
		/// takes one byte, while a negative value is sign-extended to 64 bits and takes ten bytes.
		/// IsRequired makes protobuf-net write the field even when it holds the default 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Actor;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Actor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Actor
        {
            get { return _Actor; }
            set { _Actor = value; }
        }
        private int _HeroEquip;
		/// <summary>
		/// HeroEquip holds tag 3, the last tag before the card block. A new field placed here would
		/// need a fresh tag, since 4 and upward up to 53 already belong to the card slots.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"HeroEquip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HeroEquip
        {
            get { return _HeroEquip; }
            set { _HeroEquip = value; }
        }
        private int _Card1;
		/// <summary>
		/// Each card slot N uses tag N + 3: Card1 is tag 4, Card10 is tag 13 and Card50 is tag 53.
		/// Tags, not property names, identify fields in the encoded bytes, so changing any of these
		/// numbers makes existing data land in the wrong slot or be skipped.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Card1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card1
        {
            get { return _Card1; }
            set { _Card1 = value; }
        }
        private int _Card2;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Card2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card2
        {
            get { return _Card2; }
            set { _Card2 = value; }
        }
        private int _Card3;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"Card3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card3
        {
            get { return _Card3; }
            set { _Card3 = value; }
        }
        private int _Card4;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"Card4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card4
        {
            get { return _Card4; }
            set { _Card4 = value; }
        }
        private int _Card5;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"Card5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card5
        {
            get { return _Card5; }
            set { _Card5 = value; }
        }
        private int _Card6;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"Card6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card6
        {
            get { return _Card6; }
            set { _Card6 = value; }
        }
        private int _Card7;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"Card7", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card7
        {
            get { return _Card7; }
            set { _Card7 = value; }
        }
        private int _Card8;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"Card8", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card8
        {
            get { return _Card8; }
            set { _Card8 = value; }
        }
        private int _Card9;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"Card9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card9
        {
            get { return _Card9; }
            set { _Card9 = value; }
        }
        private int _Card10;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"Card10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card10
        {
            get { return _Card10; }
            set { _Card10 = value; }
        }
        private int _Card11;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"Card11", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card11
        {
            get { return _Card11; }
            set { _Card11 = value; }
        }
        private int _Card12;
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"Card12", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card12
        {
            get { return _Card12; }
            set { _Card12 = value; }
        }
        private int _Card13;
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"Card13", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card13
        {
            get { return _Card13; }
            set { _Card13 = value; }
        }
        private int _Card14;
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"Card14", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card14
        {
            get { return _Card14; }
            set { _Card14 = value; }
        }
        private int _Card15;
		[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"Card15", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card15
        {
            get { return _Card15; }
            set { _Card15 = value; }
        }
        private int _Card16;
		[global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"Card16", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card16
        {
            get { return _Card16; }
            set { _Card16 = value; }
        }
        private int _Card17;
		[global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"Card17", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card17
        {
            get { return _Card17; }
            set { _Card17 = value; }
        }
        private int _Card18;
		[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = @"Card18", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card18
        {
            get { return _Card18; }
            set { _Card18 = value; }
        }
        private int _Card19;
		[global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"Card19", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card19
        {
            get { return _Card19; }
            set { _Card19 = value; }
        }
        private int _Card20;
		[global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"Card20", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card20
        {
            get { return _Card20; }
            set { _Card20 = value; }
        }
        private int _Card21;
		[global::ProtoBuf.ProtoMember(24, IsRequired = true, Name = @"Card21", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card21
        {
            get { return _Card21; }
            set { _Card21 = value; }
        }
        private int _Card22;
		[global::ProtoBuf.ProtoMember(25, IsRequired = true, Name = @"Card22", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card22
        {
            get { return _Card22; }
            set { _Card22 = value; }
        }
        private int _Card23;
		[global::ProtoBuf.ProtoMember(26, IsRequired = true, Name = @"Card23", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card23
        {
            get { return _Card23; }
            set { _Card23 = value; }
        }
        private int _Card24;
		[global::ProtoBuf.ProtoMember(27, IsRequired = true, Name = @"Card24", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card24
        {
            get { return _Card24; }
            set { _Card24 = value; }
        }
        private int _Card25;
		[global::ProtoBuf.ProtoMember(28, IsRequired = true, Name = @"Card25", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card25
        {
            get { return _Card25; }
            set { _Card25 = value; }
        }
        private int _Card26;
		/// <summary>
		/// Card26 follows the same rule, 26 + 3 = 29. A slot left at 0 is still written because of
		/// IsRequired, so an encoded row carries all fifty card values.
		/// </summary>
		[global::ProtoBuf.ProtoMember(29, IsRequired = true, Name = @"Card26", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card26
        {
            get { return _Card26; }
            set { _Card26 = value; }
        }
        private int _Card27;
		[global::ProtoBuf.ProtoMember(30, IsRequired = true, Name = @"Card27", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card27
        {
            get { return _Card27; }
            set { _Card27 = value; }
        }
        private int _Card28;
		[global::ProtoBuf.ProtoMember(31, IsRequired = true, Name = @"Card28", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card28
        {
            get { return _Card28; }
            set { _Card28 = value; }
        }
        private int _Card29;
		[global::ProtoBuf.ProtoMember(32, IsRequired = true, Name = @"Card29", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card29
        {
            get { return _Card29; }
            set { _Card29 = value; }
        }
        private int _Card30;
		[global::ProtoBuf.ProtoMember(33, IsRequired = true, Name = @"Card30", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card30
        {
            get { return _Card30; }
            set { _Card30 = value; }
        }
        private int _Card31;
		[global::ProtoBuf.ProtoMember(34, IsRequired = true, Name = @"Card31", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card31
        {
            get { return _Card31; }
            set { _Card31 = value; }
        }
        private int _Card32;
		[global::ProtoBuf.ProtoMember(35, IsRequired = true, Name = @"Card32", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card32
        {
            get { return _Card32; }
            set { _Card32 = value; }
        }
        private int _Card33;
		[global::ProtoBuf.ProtoMember(36, IsRequired = true, Name = @"Card33", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card33
        {
            get { return _Card33; }
            set { _Card33 = value; }
        }
        private int _Card34;
		[global::ProtoBuf.ProtoMember(37, IsRequired = true, Name = @"Card34", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card34
        {
            get { return _Card34; }
            set { _Card34 = value; }
        }
        private int _Card35;
		[global::ProtoBuf.ProtoMember(38, IsRequired = true, Name = @"Card35", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card35
        {
            get { return _Card35; }
            set { _Card35 = value; }
        }
        private int _Card36;
		[global::ProtoBuf.ProtoMember(39, IsRequired = true, Name = @"Card36", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card36
        {
            get { return _Card36; }
            set { _Card36 = value; }
        }
        private int _Card37;
		[global::ProtoBuf.ProtoMember(40, IsRequired = true, Name = @"Card37", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card37
        {
            get { return _Card37; }
            set { _Card37 = value; }
        }
        private int _Card38;
		[global::ProtoBuf.ProtoMember(41, IsRequired = true, Name = @"Card38", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card38
        {
            get { return _Card38; }
            set { _Card38 = value; }
        }
        private int _Card39;
		[global::ProtoBuf.ProtoMember(42, IsRequired = true, Name = @"Card39", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card39
        {
            get { return _Card39; }
            set { _Card39 = value; }
        }
        private int _Card40;
		[global::ProtoBuf.ProtoMember(43, IsRequired = true, Name = @"Card40", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card40
        {
            get { return _Card40; }
            set { _Card40 = value; }
        }
        private int _Card41;
		[global::ProtoBuf.ProtoMember(44, IsRequired = true, Name = @"Card41", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card41
        {
            get { return _Card41; }
            set { _Card41 = value; }
        }
        private int _Card42;
		[global::ProtoBuf.ProtoMember(45, IsRequired = true, Name = @"Card42", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card42
        {
            get { return _Card42; }
            set { _Card42 = value; }
        }
        private int _Card43;
		[global::ProtoBuf.ProtoMember(46, IsRequired = true, Name = @"Card43", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card43
        {
            get { return _Card43; }
            set { _Card43 = value; }
        }
        private int _Card44;
		[global::ProtoBuf.ProtoMember(47, IsRequired = true, Name = @"Card44", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card44
        {
            get { return _Card44; }
            set { _Card44 = value; }
        }
        private int _Card45;
		[global::ProtoBuf.ProtoMember(48, IsRequired = true, Name = @"Card45", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card45
        {
            get { return _Card45; }
            set { _Card45 = value; }
        }
        private int _Card46;
		[global::ProtoBuf.ProtoMember(49, IsRequired = true, Name = @"Card46", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card46
        {
            get { return _Card46; }
            set { _Card46 = value; }
        }
        private int _Card47;
		[global::ProtoBuf.ProtoMember(50, IsRequired = true, Name = @"Card47", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card47
        {
            get { return _Card47; }
            set { _Card47 = value; }
        }
        private int _Card48;
		[global::ProtoBuf.ProtoMember(51, IsRequired = true, Name = @"Card48", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card48
        {
            get { return _Card48; }
            set { _Card48 = value; }
        }
        private int _Card49;
		[global::ProtoBuf.ProtoMember(52, IsRequired = true, Name = @"Card49", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card49
        {
            get { return _Card49; }
            set { _Card49 = value; }
        }
        private int _Card50;
		/// <summary>
		/// Card50 closes the block at tag 53, the highest tag in this class; a field added after it
		/// needs tag 54 or another tag not yet used here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(53, IsRequired = true, Name = @"Card50", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Card50
        {
            get { return _Card50; }
            set { _Card50 = value; }
        }
		/// <summary>
		/// Returning null gives protobuf-net no extension store for this object. Fields read with a
		/// tag this class does not declare are therefore not kept, and they are absent if the
		/// object is written back out. The same one-line body appears in every contract class
		/// below.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
    }

}

namespace pridalin
{
    /// <summary>
    /// Companion class paired by name with DeckConfig; it has no instance members and only carries
    /// the static dictionary below.
    /// </summary>
    public class DeckConfig_ValidateInfo
	{
		/// <summary>
		/// Static, so one dictionary is shared by every user of this class and starts empty.
		/// Dictionary does no locking of its own, so writers on more than one thread must
		/// coordinate among themselves. Adding a key already present with Add throws, while
		/// assigning through the indexer replaces the old value.
		/// </summary>
		public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
    /// <summary>
    /// A small row with three int fields on tags 1 to 3 and two string fields on tags 4 and 5.
    /// Position and DeckId are plain ints, and nothing in the contract checks their ranges.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeckSystemRecommendConfig")]
    public class DeckSystemRecommendConfig : global::ProtoBuf.IExtensible
    {
        private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Position;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Position
        {
            get { return _Position; }
            set { _Position = value; }
        }
        private int _DeckId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"DeckId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DeckId
        {
            get { return _DeckId; }
            set { _DeckId = value; }
        }
        private string _Name;
		/// <summary>
		/// DataFormat.Default on a string writes it as a length-prefixed UTF-8 byte sequence, so an
		/// empty string costs only its tag byte and a zero length byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Icon;
		/// <summary>
		/// Icon uses the same string encoding as Name; the value is stored as given, with no check
		/// of its content.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
    }

}

namespace pridalin
{
    /// <summary>
    /// Companion of DeckSystemRecommendConfig, with the same shape as the other ValidateInfo
    /// classes: one static dictionary and no instance state.
    /// </summary>
    public class DeckSystemRecommendConfig_ValidateInfo
	{
		/// <summary>
		/// Each companion owns a separate dictionary, so entries added here do not show up under
		/// any other config type.
		/// </summary>
		public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
    /// <summary>
    /// The smallest populated contract here, with ID at tag 1 and SE_ID at tag 2. Both are plain
    /// ints written as varints even when they are 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DefaultSE_Config")]
    public class DefaultSE_Config : global::ProtoBuf.IExtensible
    {
        private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _SE_ID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"SE_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SE_ID
        {
            get { return _SE_ID; }
            set { _SE_ID = value; }
        }
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
    }

}

namespace pridalin
{
    public class DefaultSE_Config_ValidateInfo
	{
		/// <summary>
		/// Its own static instance, separate from the other companions and empty at start.
		/// </summary>
		public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
    /// <summary>
    /// The widest of the smaller rows, with thirteen members on the contiguous tags 1 to 13. Ints
    /// and strings are mixed, and each attribute carries the DataFormat for its own property's
    /// type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DepositConfig")]
    public class DepositConfig : global::ProtoBuf.IExtensible
    {
        private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _OneStoreProductID;
		/// <summary>
		/// The three string members ending in ProductID or ProductId take tags 2, 3 and 11. Tags
		/// only need to be unique within the class; they do not have to follow property order or
		/// group related names.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"OneStoreProductID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OneStoreProductID
        {
            get { return _OneStoreProductID; }
            set { _OneStoreProductID = value; }
        }
        private string _GoogleProductID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"GoogleProductID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string GoogleProductID
        {
            get { return _GoogleProductID; }
            set { _GoogleProductID = value; }
        }
        private int _ShopCardId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"ShopCardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ShopCardId
        {
            get { return _ShopCardId; }
            set { _ShopCardId = value; }
        }
        private int _Money;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        private int _RMB;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"RMB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RMB
        {
            get { return _RMB; }
            set { _RMB = value; }
        }
        private int _monthId;
		/// <summary>
		/// monthId, type, ishot and returnnum are lowercase, unlike the rest. The Name in each
		/// attribute repeats the property name exactly, and the binary encoding uses only the tag,
		/// so the casing does not change the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"monthId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int monthId
        {
            get { return _monthId; }
            set { _monthId = value; }
        }
        private string _type;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _ishot;
		/// <summary>
		/// ishot is an int rather than a bool, so any int value is accepted and stored; nothing
		/// here limits it to 0 and 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"ishot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ishot
        {
            get { return _ishot; }
            set { _ishot = value; }
        }
        private int _returnnum;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"returnnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int returnnum
        {
            get { return _returnnum; }
            set { _returnnum = value; }
        }
        private string _iosProductId;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"iosProductId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string iosProductId
        {
            get { return _iosProductId; }
            set { _iosProductId = value; }
        }
        private string _EMATag;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"EMATag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string EMATag
        {
            get { return _EMATag; }
            set { _EMATag = value; }
        }
        private int _firstRMB;
		/// <summary>
		/// firstRMB at tag 13 is the last member. RMB at tag 6 is a separate field, and this class
		/// never derives one from the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"firstRMB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int firstRMB
        {
            get { return _firstRMB; }
            set { _firstRMB = value; }
        }
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
    }

}

namespace pridalin
{
    public class DepositConfig_ValidateInfo
	{
		/// <summary>
		/// Another separate, initially empty dictionary, this one paired with DepositConfig by
		/// name.
		/// </summary>
		public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
    /// <summary>
    /// Four int fields on tags 1 to 4. As elsewhere, the setters take any int, so Day and CanBuyDay
    /// can hold zero or negative values without complaint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DepositMonthConfig")]
    public class DepositMonthConfig : global::ProtoBuf.IExtensible
    {
        private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Day;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Day
        {
            get { return _Day; }
            set { _Day = value; }
        }
        private int _CanBuyDay;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"CanBuyDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CanBuyDay
        {
            get { return _CanBuyDay; }
            set { _CanBuyDay = value; }
        }
        private int _RMB;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"RMB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RMB
        {
            get { return _RMB; }
            set { _RMB = value; }
        }
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
    }

}

namespace pridalin
{
    public class DepositMonthConfig_ValidateInfo
	{
		/// <summary>
		/// Paired with DepositMonthConfig; like its siblings it starts empty and is reached only
		/// through the class name.
		/// </summary>
		public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}

namespace tcgData
{
    /// <summary>
    /// Declares no members, so an instance encodes to zero bytes. When reading, no field in the
    /// input has a matching tag, and with the null extension object below those fields are dropped.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DrawCountConfig")]
    public class DrawCountConfig : global::ProtoBuf.IExtensible
    {
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
    }

}

namespace pridalin
{
    /// <summary>
    /// Pairs with DrawCountConfig. The companion exists even though the contract has no fields, so
    /// each config type here has a matching _ValidateInfo class.
    /// </summary>
    public class DrawCountConfig_ValidateInfo
	{
		/// <summary>
		/// Last of the companion dictionaries, empty at start like the rest.
		/// </summary>
		public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
