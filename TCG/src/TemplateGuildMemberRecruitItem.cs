/*
 * Draws one pending applicant row in the recruit list from an injected GuildApplyInfoData. Yes and
 * No send a join-apply answer of 1 or 0 for the applicant's uid. After a successful reply,
 * RefreshGuild re-requests the apply list and the guild view. Two bindings on the stair field fill
 * the rank name label and the avatar badge, and both prefer stair entry 0 when stairScore is
 * positive.
 */
using UnityEngine;

/// <summary>
/// Guild MemberRecruit Item View Template
/// </summary>
public class TemplateGuildMemberRecruitItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildMemberRecruitItem";
    [TCG.InjectData]
    private TCG.GuildApplyInfoData applyInfo;
    [TCG.InjectData]
    private TCG.PlayerGuildModule playerGuild;

    public TemplateGuildMemberRecruitItem()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        RespondButtonClick("YesButton", (go) =>
        {
            Singleton<NetSender>.Instance.C2S_GUILD_JOIN_APPLY(applyInfo.uid.Value, 1, (err) =>
            {
                if (err == 0)
                {
                    RefreshGuild();
                }
            });
        });
        RespondButtonClick("NoButton", (go) =>
        {
            Singleton<NetSender>.Instance.C2S_GUILD_JOIN_APPLY(applyInfo.uid.Value, 0, (err) =>
            {
                if (err == 0)
                {
                    RefreshGuild();
                }
            });
        });

        this.RespondData<UILabel>("TextWidget/LevelText", applyInfo, applyInfo.lv.Name, (args) =>
        {
            // Shows the level as "LV." followed by the value.
            args.target.text = string.Format("LV.{0}", args.updateData.Value);
        });
        this.RespondData<UILabel>("TextWidget/NameText", applyInfo, applyInfo.username.Name, (args) =>
        {
            string des = string.IsNullOrEmpty(args.updateData.Value as string) ? string.Empty : args.updateData.Value.ToString();
            // The length check counts bytes in the system default encoding, not characters; text
            // over 8 bytes is passed with 8 to GetString and then gets "..." appended.
            if (System.Text.Encoding.Default.GetByteCount(des) > 8)
                args.target.text = Singleton<UIToolsClass>.Instance.GetString(des, 8) + "...";
            else
                args.target.text = des;
        });

        this.RespondData<UILabel>("TextWidget/TypeText", applyInfo, applyInfo.stair.Name, (args) =>
        {
            StairInfo data;
            // A positive stair score shows the name of stair entry 0 instead of the applicant's
            // own stair; a missing entry leaves the label empty.
            if (applyInfo.stairScore.Value > 0)
            {
                args.target.text = StaticData.ms_stairlistDic.TryGetValue(0, out data) ? data.BattleName : string.Empty;
            }
            else
            {
                args.target.text = StaticData.ms_stairlistDic.TryGetValue(applyInfo.stair.Value, out data) ? data.BattleName : string.Empty;
            }
        });

        RespondData(applyInfo, applyInfo.stair.Name, (args) =>
        {
            var rankData = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);
            StairInfo info = null;
            if (applyInfo.stairScore.Value > 0)
            {
                info = rankData.Find((_info) => { return _info.ID == 0; });
                // The score label is switched on only in this branch; a non-positive score never
                // changes its visibility.
                UILabel labStairScore = this.gameObject.GetCompt<UILabel>("AvatarImage/StairScore");
                labStairScore.gameObject.SetActive(true);
                labStairScore.text = applyInfo.stairScore.Value.ToString();
            }
            else
            {
                info = rankData.Find((_info) => { return _info.ID == applyInfo.stair.Value; });
            }
            if (info != null)
            {
                UISprite spt = this.gameObject.GetCompt<UISprite>("AvatarImage");
                if (spt != null)
                {
                    spt.spriteName = info.StairRank;
                }

                spt = this.gameObject.GetCompt<UISprite>("AvatarImage/Level");
                if (spt != null)
                {
                    // With a positive score the level sprite is hidden; otherwise it shows the
                    // entry's rank number.
                    if (applyInfo.stairScore.Value > 0)
                    {
                        spt.gameObject.SetActive(false);
                    }
                    else
                    {
                        spt.spriteName = info.RankNum.ToString();
                    }
                }
            }
        });
        this.gameObject.GetCompt<UILabel>("YesButton/Label").text = MessageManager.Instance.GetMessageInfo(866);
        this.gameObject.GetCompt<UILabel>("NoButton/Label").text = MessageManager.Instance.GetMessageInfo(867);
    }

    /// <summary>
    /// Both requests are sent without callbacks, so the refreshed data arrives through the
    /// responses' own handling.
    /// </summary>
    private void RefreshGuild()
    {
        Singleton<NetSender>.Instance.C2S_GUILD_VIEW_APPLY();
        Singleton<NetSender>.Instance.C2S_GUILD_WATCH(playerGuild.guildId.Value);
    }
}
