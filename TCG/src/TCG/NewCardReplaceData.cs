/*
 * Tracks card ids that can take the place of an older card in the player's saved decks, and
 * performs those swaps. ms_newCardReplaceDic maps each new card id to the old id it replaces. A
 * deck qualifies only when it holds the old card and its job id appears among the digit runs of
 * the new card's ElementInfo hero-id string. Init and AddNewCardForReplace fill replaceCardList,
 * and CheckCardReplace drops entries that no longer qualify. Replace consumes entries from the end
 * until one swap succeeds, sending each changed deck to the server and recording the pair in
 * replaceCardID and beReplaceCardID. replaceCardList.Value must already hold a list, as Clear sets
 * up, before anything adds to it.
 */
using System.Collections.Generic;
using System.Linq;

namespace TCG
{
    public class NewCardReplaceData : DataContainer
    {
        //需要替换的卡牌id列表
        public ListDataHandler<int> replaceCardList;
        //替换,存在的新卡
        public NumDataHandler<int> replaceCardID;
        public NumDataHandler<int> replaceCardNum;
        //替换,大厅中标记为new的卡
        public NumDataHandler<int> beReplaceCardID;
        public NumDataHandler<int> beReplaceCardNum;

        public NewCardReplaceData()
        { }

        /// <summary>
        /// Resets to an idle state: no pending pair, both counts at 1, and an empty, non-null list.
        /// </summary>
        public void Clear()
        {
            this.replaceCardID.Value = 0;
            this.beReplaceCardID.Value = 0;
            this.replaceCardNum.Value = 1;
            this.beReplaceCardNum.Value = 1;
            this.replaceCardList.Value = new List<int>();
        }

        public void Init()
        {
            // Restores pending ids from a comma-separated user pair value, appending to the list
            // without clearing it. For example, "12,abc,0,7" adds 12 and 7, skipping text that is
            // not a number and ids of 0 or less.
            string cardReplaceList = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.NEW_CARD_REPLACE_ID);
            if (!string.IsNullOrEmpty(cardReplaceList))
            {
                string[] cards = cardReplaceList.Split(new char[] { ',' });
                foreach (var cardID in cards)
                {
                    int nCardID = -1;
                    if (int.TryParse(cardID, out nCardID))
                    {
                        if (nCardID <= 0)
                            continue;
                        this.replaceCardList.Value.Add(nCardID);
                    }
                }
            }
        }

        public void AddNewCardForReplace(List<int> newCard)
        {
            if (newCard == null)
                return;
            // Null input is ignored. Each id must be positive, must map to a positive old id, and
            // must have a card config before any deck is searched.
            for (int i = 0; i < newCard.Count; ++i)
            {
                int nNewCardID = newCard[i];
                if (nNewCardID <= 0)
                    continue;
                int nOldCardID = 0;
                StaticData.ms_newCardReplaceDic.TryGetValue(nNewCardID, out nOldCardID);
                if (nOldCardID <= 0)
                    continue;

                CardInfo newCardInfo = null;
                StaticData.ms_cardConfigDic.TryGetValue(nNewCardID, out newCardInfo);
                if (newCardInfo == null)
                    continue;
                // Adds the new id at most once per call, at the first deck that holds the old card
                // and accepts the new card's job.
                foreach (var group in Globals.Instance.m_userCardGroupData.grouplistinfo)
                {
                    if (group == null)
                        continue;
                    if (!group.m_listCardInfo.ContainsKey(nOldCardID))
                        continue;
                    // The new card's alignment indexes ElementInfo, whose hero-id list must
                    // hold the deck's job id as a whole number.
                    if (!System.Text.RegularExpressions.Regex.Split(StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[newCardInfo.nAlignment].strHeroID, @"\D+").Contains(group.m_nJobId.ToString()))
                        continue;
                    // Reached only when both checks pass. For example, a hero-id string of "1;12"
                    // splits into 1 and 12, so decks of job 1 or 12 qualify while job 2 does not.
                    this.replaceCardList.Value.Add(nNewCardID);
                    break;
                }
            }
            // The count includes entries left over from earlier calls, so the tip event can fire
            // even when this call added nothing.
            if (this.replaceCardList.Value.Count == 0)
                return;

            EventManager.SendEvent(GameEvent.EventType.UI_SHOW_CARDREPLACETIPS, new object[]{});
            // When TeachManager reports main-teach step 10 or step 28 through IsHaveTeach with
            // true, Replace also runs right away.
            if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 10,  true) 
                || Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 28, true))
            {
                Replace();
            }
        }

        public void CheckCardReplace()
        {
            // Walks backward so that RemoveAt does not shift entries still to be visited. An entry
            // is dropped unless some deck still holds its old card and accepts the new card's job.
            // An id with no card config is kept, because continue skips the removal.
            for (int i = this.replaceCardList.Value.Count - 1; i >= 0; --i)
            {
                bool bHaveOldCard = false;
                int nNewCardID = this.replaceCardList.Value[i];
                if (nNewCardID > 0)
                {
                    int nOldCardID = 0;
                    StaticData.ms_newCardReplaceDic.TryGetValue(nNewCardID, out nOldCardID);
                    if (nOldCardID > 0)
                    {
                        CardInfo newCard = null;
                        StaticData.ms_cardConfigDic.TryGetValue(nNewCardID, out newCard);
                        if (newCard == null)
                            continue;
                        foreach (var group in Globals.Instance.m_userCardGroupData.grouplistinfo)
                        {
                            if (group == null)
                                continue;
                            if (!group.m_listCardInfo.ContainsKey(nOldCardID))
                                continue;
                            if (!System.Text.RegularExpressions.Regex.Split(StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[newCard.nAlignment].strHeroID, @"\D+").Contains(group.m_nJobId.ToString()))
                                continue;
                            bHaveOldCard = true;
                            break;
                        }
                    }
                }
                if (bHaveOldCard == false)
                {
                    this.replaceCardList.Value.RemoveAt(i);
                }
            }
        }

        public bool Replace()
        {
            bool bReplace = false;
            // Resets the last pair first, so after a call these ids describe only this call's
            // swap, or are 0 when no swap happened.
            this.replaceCardID.Value = 0;
            this.beReplaceCardID.Value = 0;
            if (this.replaceCardList.Value.Count == 0)
            {
                // Clear also resets both counts to 1 and puts in a new empty list.
                this.Clear();
                return bReplace;
            }
            for (int i = this.replaceCardList.Value.Count - 1; i >= 0; --i)
            {
                int nNewCardID = this.replaceCardList.Value[i];
                // Each entry is removed as soon as it is read, so an entry that fails any check
                // below is discarded rather than retried.
                this.replaceCardList.Value.RemoveAt(i);
                if (nNewCardID > 0)
                {
                    CardInfo newCard = null;
                    StaticData.ms_cardConfigDic.TryGetValue(nNewCardID, out newCard);
                    if (newCard == null)
                        continue;
                    int nNewCardNum = 0;
                    // Cards the player owns none of are skipped. nNewCardNum is the owned count,
                    // and it limits the swap.
                    Globals.Instance.m_userCardGroupData.owncardinfo.TryGetValue(nNewCardID, out nNewCardNum);
                    if (nNewCardNum == 0)
                        continue;
                    int nOldCardID = 0;
                    StaticData.ms_newCardReplaceDic.TryGetValue(nNewCardID, out nOldCardID);
                    if (nOldCardID == 0)
                        continue;
                    // Every qualifying deck is rewritten, not just the first, and each deck gets
                    // up to nNewCardNum copies on its own.
                    for (int j = 0; j < Globals.Instance.m_userCardGroupData.grouplistinfo.Count; ++j)
                    {
                        GroupListData group = Globals.Instance.m_userCardGroupData.grouplistinfo[j];
                        if (group == null)
                            continue;
                        if (!group.m_listCardInfo.ContainsKey(nOldCardID))
                            continue;
                        if (!System.Text.RegularExpressions.Regex.Split(StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[newCard.nAlignment].strHeroID, @"\D+").Contains(group.m_nJobId.ToString()))
                            continue;

                        // Rebuilds the deck's card list, splitting the old card's slot between new
                        // and old copies; every other card passes through unchanged.
                        List<DeckCardData> cardList = new List<DeckCardData>();
                        foreach (var item in group.m_listCardInfo)
                        {
                            int nCardID = item.Key;
                            int nCardNum = item.Value;
                            if (nCardID != nOldCardID)
                            {
                                cardList.Add(new DeckCardData(nCardID, nCardNum));
                                continue;
                            }
                            // Example: a deck with 3 of the old card, when 2 of the new card are
                            // owned, becomes 2 new plus 1 old; owning 3 or more swaps all 3.
                            if (nNewCardNum >= nCardNum)
                            {
                                cardList.Add(new DeckCardData(nNewCardID, nCardNum));
                            }
                            else
                            {
                                cardList.Add(new DeckCardData(nNewCardID, nNewCardNum));
                                cardList.Add(new DeckCardData(nCardID, nCardNum - nNewCardNum));
                            }
                            // Only the first swap of the call is recorded in replaceCardID and
                            // beReplaceCardID. replaceCardNum and beReplaceCardNum are not set
                            // here.
                            if (this.replaceCardID.Value == 0)
                            {
                                bReplace = true;
                                this.replaceCardID.Value = nNewCardID;
                                this.beReplaceCardID.Value = nCardID;
                            }
                        }
                        // Sent for every qualifying deck, with its index, job, name and equipment
                        // unchanged and the rebuilt card list.
                        Singleton<NetSender>.Instance.C2S_GROUPCARD_INFO(group.m_nCardIndex, group.m_nJobId, cardList,
                                                                            group.m_strGroupName, group.m_listEquipData);
                    }
                }
                // Stops after the first entry that produced a swap; entries nearer the front of
                // the list stay for later calls.
                if (bReplace == true)
                    break;
            }

            return bReplace;
        }
    }
}
