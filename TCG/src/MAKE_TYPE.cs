/// <summary>
/// Three values; NONE is zero and therefore the default.
/// </summary>
public enum MAKE_TYPE
{
  NONE,
  MAKE_ALL,
  MAKE_APPOINT,
}
