// Stand-in for the EDG platform SDK (store products and game-event reports): logs each report and sends nothing.
using UnityEngine;

public static class PlatformEDG
{
    public static void InitProducts()
    {
        Debug.Log("PlatformEDG: products");
    }

    public static void CreatePlayer(int serverId, string roleName)
    {
        Debug.Log(string.Format("PlatformEDG: role {0} created on server {1}", roleName, serverId));
    }

    public static void StageComplete(int chapter)
    {
        Debug.Log("PlatformEDG: chapter " + chapter + " stage complete");
    }

    public static void BuyCardTenCommbomTime(int times)
    {
        Debug.Log("PlatformEDG: ten-card pack bought x" + times);
    }
}
