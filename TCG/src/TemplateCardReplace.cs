/*
 * Shows a dialog that swaps one group of cards in the deck being edited (held in DeckDetailData)
 * for one of two offered groups (from CardReplaceData). OnSafeStart builds three grids, and each
 * card requests its texture through CreateCardTex, which caches textures by card id. When every
 * requested texture has arrived, StartShowGrid makes the grids visible and enables clicks. A
 * choice removes the old cards, adds the chosen ones and then asks DeckDetailData for the next
 * card to handle. If there is one, the grids are rebuilt for it; if not, the dialog closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TCG;
using UnityEngine;

public class TemplateCardReplace : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/RecommendDeck/TemplateCardReplace";
    /// <summary>
    /// Supplies the card to be replaced (beReplaceCardList) and the two replacement groups;
    /// SetReplaceData refills all three lists for a given deck card.
    /// </summary>
    [InjectData]
    private CardReplaceData crData;
    /// <summary>
    /// The deck being edited; CardReplace changes it, and GetDeckCardData(0, false) gives the next
    /// card to handle, or null when none is left.
    /// </summary>
    [InjectData]
    private DeckDetailData deckdetailData;
    private TemplateCardView cardView = null;
    /// <summary>
    /// Counts texture callbacks for the current round and is reset to 0 before each rebuild. Grids
    /// appear when it reaches the total size of the three lists: with 1 card to replace and groups
    /// of 2 and 3, the sixth callback shows them.
    /// </summary>
    private int createTexCount = 0;
    /// <summary>
    /// Stays false from the start of a round until StartShowGrid finishes. Each choice button
    /// clears it before acting, so a second tap cannot apply a replacement twice.
    /// </summary>
    private bool bIsCanClick = false;
    /// <summary>
    /// Holds one rendered texture per card id, so every card sharing an id uses the same texture;
    /// OnSafeDestroy releases each one.
    /// </summary>
    private Dictionary<int, Texture> rebackTextureDict = new Dictionary<int, Texture>();


    public TemplateCardReplace()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeStart()
    {
        // Clicks stay blocked until the textures for the first round have loaded.
        bIsCanClick = false;

        RespondButtonClick("MainWidget/CloseBtn", go =>
        {
            Singleton<UIManager>.Instance.Popdown(this.gameObject);
        });
        RespondButtonClick("MainWidget/ChoseBtn1", go =>
        {
            if(!bIsCanClick)
            {
                return;
            }
            bIsCanClick = false;
            // CardReplace always removes every card in beReplaceCardList first, whichever group is
            // chosen.
            CardReplace(crData.replaceCardList1.Value);
            if(!CheckNextReplaceCard())
            {
                Singleton<UIManager>.Instance.Popdown(this.gameObject);
            }
        });
        RespondButtonClick("MainWidget/ChoseBtn2", go =>
        {
            if(!bIsCanClick)
            {
                return;
            }
            bIsCanClick = false;
            CardReplace(crData.replaceCardList2.Value);
            if(!CheckNextReplaceCard())
            {
                Singleton<UIManager>.Instance.Popdown(this.gameObject);
            }
        });
        RespondButtonClick("MainWidget/AutoReplaceBtn", go =>
        {
            if (!bIsCanClick)
            {
                return;
            }
            bIsCanClick = false;
            // Applies the first group to each pending card in turn without rebuilding any grid.
            // The loop ends only when GetDeckCardData returns null, so each CardReplace must
            // change what that call returns.
            var cd = deckdetailData.GetDeckCardData(0, false);
            while (cd != null)
            {
                // Resetting the count keeps texture callbacks from an earlier round from adding up
                // toward showing grids that are about to close.
                createTexCount = 0;
                crData.SetReplaceData(cd);
                CardReplace(crData.replaceCardList1.Value);
                cd = deckdetailData.GetDeckCardData(0, false);
            }

            Singleton<UIManager>.Instance.Popdown(this.gameObject);
        });

        // All plus signs stay hidden until StartShowGrid knows how many cards each replacement
        // grid holds.
        this.SetPlusSignState("MainWidget/PlusUp", false, 0);
        this.SetPlusSignState("MainWidget/PlusDown", false, 0);

        SetGridCard(MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/SelfGrid"), crData.beReplaceCardList.Value);
        SetGridCard(MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/ReplaceGrid1"), crData.replaceCardList1.Value);
        SetGridCard(MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/ReplaceGrid2"), crData.replaceCardList2.Value);

        this.InitLab();
    }

    protected override void OnSafeDestroy()
    {
        // Releases the textures through Prerender, the same source that created them, and then
        // unloads assets nothing references any more.
        foreach(var texture in rebackTextureDict)
        {
            Prerender.ReleaseTexture(texture.Value);
        }
        rebackTextureDict.Clear();
        Resources.UnloadUnusedAssets();
    }

    private void InitLab()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FrameWidget/Title").text = MessageManager.Instance.GetMessageInfo(2938);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FrameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2939);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/ChoseBtn1/ChoseLab").text = MessageManager.Instance.GetMessageInfo(405);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/ChoseBtn2/ChoseLab").text = MessageManager.Instance.GetMessageInfo(405);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/AutoReplaceBtn/ChoseLab").text = MessageManager.Instance.GetMessageInfo(2940);
    }

    /// <summary>
    /// Press and release handler for each card in the grids. A press opens one enlarged card view
    /// for that card's id, and a second press is ignored while a view is open. Release destroys the
    /// view.
    /// </summary>
    private void OnPressLookCard(GameObject obj, bool state)
    {
        if (state)
        {
            if (this.cardView != null)
            {
                return;
            }
            GameObject oCardView = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
            GameObject cardViewObj = NGUITools.AddChild(this.gameObject, oCardView);
            this.cardView = cardViewObj.GetComponent<TemplateCardView>();
            BaseArrayCard card = obj.GetComponent<BaseArrayCard>();
            this.cardView.DisplayCard(card.GetCardid());
        }
        else
        {
            Destroy(this.cardView.gameObject);
            this.cardView = null;
        }
    }

    /// <summary>
    /// Creates one hidden card per list entry and shows its count. The card stays inactive until
    /// StartShowGrid, so partly loaded cards never show.
    /// </summary>
    private void SetGridCard(UIGrid grid, List<DeckCardData> cardList)
    {
        for(int i = 0; i < cardList.Count; i++)
        {
            GameObject oCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
            GameObject oCardTemp = UnityEngine.Object.Instantiate(oCard) as GameObject;

            oCardTemp.SetActive(false);
            UIEventListener.Get(oCardTemp).onPress = OnPressLookCard;
            MGUtility.GetObj(oCardTemp, "NoCardImage").SetActive(false);
            MGUtility.GetObj(oCardTemp, "CantuseImage").SetActive(false);
            MGUtility.GetObj(oCardTemp, "NewTips").SetActive(false);
            MGUtility.GetObj(oCardTemp, "BuildCardSlider").SetActive(false);

            var uiArrayCard = oCardTemp.GetComponent<BaseArrayCard>();
            uiArrayCard.SetCardid(cardList[i].cardId.Value);

            UILabel num = MGUtility.GetCompt<UILabel>(oCardTemp, "CardNumImage/CardNum");
            num.text = cardList[i].num.Value.ToString();
            // Every card routes its texture to CreateCardTexOver, which counts it toward the round
            // total.
            CreateCardTex(oCardTemp, cardList[i], CreateCardTexOver);

            grid.AddChild(oCardTemp.transform);
        }
    }

    /// <summary>
    /// Uses the cached texture for a card id when there is one and otherwise renders a 512-pixel
    /// texture. If two requests for one id both miss the cache, the second texture is released and
    /// both cards get the first one, so the dictionary never holds two textures for an id.
    /// </summary>
    private void CreateCardTex(GameObject obj, DeckCardData dcData, Action<GameObject, Texture, DeckCardData> callback = null)
    {
        if (rebackTextureDict.ContainsKey(dcData.cardId.Value))
        {
            callback(obj, rebackTextureDict[dcData.cardId.Value], dcData);
        }
        else
        {
            Prerender.CreateCardTex(dcData.cardId.Value, 512, tex =>
            {
                if (!rebackTextureDict.ContainsKey(dcData.cardId.Value))
                {
                    rebackTextureDict[dcData.cardId.Value] = tex;
                }
                else
                {
                    Prerender.ReleaseTexture(tex);
                }

                callback(obj, rebackTextureDict[dcData.cardId.Value], dcData);
            });
        }
    }

    /// <summary>
    /// Puts the texture on the card's "Texture0" child, greyed when isHave is false. It then adds
    /// one to the round count and starts StartShowGrid once every card of all three lists has
    /// reported.
    /// </summary>
    private void CreateCardTexOver(GameObject obj, Texture tex, DeckCardData dcData)
    {
        obj.transform.FindChild("Texture0").GetComponent<UITexture>().mainTexture = tex;
        obj.transform.FindChild("Texture0").GetComponent<UITexture>().MakePixelPerfect();

        if (!dcData.isHave.Value)
        {
            obj.transform.FindChild("Texture0").GetComponent<UITexture>().Gray = true;
        }
        else
        {
            obj.transform.FindChild("Texture0").GetComponent<UITexture>().Gray = false;
        }

        createTexCount++;

        if (createTexCount >= crData.beReplaceCardList.Value.Count
            + crData.replaceCardList1.Value.Count
            + crData.replaceCardList2.Value.Count)
        {
            StartCoroutine(StartShowGrid());
        }
    }

    /// <summary>
    /// Runs as a coroutine started from the last texture callback, so the cards become visible one
    /// frame after it, and only then can the buttons be clicked again.
    /// </summary>
    private IEnumerator StartShowGrid()
    {
        yield return null;

        // 显示准备替换的卡牌
        this.ShowGridCard(MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/SelfGrid"));

        // 显示用来替换的卡牌0
        UIGrid grid = MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/ReplaceGrid1");
        if (grid != null)
        {
            this.ShowGridCard(grid);
            this.SetPlusSignState("MainWidget/PlusUp", true, grid.GetChildList().Count);
        }

        // 显示用来替换的卡牌1
        grid = MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/ReplaceGrid2");
        if (grid != null)
        {
            this.ShowGridCard(grid);
            this.SetPlusSignState("MainWidget/PlusDown", true, grid.GetChildList().Count);
        }
        bIsCanClick = true;
    }

    private void ShowGridCard(UIGrid grid)
    {
        foreach (Transform item in grid.GetChildList())
        {
            // Shrinks each card to fit the grid, at 0.62 scale on x and y and 0.7 on z.
            item.localScale = new Vector3(0.62f, 0.62f, 0.7f);
            item.gameObject.SetActive(true);
        }
    }

    private void RemoveGridChild(UIGrid grid)
    {
        // DestroyImmediate is needed here because Object.Destroy waits until the end of the frame,
        // so childCount would never drop and the loop would not end.
        while (grid.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(grid.transform.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Chooses which plus signs show from the card count: 2 cards show Plus1 only, 3 cards show
    /// Plus2 and Plus3, and any other count, or bShow false, hides all three.
    /// </summary>
    private void SetPlusSignState(string path, bool bShow, int nCount = 0)
    {
        MGUtility.GetObj(this.gameObject,path + "/Plus1").SetActive(bShow && nCount == 2);
        MGUtility.GetObj(this.gameObject,path + "/Plus2").SetActive(bShow && nCount == 3);
        MGUtility.GetObj(this.gameObject,path + "/Plus3").SetActive(bShow && nCount == 3);
    }

    /// <summary>
    /// Removes each card to be replaced, with its isHave flag, then adds each card of the chosen
    /// group with its count. Afterwards it raises UI_UPDATE_CARDGROUPLIST so other deck views
    /// refresh.
    /// </summary>
    private void CardReplace(List<DeckCardData> replaceList)
    {
        // 删除原有卡牌
        int idx = 0;
        for(idx = 0; idx < crData.beReplaceCardList.Value.Count; idx++)
        {
            this.deckdetailData.RemoveCard(crData.beReplaceCardList.Value[idx].cardId.Value, crData.beReplaceCardList.Value[idx].isHave.Value);
        }

        // 添加替换的卡牌
        for (idx = 0; idx < replaceList.Count; idx++)
        {
            this.deckdetailData.AddCard(replaceList[idx].cardId.Value, replaceList[idx].isHave.Value, replaceList[idx].num.Value);
        }

        EventManager.SendEvent(GameEvent.EventType.UI_UPDATE_CARDGROUPLIST);
    }

    /// <summary>
    /// Returns false when no deck card is left to replace. Otherwise it loads that card's data into
    /// crData, clears and refills all three grids and hides the plus signs; the textures then show
    /// the grids again and re-enable clicks.
    /// </summary>
    private bool CheckNextReplaceCard()
    {
        bool bHaveNext = false;
        var cd = deckdetailData.GetDeckCardData(0, false);
        if (cd != null)
        {
            createTexCount = 0;
            crData.SetReplaceData(cd);
            RemoveGridChild(MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/SelfGrid"));
            RemoveGridChild(MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/ReplaceGrid1"));
            RemoveGridChild(MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/ReplaceGrid2"));
            this.SetPlusSignState("MainWidget/PlusUp", false, 0);
            this.SetPlusSignState("MainWidget/PlusDown", false, 0);
            SetGridCard(MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/SelfGrid"), crData.beReplaceCardList.Value);
            SetGridCard(MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/ReplaceGrid1"), crData.replaceCardList1.Value);
            SetGridCard(MGUtility.GetCompt<UIGrid>(this.gameObject, "MainWidget/ReplaceGrid2"), crData.replaceCardList2.Value);
            bHaveNext = true;
        }
        return bHaveNext;
    }
}
