/// <summary>
/// Explicit values skip 0 and 7, so default(PVE_BATTLE_TYPE) names no member.
/// </summary>
public enum PVE_BATTLE_TYPE
{
  PVE_BATTLE_NONE = -1,
  PVE_BATTLE_NORMAL = 1,
  PVE_BATTLE_HARD = 2,
  PVE_BATTLE_TEAM = 3,
  PVE_BATTLE_GUILD = 4,
  PVE_BATTLE_ACTIVITY = 5,
  PVE_BATTLE_GAL = 6,
  BAT_TYPE_TEACH = 8,
}
