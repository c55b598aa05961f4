/*
 * A guild detail popup that shows a guild's info and member list and offers actions that depend on
 * the viewer's role. Quit asks for confirmation, sends C2S_GUILD_EXIT, and only on success clears
 * the local guild and closes. Join, recruit management, notice and icon change each send a request
 * or open a child popup. Button visibility is computed once at start from playerGuild and
 * guildDetail. Every label, the member list and the exp bar are bound with RespondData to
 * GuildDetailModule fields.
 */
using TCG;
using System.Collections.Generic;
using UnityEngine;

public class TemplateGuildDetail : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetail";

    [InjectData]
    GuildDetailModule guildDetail;

    [InjectData]
    PlayerGuildModule playerGuild;

    public TemplateGuildDetail() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
    }

    protected override void OnSafeDestroy()
    {
    }

    protected override void OnSafeStart()
    {
        // Fixed localized labels are set before the handlers and bindings are registered.
        InitLab();

        RespondButtonClick("BlackBG", (go) =>
        {
            Singleton<UIManager>.Instance.Popdown(gameObject);
        });

        RespondButtonClick("Container/CloseButton", (go) =>
        {
            Singleton<UIManager>.Instance.Popdown(gameObject);
        });

        RespondButtonClick("Container/ConntentWidget/Top/QuitButton", (go) =>
        {
            string content = MessageManager.Instance.GetMessageInfo(2505);

            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, content, () =>
            {
                Singleton<NetSender>.Instance.C2S_GUILD_EXIT(
                (err) =>
                {
                    // On a nonzero err the local guild state is kept and the popup stays open.
                    if (err == 0)
                    {
                        playerGuild.QuitGuild();
                        Singleton<UIManager>.Instance.Popdown(gameObject);
                    }

                });
            }, null);
        });

        RespondButtonClick("Container/ConntentWidget/Top/JoinButton", (go) =>
        {
            Singleton<NetSender>.Instance.C2S_GUILD_JOIN(guildDetail.guildId.Value, (err) =>
            {
                // The popup closes whatever the result, and only a zero err shows the OK-only
                // confirm with message 814.
                Singleton<UIManager>.Instance.Popdown(gameObject);
                if (err == 0)
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, 814, null, null);
                }
            });
        });

        RespondButtonClick("Container/ConntentWidget/Top/ManageRecruitButton", (go) =>
        {
            Singleton<NetSender>.Instance.C2S_GUILD_VIEW_APPLY((err) =>
            {
                // The recruit manager opens once the apply list request answers, without checking
                // err.
                Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildManageRecruit", gameObject);
            });
        });

        RespondButtonClick("Container/ConntentWidget/Top/ManageNoticetButton", (go) =>
        {
            Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildManageNotice", gameObject);
        });

        RespondButtonClick("Container/ConntentWidget/Top/ChangeIconButton", (go) =>
        {
            Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildIconSelect", gameObject);
            // The event carries the guild's current icon id.
            EventManager.SendEvent(GameEvent.EventType.CHANGE_GUILD_ICON, guildDetail.guildIconId.Value);
        });

        // These flags are evaluated only here and are not bound to data. Join and Quit depend only
        // on isMyGuild, so exactly one of them is shown.
        bool isMyGuild = playerGuild.IsMyGuild(guildDetail.guildId.Value);
        // Manager status is checked for the logged-in user id.
        bool isManager = guildDetail.IsGuildManager(Globals.Instance.m_userData.m_nUserID);


        MGUtility.GetObj(gameObject, "Container/ConntentWidget/Top/QuitButton").SetActive(isMyGuild);
        MGUtility.GetObj(gameObject, "Container/ConntentWidget/Top/ManageRecruitButton").SetActive(isManager);
        MGUtility.GetObj(gameObject, "Container/ConntentWidget/Top/ManageNoticetButton").SetActive(isManager);
        MGUtility.GetObj(gameObject, "Container/ConntentWidget/Top/JoinButton").SetActive(!isMyGuild);
        MGUtility.GetObj(gameObject, "Container/ConntentWidget/Top/ChangeIconButton").SetActive(isManager);

        RespondData<UILabel>("Container/ConntentWidget/Top/IconWidget/ShortNameText", guildDetail, guildDetail.guildName.Name,
            (args) =>
            {
                // The short name is the first character of the guild name, for example "Dragon"
                // gives "D"; a null or empty name gives an empty label.
                args.target.text = string.IsNullOrEmpty(args.updateData.Value as string) ? string.Empty : args.updateData.Value.ToString().Substring(0, 1);

            }
           );

        RespondData<UILabel>("Container/ConntentWidget/Top/IconWidget/NameText", guildDetail, guildDetail.guildName.Name,
            (args) =>
            {
                args.target.text = string.IsNullOrEmpty(args.updateData.Value as string) ? string.Empty : args.updateData.Value.ToString();
            }
           );
        RespondData<UILabel>("Container/ConntentWidget/Top/QQText", guildDetail, guildDetail.qq.Name,
       (args) =>
       {
           // updateData is cast to NumDataHandler<int>, and a value of 0 leaves the label blank.
           args.target.text = (args.updateData as NumDataHandler<int>).Value == 0 ? string.Empty : args.updateData.Value.ToString();
       }
      );
        RespondData<UILabel>("Container/ConntentWidget/Top/ScoreText", guildDetail, guildDetail.needStair.Name,
        (args) =>
        {
            // Message 1704 is the fallback and is overwritten only when needStair is found in
            // ms_stairlistDic.
            args.target.text = MessageManager.Instance.GetMessageInfo(1704);
            StairInfo stair = null;
            StaticData.ms_stairlistDic.TryGetValue(guildDetail.needStair.Value, out stair);
            if (stair != null)
            {
                args.target.text = stair.BattleName;
            }
        }
      );
        RespondData<UILabel>("Container/ConntentWidget/Top/NoticeText", guildDetail, guildDetail.notice.Name,
       (args) =>
       {
           args.target.text = string.IsNullOrEmpty(args.updateData.Value as string) ? string.Empty : args.updateData.Value.ToString();
       }
      );
        RespondData<UILabel>("Container/ConntentWidget/Top/TotalText", guildDetail, guildDetail.members.Name,
        (args) =>
        {
            List<GuildMember> members = guildDetail.members.Value;
            // Capacity starts at the global GUILD_MEMBER_MAX and is replaced by the Member count
            // of the current level's config. Example: 5 members and a level config with Member 30
            // give "5/30". A null member list counts as 0.
            int maxMemberCount = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_MEMBER_MAX);
            tcgData.GuildLevelConfig config = null;
            StaticData.ms_dicGuildLevelConfig.TryGetValue(guildDetail.lv.Value, out config);
            if(config!=null)
            {
                maxMemberCount = config.Member;
            }
        
            args.target.text = string.Format("{0}/{1}", members == null ? 0 : members.Count, maxMemberCount);

        }
       );
        RespondData<UISprite>("Container/ConntentWidget/Top/IconWidget/Icon", guildDetail, guildDetail.guildIconId.Name,
  (args) =>
  {
      // Icon id 0 hides the icon; otherwise the atlas is loaded from "Atlas/" plus the configured
      // atlas name.
      args.target.gameObject.SetActive(guildDetail.guildIconId.Value != 0);
      GuildIconData config = null;
      if (StaticData.ms_dicGuildIconConfig.TryGetValue(guildDetail.guildIconId.Value, out config))
      {
          args.target.atlas = Singleton<GameDataManager>.Instance.LoadObject<UIAtlas>(string.Format("Atlas/{0}", config.Atlas.Value));
          args.target.spriteName = config.Icon.Value; ;
      }
  }
 );

        // Each entry of the members list becomes one TemplateGuildMemberInfoItem row.
        RespondData<UIGrid>("Container/ConntentWidget/Content/ScrollList", guildDetail, guildDetail.members.Name,
        HelpToCreateScrollList("Prefab/UI/TemplateUI/GuildUI/TemplateGuildMemberInfoItem"));

        RespondData<UIProgressBar>("Container/ConntentWidget/Top/ExpProgressBar", guildDetail, guildDetail.exp.Name,
        (args) =>
        {
            int currentExp = guildDetail.exp.Value;
            // The denominator is the Exp value of the current level's config. Example: lv 2 with
            // Exp 1000 and exp 250 gives 0.25.
            int NextTotalExp = GetTotalExp(guildDetail.lv.Value);
            tcgData.GuildLevelConfig config = null;
            StaticData.ms_dicGuildLevelConfig.TryGetValue(guildDetail.lv.Value + 1, out config);
            // When there is no config for lv + 1 the guild is at max level, and currentExp is set
            // equal to the total so the bar shows full.
            if (config == null)
            {
                currentExp = NextTotalExp;
            }

            float progress = (float)currentExp / (float)NextTotalExp;
            args.target.value = progress;
        });
        RespondData<UILabel>("Container/ConntentWidget/Top/ExpProgressBar/Text", guildDetail, guildDetail.exp.Name,
      (args) =>
      {
          tcgData.GuildLevelConfig config = null;
          StaticData.ms_dicGuildLevelConfig.TryGetValue(guildDetail.lv.Value + 1, out config);
          // The same max-level test shows "MAX" instead of the "exp/total" text, for example
          // "250/1000".
          if (config == null)
          {
              args.target.text = "MAX";
          }
          else
          {
              args.target.text = string.Format("{0}/{1}", guildDetail.exp.Value, GetTotalExp(guildDetail.lv.Value));
          }

      });

        RespondData<UILabel>("Container/ConntentWidget/Top/LevelText", guildDetail, guildDetail.lv.Name,
        (args) =>
        {
            // Message 607 is a format string with the level filling {0}.
            args.target.text = string.Format(MessageManager.Instance.GetMessageInfo(607), guildDetail.lv.Value);

        });

    }

    void InitLab()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "Container/TitleLabel").text = MessageManager.Instance.GetMessageInfo(842);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ConntentWidget/Top/JoinButton/Label").text = MessageManager.Instance.GetMessageInfo(843);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ConntentWidget/Top/TotalLabel").text = MessageManager.Instance.GetMessageInfo(841);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ConntentWidget/Top/ScoreLabel").text = MessageManager.Instance.GetMessageInfo(844);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ConntentWidget/Top/QuitButton/Label").text = MessageManager.Instance.GetMessageInfo(847);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ConntentWidget/Top/ManageNoticetButton/Label").text = MessageManager.Instance.GetMessageInfo(848);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ConntentWidget/Top/ManageRecruitButton/Label").text = MessageManager.Instance.GetMessageInfo(849);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ConntentWidget/Top/ChangeIconButton/Label").text = MessageManager.Instance.GetMessageInfo(850);
    }
    /// <summary>
    /// Returns the Exp value configured for level nLev, or 0 when that level has no config entry.
    /// </summary>
    int GetTotalExp(int nLev)
    {
        tcgData.GuildLevelConfig config = null;
        StaticData.ms_dicGuildLevelConfig.TryGetValue(nLev, out config);
        if (config != null)
        {
            return config.Exp;
        }

        return 0;
    }

  
 






}
