/*
 * A style name, a whole-line flag and a card pack background string.
 */
namespace TCG
{
  public interface IUIStyle
  {
    string Style { get; }

    bool IsStandWholeLine { get; }

    string CardPakBg { get; }
  }
}
