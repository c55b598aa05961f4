/*
 * Binds a favor detail screen's widgets under MainWidget. These include a heart progress bar,
 * back, box, icon and train-stage objects, a lock tip, and a talk widget with text and name
 * labels. There are also labels for battle, win, arena win and story counts, hero name, two unlock
 * features, CV and favor level, plus a state grid with set, left and right buttons and a
 * background panel.
 */
using UnityEngine;

 public interface ILayoutViewFavorShow : IComBindExtension
    {
       [BindTargetAttribute("MainWidget/HeartWidget")]
       UIProgressBar m_HeartProgress{get;}
       [BindTargetAttribute("MainWidget/BackBtn")]
       UnityEngine.GameObject m_Back{get;}
       [BindTargetAttribute("MainWidget/BoxBtn")]
       UnityEngine.GameObject m_reward{get;}
       /// <summary>
       /// m_StoryBtn is bound to the GirlIcon object inside IconWidget, while m_LockTip sits under
       /// a separate StoryBtn path.
       /// </summary>
       [BindTargetAttribute("MainWidget/IconWidget/GirlIcon")]
       UnityEngine.GameObject m_StoryBtn{get;}
       [BindTargetAttribute("MainWidget/TrainStageBtn")]
       UnityEngine.GameObject m_TrainStageBtn{get;}
       [BindTargetAttribute("MainWidget/StoryBtn/LockState")]
       UnityEngine.GameObject m_LockTip{get;}
       [BindTargetAttribute("MainWidget/TalkWidget")]
       UIWidget m_TalkWidget{get;}
       [BindTargetAttribute("MainWidget/TalkWidget/TalkLab")]
       UILabel m_TalkLab{get;}
       /// <summary>
       /// Despite its name, this property is the TalkNameLab label inside TalkNameWidget, not the
       /// widget itself.
       /// </summary>
       [BindTargetAttribute("MainWidget/TalkWidget/TalkNameWidget/TalkNameLab")]
       UILabel m_TalkNameWidget{get;}
       [BindTargetAttribute("MainWidget/BattleNum")]
       UILabel m_BattleNum{get;}
       [BindTargetAttribute("MainWidget/WinNum")]
       UILabel m_WinNum{get;}
       [BindTargetAttribute("MainWidget/ArenaWinNum")]
       UILabel m_ArenaWinNum{get;}
       [BindTargetAttribute("MainWidget/StoryHappenNum")]
       UILabel m_StoryHappenNum{get;}
       [BindTargetAttribute("MainWidget/HeroName")]
       UILabel m_HeroName{get;}
       [BindTargetAttribute("MainWidget/Unlock1")]
       UILabel m_unlockFeature1{get;}
       [BindTargetAttribute("MainWidget/Unlock2")]
       UILabel m_unlockFeature2{get;}
       [BindTargetAttribute("MainWidget/CV")]
       UILabel m_cv{get;}
       /// <summary>
       /// Here the favor level is a label, whereas ILayoutGalUI binds a property of the same name
       /// as a progress bar.
       /// </summary>
       [BindTargetAttribute("MainWidget/FavorLv")]
       UILabel m_favorLv{get;}
       [BindTargetAttribute("MainWidget/ScrollView/Grid")]
       UIGrid m_heroStates{get;}
       /// <summary>
       /// The three state controls are typed as UIButton, unlike the plain GameObject buttons
       /// above.
       /// </summary>
       [BindTargetAttribute("MainWidget/SetState")]
       UIButton m_setState{get;}
       [BindTargetAttribute("MainWidget/RChangeStateBtn")]
       UIButton m_switchRightState{get;}
       [BindTargetAttribute("MainWidget/LChangeStateBtn")]
       UIButton m_switchLeftState{get;}
       [BindTargetAttribute("MainWidget/BG")]
       UIPanel m_bgPanel{get;}
    }
