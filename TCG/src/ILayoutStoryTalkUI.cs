/*
 * Binds a story dialogue screen: a next target, a background texture, a skip button, two
 * story-type objects, and an option grid under Options outside MainWidget.
 */
using UnityEngine;

 public interface ILayoutStoryTalkUI : IComBindExtension
    {
       /// <summary>
       /// The next target is the BlackBG object inside FramWidget, typed as a plain GameObject.
       /// </summary>
       [BindTargetAttribute("MainWidget/FramWidget/BlackBG")]
       UnityEngine.GameObject m_NextBtn{get;}
       [BindTargetAttribute("MainWidget/BackGround")]
       UITexture m_Bg{get;}
       [BindTargetAttribute("MainWidget/SkipBtn")]
       UnityEngine.GameObject m_SkipBtn{get;}
       [BindTargetAttribute("MainWidget/StoryType_1")]
       UnityEngine.GameObject m_StoryType1{get;}
       [BindTargetAttribute("MainWidget/StoryType_2")]
       UnityEngine.GameObject m_StoryType2{get;}
       [BindTargetAttribute("Options/Grid")]
       UIGrid m_storyOption{get;}
    }
