/*
 * A guild chat entry that shows a card group shared by another player and lets the viewer open it.
 * The button sends C2S_GUILD_VIEW_GROUP_CARD with the entry's guildInfoIndex. Its reply callback
 * pops up the card group display and attaches it under the open LayoutGuild UI. The title, card
 * name, property texts and hero icon are each bound through RespondData to one field of the
 * injected GuildInteractiveData.
 */
using TCG;
using UnityEngine;

public class TemplateGuildChatShareItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatShareItem";

    [InjectData]
    GuildInteractiveData interactiveData;

    public TemplateGuildChatShareItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {

        MGUtility.GetCompt<UILabel>(gameObject, "YesButton/Label").text = MessageManager.Instance.GetMessageInfo(838);

        RespondButtonClick("YesButton", (go) =>
        {
            Singleton<NetSender>.Instance.C2S_GUILD_VIEW_GROUP_CARD(interactiveData.guildInfoIndex.Value, (err) =>
            {
                // The callback does not read err before building the popup.
                var popup = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardGroupShow");
                Singleton<UIManager>.Instance.Attach(Singleton<UIManager>.Instance.FindUI<LayoutGuild>().gameObject, popup);
            });
           
        });

        // Message 821 is a format string, and the poster's username fills its {0} slot.
        RespondData<UILabel>("TitleText", interactiveData, interactiveData.username.Name,
                (args) =>
                {
                    args.target.text = string.Format(MessageManager.Instance.GetMessageInfo(821) , args.updateData.Value);
                });
        RespondData<UILabel>("CardWigdet/NameText", interactiveData, interactiveData.groupCardName.Name,
               (args) =>
               {
                   args.target.text = args.updateData.Value as string;
               });
        RespondData<UILabel>("CardWigdet/PropertyText", interactiveData, interactiveData.heroId.Name,
              (args) =>
              {
                  HeroSkinInfo hero;
                  // Shows the hero's strViceAlign, or an empty string when heroId has no entry in
                  // ms_heroDic.
                  args.target.text = StaticData.ms_heroDic.TryGetValue(interactiveData.heroId.Value, out hero) ? hero.strViceAlign : string.Empty;
              });
        RespondData<UILabel>("CardWigdet/PropertyIcon", interactiveData, interactiveData.heroId.Name,
              (args) =>
              {
                  HeroSkinInfo hero;
                  // PropertyIcon is also driven as a UILabel from the same heroId field, so it
                  // gets the same text as PropertyText.
                  args.target.text = StaticData.ms_heroDic.TryGetValue(interactiveData.heroId.Value, out hero) ? hero.strViceAlign : string.Empty;
              });
        RespondData<UITexture>("CardWigdet/HeroIcon", interactiveData, interactiveData.heroId.Name,
              (args) =>
              {
                  HeroSkinInfo hero;
                  // The texture is replaced only when the hero is found and its group icon loads;
                  // otherwise the widget keeps whatever texture it already had.
                  if (StaticData.ms_heroDic.TryGetValue(interactiveData.heroId.Value, out hero))
                  {

                      Texture texture = Singleton<GameDataManager>.Instance.LoadHeroTexture(hero.strGroupIconName);
                      if (texture != null)
                      {
                          args.target.mainTexture = texture;
                      }
                  }


              });


    }



}
