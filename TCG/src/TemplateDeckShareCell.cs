/*
 * Shows one shared recommended deck as a list cell. Its labels and hero texture are bound to
 * fields of the injected srdData, so each one is rewritten when its field changes. The check
 * button asks the server for the deck's card details. If the reply has no error, it pops up a card
 * group display and attaches it under the open deck store layout.
 */
using TCG;
using UnityEngine;

public class TemplateDeckShareCell : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/DeckStore/TemplateDeckShareCell";

    private const string CARD_GROUP_SHOW_PATH = "Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardGroupShow";

    /// <summary>
    /// Filled through the InjectData attribute. Every binding and the check button read it, so it
    /// must be set before OnSafeStart runs.
    /// </summary>
    [InjectData]
    ServerRecommendDeckData srdData;

    public TemplateDeckShareCell()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "CheckButton/Label").text = MessageManager.Instance.GetMessageInfo(838);

        RespondButtonClick("CheckButton", go =>
        {
            DeckDetailData deckDetail = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
            if (deckDetail != null)
            {
                // The deck detail module is switched to view-other mode before the request goes
                // out, and again in the success callback just before the popup is created.
                deckDetail.deckType.Value = (int)DckOpenMode.DOM_VIEW_OTHER;
            }
            // The request is keyed by the deck's showCardIndex. Only err == 0 opens the popup; any
            // other code does nothing here.
            Singleton<NetSender>.Instance.C2S_SHOW_CARD_DETAIL_INFO(srdData.showCardIndex.Value, (err) =>
            {
                if (err == 0)
                {
                    if (deckDetail != null)
                    {
                        deckDetail.deckType.Value = (int)DckOpenMode.DOM_VIEW_OTHER;
                        GameObject go2 = Singleton<UIManager>.Instance.Popup(CARD_GROUP_SHOW_PATH);
                        // FindUI's result is dereferenced without a check, so a LayoutDeckStore
                        // must be open when the reply arrives.
                        Singleton<UIManager>.Instance.Attach(Singleton<UIManager>.Instance.FindUI<LayoutDeckStore>().gameObject, go2);
                    }
                }
            });
        });

        // The title is message 1610 formatted with the player name. If the stair value is found in
        // ms_stairlistDic, its battle name is appended in parentheses; for example, battle name
        // "B" gives the formatted text followed by "(B)".
        RespondData<UILabel>("TitleText", srdData, srdData.playerName.Name,args =>
        {
            string fullName = string.Format(MessageManager.Instance.GetMessageInfo(1610),args.updateData.Value);
            StairInfo _info = null;
            StaticData.ms_stairlistDic.TryGetValue(srdData.stair.Value, out _info);
            if (_info != null)
            {
                fullName += "(" + _info.BattleName + ")";
            }
            args.target.text = fullName;
        });

        RespondData<UILabel>("CardWigdet/NameText", srdData, srdData.showCardName.Name, args =>
        {
            args.target.text = args.updateData.Value as string;
        });

        // The shown number is the collection count times a global coefficient; for example, a
        // count of 3 with a coefficient of 10 is formatted into message 1609 as 30.
        RespondData<UILabel>("CollNumText", srdData, srdData.collectionCount.Name, args =>
        {
            int multi = GlobalInfo.GetValueByGlobalType(global::GlobalInfo.GLOBAL_TYPE.DECK_SHARE_COLLECTION_COEFFICIENT);
            args.target.text = string.Format(MessageManager.Instance.GetMessageInfo(1609), srdData.collectionCount.Value * multi);
        });

        // When jobId is not in ms_heroDic, the label is emptied.
        RespondData<UILabel>("CardWigdet/PropertyText", srdData, srdData.jobId.Name, args =>
        {
            HeroSkinInfo _info;
            args.target.text = StaticData.ms_heroDic.TryGetValue(srdData.jobId.Value, out _info) ? _info.strViceAlign : string.Empty;
        });

        // This binding writes the same text as PropertyText.
        RespondData<UILabel>("CardWigdet/PropertyIcon", srdData, srdData.jobId.Name, args =>
        {
            HeroSkinInfo _info;
            args.target.text = StaticData.ms_heroDic.TryGetValue(srdData.jobId.Value, out _info) ? _info.strViceAlign : string.Empty;
        });

        // The texture is replaced only when the hero is found and its texture loads; otherwise the
        // previous texture stays.
        RespondData<UITexture>("CardWigdet/HeroIcon", srdData, srdData.jobId.Name, args =>
        {
            HeroSkinInfo _info;
            if (StaticData.ms_heroDic.TryGetValue(srdData.jobId.Value, out _info))
            {
                Texture text = Singleton<GameDataManager>.Instance.LoadHeroTexture(_info.strGroupIconName);
                if (text != null)
                {
                    args.target.mainTexture = text;
                }
            }
        });
    }
}
