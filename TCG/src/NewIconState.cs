/// <summary>
/// Three states; LOCK comes first and so is the zero default.
/// </summary>
public enum NewIconState
{
  LOCK,
  NEW,
  CLICK,
}
