/*
 * Loads a texture for an atlas page from a path and later unloads it.
 */
namespace Spine
{
  public interface TextureLoader
  {
    void Load(AtlasPage page, string path);

    void Unload(object texture);
  }
}
