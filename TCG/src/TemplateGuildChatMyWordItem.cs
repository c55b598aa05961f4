/*
 * Shows the player's own guild chat message: RespondData binds TitleText to the injected data's
 * chat field, and its handler copies that value into the label using as string.
 */
using UnityEngine;

public class TemplateGuildChatMyWordItem : TemplateBase
{
    /// <summary>
    /// 预制路径
    /// </summary>
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatMyWordItem";

    /// <summary>
    /// 交互协议数据
    /// </summary>
    [TCG.InjectData] TCG.GuildInteractiveData interactiveData;

    public TemplateGuildChatMyWordItem() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeStart()
    {
        RespondData<UILabel>("TitleText", interactiveData, interactiveData.chat.Name, (args) =>
        {
            args.target.text = args.updateData.Value as string;
        });
    }  
}
