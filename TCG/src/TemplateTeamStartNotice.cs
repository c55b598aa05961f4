/*
 * Notice dialog whose back button and "BalckBg" backdrop both close it at once with
 * DestroyImmediate, while the apply button is wired to OnApplyChanllege. All three controls are
 * looked up by name directly under the root object.
 */
using UnityEngine;

public class TemplateTeamStartNotice : TemplateBase
{
    private GameObject m_objApplyBtn;
    private GameObject m_objBackBtn;
    private GameObject m_objBlackBg;

    private GameObject m_obj;
    public TemplateTeamStartNotice()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_objApplyBtn = MGUtility.GetObj(m_obj, "ApplyBtn");
        m_objBlackBg = MGUtility.GetObj(m_obj, "BalckBg");
        m_objBackBtn = MGUtility.GetObj(m_obj, "BackBtn");

        RespondButtonClick(m_objBackBtn, OnClickBack);
        RespondButtonClick(m_objBlackBg, OnClickBack);
        RespondButtonClick(m_objApplyBtn, OnApplyChanllege);
    }

    private void OnClickBack(GameObject obj)
    {
        DestroyImmediate(gameObject);
    }

    private void OnApplyChanllege(GameObject obj)
    {
    }
}
