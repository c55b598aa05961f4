/*
 * Binds a quest-completion popup: the quest name, a reward table holding card and item reward
 * templates with their grids, and a close area.
 */
using UnityEngine;

public interface ITemplateFinishQuestUI : IComBindExtension
{
    [BindTarget("MainWidget/QuestName")]
    UILabel m_QuestName { get; }

    [BindTarget("MainWidget/RewardTable")]
    UITable m_RewardTable { get; }

    /// <summary>
    /// Each reward template's grid path extends that template's own path with MainWidget/Grid.
    /// Renaming a template node therefore means updating both bindings.
    /// </summary>
    [BindTarget("MainWidget/RewardTable/TemplateQuestRewardCard")]
    UIWidget m_TemplateQuestRewardCard { get; }

    [BindTarget("MainWidget/RewardTable/TemplateQuestRewardCard/MainWidget/Grid")]
    UIGrid m_TemplateRewardCardGrid { get; }

    [BindTarget("MainWidget/RewardTable/TemplateQuestRewardItem")]
    UIWidget m_TemplateQuestRewardItem { get; }

    [BindTarget("MainWidget/RewardTable/TemplateQuestRewardItem/MainWidget/Grid")]
    UIGrid m_TemplateRewardItemGrid { get; }

    [BindTarget("MainWidget/FramWidget/BlackPanel/BlackBG")]
    GameObject m_closeTriggerArea { get; }
}
