/// <summary>
/// Whether an arena run's reward is still to be taken (PLAY, set when a run is over and its reward
/// window shows) or taken (OVER); LayoutArenaUI holds back the buy window until it is OVER.
/// </summary>
public enum GET_REWARD_TYPE
{
    OVER,
    PLAY,
}
