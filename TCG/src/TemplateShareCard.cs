/*
 * Shows one card for sharing: Init puts the given card id on the "Card" child and bakes a
 * screenshot of it, while the save and share buttons each just close the view.
 */
using TCG;

public class TemplateShareCard : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/ShareUI/TemplateShareCard";
    public TemplateShareCard() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeStart()
    {
        // Closing destroys the whole template object, so the buttons are not usable again
        // afterwards.
        RespondButtonClick("SavePicBtn", (go) =>
        {
            GameDataManager.Instance.DestroyObject(this.gameObject);
        });

        RespondButtonClick("SharePicBtn", (go) =>
        {
            GameDataManager.Instance.DestroyObject(this.gameObject);
        });
    }

    public void Init(int nShareCardID)
    {
        BaseArrayCard card = MGUtility.GetCompt<BaseArrayCard>(this.gameObject, "Card");

        card.SetArrayCardData(nShareCardID, 0, false);


        // Bakes the card into a 640 x 1136 screenshot after setting its data, so the image shows
        // this card.
        Prerender.Instance.MakeCameraImg("BakeShareCamera", "/", GameDefine.SCREENSHOT_TYPE.SHARE_CARD.ToString(), width : 640, height : 1136);
    }
}
