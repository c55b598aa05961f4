/*
 * Read-only strings for a hero purchase view, plus a flag for the icon frame.
 */
namespace TCG
{
  public interface ITemplateHeroBuyUIViewModel
  {
    string TitleName { get; }

    string IconAtlas { get; }

    string IconName { get; }

    string AligmentLabel { get; }

    string AligmentIcon { get; }

    bool IconFramEnable { get; }
  }
}
