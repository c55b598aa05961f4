/// <summary>
/// A single member, REP, whose value is zero.
/// </summary>
public enum PrefsListType
{
  REP,
}
