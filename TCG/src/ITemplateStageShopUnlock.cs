/// <summary>
/// Binds a stage-unlock entry by paths relative to its root. It holds gold and diamon cost groups,
/// each a sprite with Icon and Cost children, plus a tips label, a chapter banner with icon and
/// name, and a preview sprite. It does not extend IComBindExtension.
/// </summary>
public interface ITemplateStageShopUnlock {
    [BindTargetAttribute("gold")]
    UISprite m_gold
    {
      get;
    }

    [BindTargetAttribute("gold/Icon")]
    UISprite m_goldIcon
    {
      get;
    }

    [BindTargetAttribute("gold/Cost")]
    UILabel m_goldCost
    {
      get;
    }

    [BindTargetAttribute("diamon")]
    UISprite m_diamon
    {
      get;
    }

    [BindTargetAttribute("diamon/Icon")]
    UISprite m_diamonIcon
    {
      get;
    }

    [BindTargetAttribute("diamon/Cost")]
    UILabel m_diamonCost
    {
      get;
    }

    [BindTargetAttribute("tips")]
    UILabel m_tips
    {
      get;
    }

    [BindTargetAttribute("Banner/ChapterIcon")]
    UITexture m_chapterIcon
    {
      get;
    }

    [BindTargetAttribute("Banner/ChapterName")]
    UILabel m_chapterName
    {
      get;
    }

    [BindTargetAttribute("preview")]
    UISprite m_previewBtn
    {
      get;
    }
}
