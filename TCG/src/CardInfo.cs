/*
 * Turns one CardConfig row into a card definition that the game reads for stats, prices, crafting
 * and selling resources, buffs and art. Parse copies the row's fields, works out the deck copy
 * limit and the buff list, and records the card under its base ID in a map shared by every
 * CardInfo. It then calls SetCardResPath, which picks one CardStyle and builds the resource paths
 * the card's art is loaded from. The name and rule text are looked up in MultiLanguageMgr on every
 * read. Race display is worked out from the race table in StaticData on the first read of either
 * race property and held in _strRace after that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Card definition built from a CardConfig row; Parse must run before any resource path, style or
/// race property is read.
/// </summary>
public class CardInfo
{
    /// <summary>
    /// Prefixes of material paths. SetCardResPath appends a number or the alignment, so
    /// FRAME_MATERIALS_PATH plus 1 becomes "Card/CardBg/FrameBg/Materials/Frame_1".
    /// </summary>
    private static string CARD_MATERIALS_PATH = "Card/CardBg/Alignment/Materials/Alignment_";
    private static string ATKDEF_MATERIALS_PATH = "Card/CardBg/AtkDefBg/Materials/AtkDefBg_";
    private static string FRAME_MATERIALS_PATH = "Card/CardBg/FrameBg/Materials/Frame_";
    private static string COST_MATERIALS_PATH = "Card/CardBg/CostBg/Materials/Cost_";
    private static string RARE_MATERIALS_PATH = "Card/CardBg/SeriesRare/Materials/SeriesRare_";
    private static string MON_NAME_MATERIALS_PATH = "Card/CardBg/NameBg/Materials/NameBg_";
    private static string MON_DESC_MATERIALS_PATH = "Card/CardBg/Desc/Materials/DescMonster_";
    private static string SP_DESC_MATERIALS_PATH = "Card/CardBg/Desc/Materials/DescSp_";
    private static string CARD_BACK_MATERIALS_PATH = "Card/CardBg/CardBack/Materials/CardBackBg_";
    private static string CARD_OUT_FRAME_MATERIALS_NAME = "Card/CardBg/CardFramBack/Materials/Framecard_";

    /// <summary>
    /// Folders of the icon materials. The path already ends in a slash, so the icon ID from the row
    /// is appended directly as the file name.
    /// </summary>
    private static string ICON_MATERIALS_PATH = "Card/CardIcon/Materials_AlphaSplit/";
	private static string ICON_BIGPIC_MATERIALS_PATH = "Card/BigCardIcon/Materials_AlphaSplit/";

    private static string ICON_PNG_PATH = "Card/CardIcon/";
    private static string ICON_ALPHA_PNG_PATH = "Card/CardIcon/Alpha/";
	private static string ICON_BIGPIC_PNG_PATH = "Card/BigCardIcon/";
	private static string ICON_BIGPIC_ALPHA_PNG_PATH = "Card/BigCardIcon/Alpha/";
    private static string CARD_PNG_PATH = "Card/CardBg/Alignment/Alignment_";
    /// <summary>
    /// Unlike the neighbouring PNG paths, this one and COST_PNG_PATH hold only a file name prefix
    /// with no folder. ATKANDDEF_PNG and COSTBG_PNG therefore come out as bare names such as
    /// "Cost_1".
    /// </summary>
    private static string ATKDEF_PNG_PATH = "AtkDefBg_";
    private static string FRAME_PNG_PATH = "Card/CardBg/FrameBg/Frame_";
    private static string COST_PNG_PATH = "Cost_";
    private static string MON_NAME_PNG_PATH = "Card/CardBg/NameBg/NameBg_";
    private static string MON_DESC_PNG_PATH = "DescMonster_";
    private static string SP_DESC_PNG_PATH = "DescSp_";
    private static string CARD_OUT_FRAME_PNG_PATH = "Card/CardBg/CardFramBack/Framecard_";
    private static string RACE_TYPE_PNG_PATH = "Card/CardBg/Type/Type_";
    /// <summary>
    /// A null _strRace marks the race info as not yet worked out, and both race getters test for it
    /// before calling SetRaceInfo.
    /// </summary>
    public CardInfo()
    {
        _bDisplayRace = false;
        _strRace = null;
    }

    public int nID;
    /// <summary>
    /// Holds the config's raw text, which is used as a language key. Read it through strName, which
    /// returns the translation.
    /// </summary>
    private string _strName;
    public int nCost;
    public int nAtk;
    public int nDef;
    public int nBaseCardID;
    public GameDefine.CARD_MAIN_TYPE mainType;	// 主类型(怪兽，异能，圣物，大卡)
    public int nIconID;
    public int nRare;
    public int nSeries;
    public int nAlignment;
    public int nSex;
    public int nRace1;				// 种族ID1
    public int nRace2;			// 种族ID2
	public int nCardType;
    public GameDefine.CARD_MODE cardMode;			// 种族类型(英雄，兽神，天使，恶魔，龙族)
    /// <summary>
    /// Parse sets this to true only when the row's Target is exactly 1. Any other value means the
    /// card takes no target.
    /// </summary>
    public bool bIsNeedTarget;
    public int nTargetType;
    public int nReserveTarget;
    private string _strRuleText;
    public int nFree;

    public string strAtlasName;
    public int nSpriteName;
    public int m_nGiantMonCallEffectID;
    public string m_strGiantMonResName;
    public int nSell_Resource1;
    public int nSell_Resource1_Price;
    public int nSell_Resource2;
    public int nSell_Resource2_Price;
    public int nBuild_Resource1;
    public int nBuild_Resource1_Num;
    public int nBuild_Resource2;
    public int nBuild_Resource2_Num;
    public int nFragmentID;
    public int nFragmentNum;

    public int nMake;
    public int owner;
    public string strMakeSource;
    public string strPainter;

    /// <summary>
    /// The values are distinct bits, but SetCardResPath assigns exactly one of them to each card
    /// and never combines them. Monster is 0, which is also the value before Parse runs.
    /// </summary>
    public enum CardStyle
    {
        Monster = 0,
        Skill = (1 << 0),
        YellowRed = (1 << 1),
		GiantMonster = (1 << 2),
		Hero = (1 << 3),
        BigPic_Mon = (1 << 4),
        BigPic_Skill = (1 << 5),
    }

    public CardStyle eCardStyle;

    private bool _bDisplayRace;
    private string _strRace;

	/// <summary>
	/// Built fresh on every read. It always holds two CardBuildRes entries, resource 1 then
	/// resource 2, with the Make_Resource price columns as their counts. Unlike the buffs, entries
	/// with zero values are kept.
	/// </summary>
	public System.Collections.ArrayList cardMakeRes
	{
		get
		{
			ArrayList a = new ArrayList();
			a.Add(new CardBuildRes{ nBuild_Resource = this.nBuild_Resource1, nBuild_Resource_Price = this.nBuild_Resource1_Num });
			a.Add(new CardBuildRes{ nBuild_Resource = this.nBuild_Resource2, nBuild_Resource_Price = this.nBuild_Resource2_Num });
			return a; 
		}
	}

	/// <summary>
	/// These path properties stay null until Parse runs, and only SetCardResPath sets them. FRAMEBG
	/// and ATKANDDEF stay null for the hero and big-picture styles, and ATKANDDEF also stays null
	/// for skill cards. The name, cost, background, series and icon paths are set for every card.
	/// </summary>
	public string CARDBG_MATERIALS
    {
        get;private set;
    }

    public string ATKANDDEF_MATERIALS
    {
        get; private set;
    }
    public string FRAMEBG_MATERIALS
    {
        get; private set;
    }
    public string COSTBG_MATERIALS
    {
        get; private set;
    }
    public string NAMEBG_MATERIALS
    {
        get; private set;
    }
    public string RAREBG_MATERIALS
    {
        get; private set;
    }
    public string ICON_MATERIALS
    {
        get; private set;
    }

    public string CARDFRAMEBG_MATERIALS
    {
        get; private set;
    }

    public string CARDBG_PNG
    {
        get; private set;
    }

    public string ATKANDDEF_PNG
    {
        get; private set;
    }
    public string FRAMEBG_PNG
    {
        get; private set;
    }
    public string COSTBG_PNG
    {
        get; private set;
    }
    public string NAMEBG_PNG
    {
        get; private set;
    }
    public string RAREBG_PNG
    {
        get; private set;
    }
    public string ICON_PNG
    {
        get; private set;
    }
    public string ICON_ALPHA_PNG
    {
        get; private set;
    }

    public string CARDFRAMEBG_PNG
    {
        get; private set;
    }

    /// <summary>
    /// Resolved on each read by passing the stored config text to MultiLanguageMgr as a key, so the
    /// result follows the language in use at that moment.
    /// </summary>
    public string strName
    {
        get {
            return MultiLanguageMgr.Instance.GetStr(this._strName);
        }
    }

    public string strRuleText
    {
        get {
            return MultiLanguageMgr.Instance.GetStr(this._strRuleText);
        }
    }

    /// <summary>
    /// The most copies of this card a deck may hold. Parse sets it from the rarity.
    /// </summary>
    public int nMaxNum;

    /// <summary>
    /// Reading this property or m_strRace first runs SetRaceInfo. False means race 1 is missing, or
    /// the table does not mark it for display.
    /// </summary>
    public bool m_bDisplayRace
    {
        get
        {
            if (this._strRace == null)
            {
                this.SetRaceInfo();
            }
            return this._bDisplayRace;
        }
    }

    public string m_strRace
    {
        get
        {
            if (this._strRace == null)
            {
                this.SetRaceInfo();
            }
            return this._strRace;
        }
    }

    /// <summary>
    /// Holds the buff IDs as boxed ints in Buff1 to Buff7 order. Parse fills it.
    /// </summary>
    public System.Collections.ArrayList arrListBuff;

	/// <summary>
	/// key is BaseID , values are instanceIDs.
	/// </summary>
	public static readonly Dictionary<int,List<int>> ms_sameBaseCardIDDic = new Dictionary<int, List<int>>();

	/// <summary>
	///首先解析
	/// </summary>
    public void Parse(tcgData.CardConfig sData)
    {
        nID = sData.ID;
        this._strName = sData.Name;
        nCost = sData.Cost;
        nAtk = sData.Atk;
        nDef = sData.Def;
        // A BaseID of 0 means the card is its own base, so every card always has a nonzero-or-own
        // base key for grouping.
        this.nBaseCardID = sData.BaseID == 0 ? this.nID : sData.BaseID;
        this.mainType = (GameDefine.CARD_MAIN_TYPE)sData.MainType;
        this.nIconID = sData.Pic;
        this.nFree = sData.Free;
        nRare = sData.Rare;
        nSeries = sData.Series;
        nAlignment = sData.Alignment;
        nSex = sData.Sex;
        nRace1 = sData.Race1;
        nRace2 = sData.Race2;

        nCardType = sData.CardType;
        cardMode = (GameDefine.CARD_MODE)sData.CardMode;
        this.strAtlasName = sData.atlas;
        this.nSpriteName = sData.PicID;
        this.bIsNeedTarget = sData.Target == 1 ? true : false;
        nTargetType = sData.TargetType;
        this.nReserveTarget = sData.ReserveTarget;
        this._strRuleText = sData.RuleText;
        this.m_nGiantMonCallEffectID = sData.GiantMonCallEffectID;
        this.m_strGiantMonResName = sData.GiantMonResName;
        this.nSell_Resource1 = sData.Sell_Resource1;
        this.nSell_Resource1_Price = sData.Sell_Resource1_Price;
        this.nSell_Resource2 = sData.Sell_Resource2;
        this.nSell_Resource2_Price = sData.Sell_Resource2_Price;

        this.nBuild_Resource1 = sData.Make_Resource1;
        this.nBuild_Resource1_Num = sData.Make_Resource1_Price;
        this.nBuild_Resource2 = sData.Make_Resource2;
        this.nBuild_Resource2_Num = sData.Make_Resource2_Price;

        this.nFragmentID = sData.Frag_ID;
        this.nFragmentNum = sData.Frag_Num;

        this.nMake = sData.Make;
        this.owner = sData.owner;
        this.strMakeSource = sData.MakeSource;
        this.strPainter = sData.Painter;

        // Deck copy limit comes only from rarity: rarity below 4 allows two copies, 4 and above
        // allows one.
        if (this.nRare < (int)GameDefine.RARE.RARE_ORANGE)
        {
            this.nMaxNum = 2;
        }
        else
        {
            this.nMaxNum = 1;
        }

        // Only positive buff IDs are kept, so a row with no buffs yields an empty list, never
        // null.
        this.arrListBuff = new System.Collections.ArrayList();
        if (sData.Buff1 > 0)
		{
			this.arrListBuff.Add(sData.Buff1);
		}
        if (sData.Buff2 > 0)
        {
            this.arrListBuff.Add(sData.Buff2);
        }
        if (sData.Buff3 > 0)
        {
            this.arrListBuff.Add(sData.Buff3);
        }
        if (sData.Buff4 > 0)
        {
            this.arrListBuff.Add(sData.Buff4);
        }
        if (sData.Buff5 > 0)
        {
            this.arrListBuff.Add(sData.Buff5);
        }
        if (sData.Buff6 > 0)
        {
            this.arrListBuff.Add(sData.Buff6);
        }
        if (sData.Buff7 > 0)
        {
            this.arrListBuff.Add(sData.Buff7);
        }

        // Parse appends to a static map and never checks for duplicates; parsing the same row
        // twice lists its ID twice under its base.
        List<int> sameBaseCardIDList = null;
        
        // TryGetValue leaves the list null when the base is new, so the check below creates the
        // list and stores it. Every card sharing a base, including the base card itself, ends up
        // in one list, in the order the rows were parsed.
        ms_sameBaseCardIDDic.TryGetValue(nBaseCardID, out sameBaseCardIDList);

        if (sameBaseCardIDList == null)
        {
            sameBaseCardIDList = new List<int>();
            ms_sameBaseCardIDDic[this.nBaseCardID] = sameBaseCardIDList;
        }
        sameBaseCardIDList.Add(this.nID);

        // Runs last because the paths depend on rarity, mode, type, alignment and icon fields set
        // above.
        SetCardResPath();
    }

    /// <summary>
    /// Picks the card style and art paths from card type, mode, main type and rarity. Trace: a
    /// monster card in the default mode that is not big-picture and has rarity at or below
    /// RARE_PURPLE becomes Monster, with Frame_0, AtkDefBg_0 and Framecard_0. The same card above
    /// RARE_PURPLE becomes YellowRed, with suffix 1 on all three.
    /// </summary>
    private void SetCardResPath()
    {
        // 稀有度<4且生物类型为默认类型的为普通生物卡,否则为特殊生物卡
        if ((this.cardMode != default(GameDefine.CARD_MODE)) || (nRare >= (int)GameDefine.RARE.RARE_ORANGE))
        {
            // Special cards (non-default mode or rarity 4+) use name plate 2; ordinary ones use 1
            // for rarity 3 and 0 otherwise.
            this.NAMEBG_MATERIALS = MON_NAME_MATERIALS_PATH + 2;
            this.NAMEBG_PNG = MON_NAME_PNG_PATH + 2;
        }
        else
        {
            this.NAMEBG_MATERIALS = MON_NAME_MATERIALS_PATH + (nRare == (int)GameDefine.RARE.RARE_PURPLE ? 1 : 0);
            this.NAMEBG_PNG = MON_NAME_PNG_PATH + (nRare == (int)GameDefine.RARE.RARE_PURPLE ? 1 : 0);
        }


        // Same special-card test as the name plate: 1 for special, 0 for ordinary.
        this.COSTBG_MATERIALS = COST_MATERIALS_PATH + ((this.cardMode != default(GameDefine.CARD_MODE)) || (nRare >= (int)GameDefine.RARE.RARE_ORANGE) ? 1 : 0);
        this.COSTBG_PNG = COST_PNG_PATH + ((this.cardMode != default(GameDefine.CARD_MODE)) || (nRare >= (int)GameDefine.RARE.RARE_ORANGE) ? 1 : 0);

        // Card type 0 is treated as a monster; any other value takes the skill branch below.
        if (this.nCardType == (int)GameDefine.CARD_TYPE.MONSTER)
        {
            // Hero mode is checked before main type. A hero card with a big-picture main type
            // still gets the Hero style, and only its outer frame is set.
            if (cardMode == GameDefine.CARD_MODE.HERO)
            {
                this.eCardStyle = CardStyle.Hero;
                this.CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;
                this.CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
            }
            else if (cardMode == GameDefine.CARD_MODE.BIGMONSTER)
            {
                // Big-picture giant monsters take the same BigPic_Mon style and paths as the
                // big-picture ordinary monsters further down.
                if (this.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || this.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)
                {
                    this.eCardStyle = CardStyle.BigPic_Mon;
                    this.CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;
                    this.CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
                }
                else
                {
                    // Giant monsters that are not big-picture set frame and attack/defence art;
                    // big-picture styles set only the outer frame and leave those paths null.
                    this.eCardStyle = CardStyle.GiantMonster;
                    this.FRAMEBG_MATERIALS = FRAME_MATERIALS_PATH + 1;
                    this.ATKANDDEF_MATERIALS = ATKDEF_MATERIALS_PATH + 1;
                    this.CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;

                    this.FRAMEBG_PNG = FRAME_PNG_PATH + 1;
                    this.ATKANDDEF_PNG = ATKDEF_PNG_PATH + 1;
                    this.CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
                }

            }
            else
            {
                if (mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)
                {
                    this.eCardStyle = CardStyle.BigPic_Mon;
                    this.CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;
                    this.CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
                }
                else if (nRare > (int)GameDefine.RARE.RARE_PURPLE)
                {
                    this.eCardStyle = CardStyle.YellowRed;
                    this.FRAMEBG_MATERIALS = FRAME_MATERIALS_PATH + 1;
                    this.ATKANDDEF_MATERIALS = ATKDEF_MATERIALS_PATH + 1;
                    this.CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;

                    this.FRAMEBG_PNG = FRAME_PNG_PATH + 1;
                    this.ATKANDDEF_PNG = ATKDEF_PNG_PATH + 1;
                    this.CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
                }
                else
                {
                    this.eCardStyle = CardStyle.Monster;
                    this.FRAMEBG_MATERIALS = FRAME_MATERIALS_PATH + 0;
                    this.ATKANDDEF_MATERIALS = ATKDEF_MATERIALS_PATH + 0;
                    this.CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 0;

                    this.FRAMEBG_PNG = FRAME_PNG_PATH + 0;
                    this.ATKANDDEF_PNG = ATKDEF_PNG_PATH + 0;
                    this.CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 0;
                }
            }
        }
        else
        {
            // Skill cards are split only by main type. Their rarity changes the frame number, not
            // the style.
            if (mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)
            {
                this.eCardStyle = CardStyle.BigPic_Skill;
                this.CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;
                this.CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
            }
            else
            {
                this.eCardStyle = CardStyle.Skill;
                // Skill frames use 3 above rarity 3 and 4 otherwise, e.g. rarity 2 gives
                // "Frame_4".
                this.FRAMEBG_MATERIALS = FRAME_MATERIALS_PATH + (nRare > (int)GameDefine.RARE.RARE_PURPLE ? 3 : 4);
                this.CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + (nRare > (int)GameDefine.RARE.RARE_PURPLE ? 3 : 4);

                this.FRAMEBG_PNG = FRAME_PNG_PATH + (nRare > (int)GameDefine.RARE.RARE_PURPLE ? 3 : 4);
                this.CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + (nRare > (int)GameDefine.RARE.RARE_PURPLE ? 3 : 4);
            }
        }
        // The background depends only on alignment and is set for every style. For example,
        // alignment 2 gives "Card/CardBg/Alignment/Materials/Alignment_2".
        this.CARDBG_MATERIALS = CARD_MATERIALS_PATH + this.nAlignment;

        this.CARDBG_PNG = CARD_PNG_PATH + this.nAlignment;

        // Series and rarity are concatenated as text, not added: series 1 rarity 3 gives suffix
        // "13".
        this.RAREBG_MATERIALS = RARE_MATERIALS_PATH + nSeries + nRare;
        // This PNG name carries no folder, unlike the material path on the line above.
        this.RAREBG_PNG = "SeriesRare_" + nSeries + nRare;

        // Big-picture cards load their icon from the separate big-icon folders.
        if ((this.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC) ||
            (this.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER))
        {
            // For big-picture cards, the material, PNG and alpha paths share the same icon ID and
            // differ only in folder. The same holds for the ordinary folders in the else branch.
            this.ICON_MATERIALS = ICON_BIGPIC_MATERIALS_PATH + nIconID;
            this.ICON_PNG = ICON_BIGPIC_PNG_PATH +nIconID;
            this.ICON_ALPHA_PNG =ICON_BIGPIC_ALPHA_PNG_PATH + nIconID;
        }
        else
        {
            this.ICON_MATERIALS = ICON_MATERIALS_PATH + nIconID;
            this.ICON_PNG = ICON_PNG_PATH + nIconID;
            this.ICON_ALPHA_PNG =ICON_ALPHA_PNG_PATH + nIconID;

        }
    }

    /// <summary>
    /// Called lazily by the race getters; setting _strRace to empty first ensures it runs only once
    /// even when no race table exists.
    /// </summary>
    private void SetRaceInfo()
    {
        this._strRace = string.Empty;
        // _strRace is already empty at this point. If the table is missing, the early return
        // leaves display off and the race text empty.
        List<RaceInfo> allRaceInfo = StaticData.GetDataList<RaceInfo>(StaticData.DataType.DT_RaceInfo);
        if (null == allRaceInfo)
        {
            return;
        }

        // Find returns null when no race has the given ID. The check below handles that case for
        // race 1, and hasRace2 handles it for race 2.
        RaceInfo raceInfo1 = allRaceInfo.Find(race => { return race.nID == this.nRace1; });
        RaceInfo raceInfo2 = allRaceInfo.Find(race => { return race.nID == this.nRace2; });

        // Race display depends on race 1; race 2 is shown only as an extra after a slash, e.g.
        // "A/B", and never alone.
        if ((raceInfo1 == null) || raceInfo1.nRaceDisplay != 1)
        {
            return;
        }

        this._bDisplayRace = true;

        bool hasRace2 = raceInfo2 != null && raceInfo2.nRaceDisplay == 1;

        this._strRace = hasRace2 ? string.Format("{0}/{1}", raceInfo1.strName, raceInfo2.strName) : raceInfo1.strName;
    }
}
