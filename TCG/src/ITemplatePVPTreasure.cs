/*
 * Binds a treasure button sprite, its PvP level label and a title.
 */
using UnityEngine;

public interface ITemplatePVPTreasure
{
    [BindTarget("treasureBtn")]
    UISprite treasureBtn { get; }

    [BindTarget("PvPLevel")]
    UILabel pvpLevellab { get; }

    [BindTarget("Title")]
    UILabel title { get; }
}
