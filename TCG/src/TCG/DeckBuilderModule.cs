/*
 * Builds and edits the deck that is being built, and proposes replacement cards for one card in
 * it. DeckDetailData holds the deck as a list of DeckCardData entries, where each card id can have
 * one entry for owned copies and one for copies the player lacks. AddCard, RemoveCard and the
 * trimming step change these entries and then re-sort the list. CardReplaceData must first have
 * SetHeroCardReplace build its per-cost buckets of the player's cards for a hero. SetReplaceData
 * then reads the current DeckDetailData from the global repository and fills two replacement
 * lists, each sized to cover the replaced entry's count.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TCG
{
    /// <summary>
    /// 当前卡组详细模型
    /// </summary>
    public class DeckDetailData : DataContainer
    {
        /// <summary>
        /// Declaration order gives CardGroup the value 0 and Arena the value 1, as the deckType
        /// field expects.
        /// </summary>
        public enum DeckType
        {
            CardGroup,//卡组卡组
            Arena,//竞技场卡组
            GuildShare,//公会分享卡组
			DeckShare,//分享卡组
        }

        [InjectData]
        public ListDataHandler<DeckCardData> cardList;
        [InjectData]
        public ListDataHandler<int> equips;
        [InjectData]
        public StrDataHandler groupCardName;
        [InjectData]
        public NumDataHandler<int> heroId;//卡组英雄id
        [InjectData]
        public NumDataHandler<int> deckIndex;//卡组编号
        [InjectData]
        public NumDataHandler<int> deckType;//卡组类型（0卡组1竞技场）

        public DeckDetailData()
        {
            
        }
    
        /// <summary>
        /// Puts fresh empty lists in the handlers rather than clearing the old ones, so a list that
        /// was read earlier is not emptied by this call.
        /// </summary>
        public void Clear()
        {
            cardList.Value = new List<DeckCardData>();
            equips.Value = new List<int>();
            groupCardName.Value = string.Empty;
            heroId.Value = 0;
            deckIndex.Value = 0;
            deckType.Value = 0;            
        }

        /// <summary>
        /// Returns the first entry in list order whose id matches and whose owned flag equals
        /// bIsHave, or null. An id of 0 matches any card, so GetDeckCardData(0, false) returns the
        /// first entry for missing copies.
        /// </summary>
        public DeckCardData GetDeckCardData(int nCardID,bool bIsHave = true)
        {
            if (cardList.Value == null)
            {
                return null;
            }

            for (int i = 0; i < cardList.Value.Count; i++ )
            {
                DeckCardData tempData = cardList.Value.ElementAt(i);
                // A card id of 0 acts as a wildcard here, so only the owned flag decides the
                // match.
                if (tempData.cardId.Value == nCardID || nCardID == 0)//如果等于0说明是找到最近的那个节点
                {
                    if (tempData.isHave.Value == bIsHave)
                    {
                        return tempData;                       
                    }
                }
            }

            return null;
        }

        //获取卡组里所拥有的卡牌数量
        public int GetCardNum(bool bOnlyHave = true)
        {
            if (cardList.Value == null)
            {
                return 0;
            }

            int num = 0;
            for (int i = 0; i < cardList.Value.Count; i++)
            {
                DeckCardData tempData = cardList.Value.ElementAt(i);
                if (!bOnlyHave || (bOnlyHave && tempData.isHave.Value))
                {
                    num += tempData.num.Value;
                }

            }

            return num;
        }

        /// <summary>
        /// 添加卡牌入卡组(先添加已有,不足的添加不用的)
        /// </summary>
        /// <param name="nCardID"></param>
        public void AddCard(int nCardID,int nOwnNum,int nNeedNum)
        {

            if (cardList.Value == null)
            {
                return;
            }

            if (nOwnNum - nNeedNum > 0)
            {
                this.AddCard(nCardID, true, nNeedNum);
            }
            else
            {
                if (nNeedNum - nOwnNum > 0)
                {
                    this.AddCard(nCardID, false, nNeedNum - nOwnNum);
                }

                if (nOwnNum > 0)
                {
                    this.AddCard(nCardID, true, nOwnNum);
                }
            }

            
        }

        /// <summary>
        /// 添加卡牌入卡组
        /// </summary>
        /// <param name="nCardID"></param>
        public void AddCard(int nCardID,bool bIsHave = true,int nNum = 1)
        {
            if (cardList.Value == null)
            {
                return;
            }
        
            DeckCardData findNodeData = this.GetDeckCardData(nCardID, bIsHave);
            if (findNodeData != null)
            {
                findNodeData.num.Value += nNum;
            }
            else
            {
                findNodeData = new DeckCardData(nCardID, nNum, bIsHave);
                cardList.Value.Add(findNodeData);
            }

            CheckCardNumLimit();
            cardList.Value.Sort(new GroupCardsComparerForDeck()); 
        }

        /// <summary>
        /// 从卡组删除卡牌
        /// </summary>
        /// <param name="nCardID"></param>
        public void RemoveCard(int nCardID, bool bIsHave = true)
        {
            if (cardList.Value == null)
            {
                return;
            }
            DeckCardData findNodeData = this.GetDeckCardData(nCardID, bIsHave);
            if (findNodeData != null)
            {
                findNodeData.num.Value--;
                if (findNodeData.num.Value <= 0)
                {
                    cardList.Value.Remove(findNodeData);
                }
            }

            cardList.Value.Sort(new GroupCardsComparerForDeck()); 
        }

        //检查卡牌数量上限
        private void CheckCardNumLimit()
        {
            int nMaxCardNum = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX);
            while (this.GetCardNum(false) > nMaxCardNum)
            {
                bool bTrimmed = false;
                for (int idx = 0; idx < cardList.Value.Count; idx++)
                {
                    DeckCardData tempData = cardList.Value.ElementAt(idx);
                    if (!tempData.isHave.Value)
                    {
                        tempData.num.Value--;

                        if (tempData.num.Value <= 0)
                        {
                            cardList.Value.Remove(tempData);
                        }
                        // The break is needed because the entry may just have been removed from
                        // the list being iterated. A new pass then recounts from the start.
                        bTrimmed = true;
                        break;
                    }
                }

                if (!bTrimmed)
                {
                    break;
                }
            }
        }

    }

    /// <summary>
    /// 当前卡组替换模型(从模型内找出最佳替换列表)
    /// </summary>
    public class CardReplaceData : DataContainer
    {
        //被替换的卡组数据
        [InjectData]
        public ListDataHandler<DeckCardData> beReplaceCardList;

        //替换的卡组数据
        [InjectData]
        public ListDataHandler<DeckCardData> replaceCardList1;
        /// <summary>
        /// Second replacement list. It is filled only after the first list has reached the replaced
        /// entry's count.
        /// </summary>
        [InjectData]
        public ListDataHandler<DeckCardData> replaceCardList2;


        //临时数据
        Dictionary<int, List<CardInfo>> dicCostMonsterCardData;
        /// <summary>
        /// Maps cost to the owned card configs of that cost. Skill cards go into the magic map and
        /// all other types into the monster map. Each list is sorted by nRare, highest first. Both
        /// maps are null until SetHeroCardReplace runs.
        /// </summary>
        Dictionary<int, List<CardInfo>> dicCostMagicCardData;
        /// <summary>
        /// The entry that SetReplaceData was last given. Its num sets how many replacement copies
        /// each list needs.
        /// </summary>
        DeckCardData beReplaceDCCard;


        public CardReplaceData()
        {

        }

        /// <summary>
        /// Like DeckDetailData.Clear, puts new lists in place instead of emptying the existing
        /// ones.
        /// </summary>
        public void Clear()
        {
            beReplaceCardList.Value = new List<DeckCardData>();
            replaceCardList1.Value = new List<DeckCardData>();
            replaceCardList2.Value = new List<DeckCardData>();
        }

        /// <summary>
        /// Rebuilds both cost maps from the player's owned card ids. A card is skipped when it has
        /// no config, or when the strHeroID of its element entry (indexed by nAlignment) contains
        /// no number equal to nHeroID. That text is split on runs of non-digits, so a value listing
        /// several ids separated by commas matches each of them.
        /// </summary>
        public void SetHeroCardReplace(int nHeroID)
        {
            //加载自己可以用的卡牌
            dicCostMonsterCardData = new Dictionary<int, List<CardInfo>>();
            dicCostMagicCardData = new Dictionary<int, List<CardInfo>>();
            for (int i = 0; i < Globals.Instance.m_userCardGroupData.owncardinfo.Keys.Count; ++i)
            {
                int nKey = Globals.Instance.m_userCardGroupData.owncardinfo.Keys.ElementAt(i);
                CardInfo cardInfo = null;
                StaticData.ms_cardConfigDic.TryGetValue(nKey, out cardInfo);
                if (cardInfo == null)
                {
                    continue;
                }

                // Splitting on \D+ and comparing whole numbers means hero 1 does not match an id
                // such as 12.
                if (!System.Text.RegularExpressions.Regex.Split(StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[cardInfo.nAlignment].strHeroID, @"\D+").Contains(nHeroID.ToString()))
                {
                    continue;
                }

                Dictionary<int, List<CardInfo>> dicCost = dicCostMonsterCardData;
                if (cardInfo.nCardType == (int)GameDefine.CARD_TYPE.SKILL)
                {
                    dicCost = dicCostMagicCardData;
                }

                List<CardInfo> listCost = null;
                dicCost.TryGetValue(cardInfo.nCost, out listCost);
                if (listCost == null)
                {
                    listCost = new List<CardInfo>();
                    dicCost[cardInfo.nCost] = listCost;
                }
                listCost.Add(cardInfo);
            }

            for (int i = 0; i < dicCostMonsterCardData.Count; ++i)
            {
                List<CardInfo> listCost = dicCostMonsterCardData.Values.ElementAt(i);
                listCost.Sort((CardInfo a, CardInfo b) => { return b.nRare - a.nRare; });
            }

            for (int i = 0; i < dicCostMagicCardData.Count; ++i)
            {
                List<CardInfo> listCost = dicCostMagicCardData.Values.ElementAt(i);
                listCost.Sort((CardInfo a, CardInfo b) => { return b.nRare - a.nRare; });
            }

        }


        //设置可以换用的数据
        public void SetReplaceData(DeckCardData _beReplaceDCData)
        {
            // Clear runs first, so an unknown card id leaves all three lists empty.
            Clear();

            CardInfo cardInfo = null;
            StaticData.ms_cardConfigDic.TryGetValue(_beReplaceDCData.cardId.Value, out cardInfo);
            if (cardInfo == null)
            {
                return;
            }

            beReplaceDCCard = _beReplaceDCData;
            beReplaceCardList.Value.Add(beReplaceDCCard);
            

            //寻找列表
            List<DeckCardData> listSameCard = new List<DeckCardData>();
            // Only the MONSTER type counts as a monster here. Every other type is searched in the
            // magic map first, although SetHeroCardReplace put only SKILL cards there.
            bool bIsMonsterCard = (cardInfo.nCardType == (int)GameDefine.CARD_TYPE.MONSTER);
            int nCount = FindSameCard(listSameCard, bIsMonsterCard, cardInfo);
            // Candidates of the other kind are searched only when the same kind gives fewer than
            // twice the needed copies, enough to fill both lists.
            if (nCount < (beReplaceDCCard.num.Value * 2))
            {
                FindSameCard(listSameCard, !bIsMonsterCard, cardInfo);
            }

            //整理最终数据
            int nRemain = beReplaceDCCard.num.Value;
            int nRemain2 = beReplaceDCCard.num.Value;
            for (int i = 0; i < listSameCard.Count; ++i)
            {
                DeckCardData tempData = listSameCard[i];
                if (nRemain > 0)
                {
                    nRemain = SetReplaceListData(replaceCardList1.Value, tempData, nRemain);
                }
                else if (nRemain <= 0 && nRemain2 > 0)
                {
                    nRemain2 = SetReplaceListData(replaceCardList2.Value, tempData, nRemain2);
                }

                if (nRemain2 <= 0)
                {
                    break;
                }
            }

        }

        /// <summary>
        /// Visits costs outward from the card's cost, lower side first. Cost 3 gives 3, 2, 4, 1, 5,
        /// 0, 6, 7 and so on. Costs above 10 are still looked up while the lower side stays at 0 or
        /// more. The search ends once SetSameListData reports enough copies. The return value
        /// counts copies, each candidate capped at the replaced num.
        /// </summary>
        int FindSameCard(List<DeckCardData> listSameCard, bool bIsMonsterCard, CardInfo cardInfo)
        {
            Dictionary<int, List<CardInfo>> dicCostCardData = dicCostMonsterCardData;
            if (!bIsMonsterCard)
            {
                dicCostCardData = dicCostMagicCardData;
            }

            int nLoop = 0;
            int nCount = 0;
            for (; cardInfo.nCost - nLoop >= 0 || cardInfo.nCost + nLoop <= 10; ++nLoop)
            {
                bool bBreak = false;
                if (cardInfo.nCost - nLoop >= 0)
                {
                    bBreak = SetSameListData(dicCostCardData, listSameCard, cardInfo.nCost - nLoop, cardInfo.nCardType, ref nCount);
                }

                if (bBreak)
                {
                    break;
                }

                // At nLoop 0 both sides are the same cost, and this check stops that bucket from
                // being added twice.
                if (cardInfo.nCost - nLoop != cardInfo.nCost + nLoop)
                {
                    bBreak = SetSameListData(dicCostCardData, listSameCard, cardInfo.nCost + nLoop, cardInfo.nCardType, ref nCount);
                }

                if (bBreak)
                {
                    break;
                }
            }
            return nCount;
        }

        /// <summary>
        /// Adds each card of one cost bucket as a candidate with the number of copies the player
        /// can still spare. That number is the owned count, minus that card's owned entry in the
        /// current deck when one exists. Example: owned 3, 1 already in the deck: a candidate with
        /// 2 copies. Returns true once the running count reaches twice the replaced num.
        /// </summary>
        bool SetSameListData(Dictionary<int, List<CardInfo>> dicCostCardData, List<DeckCardData> listSameCard, int nCost,int nCardType,ref int nCount)
        {
            List<CardInfo> listCost = null;
            dicCostCardData.TryGetValue(nCost,out listCost);
            if (listCost == null)
            {
                return false;
            }

            DeckDetailData deckData = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
            if (deckData == null)
            {
                return false;
            }

            for (int i = 0; i < listCost.Count; ++i)
            {
                CardInfo tempCard = listCost[i];
                int nSaveNum = 1;
                // TryGetValue overwrites nSaveNum, so it becomes 0 when the id is not in the owned
                // table. The starting value of 1 is never used.
                Globals.Instance.m_userCardGroupData.owncardinfo.TryGetValue(tempCard.nID, out nSaveNum);

                DeckCardData findDC = deckData.GetDeckCardData(tempCard.nID, true);
                if (findDC == null)
                {
                    listSameCard.Add(new DeckCardData(tempCard.nID, nSaveNum, true));
                    // Each candidate adds at most the replaced num to the count. Example: num 2
                    // and 5 spare copies adds 2.
                    nCount += ((nSaveNum > beReplaceDCCard.num.Value) ? beReplaceDCCard.num.Value : nSaveNum);
                }
                else
                {
                    if (nSaveNum - findDC.num.Value > 0)
                    {
                        listSameCard.Add(new DeckCardData(tempCard.nID, (nSaveNum - findDC.num.Value), true));
                        nCount += (((nSaveNum - findDC.num.Value) > beReplaceDCCard.num.Value) ? beReplaceDCCard.num.Value : (nSaveNum - findDC.num.Value));
                    }
                }

                if (nCount >= (beReplaceDCCard.num.Value * 2))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes up to nCount copies from one candidate and returns how many are still needed.
        /// Example: candidate 3, need 2 adds 2 and returns 0. Candidate 1, need 2 adds 1 and
        /// returns 1.
        /// </summary>
        int SetReplaceListData(List<DeckCardData> list, DeckCardData data,int nCount)
        {
            if (data.num.Value - nCount >= 0)
            {
                list.Add(new DeckCardData(data.cardId.Value, nCount, true));
                nCount = 0;
            }
            else
            {
                list.Add(new DeckCardData(data.cardId.Value, data.num.Value, true));
                nCount = nCount - data.num.Value;
            }

            return nCount;
        }
        
    }

    /// <summary>
    /// 当前卡组卡牌信息模型
    /// </summary>
    public class DeckCardData : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> cardId;
        [InjectData]
        public NumDataHandler<int> num;
        [InjectData]
        public NumDataHandler<bool> isHave;
      
        public DeckCardData()
        {
           
        }

        /// <summary>
        /// Builds an entry directly. It assumes the injected handlers already exist, which is the
        /// case for every entry created in this file.
        /// </summary>
        public DeckCardData(int _cardId, int _num, bool _ishave = true)
        {
            cardId.Value = _cardId;
            num.Value = _num;
            isHave.Value = _ishave;
        }
    }
}
