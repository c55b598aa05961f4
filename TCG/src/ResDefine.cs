/// <summary>
/// Holds string constants for resource paths under Prefab/, Materials/ and Prefab/Terrain/,
/// together with names of spawned objects. UIDefine adds enums and paths for the NGUI layer. The
/// classes contain only data, and none of it is computed at runtime. Several constants are meant to
/// be used together: folder paths ending in a slash take a name appended, and the "(Clone)" names
/// match instances of prefabs listed here.
/// </summary>
public class ResDefine
{
    /*********************カードパス******************************/
    public const string CARD_PREFAB_PATH = "Prefab/Card/BaseCard";
    /// <summary>
    /// All card prefabs share the Prefab/Card/ folder, and each suffix names a variant of the base
    /// card.
    /// </summary>
    public const string CARD_PREFAB_PATH_MONSTER = "Prefab/Card/BaseCard_Monster";
    public const string CARD_PREFAB_PATH_SKILL = "Prefab/Card/BaseCard_Skill";
    public const string CARD_PREFAB_PATH_HERO = "Prefab/Card/BaseCard_Hero";
    public const string CARD_PREFAB_PATH_BIGMON = "Prefab/Card/BaseCard_BigMon";
    public const string CARD_PREFAB_PATH_BIGPICMON = "Prefab/Card/BaseCard_BigPicMon";
    public const string CARD_PREFAB_PATH_BIGPICSKILL = "Prefab/Card/BaseCard_BigPicSkill";
    public const string CARD_MONSTER_PREFAB_PATH = "Prefab/Card/CardMonster";
    public const string CARD_GIANT_MONSTER_PREFAB_PATH = "Prefab/Card/GiantMonster";
    public const string CARD_BACK_PREFAB_PATH = "Prefab/Card/CardBack";
    public const string CARD_CARDA_MOSTERDIS_PATH = "Prefab/UI/MainUI/LayoutMonsterDisPlay";
    /// <summary>
    /// Three material paths share the CardEffect name, with a space and a digit telling the second
    /// and third apart.
    /// </summary>
    public const string CARD_FLARE_MAT1_PATH = "Materials/CardEffect";
    public const string CARD_FLARE_MAT2_PATH = "Materials/CardEffect 1";
    public const string CARD_FLARE_MAT3_PATH = "Materials/CardEffect 2";
	/// <summary>
	/// "(Clone)" is the suffix Unity adds to an Instantiate copy's name. These names therefore
	/// match instances of BaseCard, CardMonster, CardBack and the two head collider prefabs listed
	/// in this class.
	/// </summary>
	public const string CARD_OBJ_NAME = "BaseCard(Clone)";
	public const string CARD_MON_OBJ_NAME = "CardMonster(Clone)";
    public const string CARD_BACK_OBJ_NAME = "CardBack(Clone)";
    public const string ENEMY_COLLIDER_OBJ_NAME = "EnemyHeadCollider(Clone)";
    public const string HERO_COLLIDER_OBJ_NAME = "HeroHeadCollider(Clone)";
    public const string SPINE_OBJ_NAME = "skeleton";
	/*******************バトル地形**********************************/
	// モンスターカードの座標配置
	public const string HERO_MON_POS_PREFAB_PATH = "Prefab/BattleArea/CardMonPos/S0";
	/// <summary>
	/// Across these paired paths, the hero side uses suffix 0 (S0, CardBack0, BackToHand0) and the
	/// enemy side suffix 1; for the flash grids, down uses 0 and up uses 1.
	/// </summary>
	public const string ENEMY_MON_POS_PREFAB_PATH = "Prefab/BattleArea/CardMonPos/S1";

	// 裏カードの座標配置
	public const string HERO_CARDBACK_POS_PREFAB_PATH = "Prefab/BattleArea/CardBackPos/CardBack0";
	public const string ENEMY_CARDBACK_POS_PREFAB_PATH = "Prefab/BattleArea/CardBackPos/CardBack1";
	
	// 戻り手札の座標配置
	public const string HERO_RETURN_HAND_POS_PREFAB_PATH = "Prefab/BattleArea/BackToHandPos/BackToHand0";
	public const string ENEMY_RETURN_HAND_POS_PREFAB_PATH = "Prefab/BattleArea/BackToHandPos/BackToHand1";
	
	// あら配置の座標配置
	public const string DOWN_FLASH_GRID_POS_PREFAB_PATH = "Prefab/BattleArea/FlashGridPos/FlashGrid0";
	public const string UP_FLASH_GRID_POS_PREFAB_PATH = "Prefab/BattleArea/FlashGridPos/FlashGrid1";
	
    
    // あらゆる配置の点滅光座標配置
    public const string DOWN_FLASH_GRID_BLING_POS_PREFAB_PATH = "Prefab/BattleArea/FlashGridPos/FlashGridBling0";
    public const string UP_FLASH_GRID_BLING_POS_PREFAB_PATH = "Prefab/BattleArea/FlashGridPos/FlashGridBling1";

	/**********************battleのオブジェクト *******************************/
    // Spineオブジェクト準備
    public const string GIANT_MONSTER_SPINE_PREFAB_PATH = "Prefab/Card/GiantMonster/";

	// 通常エリアのオブジェクト
	public const string BATTLE_RESOURCE_PATH = "Prefab/BattleArea/";
    // 敵の頭
    public const string BATTLE_ENEMY_HEAD_COLLIDER_PATH = "Prefab/BattleArea/Collider/EnemyHeadCollider";
    // 自分の頭
    public const string BATTLE_HERO_HEAD_COLLIDER_PATH = "Prefab/BattleArea/Collider/HeroHeadCollider";
    // Darkのパス
    public const string BATTLE_DARKBOARD_PATH = "Prefab/Terrain/darkBoard/darkBoardPrefab";
}

public class UIDefine
{
    /// <summary>
    /// Higher values sit above lower ones in NGUI depth. CONFIRM at 350 therefore covers WAITING
    /// and every other panel, and NONE at -1 stays below LAYOUT.
    /// </summary>
    public enum UI_DEPTH
    {
        NONE = -1,
        LAYOUT = 1,
        QUICK_BAR = 100,
        TITLE = 120,
        BACK_BTN = 150,
        FRIEND_UI = 160,
        TEMPLATE = 200,
        STORY_UI = 290,
        REWARDSTARTPANEL = 300,
        TIPS = 310,
        TEACH = 320,
        OPTION = 330,
        WAITING = 340,
        CONFIRM = 350,
    };

    public enum CONFIRM_TYPE
    {
        ERROR = 0,
        NORMAL = 1,
        ONLYOK = 2,
        EXIT = 3,
        SELECT = 4,

    };

	public enum LAYOUT_TYPE
	{
		/// <summary>
		/// Every layout value is explicit and runs from 0 to 27 without gaps; LayoutNone at 0 is
		/// marked as not sent.
		/// </summary>
		LayoutNone = 0,//No send
		LayoutMainMenu = 1,//MainMenu
		LayoutBattleMainUI = 2,//GameMaster
		LayoutArrayCard = 3,//CardListEdit
		LayoutBattlePVE = 4,//Battle
		LayoutBattleReady = 5,//BeforeBattle
		LayoutFriend = 6,//Friend
		LayoutArenaUI = 7,
		LayoutGalUI = 8,
		LayoutQuestUI = 9,
		LayoutShopUI = 10,//ShopCard
		LayoutStoryTalkUI = 11,//StoryPlayer
		LayoutMailUI = 12,//Mail
		LayoutTeamBattleUI = 13,//TeamBattle
		LayoutCity = 14,//City
		LayoutPvPMenu = 15,
		LayoutGuild = 16,//Guild
		LayoutRankUI = 17,
		LayoutAdvanceReward = 18,
		LayoutLoginMenu = 19,
	    LayoutLoginAndRegister = 20,
	    LayoutPurchase = 21,
		LayoutDeckStore = 22,//DeckStore
		LayoutVIP = 23,
		LayoutActivity = 24,
		LayoutRecordBattleUI = 25,//通过Battle录像继续演出
		LayoutBattleReview = 26,//从Battle录像继续演出后Battle结算的返回至编辑页面
		LayoutViewFavorShow = 27,//FavorShow

	};

	public enum UI_BATTLE_ENTER_TYPE
	{
		/// <summary>
		/// NONE at -1 stands apart from the real battle kinds, which count up from 0.
		/// </summary>
		NONE = -1,
		PVE = 0,
		PVP = 1,
		ARENA = 2,
		FRIEND = 3,
		TEAM = 4,
	}

	public enum TOGGLE_GROUP
	{
		/// <summary>
		/// Group ids step by 10, which leaves unused values between neighbouring groups.
		/// </summary>
		MAIN_MENU = 10,
		QUEST = 20,
		MAIL = 30,
		GROUP_CHOOSE = 40,
		GUILD = 50,
		PVE_BATTLE = 60,
		DECK_RECOMMEND = 70,
		DECK_STORE = 80,
	}

    public enum POPUPWINDOW_TYPE
    {
        UPLEVEL = 0,
        CREATE_NAME = 1,
        GUILD_TRADE_END = 2,
        QUEST_FINISH = 3,
        PIECE_BILD = 4,
        HERO_GET = 5,
        Seven_Bag = 6,
        PVP_TO_PVE_TIPS = 7,
        CARD_BAG_OPEN = 8,
        PVP_SEASON = 9,
        REWARD_UI = 10,
        ACTIVITY_AD = 11,
        RANK_UI = 12,
        SEVEN_RECHARGE = 13,
    }

    /// <summary>
    /// Written as an absolute hierarchy path; the blur camera path below is a child under this same
    /// root.
    /// </summary>
    public const string UI_ROOT_NAME = "/UI Root";
    public const string UI_BLUR_CAMERA = "/UI Root/Camera0";
    public const string LAYOUT_PATH = "Prefab/UI/MainUI/";
    /// <summary>
    /// Appended to LAYOUT_PATH, this gives "Prefab/UI/MainUI/LayoutMonsterDisPlay", the same string
    /// as ResDefine.CARD_CARDA_MOSTERDIS_PATH.
    /// </summary>
    public const string UI_NAME_MONSTERDISPLAY = "LayoutMonsterDisPlay";



	public const string UI_NORMAL_TIPS = "Prefab/UI/TemplateUI/TipsUI/TemplateNormalTips";
    public const string UI_CARD_SKILL_TIPS = "Prefab/UI/TemplateUI/TipsUI/TemplateKeyWordTips";
    public const string UI_ITEM_TIPS = "Prefab/UI/TemplateUI/TipsUI/TemplateItemTips";
    public const string UI_ITEM_TIPS2 = "Prefab/UI/TemplateUI/TipsUI/TemplateItemTips2";

    public const string UI_WAITING_PATH = "Prefab/UI/TemplateUI/TemplateWaiting";
    public const string UI_TITLE_PATH = "Prefab/UI/TemplateUI/TemplateTitle";

	public enum UILightPointType
	{
		None = 0,
		QuestReward = 1,
	};

    public enum UIEventType//Layout中点击事件
    {
        None = 0,
        NormalQuest = 1,
        MainQuest = 2,
        ChallgeQuest = 3,
        NormalStage = 4,
        DiffcultStage = 5,
        TeamBattle = 6,
        Arena = 7,
        Shop = 8,
        Palace = 9,
        ArrayCard = 10,
        City = 11,
        PvPMenu = 12,
        Guild = 13,

        /// <summary>
        /// The teaching ids are placed far above the layout event values, at 100 and 10000000, so
        /// they cannot collide with the entries from 1 to 13.
        /// </summary>
        MainTeach = 100, //教程ID
        BattleTeach = 10000000,
    };
}
