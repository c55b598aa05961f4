/*
 * Three options with implicit values 0, 1 and 2, so DoNothing is the default zero.
 */
namespace AnimationOrTween
{
  public enum EnableCondition
  {
    DoNothing,
    EnableThenPlay,
    IgnoreDisabledState,
  }
}
