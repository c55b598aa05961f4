/// <summary>
/// Seven states numbered 0 to 6 in declaration order, with OPEN_STATE_ERROR last.
/// </summary>
public enum MONSTER_SHOW_STATE
{
  OPEN_STATE_SHOW,
  OPEN_STATE_DROP,
  OPEN_STATE_OPEN,
  OPEN_STATE_CLOSE,
  OPEN_STATE_RELIVE,
  OPEN_STATE_ADD_NEW,
  OPEN_STATE_ERROR,
}
