/// <summary>
/// Two values, with NONE as zero and so the default.
/// </summary>
public enum LOOK_TYPE
{
  NONE,
  LOOK_HERO_CARD,
}
