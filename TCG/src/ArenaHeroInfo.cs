/*
 * Builds an arena hero record from an ArenaHeroConfig row: ID, hero ID, name, and a list of four
 * equipment slots in Equip1 to Equip4 order, where a 0 in the config is stored as -1.
 */
using System.Collections.Generic;
using tcgData;

public class ArenaHeroInfo
{
    public int nID;
    public int nHeroID;
    public string strHeroName;
    public List<int> listEquip = new List<int>();

    public void Parse(ArenaHeroConfig sData)
    {
        nID = sData.ID;
        nHeroID = sData.HeroID;
        strHeroName = sData.Name;

        // Parse appends to listEquip without clearing it, so calling Parse twice on one object
        // leaves eight entries, and index 0 to 3 no longer map cleanly to the slots.
        if (sData.Equip1 == 0)
        {
            listEquip.Add(-1);
        }
        else
        {
            listEquip.Add(sData.Equip1);
        }

        if (sData.Equip2 == 0)
        {
            listEquip.Add(-1);
        }
        else
        {
            listEquip.Add(sData.Equip2);
        }

        if (sData.Equip3 == 0)
        {
            listEquip.Add(-1);
        }
        else
        {
            listEquip.Add(sData.Equip3);
        }

        if (sData.Equip4 == 0)
        {
            listEquip.Add(-1);
        }
        else
        {
            listEquip.Add(sData.Equip4);
        }
    }
}
