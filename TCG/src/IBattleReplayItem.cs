/// <summary>
/// Binding interface of a replay list entry (BattleReplayItem); the scripts read no member of it.
/// </summary>
public interface IBattleReplayItem
{
}
