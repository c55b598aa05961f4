/// <summary>
/// Window at template depth with no behavior beyond TemplateBase.
/// </summary>
public class TemplateLose : TemplateBase
{
  public TemplateLose() : base(UIDefine.UI_DEPTH.TEMPLATE) { }
}
