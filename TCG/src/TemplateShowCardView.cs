/*
 * Panel with no behaviour of its own beyond using TEMPLATE depth.
 */
using UnityEngine;

public class TemplateShowCardView : TemplateBase
{
    public TemplateShowCardView() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }
}
