namespace SkillSystem
{
    /// <summary>
    /// "State" values of the battle-end animator (TemplateBattleEnd): defeat, win, the plain end
    /// and the PVP award.
    /// </summary>
    public enum eYKnight_SkillFx
    {
        e_YKnight_Sd_Defeat,
        e_YKnight_Sd_Win,
        e_YKnight_Sd_Furniture_Check,
        e_YKnight_Sd_Award,
    }
}
