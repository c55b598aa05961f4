/*
 * Holds the PVE chapter that is being viewed and one stage module for each of its stages. Init
 * fills them from the static chapter and battle-entry config, and the chapter navigation methods
 * call Init again. The instance properties read chapterInfo and the player's PVE progress
 * (m_nEliteStage, level, rewarded lists), so they need Init to have run. Static helpers map
 * ticket-unlocked chapters to their campaign stages, track the current page of the special
 * chapters, and keep a campaign red-point dictionary in the user's common pair storage as JSON.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;

namespace TCG
{
    // Scenario data module
    public class ScenarioDataModule : DataContainer
    {
        // Id of first chapter of PVE
        public const int TEACH_CHAPTER_ID = 1;

        /// <summary>
        /// Id of current chapter
        /// </summary>      
        [InjectData]
        public NumDataHandler<int> CurChapterId;

        /// <summary>
        /// Current chapter stage list, order by stage location position
        /// </summary> 
        [InjectData]
        public ListDataHandler<ScenarioStageDataModule> StageList;

        /// <summary>
        /// Gets banner image by input chapter id
        /// </summary>      
        public string ChapterBanner
        {
            // Resource path built from the chapter's icon index. Icon index 4 gives
            // "Opening/PVE/Chapter_4".
            get { return string.Format("Opening/PVE/Chapter_{0}", chapterInfo.nIconIndex); }
        }

        /// <summary>
        /// Gets chapter name by input chapter id
        /// </summary>      
        public string ChapterName
        {
            get { return chapterInfo.strChapterName; }
        }

        /// <summary>
        /// Level of unlocking next chapter
        /// </summary>      
        public int LevelOfUnlockNextChapter
        {
            get
            {
                // Takes the first config entry of the following chapter in config order. Returns 0
                // when that chapter has no entries.
                BattleEnterInfo nextChapterBOInfo = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config).Find(x => x.nChapter == chapterInfo.nChapterID + 1);

                return (nextChapterBOInfo == null) ? 0: nextChapterBOInfo.nUnlockLv;
            }
        }

        /// <summary>
        /// Returns true if current chapter is first chapter
        /// </summary>      
        public bool IsFirstChapter
        {
            // Chapters 1 and 2 both count as first.
            get { return chapterInfo.nChapterID == 1 || chapterInfo.nChapterID == 2; }
        }

        /// <summary>
        /// Returns true if current chapter is last chapter
        /// </summary>      
        public bool IsLastChapter
        {
            // Besides the configured maximum chapter id, chapter 1 also counts as last, so chapter
            // 1 has no next chapter on either check.
            get { return chapterInfo.nChapterID == GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CHAPTER_MAX_ID) || chapterInfo.nChapterID == 1; }
        }

        /// <summary>
        /// Returns true if can got to prev chapter
        /// </summary>      
        public bool IsPrevChapterEnabled
        {
            get
            {
                // True only for chapter id 3 or higher. Chapter 3 gives 2 > 1, while chapter 2
                // gives 1 > 1, which is false.
                return (chapterInfo.nChapterID - 1) > 1;
            }
        }

        /// <summary>
        /// Returns true if can got to next chapter
        /// </summary>      
        public bool IsNextChapterEnabled
        {
            // The next chapter's first stage (lowest nID) sets the gates. Example: m_nEliteStage
            // 20 and first stage number 22 gives 21 < 22, so it stays locked until stage 21 is
            // passed.
            get
            {
                if(chapterInfo.nChapterID == 1)
                {
                    return false;
                }
                
                if (chapterInfo.nChapterID + 1 > GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CHAPTER_MAX_ID))
                {
                    return false;
                }

                List<BattleEnterInfo> nextChapterStageList = GetStageListInChapter(chapterInfo.nChapterID + 1);
                if(nextChapterStageList == null)
                {
                    return false;
                }

                if (Globals.Instance.m_userData.m_nLv < nextChapterStageList[0].nUnlockLv)
                {
                    return false;
                }

                if(ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1 < nextChapterStageList[0].nStageNum)
                {
                    return false;
                }
                
                return true;
            }
        }        

        /// <summary>
        /// Gets whether if user can get PVE chapter award
        /// </summary>                
        public bool IsChapterAwardEnabled
        {
            get
            {                
                // True while the chapter id is not yet in the rewarded list and the chapter's
                // final stage is passed.
                return !ModuleGIMainMenu.Instance.m_pveData.chapterRewardedList.Contains(chapterInfo.nChapterID) && IsLastStagePassed;
            }
        }

        /// <summary>
        /// Gets whether if user can get PVE daily chapter award
        /// </summary>                
        public bool IsChapterDailyAwardEnabled
        {
            get
            {                
                // Same check as IsChapterAwardEnabled, but against the daily rewarded list.
                return !ModuleGIMainMenu.Instance.m_pveData.chapterRewardedDailyList.Contains(chapterInfo.nChapterID) && IsLastStagePassed;
            }
        }

        /// <summary>
        /// Gets whether if user had passed last stage of current chapter
        /// </summary>                
        public bool IsLastStagePassed
        {
            get
            {
                // The stage list is sorted by nID, so the last element is taken as the chapter's
                // final stage. It is passed when its stage number is at most the number of the
                // last stage the player passed.
                List<BattleEnterInfo> currentChapterStageList = GetStageListInChapter(chapterInfo.nChapterID);
                if (currentChapterStageList == null)
                {
                    return false;
                }

                BattleEnterInfo lastPassedStageInfo = GetStageOfUserLastPassed();
                if(lastPassedStageInfo == null)
                {
                    return false;
                }

                return currentChapterStageList[currentChapterStageList.Count - 1].nStageNum <= lastPassedStageInfo.nStageNum;                
            }
        }

        /// <summary>
        /// Gets index of stage `nStageNum` equal to `ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1` from `StageList`, or 1000 if not found
        /// </summary>
        public int IndexOfTheNewStage
        {
            get
            {
                // Scans StageList from the end. StageList keeps the config order that FindAll
                // returns. 1000 is returned when no stage in this chapter is the next one to play.
                for(int index = StageList.Value.Count - 1; index > -1; index--)
                {
                    if(StageList.Value[index].info.nStageNum == ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1)
                    {
                        return index;
                    }
                }

                return 1000;
            }
        }

        // Current chapter information
        public ChapterInfo chapterInfo { get; private set; }

        /// <summary>
        /// Init module by stage id
        /// </summary>     
        /// <param name="stageId">Stage id</param>
        /// <param name="nChapterID">Chapter id</param>
        public void Init(int stageId, int nChapterID = -1)
        {
            // Until all battle teaching is complete, chapter 1 is forced and both arguments are
            // ignored. Otherwise a positive nChapterID wins, and stageId is used only when
            // nChapterID is 0 or less. A stageId of 0 means the last usable stage.
            try
            {
                if (!Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(false))
                {
                    chapterInfo = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config).Find(x => x.nChapterID == 1);
                }
                else if (nChapterID > 0)
                {
                    chapterInfo = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config).Find(x => x.nChapterID == nChapterID);
                }
                else
                {
                    if(stageId == 0)
                    {
                        // GetLastUsableStage may return null, and the exception that follows is
                        // caught below.
                        stageId = GetLastUsableStage().nID;
                    }
                    BattleEnterInfo stageInfo = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config).Find(x => x.nID == stageId);
                    chapterInfo = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config).Find(x => x.nChapterID == stageInfo.nChapter);
                }

                // Init stage list                
                List<BattleEnterInfo> stageList = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config).FindAll(x => x.nChapter == chapterInfo.nChapterID);
                List<ScenarioStageDataModule> tempStageList = new List<ScenarioStageDataModule>(stageList.Count);
                for (int i = 0; i < stageList.Count; ++i)
                {
                    ScenarioStageDataModule stageDataModule = new ScenarioStageDataModule();
                    stageDataModule.Init(stageList[i]);

                    tempStageList.Add(stageDataModule);
                }

                // StageList is set before CurChapterId, so anything that reacts to the chapter id
                // change sees the new stages.
                StageList.Value = tempStageList;                
                CurChapterId.Value = chapterInfo.nChapterID;
            }
            catch (Exception e)
            {
                LogMgr.Log(string.Format("Fail to change stage {0}", stageId), LogType.Error);
                LogMgr.Log(e, LogType.Exception);
            }
        }

        /// <summary>
        /// Goto prev chaper
        /// <summary>   
        public void GotoPrevChapter()
        {
            // Init is called with the first stage by nID and the default chapter id, so the
            // chapter comes from that stage, unless teaching is incomplete and chapter 1 is
            // forced.
            if(IsPrevChapterEnabled)
            {
                List<BattleEnterInfo> stageList = GetStageListInChapter(chapterInfo.nChapterID - 1);
                if(stageList != null)
                {
                    Init(stageList[0].nID);
				}
            }
        }

        /// <summary>
        /// Goto next chaper
        /// <summary>   
        public void GotoNextChapter()
        {
            if(IsNextChapterEnabled)
            {
                List<BattleEnterInfo> stageList = GetStageListInChapter(chapterInfo.nChapterID + 1);
                if(stageList != null)
                {
                    Init(stageList[0].nID);
				}
            }
        }

        /// <summary>
        /// Get Battle stage list
        /// <summary>
        public static List<BattleEnterInfo> GetBattleStageList(int battleId)
        {
            // Keeps campaign-type entries of one campaign in config order. An unknown id gives an
            // empty list, not null.
            List<BattleEnterInfo> allList = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config).FindAll(x => x.nType == (int)BattleEnterInfo.BattleEnterType.Campaign);
            List<BattleEnterInfo> campList = new List<BattleEnterInfo>();
            for(Int32 i = 0; i < allList.Count; ++i)
            {
                BattleEnterInfo info = allList[i];
                if(info.nCampaignID == battleId)
                {
                    campList.Add(info);
                }
            }
            return campList;
        }

        /// <summary>
        /// ChapterID -> BattleEnterInfos
        /// <summary>
        private static readonly Dictionary<int, List<BattleEnterInfo>> _chapterStageList = new Dictionary<int, List<BattleEnterInfo>>();
        /// <summary>
        /// Rebuilt on every read from the shop stage unlock table. Each related chapter ends up
        /// mapped to the campaign stages of the last unlock entry that names it. Keys are only ever
        /// added, so chapters from earlier reads stay in the map.
        /// </summary>
        public static Dictionary<int,List<BattleEnterInfo>> chapterStageList
        {
            get
            {
                for (int i = 0; i < StaticData.ms_shopStageUnlock.Count; i++)
                {
                    ShopStageUnlock shopStageUnlock = StaticData.ms_shopStageUnlock[i];
                    List<BattleEnterInfo> stageList = GetBattleStageList(shopStageUnlock.ID);
                    if (!_chapterStageList.ContainsKey(shopStageUnlock.RelateChapterID))
                    {
                        _chapterStageList.Add(shopStageUnlock.RelateChapterID, new List<BattleEnterInfo>());
                    }
                    _chapterStageList[shopStageUnlock.RelateChapterID] = stageList;
                }

                return _chapterStageList;
            }
        }

        /// <summary>
        /// ChapterID -> TicketID
        /// <summary>
        private static readonly Dictionary<int, int> _ticketIdOfChapter = new Dictionary<int, int>();
        /// <summary>
        /// Maps a chapter to the id of its last unlock entry. The dictionary indexer throws
        /// KeyNotFoundException for a chapter that no unlock entry names.
        /// </summary>
        public static int GetTicketIdOfChapter(int chapterId)
        {
            for (int i = 0; i < StaticData.ms_shopStageUnlock.Count; i++)
            {
                ShopStageUnlock shopStageUnlock = StaticData.ms_shopStageUnlock[i];
                if (!_ticketIdOfChapter.ContainsKey(shopStageUnlock.RelateChapterID))
                {
                    _ticketIdOfChapter.Add(shopStageUnlock.RelateChapterID, shopStageUnlock.ID);
                }
                _ticketIdOfChapter[shopStageUnlock.RelateChapterID] = shopStageUnlock.ID;
            }

            return _ticketIdOfChapter[chapterId];
        }

        /// <summary>
        /// Position of the ticket in the unlock table, used as a page index. An unknown ticket
        /// returns 0, the same as the first page.
        /// </summary>
        public static int GetPageIdxOfTicketId(int ticketId)
        {
            for (int i = 0; i < StaticData.ms_shopStageUnlock.Count; i++)
            {
                ShopStageUnlock shopStageUnlock = StaticData.ms_shopStageUnlock[i];
                if (shopStageUnlock.ID == ticketId)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// GetBuyStageListInChapter using chapterId
        /// <summary>
        /// <param name="chapterId">Chapter</param>
        /// <returns>returns BattleEnterInfos in chapter</returns>
        public static List<BattleEnterInfo> GetBuyStageListInChapter(int chapterId)
        {
            // Each access to chapterStageList rebuilds the map, so this rebuilds it twice. Returns
            // null when the chapter has no unlock entry.
            if (chapterStageList.ContainsKey(chapterId))
            {
                return chapterStageList[chapterId];
            }
            return null;
        }

        /// <summary>
        /// Page of the special chapters that is shown, shared by all instances. It is not checked
        /// against the number of chapters.
        /// </summary>
        private static Int32 _curSpecialPage = 0;
        public static Int32 curSpecialPage { get { return _curSpecialPage; } }

        public static void SetCurSpecialPage( int page )
        {
            ScenarioDataModule._curSpecialPage = page;
        }

        public static void NextSpecialChapter() 
        { 
            // The bounds use the backing dictionary, whose size is from the last read of
            // chapterStageList. With 3 chapters, page 2 is the last page and stays put.
            if (_curSpecialPage >= _chapterStageList.Count - 1)
            { 
                return ; 
            }

            _curSpecialPage++; 
            EventManager.SendEvent(GameEvent.EventType.SWITCH_SPECIAL_TAB_PAGE, new object[]{_curSpecialPage});
        }

        public static void PreSpecialChapter() 
        { 
            if (_curSpecialPage <= 0) 
            { 
                return; 
            }

            _curSpecialPage--; 
            EventManager.SendEvent(GameEvent.EventType.SWITCH_SPECIAL_TAB_PAGE, new object[]{_curSpecialPage});
        }

        /// <summary>
        /// Both buttons stay disabled unless there is more than one special chapter.
        /// </summary>
        public static bool PreBtnEnable { get { return _curSpecialPage > 0 && _chapterStageList.Count > 1; } }
        public static bool NextBtnEnable { get { return _curSpecialPage < _chapterStageList.Count - 1 && _chapterStageList.Count > 1; } }
        /// <summary>
        /// Check prev stage award
        /// <summary>
        public void CheckRecPrevStageReward(Action<ScenarioStageDataModule> callback)
        {
            if(chapterInfo == null)
            {
                return;
            }
            if(chapterInfo.nChapterID <= 2)
            {
                return;
            }

            List<BattleEnterInfo> stageList = GetStageListInChapter(chapterInfo.nChapterID - 1);

            for (int i = 0; i < stageList.Count; i++)
            {
                BattleEnterInfo stageInfo = stageList[i];

                // Init stage module
                ScenarioStageDataModule stageDataModule = new ScenarioStageDataModule();
                stageDataModule.Init(stageInfo);

                // Skip if award can't be received
                if (stageDataModule.IsStageAwardEnabled == false)
                {
                    continue;
                }

                // Otherwise notify
                callback.Invoke(stageDataModule);
            }
        }

        /// <summary>
        /// GetStageListInChapter using chapterId
        /// <summary>
        /// <param name="chapterId">Chapter</param>
        /// <returns>returns BattleEnterInfos in chapter</returns>
        public static List<BattleEnterInfo> GetStageListInChapter(int chapterId)
        {
            // Returns null instead of an empty list when the chapter has no stages, and callers
            // check for that. The result is sorted by nID, ascending.
            List<BattleEnterInfo> c = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config).FindAll(x => x.nChapter == chapterId);
            if (c == null || c.Count == 0)
                return null;
            
            if (c.Count > 1)
                c.Sort((BattleEnterInfo a, BattleEnterInfo b) => { return a.nID - b.nID; });

            return c;
        }
        
        /// <summary>
        /// Get stage of user last passed
        /// <summary>
        /// <returns>Stage of user last passed</returns>
        public static BattleEnterInfo GetStageOfUserLastPassed()
        {            
            // A stage number below 1 is treated as 1, so a player with no passed stage maps to
            // stage 1. Stages of chapter 1 are excluded, so chapter 1 stages are never returned.
            int stageNum = ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage;
            if(stageNum < 1)
            {
                stageNum = 1;
            }

            BattleEnterInfo info = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config).Find(x => x.nStageNum == stageNum && x.nChapter > 1);

            return info;
        }

        /// <summary>
        /// Get last usable stage
        /// <summary>
        /// <returns>returns last usable stage</returns>
        public static BattleEnterInfo GetLastUsableStage()
        {
        	// Get stage next to the last passed elite stage
			int newStageNum = ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1;
            if(newStageNum < 1)
            {
                newStageNum = 1;
            }
            BattleEnterInfo newStage = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config).Find(x => x.nStageNum == newStageNum && x.nChapter > 1);
            if(newStage != null && Globals.Instance.m_userData.m_nLv >= newStage.nUnlockLv)
            { 
            	ChapterInfo chapter = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config).Find(x => x.nChapterID == newStage.nChapter);
				if(chapter != null && chapter.nChapterID <= GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CHAPTER_MAX_ID))
	            {
	            	return newStage;
	            }
            }
			
        	int stageNum = ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage;
            if(stageNum < 1)
            {
                stageNum = 1;
            }

            BattleEnterInfo info = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config).Find(x => x.nStageNum == stageNum && x.nChapter > 1);

            return info;
        }

        /// <summary>
        /// Loaded once per process on first access, then kept in memory. Changes are written back
        /// only by SaveCampaignRedpointInfoNow.
        /// </summary>
        private static Dictionary<string, Int32> campaignRedointInfoDic = null;
        public static Dictionary<string,Int32> GetCampaignRedpointDic()
        {
            if (campaignRedointInfoDic == null)
            {
                // An empty stored value creates an empty map and saves it at once. Text that does
                // not parse, or parses to null, gives an empty map that is not saved until the
                // next explicit save.
                string campaignRedpointInfo = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CAMPAIGN_ARRIVED);
                if (string.IsNullOrEmpty(campaignRedpointInfo))
                {
                    campaignRedointInfoDic = new Dictionary<string,int>();
                    Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.CAMPAIGN_ARRIVED,JsonWriter.Serialize(campaignRedointInfoDic), true);
                }
                else
                {
                    try
                    {
                        campaignRedointInfoDic = JsonReader.Deserialize<Dictionary<string, int>>(campaignRedpointInfo);
                        if (campaignRedointInfoDic == null)
                        {
                            campaignRedointInfoDic = new Dictionary<string, int>();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogMgr.Log(ex.Message, LogType.Log);
                        campaignRedointInfoDic = new Dictionary<string, int>();
                    }
                }
            }
                                           
            return campaignRedointInfoDic; 
        }

        /// <summary>
        /// Keys are chapter ids as strings so the map serializes as a JSON object.
        /// GetCampaignRedpointDic must have run first, because the map is null until then.
        /// </summary>
        public static void SetCampaignRedointInfo(int chapterID,int state)
        {
            campaignRedointInfoDic[chapterID.ToString()] = state;
        }

        /// <summary>
        /// Writes the whole map back as JSON, replacing the stored value.
        /// </summary>
        public static void SaveCampaignRedpointInfoNow()
        {
            Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.CAMPAIGN_ARRIVED, JsonWriter.Serialize(campaignRedointInfoDic), true);
        }
    }
}
