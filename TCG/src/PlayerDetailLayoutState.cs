/// <summary>
/// Three layouts; Guild is zero and thus the default value.
/// </summary>
public enum PlayerDetailLayoutState
{
  Guild,
  Friend,
  Player,
}
