/*
 * Manages the local player's hand: it turns CardDataVo entries into instantiated BaseCard objects,
 * keeps them in m_curlistHandCard alongside the hand list in BattleData, and lays them out along
 * the bottom of the camera view. During the opening selection, four fixed slots record which card
 * index sits where, so replaced cards can leave and new ones can fill the freed slots. Cards are
 * gained, returned, lost or deleted by editing the lists and starting the card's own animation.
 * Returned cards wait in a queue until their effect finishes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One selection slot: a target position plus the card index placed there, where 0 marks the slot
/// as free.
/// </summary>
public class SelCardPosData
{
    public int m_nCardIndexId;
    public Vector3 m_vecToPos;
	public SelCardPosData(Vector3 pos)
	{
		m_nCardIndexId = 0;
		m_vecToPos = pos;
	}
}

/// <summary>
/// The hero player. Many methods below edit its view list and the BattleData hand list together,
/// matching cards by m_nCardIndex.
/// </summary>
public class Hero : IPlayer
{
	/// <summary>
	/// Cleared when AddNewHandCard (given a card), GainHandCard or LostHandCard starts an
	/// animation, and set to true by OnCardTrackPlayOver.
	/// </summary>
	public bool m_bIsCardTrackPlayOver;

	/// <summary>
	/// Four selection slots in a 2x2 grid. InitCard fills them in hand order, and the replace
	/// methods free and refill them by card index.
	/// </summary>
	private SelCardPosData[] SEL_CARD_POS = { new SelCardPosData(new Vector3(-2, 2.5f, 13f)), 
											  new SelCardPosData(new Vector3(2, 2.5f, 13f)), 
											  new SelCardPosData(new Vector3(-2, -3, 13f)), 
											  new SelCardPosData(new Vector3(2, -3, 13f)) };

	/// <summary>
	/// A List of cards in hand.
	/// </summary>
	public List<BaseCard> m_curlistHandCard;

    /// <summary>
    /// A queue of cards to be regained.
    /// </summary>

    private List<ReturnCardData> m_listReturnCardData;

	/// <summary>
	/// Subscribes to the refresh and track-play-over events. OnDestroy must be called to remove
	/// them, because this plain class gets no Unity lifecycle calls.
	/// </summary>
	public Hero()
	{
		m_playerType = GameDefine.PLAYER_TYPE.HERO;
		m_curlistHandCard = new List<BaseCard>();

        m_listReturnCardData = new List<ReturnCardData>();

		EventManager.RegisterEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH, OnCardRefresh);
		EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_TRACK_PLAY_OVER, OnCardTrackPlayOver);
	}

	public void OnDestroy()
	{
		EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH, OnCardRefresh);
		EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_TRACK_PLAY_OVER, OnCardTrackPlayOver);
	}

	/// <summary>
	/// 查找手牌
	/// </summary>
	public BaseCard GetCard(CliBatHandCardData cliBHCD)
	{
		if (m_curlistHandCard == null || m_curlistHandCard.Count == 0)
		{
			return null;
		}

		for (int i = 0; i < m_curlistHandCard.Count; i ++)
		{
			BaseCard bc = m_curlistHandCard[i];
			if (bc == null || bc.m_cardDataVo == null)
			{
				continue;
			}

			// A hand card matches only when both its card id and its card index equal the request.
			if (cliBHCD.m_nCardId != bc.m_cardDataVo.m_nCardId)
			{
				continue;
			}

			if (cliBHCD.m_nCardIndex != bc.m_cardDataVo.m_nCardIndex)
			{
				continue;
			}

			return bc;
		}

		return null;
	}

	/// <summary>
	/// 查找手牌
	/// </summary>
	public BaseCard GetCard(int nCardID, bool bIsMustCanUse = false)
	{
		if (m_curlistHandCard == null || m_curlistHandCard.Count == 0)
		{
			return null;
		}

		for (int i = 0; i < m_curlistHandCard.Count; i ++)
		{
			BaseCard bc = m_curlistHandCard[i];
			if (bc == null || bc.m_cardDataVo == null)
			{
				continue;
			}

			// An id of 0 matches any card, so GetCard(0, true) returns the first card that can
			// move.
			if (nCardID != 0 && nCardID != bc.m_cardDataVo.m_nCardId)
			{
				continue;
			}

			if (bIsMustCanUse && !bc.m_bIsCanMove)
			{
				continue;
			}

			return bc;
		}

		return null;
	}

	/// <summary>
	/// 查找抽到手牌
	/// </summary>
	public bool InitCard()
	{
		// Builds a BaseCard for each entry already in the BattleData hand; the data list itself is
		// not changed.
		List<CardDataVo> listHand = BattleData.Instance.m_heroData.m_listHandCards;
		if (listHand == null || listHand.Count == 0)
		{
			return false;
		}

		for(int i = 0; i < listHand.Count; ++i)
		{
			CardDataVo vo = listHand[i];
			if(vo != null)
			{
				// The hand position i also serves as the card's render queue offset.
				BaseCard bc = CreateBaseCard(vo, i);
				m_curlistHandCard.Add(bc);

				if (SEL_CARD_POS != null)
				{
					// Only the first four cards get a selection slot and OnSelectShow; any later
					// card is created and held in the hand without a slot.
					if (i < SEL_CARD_POS.Length)
					{
						SEL_CARD_POS[i].m_nCardIndexId = vo.m_nCardIndex;
						bc.OnSelectShow(i);
					}
				}
			}
		}

		return true;
	}

	/// <summary>
	/// 刷新选卡(移出)
	/// </summary>
	public void InitCardMoveOut()
	{
		// For each kicked card, finds its BaseCard by card index, frees the slot it held, starts
		// its move-out and drops it from the hand.
		for (int i = 0; i < BattleData.Instance.m_listKickCards.Count; i ++)
		{
			for (int j = 0; j < m_curlistHandCard.Count; j ++)
			{
				BaseCard bcTmp = m_curlistHandCard[j];
				if (bcTmp == null)
				{
					continue;
				}

                if (BattleData.Instance.m_listKickCards[i].m_nCardIndex != bcTmp.m_cardDataVo.m_nCardIndex)
				{
					continue;
				}

				int nTmpIndex = 0;
				// If no slot holds the index, the loop ends with nTmpIndex equal to the slot
				// count, and that value is passed to OnReplaceMoveOut.
				for (nTmpIndex = 0; nTmpIndex < SEL_CARD_POS.Length; nTmpIndex ++)
				{
					if (SEL_CARD_POS[nTmpIndex].m_nCardIndexId != bcTmp.m_cardDataVo.m_nCardIndex)
					{
						continue;
					}

					SEL_CARD_POS[nTmpIndex].m_nCardIndexId = 0;
					break;
				}

				bcTmp.OnReplaceMoveOut(nTmpIndex, BattleData.Instance.m_listKickCards.Count);
				// The removal inside the inner loop is followed by break, so the shifted indices
				// are never read again for this kicked card.
				m_curlistHandCard.Remove(bcTmp);

				break;
			}
		}
	}

	/// <summary>
	/// 刷新选卡(移出)
	/// </summary>
	public void InitCardMoveOutForRecord()
	{
		// Same removal as InitCardMoveOut, but cards are matched against m_listChangeNewCards
		// instead of m_listKickCards.
		for (int i = 0; i < BattleData.Instance.m_listChangeNewCards.Count; i ++)
		{
			for (int j = 0; j < m_curlistHandCard.Count; j ++)
			{
				BaseCard bcTmp = m_curlistHandCard[j];
				if (bcTmp == null)
				{
					continue;
				}

				if (BattleData.Instance.m_listChangeNewCards[i].m_nCardIndex != bcTmp.m_cardDataVo.m_nCardIndex)
				{
					continue;
				}

				int nTmpIndex = 0;
				for (nTmpIndex = 0; nTmpIndex < SEL_CARD_POS.Length; nTmpIndex ++)
				{
					if (SEL_CARD_POS[nTmpIndex].m_nCardIndexId != bcTmp.m_cardDataVo.m_nCardIndex)
					{
						continue;
					}

					SEL_CARD_POS[nTmpIndex].m_nCardIndexId = 0;
					break;
				}
				
				bcTmp.OnReplaceMoveOut(nTmpIndex, BattleData.Instance.m_listChangeNewCards.Count);
				m_curlistHandCard.Remove(bcTmp);
				
				break;
			}
		}

        // RECORD_PLAYOVER is sent after 2 plus 1 per changed card; for example, 3 cards give a
        // delay of 5.0.
        TCGTimer.Timer.AddTimeListener(() =>
		                               {
		        	EventManager.SendEvent(GameEvent.EventType.RECORD_PLAYOVER);
		        },
		                               2.0f + 1.0f * BattleData.Instance.m_listChangeNewCards.Count,
		                               TCGTimer.TimerListerType.NULL);

	}

	/// <summary>
	/// 刷新选卡(移入)
	/// </summary>
	public void InitCardMoveIn()
	{
		// Each new card joins the hand and takes the first slot whose index is 0. Its render
		// offset is its position in the change list.
		List<CardDataVo> listHand = BattleData.Instance.m_listChangeNewCards;
		for(int i = 0; i < listHand.Count; ++i)
		{
			CardDataVo vo = listHand[i];
			if (vo == null)
			{
				continue;
			}

			BaseCard bc = CreateBaseCard(vo, i);
			m_curlistHandCard.Add(bc);

            // If every slot is occupied, the card stays in the hand but OnReplaceMoveIn is not
            // called.
            for (int j = 0; j < SEL_CARD_POS.Length; j ++)
            {
                if (SEL_CARD_POS[j].m_nCardIndexId != 0)
                {
                    continue;
                }

                SEL_CARD_POS[j].m_nCardIndexId = vo.m_nCardIndex;
                bc.OnReplaceMoveIn(j, listHand.Count);
				break;
			}
		}
	}

    /// <summary>
    /// 卡牌调整回调
    /// </summary>

    private void OnCardRefresh(object[] args)
    {
        // A refresh event re-lays out the whole hand and requests no follow-up event.
        TakeCardToHand();
    }

    /// <summary>
    /// Take cards to hand.
    /// </summary>

    public void TakeCardToHand(GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        // w is the widest spacing one card may get; h and z 17 fix the hand row.
        float w = 3.2f; // max card span
        float totalW = 7.2f; //  spawnwidth
        float h = -8.75f; // hand height
        bool bIsTobroadCast = true;

		// These edges are fallbacks used when a camera ray misses the plane; totalW is recomputed
		// from them whenever the hand has cards.
		float widthStart = -3.6f; // widthStart = camera border to world space x coordinate
		float widthEnd = 10.0f; // widthEnd = camera border to world space x coordinate
		
		Bounds plane = new Bounds();
		plane.center = new Vector3(0, h, 17);
		plane.size = new Vector3(20, 5, 0);
		
		float distance = 19.17f; // z 3 + ray
		if (m_curlistHandCard.Count > 0)
		{
			float enter = 0.0f;
			// A ray through the viewport's left side, 10% up, gives the left edge. Its x is used
			// only if the ray hits the hand plane's bounds.
			Ray rayTmp = Camera.main.ViewportPointToRay(new Vector3(0, 0.1f));
			Transform tranTmp = Camera.main.transform;
			if (plane.IntersectRay(rayTmp, out enter))
			{
				Vector3 point = tranTmp.position + (rayTmp.direction - rayTmp.origin).normalized * distance;
				widthStart = point.x;
			}
			
			rayTmp = Camera.main.ViewportPointToRay(new Vector3(1, 0.1f));
			if (plane.IntersectRay(rayTmp, out enter))
			{
				Vector3 point = tranTmp.position + (rayTmp.direction - rayTmp.origin).normalized * distance;
				// The right edge is capped at x 4.5.
				widthEnd = point.x > 4.5f ? 4.5f : point.x;
			}
			
			totalW = widthEnd - widthStart;
			
			// first card center at 0.1 viewport right border(default - 1)
			widthStart += 1.65f;
			
			// The start is shifted by 1.65 only after totalW is fixed, so the span keeps the full
			// edge-to-edge width. The start is then kept no further left than -3.6.
			if (widthStart < -3.6f)
			{
				widthStart = -3.6f;
			}
		}

		bool bIsPlaySound = false;
		// Gives equal spacing per card; with zero cards the loop below does not run.
		float deltaW = totalW / m_curlistHandCard.Count;
        for (int i = 0; i < m_curlistHandCard.Count; i++)
        {
            var card = m_curlistHandCard[i];
            if (card != null)
            {
                // When the even spacing is tighter than w, cards sit deltaW apart from widthStart.
                // Otherwise they sit w apart, centred in totalW. For example, totalW 7.2 with 4
                // cards gives deltaW 1.8 and offsets 0, 1.8, 3.6 and 5.4; with 2 cards deltaW is
                // 3.6, at least 3.2, so the offsets are 0.4 and 3.6.
                float l = deltaW < w ? widthStart + deltaW * i : widthStart + (totalW - m_curlistHandCard.Count * w) / 2 + w * i;
                card.m_vecRestorePos = new Vector3(l, h, 17);
                card.SetRQOffset(i);
                card.ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);
                
                // The return sound plays at most once per layout, for the first card not already
                // at the hand's height.
                if (!bIsPlaySound)
                {
                	if (card.transform.position.y != card.m_vecRestorePos.y)
                	{	
						// play SE
                		Singleton<SoundManager>.Instance.PlaySFX("Custom_BackToHand");
                		bIsPlaySound = true;
                	}
                }
                
                // Each card gets the event type and its place among the cards. bIsTobroadCast
                // clears once any card receives the event, so the event is then not sent here.
                card.BackToHand(i, m_curlistHandCard.Count - 1, eventType);
                bIsTobroadCast = false;
            }
        }

        // When there are no cards to carry a requested event, the event is sent directly.
        if (bIsTobroadCast && eventType != GameEvent.EventType.None)
        {
            EventManager.SendEvent(eventType);
        }

		// In the embattle status the cards' playable state is refreshed after the layout.
		if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE)
		{
			EventManager.SendEvent(GameEvent.EventType.BATTLE_UPDATE_HANDSCARD_STATE);
		}
		
		EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_HEROCARDDISPLAY, null);
    }

	/// <summary>
	/// Temps create a UI_BATTLEMAINUI_SHOWSTRATEGY's event.
	/// </summary>
	private void TempUI_BATTLEMAINUI_SHOWSTRATEGY()
	{
		EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTRATEGY);
	}

    /// <summary>
    /// Adds the new hand card.
    /// </summary>
    public void AddNewHandCard(GameEvent.EventType eventType = GameEvent.EventType.None)
    {
		#region Temps create a UI_BATTLEMAINUI_SHOWSTRATEGY's event.
		// The strategy UI event fires on a timer with a delay of 2, regardless of the cards added
		// below.
		TCGTimer.Timer.AddTimeListener(TempUI_BATTLEMAINUI_SHOWSTRATEGY,2,TCGTimer.TimerListerType.NULL);
		#endregion

		EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new object[] {false, null});

        CardDataVo card;
        eventType = GameEvent.EventType.None;
        bool isNewCard = false;
        bool isTobroadCast = false;
        int tmpIndex = 0;

        // Drains the new-card queue. A card whose index is already in the hand is dequeued and
        // dropped.
        while (BattleData.Instance.m_heroData.m_queueNewHandCards != null && BattleData.Instance.m_heroData.m_queueNewHandCards.Count > 0)
        {
            card = BattleData.Instance.m_heroData.m_queueNewHandCards.Dequeue();
            if (card == null)
            {
                continue;
            }

            //查看有没有map里的卡牌
            isNewCard = true;
            for (int i = 0; i < m_curlistHandCard.Count; i ++)
            {
                var card1 = m_curlistHandCard[i];
                if (card1 == null)
                {
                    continue;
                }

                if (card1.m_cardDataVo == null)
                {
                    continue;
                }

                if (card1.m_cardDataVo.m_nCardIndex == card.m_nCardIndex)
                {
                    isNewCard = false;
                    break;
                }
            }

            if (isNewCard)
            {
                // create a clone of the card, and adds it to handcards.
                var newCard = CreateBaseCard(card, m_curlistHandCard.Count);
                m_curlistHandCard.Add(newCard);

                // adds the card to hand cards.
                BattleData.Instance.m_heroData.m_listHandCards.Add(card);

                // display the new card.
                newCard.OnBorn(tmpIndex, false, GameEvent.EventType.None);
                isTobroadCast = true;

                tmpIndex ++;
            }
        }

        tmpIndex = 0;
        // Surplus cards are created and shown with OnBorn's true flag, the same flag the failed
        // branch of the other AddNewHandCard passes. They are kept in neither hand list, and each
        // uses render offset 11.
        while (BattleData.Instance.m_heroData.m_queueSurplusHandCards != null && BattleData.Instance.m_heroData.m_queueSurplusHandCards.Count > 0)
        {
            card = BattleData.Instance.m_heroData.m_queueSurplusHandCards.Dequeue();
            if (card == null)
            {
                continue;
            }

            var newCard = CreateBaseCard(card, 11);
            newCard.OnBorn(tmpIndex, true, eventType);
            isTobroadCast = true;

            tmpIndex ++;
        }

        // When neither queue produced a card, the event is sent directly.
        if (!isTobroadCast)
        {
            EventManager.SendEvent(eventType);
        }
    }

    /// <summary>
    /// Adds the new hand card.
    /// </summary>
    public void AddNewHandCard(CardDataVo cardDV, int nCount, GameEvent.EventType eventType = GameEvent.EventType.None, bool bIsSuc = true)
    {
		// With bIsSuc, the card joins both hand lists before its OnBorn animation. Otherwise it is
		// created and animated with the true flag but never stored.
		m_bIsCardTrackPlayOver = false;

        var newCard = CreateBaseCard(cardDV, m_curlistHandCard.Count);
        if (bIsSuc)
        {
            // display the new card.
            m_curlistHandCard.Add(newCard);
            BattleData.Instance.m_heroData.m_listHandCards.Add(cardDV);
            newCard.OnBorn(nCount, false, eventType);
        }
        else
        {
            newCard.OnBorn(nCount, true, eventType);
        }
    }

	/// <summary>
	/// Gains the hand card.
	/// </summary>
	public void GainHandCard(CardDataVo cardDV, int nCount, GameEvent.EventType eventType = GameEvent.EventType.None, bool bIsSuc = true)
	{
		// Same as AddNewHandCard given a card, but the animation runs through OnGain.
		m_bIsCardTrackPlayOver = false;
		
		var newCard = CreateBaseCard(cardDV, m_curlistHandCard.Count);
		if (bIsSuc)
		{
			// display the new card.
			m_curlistHandCard.Add(newCard);
			BattleData.Instance.m_heroData.m_listHandCards.Add(cardDV);
			newCard.OnGain(nCount, false, eventType);
		}
		else
		{
			newCard.OnGain(nCount, true, eventType);
		}
	}

    /// <summary>
    /// Gains the return hand card.
    /// </summary>
    public void GainReturnHandCard(CardDataVo cardDV, Transform transform, GameEvent.EventType eventType = GameEvent.EventType.None, bool bIsSuc = true, bool bIsToHand = true)
    {
        // ReturnCardData is filled field by field without new, which C# allows for a struct once
        // every field is assigned. A copy is then queued for the effect callback.
        ReturnCardData returnData;

        returnData.m_GainReturnCardDV  = cardDV;              
        returnData.m_GainReturnTran    = transform;           
        returnData.m_GainReturnEventType = eventType;        
        returnData.m_bGainReturnIsSuc  = bIsSuc;              
        returnData.m_bGainReturnToHand = bIsToHand;

        m_listReturnCardData.Add(returnData);

        // The card is created only when this effect calls back. The callback takes the oldest
        // queued entry, so entries pair with finished effects in the order they were queued.
        EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_CALLBACK_STEP2, transform.position, (int)GameDefine.RENDERQUEUE.RENDERQUEUE_EFFECT_FRONT, GainReturnHandCardEffOver);

    }

    /// <summary>
    /// Gains the return hand card effect is over.
    /// </summary>
    private void GainReturnHandCardEffOver()
    {
        if (m_listReturnCardData == null || m_listReturnCardData.Count == 0)
        {
            return ;
        }

        ReturnCardData returnData = m_listReturnCardData[0];

        m_listReturnCardData.RemoveAt(0);

        // The new card spawns at the stored transform's position and rotation as read when the
        // effect ends, not when the entry was queued.
        var newCard = CreateBaseCard(returnData.m_GainReturnCardDV, m_curlistHandCard.Count, returnData.m_GainReturnTran.position, returnData.m_GainReturnTran.rotation);

        if (returnData.m_bGainReturnIsSuc)
        {
            // With bIsToHand false, a successful return still plays, but the card joins neither
            // hand list.
            if (returnData.m_bGainReturnToHand)
            {
                BattleData.Instance.m_heroData.m_listHandCards.Add(returnData.m_GainReturnCardDV);
                m_curlistHandCard.Add(newCard);
            }

            newCard.OnGainReturnHand(false, returnData.m_GainReturnEventType, true, returnData.m_bGainReturnToHand);
        }
        else
        {
            newCard.OnGainReturnHand(true, returnData.m_GainReturnEventType);
        }
    }

    /// <summary>
    /// Adds the new hand card at once.
    /// </summary>
	public void AddNewCardAtOnce(CardDataVo _cardData, bool bIsAdd = true, bool bIsCalcCost = false)
	{
        // Places the card straight into the hand with no animation. bIsAdd false leaves the data
        // list unchanged, and cost buffs are checked only when bIsCalcCost is true.
        if (bIsAdd)
        {
            BattleData.Instance.m_heroData.m_listHandCards.Add(_cardData);
        }

        var newCard = CreateBaseCard(_cardData, m_curlistHandCard.Count, bIsCalcCost);
        m_curlistHandCard.Add(newCard);
	}

	/// <summary>
	/// Dels the hand card.
	/// </summary>
	public void DelHandCard(CardDataVo _cardData)
	{
        // Removes the first data entry with a matching index, then destroys and removes the
        // matching BaseCard. Each list is searched on its own, so a card missing from one is still
        // removed from the other.
        List<CardDataVo> cards = BattleData.Instance.m_heroData.m_listHandCards;

		for (int i = 0; i < cards.Count; i ++)
        {
			CardDataVo card = cards[i];
            if (card == null)
            {
                continue;
            }

            if (_cardData.m_nCardIndex != card.m_nCardIndex)
            {
                continue;
            }

            cards.RemoveAt(i);

            break;
        }

        for (int i = 0; i < m_curlistHandCard.Count; i ++)
        {
            var card = m_curlistHandCard[i];
            if (card == null)
            {
                continue;
            }

			if (card.m_cardDataVo.m_nCardIndex != _cardData.m_nCardIndex)
            {
                continue;
            }

            card.CardDestroy();
			m_curlistHandCard.RemoveAt(i);

            break;
        }
	}
		
	/// <summary>
    /// Losts the hand card.
	/// </summary>
	public int LostHandCard(int nCardIndex, int nCount, GameEvent.EventType eventType = GameEvent.EventType.None)
    {
		// Returns the card id of the removed BaseCard, or 0 when no hand card has that index. The
		// data entry is removed either way.
		int nCardId = 0;
		m_bIsCardTrackPlayOver = false;

		List<CardDataVo> listHand = BattleData.Instance.m_heroData.m_listHandCards;
		for(int i = 0; i < listHand.Count; ++i)
		{
			CardDataVo vo = listHand[i];
			if(vo == null)
			{
				continue;
			}
			
			if (vo.m_nCardIndex != nCardIndex)
			{
				continue;
			}
			
			listHand.RemoveAt(i);
			
			break;
		}

        for (int i = 0; i < m_curlistHandCard.Count; i ++)
        {
            var bc = m_curlistHandCard[i];
            if (bc == null)
            {
                continue;
            }

			if (bc.m_cardDataVo.m_nCardIndex != nCardIndex)
            {
                continue;
            }

			nCardId = bc.m_cardDataVo.m_nCardId;

			// OnLost receives the BaseCard before the list drops its reference to it.
			bc.OnLost(nCount, eventType);
            m_curlistHandCard.RemoveAt(i);

            break;
        }

		return nCardId;
    }

	private void OnCardTrackPlayOver(object[] args)
	{
		m_bIsCardTrackPlayOver = true;
	}

	public bool UpdateHandsCardState(bool bIsBatGridFull)
	{
		// A card is marked movable only if the battle grid is not full, current mana covers its
		// last cost and an effective target exists. The result is true if any card qualifies.
		bool bIsCanMove = false;

		for (int i = 0; i < m_curlistHandCard.Count; i ++)
		{
			BaseCard bcTmp = m_curlistHandCard[i];
			if (bcTmp == null)
			{
				continue;
			}

			if (!bIsBatGridFull && BattleData.Instance.m_heroData.m_nCurMana >= bcTmp.m_nLastCost
                && BattleMain.Instance.IsHaveEffectiveTarget(bcTmp.m_cardDataVo.m_cardInfo))
			{
				bcTmp.ChangeSelState(BaseCard.CARD_SEL_STATE.CAN_MOVE);
				bIsCanMove = true;
			}
			else
			{
				bcTmp.ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);
			}
		}
		
		return bIsCanMove;
	}

    /// <summary>
    /// Creates the base card.
    /// </summary>
    /// <returns>The base card.</returns>
	/// <param name="renderQueueOffset">the new card's renderQueueOffset</param>
    private BaseCard CreateBaseCard(CardDataVo cardData, int renderQueueOffset, bool bIsCalcCost = true)
    {
        // Cards created without a position start at BaseCard.BORN_POS, facing CARD_FACE_ROTATE.
        return CreateBaseCard(cardData, renderQueueOffset, BaseCard.BORN_POS, Quaternion.Euler(BaseCard.CARD_FACE_ROTATE), bIsCalcCost);
    }  
		
    /// <summary>
    /// Creates the base card.
    /// </summary>
	private BaseCard CreateBaseCard(CardDataVo cardData, int renderQueueOffset, Vector3 initPos, Quaternion initRot, bool bIsCalcCost = true)
	{
        GameObject cInst = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard");
		// The card is instantiated with identity rotation and turned to initRot after its render
		// queue is set.
		var inst = UnityEngine.Object.Instantiate(cInst, initPos, Quaternion.identity) as GameObject ;
	
		// set material and rotation
		inst.renderer.material.renderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD;
		inst.transform.rotation = initRot;
	
		var bc = inst.GetComponent<BaseCard>();
		bc.SetCardData(cardData);
		bc.SetRQOffset(renderQueueOffset);
		bc.ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);

        // The card texture is baked only after SetCardData and the render offset have been
        // applied.
        bc.BakeCardTex(512, true, false);

        // Cost buffs are checked only when bIsCalcCost is true. That is the default for every
        // caller except AddNewCardAtOnce, which passes its own flag.
        if (bIsCalcCost)
        {
            bc.CheckCostBuff();
        }

		return bc;
	}
}
