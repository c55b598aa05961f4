/*
 * Stores the battle entry data given to SetEnterInformation in a public field for other code to
 * read.
 */
using UnityEngine;

public class TemplateCommonBattleEnter : TemplateBase
{
    [HideInInspector]
    public BattleEnterData m_EnterData;

    public TemplateCommonBattleEnter()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    { }

    public void SetEnterInformation(BattleEnterData data)
    {
        this.m_EnterData = data;
    }
}
