/*
 * Base for layout windows managed by UIManager. Enable and disable are paired through
 * m_bEnableState, so the shared UIManager.m_nLayoutCount changes once per transition. That count
 * sets the panel depth, so later-opened layouts get higher depths. ReInit and UnInit give
 * subclasses hooks at those points. OnBack destroys the layout being left, unless it is the main
 * menu, and reopens the previous one from UIManager's history.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UIBase : TCG.ViewMediator
{
    private bool m_bEnableState;
    private UIDefine.LAYOUT_TYPE m_layoutType;
    private string strName;

    public UIBase(UIDefine.LAYOUT_TYPE type, UIDefine.UI_DEPTH depth = UIDefine.UI_DEPTH.LAYOUT)
    {
        m_layoutType = type;
        strName = m_layoutType.ToString();
        m_depthType = depth;
        m_bEnableState = false;
    }
#region Viritual Funcs
    /// <summary>
    /// Base depth of the layer; on enable, m_nDepth starts from this value and, for LAYOUT, adds an
    /// offset.
    /// </summary>
    public UIDefine.UI_DEPTH m_depthType { get; private set; }//界面层级类型
    public int m_nDepth { get; private set; }//界面层级
    public virtual void SetVisible(bool v) { this.gameObject.SetActive(v); }
    public virtual void OnCreat() { }
    public virtual void ReInit() { }
    public virtual void UnInit() { }
    public virtual void OnUIBack(){ OnBack(m_layoutType); }

    //static
    public static void OnBack(UIDefine.LAYOUT_TYPE type = UIDefine.LAYOUT_TYPE.LayoutMainMenu)
    {
        if (type != UIDefine.LAYOUT_TYPE.LayoutMainMenu)
        {
            //销毁当前界面
            Singleton<UIManager>.Instance.DestroyUI(type);
        }

        //打开上一层界面
        UIDefine.LAYOUT_TYPE lastType = Singleton<UIManager>.Instance.GetLastOpenLayout();

        // Pops entries until the result is not the layout being left, which skips stacked copies
        // of the current screen.
        while (lastType == type)
        {
            lastType = Singleton<UIManager>.Instance.GetLastOpenLayout(true);
        }

        if (lastType == UIDefine.LAYOUT_TYPE.LayoutMainMenu)
        {
            // Going back to the main menu opens the PvP menu instead.
            Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu, false);
        }
        else
        {
            Singleton<UIManager>.Instance.OpenLayout(lastType, false);
        }
    }

#endregion

    protected void OnEnable()
    {
        // Guards against a second OnEnable without an OnDisable in between, which would count this
        // layout twice.
        if (m_bEnableState == true)
        {
            return;
        }
        m_bEnableState = true;

        ++Singleton<UIManager>.Instance.m_nLayoutCount;
        m_nDepth = (int)(m_depthType);
        if (m_depthType == UIDefine.UI_DEPTH.LAYOUT)
        {
            // For a LAYOUT window, the depth becomes the enum value plus ten per open layout, so
            // as the third open layout it is that value + 30.
            m_nDepth = m_nDepth + Singleton<UIManager>.Instance.m_nLayoutCount * 10;
        }
        SetDepth(m_nDepth);
        ReInit();

        //可部分主界面玩法
        if (m_layoutType == UIDefine.LAYOUT_TYPE.LayoutArrayCard)
        {
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.VIEW_CARDLIST);
        }

        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))        
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, new object[]{
                                        TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, this.m_layoutType });
        
    }

    protected void OnDisable()
    {
        if (m_bEnableState == false)
        {
            return;
        }
        m_bEnableState = false;

        // The count is clamped at zero, so an unmatched disable cannot push it below zero.
        Singleton<UIManager>.Instance.m_nLayoutCount = (Singleton<UIManager>.Instance.m_nLayoutCount - 1) < 0 ? 0 : Singleton<UIManager>.Instance.m_nLayoutCount - 1;
        //还原depth至底
        SetDepth((int)m_depthType);
        UnInit();

        //可部分主界面玩法
        if (m_layoutType == UIDefine.LAYOUT_TYPE.LayoutArrayCard)
        {
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.ONLINE);
        }
    }

    public void SetDepth(int nDepth)
    {
        if(this.gameObject == null)
        {
            return;
        }

        // Only the UIPanel on this object changes; child panels keep their depths, unlike in
        // SetDepthRecursively.
        UIPanel panel = this.gameObject.GetComponent<UIPanel>();
        if(panel != null)
        {
            panel.depth = nDepth;
        }
    }

    public void SetDepthRecursively(int nDepth)
    {
        UIPanel[] panels = this.gameObject.GetComponentsInChildren<UIPanel>();
        List<UIPanel> panelsList = new List<UIPanel>(panels);
        panelsList.Sort( (UIPanel a, UIPanel b) => {
            if (a.depth != b.depth)
            {
                return (a.depth < b.depth) ? -1 : (1);
            }
            return 0;
        });

        if(panelsList.Count == 0)
        {
            return;
        }
        // Every panel shifts by the same amount so the lowest lands on nDepth: depths 5, 7 and 12
        // with nDepth 100 become 100, 102 and 107. GetComponentsInChildren includes this object
        // and, by default, only active panels.
        int depthOffset = (nDepth - panelsList[0].depth);
        panelsList.ForEach( (panel) => {
            panel.depth += depthOffset;
        });
    }


    public virtual void Close()
    {
        Singleton<UIManager>.Instance.DestroyUI(m_layoutType);
    }

    public string Name
    {
        get { return strName; }
    }
	
	public UIDefine.LAYOUT_TYPE LayoutType
	{
		get	{ return m_layoutType;}
	}
}
