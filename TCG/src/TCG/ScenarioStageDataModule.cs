/*
 * Holds the state for one scenario stage. Init takes a battle entry, looks up its static battle
 * config by ID and publishes the ID; the properties then derive display text and progress flags.
 * Init must run before any property is read, since they all read info or info2. Story stages are
 * judged against the player's highest elite stage. Special stages are judged per campaign, against
 * the finished count, the owned stage packages and two underscore-joined tried lists kept in user
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace TCG
{
    public class ScenarioStageDataModule : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> CurStageId;

        /// <summary>
        /// Static battle config row for the current entry, found in Init by matching nID; it stays
        /// null if no row matches.
        /// </summary>
        private BattleInfo info2;

        public BattleEnterInfo info { get; private set; }

        public void Init(BattleEnterInfo info)
        {
            this.info = info;
            info2
                = StaticData
                    .GetDataList<BattleInfo>(StaticData.DataType.DT_BattleInfo_Config)
                    .Find(x => x.nID == info.nID);

            // Writing the handler last means listeners of CurStageId already see info and info2
            // set.
            CurStageId.Value = info.nID;
        }

        public string StageBossAvatar
        {
            get
            {
                // An empty boss icon in the config falls back to a fixed default icon name under
                // the same path.
                return string.Format(
                    "Card/StageIcon/{0}", 
                    string.IsNullOrEmpty(info2.strBossIcon) ? "10021" : info2.strBossIcon);
            }
        }

        public string StageDescription
        {
            get
            {
                // Looks the description up by talk ID on every read; a missing row yields an empty
                // string.
                var ev =
                    StaticData
                        .GetDataList<EV_WordInfo>(StaticData.DataType.DT_EV_Word_Config)
                        .Find(x => x.nTalkID == info.nDes);
                return ev == null ? string.Empty : ev.strTalkTxt;
            }
        }

        public string StageName
        {
            get { return info2.strBattleName; }
        }

        public bool IsNewStage
        {
            get
            {
                // The STAGE_ARRIVED entry is read as a stage order. A missing or non-numeric value
                // is reset to "0" and written back, so reading this property can change user data.
                string NewestStageOrder
                    = Globals.Instance.m_userData.GetCommonPair(
                        UserData.COMMON_PAIR_KEY.STAGE_ARRIVED);
                if (string.IsNullOrEmpty(NewestStageOrder)
                    || !Singleton<UIToolsClass>.Instance.IsNumberStr(NewestStageOrder))
                {
                    Globals.Instance.m_userData.SetCommonPair(
                        UserData.COMMON_PAIR_KEY.STAGE_ARRIVED, "0", true);
                    NewestStageOrder = "0";
                }

                // 曾经获得的stage的最大order + 1 == 全部解锁的stage的最大order 并且 曾经获得的stage最大order != 当前最新stage
                return info.nStageNum
                       == ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1
                       && info.nStageNum != int.Parse(NewestStageOrder);
            }
        }

        public bool IsLastStage
        {
            get
            {
                // Compares against the last stage in the chapter list; a null list gives false.
                var stages = ScenarioDataModule.GetStageListInChapter(info.nChapter);
                if (stages == null)
                {
                    return false;
                }

                return info.nID == stages[stages.Count - 1].nID;
            }
        }

        public bool IsStagePass
        {
            get
            {
                // Outside chapter 1, m_nEliteStage 4 marks stages 1 to 5 as passed, one more stage
                // than IsStageAwardEnabled allows.
                if (info.nChapter == 1)
                {
                    // 剧情第一章总会同时解锁，显示通关
                    return true;
                }

                // 当前剧情最大完成度 + 1 >= 该关卡个数 == 有通关记录
                return ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1
                       >= info.nStageNum;
            }
        }

        // 新的关卡？
        public bool IsNewSpecialStage
        {
            get
            {
                // Progress recorded for this campaign, 0 when the campaign has no entry.
                int finishStageNum = 0;
                if (ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex.ContainsKey(
                    info.nCampaignID))
                {
                    finishStageNum
                        = ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex[
                            info.nCampaignID];
                }

                bool isTried = false;
                // SPECIAL_TICKET_TRIED and SPECIAL_STAGE_TRIED are parallel underscore-joined
                // lists: the campaign ID at position i pairs with the highest tried stage order at
                // position i. For example, "3_7" and "2_5" give campaign 7 a tried order of 5, so
                // its stages 1 to 5 count as tried.
                string strBuffCampaignIDs = Globals.Instance.m_userData.GetCommonPair(
                    UserData.COMMON_PAIR_KEY.SPECIAL_TICKET_TRIED);
                string strBuffStages = Globals.Instance.m_userData.GetCommonPair(
                    UserData.COMMON_PAIR_KEY.SPECIAL_STAGE_TRIED);
                if (!string.IsNullOrEmpty(strBuffCampaignIDs))
                {
                    var nBuffCampaigns = strBuffCampaignIDs.Split('_').ToList();
                    if (nBuffCampaigns.Contains(info.nCampaignID.ToString()))
                    {
                        int index = nBuffCampaigns.IndexOf(info.nCampaignID.ToString());
                        var nBuffStages = strBuffStages.Split('_').ToList();
                        int maxTriedStageOrder = int.Parse(nBuffStages[index]);
                        isTried = maxTriedStageOrder >= info.nStageNum;
                    }
                }

                // Example: an owned, untried campaign with progress 2 makes stage 3 new and no
                // other stage.
                bool inOwnedStagePackage =
                        Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(
                            info.nCampaignID);
                return inOwnedStagePackage // 需要对应的关卡packageID存在
                       && info.nStageNum == finishStageNum + 1 // 进度匹配
                       && !isTried;// 没有挑战过（有曾经挑战过比当前关高的也算挑战成功）
            }
        }

        // 特殊关通过了
        public bool IsSpecialStagePass
        {
            get
            {
                bool inOwnedStagePackage =
                        Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(
                            info.nCampaignID);
                if (!inOwnedStagePackage)
                {
                    return false; // 没有这个套餐自然不存在关卡挑战和奖励领取的行为
                }

                // There is no chapter shortcut here; progress 2 marks stages 1 to 3 as passed.
                int finishStageNum = 0;
                if (ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex.ContainsKey(
                    info.nCampaignID))
                {
                    finishStageNum
                        = ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex[
                            info.nCampaignID];
                }

                // 曾经挑战过 == 已经挑战成功了进度+1
                return finishStageNum + 1 >= info.nStageNum;
            }
        }

        // 当前剧情模式下该关卡是否可以领通关奖励
        public bool IsStageAwardEnabled
        {
            get
            {
                // Needs the stage not yet rewarded and m_nEliteStage at least its order. So with
                // m_nEliteStage 4, stage 5 shows as passed but has no award yet.
                return (!ModuleGIMainMenu.Instance.m_pveData.stageRewardedList.Contains(
                           info.nID))
                       && (ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage
                           >= info.nStageNum);
            }
        }

        // 当前特殊关卡是否可以领通关奖励
        public bool IsStageSpecialAwardEnabled
        {
            get
            {
                bool isPass = false;
                bool inOwnedStagePackage =
                        Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(
                            info.nCampaignID);
                if (!inOwnedStagePackage)
                {
                    return false;
                }

                int finishStageNum = 0;
                // The empty default lets the Contains below work when the campaign has no reward
                // record.
                List<int> finishedStageIDs = new List<int>();
                if (ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex.ContainsKey(
                    info.nCampaignID))
                {
                    finishStageNum
                        = ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex[
                            info.nCampaignID];
                }
                if (ModuleGIMainMenu.Instance.m_pveData
                        .m_finishedTicketStageRewardList.ContainsKey(info.nCampaignID))
                {
                    finishedStageIDs
                        = ModuleGIMainMenu.Instance.m_pveData
                            .m_finishedTicketStageRewardList[info.nCampaignID];
                }

                // isOpen means this stage's reward was already taken. Progress 2 allows rewards
                // for stages 1 and 2 only, one stage fewer than IsSpecialStagePass counts.
                bool isOpen = finishedStageIDs.Contains(info.nID);
                isPass = finishStageNum >= info.nStageNum;
                return !isOpen && isPass;
            }
        }
    }
}
