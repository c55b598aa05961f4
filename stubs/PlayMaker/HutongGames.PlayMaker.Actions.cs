// Stand-in for PlayMaker (namespace HutongGames.PlayMaker.Actions): the game's files import the namespace but call none of its members, so it is declared empty.
namespace HutongGames.PlayMaker.Actions
{
}
