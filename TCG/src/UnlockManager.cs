/// <summary>
/// Decides whether a feature is still locked by comparing the player's level with the configured
/// unlock level for that feature's ID.
/// </summary>
public class UnlockManager
{
    public enum UnlockType
    {
        PVE = 1,
        PVP,
        Shop,
        Arena,
        GAL,
        BattleRank,
        ArrayCard,
        Task,
        Mail,
        Ranking,
        Guild,
        Sign,
        Reward,
        Friend,
        TreasureChest,
    }

    public static bool CheckLock(UnlockType uType)
    {
        // With no unlock table loaded, no feature counts as locked.
        if (StaticData.ms_unlockList == null)
        {
            return false;
        }

        bool bLock = false;
        foreach (tcgData.FunctionUnlockConfig unlockConfig in StaticData.ms_unlockList)
        {
            if (unlockConfig == null)
                continue;

            if (unlockConfig.ID != (int)uType)
               continue;

            if (Globals.Instance.m_userData.m_nLv < unlockConfig.Level)
                bLock = true;

            // Only the first entry with a matching ID is checked, and a feature with no entry
            // stays unlocked.
            break;
        }

        return bLock;
    }
}
