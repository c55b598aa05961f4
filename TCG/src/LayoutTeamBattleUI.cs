/*
 * A team battle screen. OnSafeAwake looks up its labels, buttons and panels by path under the root
 * object, wires the buttons, and turns the end time setting into an hour and minute. Update then
 * shows either a countdown to that time or a tip text. Opening the shop keeps the shop instance in
 * m_objMultiShop, which the back button checks before closing the screen. RefreshBtn sets the team
 * button text and the matching button state, and ReInit sets the back panel depth.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class LayoutTeamBattleUI : UIBase
{
    private const string SHOP_UI = "Prefab/UI/TemplateUI/ShopForAllUI/TemplateMultiShopUI";

    private UILabel m_labArrayCard;
    private UILabel m_labCountDown;
    private UIPanel m_panBack;

    private GameObject m_objShopBtn;
    private GameObject m_objRankBtn;
    private GameObject m_objIntroduceBtn;
    private UISprite m_sprMatching;
    private GameObject m_objArrayCard;
    private GameObject m_objIntroduceBg;
    private GameObject m_objBackBtn;
    private GameObject m_objBackIntroBg;
    private GameObject m_objMultiShop;

    private DateTime m_dataEndTime;
    private int m_nEndHour;
    private int m_nEndMin;

    /// <summary>
    /// Labels WinNum0 to WinNum3 and LoseNum0 to LoseNum3, filled in index order.
    /// </summary>
    private List<UILabel> m_listLableWinPoint;
    private List<UILabel> m_listLableLosePoint;

    private GameObject m_obj;

    public LayoutTeamBattleUI() : base(UIDefine.LAYOUT_TYPE.LayoutTeamBattleUI, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;

        m_listLableWinPoint = new List<UILabel>();
        m_listLableLosePoint = new List<UILabel>();

        for (int i = 0; i < 4; i++)
        {
            string _name = "MainWidget/KillRewardWidget/WinNum" + i;
            UILabel labelWin = MGUtility.GetCompt<UILabel>(m_obj,_name);
            m_listLableWinPoint.Add(labelWin);

            _name = "MainWidget/KillRewardWidget/LoseNum" + i;
            UILabel labelLose = MGUtility.GetCompt<UILabel>(m_obj, _name);
            m_listLableLosePoint.Add(labelLose);
        }

        m_labArrayCard = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ArrayCard/Label");
        m_labCountDown = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/CountDownLab");
        m_panBack = MGUtility.GetCompt<UIPanel>(m_obj, "MainWidget/BackPanel");

        m_objShopBtn = MGUtility.GetObj(m_obj, "MainWidget/ShopBtn");
        m_objRankBtn = MGUtility.GetObj(m_obj, "MainWidget/RankBtn");
        m_objIntroduceBtn = MGUtility.GetObj(m_obj, "MainWidget/BottomBg/IntroBtn");
        m_sprMatching = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/MatchingBtn");
        m_objArrayCard = MGUtility.GetObj(m_obj, "MainWidget/ArrayCard");
        m_objIntroduceBg = MGUtility.GetObj(m_obj, "MainWidget/IntroduceBg");
        m_objBackBtn = MGUtility.GetObj(m_obj, "MainWidget/BackPanel/BackBtn");
        m_objBackIntroBg = MGUtility.GetObj(m_obj, "MainWidget/IntroduceBg/BackBtn");

        // The introduction starts hidden. IntroBtn shows it, and the BackBtn inside IntroduceBg
        // hides it again.
        m_objIntroduceBg.SetActive(false);

        RespondButtonClick(m_objShopBtn, OnClickOpenShop);
        RespondButtonClick(m_objRankBtn, OnClickOpenRank);
        RespondButtonClick(m_objIntroduceBtn, (obj) =>
        {
            m_objIntroduceBg.SetActive(true);
        });
        RespondButtonClick(m_objArrayCard, OnClickArrayCard);
        RespondButtonClick(m_objBackBtn, OnReturnBack);
        RespondButtonClick(m_objBackIntroBg, (obj) =>
        {
            m_objIntroduceBg.SetActive(false);
        });

        Init();

        // The end time setting is counted in half-hour steps. For example, 41 gives 20:30.
        m_nEndHour = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_END_TIME) / 2;
        m_nEndMin = (GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_END_TIME) % 2) * 30;
    }

    private void Update()
    {
        //倒计时
        if (LayoutMainMenu.m_nTimeNum >= GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_START_TIME)
            && LayoutMainMenu.m_nTimeNum < GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_END_TIME))
        {
            // End time is rebuilt each frame from today's date. With a setting of 41 it is today
            // at 20:30, so at 19:15:10 the label gets 1, 14 and 50.
            m_dataEndTime = TimeMgr.CurrentDateTime.Date.AddHours(m_nEndHour).AddMinutes(m_nEndMin);
            // Hours, Minutes and Seconds are the span's components, so a span longer than a day
            // would drop the days.
            TimeSpan span = m_dataEndTime - TimeMgr.CurrentDateTime;
            // Message 8 is used as a format string and gets three arguments: the span's hours,
            // minutes and seconds.
            m_labCountDown.text = string.Format(MessageManager.Instance.GetMessageInfo(8), span.Hours, span.Minutes, span.Seconds);
        }
        else
        {
            m_labCountDown.text = LayoutMainMenu.strTeamTip;
        }
    }

    public override void ReInit()
    {
        if (m_panBack != null)
        {
            // Raises the back panel above the other layouts as the layout count grows, keeping the
            // back button reachable.
            m_panBack.depth = (int)UIDefine.UI_DEPTH.BACK_BTN + Singleton<UIManager>.Instance.m_nLayoutCount;
        }

        // The depth is set before base.ReInit runs.
        base.ReInit();
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void Init()
    {
    }




    public int CheckCardNum()
    {
        return 0;
    }

    /// <summary>
    /// 刷新组队按钮状态
    /// </summary>
    /// <param name="name"></param>
    /// <param name="isGray"></param>
    /// <param name="isCollider"></param>
    public void RefreshBtn(string name, bool isGray, bool isCollider)
    {
        m_labArrayCard.text = name;
        // isGray only changes how the matching sprite looks. isCollider decides whether its
        // BoxCollider takes touches, and the sprite must carry a BoxCollider.
        m_sprMatching.Gray = isGray;
        m_sprMatching.GetComponent<BoxCollider>().enabled = isCollider;
    }

    /// <summary>
    /// 打开商店
    /// </summary>
    private void OnClickOpenShop(GameObject obj)
    {
        // Keeps the shop instance so that Back closes the shop first instead of leaving the
        // screen.
        m_objMultiShop = (GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(SHOP_UI))) as GameObject;
        // UIManager attaches the shop to this layout's gameObject before the shop is set up.
        Singleton<UIManager>.Instance.Attach(gameObject, m_objMultiShop);
        TemplateMultiShopUI ta = m_objMultiShop.GetComponent<TemplateMultiShopUI>();
        ta.SetMultiShopInfo();
        // The shop template takes the layout's depth as its parent depth.
        ta.SetParentDepth(m_nDepth);
    }

    private void OnClickOpenRank(GameObject obj)
    {
        
    }

    private void OnClickMatching(GameObject obj)
    {
    }

    private void OnClickArrayCard(GameObject obj)
    {
    }

    private void OnReturnBack(GameObject obj)
    {
        // Back closes the open shop before it closes the screen.
        if (m_objMultiShop != null)
        {
            // Unity's overloaded == treats a destroyed object as null, so the next Back press
            // takes the else branch and closes the screen.
            DestroyImmediate(m_objMultiShop);
        }
        else
        {
            // Deactivating first stops Update from running before OnUIBack.
            this.gameObject.SetActive(false);
            OnUIBack();
        }
    }

    public override void OnUIBack()
    {
        base.OnUIBack();
    }
}
