/*
 * Shows one side of a recorded battle's deck: the hero card, its equipment, a mana-cost curve, a
 * deck count and a scrolling card list. ShowPlayerDeck must run before anything else, because it
 * looks up every UI node and stores the replay data and the chosen side. The CustomGrid then calls
 * RefreshItem for each row, reading that same stored data and side. ViewSmallCard and
 * CreateCardTex show an enlarged preview of a pressed card, rendering textures through Prerender
 * and caching one per card ID. OnDestroy releases all of those cached textures.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class ReplayDeckInfo :MonoBehaviour
{
    // 卡片列表
    private CustomGrid CardInGroupGrid;
    private GameObject CardInGroup;

	//装备栏
	private GameObject heroEqiup;
	
	//英雄
	private UITexture heroImage;
	private UITexture heroBack;
	private UILabel heroNameLabel;
    private GroupBaseCard groupBaseCard;

    //费用曲线
    private GameObject manaLineGrid;

    //拖拽卡牌预览
    private GameObject dragCard;
    private GameObject DragOutArea;

    // 回放数据
    BattleReplayMgr.BattleReplayInfo deckInfo;
    bool isPlayer1 = true;


    // 初始化
	void Start () {
		
	}

    
    

    // 显示卡组信息
    public void ShowPlayerDeck(BattleReplayMgr.BattleReplayInfo info, bool isPlayer1 = true)
    {
		this.isPlayer1 = isPlayer1;

		// The hero ID is stored as a string and parsed here, so a non-numeric ID or one missing
		// from ms_heroDic throws before any UI is filled.
		HeroSkinInfo hero = isPlayer1? StaticData.ms_heroDic[int.Parse(info.heroId1)]: StaticData.ms_heroDic[int.Parse(info.heroId2)];

		//英雄名字
		MGUtility.GetCompt<UILabel>(this.gameObject, "HeroView/HeroCard/HeroName/HeroNameLabel").text= hero.strHeroName;
		 
        MGUtility.GetCompt<UILabel>(this.gameObject, "FinishBtn/BuildName").text = MessageManager.Instance.GetMessageInfo(404);

        this.CardInGroup = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateCardInGroup");
        CardInGroupGrid = MGUtility.GetCompt<CustomGrid>(this.gameObject, "CardInGroupList/ScrollViewCard/GridCard");

		heroEqiup = MGUtility.GetObj (this.gameObject, "HeroView/HeroEq");

		heroImage = MGUtility.GetCompt<UITexture>(this.gameObject, "HeroView/HeroCard/HeroIcon");
		heroBack = MGUtility.GetCompt<UITexture>(this.gameObject, "HeroView/HeroCard/HeroCardBack");
        groupBaseCard = MGUtility.GetCompt<GroupBaseCard>(this.gameObject, "HeroTitle/GroupList");
        manaLineGrid = MGUtility.GetObj(this.gameObject, "HeroView/ManaLine/Grid");


        dragCard = MGUtility.GetObj(this.gameObject, "DragCardPanel/DragCard");
        // The preview starts hidden and is only activated by ViewSmallCard once its texture is
        // ready.
        dragCard.SetActive(false);
        DragOutArea = MGUtility.GetObj(this.gameObject, "DragCardPanel/DragWidget");


        deckInfo = info;
        // The grid is cleared and given its template and callback before Init, so the rows it
        // creates are filled by RefreshItem for the current side.
        CardInGroupGrid.Clear();
        CardInGroupGrid.SetTemplate(this.CardInGroup);
        CardInGroupGrid.onRefreshItem = RefreshItem;

        if (isPlayer1)
            CardInGroupGrid.Init(info.cardList1.Count);
        else
            CardInGroupGrid.Init(info.cardList2.Count);

        CardInGroupGrid.Reposition();

		//英雄装备栏显示
		int cost = 5;
		// Hero cost, defense and attack start at 5, 2 and 2, and each equipment item adds to them
		// in the loop below.
		int def = 2;
		int atk = 2;

        groupBaseCard.SetHeoBaseCard(hero.nID, null);

		heroImage.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        heroImage.SetMainTexture(Singleton < GameDataManager >.Instance.LoadCardTexture(hero.nHeroCardId.ToString()), 
            Singleton < GameDataManager >.Instance.LoadCardTextureAlpha(hero.nHeroCardId.ToString()));
        heroBack.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Card/CardBg/Alignment/Alignment_" + hero.nMainAlign);

        // i picks the UI slot path "Skill0", "Skill1" and so on, in the HashSet's enumeration
        // order.
        int i = 0;
        HashSet<int> equips = isPlayer1 ? info.equipList1 : info.equipList2;
		foreach (var x in equips) {
            EquipInfo info2 = StaticData.ms_equipDic[x];
            // An entry that maps to null is skipped before i++, so it takes no slot and the next
            // item fills the same slot index.
            if (info2 == null) continue;
            ItemInfo iteminfo = StaticData.ms_itemInfoDic[info2.nID];
			// For example, two items with costs 1 and 2 make the displayed cost 5 + 1 + 2 = 8.
			cost += info2.nCost;
			def += info2.nDef;
			atk += info2.nAtk;

			UILabel skillName = MGUtility.GetCompt<UILabel>(heroEqiup, "Skill" + i + "/SkillNameFrame/SkillName");
            skillName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)(iteminfo.nRare)) + iteminfo.strName;

			UISprite skillImage = MGUtility.GetCompt<UISprite>(heroEqiup, "Skill" + i + "/SkillImageFrame/SkillImage");
			MGUtility.ChangeAtlas(skillImage, iteminfo.strAtlas, iteminfo.strIcon);

            UISprite skillBg = MGUtility.GetCompt<UISprite>(heroEqiup, "Skill" + i + "/SkillImageFrame/Rare");
            skillBg.spriteName = iteminfo.nRare.ToString();

			UILabel effect = MGUtility.GetCompt<UILabel>(heroEqiup, "Skill" + i + "/EffectLabel");
			effect.text = info2.strEduipDes;

			i++;

		}

        //英雄cost
        MGUtility.GetCompt<UILabel>(this.gameObject, "HeroView/HeroCard/ManaCost/CostNum").text = cost.ToString();
        MGUtility.GetCompt<UILabel>(this.gameObject, "HeroView/HeroCard/HeroATK/AtkNum").text = atk.ToString();
        MGUtility.GetCompt<UILabel>(this.gameObject, "HeroView/HeroCard/HeroDef/DefNum").text = def.ToString();


        //费用曲线
        List<BattleReplayMgr.CardIdAndNum> cardlist = isPlayer1 ? deckInfo.cardList1 : deckInfo.cardList2;
        // Seven cost buckets, one per bar under the ManaLine grid nodes named "1" to "7".
        int[] arraynum = new int[7];
        int currnum = -1;
        for (int j = 0; j < cardlist.Count; j++)
        {
            CardInfo card = StaticData.ms_cardConfigDic[int.Parse(cardlist[j].ID)];
            currnum = card.nCost;

            // Costs of 1 or less fall into bucket 0, costs of 7 or more into bucket 6, and cost c
            // from 2 to 6 into bucket c-1; a cost-4 card with num 2 adds 2 to bucket 3, which is
            // shown on bar "4".
            if (currnum <= 1)
            {
                arraynum[0] += cardlist[j].num;
            }
            else if(currnum >= 7)
            {
                arraynum[6] += cardlist[j].num;
            }
            else
            {
                arraynum[currnum -  1] += cardlist[j].num;
            }
        }
        // The tallest bucket scales every bar, so the fullest cost bucket fills 95% of its slider.
        int maxnum = 0;
        for (int j = 0; j < arraynum.Length; j++)
        {
            if (arraynum[j] > maxnum)
            {
                maxnum = arraynum[j];
            }
        }
        for (int j = 0; j < 7; j++)
        {
            MGUtility.GetCompt<UILabel>(manaLineGrid, (j +1).ToString() + "/CostNum").text = arraynum[j].ToString();
            UISlider slider = MGUtility.GetCompt<UISlider>(manaLineGrid, (j + 1).ToString());
            if (maxnum != 0)
            {
				// With a maximum of 10, a bucket of 10 gives 0.95 and a bucket of 1 gives 0.095.
				slider.value = (float)(arraynum[j] * 0.95 / maxnum);
                // Non-empty buckets are raised to at least 0.186 so small counts stay visible,
                // which lifts the 0.095 above to 0.186; empty buckets stay at 0.
                if(slider.value < 0.186f && slider.value != 0)
                {
                    slider.value = 0.186f;
                }
            }
            else
            {
                slider.value = 0f;
            }
        }

        // The deck size is the sum of all bucket counts, which equals the total of num over the
        // card list.
        int deckNum = 0;
        for (int j = 0; j < arraynum.Length; j++)
        {
            deckNum += arraynum[j];
        }
        MGUtility.GetCompt<UILabel>(this.gameObject, "DeckNumFram/Name").text = deckNum + "/50";

    }

    // 刷新列表
    void RefreshItem(GameObject go, int idx)
    {
        List<BattleReplayMgr.CardIdAndNum> cardlist = isPlayer1? deckInfo.cardList1: deckInfo.cardList2;
        // The grid may ask for an index beyond the current list, so such rows are left untouched.
        if(idx < 0 || idx >= cardlist.Count)
            return;

        TCG.DeckCardData cardInfo = new TCG.DeckCardData(int.Parse(cardlist[idx].ID), int.Parse(cardlist[idx].num.ToString()), true);


        CardInGroup cardgp = go.GetComponent<CardInGroup>();
		// The row is renamed after its card ID.
		go.name = "cardInGroup_" + cardInfo.cardId.Value;
		cardgp.SetCardData (cardInfo);
    }

    // 长按进入卡组详情
    public void ViewSmallCard(GameObject obj, int cardid, bool stat, bool bIsHaveCard)
    {
        // 拖拽状态
        if (stat)
        {
            // 创建卡牌
            if(!dragCard.activeSelf)
            {

                // The texture may arrive later through Prerender, so the preview is only shown if
                // the left mouse button is still held when the callback runs; grayscale marks a
                // card the player does not own.
                CreateCardTex(dragCard, cardid, delegate(){
                    if(Input.GetMouseButton(0))
                    {
                        dragCard.SetActive(true);
                        if(bIsHaveCard)
                        {
                            dragCard.GetComponent<UITexture>().Gray = false;
                        }
                        else
                        {
                            dragCard.GetComponent<UITexture>().Gray = true;
                        }
                    }
                });


            }
            // Repositioned on every call while pressed, 70 units to the right of the drag area's x
            // and at y 0.
            dragCard.transform.localPosition = new Vector3(DragOutArea.transform.localPosition.x + 70, 0, 0);

        }
        else
        {
            dragCard.SetActive(false);
        }



    }

    private void CreateCardTex(GameObject obj, int cardId, System.Action callback = null)
    {
        // On a cache hit the texture is applied and the callback runs at once, synchronously.
        if(rebackTextureDict.ContainsKey(cardId))
        {
            obj.GetComponent<UITexture>().mainTexture = rebackTextureDict[cardId];
            obj.GetComponent<UITexture>().MakePixelPerfect();
            if (callback != null)
                        callback();
        }
        else
        {
            Prerender.CreateCardTex(cardId, 512, (tex) => {
                // If the target object was destroyed before rendering finished, the UI update and
                // callback are skipped but the texture is still cached.
                if (obj != null)
                {

                    obj.GetComponent<UITexture>().mainTexture = tex;
                    obj.GetComponent<UITexture>().MakePixelPerfect();

                    if(callback != null)
                        callback();
                }

                // Another request for the same card may have cached a texture first; the duplicate
                // is released so that only one texture per ID is kept.
                if(!rebackTextureDict.ContainsKey(cardId))
                {
                    rebackTexture.Add(tex);
                    rebackTextureDict[cardId] = tex;
                }
                else
                {
                    Prerender.ReleaseTexture(tex);
                }

            });
        }

    }


    void Update ()
    {
	}

    /// <summary>
    /// Owns every texture put into the cache, so OnDestroy can release each one; rebackTextureDict
    /// maps card ID to the same textures for lookups.
    /// </summary>
    private List<Texture> rebackTexture = new List<Texture>();
	private Dictionary<int, Texture> rebackTextureDict = new Dictionary<int,Texture>();

    public void CloseCardDetail()
    {
        this.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        foreach (Texture tex in rebackTexture)
            Prerender.ReleaseTexture(tex);
        rebackTexture = null;
        rebackTextureDict.Clear();
        rebackTextureDict = null;
    }

}
