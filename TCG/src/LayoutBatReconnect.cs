/*
 * Shows a localized message and waits for the device to report network reachability. It then drops
 * the old battle connection and connects again to the stored battle server address. The isRun flag
 * makes that happen only once. Once more than five seconds have passed since Start, Update also
 * calls NetManager's ReConnectToTitle.
 */
using UnityEngine;
using TCG;

public class LayoutBatReconnect : MonoBehaviour {

    bool isRun;
    float timer;

    public LayoutBatReconnect() {}

    protected void Start() {
        MGUtility.GetCompt<UILabel>(gameObject, "Label").text = MessageManager.Instance.GetMessageInfo(7);
        isRun = false;
        timer = 0;
    }

    void Update() {
        timer += Time.deltaTime;
        if (timer > 5) {
            Singleton<NetManager>.Instance.ReConnectToTitle();

        }
        //If we can detect an internet connection...
        if ((Application.internetReachability != NetworkReachability.NotReachable) && (!isRun))
        { //Then reconnect to the battle server
            Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_NONE;
            Singleton<NetManager>.Instance.CloseBattleSer();
            Globals.Instance.m_userData.m_bIsBatReConnect = true;
            // int.Parse throws if the stored port string is not a number.
            int nPort = int.Parse(Globals.Instance.m_userData.m_strBatSerPort);
            Singleton<NetManager>.Instance.BeginConnectBattleServerForReconnect(Globals.Instance.m_userData.m_strBatSerIp, nPort);

            // Stops the reconnect block from running again on later frames, even while
            // reachability stays true.
            isRun = true;
       }
    }

}
