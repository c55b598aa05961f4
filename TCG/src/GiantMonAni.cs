using UnityEngine;
using System;

/// <summary>
/// 必须线性执行，不能在此动画过程中执行另一个动画）
/// </summary>
public struct AniQueueData
{
    /// <summary>
    /// 动画状态
    /// </summary>
    public CardMonster.MON_ANI_STATE monAniState;

    /// <summary>
    /// 本次动画完成，执行哪个回调
    /// </summary>
    public Action callBack;

    public void Clear()
    {
        monAniState = CardMonster.MON_ANI_STATE.MON_ANI_STATE_ERROR;
        callBack = null;
    }
}

/// <summary>
/// 本结构体用于巨大随从，在一个动画流程中定制化动画以使得动作更加引人注意，所有回调任何动画的结构体都有此结构
/// </summary>
public struct GiantMonAniData
{
    public GiantMonAniData(bool bInit)
    {
        // The bool argument is ignored; a parameterless constructor is not allowed on a struct in
        // this C# version.
        m_infoAni = new GiantAniInfo(true);
        m_callBack = null;
        m_eventType = GameEvent.EventType.None;
    }

    /// <summary>
    /// 本次动画动作完成，执行哪个回调
    /// </summary>
    public Action m_callBack;

    /// <summary>
    /// 巨大随从动作信息
    /// </summary>
    public GiantAniInfo m_infoAni;

    /// <summary>
    /// (object[1] 为结构体 GiantMonAniData)
    /// </summary>
    public GameEvent.EventType m_eventType;
}
