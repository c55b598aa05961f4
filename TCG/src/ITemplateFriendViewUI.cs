/*
 * Binds a player profile popup under MainWidget. It covers the name, level, status and friend
 * relation with its progress bar, the action buttons, a rank block, an arena block, three
 * used-hero textures, stair scores and an experience slider. The path prefixes RankWidget,
 * ArenaWidget, UseHeroWidget and ExpSlider group related nodes.
 */
using UnityEngine;

public interface ITemplateFriendViewUI : IComBindExtension
{
    [BindTarget("MainWidget/PlayerName")]
    UILabel m_PlayerName { get; }

    [BindTarget("MainWidget/LVNum")]
    UILabel m_PlayerLevel { get; }

    [BindTarget("MainWidget/PlayState")]
    UILabel m_PlayerStatus { get; }

    [BindTarget("MainWidget/FriendLevel")]
    UILabel m_PlayerRelation { get; }

    [BindTarget("MainWidget/FriendSlider")]
    UIProgressBar m_PlayerRalationProgress { get; }

    [BindTarget("MainWidget/DeleteBtn")]
    GameObject m_DeleteFriend { get; }

    [BindTarget("MainWidget/BackBtn")]
    GameObject m_BackBtn { get; }

    [BindTarget("MainWidget/PlusAPIcon")]
    GameObject m_PlusAP { get; }

    /// <summary>
    /// Unlike the other buttons here, this path ends at the Label child beneath OKBtn.
    /// </summary>
    [BindTarget("MainWidget/OKBtn/Label")]
    GameObject m_OKBtn { get; }

    [BindTarget("MainWidget/RankWidget/RankLevelLab")]
    UILabel m_rankLab { get; }

    [BindTarget("MainWidget/RankWidget/RankIcon")]
    UITexture m_turRankBigIcon { get; }

    [BindTarget("MainWidget/RankWidget/RankNumIcon")]
    UISprite m_sprRankNumIcon { get; }

    [BindTarget("MainWidget/ArenaWidget/ArenaNum")]
    UILabel m_labWinNum { get; }

    [BindTarget("MainWidget/ArenaWidget/ArenaIcon")]
    UITexture m_turArenaIcon { get; }

    [BindTarget("MainWidget/ArenaWidget/ArenaHuan")]
    UITexture m_turArenaCircle { get; }

    [BindTarget("MainWidget/ArenaWidget/ArenaFlower1")]
    UITexture m_turArenaFlower1 { get; }

    [BindTarget("MainWidget/ArenaWidget/ArenaFlower2")]
    UITexture m_turArenaFlower2 { get; }

    [BindTarget("MainWidget/UseHeroWidget/Hero1")]
    UITexture m_turHero1 { get; }

    [BindTarget("MainWidget/UseHeroWidget/Hero2")]
    UITexture m_turHero2 { get; }

    [BindTarget("MainWidget/UseHeroWidget/Hero3")]
    UITexture m_turHero3 { get; }

    [BindTarget("MainWidget/RankWidget/Grid")]
    UIGrid m_gridLevelStar { get; }

    /// <summary>
    /// There are two stair-score labels: this one under PlayerIcon, and the next one under
    /// RankWidget.
    /// </summary>
    [BindTarget("MainWidget/PlayerIcon/StairScore")]
    UILabel m_stairScore { get; }

    [BindTarget("MainWidget/RankWidget/RankStairScore")]
    UILabel m_rankStairScore { get; }

    [BindTarget("MainWidget/ExpSlider/EXPNow")]
    UILabel m_EXPNow { get; }

    [BindTarget("MainWidget/ExpSlider/EXPMAX")]
    UILabel m_EXPMax { get; }

    /// <summary>
    /// ExpSlider itself is bound as a UISlider; its EXPNow and EXPMAX children are bound above as
    /// labels.
    /// </summary>
    [BindTarget("MainWidget/ExpSlider")]
    UISlider m_EXPSlider { get; }
}
