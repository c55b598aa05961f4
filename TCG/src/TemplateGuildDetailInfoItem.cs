/*
 * One row in a list of guilds, bound to an injected GuildInfo. It shows the guild's initial, name,
 * icon, level and member count against capacity. The View button sends C2S_GUILD_WATCH for the
 * guild's id, and its reply opens the TemplateGuildDetail popup in the LayoutGuild layout.
 */
using TCG;
using UnityEngine;

public class TemplateGuildDetailInfoItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetailInfoItem";

    [InjectData]
    GuildInfo guildInfo;

    public TemplateGuildDetailInfoItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "ViewButton/Label").text = MessageManager.Instance.GetMessageInfo(838);
        MGUtility.GetCompt<UILabel>(gameObject, "LevelLabel").text = MessageManager.Instance.GetMessageInfo(840);
        MGUtility.GetCompt<UILabel>(gameObject, "NumLabel").text = MessageManager.Instance.GetMessageInfo(841);
        RespondData<UILabel>("IconWidget/NameText", guildInfo, guildInfo.guildName.Name,
      (args) =>
      {
          string kTemp = args.updateData.Value as string;
          // The icon text is the first character of the guild name.
          args.target.text = kTemp.Substring(0, 1);
      });
        RespondData<UILabel>("NameText", guildInfo, guildInfo.guildName.Name,
    (args) =>
    {
        args.target.text = args.updateData.Value as string;
    });
        RespondData<UILabel>("NumText", guildInfo, guildInfo.memberCount.Name,
     (args) =>
     {
         // Capacity starts at the global GUILD_MEMBER_MAX and is replaced by the Member value of
         // the config for totalLv. Example: 12 members and a config with Member 40 show "12/40".
         // The handler is bound to memberCount only, and totalLv is read when it fires.
         int maxMemberCount = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_MEMBER_MAX);
         tcgData.GuildLevelConfig config = null;
         StaticData.ms_dicGuildLevelConfig.TryGetValue(guildInfo.totalLv.Value, out config);
         if (config != null)
         {
             maxMemberCount = config.Member;
         }
         args.target.text = string.Format("{0}/{1}", args.updateData.Value, maxMemberCount);
     });
        RespondData<UILabel>("LevelText", guildInfo, guildInfo.totalLv.Name,
        (args) =>
        {
            args.target.text = args.updateData.Value.ToString();
        });
        RespondData<UISprite>("IconWidget/Icon", guildInfo, guildInfo.guildIconId.Name,
       (args) =>
       {
           // Icon id 0 hides the icon; a configured id loads "Atlas/" plus the atlas name and sets
           // the sprite name.
           args.target.gameObject.SetActive(guildInfo.guildIconId.Value != 0);
           GuildIconData config = null;
           if (StaticData.ms_dicGuildIconConfig.TryGetValue(guildInfo.guildIconId.Value, out config))
           {
               args.target.atlas = Singleton<GameDataManager>.Instance.LoadObject<UIAtlas>(string.Format("Atlas/{0}", config.Atlas.Value));
               args.target.spriteName = config.Icon.Value; ;
           }
       });



        RespondButtonClick("ViewButton", (go) =>
        {
            Singleton<NetSender>.Instance.C2S_GUILD_WATCH(guildInfo.guildId.Value, (err) =>
            {
                // The detail popup opens once the watch request answers, without checking err.
                Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetail", UIDefine.LAYOUT_TYPE.LayoutGuild);
            });
        });
    }
}
