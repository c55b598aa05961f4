/*
 * Displays a saved deck in a popup. OnSafeStart binds labels, grids and the hero icon to fields of
 * cardGroupDetail through RespondData, so each view redraws when its field's data handler reports
 * a change. The card list feeds three views: a seven-bar cost histogram built by
 * CreateManaSliderCell, a scroll list of TemplateCardInGroupCell rows, and a total count label.
 * The equip list is rebuilt into cells by CreateEquipCell. cardGroupDetail is read without a null
 * check, so it must be set before OnSafeStart runs. ExtBtn appears only for deck type 3, where it
 * sends a network request.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using TCG;

/// <summary>
/// 阵容卡组的模板预制
/// </summary>
public class TemplateCardGroupShow : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardGroupShow";
    /// <summary>
    /// 卡组数据
    /// </summary>
    DeckDetailData cardGroupDetail;
    public TemplateCardGroupShow()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    { }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "RightWidget/CloseButton/Label").text = MessageManager.Instance.GetMessageInfo(404);
        // 查找卡组的英雄数据
        HeroSkinInfo heroconfig = StaticData.ms_heroDic[cardGroupDetail.heroId.Value];
        // Deck types 0 and 1 replace the static hero entry chosen just above with the skin from
        // the player's favor info.
        if (cardGroupDetail.deckType.Value == 1 || cardGroupDetail.deckType.Value == 0)
        {
            heroconfig = Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(cardGroupDetail.heroId.Value);
        }
        RespondButtonClick("RightWidget/CloseButton", go =>
        {
            Singleton<UIManager>.Instance.Popdown(gameObject);
        });
        // 标题名
        RespondData<UILabel>("LeftWidget/GroupName", cardGroupDetail, "groupCardName", args =>
        {
            // Both title labels show the deck name and fall back to an empty string when the value
            // is null, empty or not a string.
            args.target.text = string.IsNullOrEmpty(args.updateData.Value as string) ? string.Empty : args.updateData.Value.ToString();
        });
        // 卡组名
        RespondData<UILabel>("RightWidget/GroupTitle/NameLabel", cardGroupDetail, "groupCardName", args =>
        {
            args.target.text = string.IsNullOrEmpty(args.updateData.Value as string) ? string.Empty : args.updateData.Value.ToString();
        });
        // 属性和英雄模型
        RespondData(cardGroupDetail, "heroId", args =>
        {
            int heroId = (args.updateData as NumDataHandler<int>).Value;
            // The attribute labels and the icon come from heroconfig, which was resolved once
            // before the bindings were set up.
            MGUtility.GetCompt<UILabel>(gameObject, "RightWidget/GroupTitle/ShuxingLab").text = heroconfig.strViceAlign;
            MGUtility.GetCompt<UILabel>(gameObject, "RightWidget/GroupTitle/ShuxingIcon").text = heroconfig.strViceAlign;
            MGUtility.GetCompt<UITexture>(gameObject, "RightWidget/GroupTitle/HeroIcon").mainTexture = Singleton<GameDataManager>.Instance
                .LoadObject("Hero/HeroIcon/" + heroconfig.strGroupIconName) as Texture;
        });
        // 左侧英雄卡
        GameObject monterAttach = MGUtility.GetObj(gameObject, "LeftWidget/HeroCardWidget");
        // The hero card display is popped up as its own object, attached under
        // LeftWidget/HeroCardWidget and then scaled to 0.53.
        GameObject heroCardGroup = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateHeroCardDisplay");
        Singleton<UIManager>.Instance.Attach(monterAttach, heroCardGroup);
        heroCardGroup.transform.localScale = new Vector3(0.53f, 0.53f, 0.53f);
        // 左侧卡片费用列表
        RespondData<UIGrid>("LeftWidget/ManaLineGrid", cardGroupDetail, "cardList", args =>
        {
            // A null or non-list value leaves the existing bars in place. Otherwise every old bar
            // is destroyed before the histogram is rebuilt.
            IList cardList = args.updateData.Value as IList;
            if (cardList != null)
            {
                foreach (Transform child in args.target.GetChildList())
                {
                    Singleton<GameDataManager>.Instance.DestroyObject(child.gameObject);
                }
                int maxNum = 0;
                // Seven buckets, one for each cost from 1 to 7. A bucket's index is its cost minus
                // one.
                List<int> manaLine = new List<int>() { 0, 0, 0, 0, 0, 0, 0 };
                foreach (object obj in cardList)
                {
                    DeckCardData cardData = obj as DeckCardData;
                    if (cardData == null) continue;
                    int cardId = cardData.cardId.Value;
                    int manaSlot = StaticData.ms_cardConfigDic[cardId].nCost;
                    // Costs are clamped into 1..7. A cost of 0 counts in the first bar and a cost
                    // of 9 in the last, so two copies of a cost-9 card add 2 to manaLine[6]. A
                    // card id missing from ms_cardConfigDic throws on the indexer.
                    if (manaSlot < 1)
                    {
                        manaSlot = 1;
                    }
                    else if (manaSlot > 7)
                    {
                        manaSlot = 7;
                    }
                    // Buckets count copies, not distinct cards, because each entry adds its num.
                    manaLine[manaSlot - 1] += cardData.num.Value;
                }
                // 计算出所有费用中最大的数量
                foreach (var value in manaLine)
                {
                    // maxNum is the tallest bucket and scales every bar. It stays 0 for an empty
                    // list.
                    if (value > maxNum) maxNum = value;
                }
                for (int slot = 0; slot < 7; ++slot)
                {
                    CreateManaSliderCell(slot + 1, manaLine[slot], maxNum, args.target);
                }
                // Reposition lays out the freshly added children in the grid.
                args.target.Reposition();
            }
        });
        // 装备列表
        RespondData<UIGrid>("LeftWidget/HeroEquipGrid", cardGroupDetail, "equips", args =>
        {
            IList lstEquips = args.updateData.Value as IList;
            if (lstEquips != null)
            {
                // The grid is cleared first so a repeated update does not stack old equip cells
                // under the new ones.
                foreach (Transform child in args.target.GetChildList())
                {
                    Singleton<GameDataManager>.Instance.DestroyObject(child.gameObject);
                }
                for (int i = 0; i < lstEquips.Count; i++)
                {
                    // Each list element is unboxed as an int equip id. The index is used only to
                    // name the cell.
                    CreateEquipCell(i, (int)lstEquips[i], args.target);
                }
                args.target.Reposition();
            }
        });
        // 牌组内卡牌列表 ScrollViewCard/GridCard
        RespondData("RightWidget/ScrollViewCard/GridCard", cardGroupDetail, "cardList", HelpToCreateScrollList("Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardInGroupCell"));
        // 卡组卡牌数量
        RespondData<UILabel>("RightWidget/DeckNumFram/Name", cardGroupDetail, "cardList", args =>
        {
            // Counts the copies across the list. For example, entries with num 2 and num 1 show 3,
            // then a slash, the global maximum card count and message 191.
            int currCardCount = 0;
            IList cardList = args.updateData.Value as IList;
            if (cardList != null)
            {
                foreach (object obj in cardList)
                {
                    DeckCardData cardData = obj as DeckCardData;
                    currCardCount += cardData.num.Value;
                }
            }
            args.target.text = currCardCount.ToString() + "/" + GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX) + MessageManager.Instance.GetMessageInfo(191);
        });
        RespondData(cardGroupDetail, "deckType", args =>
        {
            // Only deck type 3 shows ExtBtn. When the deck's hero is not in the player's favor
            // info, the button is grayed and its collider is disabled so it cannot be clicked.
            if (cardGroupDetail.deckType.Value == 3)
            {
                MGUtility.GetCompt<UILabel>(gameObject, "ExtBtn/Label").text = MessageManager.Instance.GetMessageInfo(190);
                MGUtility.GetObj(gameObject, "ExtBtn").SetActive(true);
                bool bcanuse = Globals.Instance.m_favorInfo.AllHeroId.Contains(cardGroupDetail.heroId.Value);

                MGUtility.GetCompt<UISprite>(gameObject, "ExtBtn").Gray = (!bcanuse);
                MGUtility.GetCompt<BoxCollider>(gameObject, "ExtBtn").enabled = bcanuse;
            }
            else
            {
                MGUtility.GetObj(gameObject, "ExtBtn").SetActive(false);
            }
        });
        RespondButtonClick("ExtBtn", go =>
        {
            if (cardGroupDetail.deckType.Value == 3)
            {
                // For type 3 the deck index is sent with C2S_SHOW_CARD_COLLECTION, and an error
                // code of 0 in the reply shows an OK-only confirm with message 1601.
                Singleton<NetSender>.Instance.C2S_SHOW_CARD_COLLECTION(cardGroupDetail.deckIndex.Value, (err) =>
                {
                    if (err == 0)
                    {
                        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK,1601,null , null);
                    }
                });
            }

            // The popup closes immediately for any deck type, without waiting for the network
            // reply.
            Singleton<UIManager>.Instance.Popdown(gameObject);
        });
    }

    /// <summary>
    /// Instantiates one equip cell into the grid, named by its index, and fills its name, icon,
    /// rarity frame and description. The same id is looked up in both ms_equipDic and
    /// ms_itemInfoDic, so it must exist in both.
    /// </summary>
    private void CreateEquipCell(int nIndex, int nEquipID, UIGrid grid)
    {
        string equipPath = "Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateEquipCell";
        GameObject objEquipCell = Singleton<UIManager>.Instance.Popup(equipPath);
        grid.AddChild(objEquipCell.transform);
        string name = "TemplateEquipCell" + nIndex;
        objEquipCell.name = name;
        objEquipCell.transform.localPosition = Vector3.zero;
        objEquipCell.transform.localScale = Vector3.one;
        // 配置数据
        EquipInfo equipConfig = StaticData.ms_equipDic[nEquipID];
        ItemInfo itemConfig = StaticData.ms_itemInfoDic[nEquipID];
        // 名称
        MGUtility.GetCompt<UILabel>(objEquipCell, "SkillNameFrame/SkillName").text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)itemConfig.nRare)
            + itemConfig.strName;
        // 图标
        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(objEquipCell, "SkillImageFrame/SkillImage"), itemConfig.strAtlas, itemConfig.strIcon);
        // 品质
        MGUtility.GetCompt<UISprite>(objEquipCell, "SkillImageFrame/Rare").spriteName = itemConfig.nRare.ToString();
        // 描述
        MGUtility.GetCompt<UILabel>(objEquipCell, "EffectLabel").text = equipConfig.strEduipDes;
    }
    /// <summary>
    /// Builds one histogram bar. nIndex is the 1-based cost, nCur is that bucket's copy count and
    /// nMax is the tallest bucket.
    /// </summary>
    private void CreateManaSliderCell(int nIndex, int nCur, int nMax, UIGrid grid)
    {
        string ManaSliderPath = "Prefab/UI/TemplateUI/TemplateManaSlider";
        GameObject objManaSlider = Singleton<UIManager>.Instance.Popup(ManaSliderPath);
        grid.AddChild(objManaSlider.transform);
        string name = "TemplateManaSliderCell" + nIndex;
        objManaSlider.name = name;
        objManaSlider.transform.localPosition = Vector3.zero;
        objManaSlider.transform.localScale = Vector3.one;
        string strCostName = nIndex.ToString();
        // The end bars are labelled 1- and 7+ because costs outside 1..7 were clamped into them.
        if(nIndex == 1)
        {
            strCostName = "1-";
        }
        else if(nIndex == 7)
        {
            strCostName = "7+";
        }
        MGUtility.GetCompt<UILabel>(objManaSlider, "CostName").text = strCostName;
        MGUtility.GetCompt<UILabel>(objManaSlider, "CostNum").text = nCur.ToString();
        UISlider uiSlider = objManaSlider.GetComponent<UISlider>();
        if (nMax != 0)
        {
            // The fill is nCur/nMax scaled by 0.95, so the tallest bar reaches 0.95. For example,
            // nCur 1 and nMax 10 give 0.095, which the check below raises to 0.186, while an empty
            // bucket stays at 0. When nMax is 0 every bar is set to 0 without dividing.
            uiSlider.value = (float)(nCur * 0.95 / nMax);
            if (uiSlider.value < 0.186f && uiSlider.value != 0 )
            {
                uiSlider.value = 0.186f;
            }
        }
        else
        {
            uiSlider.value = 0;
        }
    }
}



/// <summary>
/// 卡组里的卡牌Cell
/// </summary>
public class TemplateCardInGroupCell : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardInGroupCell";
    /// <summary>
    /// 卡牌数据
    /// </summary>
    DeckCardData cardInfoData;
    public TemplateCardInGroupCell()
          : base(UIDefine.UI_DEPTH.TEMPLATE)
    { }
    /// <summary>
    /// Binds one deck row. Each cardId update fills the name, cost, art and alignment from
    /// ms_cardConfigDic, and each num update fills the copy count.
    /// </summary>
    protected override void OnSafeStart()
    {
        //配置名称
        RespondData<UILabel>("Mana/Cost", cardInfoData, "cardId", args =>
        {
            int cardId = (args.updateData as NumDataHandler<int>).Value;
            CardInfo cardInfo = null;
            StaticData.ms_cardConfigDic.TryGetValue(cardId, out cardInfo);
            // An id missing from the card config leaves the row's name, cost and images as they
            // were.
            if (cardInfo != null)
            {
                // Names longer than 10 bytes in Encoding.Default are shortened through GetString
                // with 8 and given an ellipsis. The test counts bytes, not characters.
                MGUtility.GetCompt<UILabel>(gameObject, "CardName").text = System.Text.Encoding.Default.GetByteCount(cardInfo.strName) > 10 ? Singleton<UIToolsClass>.Instance.GetString(cardInfo.strName, 8) + "..." : cardInfo.strName;
                MGUtility.GetCompt<UILabel>(gameObject, "Mana/Cost").text = cardInfo.nCost.ToString();
                //配置图片
                UITexture uiTxCardPic = MGUtility.GetCompt<UITexture>(gameObject, "CardIcon");
                uiTxCardPic.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Hero/HeroCard/" + cardInfo.nSpriteName);
                uiTxCardPic.MakePixelPerfect();

                //配置职业图片
                UITexture uiTxCardAperture = MGUtility.GetCompt<UITexture>(gameObject, "CardAlignment");
                uiTxCardAperture.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Hero/Alignment/Alignment_" + cardInfo.nAlignment);
            }
        });

        //配置数量
        RespondData<UILabel>("CardNum", cardInfoData, "num", args =>
        {
            int num = (args.updateData as NumDataHandler<int>).Value;
            args.target.text = (num).ToString();
        });

        //未拥有状态
        if (!cardInfoData.isHave.Value)
        {
            //配置名称变成蓝色不然看不清 (USE)
            MGUtility.GetCompt<UILabel>(gameObject, "CardName").color = GameDefine.GetColor(GameDefine.COLOR_TYPE.COLOR_BLUE);
            //置灰
             MGUtility.GetCompt<UITexture>(gameObject, "CardIcon").Gray = true;
             // Unowned cards are grayed across the icon, alignment, cost, frames and row
             // background. isHave is read once at start and is not bound to later updates.
             MGUtility.GetCompt<UITexture>(gameObject, "CardAlignment").Gray = true;
             MGUtility.GetCompt<UISprite>(gameObject, "Mana").Gray = true;
             MGUtility.GetCompt<UISprite>(gameObject, "NumFram").Gray = true;
             MGUtility.GetCompt<UISprite>(gameObject, "NameFram").Gray = true;
             gameObject.GetComponent<UISprite>().Gray = true;
        }

        //添加查看卡牌功能
        bool isCardViewDisplayed = false;
        // These locals belong to the press closure below. Pressing creates a CardView under /UI
        // Root for this card, releasing destroys it, and the flag stops a second press from adding
        // another view.
        TemplateCardView cardView = null;
        // The preview prefab is loaded once per cell and reused on every press.
        GameObject m_CardViewPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
        UIEventListener.Get(gameObject).onPress = delegate(GameObject go, bool state)
        {
            if (state)
            {
                if (isCardViewDisplayed)
                {
                    return;
                }
                isCardViewDisplayed = true;
                GameObject viewObj = Instantiate(m_CardViewPath) as GameObject;
                viewObj.transform.parent = GameObject.Find("/UI Root").transform;
                viewObj.transform.localPosition = Vector3.zero;
                viewObj.transform.localScale = Vector3.one;
                cardView = viewObj.GetComponent<TemplateCardView>();
                cardView.DisplayCard(cardInfoData.cardId.Value);
            }
            else
            {
                isCardViewDisplayed = false;
                Destroy(cardView.gameObject);
            }
        };
    }
}
