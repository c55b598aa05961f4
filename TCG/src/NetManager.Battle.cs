using System.Collections.Generic;
using teltaRix;

/// <summary>
/// The battle server's packets, turned into BattleData for the battle scene (BattleMain,
/// LayoutBattleMainUI, Hero, MonsterManager), which reads the queues and flags set here and is
/// moved on by the events sent here. A replay hands its recorded packets here too (BattleRecord).
/// </summary>
public partial class NetManager
{
    private void DispatchBattle(Packet packet)
    {
        BattleData bd = BattleData.Instance;
        switch ((Packet.PacketTypeS2C)packet.m_type)
        {
        case Packet.PacketTypeS2C.S2C_BATTLE_START:
            {
                S2C_BattleStartInfo info = (S2C_BattleStartInfo)packet.m_object;
                SetBattleStart(info, false);
                // The deal: the opening hand may be swapped unless the server says no.
                bd.m_bIsCanChangeHandCard = info.noChange == 0;
                bd.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_DEAL;
                EventManager.SendEvent(GameEvent.EventType.BATTLE_START);
            }
            break;
        case Packet.PacketTypeS2C.S2C_BATTLE_CHANGE_CARD:
            {
                // The cards that came in for the ones kicked out of the opening hand.
                S2C_BattleChangeInfo info = (S2C_BattleChangeInfo)packet.m_object;
                bd.m_listChangeNewCards.Clear();
                foreach (HandCard card in info.handCards)
                {
                    CardDataVo vo = CreateCardDVByServerData(card);
                    bd.m_listChangeNewCards.Add(vo);
                    bd.m_heroData.m_listHandCards.Add(vo);
                }
                bd.m_bIsChangeHandCardOver = bd.m_bIsReqChangeHandCard;
            }
            break;
        case Packet.PacketTypeS2C.S2C_START_LAYOUT:
            {
                // A round's layout; while the last round's events still play, it waits for them
                // (BattleMain.PlayBattleEventRecord).
                S2C_StartLayout info = (S2C_StartLayout)packet.m_object;
                bd.m_bIsLayoutEnd = false;
                if (bd.m_queBattleEventShow.Count > 0)
                {
                    bd.startLayoutInfo = info;
                }
                else
                {
                    bd.StartPlayLayoutInfo(info);
                }
            }
            break;
        case Packet.PacketTypeS2C.S2C_LAYOUT_RETURN:
            {
                // Applied when the play is confirmed (BattleMain.OnCardEmbattleReturnHandler).
                S2C_LayoutReturn info = (S2C_LayoutReturn)packet.m_object;
                foreach (BattleCard card in info.battleCards)
                {
                    bd.m_queEmbattleReturnCardAttChange.Enqueue(card);
                }
            }
            break;
        case Packet.PacketTypeS2C.S2C_BATTLE_LAYOUT_EVENT:
            {
                // The other side's plays of the round, replayed before the round's events.
                S2C_BattleLayoutEvent info = (S2C_BattleLayoutEvent)packet.m_object;
                foreach (LayoutEventInfo ev in info.events)
                {
                    bd.m_queBattleEnemyEmbattleRecord.Enqueue(ev);
                }
                bd.m_listBattleEnemyMon.Clear();
                foreach (BattleCard card in info.battleCards)
                {
                    CliBatMonCardData mon = new CliBatMonCardData();
                    mon.SetData(card);
                    bd.m_listBattleEnemyMon.Add(mon);
                }
                // A replay holds the player's own plays of each round first, as a layout of their own,
                // laid when the replay screen's portraits have shown (UI_BATTLEMAINUI_BATSTART_HERO_END).
                if (Globals.Instance.m_isRecord && !BattleRecord.Instance.ORDER_BATTLE_LAYOUT_EVENT)
                {
                    BattleRecord.Instance.m_isHeroRound = true;
                    EventManager.SendEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_HRBATTLE);
                }
            }
            break;
        case Packet.PacketTypeS2C.S2C_BATTLE_EVENT:
            QueueBattleEvents(((S2C_BattleEvents)packet.m_object).events, true);
            break;
        case Packet.PacketTypeS2C.S2C_BATTLE_END:
            {
                S2C_BattleEnd info = (S2C_BattleEnd)packet.m_object;
                QueueBattleEvents(info.events, false);
                bd.m_nBatResult = info.winner == bd.m_heroData.m_nNetId ? 1 : 0;
                EventManager.SendEvent(GameEvent.EventType.BATTLE_BAT_END, bd.m_nBatResult);
            }
            break;
        case Packet.PacketTypeS2C.S2C_BATTLE_SAY:
            // The other player's line (its bubble's index), shown by the battle screen.
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_SAY, ((S2C_CommonIdInfo)packet.m_object).id);
            break;
        case Packet.PacketTypeS2C.S2C_BATTLE_RECONNECT:
            {
                // The running battle as the server holds it: the battle scene is loaded again and
                // restores it (BattleMain.InitMonData).
                S2C_BattleReconnectInfo info = (S2C_BattleReconnectInfo)packet.m_object;
                SetBattleStart(info.battleStartInfo, true);
                if (info.startLayout != null)
                {
                    bd.StartPlayLayoutInfo(info.startLayout);
                    foreach (CardDataVo vo in bd.m_heroData.m_queueSurplusHandCards)
                    {
                        bd.m_heroData.m_listHandCards.Add(vo);
                    }
                    foreach (CardDataVo vo in bd.m_heroData.m_queueNewHandCards)
                    {
                        bd.m_heroData.m_listHandCards.Add(vo);
                    }
                    bd.m_heroData.m_queueSurplusHandCards.Clear();
                    bd.m_heroData.m_queueNewHandCards.Clear();
                }
                foreach (LayoutCard card in info.layoutCards)
                {
                    ReconnectCardEmbbattleRecord record = new ReconnectCardEmbbattleRecord();
                    record.layoutCard = card;
                    record.cardDataVo = bd.m_heroData.m_listHandCards.Find(vo => vo.m_nCardIndex == card.cardIndex);
                    if (record.cardDataVo == null)
                    {
                        continue;
                    }
                    bd.m_heroData.m_listHandCards.Remove(record.cardDataVo);
                    bd.m_listReCoCardEmbattleRecord.Add(record);
                }
                bd.m_battleStatus = (GameDefine.BATTLE_STATUS)info.battleStatus;
                bd.m_nBigRound = info.round;
                EventManager.SendEvent(GameEvent.EventType.BATTLE_START);
            }
            break;
        }
    }

    /// <summary>
    /// A new battle's sides, hands and units; what the last battle left in BattleData goes, but
    /// its kind, set from the battle room (Globals), stays.
    /// </summary>
    private void SetBattleStart(S2C_BattleStartInfo info, bool bReconnect)
    {
        BattleData bd = BattleData.Instance;
        BATTLE_TYPE type = bd.m_battleType;
        bd.ReInit();
        bd.m_battleType = type;
        bd.m_bIsReConnect = bReconnect;
        bd.m_bIsRecEmbattlePac = false;
        bd.m_bIsReqChangeHandCard = false;
        bd.m_bIsChangeHandCardOver = false;
        bd.m_bIsLayoutEnd = false;
        bd.startLayoutInfo = null;
        if (info == null)
        {
            return;
        }
        SetFighter(bd.m_heroData, info.fighter, bd.m_queBattleIniHeroMonData);
        SetFighter(bd.m_enemyData, info.oppFighter, bd.m_queBattleIniEnemyMonData);
        foreach (HandCard card in info.handCards)
        {
            bd.m_heroData.m_listHandCards.Add(CreateCardDVByServerData(card));
        }
    }

    private static void SetFighter(BattleFighterData data, FighterInfo fighter, Queue<CliBatMonCardData> units)
    {
        if (fighter == null)
        {
            return;
        }
        data.m_nNetId = fighter.uid;
        data.m_strName = fighter.name;
        data.m_nJob = fighter.job;
        data.m_skinId = fighter.skinId;
        data.m_nCurHp = fighter.hp;
        data.m_nMaxHp = fighter.maxHp;
        data.m_nInventoryCardNum = fighter.cardLibrary;
        data.SetData(fighter.magic, fighter.maxMagic, fighter.cardNum);
        foreach (BattleCard card in fighter.battleCards)
        {
            CliBatMonCardData mon = new CliBatMonCardData();
            mon.SetData(card);
            units.Enqueue(mon);
        }
    }

    /// <summary>
    /// Queues a round's events for BattleMain to show one at a time; the round's show starts
    /// unless it is already running (a round's events start it even when there are none, as its
    /// end tells the server that the round was shown; the battle's last events only when some came).
    /// </summary>
    private void QueueBattleEvents(List<EventInfo> events, bool bRound)
    {
        BattleData bd = BattleData.Instance;
        if (!bRound && (events == null || events.Count == 0))
        {
            return;
        }
        for (int i = 0; i < events.Count; i++)
        {
            CliBattleEventData ev = new CliBattleEventData();
            ev.SetData(i, events[i]);
            bd.m_queBattleEventShow.Enqueue(ev);
        }
        if (bd.m_battleStatus != GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD)
        {
            bd.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD;
            EventManager.SendEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE);
        }
    }
}
