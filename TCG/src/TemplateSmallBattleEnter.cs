/*
 * Caches the stage button sprite on awake. OnClickEnterPoint then sets that button's click
 * callback, replacing any earlier one, so it must be called after awake.
 */
using UnityEngine;

public class TemplateSmallBattleEnter : TemplateBase
{
    private UISprite m_sprStageBg;

    private GameObject m_obj;
    public TemplateSmallBattleEnter()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_sprStageBg = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BtnStage");
    }

    public void OnClickEnterPoint(UIEventListener.VoidDelegate callback)
    {
        UIEventListener.Get(m_sprStageBg.gameObject).onClick = callback;
    }
}
