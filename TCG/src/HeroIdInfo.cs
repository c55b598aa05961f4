/*
 * Copies a HeroConfig row's ID, name and main alignment; the name is localized once here, so it
 * won't follow later language changes.
 */
using tcgData;

public class HeroIdInfo
{
    public int ID;
    public string heroName;
    public int mainAlign;

    public HeroIdInfo()
    {
    }

    public void Parse(HeroConfig sData)
    {
        this.ID = sData.ID;
        this.heroName = MultiLanguageMgr.Instance.GetStr(sData.Hero_Name);
        this.mainAlign = sData.Align_Main;
    }
}
