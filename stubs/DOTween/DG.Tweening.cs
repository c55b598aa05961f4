// Stand-in for DOTween (namespace DG.Tweening): the game's files import the namespace but call none of its members, so it is declared empty.
namespace DG.Tweening
{
}
