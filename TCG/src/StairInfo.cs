/*
 * Holds one stair configuration row copied from tcgData.StairConfig, with static accessors that
 * return all rows as a list or keyed by ID. The battle name is stored as a key and translated on
 * each read.
 */
using System.Collections.Generic;

using tcg;

public class StairInfo
{
    public static int MIN_LEVEL = 25;
    public int AddStar { get; set; }
    /// <summary>
    /// Key passed to MultiLanguageMgr; BattleName looks it up on every access, so the name follows
    /// the current language.
    /// </summary>
    private string _BattleNameKey;
    public string BattleName 
    {
        get { return MultiLanguageMgr.Instance.GetStr(_BattleNameKey); }
    }

    public int ID { get; set; }
    public int LostStar { get; set; }
    public int Star { get; set; }
    public int RankNum { get; set; }
    public string StairRank { get; set; }
    public int GuildChangeSoul { get; set; }
    public string TreasureBox { get; set; }

    public void Parse( tcgData.StairConfig info )
    {
        AddStar = info.AddStar;
        _BattleNameKey = info.BattleName;
        ID = info.ID;
        LostStar = info.LostStar;
        Star = info.Star;
        RankNum = info.RankNum;
        StairRank = info.StairRank;
        GuildChangeSoul = info.GuildChangeSoul;
        TreasureBox = info.TreasureBox;
    }

    public static List<StairInfo> StairConfig
    {
        get
        {
            return StaticData.GetDataList<StairInfo>( StaticData.DataType.DT_Stair_Config);
        }
    }

    /// <summary>
    /// Builds a new dictionary on every read; a duplicate ID makes Dictionary.Add throw
    /// ArgumentException.
    /// </summary>
    public static Dictionary<int,StairInfo > StairMap
    {
        get
        {
            Dictionary <int,StairInfo > stairMap = new Dictionary<int, StairInfo>( );

            foreach( StairInfo stair in StairConfig)
            {
                stairMap.Add( stair.ID, stair );
            }
            return stairMap;
        }
    }
}
