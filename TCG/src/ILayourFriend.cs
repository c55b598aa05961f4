/*
 * Binds the friends screen's widgets. Each get-only property passes a slash-separated path under
 * MainWidget to BindTargetAttribute. The paths cover labels for the player's name, level, ID,
 * state and current and maximum friend counts, a table with two grids, and add-friend and back
 * buttons.
 */
using UnityEngine;


 public interface ILayourFriend : IComBindExtension
    {
       [BindTargetAttribute("MainWidget/PlayerInfoWidget/PlayerName")]
       UILabel m_PlayerInfo{get;}
       [BindTargetAttribute("MainWidget/PlayerInfoWidget/LevelNum")]
       UILabel m_LevelNum{get;}
       [BindTargetAttribute("MainWidget/PlayerInfoWidget/IDNum")]
       UILabel m_IDNum{get;}
       [BindTargetAttribute("MainWidget/PlayerInfoWidget/PlayerState")]
       UILabel m_PlayerState{get;}
       [BindTargetAttribute("MainWidget/PlayerInfoWidget/FriendNow")]
       UILabel m_FriendNow{get;}
       [BindTargetAttribute("MainWidget/PlayerInfoWidget/FriendMax")]
       UILabel m_FriendMax{get;}
       [BindTargetAttribute("MainWidget/FriendScrollView/FriendTable")]
       UITable m_FriendTable{get;}
       /// <summary>
       /// The pending grid and the friend grid are both children of the FriendTable path, so the
       /// table bound above is their shared parent.
       /// </summary>
       [BindTargetAttribute("MainWidget/FriendScrollView/FriendTable/WaitForBeGrid")]
       UIGrid m_PendingGrid{get;}
       [BindTargetAttribute("MainWidget/FriendScrollView/FriendTable/FriendInfoGrid")]
       UIGrid m_FriendGrid{get;}
       [BindTargetAttribute("MainWidget/PlusFriendBtn")]
       UnityEngine.GameObject m_AddFriendBtn{get;}
       [BindTargetAttribute("MainWidget/BackBtn")]
       UnityEngine.GameObject m_BackBtn{get;}
    }
