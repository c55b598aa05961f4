/*
 * Builds a chapter reward popup and lets the player claim the reward. SetChapterReward stores the
 * chapter and a callback, then checks that the chapter has a battle entry. It sets the claim
 * button and labels from the scenario module's award flag. It then fills the reward grid with one
 * card or item per reward. Card textures are rendered asynchronously into m_listTexCard, and
 * OnSafeDestroy releases them. OnClickGetReward sends the claim request and runs the stored
 * callback only when the server answers with error 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TemplateChapterReward : TemplateBase
{
    private const string CHAPTER_CARD_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateChapterBaseArrayCard";
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward2";
    private UISprite m_sprGetReward;
    private UILabel m_labUnGetReward;
    private UILabel m_labGetReward;
    private UISprite m_sprBackBtn;
    private UIGrid m_gridReward;
    private GameObject m_obj;
    /// <summary>
    /// Set by SetChapterReward; OnClickGetReward reads its nChapterID, so the claim button needs
    /// SetChapterReward to have run first.
    /// </summary>
    private ChapterInfo m_chapterInfo;
    /// <summary>
    /// Run only after a successful claim (err == 0); may be null.
    /// </summary>
    private Action callBack;
    /// <summary>
    /// 卡牌的图片
    /// </summary>
    private List<Texture> m_listTexCard = new List<Texture>();
    /// <summary>
    /// Multiplier applied after MakePixelPerfect; at 1f a 256x256 card stays 256x256, and at 0.5f
    /// it would become 128x128.
    /// </summary>
    private const float SCALE_CARD_SIZE = 1f;

    public TemplateChapterReward()
    :base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    /// <summary>
    /// Finds the widgets by child path and wires Back (destroys the popup) and Get Reward (claims)
    /// to their click handlers.
    /// </summary>
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_sprGetReward = MGUtility.GetCompt<UISprite>(m_obj,"GetRewardBtn");
        m_labUnGetReward = MGUtility.GetCompt<UILabel>(m_obj,"CantGetRewardLab");
        m_labGetReward = MGUtility.GetCompt<UILabel>(m_obj,"HaveGetRewardLab");
        m_sprBackBtn = MGUtility.GetCompt<UISprite>(m_obj,"BackBtn");
        m_gridReward = MGUtility.GetCompt<UIGrid>(m_obj,"RewardScrollView/RewardGrid");
        RespondButtonClick(m_sprBackBtn.gameObject, OnClickBack);
        RespondButtonClick(m_sprGetReward.gameObject, OnClickGetReward);
    }

    /// <summary>
    /// Returns each rendered card texture to Prerender and empties the list. Textures whose render
    /// callback fires after this are not in the list.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        for (int i = 0; i < m_listTexCard.Count; ++i )
        {
            Prerender.ReleaseTexture(m_listTexCard[i]);
        }
        m_listTexCard.Clear();
    }

    private void OnClickBack(GameObject obj)
    {
        DestroyImmediate(gameObject);
    }

    /// <summary>
    /// Updates the UI at once, before the server replies: the button is grayed, "have got" is
    /// shown, and "can't get" is hidden.
    /// </summary>
    private void OnClickGetReward(GameObject obj)
    {
        m_sprGetReward.GetComponent<UISprite>().Gray = true;
        m_labGetReward.gameObject.SetActive(true);
        m_labUnGetReward.gameObject.SetActive(false);
       
        // 领取章节奖励
        NetSender.Instance.CS_GET_CHAPTER_REWARD(m_chapterInfo.nChapterID, delegate(int err)
        {
            if (err == 0)
            {
                if (callBack != null)
                    callBack();
            }
        });
    }

    /// <summary>
    /// The caller must pass a chapterInfo with a valid nChapterID. Everything below depends on it,
    /// and the grid is built once per call without clearing earlier children.
    /// </summary>
    public void SetChapterReward(ChapterInfo chapterInfo,Action _callBcak)
    {
        callBack = _callBcak;
        m_chapterInfo = chapterInfo;

        //对应的关卡
        BattleEnterInfo enterInfo = null;
        // Only the first enter ID listed for the chapter is looked up. A chapter with no entry, or
        // an ID missing from ms_dicEnterInfo, stops the method after logging, so no reward state
        // or grid is set up.
        if (BattleEnterInfo.m_dicChapterEnter.ContainsKey(m_chapterInfo.nChapterID))
        {
            int _nEnterID = (int)BattleEnterInfo.m_dicChapterEnter[m_chapterInfo.nChapterID][0];
            StaticData.ms_dicEnterInfo.TryGetValue(
                _nEnterID, out enterInfo);
        }

        if (enterInfo == null)
        {
            LogMgr.Log("chapterData error", LogType.Log);
            return;
        }

        //章节奖励
        bool bIsGetReward = false;
        // If the scenario module cannot be fetched, bIsGetReward stays false and the popup shows
        // the "can't get" state.
        var scenario = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.ScenarioDataModule>();
        if (scenario != null)
        {
            bIsGetReward = scenario.IsChapterAwardEnabled;
        }
        // When the award is claimable, both status labels are hidden so only the live button
        // shows. Otherwise the button is grayed and the "can't get" label is shown.
        if (bIsGetReward)
        {
            m_labGetReward.gameObject.SetActive(false);
            m_labUnGetReward.gameObject.SetActive(false);
        }
        else
        {
            m_sprGetReward.GetComponent<UISprite>().Gray = true;
            m_labGetReward.gameObject.SetActive(false);
            m_labUnGetReward.gameObject.SetActive(true);
        }

        // A chapter with no reward list keeps the status UI but leaves the grid empty.
        if (m_chapterInfo.m_arrChapterReward == null)
            return;

        for (int i = 0; i < m_chapterInfo.m_arrChapterReward.Count; i++)
        {
            int rewardId = (m_chapterInfo.m_arrChapterReward[i] as ChapterReward).nChapterRewardId;
            int rewardNum = (m_chapterInfo.m_arrChapterReward[i] as ChapterReward).nChapterRewardNum;
            // A reward ID found in the card config is drawn as a card with a rendered texture. Any
            // other ID is treated as an item and built through RewardItemData.
            if (StaticData.ms_cardConfigDic.ContainsKey(rewardId))
            {
                GameObject objCard = GameObject.Instantiate(
                                Singleton<GameDataManager>.Instance.LoadObject<GameObject>(CHAPTER_CARD_PATH)) as GameObject;
                MGUtility.GetCompt<UILabel>(objCard, "LabNum").text = rewardNum.ToString();
                objCard.name = "TemplateCard";
                int nCardId = rewardId;
                UITexture tex = MGUtility.GetCompt<UITexture>(objCard, "Texture");
                // The render is asynchronous. The texture is assigned and sized inside the
                // callback and recorded for release then, so the card shows its texture only once
                // rendering finishes.
                Prerender.CreateCardTex(nCardId, 256, (Texture texture) =>
                {
                    tex.mainTexture = texture;
                    tex.MakePixelPerfect();
                    tex.GetComponent<UIWidget>().width = (int)(tex.GetComponent<UIWidget>().width * SCALE_CARD_SIZE);
                    tex.GetComponent<UIWidget>().height = (int)(tex.GetComponent<UIWidget>().height * SCALE_CARD_SIZE);

                    m_listTexCard.Add(texture);
                });

                Singleton<UIManager>.Instance.Attach(m_gridReward.gameObject, objCard);
            }
            else
            {
                GameObject objItem = GameObject.Instantiate(
                                Singleton<GameDataManager>.Instance.LoadObject<GameObject>(REWARD_ITEM_PATH)) as GameObject;
                TemplateRewardItem tempCardSigle = objItem.GetComponent<TemplateRewardItem>();
                RewardItemData rewardItemData = new RewardItemData(rewardId);
                tempCardSigle.SetRewardAtt(rewardItemData, true, rewardNum, true, rewardItemData.m_itemInfo.strAtlas, true);
                objItem.name = "TemplateItem";
                Singleton<UIManager>.Instance.Attach(m_gridReward.gameObject, objItem);
            }
        }
        // Runs after all children are attached, so the grid lays out every reward. Card textures
        // arriving later do not trigger another Reposition.
        m_gridReward.Reposition();
    }

}
