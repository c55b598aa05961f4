/*
 * Copies a level's ID and its three texture names from a LevelTexture row.
 */
using tcgData;

public class ArenaLevelInfo
{
    public int nID;

    public string strMainTex;

    public string strFlowerTex;

    public string strCircleTex;

    public void Parse(LevelTexture sData)
    {
        nID = sData.ID;

        strMainTex = sData.MainName;
        strFlowerTex = sData.FlowerName;
        strCircleTex = sData.HuanName;
    }

}
