// Stand-in for the Spine runtime: a texture page of an atlas (named by the project's TextureLoader; no atlas is read).
namespace Spine
{
    public class AtlasPage
    {
    }
}
