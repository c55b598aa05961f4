/*
 * Builds the deck-edit view from the global TCG.DeckDetailData module. Awake resolves every child
 * widget and the card maximum, so the public methods need it to have run first. setTemplateDeck
 * refreshes the card grid through UpdateGridAndNum, then totals the hero's stats from the
 * equipment slots, fills the hero panel and copies it into the edit panel through SetCardEditInfo.
 * The card list is a virtual CustomGrid that calls RefreshItem for each cell index, and
 * RefreshHeroCard recomputes only the three stat labels from a given list of equip ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Shows the deck being edited: hero cost, attack and defence with its equipment added, the
/// equipment slots, and the card list taken from the global DeckDetailData.
/// </summary>
public class TemplateDeckInfo : MonoBehaviour
{
    /// <summary>
    /// Virtual grid: cells come from the template set in UpdateGridAndNum and are filled by
    /// RefreshItem, not one object per card.
    /// </summary>
    private CustomGrid CardInGroupGrid;		//卡组中的卡牌列表Grid
    private UIScrollView scrollView;
    private GameObject CardInGroup;					//卡组中的卡牌预设
    private GameObject FinishGroupBtn;					//完成卡组
    private UILabel heroCost;
    private UILabel heroAtk;
    private UILabel heroDef;
    private GameObject heroEqiup;

    //英雄背景
    private UITexture heroImage;
    private UITexture heroBack;
    private UILabel heroName;
    private UILabel totalCardNum;
    /// <summary>
    /// Count taken from GetCardNum(true) and used only to build the deck count label.
    /// </summary>
    private int m_totalCardNum;
    private int CARD_MAX_NUM;

    void Awake()
    {
        // This prefab is both the CustomGrid template and the object setCardInGroupInfo
        // instantiates.
        this.CardInGroup = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateCardInGroup");
        CardInGroupGrid = MGUtility.GetCompt<CustomGrid>(gameObject, "CardInGroupList/ScrollViewCard/GridCard");
        scrollView = MGUtility.GetCompt<UIScrollView>(gameObject, "CardInGroupList/ScrollViewCard");
        FinishGroupBtn = MGUtility.GetObj(gameObject, "FinishBtn");

        heroCost = MGUtility.GetCompt<UILabel>(gameObject, "HeroView/HeroCard/ManaCost/CostNum");
        heroAtk = MGUtility.GetCompt<UILabel>(gameObject, "HeroView/HeroCard/HeroATK/AtkNum");
        heroDef = MGUtility.GetCompt<UILabel>(gameObject, "HeroView/HeroCard/HeroDef/DefNum");
        heroEqiup = MGUtility.GetObj(gameObject, "HeroView/HeroEq");
        heroImage = MGUtility.GetCompt<UITexture>(gameObject, "HeroView/HeroCard/HeroIcon");
        heroName = MGUtility.GetCompt<UILabel>(gameObject, "HeroView/HeroCard/HeroName/HeroNameLabel");
        heroBack = MGUtility.GetCompt<UITexture>(gameObject, "HeroView/HeroCard/HeroCardBack");
        totalCardNum = MGUtility.GetCompt<UILabel>(gameObject, "DeckNumFram/Name");

        // This maximum is the denominator of the deck count label, so a deck of 20 cards shows
        // "20/" followed by this value.
        CARD_MAX_NUM = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX);
    }

    /// <summary>
    /// Only sets localized captions; no deck data is read here.
    /// </summary>
    void Start()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "DeckEditPanel/Label").text = MessageManager.Instance.GetMessageInfo(2941);
        MGUtility.GetCompt<UILabel>(gameObject, "DeckEditPanel/DeleteBtn/BackLabel").text = MessageManager.Instance.GetMessageInfo(2942);
        MGUtility.GetCompt<UILabel>(gameObject, "DeckEditPanel/RenameBtn/Label").text = MessageManager.Instance.GetMessageInfo(2943);
        MGUtility.GetCompt<UILabel>(gameObject, "DeckEditPanel/CardGroupName/Input/Label").text = MessageManager.Instance.GetMessageInfo(2944);
        MGUtility.GetCompt<UILabel>(gameObject, "HeroTitle/GroupList/NameLabel").text = MessageManager.Instance.GetMessageInfo(2944);
        MGUtility.GetCompt<UILabel>(gameObject, "DeckEditPanel/CardBackWidget/ChangeBtn/Label").text = MessageManager.Instance.GetMessageInfo(2416);
    }

    /// <summary>
    /// Fills the hero panel from DeckDetailData. Each of the 4 equip slots is checked against what
    /// the player owns, and the deck's equip ids are rewritten in place.
    /// </summary>
    public void setTemplateDeck()
    {
        // The module is shared global state, so rewriting equips below changes the deck that other
        // readers see.
        TCG.DeckDetailData deckDetailData = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>();
        // The grid and count are rebuilt before the hero panel, from the same module instance.
        UpdateGridAndNum();
        //英雄状态
        int heroCostNum = 5;
        // Base stats before equipment; each resolved slot adds its nCost, nDef and nAtk, so base
        // cost 5 plus equipment costing 2 and 3 shows 10.
        int heroDefNum = 2;
        int heroAtkNum = 2;
        //英雄武器和法术

        for (int i = 0; i < 4; i++)
        {
            // Only slots 0 to 3 are read, and -1 marks an empty slot.
            if (deckDetailData.equips.Value[i] != -1)
            {
                //这个部分为了处理在特定英雄颜色下 同类武器其他职业的镜像处理
                EquipInfo _equipInfo = null;

                //是否已经拥有装备
                int _index = Globals.Instance.m_Items.AllEquip.Find(
                (_id) =>
                {
                    // The lambda captures i, but Find runs it at once, so it always compares
                    // against the current slot.
                    return _id == deckDetailData.equips.Value[i];
                }
                );
                // Find returns the matching id, not a position, so this test checks that the
                // equipment is owned and has a positive id.
                if (_index > 0)
                {
                    // Owned equipment is used as it is, with no hero check.
                    _equipInfo = StaticData.ms_equipDic[deckDetailData.equips.Value[i]];

                }
                else
                {

                    // When the equipment is not owned, the first owned equipment of the same
                    // nEquipType whose alignment's hero list includes this deck's hero takes its
                    // place.
                    EquipInfo _initEquip = StaticData.ms_equipDic[deckDetailData.equips.Value[i]];

                    if (_initEquip != null)
                    {
                        // The search follows the order of AllEquip, so an earlier owned item wins
                        // over a later one.
                        for (int j = 0; j < Globals.Instance.m_Items.AllEquip.Count; j++)
                        {
                            int id = Globals.Instance.m_Items.AllEquip[j];

                            EquipInfo _equip = StaticData.ms_equipDic[id];

                            if (_equip == null)
                            {
                                continue;
                            }

                            //类型不匹配
                            if (_equip.nEquipType != _initEquip.nEquipType)
                            {
                                continue;
                            }

                            //不是当前英雄
                            if (System.Text.RegularExpressions.Regex.Split(StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[_equip.nAlignment].strHeroID, @"\D+").Contains(deckDetailData.heroId.Value.ToString()) == false)
                            {
                                // The condition above splits the alignment's strHeroID on runs of
                                // non-digits, so "3,7;12" gives 3, 7 and 12, and the deck's hero
                                // id must match one of them as text.
                                continue;
                            }

                            // The first match is kept and the search stops.
                            _equipInfo = _equip;
                            break;
                        }
                    }

                }

                if (_equipInfo != null)
                {
                    // The deck's slot is overwritten with the replacement id, or set to -1 when
                    // none was found, so the stored deck changes along with the display.
                    deckDetailData.equips.Value[i] = _equipInfo.nID;
                    // Item info is looked up with the same id as the equipment, giving the name,
                    // rarity, atlas and icon.
                    ItemInfo _iteminfo = StaticData.ms_itemInfoDic[_equipInfo.nID];
                    heroCostNum += _equipInfo.nCost;
                    heroDefNum += _equipInfo.nDef;
                    heroAtkNum += _equipInfo.nAtk;
                    //设置武器或者法术的图片和信息
                    UILabel sklname = MGUtility.GetCompt<UILabel>(heroEqiup, "Skill" + i + "/SkillNameFrame/SkillName");
                    // The name is prefixed with the colour string for its rarity, nRare cast to
                    // COLOR_TYPE.
                    sklname.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)_iteminfo.nRare) + _iteminfo.strName;
                    UISprite iconBack = MGUtility.GetCompt<UISprite>(heroEqiup, "Skill" + i + "/SkillImageFrame/SkillImage");
                    MGUtility.ChangeAtlas(iconBack, _iteminfo.strAtlas, _iteminfo.strIcon);
                    UISprite rare = MGUtility.GetCompt<UISprite>(heroEqiup, "Skill" + i + "/SkillImageFrame/Rare");
                    // The rarity frame sprite is named after the rarity number itself.
                    rare.spriteName = _iteminfo.nRare.ToString();
                    UILabel effect = MGUtility.GetCompt<UILabel>(heroEqiup, "Skill" + i + "/EffectLabel");
                    effect.text = _equipInfo.strEduipDes;
                }
                else
                {
                    deckDetailData.equips.Value[i] = -1;
                }
            }
        }


        // The hero's current skin, not the hero id, chooses the card art and the alignment
        // background.
        HeroSkinInfo curSkin = Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(deckDetailData.heroId.Value);
        heroCost.text = heroCostNum.ToString();
        heroAtk.text = heroAtkNum.ToString();
        heroDef.text = heroDefNum.ToString();
        // The alpha-split shader pairs with the colour and alpha textures that SetMainTexture
        // receives, both loaded by the skin's card id.
        heroImage.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        heroImage.SetMainTexture(Singleton<GameDataManager>.Instance.LoadCardTexture(curSkin.nHeroCardId.ToString()), Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(curSkin.nHeroCardId.ToString()));
        // The path is built from the main alignment, so alignment 2 loads
        // Card/CardBg/Alignment/Alignment_2.
        heroBack.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Card/CardBg/Alignment/Alignment_" + curSkin.nMainAlign.ToString());

        //卡牌编辑界面简单信息
        SetCardEditInfo(curSkin);
    }

    //显示在重新选择卡牌界面
    private void SetCardEditInfo(HeroSkinInfo heroconfig)
    {
        // Copies the text of the hero panel labels, so it must run after setTemplateDeck has set
        // them.
        MGUtility.GetCompt<UILabel>(gameObject, "DeckEditPanel/HeroWidget/HeroCard/ManaCost/CostNum").text = heroCost.text;
        MGUtility.GetCompt<UILabel>(gameObject, "DeckEditPanel/HeroWidget/HeroCard/HeroATK/AtkNum").text = heroAtk.text;
        MGUtility.GetCompt<UILabel>(gameObject, "DeckEditPanel/HeroWidget/HeroCard/HeroDef/DefNum").text = heroDef.text;
        MGUtility.GetCompt<UITexture>(gameObject, "DeckEditPanel/HeroWidget/HeroCard/HeroIcon").shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        MGUtility.GetCompt<UITexture>(gameObject, "DeckEditPanel/HeroWidget/HeroCard/HeroIcon").SetMainTexture(Singleton<GameDataManager>.Instance.LoadCardTexture(heroconfig.nHeroCardId.ToString()), Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(heroconfig.nHeroCardId.ToString()));

        MGUtility.GetCompt<UITexture>(gameObject, "DeckEditPanel/HeroWidget/HeroCard/HeroCardBack").mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Card/CardBg/Alignment/Alignment_" + heroconfig.nMainAlign.ToString());
    }

    //单个卡牌加入到grid列表
    private void setCardInGroupInfo(TCG.DeckCardData dcData)
    {
        //创建GO
        GameObject tempItem = Instantiate(this.CardInGroup) as GameObject;
        // Named the same way RefreshItem names recycled cells, so objects can be found by card id.
        tempItem.name = "cardInGroup_" + dcData.cardId.Value;
        // Attached straight under the grid object, outside the count that CustomGrid.Init builds.
        Singleton<UIManager>.Instance.Attach(CardInGroupGrid.gameObject, tempItem);
        //给卡牌预设赋值
        CardInGroup script = tempItem.GetComponent<CardInGroup>();
        script.SetCardData(dcData);
    }

    //刷新列表
    public void UpdateGridAndNum()
    {

        TCG.DeckDetailData m_deckDetailData = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>();

        m_totalCardNum = m_deckDetailData.GetCardNum(true);
        // With 20 cards and a maximum of 30 the label reads "20/30" followed by message 189.
        totalCardNum.text = m_totalCardNum.ToString() + "/" + CARD_MAX_NUM + MessageManager.Instance.GetMessageInfo(189);
        heroName.text = m_deckDetailData.groupCardName.Value;
        // Order matters: Init builds cells for the cardList count using the template and callback
        // set just before it.
        CardInGroupGrid.Clear();
        CardInGroupGrid.SetTemplate(this.CardInGroup);
        CardInGroupGrid.onRefreshItem = RefreshItem;
        CardInGroupGrid.Init(m_deckDetailData.cardList.Value.Count);
        CardInGroupGrid.Reposition();
        // Keeps the view inside the new content bounds, since the list length may have changed.
        scrollView.RestrictWithinBounds(false);
    }


    //不同格子刷新物体的名字和获取其上的脚本
    private void RefreshItem(GameObject go, int idx)
    {
        // Fetched on every call so a recycled cell always shows the module's current card list.
        TCG.DeckDetailData m_deckDetailData = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>();

        // A virtual grid can ask for indexes outside the list; those cells are left as they are.
        if (idx < 0 || idx >= m_deckDetailData.cardList.Value.Count)
            return;

        // The index follows the order of cardList.Value, which is the same count passed to Init.
        TCG.DeckCardData dcData = m_deckDetailData.cardList.Value.ElementAt<TCG.DeckCardData>(idx);

        CardInGroup tempScript = go.GetComponent<CardInGroup>();

        // Recycled cells are renamed so the name always matches the card they now show.
        go.transform.name = "cardInGroup_" + dcData.cardId.Value;
        tempScript.SetCardData(dcData);
    }

    //刷新列表中英雄的装备和法术效果
    public void RefreshHeroCard(List<int> Equiplist)
    {
        //英雄状态
        int heroCostNum = 5;
        // Same base values as setTemplateDeck, but no ownership check is made and the deck's
        // equips are left untouched.
        int heroDefNum = 2;
        int heroAtkNum = 2;
        for (int i = 0; i < Equiplist.Count; i++)
        {
            // Each entry is an equipment id, with -1 for an empty slot, so [a, -1] adds only the
            // values of a.
            int index = Equiplist[i];
            if (index != -1)
            {
                EquipInfo iteminfo = StaticData.ms_equipDic[index];
                heroCostNum += iteminfo.nCost;
                heroDefNum += iteminfo.nDef;
                heroAtkNum += iteminfo.nAtk;
            }
            else
            {
                continue;
            }
        }
        // Only the hero panel labels change here; the edit panel copies are updated only by
        // SetCardEditInfo.
        heroCost.text = heroCostNum.ToString();
        heroDef.text = heroDefNum.ToString();
        heroAtk.text = heroAtkNum.ToString();
    }
}
