/*
 * Three wrap modes: MirroredRepeat is zero, ClampToEdge one and Repeat two.
 */
namespace Spine
{
  public enum TextureWrap
  {
    MirroredRepeat,
    ClampToEdge,
    Repeat,
  }
}
