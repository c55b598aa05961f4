/*
 * Binds a season reward cell: a rank number sprite, a level texture, previous and next level
 * labels, a get-reward button sprite and a stair-score label.
 */
using UnityEngine;

public interface ITemplatePVPSeason
{
    [BindTarget("NumIcon")]
    UISprite NumIcon { get; }

    [BindTarget("LevelIcon")]
    UITexture LevelIcon { get; }

    [BindTarget("previousLevelLab")]
    UILabel PreviousLevel { get; }

    [BindTarget("nextLevelLab")]
    UILabel NextLevel { get; }

    [BindTarget("GetRewardBtn")]
    UISprite GetRewardBtn { get; }

    [BindTarget("StairScore")]
    UILabel m_stairScore { get; }
}
