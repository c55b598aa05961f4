/*
 * Binds a VIP screen with widgets under Center: current and next level labels, a top-up
 * description widget with two labels, a progress bar with a state label, a grid in a scroll view,
 * top-up and get-reward objects, left and right arrows, and an outer frame sprite.
 */
using System;
using UnityEngine;



 /// <summary>
 /// Unlike most layout interfaces here, this one does not extend IComBindExtension.
 /// </summary>
 public interface ILayoutVIP
    {
       [BindTargetAttribute("Center/Lv")]
       UILabel m_Lv{get;}
       [BindTargetAttribute("Center/LvNext")]
       UILabel m_NextLv{get;}
       [BindTargetAttribute("Center/TopUpDes")]
       UIWidget m_TopUpDes{get;}
       [BindTargetAttribute("Center/TopUpDes/AdditionTopUpDes")]
       UILabel m_AddtionTopUpDes{get;}
       [BindTargetAttribute("Center/TopUpDes/NextLvDes")]
       UILabel m_NextLvDes{get;}
       [BindTargetAttribute("Center/Progress")]
       UIProgressBar m_Progress{get;}
       [BindTargetAttribute("Center/Progress/state")]
       UILabel m_ProgressState{get;}
       [BindTargetAttribute("Center/Scroll View/Grid")]
       UIGrid m_Grid{get;}
       [BindTargetAttribute("Center/TopUp")]
       UnityEngine.GameObject m_TopUp{get;}
       [BindTargetAttribute("Center/GetReward")]
       UnityEngine.GameObject m_GetReward{get;}
       [BindTargetAttribute("Center/ArrowLeft")]
       UnityEngine.GameObject m_ArrowLeft{get;}
       [BindTargetAttribute("Center/ArrowRight")]
       UnityEngine.GameObject m_ArrowRight{get;}
       [BindTargetAttribute("Center/FramOut")]
       UISprite m_FrameOut{get;}
       /// <summary>
       /// The back button and background are bound at the root, outside Center.
       /// </summary>
       [BindTargetAttribute("BackBtn")]
       UnityEngine.GameObject m_back{get;}
       [BindTargetAttribute("Background")]
       UnityEngine.GameObject m_Background{get;}
    }
