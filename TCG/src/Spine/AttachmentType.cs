/*
 * Four Spine attachment kinds; region is zero and so the default.
 */
namespace Spine
{
  public enum AttachmentType
  {
    region,
    boundingbox,
    mesh,
    skinnedmesh,
  }
}
