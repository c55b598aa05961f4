/*
 * Binds a gallery screen's widgets by paths under MainWidget. These include a hero scroll view
 * with its grid, arrows and date, detail, box and set buttons, and an out panel with an
 * action-card grid and its own arrows. There is also a template picker grid, favor bars and
 * labels, a story button with lit and highlight children, an unlock button with its label, a name
 * label and a select bar grid.
 */
using UnityEngine;


 public interface ILayoutGalUI : IComBindExtension
    {
       [BindTargetAttribute("MainWidget/BackBtnPanel")]
       UIPanel m_BackBtnPanel{get;}
       [BindTargetAttribute("MainWidget/HeroScrollView")]
       UIPanel m_HeroScrollView{get;}
       [BindTargetAttribute("MainWidget/HeroScrollView/LeftArrow")]
       UnityEngine.GameObject m_LeftArrow{get;}
       [BindTargetAttribute("MainWidget/HeroScrollView/RightArrow")]
       UnityEngine.GameObject m_rightArrow{get;}
       /// <summary>
       /// This uses the same path as m_HeroScrollView, so one object is asked for two component
       /// types, a panel and a scroll view.
       /// </summary>
       [BindTargetAttribute("MainWidget/HeroScrollView")]
       UIScrollView m_GirlGridScroll{get;}
       [BindTargetAttribute("MainWidget/HeroScrollView/HeroGrid")]
       UIGrid m_HeroGrid{get;}
       /// <summary>
       /// This back button is the child of the BackBtnPanel panel bound first.
       /// </summary>
       [BindTargetAttribute("MainWidget/BackBtnPanel/BackBtn")]
       UnityEngine.GameObject m_Back{get;}
       [BindTargetAttribute("MainWidget/OutPanel")]
       UIPanel m_OutPanel{get;}
       [BindTargetAttribute("MainWidget/OutPanel/ActionCardGrid")]
       UIGrid m_ActionCardGrid{get;}
       [BindTargetAttribute("MainWidget/TemplateChooseGirlUI")]
       UIPanel m_TemplateChoseGirlUI{get;}
       [BindTargetAttribute("MainWidget/TemplateChooseGirlUI/HeroGrid")]
       UIGrid m_GirlGrid{get;}
       [BindTargetAttribute("MainWidget/LayoutViewFavorShow")]
       UILabel m_Tips{get;}
       /// <summary>
       /// This arrow pair is separate from the LeftArrow and RightArrow under HeroScrollView; each
       /// pair is found under its own parent path.
       /// </summary>
       [BindTargetAttribute("MainWidget/OutPanel/LeftArrow")]
       UnityEngine.GameObject m_girlListLeftArrow{get;}
       [BindTargetAttribute("MainWidget/OutPanel/RightArrow")]
       UnityEngine.GameObject m_girlListRightArrow{get;}
       [BindTargetAttribute("MainWidget/HeartWidget")]
       UIProgressBar m_favorLv{get;}
       [BindTargetAttribute("MainWidget/HeartWidget/FavorLv")]
       UILabel m_favorLvNum{get;}
       /// <summary>
       /// m_favorLv (HeartWidget) and this Slider are two distinct progress bars, and the level
       /// number label is a child of HeartWidget.
       /// </summary>
       [BindTargetAttribute("MainWidget/Slider")]
       UIProgressBar m_favorProgress{get;}
       [BindTargetAttribute("MainWidget/StoryBtn")]
       UISprite m_story{get;}
       [BindTargetAttribute("MainWidget/StoryBtn/lit")]
       UITexture m_storyLit{get;}
       [BindTargetAttribute("MainWidget/StoryBtn/hl")]
       UISprite m_storyHl{get;}
       [BindTargetAttribute("MainWidget/HeroScrollView/DateBtn")]
       UISprite m_date{get;}
       [BindTargetAttribute("MainWidget/HeroScrollView/DetailBtn")]
       UISprite m_detail{get;}
       [BindTargetAttribute("MainWidget/HeroScrollView/BoxBtn")]
       UISprite m_rewards{get;}
       [BindTargetAttribute("MainWidget/UnlockBtn")]
       UISprite m_unlock{get;}
       [BindTargetAttribute("MainWidget/UnlockBtn/Label")]
       UILabel m_unlockLab{get;}
       [BindTargetAttribute("MainWidget/HeroName")]
       UILabel m_heroName{get;}
       [BindTargetAttribute("MainWidget/FavorProgressLab")]
       UILabel m_favorProgressLab{get;}
       [BindTargetAttribute("MainWidget/HeroSelectBar/Grid")]
       UIGrid m_heroSelectBar{get;}
       [BindTargetAttribute("MainWidget/HeroScrollView/SetGalBtn")]
       UIToggle m_SetGalBtn{get;}
    }
