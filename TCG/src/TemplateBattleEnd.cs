/*
 * Runs the in-battle result panel: result banner, hero portrait, level and experience bar, gold
 * and experience counters, reward grid and chained reward popups. OnSafeAwake caches widgets,
 * fills the panel once and subscribes RefrshAttInfo to the battle-end reward event. RefrshAttInfo
 * lays out the level data and rewards and starts ChangeNum. SetBattleEnd picks win or lose
 * visuals; on a win ShowWin enables the animator and, for known PVE stages, lets Update animate
 * the bar after layer 0's animation completes. In PVP, ChangeNum schedules a gold popup whose
 * close hands off to ShowStairBattleRewards, which shows one item reward per popup until the list
 * is empty.
 */
using UnityEngine;
using System.Collections;
using TCGTimer;
using System.Collections.Generic;

/// <summary>
/// 战斗结束界面(战斗内)
/// </summary>

public class TemplateBattleEnd : TemplateBase
{
    // 资源名
    private const string WIN_NAME = "shengli";
    private const string LOSE_NAME = "shibai";

    // 资源路径
    private const string REWARD_ITEM_PATH 	= "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";
    private const string REWARD_GOLD_PATH 	= "Prefab/UI/TemplateUI/PVPTreasure/TemplatePVPGold";


    #region 变量定义
    //界面相关
    private UILabel m_labLv;
    private UILabel m_labName;
    private UILabel m_labExp;
    private UILabel m_labExpUp;
    private UILabel m_labGoldReward;
    private UILabel m_labExpReward;
    private UILabel m_labLose;

    private UIGrid m_gridBoxReward;

    private UITexture m_turIcon;
    private UISprite m_sprResult;
    private UISprite[] m_sprFlower = new UISprite[2];
    private UISprite[] m_sprLine = new UISprite[2];

    private UISlider m_sliExp;

    /// <summary>
    /// Passed as the delay when ChangeNum registers ShowGoldTips with the timer.
    /// </summary>
    private float showGold_delayTime = 1f;
    private GameObject m_btnOK;
    /// <summary>
    /// Experience needed at the current level; m_expLastUp holds the same for the level before the
    /// battle. Both divide experience into slider fractions.
    /// </summary>
    private int m_expUp;
    private int m_expLastUp;
    /// <summary>
    /// isLast and isNew are the two phases of a level-up fill: finish the old bar, then fill the
    /// new one.
    /// </summary>
    bool isLast = true;
    /// <summary>
    /// Lerp parameter in seconds; Mathf.Lerp clamps it at 1, so each fill phase takes about one
    /// second.
    /// </summary>
    float m_nTime;
    /// <summary>
    /// Displayed experience counter, raised by one per frame toward its target.
    /// </summary>
    private int m_nEXP;

    private UnityEngine.Animator m_aniEnd;
    private GameObject m_obj;
    private List<GameObject> m_listRewardObj = new List<GameObject>();

    //状态相关
    private bool m_isAddExp;
    /// <summary>
    /// Set once layer 0's current state has played to its end, and never cleared.
    /// </summary>
    private bool m_isAlready;

    private bool isNew;
    #endregion

    public TemplateBattleEnd()
        : base( UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    #region 基类使用方法
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_labLv = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/BattleEndBG/EarnWindow/LvLab");
        m_labName = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/BattleEndBG/EarnWindow/IDNameLab");
        m_labExp = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/BattleEndBG/EarnWindow/ExpSlider/EXPNow");
        m_labExpUp = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/BattleEndBG/EarnWindow/ExpSlider/EXPMAX");
        m_labGoldReward = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/BattleEndBG/EarnWindow/GoldNum");
        m_labExpReward = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/BattleEndBG/EarnWindow/EXPNum");
        m_turIcon = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/BattleEndBG/FramWidget/Icon");
        m_sprResult = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BattleEndBG/FramWidget/BattleEndUI");
        m_labLose = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/BattleEndBG/RewardScrollView/LoseLabel");

        m_btnOK = MGUtility.GetObj(m_obj, "MainWidget/BattleEndBG/OKBtn");
        m_sliExp = MGUtility.GetCompt<UISlider>(m_obj, "MainWidget/BattleEndBG/EarnWindow/ExpSlider");
        m_aniEnd = MGUtility.GetCompt<Animator>(m_obj, "MainWidget/BattleEndBG");
        m_gridBoxReward = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/BattleEndBG/RewardScrollView/RewardGrid");
        for (int i = 0; i < 2; i++)
        {
            m_sprFlower[i] = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BattleEndBG/FramWidget/BattleEndFlower" + (i + 1));
            m_sprLine[i] = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BattleEndBG/FramWidget/Banner" + (i + 1));
        }

        m_labLose.gameObject.SetActive(true);
        // The animator stays off until SetBattleEnd or ShowWin enables it, so the end animation
        // and the experience fill wait for the result.
        m_aniEnd.enabled = false;

        RespondButtonClick(m_btnOK, OnClickOK);

        // Fills the panel once with current data; the reward event refills it later.
        Init();
        ListenEvent();
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BattleEndBG/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(604);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ShareBtn/Label").text = MessageManager.Instance.GetMessageInfo(205);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BattleEndBG/EarnWindow/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(2949);
    }
    #endregion

    #region 初始化相关
    /// <summary>
    /// 界面初始化
    /// </summary>
    private void Init()
    {
        RefrshAttInfo(null);
    }

    /// <summary>
    /// 监听事件
    /// </summary>
    private void ListenEvent()
    {
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_END_REWARD, RefrshAttInfo);
    }

    /// <summary>
    /// 销毁执行
    /// </summary>
    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_END_REWARD, RefrshAttInfo);
    }

    private void Update()
    {
        if (m_aniEnd.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
        {
            m_isAlready = true;
        }
        if (m_isAlready && m_isAddExp)
        {
            // Same level: the slider moves from last/m_expUp to now/m_expUp. For example, with
            // m_expUp 100, last 20 and now 60, it goes 0.2 to 0.6 in a second while the label
            // counts 20 up to 60, one per frame.
            if (Globals.Instance.m_userData.m_nLastLv == Globals.Instance.m_userData.m_nLv)
            {
                if (Globals.Instance.m_userData.m_nLastExp < Globals.Instance.m_userData.m_nExp)
                {
                    m_nTime = m_nTime + Time.deltaTime;
                    m_sliExp.value = Mathf.Lerp((float)Globals.Instance.m_userData.m_nLastExp / m_expUp, (float)Globals.Instance.m_userData.m_nExp / m_expUp, m_nTime);
                    if (m_nEXP < Globals.Instance.m_userData.m_nExp)
                    {
                        m_nEXP++;
                        m_labExp.text = m_nEXP.ToString();
                    }
                }
            }
            else
            {
                // Level changed: phase one fills from the old fraction to 1 against the previous
                // level's need, counting the label toward m_expLastUp.
                if (isLast)
                {
                    m_nTime = m_nTime + Time.deltaTime;
                    m_sliExp.value = Mathf.Lerp((float)Globals.Instance.m_userData.m_nLastExp / m_expLastUp, 1, m_nTime);
                    if (m_nEXP < m_expLastUp)
                    {
                        m_nEXP++;
                        m_labExp.text = m_nEXP.ToString();
                    }
                }
                // A full bar switches to phase two and resets the timer and counter, so the new
                // bar fills from 0 to now/m_expUp.
                if (m_sliExp.value >= 1)
                {
                    isLast = false;
                    isNew = true;
                    m_nTime = 0f;
                    m_nEXP = 0;
                }

                if (isNew)
                {
                    m_nTime = m_nTime + Time.deltaTime;
                    m_labExp.text = Globals.Instance.m_userData.m_nExp.ToString();
                    m_sliExp.value = Mathf.Lerp(0, (float)Globals.Instance.m_userData.m_nExp / m_expUp, m_nTime);
                    if (m_nEXP < Globals.Instance.m_userData.m_nExp)
                    {
                        m_nEXP++;
                        m_labExp.text = m_nEXP.ToString();
                    }
                }
            }
        }
    }
    #endregion

    #region 按钮回调
    /// <summary>
    /// 点击确定
    /// </summary>
    /// <param name="obj">this</param>
    private void OnClickOK(GameObject obj)
    {
        // Removes the pour-time timer listener, hides the panel and sends the end-over event.
        TCGTimer.Timer.DeleteTimeListener(TCGTimer.TimerListerType.TIMER_POURTIME);
        gameObject.SetActive( false);
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_ENDOVER);
    }
    #endregion

    #region 数据设置
    public void SetBattleEnd(int nUserID, int nResult)
    {
        HeroSkinInfo info = Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(nUserID);
        // 1 means a win; any other value takes the lose branch.
        if (nResult == 1)
        {
            if (info != null)
            {
                // Winners show the skin's ICON and losers its DEADICON. Without skin info the old
                // texture stays but is still rescaled to 1.28.
                m_turIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(info.ICON) as Texture;
            }
            m_turIcon.MakePixelPerfect();
            m_turIcon.transform.localScale = new Vector3(1.28f, 1.28f, 1.28f);
            m_sprResult.spriteName = WIN_NAME;

            m_labLose.gameObject.SetActive(false);

            StartCoroutine(ShowWin());
        }
        else
        {
            if (info != null)
            {
                m_turIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(info.DEADICON) as Texture;
            }
            m_turIcon.MakePixelPerfect();
            m_turIcon.transform.localScale = new Vector3(1.28f, 1.28f, 1.28f);
            m_sprResult.spriteName = LOSE_NAME;
            m_labLose.gameObject.SetActive(true);
            // A loss starts the animator here with the defeat sound, hides the reward grid, grays
            // both flowers to 172/255 per channel and swaps both banners.
            m_aniEnd.enabled = true;
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnd, "State", (int)SkillSystem.eYKnight_SkillFx.e_YKnight_Sd_Defeat, true);
            m_gridBoxReward.gameObject.SetActive(false);
            for (int i = 0; i < 2; i++)
            {
                m_sprFlower[i].color = new Color(172f / 255f, 172f / 255f, 172f / 255f);
                m_sprLine[i].spriteName = "shibaibanner";
            }
        }
    }

    IEnumerator ShowWin()
    {
        m_aniEnd.enabled = true;
        // Only PVE stages found in ms_dicEnterInfo turn on the experience animation and seed the
        // counter from the pre-battle experience. The others only play a sound, so their bar keeps
        // the value set in RefrshAttInfo.
        switch (BattleData.Instance.m_battleType)
        {
            case BATTLE_TYPE.BATTLE_PVE:
                if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
                {
                    Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnd, "State", (int)SkillSystem.eYKnight_SkillFx.e_YKnight_Sd_Win, true);
                    m_isAddExp = true;
                    m_nEXP = Globals.Instance.m_userData.m_nLastExp;
                    // This wait is the coroutine's last step, so nothing runs after it.
                    yield return new WaitForSeconds(10f);
                }
                else
                {
                    Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnd, "State", (int)SkillSystem.eYKnight_SkillFx.e_YKnight_Sd_Furniture_Check, true);
                }
                break;
            case BATTLE_TYPE.BATTLE_PVP:
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnd, "State", (int)SkillSystem.eYKnight_SkillFx.e_YKnight_Sd_Award, true);
                break;
            default:
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnd, "State", (int)SkillSystem.eYKnight_SkillFx.e_YKnight_Sd_Furniture_Check, true);
                break;
        }
    }

    private void RefrshBoxReward()
    {
        // Item objects are reused by index and new ones are instantiated only past the existing
        // count. Objects beyond the current reward count are left untouched.
        for (int i = 0; i < ModuleGIMainMenu.Instance. m_pveData.m_listBattleReward.Count; i++)
        {
            RewardItemData rewardData = new RewardItemData(ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[i].m_nRewardId);
            GameObject obj;
            if (i < m_listRewardObj.Count)
            {
                obj = m_listRewardObj[i];
                TemplateRewardItem t = obj.GetComponent<TemplateRewardItem>();
                t.SetRewardAtt(rewardData, true, ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[i].m_nRewardNum);
            }
            else
            {
                obj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject(REWARD_ITEM_PATH)) as GameObject;
                Singleton<UIManager>.Instance.Attach(m_gridBoxReward.gameObject, obj);
                obj.transform.name = "Item" + i;
                TemplateRewardItem t = obj.GetComponent<TemplateRewardItem>();
                t.SetRewardAtt(rewardData, true, ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[i].m_nRewardNum);
                m_listRewardObj.Add(obj);
            }
        }
        m_gridBoxReward.Reposition();
    }

    private void RefrshAttInfo(object[] args)
    {
        m_labLv.text = Globals.Instance.m_userData.m_nLv.ToString();
        m_labName.text = Globals.Instance.m_userData.strUserName;
        m_labExp.text = Globals.Instance.m_userData.m_nLastExp.ToString();
        // Reward labels are hidden and the method stops after the header when the battle is PVP
        // with no gold, no gold count and no items, or when a non-PVP battle's enemy is not in
        // ms_dicEnterInfo.
        bool isPVP = (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVP &&
            ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGoldCount == 0 &&
            ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGold <= 0 &&
            ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward.Count == 0);
        bool isChallenge = (BattleData.Instance.m_battleType != BATTLE_TYPE.BATTLE_PVP && !StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId));

        m_labGoldReward.gameObject.SetActive(!isPVP && !isChallenge);
        m_labExpReward.gameObject.SetActive(!isPVP && !isChallenge);

        if (isPVP || isChallenge)
            return;
        LevelInfo next = null;
        LevelInfo last = null;
        List<LevelInfo> levelList = StaticData.GetDataList<LevelInfo>(StaticData.DataType.DT_Level_Config);
        if (levelList != null)
        {
            // Level requirements are matched by m_nLevel; an unmatched level keeps the earlier
            // m_expUp or m_expLastUp.
            next = levelList.Find((_info) =>
            {
                return _info.m_nLevel == Globals.Instance.m_userData.m_nLv;
            });
            last = levelList.Find((_info) =>
            {
                return _info.m_nLevel == Globals.Instance.m_userData.m_nLastLv;
            });
        }

        RefrshBoxReward();
        if (last != null)
        {
            m_expLastUp = last.m_nExp;
        }
        if (next != null)
        {
            m_expUp = next.m_nExp;
        }
        m_labExpUp.text = m_expUp.ToString();
        // The float cast avoids integer division, so 30 of 120 gives a slider value of 0.25.
        m_sliExp.value = (float)Globals.Instance.m_userData.m_nLastExp / m_expLastUp;

        StartCoroutine(ChangeNum());
        MGUtility.GetObj(gameObject, "MainWidget/ShareBtn").gameObject.SetActive(false);
    }

    IEnumerator ChangeNum()
    {
        // The reward's digit count sets the rolling range. Gold 350 has three digits, so the rolls
        // use Random.Range(100, 999), whose int form excludes 999.
        int nGoldLength = ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGold.ToString().Length;
        int nEXPLength = ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardExp.ToString().Length;
        int nGoldStart = (int)Mathf.Pow(10, nGoldLength - 1);
        int nGoldEnd = (int)Mathf.Pow(10, nGoldLength) - 1;
        int nEXPStart = (int)Mathf.Pow(10, nEXPLength - 1);
        int nEXPEnd = (int)Mathf.Pow(10, nEXPLength) - 1;
        if (ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGold != 0)
        {
            int nGoldTimes = 0;
            int nGoldNum = 0;
            // Fifty rolls 0.02 seconds apart give about one second of spinning digits, starting
            // from 0.
            while (nGoldTimes < 50)
            {
                m_labGoldReward.text = nGoldNum.ToString();
                yield return new WaitForSeconds(0.02f);
                nGoldTimes++;
                nGoldNum = Random.Range(nGoldStart, nGoldEnd);
            }
        }

        if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVP)
        {
            // PVP shows the real gold plus the gold count in message 609, then schedules the gold
            // popup.
            m_labGoldReward.text = ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGold.ToString() +
                string.Format(MessageManager.Instance.GetMessageInfo(609), ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGoldCount);
            TCGTimer.Timer.AddTimeListener(ShowGoldTips, showGold_delayTime);
        }
        else if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE)
        {
            // In PVE the gold label ends on the favor reward rather than the gold amount.
            m_labGoldReward.text = ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardFavor.ToString();
        }

        if (ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardExp != 0)
        {
            int nEXPTimes = 0;
            int nEXPNum = 0;
            while (nEXPTimes < 50)
            {
                m_labExpReward.text = nEXPNum.ToString();
                yield return new WaitForSeconds(0.02f);
                nEXPTimes++;
                nEXPNum = Random.Range(nEXPStart, nEXPEnd);
            }
        }
        // Whether or not it rolled, the experience label always ends on the real reward.
        m_labExpReward.text = ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardExp.ToString();
    }

    private void ShowGoldTips()
    {
        if (null == gameObject)
        {
            return;
        }
        // The popup is parented to this panel.
        GameObject var_GoldTips = Singleton<UIManager>.Instance.Popup(REWARD_GOLD_PATH, gameObject);

        if (var_GoldTips != null)
        {
            MGUtility.GetCompt<UILabel>(var_GoldTips, "Gold").text = MessageManager.Instance.GetMessageInfo(1518);

            UILabel ctValue = MGUtility.GetCompt<UILabel>(var_GoldTips, "GoldNum");
            ctValue.text = ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGold.ToString();

            UILabel lblDesc = MGUtility.GetCompt<UILabel>(var_GoldTips, "GetNum");
            lblDesc.text = string.Format(MessageManager.Instance.GetMessageInfo(609), ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGoldCount);

            UILabel multiple = MGUtility.GetCompt<UILabel>(var_GoldTips, "multiple");

            ActivityMgr.ActivityData activityData = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByType((int)ActivityDefine.ACTIVITY_TYPE.ACTIVITY_VIP_WORK);
            if (activityData != null)
            {
                multiple.gameObject.SetActive(true);
                // The activity multiple is scaled by 0.1, so 15 is shown as 1.5 inside message
                // 956.
                multiple.text = string.Format(MessageManager.Instance.GetMessageInfo(956), activityData.Activity.Multiple * 0.1);
            }
            else
            {
                multiple.gameObject.SetActive(false);
            }

            GameObject var_BackGround = MGUtility.GetObj(var_GoldTips, "Background");
            // Closing this popup leads into the item reward popups.
            RespondButtonClick(var_BackGround, OnClickClose);
        }
    }

    private void OnClickClose(GameObject obj)
    {
        // Destroys the popup root, which is the Background's parent.
        DestroyImmediate(obj.transform.parent.gameObject, true);
        ShowStairBattleRewards();
    }

    /// <summary>
    /// 展示阶段性奖励
    /// </summary>
    private void ShowStairBattleRewards()
    {
        if (null == gameObject)
        {
            return;
        }
        if (ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward.Count > 0)
        {
            GameObject var_GoldTips = Singleton<UIManager>.Instance.Popup(REWARD_GOLD_PATH, gameObject);
            if( null != var_GoldTips)
            {
                GameDefine.SpecialIconData _iconData;
                GenIconData(ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[0].m_nRewardId, ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[0].m_nRewardNum, out _iconData);
                MGUtility.ChangeAtlas(MGUtility.GetObj(var_GoldTips, "RewardIcon"), _iconData.m_strAtlasName, _iconData.m_strIconName);

                MGUtility.GetCompt<UILabel>(var_GoldTips, "GoldNum").text = ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[0].m_nRewardNum.ToString();
                // The item table is indexed directly, so the reward id must be present in it.
                MGUtility.GetCompt<UILabel>(var_GoldTips, "Gold").text = StaticData.ms_itemInfoDic[ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[0].m_nRewardId].strName;
                MGUtility.GetObj(var_GoldTips, "multiple").SetActive(false);

                ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward.RemoveAt(0);

                GameObject var_BackGround = MGUtility.GetObj(var_GoldTips, "Background");
                RespondButtonClick(var_BackGround, (obj) =>
                {
                    DestroyImmediate(obj.transform.parent.gameObject, true);
                    ShowStairBattleRewards();
                });
            }
        }
    }


    /// <summary>
    /// Gold type maps to the GOLD icon and item type to Other_Item; any other value falls back to
    /// ROLL.
    /// </summary>
    private void GenIconData(int priceType, int price, out  GameDefine.SpecialIconData iconData)
    {
        GameDefine.SpecialIconType type = GameDefine.SpecialIconType.ROLL;

        switch (priceType)
        {
            case (int)RewardItemData.REWARD_TYPE.GOLD_TYPE:
                type = GameDefine.SpecialIconType.GOLD;
                break;
            case (int)RewardItemData.REWARD_TYPE.ITEM_TYPE:
                type = GameDefine.SpecialIconType.Other_Item;
                break;
            default:
                type = GameDefine.SpecialIconType.ROLL;
                break;
        }

        iconData = GameDefine.GetSpecialIconData(type, priceType);
    }

    #endregion
}
