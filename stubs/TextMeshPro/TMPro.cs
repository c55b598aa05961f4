// Stand-in for TextMeshPro (namespace TMPro): the game's files import the namespace but call none of its members, so it is declared empty.
namespace TMPro
{
}
