/*
 * Rank result popup. Create instantiates the prefab, adds the component if it is missing, and
 * stores the old score, new stair score and first-trigger flag before OnSafeStart runs. A first
 * trigger shows the "First" child with StairScore and finishes at once. Otherwise the "Common"
 * child shows OldScore, runs a ShowRandTextContinuously effect, and on completion switches to
 * StairScore. AniFinish makes any click close the popup and, after ten frames, shows the share
 * container only if m_bIsCanShare is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TemplateRankLegend : TemplateBase
{
    private const string PrefabPath = "Prefab/UI/TemplateUI/AfterBattleUI/TemplateRankLegend";

    //原段位之星数量
    int OldScore;

    //本阶段段位数量
    int StairScore;

    //是否是战胜者
    bool isFirstTrigger;

    // 是否可以分享
    private bool m_bIsCanShare;

    /// <summary>
    /// 构造函数
    /// </summary>
    public TemplateRankLegend()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    /// <summary>
    /// Fields are set right after Instantiate, before Unity calls start, so OnSafeStart sees them.
    /// </summary>
    static public TemplateRankLegend Create(int oldScore, int stairScore, bool isFirstTrigger)
    {
        GameObject p = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject obj = Instantiate(p) as GameObject;
        TemplateRankLegend comp = obj.GetComponent<TemplateRankLegend>();
        if (comp == null) comp = obj.AddComponent<TemplateRankLegend>();
        comp.OldScore = oldScore;
        comp.StairScore = stairScore;
        comp.isFirstTrigger = isFirstTrigger;
        return comp;
    }

    protected override void OnSafeStart()
    {
        m_bIsCanShare = false;
        MGUtility.GetObj(gameObject, "ShareContainer").SetActive(false);

        // Parses LAST_SHARE_PVP_VALUE as "a,b", defaulting to 25 and 0. For example, "30,4" gives
        // 30 and 4. A part that fails int.TryParse becomes 0, so "x,4" gives 0 and 4.
        int oldLevelScore = 25;
        int stairNum = 0;
        var str = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.LAST_SHARE_PVP_VALUE);
        if (!string.IsNullOrEmpty(str))
        {
            var values = str.Split(',');
            if (values != null && values.Length >= 2)
            {
                if (!string.IsNullOrEmpty(values[0]))
                    int.TryParse(values[0], out oldLevelScore);
                if (!string.IsNullOrEmpty(values[1]))
                    int.TryParse(values[1], out stairNum);
            }
        }

        // True when the stored stair value is below the user's current m_stairScore.
        bool isLevelUp = stairNum < Globals.Instance.m_userData.m_stairScore;
        if (isLevelUp && BattleData.Instance.m_nBatResult > 0)
        {
        }

        gameObject.transform.FindChild("First").gameObject.SetActive(isFirstTrigger);
        gameObject.transform.FindChild("Common").gameObject.SetActive(!isFirstTrigger);

        if (isFirstTrigger)
        {
            UILabel lab = gameObject.transform.FindChild("First/Score/Label").GetComponent<UILabel>();
            lab.text = "" + StairScore;
            AniFinish();
        }
        else
        {
            UILabel lab = gameObject.transform.FindChild("Common/Score/Label").GetComponent<UILabel>();
            lab.text = "" + OldScore;

            ShowRandTextContinuously obj = GetComponent<ShowRandTextContinuously>();
            // Bound by method name as a string, so renaming OnPlayRandDigitFinished breaks the
            // callback without a compile error.
            EventDelegate e = new EventDelegate(this, "OnPlayRandDigitFinished");
            obj.onClick.Add(e);

            obj.StartPlayRand();
        }
    }

    /// <summary>
    /// Replaces the old score with the new one once the random digits finish.
    /// </summary>
    void OnPlayRandDigitFinished()
    {
        UILabel lab = gameObject.transform.FindChild("Common/Score/Label").GetComponent<UILabel>();
        lab.text = "" + StairScore;

        AniFinish();
    }

    public void AniFinish()
    {
        // The click handler is on the root object, so a click anywhere on the popup closes it.
        RespondButtonClick(this.gameObject, (GameObject btn) => { Close(); });

        StartCoroutine(ShowShareUI());
    }

    /// <summary>
    /// Waits ten frames before deciding whether to show the share container.
    /// </summary>
    System.Collections.IEnumerator ShowShareUI()
    {
        for (int i = 0; i < 10; i++)
            yield return null;
        MGUtility.GetObj(gameObject, "ShareContainer").SetActive(m_bIsCanShare);
        if (m_bIsCanShare)
        {
        }
    }

    /// <summary>
    /// Sharing is allowed only when the native IsEMA call returns 1 and the global share-content
    /// state is 1; share content is then prepared from "BakeShareCamera".
    /// </summary>
    private void SetShareState()
    {
        bool isIna = false;

        //Do something with platform
        isIna = NativeUtil.Call<int>("IsEMA", new object[] { }) == 1;


        bool isGlobenContentState = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.SHARE_GAME_CONTENT_STATE) == 1;
        if (isIna && isGlobenContentState)
        {
            m_bIsCanShare = true;
            Prerender.Instance.SetShareContent("BakeShareCamera", GameDefine.SCREENSHOT_TYPE.SHARE_PVP_LEGEND_WIN);
        }
    }

    /// <summary>
    /// 点击分享
    /// </summary>
    /// <param name="go"></param>
    protected void OnShareClick(GameObject go)
    {
    }
}
