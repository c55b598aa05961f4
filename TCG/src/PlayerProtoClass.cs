/*
 * Declares interfaces for a player entry and its detail. The entry exposes id, name, level, status
 * and vote data plus a Detail object, and canVote is its only settable property. Each interface
 * declares an event: canVoteChanged carries a bool, and OnChanged passes the detail itself.
 */
using teltaRix;
using System;
using System.Collections.Generic;
using UnityEngine;


public interface IPlayerInfo
{
    event Action<bool> canVoteChanged;

    int uid { get; }
    string displayName { get; }
    int friendShip { get; }
    int lv { get; }
    int status { get; }
    bool showVote { get; }
    int vote { get; }
    int lastTime { get; }
    bool canVote { get; set; }
    IPlayerDetail Detail { get; }
    void SetVoted();
    PlayerDetailLayoutState layoutState { get; }
}

public interface IPlayerDetail
{
    event Action<IPlayerDetail> OnChanged;

    bool isDetailInited { get; }
    int bestWin { get; }
    List<int> heroIdList { get; }
    int stair { get; }
    int star { get; }
    int stairScore { get; }
    string strGuildName { get; }
    void Parse(IProto info);
    /// <summary>
    /// Detail can be filled from a proto object, or from stair and stair score alone.
    /// </summary>
    void Parse(int nStair, int nStairScore);
}
