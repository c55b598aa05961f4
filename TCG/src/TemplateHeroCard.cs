/*
 * Stores an index passed to SetType on a card template.
 */
using UnityEngine;

public class TemplateHeroCard : TemplateBase
{
    [HideInInspector]
    public int m_nIndex;
    public TemplateHeroCard()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }
    public void SetType(int nIndex)
    {
        m_nIndex = nIndex;
    }
}
