/*
 * Holds the deck lists shown as recommendations, plus the two row types used in them. System decks
 * are built from static config for the hero in curHeroID. The module also holds the user's
 * collected decks and server-provided recommendations. ChangeSysRecDCDataByJobID filters
 * ms_listDeckSystemRecommendConfig by curHeroID, so that id must be set before it runs. Clear and
 * RemoveDeckCollection only edit the lists.
 */
using System.Collections.Generic;

namespace TCG
{
    public class RecommendDeckModule : DataContainer
    {
        /// <summary>
        /// Looked up by curHeroID in ChangeSysRecDCDataByJobID; a list found here is used as is
        /// instead of being built from config.
        /// </summary>
        public Dictionary<int, List<DeckCellData>> dicSysRecDCData;

        [InjectData]
        public NumDataHandler<int> curHeroID;
        
        [InjectData]
        public ListDataHandler<DeckCellData> systemRecommendList;
        
        [InjectData]
        public ListDataHandler<DeckCellData> userCollectionList;

        [InjectData]
        public ListDataHandler<ServerRecommendDeckData> serverRecommendList;

        public RecommendDeckModule() { }

        /// <summary>
        /// Gives the three lists fresh empty instances; curHeroID and dicSysRecDCData are left
        /// alone.
        /// </summary>
        public void Clear()
        {
            systemRecommendList.Value = new List<DeckCellData>();
            userCollectionList.Value = new List<DeckCellData>();
            serverRecommendList.Value = new List<ServerRecommendDeckData>();
        }

        public void ChangeSysRecDCDataByJobID()
        {
            // Created on first use so the lookup below never hits null.
            if (dicSysRecDCData == null)
            {
                dicSysRecDCData = new Dictionary<int, List<DeckCellData>>();
            }
            List<DeckCellData> dcDataList = null;
            dicSysRecDCData.TryGetValue(curHeroID.Value, out dcDataList);
            if (dcDataList == null)
            {
                dcDataList = new List<DeckCellData>();
                DeckCellData dcData = null;
                // Keeps only config rows whose ID equals curHeroID. Each becomes a SystemDeck row,
                // positioned by Position, with its name resolved through MultiLanguageMgr.
                for (int i = 0; i < StaticData.ms_listDeckSystemRecommendConfig.Count; ++i)
                {
                    var deckSysRecCfg = StaticData.ms_listDeckSystemRecommendConfig[i];
                    if (deckSysRecCfg.ID != curHeroID.Value)
                        continue;
                    dcData = new DeckCellData();
                    dcData.jobId.Value = deckSysRecCfg.ID;
                    dcData.showCardIndex.Value = deckSysRecCfg.Position;
                    dcData.showCardName.Value = MultiLanguageMgr.Instance.GetStr(deckSysRecCfg.Name);
                    dcData.deckId.Value = deckSysRecCfg.DeckId;
                    dcData.strIcon.Value = deckSysRecCfg.Icon;
                    dcData.type.Value = (int)DeckCellData.TYPE.SystemDeck;
                    dcDataList.Add(dcData);
                }
                // Sorts ascending by Position; for example, positions 3, 1, 2 come out as 1, 2, 3.
                dcDataList.Sort((DeckCellData a, DeckCellData b) =>
                {
                    return a.showCardIndex.Value - b.showCardIndex.Value;
                });
                // An extra SystemDeck row (index 0, deck id 0, no icon, message 188 as its name)
                // is appended after sorting. It therefore always ends the list despite its index
                // of 0.
                dcData = new DeckCellData();
                dcData.jobId.Value = curHeroID.Value;
                dcData.showCardIndex.Value = 0;
                dcData.showCardName.Value = MessageManager.Instance.GetMessageInfo(188);
                dcData.deckId.Value = 0;
                dcData.strIcon.Value = string.Empty;
                dcData.type.Value = (int)DeckCellData.TYPE.SystemDeck;
                dcDataList.Add(dcData);
            }
            systemRecommendList.Value = dcDataList;
        }

        public void RemoveDeckCollection(int nShowIndex)
        {
            if (userCollectionList.Value == null)
            {
                return;
            }
            // Removes every collected deck with the given showCardIndex, walking backward so
            // removals do not skip rows; a null list is left as is.
            for (int i = userCollectionList.Value.Count - 1; i >= 0; --i)
            {
                DeckCellData dcData = userCollectionList.Value[i];
                if (dcData.showCardIndex.Value == nShowIndex)
                {
                    userCollectionList.Remove(dcData);
                }
            }
        }
    }

    /// <summary>
    /// Server-supplied recommendation entry: job id, shown card index and name, playerName with
    /// stair data, and a collectionCount.
    /// </summary>
    public class ServerRecommendDeckData : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> collectionCount;

        [InjectData]
        public NumDataHandler<int> jobId;

        [InjectData]
        public NumDataHandler<int> showCardIndex;

        [InjectData]
        public NumDataHandler<int> stair;

        [InjectData]
        public NumDataHandler<int> stairScore;

        [InjectData]
        public StrDataHandler showCardName;

        [InjectData]
        public StrDataHandler playerName;
    }

    /// <summary>
    /// Row in systemRecommendList or userCollectionList. type holds a TYPE value, and in the system
    /// list deckId 0 with index 0 is the extra row that ChangeSysRecDCDataByJobID appends.
    /// </summary>
    public class DeckCellData : DataContainer
    {
        public enum TYPE
        {
            SystemDeck = 0,
            CollectionDeck = 1,
        }

        [InjectData]
        public NumDataHandler<int> type;

        [InjectData]
        public NumDataHandler<int> jobId;

        [InjectData]
        public NumDataHandler<int> showCardIndex;

        [InjectData]
        public StrDataHandler showCardName;

        [InjectData]
        public NumDataHandler<int> deckId;

        [InjectData]
        public StrDataHandler strIcon;
    }
}
