using System.Collections.Generic;

/// <summary>
/// 用户卡牌组数据
/// </summary>
public class UserCardGroupData
{
    /// <summary>
    /// 用户默认卡组对象
    /// </summary>
    public GroupListData teamgrouplistinfo;
    /// <summary>
    /// 卡牌背包数据,K=KeyId,V=卡牌数量
    /// </summary>
    public Dictionary<int, int> owncardinfo = new Dictionary<int, int>();
    /// <summary>
    /// 用户卡组数据
    /// </summary>
    public List<GroupListData> grouplistinfo = new List<GroupListData>();
 
    public UserCardGroupData()
    {

    }
    /// <summary>
    /// Total copies across all card IDs. For example {101:2, 205:3} gives 5. It is recomputed on
    /// every read.
    /// </summary>
    public int CardCound
    {
        get
        {
            int count = 0;
            foreach (KeyValuePair<int, int> pair in owncardinfo)
            {
                count += pair.Value;
            }
            return count;
        }
    }
    /// <summary>
    /// An unknown card ID returns 0, not an error.
    /// </summary>
    public int GetCardNum(int cardId)
    {
        if (owncardinfo.ContainsKey(cardId))
        {
            return owncardinfo[cardId];
        }
        return 0;
    }
    /// <summary>
    /// The server's card list (S2C_OWN_CARD_INFO): bInit set replaces the whole collection, else
    /// the cards listed take their new counts.
    /// </summary>
    public void Process(teltaRix.S2C_OwnCardInfo info)
    {
        if (info.bInit != 0)
        {
            owncardinfo.Clear();
        }
        foreach (teltaRix.CardInfo card in info.cardList)
        {
            owncardinfo[card.cardId] = card.num;
        }
    }
    /// <summary>
    /// The server's decks (S2C_GROUP_CARD_INFO), every deck the player holds.
    /// </summary>
    public void Process(teltaRix.S2C_GroupCardInfo info)
    {
        grouplistinfo.Clear();
        foreach (teltaRix.GroupCardInfo deck in info.groupCardInfo)
        {
            Dictionary<int, int> cards = new Dictionary<int, int>();
            foreach (teltaRix.CardInfo card in deck.cardList)
            {
                cards[card.cardId] = card.num;
            }
            grouplistinfo.Add(new GroupListData(deck.cardIndex, deck.name, deck.jobId, deck.equipList, cards));
        }
    }
    /// <summary>
    /// teamgrouplistinfo is not reset here.
    /// </summary>
    public void Clear()
    {
        owncardinfo.Clear();
        grouplistinfo.Clear();
    }
}
