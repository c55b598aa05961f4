/// <summary>
/// ToggleMax has value 5, equal to the count of toggles declared before it.
/// </summary>
public enum MainMenuToggleType
{
  ToggleBattle,
  ToggleOther,
  ToggleDeckStore,
  ToggleShop,
  ToggleGuild,
  ToggleMax,
}
