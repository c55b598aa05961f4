/*
 * Collects the game's shared constants, enums and a few static lookups. The lookup methods read
 * either tables held here (STRING_COLOR, FriendRelation) or StaticData dictionaries. The
 * dictionary lookups fall back to an empty or default value when a key is absent.
 * GetSpecialIconData fills a lazily created cache for each type on that type's first request.
 * Other_Item requests skip the cache and go to StaticData.ms_itemInfoDic on every call. Several
 * enums are paired with parallel data, since COLOR_TYPE indexes STRING_COLOR and GameRate indexes
 * RateMap, so their orders must stay aligned.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class GameDefine
{
    // 通信地址
    private const string LOCAL_SERVER_NAME = "192.168.3.194";

    // 月签到次数
    public const int SIGN_COUNT_MONTH = 1;

	/// <summary>
	/// A mutable static field rather than a constant, so any code can reassign it at runtime.
	/// </summary>
	public static int VERSION = 8;

    /// <summary>
    /// 通常エリアのサイズ
    /// </summary>
    public static Vector3 VEC_BAT_AREA_POS { get { return m_vecBatAreaPos; } }
    /// <summary>
    /// Exposed only through the getter above; because Vector3 is a struct, callers receive a copy
    /// and cannot move the stored position through the property.
    /// </summary>
    static Vector3 m_vecBatAreaPos = new Vector3(0, 0, 21.0f);

    /// <summary>
    /// 獲得したサーバーのネーム
    /// </summary>
    /// <returns></returns>
    public static string GetServer()
    {
        // Together with GetPort this gives a fixed host and port; neither method reads any
        // configuration or selects between servers.
        return LOCAL_SERVER_NAME;
    }
    
    /// <summary>
    /// 獲得したサーバーのポート
    /// </summary>
    /// <returns></returns>
    public static int GetPort()
    {
        return 9111;    
    }

    /// <summary>
    /// 指定した色を取得
    /// </summary>
    /// <returns></returns>
    public static Color GetColor(COLOR_TYPE type)
    {
        // Default returned whenever the table or the text taken from it cannot produce a color.
        Color color = new Color(255.0f, 255.0f, 255.0f);
        if (STRING_COLOR == null) return color;
        if (type < 0 && type > (COLOR_TYPE)STRING_COLOR.Length) return color;

        // STRING_COLOR is indexed by the COLOR_TYPE value, and the substring starts after the
        // opening bracket so that the text passed on holds only hex digits.
        string colorStr = STRING_COLOR[(int)type].Substring(1, STRING_COLOR.Length - 3);
        // An empty result, or one longer than six characters, is not a 24-bit hex color, so the
        // default above is kept.
        if (colorStr == null || colorStr.Length <= 0 || colorStr.Length > 6) return color;

        // NGUIText.ParseColor24 reads six hex digits starting at the given offset, here 0, as red,
        // green and blue.
        color = NGUIText.ParseColor24(colorStr, 0);
        return color;
    }

    public static string GetColorStr(COLOR_TYPE type)
    {
        // Default tag used when the table is null; unlike GetColor, this method returns the
        // bracketed text itself rather than a parsed Color.
        string color = "[FFFFFF]";
        if (STRING_COLOR == null) return color;
        if (type < 0 && type > (COLOR_TYPE)STRING_COLOR.Length) return color;

        // Returns the raw bracketed entry, the form NGUI labels read as an inline color code when
        // it prefixes text.
        color = STRING_COLOR[(int)type];
        return color;
    }

    /// <summary>
    /// Entry order must follow COLOR_TYPE, because GetColor and GetColorStr both index this array
    /// with (int)type: entry 0 belongs to COLOR_GRAY and entry 8 to COLOR_DEEPRED.
    /// </summary>
    static string[] STRING_COLOR = {
        "[8F8F8F]",
        "[FFFFFF]",
        "[00BAFF]",
        "[E65AFF]",
        "[FFE036]",
        "[FF4545]",
        "[82FF35]",
        "[00FF00]",
        "[FF0000]"
    };

    /// <summary>
    /// Pairs an atlas name with a sprite name behind IAtlasSpriteName; the fields are public so
    /// that GetSpecialIconData can fill them directly before handing the value out.
    /// </summary>
    public struct SpecialIconData : IAtlasSpriteName
    {
        public string m_strAtlasName;

        public string AtlasName
        {
            get { return m_strAtlasName; }
        }

        public string m_strIconName;

        public string SpriteName
        {
            get { return m_strIconName; }
        }
    }

    /// <summary>
    /// Lets icon data from different sources be handled alike by exposing only the atlas and sprite
    /// names, both read-only.
    /// </summary>
    public interface IAtlasSpriteName
    {
        string AtlasName
        {
            get;
        }

        string SpriteName
        {
            get;
        }
    }

    /// <summary>
    /// RMB, GOLD and TICKET also serve as item ids in SpecialItems. Other_Item tells
    /// GetSpecialIconData to look the icon up by item id. ROLL takes the next value, 1001, and has
    /// no case in GetSpecialIconData's switch.
    /// </summary>
    public enum SpecialIconType
    {
        RMB = 1,
        GOLD = 2,
        TICKET = 3,
        Vitality = 8,

        Other_Item = 1000,
        ROLL,
    }

    /// <summary>
    /// Bundles a cost kind with its price and an item id carried alongside.
    /// </summary>
    public struct SpecialCostInfo
    {
        public SpecialIconType costType;
        public int nItemID; //costType==itemTicket
        public int nPrice;
    }

    /// <summary>
    /// Lazily created by GetSpecialIconData and then filled one type at a time; each entry is built
    /// once and reused for every later request of that type.
    /// </summary>
    static Dictionary<SpecialIconType, SpecialIconData> m_staDicSpecialData = null;

    public static ItemInfo[] SpecialItems
    {
        get
        {
            // A fresh array of five new ItemInfo objects is built on every read, so changes a
            // caller makes to one result do not reach the next. The first three ids come from
            // SpecialIconType, while 100 and 101 are plain literals.
            ItemInfo[] ret = { new ItemInfo((int)SpecialIconType.RMB,
			                                "SpeItem_Name_1",
                                            "ItemAtlas2",
                                            "title_1",
                                            "SpeItem_Name_1",
										    ItemInfo.ITEM_TYPE.Currency),
                               new ItemInfo((int)SpecialIconType.GOLD,
			                                "SpeItem_Name_2",
                                            "ItemAtlas2",
                                            "title_2",
                                            "SpcItem_Comment_2",
										    ItemInfo.ITEM_TYPE.Currency),
			                   new ItemInfo((int)SpecialIconType.TICKET,
			                                "SpeItem_Name_3",
                                            "ItemAtlas2",
                                            "title_0",
											string.Empty,
										    ItemInfo.ITEM_TYPE.Currency),
							   new ItemInfo(100,
							                "SpeItem_Name_100",
											"ItemAtlas2",
											"Exp",
											"SpcItem_Comment_100",
											ItemInfo.ITEM_TYPE.Currency),
							   new ItemInfo(101,
							                "SpeItem_Name_101",
											"ItemAtlas2",
											"AP",
											string.Empty, 
											ItemInfo.ITEM_TYPE.Currency) };
            return ret;
        }
    }
    /// <summary>
    /// Favor shares the value 3 with SpecialIconType.TICKET, but the two are distinct enum types
    /// and need an explicit cast to compare.
    /// </summary>
    public enum ESpecialItem
    {
        Favor = 3,
    }

    public static SpecialIconData GetSpecialIconData(SpecialIconType type, int nItemID = 0)
    {
        // Starts with empty names. It is returned unchanged when nothing can be found, and it is
        // also the scratch value that the switch below fills before caching.
        SpecialIconData emptyData;
        emptyData.m_strAtlasName = string.Empty;
        emptyData.m_strIconName = string.Empty;

        // Created on first use, so the cache exists before either branch below runs.
        if (m_staDicSpecialData == null) m_staDicSpecialData = new Dictionary<SpecialIconType, SpecialIconData>();

        if (type == SpecialIconType.Other_Item)
        {
            // An Other_Item request without an item id cannot be resolved, so it yields the empty
            // names.
            if (nItemID == 0) return emptyData;

            ItemInfo itemData = null;
            // Per-item icons are read from StaticData.ms_itemInfoDic on every call and never
            // stored in the cache; an id missing from that dictionary gives the empty names.
            StaticData.ms_itemInfoDic.TryGetValue(nItemID, out itemData);
            if (itemData == null) return emptyData;

            emptyData.m_strAtlasName = itemData.strAtlas;
            emptyData.m_strIconName = itemData.strIcon;
            return emptyData;
        }

        // The first request for a type builds its entry. A type without a case below, such as
        // ROLL, is stored with empty names, and later calls return that same empty data.
        if (!m_staDicSpecialData.ContainsKey(type))
        {
            switch (type)
            {
                case SpecialIconType.RMB:
                    emptyData.m_strAtlasName = "ItemAtlas2";
                    emptyData.m_strIconName = "02";
                    break;

                // For example GOLD resolves to atlas CardBuild with sprite title_2, so the first
                // GOLD call stores that pair and every later call returns it from the cache.
                case SpecialIconType.GOLD:
                    emptyData.m_strAtlasName = "CardBuild";
                    emptyData.m_strIconName = "title_2";
                    break;

                case SpecialIconType.TICKET:
                    emptyData.m_strAtlasName = "CardBuild";
					emptyData.m_strIconName = "title_0";
                    break;
                    
                case SpecialIconType.Vitality:
                    emptyData.m_strAtlasName = "SmallIcon";
                    emptyData.m_strIconName = "Gift_2";
                    break;
            }
            m_staDicSpecialData[type] = emptyData;
        }
        // Returns a copy of the cached struct, so callers cannot change what is stored for the
        // type.
        return m_staDicSpecialData[type];

    }

    public static string GetUserStatusStr(UserStatus status)
    {
        string statusStr = string.Empty;
        UserStatusInfo statusInfo = null;
        // A status missing from ms_dicUserStatusInfo leaves statusInfo null, and the method then
        // returns an empty string.
        StaticData.ms_dicUserStatusInfo.TryGetValue(status, out statusInfo);
        if (statusInfo != null) statusStr = statusInfo.strContent;
        return statusStr;
    }

    public static bool GetUserStatusChallenge(UserStatus status)
    {
        bool canChallenge = false;
        UserStatusInfo statusInfo = null;
        // Statuses missing from ms_dicUserStatusInfo count as not challengeable.
        StaticData.ms_dicUserStatusInfo.TryGetValue(status, out statusInfo);
        if (statusInfo != null) canChallenge = statusInfo.bIsCanChallenge;
        return canChallenge;
    }

    public static string GetFriendRelation(int relation)
    {
        // Unknown relation codes fall back to the text under key 0, so key 0 must stay in
        // FriendRelation or this line throws KeyNotFoundException.
        if (FriendRelation.ContainsKey(relation)) return FriendRelation[relation];
        return FriendRelation[0];
    }

    public static Shader NGUI_SHADER_COLOR_ALPHA_SPLIT
    {
        // Each of these shader properties searches by name on every access and caches nothing;
        // Shader.Find yields null when no shader of that name is available.
        get { return Shader.Find("Unlit/Transparent Colored SplitAlpha"); }
    }

    public static Shader NGUI_SHADER_COLOR
    {
        get { return Shader.Find("Unlit/Transparent Colored"); }
    }

    public static Shader SHADER_DEFAULT_BLENDCOLOR
    {
        get { return Shader.Find("UI/Default-BlendColor"); }
    }

    public static Shader SHADER_DEFAULT_BLENDCOLOR_ALPHA_SPLIT
    {
        get { return Shader.Find("UI/Default-BlendColor AlphaSplit"); }
    }

    public static Shader SHADER_SPRITES_DEFAULT
    {
        get { return Shader.Find("Sprites/Default"); }
    }

    public static Shader SHADER_SPRITES_DEFAULT_ALPHA_SPLIT
    {
        get { return Shader.Find("Sprites/Default AlphaSplit"); }
    }

    public enum TALKUI_DEFLECTION
    {
        NORMALLY,   //正面
        HORIZONTALLY,   //水平
        VERTICALLY, //垂直
        BOTH        //水平垂直
    }

    /// <summary>
    /// ゲームの状態
    /// </summary>
    public enum GAME_STATUS
    {
        GAME_STA_NONE = 0,      //作成しただけの状態
        GAME_STA_LOGIN,         //ログイン時(オフライン)
        GAME_STA_GAME,          //ゲーム時(オンライン)
        GAME_STA_BATTLE         //バトル時
    }

    /// <summary>
    /// バトル時の状態
    /// </summary>
    public enum BATTLE_STATUS
    {
        BAT_STA_NONE = 0,              //バトル前
        BAT_STA_INTO,                  //バトルに開始するまでの演出中
        BAT_STA_DEAL,                  //配牌中
        BAT_STA_DEAL_END,              //配牌終了中
        BAT_STA_EMBATTLE,              //陣形選択中
        BAT_STA_EMBATTLE_SEL_TARGET,   //ターゲット選択中
        BAT_STA_EMBATTLE_LOCK,         //陣形選択終了後
        BAT_STA_EMBATTLE_END,          //陣形配置が終了
        BAT_STA_PLAY_RECORD,           //バトル中(戦闘録画の再生を行ってる)
        BAT_STA_END                    //ゲーム終了時
    };

    public enum SERIES
    {
        SERIES_OCCUPATION = 0,    //魔皇物語
        SERIES_CAMELOT = 1,         //Camelot 
    };

    public enum PLAYER_TYPE
    {
        HERO = 0,
        PLAYER = 1,
        NPC = 2,
    }

    /// <summary>
    /// バトル発生事件
    /// </summary>
    public enum BATTLE_EVENT
    {
        /// <summary>
        /// Each value equals the BATTLE_EVENT_TYPE member of the same name, so a cast between the
        /// two enums keeps the name.
        /// </summary>
        BATTLE_EVENT_ATTACK = 1,              //ダメージ
        BATTLE_EVENT_END = 2,                 //終了
        BATTLE_EVENT_OPEN = 4,                //公開
        BATTLE_EVENT_OPEN_EFFECT = 5,         //公開時の効果
        BATTLE_EVENT_ATTACK_EFFECT = 6,       //攻撃時効果
        BATTLE_EVENT_ROUND_END = 7,           //ターン終了時
        BATTLE_EVENT_DEAD = 8,                //死亡時
    }

    /// <summary>
    /// バトル発生事件の種類
    /// </summary>
    public enum BATTLE_EVENT_TYPE
    {
        /// <summary>
        /// Extends BATTLE_EVENT with the values 0, 3, 9, 10, 14 and 15; the values 11 to 13 have no
        /// name.
        /// </summary>
        BATTLE_EVENT_NONE = 0,                //未選択
        BATTLE_EVENT_ATTACK = 1,              //ダメージ
        BATTLE_EVENT_END = 2,                 //終了
        BATTLE_EVENT_NORMAL = 3,
        BATTLE_EVENT_OPEN = 4,                //公開
        BATTLE_EVENT_OPEN_EFFECT = 5,         //公開時の効果
        BATTLE_EVENT_ATTACK_EFFECT = 6,       //攻撃時効果
        BATTLE_EVENT_ROUND_END = 7,           //ターン終了時
        BATTLE_EVENT_DEAD = 8,                //死亡時
        BATTLE_EVENT_INJURED = 9,             //ダメージを受ける時
        BATTLE_EVENT_TREAT = 10,              //回復
        BATTLE_EVENT_BOSS = 14,               //BOSS専用
        BATTLE_EVENT_BEFORE_ATK = 15,         //攻撃する前の処理
    }

    /// <summary>
    /// カードの種類
    /// </summary>
    public enum CARD_MODE
    {
        NORMAL = 0,				//通常
        BIGMONSTER,				//大型モンスター
        HERO                    //ヒーロー
    }

	public enum CARD_MAIN_TYPE
	{
		/// <summary>
		/// Each plain layout is directly followed by its flicker variant, so the variant is always
		/// the base value plus one, for example BIG_PIC 4 and BIG_PIC_FLICKER 5.
		/// </summary>
		BASE = 0,				// 全種別ベース
		BASE_FLICKER,			// 全種別ベース(キラ)
		SPECIAL_PIC, 			// 立絵ベース
		SPECIAL_PIC_FLICKER,	// 立絵ベース(キラ)
		BIG_PIC, 				// 大型モンスター立絵ベース
		BIG_PIC_FLICKER, 		// 大型モンスター立絵ベース(キラ)
	}

	public enum CARD_TARGET_TYPE
	{
		CARD_TARGET_TYPE_ALL = 0,		//全て
		CARD_TARGET_TYPE_ALL_MONSTER,	//全てのモンスター
		CARD_TARGET_TYPE_ALL_USER,		//全てのユーザー
		CARD_TARGET_TYPE_ALL_ENEMY,		//全ての敵
		CARD_TARGET_TYPE_ALL_FRIEND,	//全ての味方
		CARD_TARGET_TYPE_ALL_ENEMY_MON,	//すべての敵モンスター
		CARD_TARGET_TYPE_ALL_FRIEND_MON,//すべての味方モンスター
		CARD_TARGET_TYPE_ALL_ORANGE_MON,//すべてのオレンジモンスター
		CARD_TARGET_TYPE_ALL_UNORANGE_MON,//すべての橙以外の前衛モンスター
		CARD_TARGET_TYPE_ALL_FEMALE_MON,//すべての女性モンスター
		CARD_TARGET_TYPE_ALL_MALE_MON,	//すべての男性モンスター
		CARD_TARGET_TYPE_ALL_HURT_MON,	//すべてのダメージを受けたモンスター
		CARD_TARGET_TYPE_ALL_RACE_MON = 100,//すべての种族モンスター
		/// <summary>
		/// An alias with the same value, 100, so both names compare equal and ToString may return
		/// either one.
		/// </summary>
		CARD_TARGET_TYPE_RACE = CARD_TARGET_TYPE_ALL_RACE_MON,
		/// <summary>
		/// The two head targets use negative values, apart from the zero-based sequence and from
		/// the race value 100.
		/// </summary>
		CARD_TARGET_TYPE_HERO_HEAD = -1,
		CARD_TARGET_TYPE_ENEMY_HEAD = -2,
	}

    /// <summary>
    /// カードの種類
    /// </summary>
    public enum CARD_TYPE
    {
        MONSTER,				//モンスターカード
        SKILL,			     //魔法カード
    }

    /// <summary>
    /// Recordの色番号
    /// </summary>
    public enum COLOR_TYPE
    {
        /// <summary>
        /// Adding a member here needs a matching STRING_COLOR entry at the same position; otherwise
        /// GetColor and GetColorStr index past the end of that array.
        /// </summary>
        COLOR_GRAY,            //灰色
        COLOR_WHITE,            //白い
        COLOR_BLUE,             //青
        COLOR_PURPLE,           //紫色
        COLOR_ORANGE,           //オレンジ色
        COLOR_RED,              //赤
        COLOR_GREEN,            //緑
        COLOR_DEEPGREEN,        //深緑
        COLOR_DEEPRED,          //深赤
    };


    // レアリティ
    public enum RARE
    {
        RARE_NONE = 0,		//なし
        RARE_WHITE = 1,	//白
        RARE_BLUE = 2,		//青
        RARE_PURPLE = 3,	//紫
        RARE_ORANGE = 4,	//金
        RARE_FLICKER_ORANGE = 5,	//虹
		/// <summary>
		/// An alias of RARE_FLICKER_ORANGE, so a loop that runs up to RARE_MAX inclusive still
		/// reaches the flicker rarity.
		/// </summary>
		RARE_MAX = 5,		//同じもので
    };

    /// <summary>
    /// エフェクトのID
    /// </summary>
    public enum COMMON_SKILLEFFECT_ID
    {
        COMMON_SE_TRIG_EFFECT = 100001,    //働きかけるエフェクトのID
        COMMON_SE_MON_DIE = 100005,        //モンスターの死亡エフェクトのID
        COMMON_SE_HERO_DIE = 100006,       //ヒーローの死亡エフェクトのID
        COMMON_SE_NEAR_ATTACK = 100007,    //近接攻撃エフェクトID
		COMMON_SE_FAR_ATTACK = 100008,     //遠隔攻撃エフェクトID
        COMMON_SE_INCREASE_ATT = 100011,   //攻撃力、體力上昇エフェクト
        COMMON_SE_SLEEP = 100012,   //建立エフェクト
        COMMON_SE_CURE = 100013,   //治癒エフェクト
        COMMON_SE_BLOODLUST = 100014,   //狂暴エフェクト
        COMMON_SE_SUBTRACT_ATT = 100024,    //攻撃力、體力減少エフェクト
        COMMON_SE_SNEAK = 100028,    //潜む狀態エフェクト
        COMMON_SE_RELIVE = 100034,    //蘇生エフェクト
        COMMON_SE_BURN_CARD = 100037,   //弃牌エフェクト
        COMMON_SE_DIRECT = 100044,   //直接傷害エフェクト
        COMMON_SE_USE_SKILL = 100063,   //カード詠唱エフェクト
        COMMON_SE_EXCLAMATORY_MARK = 100064,   //怒りエフェクト
        COMMON_SE_QUESTION_MARK = 100065,   //混亂エフェクト
        COMMON_SE_CALL_MON = 100066,   //召喚エフェクト
        COMMON_SE_AIM = 100075,   //目標タイトルエフェクト
        COMMON_SE_PERFORATION = 100076,   //貫通タイトルエフェクト
        COMMON_SE_CALLBACK_STEP2 = 100077,   //游標後退2エフェクト
        COMMON_SE_CALLBACK_STEP1 = 100078,   //游標後退1エフェクト
        COMMON_SE_CALL_GIANT_MON = 100080,   //巨型モンスター召喚用エフェクト例
        COMMON_SE_CALL_GIANT_POISON = 100093,   //巨型モンスター毒デバフ用エフェクト例
		/// <summary>
		/// Listed last but numerically lower than the entries above it; the values are explicit, so
		/// their position in the list has no effect.
		/// </summary>
		COMMON_SE_MOVE_CARD					 = 100003,   //移動用エフェクト
    };

    public enum RENDERQUEUE
    {
        /// <summary>
        /// Higher values draw later in Unity's render queue. The 2000 band holds the board, the
        /// 3000 band the monsters on the field, the 4000 band the cards and the 5000 band the
        /// shared effects. Within each band, each layer is one step above the previous one.
        /// </summary>
        RENDERQUEUE_BATTLE_GROUND = 2000,               //地形
		RENDERQUEUE_DARK          = 2100,               //ダーク
		RENDERQUEUE_TEACH_GRID_NUM = 2200,              //教程中格子符
        RENDERQUEUE_CARD_MONSTER = 3000,                //モンスター
        RENDERQUEUE_CARD_MONSTER_EFFECT_BACK = 3001,    //モンスターの効果背景
        RENDERQUEUE_CARD_MONSTER_BG = 3002,             //モンスターの背景
        RENDERQUEUE_CARD_MONSTER_FRAME = 3003,          //モンスターの枠外背景
        RENDERQUEUE_CARD_MONSTER_ICON = 3004,           //モンスターアイコン
        RENDERQUEUE_CARD_MONSTER_GIANT_SPINE = 3005,           //モンスターの巨大SPINE
        RENDERQUEUE_CARD_MONSTER_EFFECT_FRONT = 3006,    //モンスターの効果背景
        RENDERQUEUE_CARD_MONSTER_ATK_DEF_ATTLR = 3007,   //モンスターの攻撃防御属性
		RENDERQUEUE_CARD_MONSTER_ATTSING_TXT = 3008,		//モンスターの攻撃のときのテキスト描画
		RENDERQUEUE_CARD_MONSTER_DAMEGE_CURE = 3009,	//ドロップキャラクターのダメージ、回復表示用canvas
        RENDERQUEUE_CARD_SHADOW = 4000,                 //カードの影
        RENDERQUEUE_CARD = 4001,                        //カード
        RENDERQUEUE_CARD_EFFECT_BACK = 4002,            //カードのエフェクト背景
        RENDERQUEUE_CARD_BG = 4003,                     //カードの背景
        RENDERQUEUE_CARD_FRAME_OUTSIDE_BG = 4004,       //カードの枠外背景
		RENDERQUEUE_CARD_CARDBAKED = 4005,				//カードの背面
        RENDERQUEUE_CARD_MAGIC_TYPE_ICON = 4006,        //カードの魔法タイプアイコン
        RENDERQUEUE_CARD_FRAME_DESCBG = 4007,           //カードの説明背景
        RENDERQUEUE_CARD_BOTTOM = 4008,                 //カードの底
        RENDERQUEUE_CARD_MONSTER_TYPE_ICON = 4009,      //カードのモンスタ`タイプアイコン
        RENDERQUEUE_CARD_NAMEBG_COST = 4010,            //カードの名前背景とコスト
        RENDERQUEUE_CARD_ATK_DEF = 4011,                //カードの攻撃防御値
		RENDERQUEUE_CARD_FLOWER = 4012,					//カードの軰
		RENDERQUEUE_CARD_RARE = 4013,					//カードのレア度合い
        RENDERQUEUE_CARD_TXT = 4014,                    //カードのテキスト
        RENDERQUEUE_CARD_EFFECT_FRONT = 4015,           //カードのエフェクト前景
		RENDERQUEUE_CARD_MONSTER_FIGHT = 4500,          //戦いモンスター
		RENDERQUEUE_ARROW = 4600,                       //戦闘矢印
        RENDERQUEUE_EFFECT_BACK = 5000,                 //エフェクト背景
        RENDERQUEUE_EFFECT_FRONT = 5001,                //エフェクト前景
    };

    /// <summary>
    /// 回合管理
    /// </summary>
    public enum TYPE_DELAY
    {
        SWEEP,
        BATTLE,
        /// <summary>
        /// NUM takes the value 2, the number of members before it, and can serve as a count for
        /// arrays indexed by this enum.
        /// </summary>
        NUM,
    };

    /// <summary>
    /// 勢力列表
    /// </summary>
    public enum ALIGNMENT
    {
        /// <summary>
        /// The combined alignments are sequential values, not bitwise ORs of the single ones:
        /// SAGE|WATER is 3, which is ALIGNMENT_FIRE, while ALIGNMENT_SAGE_AND_WATER is 6.
        /// </summary>
        ALIGNMENT_NORMAL = 0,
        ALIGNMENT_SAGE = 1,
        ALIGNMENT_WATER,
        ALIGNMENT_FIRE,
        ALIGNMENT_TREES,
        ALIGNMENT_DARK,
        ALIGNMENT_SAGE_AND_WATER,
        ALIGNMENT_WATER_AND_DARK,
        ALIGNMENT_FIRE_AND_TREES,
        ALIGNMENT_FIRE_AND_DRAK,
        ALIGNMENT_SAGE_AND_TREES,
        ALIGNMENT_SAGE_AND_FIRE,
        ALIGNMENT_SAGE_AND_DARK,
        ALIGNMENT_DARK_AND_TREES,
        ALIGNMENT_WATER_AND_TREES,
        ALIGNMENT_WATER_AND_FIRE,
    };

    // 性別
    public enum SEX
    {
        SEX_NONE = 0,	// なし
        SEX_MALE,		// 男
        SEX_FEMALE		// 女
    };

    /// <summary>
    /// スキルエフェクトの種類
    /// </summary>
    public enum BATTLE_EFFECT_TYPE
    {
        /// <summary>
        /// Values are grouped by range: 210xxx for base effects, 220xxx for special traits and
        /// 299xxx for abnormal states, with 0 meaning no effect. Numbers skipped inside a range
        /// have no name.
        /// </summary>
        EFFECT_NONE = 0,                    //効果なし

        /****************************基礎効果************************************/
        EFFECT_LOST_HP = 210001,             //ダメージ
        EFFECT_DRAW_CARD = 210002,           //カードをドロー
        EFFECT_GAIN_CARD = 210003,           //カードを獲得
        EFFECT_GAIN_ATTR = 210004,           //属性を獲得
        EFFECT_GAIN_RETURN = 210005,         //返還
        EFFECT_GAIN_DIE = 210006,            //死亡
        EFFECT_ADD_HP = 210007,              //回復
        EFFECT_LOST_CARD = 210008,           //カードを破棄
        EFFECT_KILL_NOT_OPEN = 210009,       //裏側に指定
        EFFECT_CHANGE_TO_ATTR = 210010,      //属性に変身
        EFFECT_RELIVE = 210011,              //蘇生
        EFFECT_DEAD_REMOVE = 210012,         //死亡して削除
        EFFECT_CALL = 210013,                //召喚
        EFFECT_DAMAGE_X = 210014,            //X回ランダムでダメージを与える
        EFFECT_DRAW_CARD_X = 210015,         //X枚のカードをドロー
        EFFECT_DISTORTION = 210017,          //目標スキルを変更
        EFFECT_GAIN_BUFF = 210018,           //バフを獲得
        EFFECT_CARD_BACK = 210020,           //裏側
        EFFECT_TEMPORARY = 210021,           //一時的に
        EFFECT_FOREVER = 210022,             //永久に
        EFFECT_CONTROL = 210024,             //操作を獲得
        EFFECT_UPDATE_CARD_COST = 210026,    //カードコストを変化
        EFFECT_SET_CARD_COST = 210027,       //カードコストを
        EFFECT_CONTROL_OVER = 210028,        //操作を失う
        EFFECT_OTHER_ATK = 210029,           //攻撃
        EFFECT_HAND_CARD_COST = 210030, //手札のカードをすべてコストにします
        EFFECT_PLAYER_HP_CHANGE = 210031, //プレイヤーのHP変化
        EFFECT_EFFECT_IMM = 210032, //カードを免疫
		EFFECT_CARD_TO_BATTLE = 210034, //カードを戦闘区域に移動
		EFFECT_CARD_EXILE = 210036, //カードを除外
        
        /****************************特効果************************************/
        EFFECT_FLY = 220001,                //空を飛ぶ
        EFFECT_QUICK = 220002,              //すばやい
        EFFECT_BLOOD = 220003,              //狂暴
        EFFECT_BIG = 220004,                //巨大
        EFFECT_MAGIC_IMM = 220005,          //魔法免疫
        EFFECT_CRIT = 220006,               //フェイタルアタック
        EFFECT_INVINCIBLE = 220007,         //ひるまず
        EFFECT_SUCK_BLOOD = 220008,         //吸血
        EFFECT_PENETRATE = 220009,          //貫通
        EFFECT_RAINBOW= 220010,             //虹
        EFFECT_DEVOUR = 220012,             //補食
        EFFECT_FIRE_ATK = 220013,           //火タイプ特效（もや）
        EFFECT_FROZEN_ATK = 220014,         //凍結タイプ特效（こおり）
        EFFECT_SLEEP_ATK = 220015,          //睡眠タイプ特效（すいみん）
        EFFECT_SILENCE_ATK = 220016,        //沈黙タイプ特效（ちんもく）
        EFFECT_POISON_ATK = 220017,         //毒タイプ特效（どく）
        EFFECT_SNEAK = 220018,              //カモフラージュ
        EFFECT_CANNOT_STEALTH = 220019,     //隠密不可
        EFFECT_CANNOT_LOST_SELF = 220020,     //ダメージ不可（見方）
        EFFECT_CANNOT_LOST_OTHER = 220021,     //ダメージ不可（敵）
        EFFECT_CHANGE_CARD_MAGIC = 220022,      //魔法カードに変更
		EFFECT_ADD_BUFF_TO_PLAYER = 220023, //プレイヤーにバフを加えます
		EFFECT_PLAYER_BUFF_ADD_ATK_DEF = 220024, //プレイヤーのBUFFに加重が存在する場合、ATKとDEFを増やします
		EFFECT_ADD_HAND_CARD_ATK_DEF = 220025, //自分の手札にあるカードのATKとDEFを加重します。
		EFFECT_MOVE_CARD = 220026, //モンスターカードを移動できる
		EFFECT_MAK_HP_NOT_ATK = 220027, //最高HPのモンスター（上限無し）は攻撃できず、直接魔法でダメージを受けます。
		EFFECT_SPELL_POWER = 220028, //使徒物語3：呪文の威力パラメータを変更
		EFFECT_SPELL_MULTIPLE_POWER = 220029, //使徒物語3：呪文の威力複数倍数パラメータを変更
        
        /****************************異常状態************************************/
		EFFECT_FIRE = 299001, //火
		/// <summary>
		/// The five abnormal states keep the same order as the attack traits 220013 to 220017:
		/// fire, frozen, sleep, silence and poison.
		/// </summary>
		EFFECT_FROZEN = 299002, //凍結
		EFFECT_SLEEP = 299003, //睡眠
		EFFECT_SILENCE = 299004, //沈黙
		EFFECT_POISON = 299005, //毒

    };

    /// <summary>
    /// バトルの特殊効果の種類
    /// </summary>
    public enum TRIGGER_TYPE
    {
        TRIGGER_TYPE_SELF_ATTACK = 11,  //自分が攻撃する時
    };

    public enum ARENA_STATE_RECEIVER
    {
        /// <summary>
        /// The received and sent arena states share names but not values; for example, CHOOSE is 1
        /// here but 2 in ARENA_STATE_SEND, so the two must not be cast into each other.
        /// </summary>
        BUY = -1,
        CHOOSE = 1,
        MATCHING = 2,
        GET_REWARD = 3,
    }
    public enum ARENA_STATE_SEND
    {
        BUY = 1,
        CHOOSE = 2,
        GET_REWARD = 3,
        GIVE_UP = 4,
        MATCHING = 5,
    }
    /**********************Friend******************************/
    public static Dictionary<int, string> FriendRelation = new Dictionary<int, string>() {
		{ 0, MessageManager.Instance.GetMessageInfo(1155) },
		{ 1, MessageManager.Instance.GetMessageInfo(1156) },
		{ 2, MessageManager.Instance.GetMessageInfo(1157) },
		{ 3, MessageManager.Instance.GetMessageInfo(1158) },
		{ 4, MessageManager.Instance.GetMessageInfo(1159) },
	};

    /****************************Rank***********************************/
    public static List<int> CARD_SOURCE_ITEM = new List<int> {
		{710002},
		{710011},
		{710012},
		{710013},
		{710014},
		{710015},
		{710016},
	};


    /****************************PlayerInfo***********************************/

    public enum UserStatus
    {
        /// <summary>
        /// These values are the keys that GetUserStatusStr and GetUserStatusChallenge look up in
        /// StaticData.ms_dicUserStatusInfo.
        /// </summary>
        OFFLINE = -1,   // オフライン中
        ONLINE = 1,   // オンライン中
        PRE_FRIEND_PK = 2,   // 対戦準備中
        PRE_PVP = 3,   // 対戦準備中
        IN_PVE_BATTLE = 4,   // PVE対戦中
        VIEW_ARENA_CARDLIST = 5,   // アリーナデッキを閲覧中
        VIEW_CARDLIST = 6,   // デッキを閲覧中
        PRE_GUILD_PVP = 7,   // ギルドPK準備中
        IN_BATTLE = 10,   // バトル中
    }

    //SNSの分析値
    public static readonly float[] RateMap = { 0f,     //指定なし
                                     1f,     //Ａ
                                     1.1f,     //Ａ＋
                                     2f,     //Ｓ
                                     2.5f,     //Ｓ＋
                                     3.5f,     //ＳＳ
                                     5f,     //ＳＳＳ
                                     };

    /// <summary>
    /// TCG-SNS分析値
    /// </summary>
    public enum GameRate
    {
        /// <summary>
        /// Each member's value indexes RateMap: Rate2_5 is 4 and RateMap[4] is 2.5f, while Stop at
        /// 0 reads 0f.
        /// </summary>
        Stop = 0,   //なし
        Default,    //Ａ
        Rate1_1,    //Ａ＋
        Rate2,      //Ｓ
        Rate2_5,    //Ｓ＋
        Rate3_5,    //ＳＳ
        Rate5,      //ＳＳＳ
    }

	//////////////////////////////////// カードの最大数
	public static readonly int MAX_GROUPCARD_COUNT = 10;

    public enum SCREENSHOT_TYPE
    {
        SHARE_CARD = 0,
        SHARE_PVP_WIN,
        SHARE_PVP_LEGEND_WIN,
        SHARE_ARENA_WIN,
    };

	/// <summary>
	/// サーバー状態.
	/// </summary>
	public enum SERVER_STATE
	{
		/// <summary>
		/// MIN and MAX are aliases of RECOMMEND and MAINTENANCE, so a loop from MIN to MAX
		/// inclusive visits all four states.
		/// </summary>
		MIN = 1,
		RECOMMEND = MIN,//おすすめ
		NEW = 2,//新規
		FULL = 3,//満員
		MAINTENANCE = 4,//準備中
		MAX = MAINTENANCE,
	}
}
