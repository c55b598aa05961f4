/*
 * Four blend modes; normal is zero and so the default.
 */
namespace Spine
{
  public enum BlendMode
  {
    normal,
    additive,
    multiply,
    screen,
  }
}
