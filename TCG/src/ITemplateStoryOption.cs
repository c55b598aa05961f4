/// <summary>
/// Binds one story option's text: the label at the child path Label.
/// </summary>
public interface ITemplateStoryOption {
    [BindTargetAttribute("Label")]
    UILabel m_OptionName
    {
      get;
    }
}
