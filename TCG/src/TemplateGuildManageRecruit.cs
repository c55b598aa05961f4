/*
 * Manages guild recruitment: an open/close switch for recruiting, a minimum stair requirement and
 * the list of pending applicants. On start it passes a GuildInteractiveData with rtype 5 to
 * RemoveChatContent and resets the guild quick-bar red point. RankLimitData holds a pending stair
 * choice that the Prev and Next buttons step through. SetGuildCondition sends it to the server,
 * then either commits it to playerGuild on success or rebuilds RankLimitData from the committed
 * needStair on failure. The bIsRecv flag keeps one request in flight at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TCG;
using UnityEngine;

/// <summary>
/// Guild Manage Recruit View Template
/// </summary>
public class TemplateGuildManageRecruit : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildManageRecruit";

    [TCG.InjectData]
    private TCG.PlayerGuildModule playerGuild;

    /// <summary>
    /// Holds the pending rank choice; it differs from playerGuild.needStair only while a change
    /// awaits the server.
    /// </summary>
    private RankLimitData rankLimit = new RankLimitData();
    /// <summary>
    /// False while a change request awaits its reply.
    /// </summary>
    private bool bIsRecv = true;

    /// <summary>
    /// Keeps a descending-sorted copy of the stair list and the index of the current choice;
    /// curRankId is the observable pending rank.
    /// </summary>
    private class RankLimitData : TCG.DataContainer
    {
        [TCG.InjectData]
        public TCG.NumDataHandler<int> curRankId;

        private List<StairInfo> _allRanks;

        private int idx;

        public void Init(int current, List<StairInfo> ranks)
        {
            //copy
            StairInfo[] srcArr = ranks.ToArray();
            // The list is copied before sorting so the config list passed in keeps its order.
            _allRanks = new List<StairInfo>(srcArr);
            //sort
            _allRanks.Sort((a, b) => { return b.ID - a.ID; });
            // A current value not found in the list resolves through Get to the first entry, the
            // highest ID, so idx then points at that entry.
            Set(Get(current).ID);
            idx = _allRanks.FindIndex((a) => { return a.ID == curRankId.Value; });
        }

        [Obsolete]
        public void Reset()
        {
            Set(curRankId.Value);
        }

        public void Prev()
        {
            // Clamped at the first entry; stepping past it does nothing.
            if (idx - 1 < 0)
            {
                return;
            }
            idx--;
            Set(_allRanks[idx].ID);
        }

        public void Next()
        {
            // Clamped at the last entry.
            if (idx + 1 > _allRanks.Count - 1)
            {
                return;
            }
            idx++;
            Set(_allRanks[idx].ID);
        }

        public StairInfo Get(int rankId)
        {
            var ret = _allRanks.Find((a) => { return a.ID == rankId; });
            if (ret == null)
            {
                // Unknown rank ids fall back to the highest-ID entry.
                ret = _allRanks[0];
            }
            return ret;
        }

        private void Set(int rankId)
        {
            curRankId.Value = rankId;
        }
    }

    public TemplateGuildManageRecruit()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeStart()
    {
        List<IDataModule> toRemove = new List<IDataModule>();
        GuildInteractiveData message = new GuildInteractiveData();
        message.rtype.Value = 5;
        toRemove.Add(message);
        playerGuild.RemoveChatContent(toRemove.ToArray());

        var _redPointData = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RedPointModule>();
        if(_redPointData.redPointList != null)
        {
            var rpData = new TCG.RedPointData(TCG.RedPointData.Type.QuickBar_Guild, 0, 0);
            _redPointData.UpdateRedPointData(rpData);
        }

        //init
        rankLimit.Init(playerGuild.needStair.Value, StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config));

        RespondButtonClick("BlackBG", (go) => { Singleton<UIManager>.Instance.Popdown(this.gameObject); });
        RespondButtonClick("Container/CloseButton", (go) => { Singleton<UIManager>.Instance.Popdown(this.gameObject); });

        RespondButtonClick("Container/ConntentWidget/Top/LimitWidget/PrevButton", (go) =>
        {
            // Steps only when no change is pending. A step changes curRankId before the reply
            // arrives, so later clicks are ignored until success commits the value or failure
            // resets it.
            if (playerGuild.needStair.Value == rankLimit.curRankId.Value)
            {
                rankLimit.Prev();
                // The current open/close state is resent unchanged together with the new stair.
                SetGuildCondition(playerGuild.isRecruitOpen.Value, rankLimit.curRankId.Value);
            }
        });
        RespondButtonClick("Container/ConntentWidget/Top/LimitWidget/NextButton", (go) =>
        {
            if (playerGuild.needStair.Value == rankLimit.curRankId.Value)
            {
                rankLimit.Next();
                SetGuildCondition(playerGuild.isRecruitOpen.Value, rankLimit.curRankId.Value);
            }
        });

        // Only the button for the opposite action is shown: Open while recruiting is closed, Close
        // while it is open.
        RespondData(playerGuild, "isRecruitOpen", (args) =>
        {
            this.gameObject.GetObj("Container/ConntentWidget/Top/RecruitButtonOpen").SetActive(!playerGuild.isRecruitOpen.Value);
            this.gameObject.GetObj("Container/ConntentWidget/Top/RecruitButtonClose").SetActive(playerGuild.isRecruitOpen.Value);
        });
        // These send the committed stair. With no pending step, curRankId equals needStair, so a
        // successful reply commits the same stair.
        RespondButtonClick("Container/ConntentWidget/Top/RecruitButtonClose", (go) => { SetGuildCondition(false, playerGuild.needStair.Value); });
        RespondButtonClick("Container/ConntentWidget/Top/RecruitButtonOpen", (go) => { SetGuildCondition(true, playerGuild.needStair.Value); });

        this.RespondData<UIGrid>("Container/ConntentWidget/Content/ScrollList", playerGuild, playerGuild.applyList.Name, HelpToCreateScrollList("Prefab/UI/TemplateUI/GuildUI/TemplateGuildMemberRecruitItem"));

        // The label follows the committed needStair, not the pending choice, and shows its
        // BattleName through Get's fallback.
        this.RespondData<UILabel>("Container/ConntentWidget/Top/LimitWidget/Option/Text", playerGuild, playerGuild.needStair.Name, (args) =>
        {
            var rank = (int)args.updateData.Value;
            args.target.text = rankLimit.Get(rank).BattleName;
        });

        InitLab();
    }

    private void SetGuildCondition(bool bIsAuto, int stair)
    {
        // Calls made while a request is in flight are dropped without sending.
        if (bIsRecv == true)
        {
            bIsRecv = false;
            Singleton<NetSender>.Instance.C2S_GUILD_CHANGE_NEED_STAIR(bIsAuto, stair, (err) =>
            {
                if (err == 0)
                {
                    // On success the committed stair is taken from rankLimit, not from the stair
                    // argument.
                    playerGuild.needStair.Value = rankLimit.curRankId.Value;
                    playerGuild.isRecruitOpen.Value = bIsAuto;
                }
                else
                {
                    // On failure the list and index are rebuilt from the committed stair, which
                    // undoes the pending step.
                    rankLimit.Init(playerGuild.needStair.Value, StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config));
                }
                bIsRecv = true;
            });
        }
    }

    private void InitLab()
    {
        this.gameObject.GetCompt<UILabel>("Container/TitleLabel").text = MessageManager.Instance.GetMessageInfo(849);
        this.gameObject.GetCompt<UILabel>("Container/ConntentWidget/Top/RecruitLabel").text = MessageManager.Instance.GetMessageInfo(853);
        this.gameObject.GetCompt<UILabel>("Container/ConntentWidget/Top/RecruitButtonOpen/Label").text = MessageManager.Instance.GetMessageInfo(854);
        this.gameObject.GetCompt<UILabel>("Container/ConntentWidget/Top/RecruitButtonClose/Label").text = MessageManager.Instance.GetMessageInfo(863);
        this.gameObject.GetCompt<UILabel>("Container/ConntentWidget/Top/LimitWidget/LimitLabel").text = MessageManager.Instance.GetMessageInfo(855);
    }
}
