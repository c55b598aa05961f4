/// <summary>
/// Six keys, all prefixed Custom_, numbered 0 to 5.
/// </summary>
public enum PrefsType
{
  Custom_CardGroupID,
  Custom_NewCard,
  Custom_TeamBatNoticTime,
  Custom_BattlePveProgress,
  Custom_PVPLastPlayerName,
  Custom_StartMovie,
}
