/*
 * Declares protocol-buffer record contracts for configuration tables: elite stage purchases, gold
 * and vitality purchases, cards, card replacements and challenge quests. Each contract is a set of
 * properties over private backing fields, and protobuf-net reads and writes those properties by
 * the field numbers in their ProtoMember attributes. Each contract is paired with a _ValidateInfo
 * class in the pridalin namespace that holds a static string-to-string dictionary. That dictionary
 * starts empty and belongs to the process, not to any record. The contracts have no logic: getters
 * and setters pass values straight through, and each GetExtensionObject returns null.
 */
namespace pridalin
{
	/// <summary>
	/// Holds one dictionary shared by every user of this type in the process. The static
	/// initializer runs before the class is first touched, so readers never see it null unless
	/// someone assigns null to it.
	/// </summary>
	public class BuffConfig_ValidateInfo
	{
	   /// <summary>
	   /// The field is public and not readonly, so any caller can add entries or swap in a
	   /// different dictionary. Dictionary does not support concurrent writes, so writes from
	   /// several threads need outside locking.
	   /// </summary>
	   public static System.Collections.Generic.Dictionary<string,string> m_validateDefine = new System.Collections.Generic.Dictionary<string,string>();
	}
}
namespace tcgData
{
  /// <summary>
  /// protobuf-net maps members by the numbers in ProtoMember, not by property name or declaration
  /// order. Renumbering a member breaks reading of data written earlier, while renaming only
  /// changes the contract label. Serializable lets field-based serializers copy the private backing
  /// fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyEliteStageConfig")]
  public class BuyEliteStageConfig : global::ProtoBuf.IExtensible  
  {

		// 精英副本id
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int ID
	  {
	    get{ return _ID;}
	    set{ _ID = value;}
	  }
			/// <summary>
			/// Field-based serializers copy this backing field. protobuf-net goes through the ID
			/// property, whose attribute carries the member number.
			/// </summary>
			private int _ID;
		// 购买需要的钻石
	  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Cost
	  {
	    get{ return _Cost;}
	    set{ _Cost = value;}
	  }
			private int _Cost;
	  /// <summary>
	  /// Returning null even when createIfMissing is true gives protobuf-net nowhere to keep fields
	  /// with numbers this contract lacks. Such fields are skipped on read and are gone when the
	  /// record is written again.
	  /// </summary>
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  { return null; }
  }
}
namespace pridalin
{
	/// <summary>
	/// Has the same shape as the other _ValidateInfo classes, but its static field is a separate
	/// dictionary. Entries added here do not appear under any other contract.
	/// </summary>
	public class BuyEliteStageConfig_ValidateInfo
	{
	   public static System.Collections.Generic.Dictionary<string,string> m_validateDefine = new System.Collections.Generic.Dictionary<string,string>();
	}
}
namespace tcgData
{
  /// <summary>
  /// Holds four required varint ints. With IsRequired set, protobuf-net writes each value even when
  /// it is zero, so a record with ID 1 and the rest 0 still emits the tags 0x08, 0x10, 0x18 and
  /// 0x20, each followed by its value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyGoldConfig")]
  public class BuyGoldConfig : global::ProtoBuf.IExtensible  
  {

		// 编号
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int ID
	  {
	    get{ return _ID;}
	    set{ _ID = value;}
	  }
			private int _ID;
		// 需要的钻石
	  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Rmb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Rmb
	  {
	    get{ return _Rmb;}
	    set{ _Rmb = value;}
	  }
			private int _Rmb;
		// 获得的金币
	  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Gold
	  {
	    get{ return _Gold;}
	    set{ _Gold = value;}
	  }
			private int _Gold;
		// 购买类型 1是普通，2是钻石
	  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int type
	  {
	    get{ return _type;}
	    set{ _type = value;}
	  }
			/// <summary>
			/// The setter accepts any int, including values other than the two kinds named above.
			/// No check happens here, so an unexpected number passes through serialization
			/// unchanged.
			/// </summary>
			private int _type;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  { return null; }
  }
}
namespace pridalin
{
	public class BuyGoldConfig_ValidateInfo
	{
	   public static System.Collections.Generic.Dictionary<string,string> m_validateDefine = new System.Collections.Generic.Dictionary<string,string>();
	}
}
namespace tcgData
{
  /// <summary>
  /// Has the same member numbers and wire types as BuyEliteStageConfig, two required varints at
  /// fields 1 and 2. Bytes written from one therefore decode into the other without error.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyVitalityConfig")]
  public class BuyVitalityConfig : global::ProtoBuf.IExtensible  
  {

		// ID
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int ID
	  {
	    get{ return _ID;}
	    set{ _ID = value;}
	  }
			private int _ID;
		// 购买需要钻石
	  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Cost
	  {
	    get{ return _Cost;}
	    set{ _Cost = value;}
	  }
			private int _Cost;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  { return null; }
  }
}
namespace pridalin
{
	/// <summary>
	/// Gets its own static dictionary, initialized empty and separate from the other contracts'
	/// dictionaries.
	/// </summary>
	public class BuyVitalityConfig_ValidateInfo
	{
	   public static System.Collections.Generic.Dictionary<string,string> m_validateDefine = new System.Collections.Generic.Dictionary<string,string>();
	}
}
namespace tcgData
{
  /// <summary>
  /// Has forty-nine members numbered 1 through 49 with no gaps. Six are strings (Name, atlas,
  /// MakeSource, GiantMonResName, RuleText, Painter), which are written length-prefixed as UTF-8.
  /// The other forty-three are varint ints. Fields 1 to 15 take a one-byte tag and fields 16 to 49
  /// take two.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardConfig")]
  public class CardConfig : global::ProtoBuf.IExtensible  
  {

		// 卡片ID,只推荐使用100000及以下的ID号
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int ID
	  {
	    get{ return _ID;}
	    set{ _ID = value;}
	  }
			/// <summary>
			/// TwosComplement writes a plain varint. An ID up to 127 costs one byte after its tag,
			/// 100000 costs three bytes, and any negative value costs ten.
			/// </summary>
			private int _ID;
		// 卡片名
	  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string Name
	  {
	    get{ return _Name;}
	    set{ _Name = value;}
	  }
			/// <summary>
			/// Uses wire type 2: tag 0x12, then the byte length as a varint, then the UTF-8 bytes.
			/// A three-letter ASCII name costs 5 bytes in total, and most Chinese characters take
			/// three bytes each.
			/// </summary>
			private string _Name;
		// 卡片消费
	  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Cost
	  {
	    get{ return _Cost;}
	    set{ _Cost = value;}
	  }
			private int _Cost;
		// 攻击力
	  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Atk
	  {
	    get{ return _Atk;}
	    set{ _Atk = value;}
	  }
			private int _Atk;
		// 血量
	  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Def
	  {
	    get{ return _Def;}
	    set{ _Def = value;}
	  }
			private int _Def;
		// 卡片图片
	  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Pic
	  {
	    get{ return _Pic;}
	    set{ _Pic = value;}
	  }
			private int _Pic;
		// 卡牌图集,cards_atlas
	  [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"atlas", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string atlas
	  {
	    get{ return _atlas;}
	    set{ _atlas = value;}
	  }
			private string _atlas;
		// 大卡图片ID
	  [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"PicID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int PicID
	  {
	    get{ return _PicID;}
	    set{ _PicID = value;}
	  }
			private int _PicID;
		// 1为测试卡片（在同服模式下有效，正式服关闭）
	  [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"TestCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int TestCard
	  {
	    get{ return _TestCard;}
	    set{ _TestCard = value;}
	  }
			/// <summary>
			/// Stored as an int rather than a bool, so values other than 0 and 1 survive a round
			/// trip. This class gives those values no meaning.
			/// </summary>
			private int _TestCard;
		// 可以免费获得
	  [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Free", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Free
	  {
	    get{ return _Free;}
	    set{ _Free = value;}
	  }
			private int _Free;
		// 是否可以制作
	  [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Make", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Make
	  {
	    get{ return _Make;}
	    set{ _Make = value;}
	  }
			private int _Make;
		// 是否可以制作
	  [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"MakeSource", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string MakeSource
	  {
	    get{ return _MakeSource;}
	    set{ _MakeSource = value;}
	  }
			private string _MakeSource;
		// 稀有度
	  [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Rare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Rare
	  {
	    get{ return _Rare;}
	    set{ _Rare = value;}
	  }
			private int _Rare;
		// 卡片的系列
	  [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Series", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Series
	  {
	    get{ return _Series;}
	    set{ _Series = value;}
	  }
			private int _Series;
		// 卡片的种族
	  [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Alignment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Alignment
	  {
	    get{ return _Alignment;}
	    set{ _Alignment = value;}
	  }
			private int _Alignment;
		// 男女
	  [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Sex
	  {
	    get{ return _Sex;}
	    set{ _Sex = value;}
	  }
			/// <summary>
			/// Sex is field 16, the first member whose tag needs two varint bytes: (16 &lt;&lt; 3)
			/// | 0 = 128, written as 0x80 0x01.
			/// </summary>
			private int _Sex;
		/// <summary>
		/// Required varint at field 17, with tag 136 written as 0x88 0x01. Nothing in this class
		/// gives the stored int any further meaning.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"owner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int owner
	  {
	    get{ return _owner;}
	    set{ _owner = value;}
	  }
			private int _owner;
		// 卡片的种族1 - 1
	  [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Race1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Race1
	  {
	    get{ return _Race1;}
	    set{ _Race1 = value;}
	  }
			private int _Race1;
		// 卡片的种族2,没有是0
	  [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"Race2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Race2
	  {
	    get{ return _Race2;}
	    set{ _Race2 = value;}
	  }
			private int _Race2;
		// 大怪兽图片资源名,需兼容99.比如一个卡牌的名称为eme_019，那么GiantMonResName为：eme_019，GiantMonPrefabResName为eme_019
	  [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"GiantMonResName", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string GiantMonResName
	  {
	    get{ return _GiantMonResName;}
	    set{ _GiantMonResName = value;}
	  }
			private string _GiantMonResName;
		// 大怪兽入场特效ID
	  [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"GiantMonCallEffectID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int GiantMonCallEffectID
	  {
	    get{ return _GiantMonCallEffectID;}
	    set{ _GiantMonCallEffectID = value;}
	  }
			private int _GiantMonCallEffectID;
		// 卡牌类型，1代表随从卡，2代表法术卡。法术卡只能是技能目标类型的（1,2,3我方英雄,我方生物，敌方英雄，敌方生物，4所有生物，5所有目标）
	  [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"CardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int CardType
	  {
	    get{ return _CardType;}
	    set{ _CardType = value;}
	  }
			/// <summary>
			/// The class does not check this raw int against the listed card kinds. An out-of-range
			/// number loads and saves like any other.
			/// </summary>
			private int _CardType;
		// 卡牌模式，1--常规随从卡，2--常规技能卡，3--常规随从卡设置1的意义，4--起始手牌设置1的意义，其他设置为0
	  [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"CardMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int CardMode
	  {
	    get{ return _CardMode;}
	    set{ _CardMode = value;}
	  }
			private int _CardMode;
		// 卡牌目标类型，0为无目标。目标为玩家的，0位基于玩家方，1为敌方玩家，2为自己玩家；目标为随从的，0为基于所有地方随从，1为基于敌方随从，2为基于自己方随从，3为卡牌自己
	  [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"Target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Target
	  {
	    get{ return _Target;}
	    set{ _Target = value;}
	  }
			private int _Target;
		// 卡牌特定目标类型，0为无限制，1为种族1相同，2为种族2相同，3为系列相同，等于4为战败状态中，大于4为种族相同的种类（具体对应表参照卡牌规则-攻击说明）
	  [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"TargetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int TargetType
	  {
	    get{ return _TargetType;}
	    set{ _TargetType = value;}
	  }
			private int _TargetType;
		// 卡牌能否选中特定种族，1为可以选中种族1随从，2为可以选中种族2随从，默认都为1
	  [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"ReserveTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int ReserveTarget
	  {
	    get{ return _ReserveTarget;}
	    set{ _ReserveTarget = value;}
	  }
			private int _ReserveTarget;
		// 卡牌的说明，方便阅读使用，无实际逻辑影响
	  [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"RuleText", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string RuleText
	  {
	    get{ return _RuleText;}
	    set{ _RuleText = value;}
	  }
			/// <summary>
			/// Because the field is required, an empty rule text is still written: tag (27 &lt;&lt;
			/// 3) | 2 = 218 (bytes 0xDA 0x01), then a zero length byte, three bytes in all.
			/// </summary>
			private string _RuleText;
		// 卡牌自带的光环ID，光环指的是永续性多重效果的机制集合，其他乱七八糟的全部机制最后统一用光环处理，卡牌ID，buff，技能，光环机制处理的是同一个模块。无法用上述办法处理的，通过在卡牌上配置光环ID来实现
	  [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"Aura", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Aura
	  {
	    get{ return _Aura;}
	    set{ _Aura = value;}
	  }
			private int _Aura;
		// 卡牌自带buff，技能，表中填入：buffid,技能id,效果id, 后面几个依次类推
	  [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"Buff1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Buff1
	  {
	    get{ return _Buff1;}
	    set{ _Buff1 = value;}
	  }
			private int _Buff1;
		/// <summary>
		/// Buff1 to Buff7 are seven separate fields, numbers 29 to 35, not a repeated field. An
		/// eighth slot would need a new property with an unused number, 50 or higher, because 36 to
		/// 49 are already taken.
		/// </summary>
		[global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"Buff2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Buff2
	  {
	    get{ return _Buff2;}
	    set{ _Buff2 = value;}
	  }
			private int _Buff2;
		[global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"Buff3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Buff3
	  {
	    get{ return _Buff3;}
	    set{ _Buff3 = value;}
	  }
			private int _Buff3;
		[global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"Buff4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Buff4
	  {
	    get{ return _Buff4;}
	    set{ _Buff4 = value;}
	  }
			private int _Buff4;
		[global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"Buff5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Buff5
	  {
	    get{ return _Buff5;}
	    set{ _Buff5 = value;}
	  }
			private int _Buff5;
		[global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"Buff6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Buff6
	  {
	    get{ return _Buff6;}
	    set{ _Buff6 = value;}
	  }
			private int _Buff6;
		[global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"Buff7", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Buff7
	  {
	    get{ return _Buff7;}
	    set{ _Buff7 = value;}
	  }
			private int _Buff7;
		// 卡牌分解后的资源类型1，1为原材料，2为遗产碎片
	  [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"Sell_Resource1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Sell_Resource1
	  {
	    get{ return _Sell_Resource1;}
	    set{ _Sell_Resource1 = value;}
	  }
			/// <summary>
			/// Resource kinds and amounts come in pairs at consecutive numbers: 36/37 and 38/39 for
			/// breaking down a card, 40/41 and 42/43 for making one. Editing one side of a pair
			/// without the other misaligns kind and amount.
			/// </summary>
			private int _Sell_Resource1;
		// 卡牌分解后的资源数量1
	  [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"Sell_Resource1_Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Sell_Resource1_Price
	  {
	    get{ return _Sell_Resource1_Price;}
	    set{ _Sell_Resource1_Price = value;}
	  }
			private int _Sell_Resource1_Price;
		// 卡牌分解后的资源类型2，1为原材料，2为遗产碎片
	  [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"Sell_Resource2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Sell_Resource2
	  {
	    get{ return _Sell_Resource2;}
	    set{ _Sell_Resource2 = value;}
	  }
			private int _Sell_Resource2;
		// 卡牌分解后的资源数量2
	  [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"Sell_Resource2_Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Sell_Resource2_Price
	  {
	    get{ return _Sell_Resource2_Price;}
	    set{ _Sell_Resource2_Price = value;}
	  }
			private int _Sell_Resource2_Price;
		// 卡牌制作需要的资源类型1
	  [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"Make_Resource1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Make_Resource1
	  {
	    get{ return _Make_Resource1;}
	    set{ _Make_Resource1 = value;}
	  }
			private int _Make_Resource1;
		// 卡牌制作需要的资源数量1
	  [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"Make_Resource1_Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Make_Resource1_Price
	  {
	    get{ return _Make_Resource1_Price;}
	    set{ _Make_Resource1_Price = value;}
	  }
			private int _Make_Resource1_Price;
		// 卡牌制作需要的资源类型2
	  [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name=@"Make_Resource2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Make_Resource2
	  {
	    get{ return _Make_Resource2;}
	    set{ _Make_Resource2 = value;}
	  }
			private int _Make_Resource2;
		// 卡牌制作需要的资源数量2
	  [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name=@"Make_Resource2_Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Make_Resource2_Price
	  {
	    get{ return _Make_Resource2_Price;}
	    set{ _Make_Resource2_Price = value;}
	  }
			private int _Make_Resource2_Price;
		// 商店碎片id
	  [global::ProtoBuf.ProtoMember(44, IsRequired = true, Name=@"Frag_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Frag_ID
	  {
	    get{ return _Frag_ID;}
	    set{ _Frag_ID = value;}
	  }
			/// <summary>
			/// Carries a shop fragment id, paired with its count in Frag_Num at field 45. The two
			/// are not tied together in code.
			/// </summary>
			private int _Frag_ID;
		// 商店碎片数量
	  [global::ProtoBuf.ProtoMember(45, IsRequired = true, Name=@"Frag_Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Frag_Num
	  {
	    get{ return _Frag_Num;}
	    set{ _Frag_Num = value;}
	  }
			private int _Frag_Num;
		[global::ProtoBuf.ProtoMember(46, IsRequired = true, Name=@"Arena_Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Arena_Type
	  {
	    get{ return _Arena_Type;}
	    set{ _Arena_Type = value;}
	  }
			/// <summary>
			/// Required varint at field 46. It has no stated range and is kept exactly as loaded.
			/// </summary>
			private int _Arena_Type;
		[global::ProtoBuf.ProtoMember(47, IsRequired = true, Name=@"Painter", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string Painter
	  {
	    get{ return _Painter;}
	    set{ _Painter = value;}
	  }
			/// <summary>
			/// Required string at field 47, with tag (47 &lt;&lt; 3) | 2 = 378 written as 0xFA 0x02
			/// before the length and bytes.
			/// </summary>
			private string _Painter;
		// 基础卡牌表ID属性，对应的基础卡牌表ID，如果本表为基础卡，此处填写自己的卡牌ID
	  [global::ProtoBuf.ProtoMember(48, IsRequired = true, Name=@"BaseID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int BaseID
	  {
	    get{ return _BaseID;}
	    set{ _BaseID = value;}
	  }
			/// <summary>
			/// No code here links BaseID to ID. A base card with ID 5 simply stores 5 in both, and
			/// nothing in this class checks that they match.
			/// </summary>
			private int _BaseID;
		// 卡牌ID+1，表示卡牌大类，具体方便搜索和对接传卡牌ID，即为出生卡大类卡牌
	  [global::ProtoBuf.ProtoMember(49, IsRequired = true, Name=@"MainType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int MainType
	  {
	    get{ return _MainType;}
	    set{ _MainType = value;}
	  }
			/// <summary>
			/// Stored independently of ID. No arithmetic between the two happens in this class, so
			/// MainType holds whatever value was loaded.
			/// </summary>
			private int _MainType;
	  /// <summary>
	  /// A data file that carries a field numbered 50 or higher loads into this class without
	  /// error, but that field is dropped.
	  /// </summary>
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  { return null; }
  }
}
namespace pridalin
{
	public class CardConfig_ValidateInfo
	{
	   /// <summary>
	   /// Gets its own static dictionary, initialized empty here.
	   /// </summary>
	   public static System.Collections.Generic.Dictionary<string,string> m_validateDefine = new System.Collections.Generic.Dictionary<string,string>();
	}
}
namespace tcgData
{
  /// <summary>
  /// Holds two required varints. For example, replaceId 1001 with beRreplaceId 0 encodes as 08 E9
  /// 07 10 00, and the zero is still written because the member is required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardReplace")]
  public class CardReplace : global::ProtoBuf.IExtensible  
  {

		// 需要替换的卡的ID
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"replaceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int replaceId
	  {
	    get{ return _replaceId;}
	    set{ _replaceId = value;}
	  }
			private int _replaceId;
		// 被替换的卡的ID（填出需要被替换的卡，没填则自己替换自己）
	  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"beRreplaceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int beRreplaceId
	  {
	    get{ return _beRreplaceId;}
	    set{ _beRreplaceId = value;}
	  }
			/// <summary>
			/// An unfilled value arrives as 0, the int default. This class does no substitution, so
			/// the self-replacement rule described above has to be applied by whatever reads the
			/// record.
			/// </summary>
			private int _beRreplaceId;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  { return null; }
  }
}
namespace pridalin
{
	public class CardReplace_ValidateInfo
	{
	   /// <summary>
	   /// Gets its own static dictionary, separate from the other contracts' dictionaries and empty
	   /// at start.
	   /// </summary>
	   public static System.Collections.Generic.Dictionary<string,string> m_validateDefine = new System.Collections.Generic.Dictionary<string,string>();
	}
}
namespace tcgData
{
  /// <summary>
  /// Has sixteen required members. Rewards come as four pairs, with the item at an odd number and
  /// its amount at the next even one: 9/10, 11/12, 13/14 and 15/16.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChallengeQuestConfig")]
  public class ChallengeQuestConfig : global::ProtoBuf.IExtensible  
  {

		// 挑战任务ID
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int ID
	  {
	    get{ return _ID;}
	    set{ _ID = value;}
	  }
			private int _ID;
		// 根据第几次任务配置
	  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Condition
	  {
	    get{ return _Condition;}
	    set{ _Condition = value;}
	  }
			private int _Condition;
		// 任务条件1
	  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ConditionVar1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int ConditionVar1
	  {
	    get{ return _ConditionVar1;}
	    set{ _ConditionVar1 = value;}
	  }
			private int _ConditionVar1;
		// 任务条件2
	  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ConditionVar2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int ConditionVar2
	  {
	    get{ return _ConditionVar2;}
	    set{ _ConditionVar2 = value;}
	  }
			private int _ConditionVar2;
		// 任务条件数量
	  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ConditionNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int ConditionNum
	  {
	    get{ return _ConditionNum;}
	    set{ _ConditionNum = value;}
	  }
			private int _ConditionNum;
		// 完成类型,赢(counts--大于等于，win--赢)
	  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"canFinishType", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string canFinishType
	  {
	    get{ return _canFinishType;}
	    set{ _canFinishType = value;}
	  }
			/// <summary>
			/// The string is carried as is, with no comparison or normalization here. The spelling
			/// and case of stored values must match exactly what the reading code compares against.
			/// </summary>
			private string _canFinishType;
		// 任务名
	  [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string Name
	  {
	    get{ return _Name;}
	    set{ _Name = value;}
	  }
			private string _Name;
		// 左边说明
	  [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string Comment
	  {
	    get{ return _Comment;}
	    set{ _Comment = value;}
	  }
			private string _Comment;
		// 奖励1
	  [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Reward1
	  {
	    get{ return _Reward1;}
	    set{ _Reward1 = value;}
	  }
			private int _Reward1;
		/// <summary>
		/// Holds the amount for Reward1 at field 10. Keeping each amount next to its item number is
		/// what pairs them, because no code here joins the two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int RewardNum1
	  {
	    get{ return _RewardNum1;}
	    set{ _RewardNum1 = value;}
	  }
			private int _RewardNum1;
		// 奖励2
	  [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Reward2
	  {
	    get{ return _Reward2;}
	    set{ _Reward2 = value;}
	  }
			private int _Reward2;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int RewardNum2
	  {
	    get{ return _RewardNum2;}
	    set{ _RewardNum2 = value;}
	  }
			private int _RewardNum2;
		// 奖励3
	  [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Reward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Reward3
	  {
	    get{ return _Reward3;}
	    set{ _Reward3 = value;}
	  }
			private int _Reward3;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int RewardNum3
	  {
	    get{ return _RewardNum3;}
	    set{ _RewardNum3 = value;}
	  }
			private int _RewardNum3;
		// 奖励4
	  [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Reward4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int Reward4
	  {
	    get{ return _Reward4;}
	    set{ _Reward4 = value;}
	  }
			private int _Reward4;
		/// <summary>
		/// RewardNum4 is field 16, so its tag is two bytes, 0x80 0x01, unlike fields 1 to 15 above.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"RewardNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int RewardNum4
	  {
	    get{ return _RewardNum4;}
	    set{ _RewardNum4 = value;}
	  }
			private int _RewardNum4;
	  /// <summary>
	  /// Returns null like the other contracts, so unknown quest fields are discarded on read.
	  /// </summary>
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  { return null; }
  }
}
namespace pridalin
{
	public class ChallengeQuestConfig_ValidateInfo
	{
	   /// <summary>
	   /// Gets a separate static dictionary that is empty at start. It is public and writable, like
	   /// the others.
	   /// </summary>
	   public static System.Collections.Generic.Dictionary<string,string> m_validateDefine = new System.Collections.Generic.Dictionary<string,string>();
	}
}
