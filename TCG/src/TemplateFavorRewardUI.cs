/*
 * Fills a reward panel either with a single favor-action reward or with every reward of a hero's
 * current favor level. Item rewards use the item template; card rewards use a card template with
 * one texture per copy, fanned out. Rendered card textures are kept in a list and released when
 * the panel is destroyed. The background and the back button both close the panel, and each step
 * is reported to the main tutorial while it is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TemplateFavorRewardUI : TemplateBase, IComBindExtension
{
    // Prefab (the precise path, relative to the 'Resources' folder, excluding file extension).
    const string TemplatePVEReward2 = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward2";
    const string TemplateChapterBaseArrayCard = "Prefab/UI/TemplateUI/PVEPrefab/TemplateChapterBaseArrayCard";
    /// <summary>
    /// Backing store for IComBindExtension; the BindTarget properties below resolve through
    /// TemplateFavorRewardUI_ComExt using this object.
    /// </summary>
    Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Every card texture rendered for this panel, kept so OnSafeDestroy can return each one to
    /// Prerender.
    /// </summary>
    BetterList<Texture> m_cachedTex = new BetterList<Texture>();

    public TemplateFavorRewardUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    public Dictionary<string, UnityEngine.Object> componentCache
    {
        get { return _componentCache; }
    }

    [BindTarget("")]
    UIPanel m_TemplateFavorRewardUI
    {
        get { return TemplateFavorRewardUI_ComExt.m_TemplateFavorRewardUI(this); }
    }

    [BindTarget("RewardScrollView/RewardGrid")]
    UIGrid m_RewardGird
    {
        get { return TemplateFavorRewardUI_ComExt.m_RewardGird(this); }
    }

    [BindTarget("BackBtn")]
    GameObject m_RewardBackBtn
    {
        get { return TemplateFavorRewardUI_ComExt.m_RewardBackBtn(this); }
    }

    [BindTarget("GetRewardBtn")]
    GameObject m_GetRewardBtn
    {
        get { return TemplateFavorRewardUI_ComExt.m_GetRewardBtn(this); }
    }

    [BindTarget("FramWidget/BlackBg")]
    GameObject m_BlackBg
    {
        get { return TemplateFavorRewardUI_ComExt.m_BlackBg(this); }
    }

    [BindTarget("CantGetRewardLab")]
    public GameObject m_CantGetRewardLab
    {
        get { return TemplateFavorRewardUI_ComExt.m_CantGetRewardLab(this); }
    }

    protected override void OnSafeAwake()
    {
        // The black background and the back button share one close handler.
        RespondButtonClick(m_BlackBg, OnClose);
        RespondButtonClick(m_RewardBackBtn, OnClose);

        // Tells the main tutorial this panel opened; OnClose reports a different state for
        // closing.
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, new object[] { TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 59 });
        }
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "FramWidget/FrameAndBGWidget/Label").text = MessageManager.Instance.GetMessageInfo(2310);
        MGUtility.GetCompt<UILabel>(gameObject, "FramWidget/FrameAndBGWidget/IntroLab").text = MessageManager.Instance.GetMessageInfo(1900) + ":";
        MGUtility.GetCompt<UILabel>(gameObject, "GetRewardBtn/Label").text = MessageManager.Instance.GetMessageInfo(2306);
    }

    void OnClose(GameObject obj)
    {
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, new object[] { TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 8 });
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Pops and releases textures until the list is empty, and stops early at the first null entry.
    /// </summary>
    void ReleaseCachedTex()
    {
        if (m_cachedTex != null)
        {
            while (m_cachedTex.size > 0)
            {
                Texture temp = m_cachedTex.Pop();
                if (temp == null)
                    break;
                Prerender.ReleaseTexture(temp);
            }
        }
    }

    protected override void OnSafeDestroy()
    {
        ReleaseCachedTex();
    }

    /// <summary>
    /// Checks the item table first, so an id found in both the item table and the card table shows
    /// as an item; an id found in neither adds nothing. This overload does not set repositionNow.
    /// </summary>
    public void DisplayReward (FavorData.FavorActionData m_favorActionData)
    {
        int rewardId      = m_favorActionData.favorAction.RewardId;
        int rewardNum     = m_favorActionData.favorAction.RewardNum;

        if (StaticData.ms_itemInfoDic.ContainsKey (rewardId))
        {
            GameObject oRewardWidget = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplatePVEReward2);
            GameObject oReward       = UnityEngine.Object.Instantiate(oRewardWidget) as GameObject;
            TemplateRewardItem templateReward = oReward.GetComponent<TemplateRewardItem>();

            var newRewardData = new RewardItemData (rewardId);

            templateReward.SetRewardAtt(newRewardData, true, rewardNum, true, 
                newRewardData.m_itemInfo.strAtlas);

            this.m_RewardGird.AddChild(oReward.transform);
        }
        else if (StaticData.ms_cardConfigDic.ContainsKey (rewardId))
        {
            GameObject oCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateChapterBaseArrayCard);
            GameObject oCardTemp = UnityEngine.Object.Instantiate(oCard) as GameObject;

            var cardTex = oCardTemp.transform.FindChild("Texture").GetComponent<UITexture>();
            // The front card is tilted 3.1 degrees, and each extra copy is a child of it, tilted a
            // further -5.3 degrees times its index. With rewardNum 3, two copies are added at -5.3
            // and -10.6 degrees, all drawn one depth above the front card. A rewardNum of 1 or
            // less adds no copies.
            cardTex.transform.localRotation = Quaternion.Euler(0, 0, 3.1f);
            // The prototype is cloned before any child is added, so each copy is a single texture
            // and not a nested stack; it is destroyed once the copies exist.
            var cardProto = UnityEngine.Object.Instantiate (cardTex.gameObject) as GameObject;
            for (int i = 1; i < rewardNum; i++)
            {
                var newCard = UnityEngine.Object.Instantiate (cardProto) as GameObject;
                newCard.transform.parent = cardTex.transform;
                newCard.transform.localPosition = new Vector3(0, 0, 0);
                newCard.transform.localScale = Vector3.one;
                newCard.transform.localRotation = Quaternion.Euler(0, 0, -5.3f * i);
                newCard.GetComponent<UITexture>().depth = cardTex.depth + 1;
            }
            UnityEngine.Object.Destroy (cardProto);

            // One 256-pixel texture is shared by the front card and all its copies and cached once
            // for release.
            Prerender.CreateCardTex(rewardId, 256, tex =>
            {
                cardTex.mainTexture = tex;
                cardTex.MakePixelPerfect ();
                m_cachedTex.Add(tex);
                
                foreach(Transform child in cardTex.transform)
                {
                    child.GetComponent<UITexture>().mainTexture = tex;
                    child.GetComponent<UITexture>().MakePixelPerfect();
                }
            });

            this.m_RewardGird.AddChild(oCardTemp.transform);
        }
    }

    /// <summary>
    /// Does nothing unless hasNext is set. Otherwise it adds each reward of the current favor level
    /// the same way as the single-reward overload, also resets the card's scale, and sets
    /// repositionNow so the grid lays them out again.
    /// </summary>
    public void DisplayReward (FavorData.FavorHeroData m_favorHeroData)
    {
        if (m_favorHeroData.hasNext)
        {
            m_favorHeroData.curFavorHero.AllReward.ForEach (reward =>
            {
                if (StaticData.ms_itemInfoDic.ContainsKey (reward.RewardID))
                {
                    GameObject oRewardWidget = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplatePVEReward2);
                    GameObject oReward       = UnityEngine.Object.Instantiate(oRewardWidget) as GameObject;
                    TemplateRewardItem templateReward = oReward.GetComponent<TemplateRewardItem>();

                    var newRewardData = new RewardItemData (reward.RewardID);

                    templateReward.SetRewardAtt(newRewardData, true, reward.RewardNum, true, 
                                                newRewardData.m_itemInfo.strAtlas);

                    this.m_RewardGird.AddChild(oReward.transform);
                }
                else if (StaticData.ms_cardConfigDic.ContainsKey (reward.RewardID))
                {
                    GameObject oCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateChapterBaseArrayCard);
                    GameObject oCardTemp = UnityEngine.Object.Instantiate(oCard) as GameObject;

                    oCardTemp.transform.localScale = Vector3.one;
                    var cardTex = oCardTemp.transform.FindChild("Texture").GetComponent<UITexture>();
                    cardTex.transform.localRotation = Quaternion.Euler(0, 0, 3.1f);
                    var cardProto = UnityEngine.Object.Instantiate (cardTex.gameObject) as GameObject;
                    for (int i = 1; i < reward.RewardNum; i++)
                    {
                        var newCard = UnityEngine.Object.Instantiate (cardProto) as GameObject;
                        newCard.transform.parent = cardTex.transform;
                        newCard.transform.localPosition = new Vector3(0, 0, 0);
                        newCard.transform.localScale = Vector3.one;
                        newCard.transform.localRotation = Quaternion.Euler(0, 0, -5.3f * i);
                        newCard.GetComponent<UITexture>().depth = cardTex.depth + 1;
                    }
                    UnityEngine.Object.Destroy (cardProto);
                    Prerender.CreateCardTex(reward.RewardID, 256, tex =>
                    {
                        cardTex.mainTexture = tex;
                        cardTex.MakePixelPerfect ();
                        m_cachedTex.Add(tex);
                        foreach(Transform child in cardTex.transform)
                        {
                            child.GetComponent<UITexture>().mainTexture = tex;
                            child.GetComponent<UITexture>().MakePixelPerfect();
                        }
                    });

                    this.m_RewardGird.AddChild(oCardTemp.transform);
                }
            });
            this.m_RewardGird.repositionNow = true;
        }
    }
}
