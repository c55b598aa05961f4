/*
 * Manages the on-screen hand of cards, keeping the BaseCard objects in m_curlistHandCard in step
 * with the CardDataVo list BattleData.Instance.m_enemyData.m_listHandCards. Cards are matched by
 * m_nCardIndex when they are added, lost, deleted or swapped. During the swap phase, InitCard,
 * InitCardMoveOut and InitCardMoveIn use the four SEL_CARD_POS slots, where an m_nCardIndexId of 0
 * marks a free slot. Each add, gain or remove path creates cards through CreateBaseCard and starts
 * their animations on BaseCard. TakeCardToHand then lays the hand out again, either from a
 * BATTLE_CARD_ON_POS_REFRESH event or after the timer that AddNewHandCard sets.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using static GameEvent;
using HutongGames.PlayMaker.Actions;
using System;
using EventType = GameEvent.EventType;

public class Player : IPlayer {
    /// <summary>
    /// Hand cards in display order. The list index is used as the render-queue offset and as the
    /// position passed to BackToHand.
    /// </summary>
    public List<BaseCard> m_curlistHandCard = null;
    /// <summary>
    /// FIFO of pending return-to-hand requests, filled by GainReturnHandCard and drained one per
    /// effect callback in record mode.
    /// </summary>
    private List<ReturnCardData> m_listReturnCardData = null;
    
    /// <summary>
    /// Set to true by the BATTLE_EVENT_PLAYER_CARD_TRACK_PLAY_OVER handler and reset to false at
    /// the start of AddNewHandCard(card), GainHandCard and LostHandCard.
    /// </summary>
    public bool m_bIsCardTrackPlayOver = false;

    public Player() {
        m_playerType = GameDefine.PLAYER_TYPE.PLAYER;
        m_curlistHandCard = new List<BaseCard>();
        m_listReturnCardData = new List<ReturnCardData>();

        // These handlers stay registered until OnDestroy runs, so OnDestroy must be called before
        // the instance is dropped.
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH, OnCardRefresh);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_PLAYER_CARD_TRACK_PLAY_OVER, OnCardTrackPlayOver);
    }

    public void OnDestroy() {
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH, OnCardRefresh);
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_PLAYER_CARD_TRACK_PLAY_OVER, OnCardTrackPlayOver);
    }

    /// <summary>
    /// The fields below hold only the most recent GainReturnHandCard call, and only the non-record
    /// branch of the effect callback reads them. Two calls made before the first effect finishes
    /// therefore both play with the second call's data.
    /// </summary>
    private GameObject m_objCardfab = null;
    private CardDataVo m_GainReturnCardDV;
    private Transform m_GainReturnTran;
    private EventType m_GainReturnEventType;
    private bool m_GainReturnIsSuc = false;
    /// <summary>
    /// Queues the request and also overwrites the single-request fields, then plays the callback
    /// effect at the source transform. The card itself appears only in GainReturnHandCardEffOver,
    /// when that effect ends.
    /// </summary>
    public void GainReturnHandCard(CardDataVo cardDV, Transform transform, EventType eventType = 0, bool bIsSuc= true, bool bIsToHand=true)
    {
        ReturnCardData curReturnCardData = new ReturnCardData();
        curReturnCardData.m_GainReturnCardDV = cardDV;
        curReturnCardData.m_GainReturnTran = transform;
        curReturnCardData.m_GainReturnEventType = eventType;
        curReturnCardData.m_bGainReturnIsSuc = bIsSuc;
        curReturnCardData.m_bGainReturnToHand = bIsToHand;
        m_listReturnCardData.Add(curReturnCardData);



        m_GainReturnCardDV = cardDV;
        m_GainReturnTran = transform;
        m_GainReturnEventType = eventType;
        m_GainReturnIsSuc = bIsSuc;

        EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_CALLBACK_STEP2, transform.position, 5001, GainReturnHandCardEffOver);

    }

    /// <summary>
    /// Effect-end callback. In record mode it takes the oldest queued request, so requests resolve
    /// in call order. Otherwise it uses the last-stored fields and makes a card that is never added
    /// to m_curlistHandCard.
    /// </summary>
    void GainReturnHandCardEffOver()
    {
        if (Globals.Instance.m_isRecord)
        {
            if (m_listReturnCardData == null || m_listReturnCardData.Count == 0)
                return;
            ReturnCardData curReturnCardData = m_listReturnCardData[0];
            m_listReturnCardData.RemoveAt(0);

            // The new card spawns at the source transform's position and rotation. Its render
            // offset is the current hand size, which is also its future index if it joins the
            // hand.
            BaseCard curBaseCard = CreateBaseCard(curReturnCardData.m_GainReturnCardDV, m_curlistHandCard.Count,
                                               curReturnCardData.m_GainReturnTran.position,
                                               curReturnCardData.m_GainReturnTran.rotation);
            // On success the card joins both hand lists only when m_bGainReturnToHand is set. The
            // first argument to OnGainReturnHand is true only for the failed case.
            if (curReturnCardData.m_bGainReturnIsSuc)
            {
                if (curReturnCardData.m_bGainReturnToHand)
                {
                    m_curlistHandCard.Add(curBaseCard);
                    BattleData.Instance.m_enemyData.m_listHandCards.Add(curReturnCardData.m_GainReturnCardDV);
                }

                curBaseCard.OnGainReturnHand(false, curReturnCardData.m_GainReturnEventType, true, curReturnCardData.m_bGainReturnToHand);
            }
            else
            {
                curBaseCard.OnGainReturnHand(true, curReturnCardData.m_GainReturnEventType, true, true);
            }
        }
        else
        {
            // This path does not use CreateBaseCard, so it skips BakeCardTex and CheckCostBuff and
            // uses a fixed render offset of 4001.
            Quaternion _quaternion = new Quaternion(0, 0, 0, 0);
            m_objCardfab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard");
            m_objCardfab = GameObject.Instantiate(m_objCardfab, m_GainReturnTran.position, _quaternion) as GameObject;
            m_objCardfab.transform.rotation = m_GainReturnTran.rotation;
            m_objCardfab.renderer.material.renderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD;

            BaseCard objBaseCard = m_objCardfab.GetComponent<BaseCard>();
            objBaseCard.SetCardData(m_GainReturnCardDV);
            objBaseCard.SetRQOffset(4001);
            objBaseCard.ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);


            if (m_GainReturnIsSuc)
            {
                objBaseCard.OnGainReturnHand(false, m_GainReturnEventType, false);
            }
            else
            {
                objBaseCard.OnGainReturnHand(true, m_GainReturnEventType, false);
            }
        }
    }


    /// <summary>
    /// Builds hand objects from the data list in order, skipping null entries. Only the first four
    /// indices also claim a SEL_CARD_POS slot and play OnSelectShow. Returns false when there is no
    /// data.
    /// </summary>
    public bool InitCard() {
        List<CardDataVo> curlist = BattleData.Instance.m_enemyData.m_listHandCards;
        if (curlist == null || curlist.Count == 0) {
            return false;
        }

        for (int i = 0; i < curlist.Count; ++i) {
            CardDataVo objCardDataVo = curlist[i];
            if (objCardDataVo == null) {
                continue;
            }

            // The render offset is the data index i, not the hand count, so skipped nulls leave
            // gaps in the offsets.
            BaseCard objBaseCard = CreateBaseCard(objCardDataVo, i);
            m_curlistHandCard.Add(objBaseCard);

            if (SEL_CARD_POS == null || i >= SEL_CARD_POS.Length) {
                continue;
            }

            SEL_CARD_POS[i].m_nCardIndexId = objCardDataVo.m_nCardIndex;
            objBaseCard.OnSelectShow(i);
        }

        return true;
    }

    /// <summary>
    /// The four swap-phase slots. Each slot records which card index occupies it, and 0 means
    /// empty, the value InitCardMoveIn searches for.
    /// </summary>
    SelCardPosData[] SEL_CARD_POS = new SelCardPosData[]{
        new SelCardPosData(new Vector3(-2.0f, 2.5f, 13.0f)),
        new SelCardPosData(new Vector3(+2.0f, 2.5f, 13.0f)),
        new SelCardPosData(new Vector3(-2.0f, -3f, 13.0f)),
        new SelCardPosData(new Vector3(+2.0f, -3f, 13.0f))
    };

    /// <summary>
    /// Spawns at BaseCard.BORN_POS facing CARD_FACE_ROTATE.
    /// </summary>
    BaseCard CreateBaseCard(CardDataVo cardData, int renderQueueOffset, bool bIsCalcCost=true) {
        return CreateBaseCard(cardData, renderQueueOffset, BaseCard.BORN_POS, Quaternion.Euler(BaseCard.CARD_FACE_ROTATE), bIsCalcCost);
    }

    /// <summary>
    /// Loads and instantiates the card prefab, sets its render queue, data and offset, and bakes
    /// its texture. Cost buffs are applied unless bIsCalcCost is false.
    /// </summary>
    BaseCard CreateBaseCard(CardDataVo cardData, int renderQueueOffset, Vector3 initPos, Quaternion initRot, bool bIsCalcCost = true)
    {
        GameObject objCardTemp = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard");
        GameObject objCard = GameObject.Instantiate(objCardTemp, initPos, Quaternion.identity) as GameObject;
        objCard.renderer.material.renderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD;
        objCard.transform.rotation = initRot;

        BaseCard objBaseCard = objCard.GetComponent<BaseCard>();
        objBaseCard.SetCardData(cardData);
        objBaseCard.SetRQOffset(renderQueueOffset);
        objBaseCard.ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);
        objBaseCard.BakeCardTex(512, true, false);

        if (bIsCalcCost)
        {
            objBaseCard.CheckCostBuff();
        }

        return objBaseCard;
    }

    /// <summary>
    /// Recomputes each hand card's rest position and animates it back. eventType is passed to every
    /// BackToHand call, or sent directly when there is no card to carry it.
    /// </summary>
    public void TakeCardToHand(GameEvent.EventType eventType= GameEvent.EventType.None) {
        // Minimum spacing between card centres. Below it, cards overlap evenly across the full
        // width.
        float CARD_MIN_SIZE = 3.2f;

        
        float CARD_INTERVAL_LENGTH = 7.2f;
        float NEW_CARD_WIDTH = -6.0f;
        float NEW_CARD_HEIGHT_OF_EMPHASIZE = 8.0f;
        float NEW_CARD_DEPTH = 17.0f;


        float fResult = -0.0f;
        float nWidth = 10.0f;
        Bounds bounds = new Bounds();
        bounds.center = new Vector3(0, -8.75f, 17);
        bounds.size = new Vector3(20, 5, 0);
        float fDis = 19.17f;
        // The hand's left and right limits come from viewport rays at 10% height on the screen's
        // left and right edges. A ray only counts if it hits the bounds box. The hit distance
        // fResult is not used; x is taken from the point 19.17 units from the camera along the
        // normalized (direction - origin).
        if (m_curlistHandCard.Count > 0)
        {
            Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.0f, 0.1f, 0));

            Transform _tran = Camera.main.transform;
            if (bounds.IntersectRay(ray, out fResult))
            {
                Vector3 vecTemp = _tran.position + (ray.direction - ray.origin).normalized * fDis;
                NEW_CARD_WIDTH = vecTemp.x;
            }

            ray = Camera.main.ViewportPointToRay(new Vector3(1.0f, 0.1f, 0f));
            if (bounds.IntersectRay(ray, out fResult))
            {
                Vector3 vecTemp = _tran.position + (ray.direction - ray.origin).normalized * fDis;
                // The right limit is capped at x = 2.
                nWidth = vecTemp.x > 2 ? 2 : vecTemp.x;
            }

            // The span is measured before the left edge is shifted right by 1 and clamped to at
            // least -6.
            CARD_INTERVAL_LENGTH = nWidth - NEW_CARD_WIDTH;
            NEW_CARD_WIDTH += 1;
            if (NEW_CARD_WIDTH < -6.0f)
                NEW_CARD_WIDTH = -6.0f;
        }

        bool isNull = true;
        bool bIsSoundPlayed = false;
        // With an empty hand this divides by zero. As a float it gives infinity, and the loop
        // below does not run.
        float cardInterval = CARD_INTERVAL_LENGTH / m_curlistHandCard.Count;
        for (int i = 0; i < m_curlistHandCard.Count; ++i) {
            BaseCard objBaseCard = m_curlistHandCard[i];
            if (objBaseCard == null) {
                continue;
            }
            // Worked example with a left edge of -5 after the shift and a span of 8: with 4 cards
            // the interval is 2, below 3.2, so x = -5, -3, -1, 1. With 2 cards the interval is 4,
            // so the pair is centred at 3.2 spacing: -5 + (8 - 6.4)/2 = -4.2, then -1.0.
            float cardX = cardInterval < CARD_MIN_SIZE ? NEW_CARD_WIDTH + cardInterval * i : NEW_CARD_WIDTH + (CARD_INTERVAL_LENGTH - m_curlistHandCard.Count * CARD_MIN_SIZE) / 2 + CARD_MIN_SIZE * i;
            objBaseCard.m_vecRestorePos = new Vector3(cardX, NEW_CARD_HEIGHT_OF_EMPHASIZE, NEW_CARD_DEPTH);
            objBaseCard.SetRQOffset(i);
            objBaseCard.ChangeSelState();
            // The return sound plays at most once per call, for the first card whose current y
            // differs from its target y.
            if (!bIsSoundPlayed && objBaseCard.transform.position.y != objBaseCard.m_vecRestorePos.y)
            {
                Singleton<SoundManager>.Instance.PlaySFX("Custom_BackToHand");
                bIsSoundPlayed = true;
            }
            objBaseCard.BackToHand(i, m_curlistHandCard.Count - 1, eventType);
            isNull = false;
        }

        // Sends the completion event here when no card received it through BackToHand, so
        // listeners waiting on eventType still fire.
        if (isNull && eventType  != EventType.None)
        {
            EventManager.SendEvent(eventType);
        }

        if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_UPDATE_HANDSCARD_STATE);
        }

        EventManager.SendEvent(EventType.BATTLE_SHOW_HEROCARDDISPLAY, null);
    }

    /// <summary>
    /// For each kicked card, removes the first matching hand card, frees its slot and starts its
    /// move-out. The inner break makes removal during iteration safe. If no slot matches, nIndex
    /// ends at SEL_CARD_POS.Length (4) and that value is passed to OnReplaceMoveOut.
    /// </summary>
    public void InitCardMoveOut() {
        for (int i = 0; i < BattleData.Instance.m_listKickCards.Count; ++i) {
            for (int j = 0; j < m_curlistHandCard.Count; ++j) {
                BaseCard objBaseCard = m_curlistHandCard[j];
                if (objBaseCard == null) {
                    continue;
                }

                if (BattleData.Instance.m_listKickCards[i].m_nCardIndex != objBaseCard.m_cardDataVo.m_nCardIndex) {
                    continue;
                }

                //找到索引位置
                int nIndex = 0;
                for (nIndex = 0; nIndex < SEL_CARD_POS.Length; ++nIndex) {
                    if (SEL_CARD_POS[nIndex].m_nCardIndexId != objBaseCard.m_cardDataVo.m_nCardIndex) {
                        continue;
                    }

                    SEL_CARD_POS[nIndex].m_nCardIndexId = 0;
                    break;
                }

                objBaseCard.OnReplaceMoveOut(nIndex, BattleData.Instance.m_listKickCards.Count);

                m_curlistHandCard.Remove(objBaseCard);
                break;
            }
        }
    }


    /// <summary>
    /// Record-mode version of the move-out. It matches against m_listChangeNewCards rather than
    /// m_listKickCards, and it also removes the card's data from the enemy hand data list.
    /// </summary>
    public void InitCardMoveOutForRecord()
    {
        for (int i = 0; i < BattleData.Instance.m_listChangeNewCards.Count; ++i)
        {
            for (int j = 0; j < m_curlistHandCard.Count; ++j)
            {
                BaseCard objBaseCard = m_curlistHandCard[j];
                if (objBaseCard == null)
                {
                    continue;
                }

                if (BattleData.Instance.m_listChangeNewCards[i].m_nCardIndex != objBaseCard.m_cardDataVo.m_nCardIndex)
                {
                    continue;
                }

                //找到索引位置
                int nIndex = 0;
                for (nIndex = 0; nIndex < SEL_CARD_POS.Length; ++nIndex)
                {
                    if (SEL_CARD_POS[nIndex].m_nCardIndexId != objBaseCard.m_cardDataVo.m_nCardIndex)
                    {
                        continue;
                    }

                    SEL_CARD_POS[nIndex].m_nCardIndexId = 0;
                    break;
                }

                objBaseCard.OnReplaceMoveOut(nIndex, BattleData.Instance.m_listChangeNewCards.Count);

                m_curlistHandCard.Remove(objBaseCard);
                BattleData.Instance.m_enemyData.m_listHandCards.Remove(objBaseCard.m_cardDataVo);
                break;
            }
        }



        // RECORD_PLAYOVER is scheduled after 2 plus one per changed card. For example, 3 cards
        // give 5.
        TCGTimer.Timer.AddTimeListener(()=>{
            EventManager.SendEvent(GameEvent.EventType.RECORD_PLAYOVER);
        }, 2 + 1 * BattleData.Instance.m_listChangeNewCards.Count);
    }

    /// <summary>
    /// Creates each new card and puts it in the first free slot (id 0). The slots freed by the
    /// move-out functions must be cleared first. If none is free, the card joins the hand but plays
    /// no move-in.
    /// </summary>
    public void InitCardMoveIn() {
        List<CardDataVo> curlist = BattleData.Instance.m_listChangeNewCards;
        for (int i = 0; i < curlist.Count; ++i) {
            CardDataVo objCardDataVo = curlist[i];
            if (objCardDataVo == null) {
                continue;
            }

            BaseCard objBaseCard = CreateBaseCard(objCardDataVo, i);
            m_curlistHandCard.Add(objBaseCard);

            for (int j = 0; j < SEL_CARD_POS.Length; ++j) {
                if (SEL_CARD_POS[j].m_nCardIndexId != 0) {
                    continue;
                }

                SEL_CARD_POS[j].m_nCardIndexId = objCardDataVo.m_nCardIndex;
                objBaseCard.OnReplaceMoveIn(j, curlist.Count);
                break;
            }
        }
    }

    /// <summary>
    /// The parameter is overwritten with None, so every OnBorn call and the final fallback send use
    /// None whatever the caller passes. The layout refresh is deferred through the timer to
    /// TempUI_BATTLEMAINUI_SHOWSTRATEGY.
    /// </summary>
    public void AddNewHandCard(EventType eventType = GameEvent.EventType.None) {

        TCGTimer.Timer.AddTimeListener(TempUI_BATTLEMAINUI_SHOWSTRATEGY, 1);
        
        EventManager.SendEvent(EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, false, null);

        eventType = EventType.None;
        
        bool isNull = true;

        bool isNullOfNew = false;

        int nCount = 0;
        while ((BattleData.Instance.m_enemyData.m_queueNewHandCards != null) && (BattleData.Instance.m_enemyData.m_queueNewHandCards.Count > 0))
        {
            CardDataVo objCardDataVo = BattleData.Instance.m_enemyData.m_queueNewHandCards.Dequeue();
            if (objCardDataVo == null) {
                continue;
            }
            // The queue is drained completely. A new card whose m_nCardIndex is already in the
            // hand is dropped, which keeps duplicates out of both lists.
            isNull = true;
            for (int j = 0; j < m_curlistHandCard.Count; ++j)
            {
                BaseCard objBaseCardTemp = m_curlistHandCard[j];
                
                if (objBaseCardTemp == null) {
                    continue;
                }
                if (objBaseCardTemp.m_cardDataVo == null)
                {
                    continue;
                }
                if (objBaseCardTemp.m_cardDataVo.m_nCardIndex == objCardDataVo.m_nCardIndex)
                {
                    isNull = false;
                    break;
                }
            }

            if (isNull)
            {
                BaseCard objBaseCard = CreateBaseCard(objCardDataVo, m_curlistHandCard.Count);
                m_curlistHandCard.Add(objBaseCard);
                BattleData.Instance.m_enemyData.m_listHandCards.Add(objCardDataVo);

                // nCount counts only accepted cards, so the born animations are numbered 0, 1, 2…
                // with no gaps.
                objBaseCard.OnBorn(nCount, false, eventType);
                isNullOfNew = true;

                nCount++;
            }
        }

        nCount = 0;
        // Surplus cards are created with render offset 11 and born with the true flag, but never
        // enter either hand list. nCount restarts at 0 for them.
        while ((BattleData.Instance.m_enemyData.m_queueSurplusHandCards != null) && (BattleData.Instance.m_enemyData.m_queueSurplusHandCards.Count > 0))
        {
            CardDataVo objCardDataVo = BattleData.Instance.m_enemyData.m_queueSurplusHandCards.Dequeue();
            if (objCardDataVo == null) {
                continue;
            }

            BaseCard objBaseCard = CreateBaseCard(objCardDataVo, 11);
            objBaseCard.OnBorn(nCount, true, eventType);
            isNullOfNew = true;

            nCount++;
        }

        // Only when neither queue produced a card, and eventType is None by this point.
        if (!isNullOfNew)
        {
            EventManager.SendEvent(eventType);
        }
    }

    /// <summary>
    /// Creates one card. On success it joins both hand lists; otherwise it is still created and
    /// plays OnBorn with the true flag, but stays out of the hand.
    /// </summary>
    public void AddNewHandCard(CardDataVo cardDV, int nCount, EventType eventType = GameEvent.EventType.None, bool bIsSuc=true) {
        m_bIsCardTrackPlayOver = false;

        BaseCard objBaseCardTemp = CreateBaseCard(cardDV, m_curlistHandCard.Count);
        if (bIsSuc)
        {
            m_curlistHandCard.Add(objBaseCardTemp);
            BattleData.Instance.m_enemyData.m_listHandCards.Add(cardDV);
            objBaseCardTemp.OnBorn(nCount, false, eventType);
        }
        else
        {
            objBaseCardTemp.OnBorn(nCount, true, eventType);
        }
    }


    /// <summary>
    /// Same flow as the single-card AddNewHandCard, but it plays OnGain instead of OnBorn.
    /// </summary>
    public void GainHandCard(CardDataVo cardDV, int nCount, EventType eventType = GameEvent.EventType.None, bool bIsSuc = true)
    {
        m_bIsCardTrackPlayOver = false;

        BaseCard objBaseCardTemp = CreateBaseCard(cardDV, m_curlistHandCard.Count);
        if (bIsSuc)
        {
            m_curlistHandCard.Add(objBaseCardTemp);
            BattleData.Instance.m_enemyData.m_listHandCards.Add(cardDV);
            objBaseCardTemp.OnGain(nCount, false, eventType);
        }
        else
        {
            objBaseCardTemp.OnGain(nCount, true, eventType);
        }
    }

    /// <summary>
    /// Timer callback from AddNewHandCard. It lays out the hand, then fires RECORD_PLAYOVER one
    /// timer unit later.
    /// </summary>
    void TempUI_BATTLEMAINUI_SHOWSTRATEGY()
    {
        TakeCardToHand();

        TCGTimer.Timer.AddTimeListener(() =>
        {
            EventManager.SendEvent(GameEvent.EventType.RECORD_PLAYOVER);
        }, 1);
    }

    /// <summary>
    /// Removes the first data entry and the first hand object with this m_nCardIndex. The two
    /// searches are independent, so either may miss. Returns the removed card's m_nCardId, or 0 if
    /// no hand object matched. The object is only told OnLost; it is not destroyed here.
    /// </summary>
    public int LostHandCard(int nCardIndex, int nCount, EventType eventType = GameEvent.EventType.None) {
        int nCardid = 0;
        m_bIsCardTrackPlayOver = false;
        
        List<CardDataVo> curDataList = BattleData.Instance.m_enemyData.m_listHandCards;
        for (int i = 0; i < curDataList.Count; ++i)
        {
            CardDataVo objCardDataVo = curDataList[i];
            if (objCardDataVo == null)
            {
                continue;
            }

            if (objCardDataVo.m_nCardIndex != nCardIndex)
            {
                continue;
            }

            curDataList.RemoveAt(i);
                break;
        }


        for (int i = 0; i < m_curlistHandCard.Count; ++i)
        {
            BaseCard objBaseCard = m_curlistHandCard[i];
            if (objBaseCard == null)
            {
                continue;
            }

            if (objBaseCard.m_cardDataVo.m_nCardIndex != nCardIndex)
            {
                continue;
            }

            nCardid = objBaseCard.m_cardDataVo.m_nCardId;
            objBaseCard.OnLost(nCount, eventType);
            // RemoveAt(i) is followed by break, so the index shift after removal never affects the
            // loop.
            m_curlistHandCard.RemoveAt(i);

            break;
        }

        return nCardid;
    }

    /// <summary>
    /// Marks that the card track animation has finished. The add, gain and lost paths reset this
    /// flag.
    /// </summary>
    void OnCardTrackPlayOver(params object[] args) 
    {
        m_bIsCardTrackPlayOver = true;
    }

    /// <summary>
    /// Any BATTLE_CARD_ON_POS_REFRESH event relayouts the hand with no completion event.
    /// </summary>
    void OnCardRefresh(params object[] args) {
        TakeCardToHand();
    }

    /// <summary>
    /// Like LostHandCard, it removes the matching data entry and hand object by m_nCardIndex, but
    /// it destroys the card at once instead of animating it. A null _cardData throws at the first
    /// non-null data entry.
    /// </summary>
    public void DelHandCard(CardDataVo _cardData)
    {
        List<CardDataVo> curDataList = BattleData.Instance.m_enemyData.m_listHandCards;
        for (int i = 0; i < curDataList.Count; ++i)
        {
            CardDataVo objCardDataVo = curDataList[i];
            if (objCardDataVo == null)
            {
                continue;
            }

            if (_cardData.m_nCardIndex != objCardDataVo.m_nCardIndex)
            {
                continue;
            }

            curDataList.RemoveAt(i);
            break;
        }


        for (int i = 0; i < m_curlistHandCard.Count; ++i)
        {
            BaseCard objBaseCard = m_curlistHandCard[i];
            if (objBaseCard == null)
            {
                continue;
            }

            if (objBaseCard.m_cardDataVo.m_nCardIndex != _cardData.m_nCardIndex)
            {
                continue;
            }

            objBaseCard.CardDestroy();
            m_curlistHandCard.RemoveAt(i);

            break;
        }
    }

}
