using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a recorded battle back: the packets of a replay file (Globals.record_Queue, filled by
/// BattleReplayItem) are handed on one at a time to the code waiting for their heads (NetManager),
/// while the replay's battle runs and is not paused. A packet waits until the battle events handed
/// on before it have all been shown. The ORDER flags are read by the battle code while it replays.
/// </summary>
public class BattleRecord : MonoBehaviour
{
    private static BattleRecord s_instance;

    /// <summary>
    /// The replay player of the running replay. It is made on the first ask while a record plays
    /// and goes with the replay scene; outside a replay it is null.
    /// </summary>
    public static BattleRecord Instance
    {
        get
        {
            if (s_instance == null && Globals.Instance != null && Globals.Instance.m_isRecord)
            {
                s_instance = new GameObject("BattleRecord").AddComponent<BattleRecord>();
            }
            return s_instance;
        }
    }

    /// <summary>
    /// Set by the replay screen's pause and close buttons; nothing is handed on while it is set.
    /// </summary>
    public bool m_isPause;

    /// <summary>
    /// When set, a replayed layout is the second of its round, and the round is not counted again
    /// (BattleData).
    /// </summary>
    public bool ORDER_BATTLE_LAYOUT;

    /// <summary>
    /// Flipped by the replay screen after each portrait animation, so that the layout-end and
    /// hero-end events take turns.
    /// </summary>
    public bool ORDER_BATTLE_LAYOUT_EVENT;

    /// <summary>
    /// Set while the player's own plays of a round wait to be laid (from their layout until the
    /// replay screen's portraits end, UI_BATTLEMAINUI_BATSTART_HERO_END); nothing is handed on meanwhile.
    /// </summary>
    public bool m_isHeroRound;

    /// <summary>
    /// Set from a round's events handed on until the battle scene has shown them (BattleMain, where a
    /// live battle tells the server); nothing is handed on meanwhile.
    /// </summary>
    public bool m_isShowing;

    /// <summary>
    /// When set, the opening hand swap being replayed is the other player's (BaseCard).
    /// </summary>
    public bool ORDER_BATTLE_CHANGE_CARD;

    void Update()
    {
        // Nothing is handed on before the replay scene's battle is up.
        if (m_isPause || !Globals.Instance.m_isRecord || BattleMain.Instance == null)
        {
            return;
        }
        Queue<Packet> queue = Globals.Instance.record_Queue;
        if (queue == null || queue.Count == 0 || BattleData.Instance.m_queBattleEventShow.Count > 0 || m_isHeroRound || m_isShowing)
        {
            return;
        }
        Packet packet = queue.Dequeue();
        if (packet != null)
        {
            m_isShowing = packet.m_type == (int)Packet.PacketTypeS2C.S2C_BATTLE_EVENT;
            Singleton<NetManager>.Instance.Dispatch(packet);
        }
    }

    void OnDestroy()
    {
        if (s_instance == this)
        {
            s_instance = null;
        }
    }
}
