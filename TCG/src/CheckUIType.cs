/// <summary>
/// What the TemplateCheckUI confirm pays for: more attempts of an elite stage, or a team shop refresh.
/// </summary>
public enum CheckUIType
{
    BuyEliteStage,
    RefreshTeamShop,
}
