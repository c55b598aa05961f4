/*
 * Speech bubble: SetTalkText sets the text, remembers its text id, and picks the flip of the
 * bubble frame from the index.
 */
using UnityEngine;

public class TemplateTalkUI : TemplateBase
{
    private UILabel m_labText;
    private UISprite m_sprBg;
    [HideInInspector]
    public int m_nTextId = -1;

    private GameObject m_obj;

    public TemplateTalkUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_labText = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TalkLab");
        m_sprBg = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/TalkFram");
    }

    public void SetTalkText(string strContent, int nIndex, int nTextId)
    {
        m_labText.text = strContent;
        m_nTextId = nTextId;
        // The index is cast directly to UIBasicSprite.Flip, so it must be a valid Flip value.
        m_sprBg.flip = (UIBasicSprite.Flip)nIndex;
    }

    public void DestroyGameobject()
    {
        Destroy(gameObject);
    }
}
