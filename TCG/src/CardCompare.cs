/*
 * Comparers that give card lists a repeatable sort order. Three of them defer to
 * TCGCardCompare.CardCompare and break ties by card ID; the deck and ID variants first look up
 * each CardInfo in StaticData.ms_cardConfigDic. CardInGroupComparer applies its own order of cost,
 * rarity, alignment and ID.
 */
using System;               
using System.Collections.Generic;

/// <summary>
/// 卡比较
/// </summary>
public class GroupCardsComparerForDeck : IComparer<TCG.DeckCardData>
{
    /// <summary>
    /// 构造
    /// </summary>
    public GroupCardsComparerForDeck()
    {
    }

    public int Compare(TCG.DeckCardData data1 , TCG.DeckCardData data2)
    {
        // The dictionary indexer throws KeyNotFoundException when a card ID has no config entry,
        // so every ID being sorted must exist in the card table.
        CardInfo card1 = StaticData.ms_cardConfigDic[data1.cardId.Value];
        CardInfo card2 = StaticData.ms_cardConfigDic[data2.cardId.Value];

        int result = TCGCardCompare.CardCompare.Compare(card1, card2);
        if (result != 0)
        {
            return result;
        }
        else
        {
            // The ID tie-break stops two different cards from comparing equal, so List.Sort, which
            // is unstable, still returns the same order every time.
            return card1.nID.CompareTo(card2.nID);
        }
    }
}

public class GroupCardsComparer : IComparer<int>
{
    /// <summary>
    /// 构造
    /// </summary>
    public GroupCardsComparer()
    {
    }

    public int Compare(int id1, int id2)
    {
        CardInfo card1 = StaticData.ms_cardConfigDic[id1];
        CardInfo card2 = StaticData.ms_cardConfigDic[id2];

        int result = TCGCardCompare.CardCompare.Compare(card1, card2);
        if (result != 0)
        {
            return result;
        }
        else
        {
            return card1.nID.CompareTo(card2.nID);
        }
    }
}

/// <summary>
/// 所有卡简单排序
/// </summary>
public class AllCardsComparer : IComparer<CardInfo>
{
    /// <summary>
    /// 构造
    /// </summary>
    public AllCardsComparer()
    {
    }

    public int Compare(CardInfo x, CardInfo y)
    {
        int result = TCGCardCompare.CardCompare.Compare(x, y);
        if (result != 0)
        {
            return result;
        }
        else
        {
            return x.nID.CompareTo(y.nID);
        }
    }
}

/// <summary>
/// 卡排序
/// </summary>
public class CardInGroupComparer : IComparer<CardInGroupData>
{
    /// <summary>
    /// 构造
    /// </summary>
    public CardInGroupComparer()
    {
    }

    public int Compare(CardInGroupData x, CardInGroupData y)
    {
        // Order is cost ascending, then rarity descending, then alignment and ID ascending. For
        // two cost-3 cards with rarity 5 and rarity 2, the rarity-5 card comes first.
        int CX = x.m_cardInfo.nCost;
        int CY = y.m_cardInfo.nCost;
        if (CX != CY)
        {
            return new System.Collections.CaseInsensitiveComparer().Compare(CX, CY);
        }
        else
        {
            int RX = x.m_cardInfo.nRare;
            int RY = y.m_cardInfo.nRare;
            if (RX != RY)
            {
                 // The arguments are swapped here so that higher rarity sorts first.
                 return new System.Collections.CaseInsensitiveComparer().Compare(RY, RX);
            }
            else
            {
                int AX = x.m_cardInfo.nAlignment;
                int AY = y.m_cardInfo.nAlignment;
                if (AX != AY)
                {
                   return new System.Collections.CaseInsensitiveComparer().Compare(AX, AY);
                }
                else
                {
                    int IX = x.m_cardInfo.nID;
                    int IY = y.m_cardInfo.nID;
                    return new System.Collections.CaseInsensitiveComparer().Compare(IX, IY);
                }
            }
        }
    }
}
