/// <summary>
/// Adds one string, the reward item template name, to ITemplateRewardUI.
/// </summary>
public interface ITemplateRewardUIWithItemPrefab : ITemplateRewardUI
{
  string TemplateRewardItem { get; }
}
