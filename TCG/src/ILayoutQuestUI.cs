/*
 * Binds a quest screen: three tab sprites for daily, main and challenge, each with its own scroll
 * view and grid, plus a back sprite.
 */
using UnityEngine;


 public interface ILayoutQuestUI : IComBindExtension
    {
       /// <summary>
       /// The path spells Dayly while the property says Daily. The attribute receives the path
       /// string, so renaming the property leaves the path unchanged.
       /// </summary>
       [BindTargetAttribute("MainWidget/DaylyBtn")]
       UISprite m_DailyBtn{get;}
       [BindTargetAttribute("MainWidget/MainBtn")]
       UISprite m_MainBtn{get;}
       [BindTargetAttribute("MainWidget/ChallengeBtn")]
       UISprite m_challengeBtn{get;}
       [BindTargetAttribute("MainWidget/BackBtnPanel/BackBtn")]
       UISprite m_backBtn{get;}
       [BindTargetAttribute("MainWidget/DaylyScrollView")]
       UIScrollView m_DailyScrollView{get;}
       [BindTargetAttribute("MainWidget/DaylyScrollView/DaylyGrid")]
       UIGrid m_DailyGrid{get;}
       [BindTargetAttribute("MainWidget/MainScrollView")]
       UIScrollView m_MainScrollView{get;}
       /// <summary>
       /// The main and challenge grids are also named DaylyGrid; only the parent scroll view in the
       /// path tells the three apart.
       /// </summary>
       [BindTargetAttribute("MainWidget/MainScrollView/DaylyGrid")]
       UIGrid m_MainGrid{get;}
       [BindTargetAttribute("MainWidget/ChallengeScrollView")]
       UIScrollView m_ChallengeScrollView{get;}
       [BindTargetAttribute("MainWidget/ChallengeScrollView/DaylyGrid")]
       UIGrid m_ChallengeGrid{get;}
    }
