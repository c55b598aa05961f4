/*
 * Plays the after-battle rank animation. ReInit takes the current and next star counts and levels,
 * looks up both stair entries and starts the DoStart coroutine. DoStart drives an Animator and
 * moves a slider from the current star ratio to the next one. On a level change the bar either
 * fills to full and waits for ResetProgress, or drops to zero, before moving. Once the icon flip
 * is half done the icons switch to the next stair, and only then does a click on the backdrop
 * close the window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TemplateRankUI : TemplateBase, IComBindExtension
{
    [BindTargetAttribute("MainWidget/LevelIcon")]
    public UITexture m_LevelIcon { get { return TemplateRankUI_ComExt.m_LevelIcon(this); } }

    [BindTargetAttribute("MainWidget/LevelIcon_hl")]
    public UITexture m_LevelIconHL { get { return TemplateRankUI_ComExt.m_LevelIconHL(this); } }

    [BindTargetAttribute("MainWidget/NumIcon")]
    public UISprite m_NumIcon { get { return TemplateRankUI_ComExt.m_NumIcon(this); } }

    [BindTargetAttribute("MainWidget/RankEXPSlider")]
    public UISlider m_RankEXPSlider { get { return TemplateRankUI_ComExt.m_RankEXPSlider(this); } }

    /// <summary>
    /// Backing store returned by componentCache, the IComBindExtension member.
    /// </summary>
    Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

    public System.Collections.Generic.Dictionary<string, UnityEngine.Object> componentCache
    {
        get
        {
            return _componentCache;
        }
    }
    Animator m_Anim;

    /// <summary>
    /// Placeholder values; ReInit overwrites them before the animation runs.
    /// </summary>
    public int nCurrentStar = 1;
    public int nNextStar = 3;
    public int nMaxStar = 4;
    public int nNextMaxStar = 5;
    public int nLevel = 3;
    public int nNextLevel = 5;
    /// <summary>
    /// Slider units per second; at 0.2 a full bar takes 5 seconds.
    /// </summary>
    float nSliderSpeed = 0.5f;

    StairInfo m_CurrentstairInfo;         //当前的位阶信息
    StairInfo m_NextStairInfo;            //下一个段位的信息

    bool m_bIsCanShare = false;
    bool m_bIsCanClick = false;

    /// <summary>
    /// Set by ResetProgress; DoStart waits on it after filling the bar on a level up and clears it
    /// again, so a call made earlier is still seen.
    /// </summary>
    bool progressReset = false;

    public TemplateRankUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    static public TemplateRankUI Create()
    {
        GameObject prefab = GameDataManager.Instance.LoadObject(
            "Prefab/UI/TemplateUI/AfterBattleUI/TemplateRankUI") as GameObject;

        // Returns null when the prefab cannot be loaded, so callers must check the result.
        if (prefab == null)
            return null;
        GameObject go = Instantiate(prefab) as GameObject;
        return go.GetComponent<TemplateRankUI>();
    }

    public void ReInit(int currentStar, int nextStar, int level, int nextLevel, float sliderSpeed = 0.2f)
    {
        var dic = StairInfo.StairMap;
        // Levels are keys into StairInfo.StairMap, and the max star counts come from those entries
        // rather than from the caller.
        m_CurrentstairInfo = dic[level];
        m_NextStairInfo = dic[nextLevel];                //下一个段位的信息

        nCurrentStar = currentStar;
        nNextStar = nextStar;
        nMaxStar = dic[level].Star;
        nNextMaxStar = dic[nextLevel].Star;
        nLevel = level;
        nNextLevel = nextLevel;
        nSliderSpeed = sliderSpeed;
        StartCoroutine(DoStart());
    }

    public void ResetProgress()
    {
        // On a level up DoStart stays at a full bar until this has been called.
        this.progressReset = true;
    }

    protected override void OnSafeAwake()
    {
        m_bIsCanShare = false;
        // Sharing and closing both start off; closing is enabled only by AniFinish.
        MGUtility.GetObj(this.gameObject, "ShareContainer").SetActive(false);
        m_bIsCanClick = false;
        RespondButtonClick("FramWidget/BlackWidget", OnClose);
        RespondButtonClick("ShareContainer/ShareBtn", OnShareClick);
        int nPvPValue = 25;
        int nLastPvPValue = 0;
        string lastShareValue = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.LAST_SHARE_PVP_VALUE);
        if (!string.IsNullOrEmpty(lastShareValue))
        {
            string[] strArray = lastShareValue.Split(',');
            if (strArray != null && strArray.Length >= 2)
            {
                if (!string.IsNullOrEmpty(strArray[0]))
                {
                    int.TryParse(strArray[0], out nPvPValue);
                }
                if (!string.IsNullOrEmpty(strArray[1]))
                {
                    int.TryParse(strArray[1], out nLastPvPValue);
                }
            }
        }
        
        if (Globals.Instance.m_userData.m_stair <= 6 && Globals.Instance.m_userData.m_seasonBestScore <= 0 &&
            nLastPvPValue <= 0 && nPvPValue > Globals.Instance.m_userData.m_stair && BattleData.Instance.m_nBatResult > 0)
        {
        }
    }
    IEnumerator DoStart()
    {
        m_Anim = GetComponent<Animator>();

        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_Anim, "MaxStar", nMaxStar, true);
        MGUtility.ChangeAtlas(m_NumIcon, "RankLevelAtlas", m_CurrentstairInfo.RankNum.ToString());
        m_NumIcon.MakePixelPerfect();
        m_LevelIcon.mainTexture = GameDataManager.Instance.LoadObject<Texture2D>
            (string.Format("Opening/RankLevel/{0}", m_CurrentstairInfo.StairRank));
        m_LevelIconHL.mainTexture = m_LevelIcon.mainTexture;

        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_Anim, "Enter");
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_Anim, "CurrentStar", nCurrentStar, true);

        // Polls layer 0 each frame until FadeIn is over 90% done, so the bar moves only after the
        // window has faded in.
        while (true)
        {
            AnimatorStateInfo animState = m_Anim.GetCurrentAnimatorStateInfo(0);
            if (animState.IsName("FadeIn") && animState.normalizedTime > 0.9f)
            {
                break;
            }
            yield return null;
        }
        // A smaller level number counts as higher: going from 5 to 4 is a level up and passes 1 as
        // LevelUp, 5 to 6 passes -1, and equal levels pass 0.
        bool isLevelUp = nNextLevel < nLevel;
        bool isLevelChange = nNextLevel != nLevel;

        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_Anim, "NextStar", nNextStar, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_Anim, "NextMaxStar", nNextMaxStar, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_Anim, "LevelUp", isLevelChange ? (isLevelUp ? 1 : -1) : 0, true);

        // E.g. 2 of 4 stars now and 1 of 5 next starts the bar at 0.5 with target 0.2.
        float targetValue = (float)nNextStar / nNextMaxStar;
        m_RankEXPSlider.value = (float)nCurrentStar / nMaxStar;
        if (isLevelChange)
        {
            if (isLevelUp)
            {
                // On a level up the bar fills to 1, waits for ResetProgress, then restarts at 0
                // before moving to the target.
                while (m_RankEXPSlider.value < 1.0f)
                {
                    m_RankEXPSlider.value += Time.deltaTime * nSliderSpeed;
                    yield return null;
                }
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_Anim, "LevelChange", isLevelChange);

                while (!this.progressReset)
                {
                    yield return null;
                }
                this.progressReset = false;
                m_RankEXPSlider.value = 0.0f;
            }
            else
            {
                // On a level drop the bar jumps to 0 without filling first.
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_Anim, "LevelChange", isLevelChange);
                m_RankEXPSlider.value = 0.0f;
            }
        }

        // The direction is chosen once, and the loop ends after the value passes the target, which
        // can overshoot by one frame's step.
        bool dir = targetValue > m_RankEXPSlider.value;
        while (dir ? m_RankEXPSlider.value < targetValue : m_RankEXPSlider.value > targetValue)
        {
            m_RankEXPSlider.value += (dir ? Time.deltaTime : -Time.deltaTime) * nSliderSpeed;
            yield return null;
        }

        // Snaps to the exact target to remove that overshoot.
        m_RankEXPSlider.value = targetValue;

        while (true)
        {
            // Polls layer 1 until iconFlip 0 is past halfway, so the icons swap mid-flip.
            AnimatorStateInfo animState = m_Anim.GetCurrentAnimatorStateInfo(1);
            if (animState.IsName("iconFlip 0") && animState.normalizedTime > 0.5)
            {
                break;
            }
            yield return null;
        }

        m_LevelIcon.mainTexture = GameDataManager.Instance.LoadObject<Texture2D>
            (string.Format("Opening/RankLevel/{0}", m_NextStairInfo.StairRank));
        m_LevelIconHL.mainTexture = m_LevelIcon.mainTexture;
        MGUtility.ChangeAtlas(m_NumIcon, "RankLevelAtlas", m_NextStairInfo.RankNum + "");
        m_NumIcon.MakePixelPerfect();
        // Only from here on does OnClose react to clicks.
        AniFinish();
        
        yield break;
    }
    public void AniFinish()
    {
        m_bIsCanClick = true;
    }

    void SetShareState()
    {
        bool isEnableShare = false;
        isEnableShare = NativeUtil.Call<int>("IsEMA") == 1;
        bool isShareContent = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.SHARE_GAME_CONTENT_STATE) == 1;
        if (isEnableShare && isShareContent)
        {
            m_bIsCanShare = true;
            Prerender.Instance.SetShareContent("BakeShareCamera", GameDefine.SCREENSHOT_TYPE.SHARE_PVP_WIN);
        }
    }

    protected void OnShareClick(GameObject go)
    {
    }

    protected void OnClose(GameObject go)
    {
        if (m_bIsCanClick)
            UIManager.Instance.Popdown(this.gameObject);
    }
}
