/// <summary>
/// Kind of the battle being played (BattleData.m_battleType), parsed from the room id the server
/// hands over (Globals), by name or number. NONE is 0, the room id's default. MAP names the battle
/// against the computer, which PVE is: such a battle skips the matching screen (Globals).
/// </summary>
public enum BATTLE_TYPE
{
    BATTLE_NONE = 0,
    BATTLE_PVE,
    BATTLE_PVP,
    BATTLE_FRIEND,
    BATTLE_TEAM,
    BATTLE_ARENA,
    BATTLE_MAP = BATTLE_PVE,
}
