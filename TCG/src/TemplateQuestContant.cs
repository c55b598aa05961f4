/*
 * Fills one challenge quest row: the name and comment, the reward amount prefixed with "+" next to
 * a fixed icon sprite, and the progress as current/needed.
 */
using UnityEngine;

public class TemplateQuestContant : TemplateBase {

    /// <summary>
    /// Sprite name always applied to the reward icon.
    /// </summary>
    private const string MONEY_NAME = "title_0";

    /// <summary>
    /// 任务标题
    /// </summary>
    private UILabel m_labQuestTitle;

    /// <summary>
    /// 任务内容
    /// </summary>
    private UILabel m_labQuestContant;

    /// <summary>
    /// 领取金额
    /// </summary>
    private UILabel m_labMoneyNum;

    /// <summary>
    /// 任务当前进度
    /// </summary>
    private UILabel m_labProgess;

    /// <summary>
    /// 领取物品图标
    /// </summary>
    private UISprite m_sprMoneyIcon;

    GameObject m_obj;

    public TemplateQuestContant()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    /// <summary>
    /// Finds the row's widgets by fixed paths under the root.
    /// </summary>
    protected override void OnSafeAwake() {
        m_obj = this.gameObject;
        m_labQuestTitle = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/QuestTitle");
        m_labQuestContant = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ContantBg/Label");
        m_labMoneyNum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/MoneyNum");
        m_sprMoneyIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/MoneyIcon");
        m_labProgess = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/QuestNum");
    }
    /// <summary>
    /// 设置任务信息
    /// </summary>
    public void SetQuestContantInfo(QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo> info, bool isContant = true) {
        m_labQuestTitle.text = info.QuestInfo.Name;
        m_labQuestContant.text = info.QuestInfo.Comment;

        // The icon is activated first, so the activeSelf test below passes and the sprite is set.
        m_sprMoneyIcon.gameObject.SetActive(true);
        m_labMoneyNum.text = "+" + info.QuestInfo.RewardNum1;

        if (m_sprMoneyIcon.gameObject.activeSelf) {
            m_sprMoneyIcon.spriteName = MONEY_NAME;
        }

        // For example, progress 3 of 5 shows "3/5".
        m_labProgess.text = info.currentProgress + "/" + info.QuestInfo.ProgressNeedNum;
    }
}
