/*
 * Empty template view created at template UI depth, with no behaviour.
 */
using UnityEngine;
using TCG;
public class TemplateHeroView : TemplateBase
{

    public TemplateHeroView()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
        
    }
}
