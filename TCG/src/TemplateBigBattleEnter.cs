/*
 * Drives one main-line stage button: stage sprite, boss marker and a three-star rating.
 * OnSafeAwake caches the widgets, hides the boss title and star frame, and sizes the stage sprite.
 * SetEnterInformation reads the stage data from a TemplateCommonBattleEnter on the same object,
 * swaps the stage sprite and shows the boss marker when the stage id matches the given boss id. It
 * also shows the stars from m_starData, which must be assigned before the call for the frame to
 * appear. OnClickEnterPoint routes clicks on the stage sprite to the caller.
 */
using UnityEngine;

/// <summary>
/// 主线关卡模板
/// </summary>
public class TemplateBigBattleEnter : TemplateBase
{
    private const string ATLAS_NAME = "PVEAtlas1";

    /// <summary>
    /// Stage sprite; it also serves as the click target for OnClickEnterPoint.
    /// </summary>
    private UISprite m_sprStageBg;
    private UISprite m_sprBossTitle;
    private UISprite m_sprStarReward;
    private UnityEngine.GameObject m_obj;
    /// <summary>
    /// One sprite per star, filled from Star1 to Star3 under the star frame.
    /// </summary>
    private UISprite[] m_sprStar = new UISprite[3];

    [HideInInspector]
    public BattleEnterData m_enterData;

    [HideInInspector]
    public StageStarData m_starData;

    private int m_nBossId;

    public TemplateBigBattleEnter()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_sprStageBg = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BtnStage");
        m_sprBossTitle = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BossTitle");
        m_sprStarReward = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/StarFrame");

        for (int i = 0; i < 3; i++)
        {
            m_sprStar[i] = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/StarFrame/Star" + (i + 1));
        }

        m_sprBossTitle.gameObject.SetActive(false);
        m_sprStarReward.gameObject.SetActive(false);

        Init();
    }

    /// <summary>
    /// 界面初始化
    /// </summary>
    private void Init()
    {
        m_sprStageBg.MakePixelPerfect();
    }

    public void SetEnterInformation(int nBossId)
    {
        // Requires a TemplateCommonBattleEnter with m_EnterData already filled on this same
        // GameObject.
        BattleEnterData data = gameObject.GetComponent<TemplateCommonBattleEnter>().m_EnterData;
        m_enterData = data;
        m_nBossId = nBossId;

        // The stage picture comes from the enter info's own atlas and sprite names.
        MGUtility.ChangeAtlas(m_sprStageBg, m_enterData.m_enterInfo.strAtlasName, m_enterData.m_enterInfo.strSpriteName);
        // The boss marker is set for every stage, so a reused button does not keep it from an
        // earlier boss stage.
        if (m_enterData.m_nID == m_nBossId)
        {
            m_sprBossTitle.gameObject.SetActive(true);
        }
        else
        {
            m_sprBossTitle.gameObject.SetActive(false);
        }

        if (m_starData == null)
        {
            m_sprStarReward.gameObject.SetActive(false);
        }
        else
        {
            m_sprStarReward.gameObject.SetActive(true);
            // With a star count of 2, Star1 and Star2 get "xingji" and Star3 gets "xingji2".
            for (int i = 0; i < 3; i++)
            {
                // Uses <, so a star count of 0 lights no star, and a count of 3 or
                // more lights all three.
                if (i < m_starData.m_nStarNum)
                {
                    MGUtility.ChangeAtlas(m_sprStar[i], ATLAS_NAME, "xingji");
                }
                else
                {
                    MGUtility.ChangeAtlas(m_sprStar[i], ATLAS_NAME, "xingji2");
                }
            }
        }
    }

    public void OnClickEnterPoint(UIEventListener.VoidDelegate callback)
    {
        // The callback fires for clicks on the stage sprite's GameObject.
        RespondButtonClick(m_sprStageBg.gameObject, callback);
    }
}
