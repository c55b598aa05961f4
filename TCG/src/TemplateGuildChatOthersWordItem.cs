/*
 * Shows another player's guild chat message: two RespondData bindings copy the sender's name and
 * the message text from the injected interactive data into their labels, each converted with as
 * string.
 */
using UnityEngine;

public class TemplateGuildChatOthersWordItem : TemplateBase
{
    /// <summary>
    /// 预制路径
    /// </summary>
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatOthersWordItem";

    /// <summary>
    /// 交互数据
    /// </summary>
    [TCG.InjectData] TCG.GuildInteractiveData interactiveData;

    public TemplateGuildChatOthersWordItem() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeStart()
    {
        // 展示玩家的名字
        RespondData<UILabel>("UserName/Label", interactiveData, interactiveData.username.Name, (args) =>
        {
            args.target.text = args.updateData.Value as string;
        });

        // 展示玩家发消息的内容
        RespondData<UILabel>("TitleText", interactiveData, interactiveData.chat.Name, (args) =>
        {
            args.target.text = args.updateData.Value as string;
        });
    }   
}
