/// <summary>
/// Adds a card texture size and a card template name to ITemplateRewardUI.
/// </summary>
public interface ITemplateRewardUIWithCardPrefab : ITemplateRewardUI
{
  int CardTexSize { get; }

  string TemplateRewardCard { get; }
}
