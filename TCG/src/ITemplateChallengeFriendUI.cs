/*
 * Binds the player name label plus the OK and back buttons of a friend-challenge dialog under
 * MainWidget.
 */
using UnityEngine;

public interface ITemplateChallengeFriendUI : IComBindExtension
{
    [BindTarget("MainWidget/PlayerName")]
    UILabel m_PlayerName { get; }

    [BindTarget("MainWidget/OKBtn")]
    GameObject m_OKBtn { get; }

    [BindTarget("MainWidget/BackBtn")]
    GameObject m_BackBtn { get; }
}
