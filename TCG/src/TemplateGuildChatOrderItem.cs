/*
 * Shows one guild soul trade order in chat and lets other players accept it through YesButton.
 * Labels, icons and a progress bar are bound through RespondData to fields of the injected
 * ChangeSoulInfoData. Each acceptance is priced at a fixed soul amount from global config. The bar
 * and its text show amounts derived from the order's total and remaining counts.
 */
using UnityEngine;

public class TemplateGuildChatOrderItem : TemplateBase
{
    /// <summary>
    /// 预制路径
    /// </summary>
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatOrderItem";

    /// <summary>
    /// 交易数据
    /// </summary>
    [TCG.InjectData] TCG.ChangeSoulInfoData orderMdl;

    public TemplateGuildChatOrderItem() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeStart()
    {
        // 初始化界面
        MGUtility.GetCompt<UILabel>(gameObject, "YesButton/Label").text = MessageManager.Instance.GetMessageInfo(157);
        MGUtility.GetCompt<UILabel>(gameObject, "CancelButton/Label").text = MessageManager.Instance.GetMessageInfo(804);
        RespondButtonClick("YesButton", (GameObject go) =>
        {
            Singleton<NetSender>.Instance.C2S_GUILD_CHANGE_SOUL(orderMdl.uid.Value);
        });


        // 交易名单列表与当前玩家比较
        RespondData(orderMdl, "changeUidList", (args) =>
        {
            // List Find returns 0 when no ID matches, so isSame is true when the current user's ID
            // is already in the order's list.
            bool isSame = orderMdl.changeUidList.Value.Find((_userID) => 
            {
                return _userID == Globals.Instance.m_userData.m_nUserID;
            }) != 0;

            // The player has enough when they own at least one trade's worth of the order's target
            // item; this check is rerun only when changeUidList changes.
            bool isHave = Globals.Instance.m_Items.getItemNum(orderMdl.toKind.Value) >= soulConsume ? true : false;

            // 判断花费与当前玩家拥有的魂是否足够
            MGUtility.GetCompt<UISprite>(gameObject, "YesButton").Gray = !isHave || isSame;
            MGUtility.GetCompt<UIButton>(gameObject, "YesButton").isEnabled = isHave && !isSame;
        });

        // The accept button is hidden on the player's own order, and CancelButton is hidden in
        // every case.
        bool myOrder = orderMdl.uid.Value == Globals.Instance.m_userData.m_nUserID;
        MGUtility.GetObj(gameObject, "YesButton").SetActive(!myOrder);
        MGUtility.GetObj(gameObject, "CancelButton").SetActive(false);

        MGUtility.GetCompt<UILabel>(gameObject, "YesButton/SoulTo/PriceLabel").text = soulConsume.ToString();
        RespondData<UISprite>("YesButton/SoulTo/Image", orderMdl, orderMdl.toKind.Name, (args) =>
        {
            ItemInfo itemInfo;
            if (StaticData.ms_itemInfoDic.TryGetValue((int)args.updateData.Value, out itemInfo))
            {
                args.target.spriteName = "1" + itemInfo.strIcon[1];
                MGUtility.GetCompt<UILabel>(gameObject, "YesButton/HaveNeed").text = MessageManager.Instance.GetMessageInfo(809) + Globals.Instance.m_Items.getItemNum(itemInfo.nID).ToString();
            }
        });

        RespondData<UISprite>("SoulFrom/Image", orderMdl, orderMdl.fromKind.Name, (args) =>
        {
            ItemInfo itemInfo;
            if (StaticData.ms_itemInfoDic.TryGetValue((int)args.updateData.Value, out itemInfo))
            {
                args.target.spriteName = "1" + itemInfo.strIcon[1];
                MGUtility.GetCompt<UILabel>(gameObject, "SoulFrom/HaveNow").text = MessageManager.Instance.GetMessageInfo(809) + Globals.Instance.m_Items.getItemNum(itemInfo.nID).ToString();
            }
        });

        RespondData<UILabel>("TitleText", orderMdl, orderMdl.username.Name, (args) =>
        {
            args.target.text = string.Format(MessageManager.Instance.GetMessageInfo(822), args.updateData.Value);
        });

        RespondData<UIProgressBar>("OwnProgressBar", orderMdl, orderMdl.remainCount.Name, (args) =>
        {
            // For example, with totalCount 5, soulConsume 10 and remainCount 2, soulTotal is 50;
            // the bar shows (50 - 20) / 50 = 0.6 and the text below reads 30/50.
            float shengyu = this.soulTotal - (int)args.updateData.Value * soulConsume;
            float shengyuliang = shengyu / this.soulTotal;
            args.target.value = shengyuliang;
        });
        RespondData<UILabel>("OwnProgressBar/Text", orderMdl, orderMdl.remainCount.Name, (args) =>
        {
            args.target.text = string.Format("{0}/{1}", this.soulTotal - (int)args.updateData.Value * soulConsume, this.soulTotal);
        });      
    }

    /// <summary>
    /// Both amounts are recomputed on every read, and soulConsume reads the global config each
    /// time.
    /// </summary>
    int soulTotal { get { return orderMdl.totalCount.Value * soulConsume; } }
    int soulConsume { get { return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_TRADE_SOUL_AMOUNT_ONCE); } }
}
