/*
 * Holds one battle's settings, copied from a BattleConfig row by Parse, with the battle name kept
 * as a language key and translated on each read.
 */
using tcgData;

public class BattleInfo
{
	public enum GRID_TYPE
	{
		GRID_OPEN_6 = 0, //需要开启6列棋盘
		GRID_OPEN_3 = 1, //需要开启3列棋盘
	}

	public int nID;
	private string _strBattleName;
	public string strBattleName { get { return MultiLanguageMgr.Instance.GetStr(_strBattleName); } }
    public int nResType;
    public int nPlayerOpenTalk;
    public int nEnemyOpenTalk;
    public string strBossName;
    public string strBossIcon;
    public int nPresetDeck;
    public int nBossDeck;
    /// <summary>
    /// This is a string, despite its numeric-style prefix, and holds the BGM value exactly as the
    /// config gives it.
    /// </summary>
    public string nBGMID;
    public int nBossHide;
	public GRID_TYPE eGridType;
	public string strUserHeadIcon; //用户头像

    public void Parse(BattleConfig sData)
    {
        nID = sData.ID;
        _strBattleName = sData.BattleName;
        nPlayerOpenTalk = sData.OpenTalk_Player;
        nEnemyOpenTalk = sData.OpenTalk_Enemy;
        strBossName = sData.BossName;
        strBossIcon = sData.BossIcon;
        nPresetDeck = sData.PresetDeck;
        nBossDeck = sData.BossDeck;
        nResType = sData.BattleResType;
        nBGMID = sData.BGM;
        nBossHide = sData.BossHide;
		// The cast is not checked, so config values other than 0 or 1 are stored as undeclared
		// GRID_TYPE values.
		eGridType = (GRID_TYPE)sData.BattleGridType;
		strUserHeadIcon = sData.UserHeadIcon;
	}

}
