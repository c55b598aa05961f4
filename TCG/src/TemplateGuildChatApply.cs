/*
 * Shows a guild chat notice about applications. It sets the title and button texts from the
 * message table. Its detail button sends a request to view the guild's applications, and the
 * request's callback pops up the recruit management view in the guild layout.
 */
using UnityEngine;

public class TemplateGuildChatApply : TemplateBase
{
    /// <summary>
    /// 预制路径
    /// </summary>
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatApply";

    /// <summary>
    /// 交互协议数据
    /// </summary>
    [TCG.InjectData] TCG.GuildInteractiveData interactiveData;

    /// <summary>
    /// 军团数据
    /// </summary>
    [TCG.InjectData] TCG.PlayerGuildModule playerGuild;

    public TemplateGuildChatApply() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "TitleText").text = MessageManager.Instance.GetMessageInfo(813);

        MGUtility.GetCompt<UILabel>(gameObject, "TitleText2").text = MessageManager.Instance.GetMessageInfo(864);
        MGUtility.GetCompt<UILabel>(gameObject, "DetailButton/Label").text = MessageManager.Instance.GetMessageInfo(865);

        RespondButtonClick("DetailButton", (GameObject go) =>
        {
            Singleton<NetSender>.Instance.C2S_GUILD_VIEW_APPLY((err) =>
            {
                Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildManageRecruit", UIDefine.LAYOUT_TYPE.LayoutGuild);
            });
        });
    }
}
