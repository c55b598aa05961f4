/*
 * Edits the guild notice and QQ number through two input fields bound to the injected
 * PlayerGuildModule. The confirm button checks the notice text with CheckWord and then sends both
 * values. On success it writes them into the player guild module and, if present, the guild detail
 * module. The popup closes once the server replies, whatever the result; the background button
 * closes it without sending.
 */
using System;
using UnityEngine;

/// <summary>
/// Guild Manage Notice View Template
/// </summary>
public class TemplateGuildManageNotice : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildManageNotice";
    [TCG.InjectData]
    private TCG.PlayerGuildModule playerGuild;

    public TemplateGuildManageNotice()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        //关闭
        RespondButtonClick("BlackBG", (go) => { Singleton<UIManager>.Instance.Popdown(this.gameObject); });

        RespondButtonClick("Container/YesButton", (go) =>
        {
            // If the word check fails, nothing is sent and the popup stays open.
            if (!Singleton<UIToolsClass>.Instance.CheckWord(guildNoticeContent, UIToolsClass.ShieldType.CONTENT, true))
            {
                return;
            }
            Singleton<NetSender>.Instance.C2S_GUILD_CHANGE_QQ_NOTICE(guildQQContent, guildNoticeContent, (err) =>
            {
                LogMgr.Log(string.Format("Manage Notice, qq={0}, notice={1}, code={2}", guildQQContent, guildNoticeContent, err));
                if (err == 0)
                {
                    // Local data changes only on error code 0, so a failed request leaves both
                    // modules as they were.
                    playerGuild.notice.Value = guildNoticeContent;
                    playerGuild.qq.Value = guildQQContent;

                    var detailData = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildDetailModule>();
                    // The detail module may not be loaded; in that case only the player module is
                    // updated.
                    if (detailData != null)
                    {
                        detailData.notice.Value = guildNoticeContent;
                        detailData.qq.Value = guildQQContent;
                    }
                }
                Singleton<UIManager>.Instance.Popdown(this.gameObject);
            });
        });

        this.RespondData<UIInput>("Container/CreateWidget/NoticeInput", playerGuild, playerGuild.notice.Name, (args) =>
        {
            args.target.value = string.IsNullOrEmpty(playerGuild.notice.Value)
                ? string.Empty
                : playerGuild.notice.Value;
        });

        this.RespondData<UIInput>("Container/CreateWidget/QQInput", playerGuild, playerGuild.qq.Name, (args) =>
        {
            // A stored QQ of 0 is shown as an empty field, not as "0".
            args.target.value = playerGuild.qq.Value == 0
                ? string.Empty
                : playerGuild.qq.Value.ToString();
        });

        InitLab();
    }

    private void InitLab()
    {
        this.gameObject.GetCompt<UILabel>("Container/CreateWidget/Label").text = MessageManager.Instance.GetMessageInfo(848);
        this.gameObject.GetCompt<UILabel>("Container/CreateWidget/NoticeTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(851);
        this.gameObject.GetCompt<UILabel>("Container/CreateWidget/NoticeTitle/Label").text = MessageManager.Instance.GetMessageInfo(852);
        this.gameObject.GetCompt<UILabel>("Container/YesButton/Label").text = MessageManager.Instance.GetMessageInfo(604);
    }

    private string guildNoticeContent
    {
        // Surrounding whitespace is trimmed, so the word check and the server both get the trimmed
        // text.
        get { return (this.gameObject.GetCompt<UIInput>("Container/CreateWidget/NoticeInput")).value.Trim(); }
    }

    private int guildQQContent
    {
        get
        {
            string strQQInput = (this.gameObject.GetCompt<UIInput>("Container/CreateWidget/QQInput")).value.Trim();
            int nQq;
            // When parsing fails the value is 0, for example with "abc", an empty field or a
            // number too large for int. The server is then sent 0, which the QQ field shows as
            // empty.
            int.TryParse(strQQInput, out nQq);
            return nQq;
        }
    }
}
