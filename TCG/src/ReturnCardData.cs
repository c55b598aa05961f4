/*
 * Bundles a card, its transform, an event type, and success and to-hand flags.
 */
using UnityEngine;

public struct ReturnCardData
{
  public CardDataVo m_GainReturnCardDV;
  public Transform m_GainReturnTran;
  public GameEvent.EventType m_GainReturnEventType;
  public bool m_bGainReturnIsSuc;
  public bool m_bGainReturnToHand;
}
