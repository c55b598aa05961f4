/// <summary>
/// Kind of a PvE chapter and its stages, as the stage config's Type holds it (BattleEnterInfo.nType).
/// </summary>
public enum CHAPTER_TYPE
{
    Normal = 1,
    Difficult = 2,
}
