/*
 * Shows the result of a guild soul trade from the injected order data: a count and an icon for
 * each side, and an OK button that closes the window. Both counts scale soulConsume, the per-trade
 * amount.
 */
using UnityEngine;
using TCG;

public class TemplateGuildTradeOver : TemplateBase
{
	public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildTradeOver";
	int soulConsume{ get { return GlobalInfo.GetValueByGlobalType (GlobalInfo.GLOBAL_TYPE.GUILD_TRADE_SOUL_AMOUNT_ONCE); } }

    [InjectData]
    ChangeSoulInfoData orderMdl;

    public TemplateGuildTradeOver()
       : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeStart()
    {
		MGUtility.GetCompt<UILabel> (gameObject, "MainWidget/SellItem/Now").text = MessageManager.Instance.GetMessageInfo(4030);
		MGUtility.GetCompt<UILabel> (gameObject, "MainWidget/BuyItem/Get").text = MessageManager.Instance.GetMessageInfo(4031);
		MGUtility.GetCompt<UILabel> (gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(604);

        RespondButtonClick("MainWidget/OKBtn", (go) =>
        {
            Singleton<UIManager>.Instance.Popdown(this.gameObject);
        });

        // BuyItem shows soulConsume times the finished units (totalCount - remainCount), and
        // SellItem shows soulConsume times remainCount; e.g. soulConsume 5, total 10, remain 4
        // gives 30 and 20.
        int souldconsume = soulConsume * (orderMdl.totalCount.Value - orderMdl.remainCount.Value);
        int souldsucceeded = orderMdl.remainCount.Value * soulConsume;

        //兑换到的符文滚动数字
        UILabel OtherLabelShow = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BuyItem/StoneCount");
        UISprite OtherStone = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/BuyItem/StoneImage");
        SetRewardData(OtherLabelShow, OtherStone, souldconsume, orderMdl.toKind.Value);

        //可提供兑换的符文数量
        UILabel MyselfLabelShow = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SellItem/StoneCount");
        UISprite MyselfStone = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/SellItem/StoneImage");
        SetRewardData(MyselfLabelShow, MyselfStone, souldsucceeded, orderMdl.fromKind.Value);
    }


    /// <summary>
    /// The count text is always set, but an id with no item entry leaves the old sprite; otherwise
    /// the sprite becomes 0 plus the second character of the item's icon name.
    /// </summary>
    void SetRewardData(UILabel label, UISprite sprit, int num, int id)
    {
        label.text = num.ToString();
        ItemInfo item;
        if (StaticData.ms_itemInfoDic.TryGetValue(id, out item))
        {
            sprit.spriteName = "0" + item.strIcon[1];
        }
    }
}
