/*
 * Draws one row of the guild member list from an injected GuildMember and opens a player detail
 * view when the row is clicked. The click sends a watch-friend request. Its callback builds a
 * PlayerInfo from the member and the PlayerWatchData module, then creates and injects the friend
 * view. When that view's callback fires, it re-requests the guild view. Label bindings redraw
 * level, offline time, name, score, role and the stair badge as their fields change.
 */
using TCG;
using UnityEngine;

/// <summary>
/// Guild MemberInfo Item View Template
/// </summary>
public class TemplateGuildMemberInfoItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildMemberInfoItem";
    [TCG.InjectData]
    private TCG.GuildMember guildMember; 
    [TCG.InjectData]
    private TCG.GuildDetailModule guildDetail;

    public TemplateGuildMemberInfoItem()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeStart()
    {
        RespondButtonClick(this.gameObject, (go) =>
        {
            // The callback does not check err; the view is built from whatever PlayerWatchData
            // holds.
            Singleton<NetSender>.Instance.C2S_WATCH_FRIEND(guildMember.uid.Value, (err) =>
            {
                var des = DataRepository.GlobalRepo.FetchDataModule<PlayerWatchData>();
                var learInfo = new PlayerInfo
                {
                    displayName = guildMember.username.Value,
                    lv = guildMember.lv.Value,
                    uid = guildMember.uid.Value,
                    layoutState = PlayerDetailLayoutState.Guild,
                    Detail = new PlayerInfo.PlayerDetail
                    {
                        bestWin = des.bestWin.Value,
                        heroIdList = des.heroIdList.Value,
                        stair = des.stair.Value,
                        star = des.star.Value,
                        strGuildName = des.guildName.Value,
                        isDetailInited = true,
                        stairScore = des.stairScore.Value
                    }
                };

                var template = TemplateFriendViewUI.Create();
                // Data is injected into the new view before ReInit, which then receives the member
                // and detail info.
                Singleton<DataInjector>.Instance.Inject(template.gameObject);
                template.ReInit(learInfo, guildMember, () =>
                {
                    Singleton<NetSender>.Instance.C2S_GUILD_WATCH(guildDetail.guildId.Value);
                });
            });
        });

        this.RespondData<UILabel>("TextWidget/LevelText", guildMember, guildMember.lv.Name, (args) =>
        {
            // A level of 0 shows only the prefix message with no number.
            args.target.text = MessageManager.Instance.GetMessageInfo(8000) + (((TCG.NumDataHandler<int>)args.updateData).Value == 0 ? string.Empty : args.updateData.Value.ToString());
        });
        this.RespondData<UILabel>("TextWidget/OfflineText", guildMember, guildMember.lastTime.Name, (args) =>
        {
            var offline = ((TCG.NumDataHandler<int>)args.updateData).Value;
            args.target.text = TimeUtility.OfflineTimeStr(offline);
        });
        this.RespondData<UILabel>("TextWidget/NameText", guildMember, guildMember.username.Name, (args) =>
        {
            args.target.text = string.IsNullOrEmpty(args.updateData.Value as string)
                ? string.Empty
                : args.updateData.Value.ToString();
        });
        this.RespondData<UILabel>("TextWidget/ScoreText", guildMember, guildMember.guildScore.Name, (args) =>
        {
            string scoreStr = MessageManager.Instance.GetMessageInfo(2504);
            args.target.text = string.Format("{0}:{1}", scoreStr, args.updateData.Value);
        });
        this.RespondData<UILabel>("TextWidget/TypeText", guildMember, guildMember.power.Name, (args) =>
        {
            // Roles 1, 2 and 3 map to messages 802, 801 and 800; for example, role 1 gives index 0
            // and message 802. Other values leave the label text unchanged.
            int idx = ((TCG.NumDataHandler<int>)args.updateData).Value - 1;
            int[] msgIds = { 802, 801, 800 };
            if (idx >= 0 && idx < msgIds.Length)
            {
                args.target.text = MessageManager.Instance.GetMessageInfo(msgIds[idx]);
            }
            // The update event is sent on every role change, even when the label was not changed.
            EventManager.SendEvent(GameEvent.EventType.UPDATE_MEMBER_INFO, guildMember);
        });

        this.RespondData(guildMember, guildMember.stair.Name, (args) =>
        {
            var rankData = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);
            // With a positive stairScore the badge uses stair entry 0; otherwise it uses the entry
            // whose ID equals the member's stair. The score is read only when the stair field
            // changes.
            var info = rankData.Find((_info) => { return (guildMember.stairScore.Value <= 0 && _info.ID == guildMember.stair.Value) || (guildMember.stairScore.Value > 0 && _info.ID == 0); });
            if (info != null)
            {
                UISprite spt = this.gameObject.GetCompt<UISprite>("AvatarImage");
                UILabel labStairScore = this.gameObject.GetCompt<UILabel>("AvatarImage/StairScore");
                if (spt != null)
                {
                    spt.spriteName = info.StairRank;
                }

                spt = this.gameObject.GetCompt<UISprite>("AvatarImage/Level");
                if (spt != null)
                {
                    // A non-positive score shows the rank number sprite and hides the score label;
                    // a positive score hides the sprite and shows the score as text.
                    if (guildMember.stairScore.Value <= 0)
                    {
                        spt.spriteName = info.RankNum.ToString();
                        labStairScore.gameObject.SetActive(false);
                    }
                    else
                    {
                        spt.gameObject.SetActive(false);
                        labStairScore.text = guildMember.stairScore.Value.ToString();
                    }
                }
            }
        });
    }
}
