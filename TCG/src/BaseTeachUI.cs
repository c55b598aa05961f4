/*
 * Base class for tutorial guide widgets in an NGUI scene. The two-argument constructor finds the
 * battle cameras when the battle scene is loaded, instantiates one guide prefab chosen by type and
 * a shared full-screen mask prefab, attaches both under the given UI root and gives the widget a
 * panel depth one above the mask. SetData is the main entry point: it stores the step's settings,
 * resolves the target GameObject from the target type and parameter string, and then runs
 * SetTargetPosData, ShowTeach, ShowMask and PlayAnimation in that order. The order matters because
 * ShowMask reads the screen corners that SetTargetPosData just computed. Subclasses override
 * ShowTeach and Destroy, and SetIconTexture is a shared helper for filling hero or card portraits.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class BaseTeachUI
{
    /// <summary>
    /// Resource paths for the guide prefabs; the constructor's switch maps each TeachUIType to one
    /// of these, while the mask prefab is loaded for every type that got a prefab.
    /// </summary>
    private const string UI_TEACH_ARROW_TIPS            = "Prefab/Guide/GuildType1";
    private const string UI_TEACH_ARROW                 = "Prefab/Guide/GuildType2";
    private const string UI_TEACH_SIMPLE_TALK           = "Prefab/Guide/GuildType3";
    private const string UI_TEACH_COMPLEX_TALK          = "Prefab/Guide/GuildType4";
    private const string UI_TEACH_CONTENT_WIN           = "Prefab/Guide/GuildType5";
    private const string UI_TEACH_TERRAIN_INTRODUCE     = "Prefab/Guide/GuildType6";
    private const string UI_TEACH_ANIMATION             = "Prefab/Guide/GuildType8";
    private const string UI_TEACH_HIGHLIGHT             = "Prefab/Guide/GuildType9";
    private const string UI_TEACH_MASK                  = "Prefab/Guide/TemplateGuideMask";
    private const string HeroIconPath                   = "Hero/HeroIcon/";         //英雄头像icon
    private const string CardIconPath                   = "Card/CardIcon/";         //卡牌头像icon

    /// <summary>
    /// Resolved target of the current step: the object itself, how to measure it (UI rect or 3D
    /// collider), and its four corners in screen pixels.
    /// </summary>
    public class TargetData                                                         //当前教学控件的位置及UI类型，以便于后续控件的显示
    {
        public enum TARGET_TYPE
        {
            UI,
            CARD,
            MONSTER,
            PLAYER_LABEL,
        }

        /// <summary>
        /// Indices into m_vecTargetRect; MAX is the corner count, 4, and sizes the array.
        /// </summary>
        public enum TARGET_RECT
        {
            LT,
            RT,
            LB,
            RB,
            MAX,
        }

        /// <summary>
        /// Screen-space corners written by SetTargetPosData; they stay zero vectors if no target is
        /// found or the non-UI target has no BoxCollider.
        /// </summary>
        public Vector3[] m_vecTargetRect;
        public GameObject m_objTarget;
        public TARGET_TYPE m_TargetType;

        public TargetData()
        {
            m_vecTargetRect = new Vector3[(int)TARGET_RECT.MAX];
            m_objTarget = null;
            m_TargetType = TARGET_TYPE.UI;
        }
    }

    protected TeachUIType m_TeachUIType;                                    //当前教学（教学控件）的类型
    protected GameObject m_obj;                                             //当前教学（教学控件）的GameObject

    /// <summary>
    /// Full-screen overlay that can cut a hole around the target; created inactive and only
    /// switched on by ShowMask.
    /// </summary>
    protected GameObject m_objMask;

    /// <summary>
    /// The three cameras are looked up only in SceneBattle and stay null in other scenes; ShowMask
    /// moves the MainCamera tag between m_MainCamera and m_TeachCamera.
    /// </summary>
    protected Camera m_TeachCamera;                                         //教学用摄像机
    protected Camera m_TeachCamera2D;
    protected Camera m_MainCamera;

    protected Animator m_animator;                                          //角色动画控制器相关属性

    /// <summary>
    /// Created only by the two-argument constructor; the parameterless constructor leaves it null,
    /// so SetData needs an instance built the other way.
    /// </summary>
    public BaseTeachUI.TargetData m_TargetData;
    protected string m_strTargetParam;
    /// <summary>
    /// Configured kind of target from the step data, as opposed to m_TargetData.m_TargetType, which
    /// only says how the target is measured.
    /// </summary>
    protected MainTeachInfo.TARGET_TYPE m_targetType;
    //继承数据
    protected string m_strContent;                                          //当前控件的说明textContent
    protected bool m_bIsMask;                                               //是否有空洞
    protected int m_nGuideAniParam;                                         //动画ID（引导控件Animation使用）
    protected int m_nGuideParam;                                            //是否是引导卡道具（引导控件Animation使用）

    public enum TeachUIType                                                 //教学引导控件类型
    {
        ARROW_TIPS = 0,                                                     //气泡箭头提示框
        ARROW,                                                              //引导箭头

        SIMPLE_TALK,                                                        //简单旁白
        COMPLEX_TALK,                                                       //复杂旁白

        CONTENT_WINDOWS,                                                    //人物介绍框

        TERRAIN_INTRODUCE,                                                  //地形介绍
        ANIMATION,                                                          //动画
        HIGHLIGHT,                                                          //高亮
    }

    /// <summary>
    /// Creates nothing: no prefab, mask, cameras or TargetData.
    /// </summary>
    public BaseTeachUI()
    {
    }

    public BaseTeachUI(TeachUIType type, GameObject uiRoot)
    {      
        // Cameras are found by GameObject name, and any that are missing stay null.
        if (Application.loadedLevelName == "SceneBattle")
        {
            GameObject objMain = GameObject.Find("Main Camera");
            if (null != objMain)
            {
                m_MainCamera = objMain.GetComponent<Camera>();
            }

            objMain = GameObject.Find("TeachCamera");
            if (null != objMain)
            {
                m_TeachCamera = objMain.GetComponent<Camera>();
            }

            objMain = GameObject.Find("TeachCamera2D");
            if (null != objMain)
            {
                m_TeachCamera2D = objMain.GetComponent<Camera>();
            }
        }
        else if (Application.loadedLevelName == "SceneMain")
        {
            
        }

        m_TeachUIType = type;
        m_TargetData = new BaseTeachUI.TargetData();

        // A type without a case leaves m_obj null, so the early return below skips attaching, the
        // mask and SetDepth.
        switch(m_TeachUIType)
        {
            case TeachUIType.ARROW_TIPS:            m_obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(UI_TEACH_ARROW_TIPS)) as GameObject;    break;
            case TeachUIType.ARROW:                 m_obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(UI_TEACH_ARROW)) as GameObject;          break;
            case TeachUIType.SIMPLE_TALK:           m_obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(UI_TEACH_SIMPLE_TALK)) as GameObject;    break;
            case TeachUIType.COMPLEX_TALK:          m_obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(UI_TEACH_COMPLEX_TALK)) as GameObject;   break;
            case TeachUIType.CONTENT_WINDOWS:       m_obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(UI_TEACH_CONTENT_WIN)) as GameObject;    break;
            case TeachUIType.TERRAIN_INTRODUCE:     m_obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(UI_TEACH_TERRAIN_INTRODUCE)) as GameObject;  break;
            case TeachUIType.ANIMATION:             m_obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(UI_TEACH_ANIMATION)) as GameObject;       break;
            case TeachUIType.HIGHLIGHT:             m_obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(UI_TEACH_HIGHLIGHT)) as GameObject;       break;
            default:break;
        }

        // Each early return leaves m_objMask null, so ShowMask later only resets camera tags and
        // returns.
        if(m_obj == null)
        {
            return;
        }

        if(m_obj.transform == null)
        {
            return;
        }

        if(uiRoot == null)
        {
            return;
        }

		// The terrain introduction prefab is left where Instantiate put it instead of being
		// attached under uiRoot.
		if (m_TeachUIType != TeachUIType.TERRAIN_INTRODUCE)
		{
			Singleton<UIManager>.Instance.Attach(uiRoot, m_obj);
		}

        // The prefab may have no Animator, in which case PlayAnimation does nothing.
        m_animator = m_obj.GetComponent<Animator>();

        m_objMask = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(UI_TEACH_MASK)) as GameObject;
        if (m_objMask != null && m_objMask.transform != null)
        {
            Singleton<UIManager>.Instance.Attach(uiRoot, m_objMask);

            // Sizes the mask to the whole screen in the root's virtual pixels; for example, a
            // pixelSizeAdjustment of 0.5 on a 1920x1080 screen gives 960x540.
            UIGuideMask uiMask = m_objMask.transform.FindChild("Mask").GetComponent<UIGuideMask>();
            UIRoot parentRoot = NGUITools.GetRoot(uiRoot).GetComponent<UIRoot>();
            uiMask.width = (int)(parentRoot.pixelSizeAdjustment * Screen.width);
            uiMask.height = (int)(parentRoot.pixelSizeAdjustment * Screen.height);

            // Hidden until ShowMask decides a hole is needed.
            m_objMask.SetActive(false);
        }

        SetDepth();
    }

    /// <summary>
    /// Mask panel at depth 320 and widget panel at 321, so in NGUI the widget draws on top of the
    /// darkened overlay.
    /// </summary>
    public void SetDepth()
    {
        UIPanel panel = null;
        if(m_objMask != null)
        {
            panel = m_objMask.GetComponent<UIPanel>();
            if(panel != null)
            {
                panel.depth = 320;
            }
        }

        if (m_obj != null)
        {
            panel = m_obj.GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.depth = 320 + 1;
            }
        }
    }

    /// <summary>
    /// Stores the step settings and resolves the target, then measures, shows, masks and animates
    /// in that order; calling it again re-resolves the target.
    /// </summary>
    public void SetData(MainTeachInfo.TARGET_TYPE type, string strTargetParam, int guideParam, int guideAniParam, string strContent, bool bIsMask)
    {
        m_targetType = type;
        m_strTargetParam = strTargetParam;
        m_nGuideParam = guideParam;
        m_nGuideAniParam = guideAniParam;
        m_strContent = strContent;
        m_bIsMask = bIsMask;

        // Numeric ID shared by the card cases; if the parameter is empty or IsNumberStr rejects
        // it, the ID stays 0, and int.Parse can still throw for digit strings beyond int range.
        int intTep = 0;
        if(!string.IsNullOrEmpty(m_strTargetParam) && Singleton<UIToolsClass>.Instance.IsNumberStr(m_strTargetParam)) 
        {
            intTep = int.Parse(m_strTargetParam);
        }

        switch (m_targetType)
        {
            // Finds a card in hand by the parsed ID; if none is found, m_objTarget keeps whatever
            // it held before.
            case MainTeachInfo.TARGET_TYPE.HANDS_CARD:                                      //第一次抽卡后已抽卡组中的卡牌代号
            {
                m_TargetData.m_TargetType = BaseTeachUI.TargetData.TARGET_TYPE.CARD;
                BaseCard card = BattleMain.Instance.GetHandCardByID(intTep, false);
                if (card != null)
                {
                    m_TargetData.m_objTarget = card.gameObject;
                }
            }
            break;
            // Same hand lookup as above but with the flag set to true; for arrow tips, the raw
            // ';'-separated parameter is also passed to ChangeToTeachLayer.
            case MainTeachInfo.TARGET_TYPE.CAN_MOVE_CARD:                                   //可以打出来的卡的ID
            {
                m_TargetData.m_TargetType = BaseTeachUI.TargetData.TARGET_TYPE.CARD;
                BaseCard card = BattleMain.Instance.GetHandCardByID(intTep, true);
                if (card != null)
                {
                    m_TargetData.m_objTarget = card.gameObject;
                }

                if(this is TeachUIArrowTips)
                    ((TeachUIArrowTips)this).ChangeToTeachLayer(m_strTargetParam.Split(';'));
            }
            break;
            // m_strTargetParam must not be null here, because Split is called without a check.
            case MainTeachInfo.TARGET_TYPE.UI_WIDGET:                                       //UI组件名称
            {
                m_TargetData.m_TargetType = BaseTeachUI.TargetData.TARGET_TYPE.UI;

                int heroId = 0;
                // Only the first segment picks the target: an integer such as "12" is a hero ID
                // looked up in LayoutGalUI, and anything else, such as "Panel/Button", is passed
                // to GameObject.Find.
                string[] targetInfo = m_strTargetParam.Split(';');      // HeroId或UI路径动态查找
                if (int.TryParse(targetInfo[0], out heroId))
                {
                    LayoutGalUI galUI = Singleton<UIManager>.Instance.FindUI<LayoutGalUI>();
                    if (galUI != null)
                    {
                        m_TargetData.m_objTarget = galUI.FindGameObjectWithHeroId(heroId);
                    }
                }
                else
                {
                    m_TargetData.m_objTarget = GameObject.Find(targetInfo[0]);
                }

                if (this is TeachUIArrowTips)
                    ((TeachUIArrowTips)this).ChangeToTeachLayer(m_strTargetParam.Split(';'));
            }
            break;
            // For each numeric segment, looks up a monster with the flag false; m_objTarget ends
            // as the last monster found, so with "55006;55007" and both found, the target is
            // 55007's object.
            case MainTeachInfo.TARGET_TYPE.ENEMY_MONSTER:       //战斗面板上未行动的怪物
            {
                m_TargetData.m_TargetType = BaseTeachUI.TargetData.TARGET_TYPE.MONSTER;

                string[] targetInfo = m_strTargetParam.Split(';');                  //可能有不止一个怪物，这里拿到combat中配置的怪物代号（如"55006=02"
                // Parallel to targetInfo: a found monster becomes "*" plus its GameObject name, a
                // numeric segment with no monster stays null, and a non-numeric segment is copied
                // as is.
                string[] strTarget = new string[targetInfo.Length];
                for (int i = 0; i < targetInfo.Length; i++)
                {
                    if(Singleton<UIToolsClass>.Instance.IsNumberStr(targetInfo[i]))
                    {
                        CardMonster monster = BattleMain.Instance.GetBattleMonsterByID(int.Parse(targetInfo[i]), false);
                        if (null != monster)
                        {
                            m_TargetData.m_objTarget = monster.gameObject;
                            strTarget[i] = "*" + monster.gameObject.name;
                        }
                    }
                    else
                    {
                        strTarget[i] = targetInfo[i];
                    }
                }

                if(this is TeachUIArrowTips)
                    ((TeachUIArrowTips)this).ChangeToTeachLayer(strTarget);
            }
            break;
            case MainTeachInfo.TARGET_TYPE.MONSTER:             //怪物
            // Both types share the lookup with the flag true; they differ only in how ShowMask
            // pads the hole.
            case MainTeachInfo.TARGET_TYPE.MONSTER_ATK_DEF:     //怪物（含攻防信息栏）
            {
                m_TargetData.m_TargetType = BaseTeachUI.TargetData.TARGET_TYPE.MONSTER;

                string[] targetInfo = m_strTargetParam.Split(';');                  //可能有不止一个怪物，这里拿到combat中配置的怪物代号（如"55006=02"
                // Numeric segments leave null entries here because their monsters go into
                // listMonseter instead.
                string[] strTarget = new string[targetInfo.Length];
                List<GameObject> listMonseter = new List<GameObject>();
                for (int i = 0; i < targetInfo.Length; i++)
                {
                    if(Singleton<UIToolsClass>.Instance.IsNumberStr(targetInfo[i]))
                    {
                        CardMonster monster = BattleMain.Instance.GetBattleMonsterByID(int.Parse(targetInfo[i]), true);
                        if (null != monster)
                        {
                            m_TargetData.m_objTarget = monster.gameObject;
                            listMonseter.Add(monster.gameObject);
                        }
                    }
                    else
                    {
                        strTarget[i] = targetInfo[i];
                    }
                }
                // Arrow tips get two calls: first the non-numeric names, then the found monster
                // objects.
                if (this is TeachUIArrowTips)
                    ((TeachUIArrowTips)this).ChangeToTeachLayer(strTarget);

                if (this is TeachUIArrowTips)
                    ((TeachUIArrowTips)this).ChangeToTeachLayer(listMonseter);
            }
            break;
            // Looks up the parsed ID on the LayoutArrayCard screen; a missing screen or card
            // leaves the target unchanged.
            case MainTeachInfo.TARGET_TYPE.UI_CARD:
            {
                m_TargetData.m_TargetType = BaseTeachUI.TargetData.TARGET_TYPE.UI;

                LayoutArrayCard cardUI = Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>();
                if(cardUI != null)
                {
                    m_TargetData.m_objTarget = cardUI.GetUICardObjByID(intTep);
                }
            }
            break;
            // Unhandled types leave m_objTarget as it was, which is null on the first call, so
            // measuring and masking take their early exits.
            default:break;
        }

        // Must run before ShowMask, which reads m_vecTargetRect for non-UI targets.
        SetTargetPosData();

        ShowTeach();

        ShowMask();

        PlayAnimation();
    }

    /// <summary>
    /// Converts the target into four screen corners; UI targets use their NGUI rect, and other
    /// targets use a box around their position.
    /// </summary>
    protected void SetTargetPosData()
    {
        if(m_TargetData.m_objTarget == null)
        {
            return;
        }

        // NGUI worldCorners are ordered bottom-left, top-left, top-right, bottom-right, which is
        // why index 0 goes to LB and index 1 to LT; the UIRect is not null-checked.
        if(m_TargetData.m_TargetType == BaseTeachUI.TargetData.TARGET_TYPE.UI)
        {
            UIRect trgData = m_TargetData.m_objTarget.GetComponent<UIRect>();

            m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.LB)] = UICamera.currentCamera.WorldToScreenPoint(trgData.worldCorners[0]);
            m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.LT)] = UICamera.currentCamera.WorldToScreenPoint(trgData.worldCorners[1]);
            m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.RT)] = UICamera.currentCamera.WorldToScreenPoint(trgData.worldCorners[2]);
            m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.RB)] = UICamera.currentCamera.WorldToScreenPoint(trgData.worldCorners[3]);
        }
        else
        {
            // Builds the box from localPosition and the collider's size without its center or the
            // object's scale; for example, position (2,1,0) with size (1,2) gives LT (1.5,2,0) and
            // RB (2.5,0,0) before projection.
            Vector3 vecPos = m_TargetData.m_objTarget.transform.localPosition;

            BoxCollider appCom = m_TargetData.m_objTarget.GetComponent<BoxCollider>();
            if(appCom != null)
            {
                Vector3 vecWorldTmp = new Vector3(vecPos.x - appCom.size.x * 0.5f,
                                                    vecPos.y + appCom.size.y * 0.5f,
                                                    vecPos.z);
                // Camera.main is whichever camera carries the MainCamera tag, so a tag swap made
                // by an earlier ShowMask changes which camera projects these points.
                m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.LT)] = Camera.main.WorldToScreenPoint(vecWorldTmp);

                vecWorldTmp = new Vector3(vecPos.x - appCom.size.x * 0.5f,
                                                    vecPos.y - appCom.size.y * 0.5f,
                                                    vecPos.z);
                m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.LB)] = Camera.main.WorldToScreenPoint(vecWorldTmp);

                vecWorldTmp = new Vector3(vecPos.x + appCom.size.x * 0.5f,
                                                    vecPos.y + appCom.size.y * 0.5f,
                                                    vecPos.z);
                m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.RT)] = Camera.main.WorldToScreenPoint(vecWorldTmp);

                vecWorldTmp = new Vector3(vecPos.x + appCom.size.x * 0.5f,
                                                    vecPos.y - appCom.size.y * 0.5f,
                                                    vecPos.z);
                m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.RB)] = Camera.main.WorldToScreenPoint(vecWorldTmp);
            }
        }
    }

    //教学ui显示
    public virtual void ShowTeach()
    {
        
    }

    //控件遮罩
    protected void ShowMask()
    {
        // With no target or no mask there is nothing to focus, so in battle the main camera gets
        // its tag back and the overlay stays hidden.
        if(m_TargetData.m_objTarget == null || m_objMask == null)
        {
            if (Application.loadedLevelName == "SceneBattle" && null != m_MainCamera)
            {
                m_MainCamera.tag = "MainCamera";
                m_TeachCamera.tag = "Untagged";
            }
            return;
        }

        // The step asks for no hole; the same tag reset applies and the mask stays inactive.
        if(!m_bIsMask)
        {
            if (Application.loadedLevelName == "SceneBattle" && null != m_MainCamera)
            {
                m_MainCamera.tag = "MainCamera";
                m_TeachCamera.tag = "Untagged";
            }
            return;
        }

        UIGuideMask mask = MGUtility.GetCompt<UIGuideMask>(m_objMask, "Mask");
        if(mask != null)
        {
            // In battle, the teach camera takes the MainCamera tag and both teach cameras are
            // enabled; m_TeachCamera and m_TeachCamera2D are used without null checks once
            // m_MainCamera exists.
            if (Application.loadedLevelName == "SceneBattle" && null != m_MainCamera)
            {
                m_MainCamera.tag = "Untagged";
                m_TeachCamera.tag = "MainCamera";
                m_TeachCamera.enabled = true;
                m_TeachCamera2D.enabled = true;
            }

            // UI targets hand their UIRect to the mask directly, so the computed screen corners
            // are not used on this path.
            if(m_TargetData.m_TargetType == BaseTeachUI.TargetData.TARGET_TYPE.UI)
            {
                mask.FocusUIRect(m_TargetData.m_objTarget.GetComponent<UIRect>());
            }
            else
            {
                Rect RectTmp = new Rect();

                // Monster hole: 20 px wider on each side, bottom raised 5 px, top raised 50 px;
                // for example, LB (100,200) and RT (180,300) give min (80,205) and max (200,350).
                if(m_targetType == MainTeachInfo.TARGET_TYPE.MONSTER || m_targetType == MainTeachInfo.TARGET_TYPE.ENEMY_MONSTER)
                {
                    RectTmp.min = new Vector2(m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.LB)].x - 20f,
                                                m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.LB)].y + 5f);

                    RectTmp.max = new Vector2(m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.RT)].x + 20f,
                                                m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.RT)].y + 50f);
                }
                else if(m_targetType == MainTeachInfo.TARGET_TYPE.MONSTER_ATK_DEF)
                {
                    // Same as above but with the top lowered 5 px instead of raised 50 px, so the
                    // example gives max (200,295).
                    RectTmp.min = new Vector2(m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.LB)].x - 20f,
                                                m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.LB)].y + 5f);

                    RectTmp.max = new Vector2(m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.RT)].x + 20f,
                                                m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.RT)].y - 5f);
                }
                else
                {
                    // Other non-UI targets, such as cards, get 10 px of padding on every side; the
                    // example gives min (90,190) and max (190,310).
                    RectTmp.min = new Vector2(m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.LB)].x,
                                              m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.LB)].y) 
                                  - Vector2.one * 10f;

                    RectTmp.max = new Vector2(m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.RT)].x,
                                               m_TargetData.m_vecTargetRect[(int)(BaseTeachUI.TargetData.TARGET_RECT.RT)].y)
                                  + Vector2.one * 10f;
                }

                mask.FocusRect(RectTmp);
            }

            // Reached only when the UIGuideMask component was found; otherwise the mask stays
            // hidden and the camera tags are left unchanged.
            m_objMask.SetActive(true);
        }
    }

    /// <summary>
    /// Enables the animator and passes m_nGuideAniParam to SoundManager.PlaySFXWithAnim as the
    /// value for "AniState"; this does nothing when the prefab has no Animator.
    /// </summary>
    protected void PlayAnimation()
    {
        if(m_animator != null)
        {
            m_animator.enabled = true;
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_animator, "AniState", m_nGuideAniParam, true);
        }
    }

    /// <summary>
    /// Tears down the widget and the mask; camera tags are not restored here.
    /// </summary>
    public virtual void Destroy()
    {
        if(m_obj != null)
        {
            //主城开场点地形指引：1、消失的是数字而不是指引地形图；2、保留UI不消失
            if (this is TeachTerrainIntroduce && m_nGuideParam == 0)
            {
                (this as TeachTerrainIntroduce).ChangeTerrainNumStatus();
            }
            else
            {
                // For a terrain introduction with m_nGuideParam 0, m_obj is kept and not nulled,
                // so a later Destroy runs ChangeTerrainNumStatus again.
                Object.Destroy(m_obj);
                m_obj = null;
            }
        }

        if(m_objMask != null)
        {
            // The mask is destroyed in every case, including when the terrain widget is kept.
            Object.Destroy(m_objMask);
            m_objMask = null;
        }
    }

    /// <summary>
    /// Picks the portrait source by ID: if the ID matches a HeroSkinInfo in the DT_HeroInfo table,
    /// the hero texture is used; otherwise it is loaded as a card.
    /// </summary>
    public void SetIconTexture(UITexture m_Icon,int nID)
    {
        if (m_Icon == null)
            return;

        List<HeroSkinInfo> dataList = StaticData.GetDataList<HeroSkinInfo>(StaticData.DataType.DT_HeroInfo);
        HeroSkinInfo heroSkin = dataList.Find((HeroSkinInfo info) => { return info.nID == nID; });
        if (heroSkin == null)
        {
            // Card art comes as separate colour and alpha textures, so the alpha-split shader is
            // set before both are assigned; the ID's decimal string, such as "1001", is the
            // resource key.
            m_Icon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
            Texture2D tex = Singleton<GameDataManager>.Instance.LoadCardTexture(nID.ToString());
            Texture2D texAlpha = Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(nID.ToString());
            m_Icon.SetMainTexture(tex, texAlpha);
        }
        else
        {
            // Hero portraits use a single texture with no shader change, so the shader set by an
            // earlier card call on the same UITexture remains.
            m_Icon.mainTexture = Singleton<GameDataManager>.Instance.LoadHeroTexture(nID.ToString());
        }
    }
}
