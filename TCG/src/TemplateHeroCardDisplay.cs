/*
 * Fills a deck's hero card face: name, portrait, alignment back, and cost, attack and defence
 * summed from the hero's card and its equipment. For deck types 0 and 1 the base skin is replaced
 * by the favour-level skin before any stats are read.
 */
using UnityEngine;
using TCG;

public class TemplateHeroCardDisplay : TemplateBase 
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateHeroCardDisplay";
    DeckDetailData cardGroupDetail;
	
	public TemplateHeroCardDisplay()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        HeroSkinInfo card = StaticData.ms_heroDic[cardGroupDetail.heroId.Value];

        if (cardGroupDetail.deckType.Value == 1 || cardGroupDetail.deckType.Value == 0)
        {
            //根据好感度等级获得当前样式
            card = Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(cardGroupDetail.heroId.Value);
        }
        // Stats come from the card config of the chosen skin, so the swap above changes which card
        // is used.
        CardInfo cardinfo = StaticData.ms_cardConfigDic[card.nHeroCardId];

        int mp = cardinfo.nCost;
        int def = cardinfo.nDef;
        int atk = cardinfo.nAtk;
        foreach (int equip in cardGroupDetail.equips.Value)
        {
            // Ids of 0 or less add nothing, e.g. atk 3 with equips [-1, 12], where equip 12 gives
            // atk 2, shows 5.
            if (equip <= 0)
                continue;
            EquipInfo e = StaticData.ms_equipDic[equip];
            mp += e.nCost;
            def += e.nDef;
            atk += e.nAtk;
        }
        MGUtility.GetCompt<UILabel>(gameObject, "ManaCost/CostNum").text = mp.ToString();
        MGUtility.GetCompt<UILabel>(gameObject, "HeroATK/AtkNum").text = atk.ToString();
        MGUtility.GetCompt<UILabel>(gameObject, "HeroDef/DefNum").text = def.ToString();
        MGUtility.GetCompt<UILabel>(gameObject, "HeroName/HeroNameLabel").text = card.strHeroName;
        // The portrait loads colour and alpha as two textures, matching the alpha-split shader set
        // first.
        MGUtility.GetCompt<UITexture>(gameObject, "HeroIcon").shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        MGUtility.GetCompt<UITexture>(gameObject, "HeroIcon").SetMainTexture(
            Singleton<GameDataManager>.Instance.LoadCardTexture(card.nHeroCardId.ToString()),
            Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(card.nHeroCardId.ToString()));
        MGUtility.GetCompt<UITexture>(gameObject, "HeroCardBack").mainTexture =
            Singleton<GameDataManager>.Instance.LoadObject<Texture>("Card/CardBg/Alignment/Alignment_" + card.nMainAlign.ToString());
    }
}
