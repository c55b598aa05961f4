/*
 * Binds a get-reward button and the Transform at item/StartPos.
 */
using UnityEngine;

public interface ITemplatePVPTreasureReward
{
    [BindTarget("GetRewardBtn")]
    GameObject GetRewardBtn { get; }

    [BindTarget("item/StartPos")]
    Transform StartDisplayPos { get; }
}
