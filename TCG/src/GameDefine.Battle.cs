/// <summary>
/// The battle enums of GameDefine that the battle scripts name and the rest of the class lacks.
/// </summary>
public partial class GameDefine
{
    /// <summary>
    /// Whose hero an effect or a hit concerns; the battle screens take 0 for their own side and
    /// anything else for the enemy.
    /// </summary>
    public enum BATTLE_SKILLTYPE
    {
        BAT_SKILL_TYPE_HERO = 0,
        BAT_SKILL_TYPE_ENEMY = 1,
    }

    /// <summary>
    /// Which side's monsters MonsterManager.ShowOrHide touches: 0 both, 1 the hero's, 2 the other's.
    /// </summary>
    public enum BATTLE_TEAM_TYPE
    {
        BATTLE_TYPE_INVALID = 0,
        BATTLE_TYPE_SELF = 1,
        BATTLE_TYPE_OTHERHERO = 2,
    }

    /// <summary>
    /// "State" values of the battle screen's main animator: the opening, then the PVE or PVP VS.
    /// </summary>
    public enum BATTLE_MAIN_TYPE_AUDIO
    {
        BATTLE_DEFAULT = 0,
        BATTLE_PVE = 1,
        BATTLE_PVP = 2,
    }

    /// <summary>
    /// "State" of the enemy card count animator while the enemy has not laid out yet.
    /// </summary>
    public enum ENEMY_CARD_TYPE
    {
        TYPE_NOT_STRATEGY = -2,
    }

    /// <summary>
    /// Argument of BATTLE_UPDATE_DARK: 1 when an effect darkens the board, 0 when it lifts.
    /// </summary>
    public enum HEROCARTON_TYPE
    {
        HT_OPEN = 1,
    }

    /// <summary>
    /// Net id of an enemy that is no player: the dealer, for whom the client itself ends the play
    /// after a reconnect.
    /// </summary>
    public enum BATTLE_ENEMY_TYPE
    {
        BAT_ENEMY_DEALER = 0,
    }
}
