/*
 * Shows a single card enlarged. OnSafeAwake adds the TemplateCardView_Bind component and makes its
 * back button destroy this view. DisplayCard instantiates the card prefab as a child and fills it
 * through BaseArrayCard.SetArrayCardData. When the card's rule text has a keyword, or the card is
 * a big-picture type, DisplayCard shifts the card and shows tips for it. OnDisable hides the tips,
 * which also runs when the view is destroyed while active.
 */
using UnityEngine;
using System;
using TCG;

public class TemplateCardView : TemplateBase
{

    /// <summary>
    /// Typed as the interface, so this class reaches the bound widgets only through its two
    /// properties.
    /// </summary>
    ITemplateCardView Bind;

    public TemplateCardView()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {

        // The bind component looks up BackIcon and its text by child path the first time each
        // property is read.
        Bind = gameObject.AddComponent<TemplateCardView_Bind>();

        EventDelegate.Add(Bind.m_BackIcon.onClick,
        () =>
        {
            Destroy(gameObject);
        });
    }
    protected override void OnDisable()
    {
        TipsManager.Instance.Hide();
        base.OnDisable();
    }
    /// <summary>
    /// 显示卡牌.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void DisplayCard(int id)
    {
        GameObject TemplateBaseArrayCardPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
        GameObject NewCard = Instantiate(TemplateBaseArrayCardPrefab) as GameObject;
        NewCard.name = TemplateBaseArrayCardPrefab.name;
        BaseArrayCard script = NewCard.GetComponent<BaseArrayCard>();
        UIButtonScale uiBtnSca = script.GetComponent<UIButtonScale>();
        UIButton uiBtn = script.GetComponent<UIButton>();
        //给按钮注册关闭商店外框事件
        if (uiBtn != null)
        {
            // Clicking the card itself destroys the whole view, not just the card.
            EventDelegate.Add(uiBtn.onClick, () =>
            {
                Destroy(gameObject);
            });
        }
        if (uiBtnSca != null)
        {
            // Scale-on-press is turned off so the enlarged card keeps its size when pressed.
            uiBtnSca.enabled = false;
        }

        // The card is filled before it is parented and reset to zero position and unit scale under
        // this view.
        script.SetArrayCardData(id, 0);
        NewCard.transform.parent = transform;
        NewCard.transform.localPosition = Vector3.zero;
        NewCard.transform.localScale = Vector3.one;

        //查看cardid在没配置关键字的话取消显示Tips
        CardInfo cardInfo = null;
        StaticData.ms_cardConfigDic.TryGetValue(id, out cardInfo);
        // A card with no config entry or with empty rule text stays centred and shows no tips.
        if (cardInfo != null)
        {
            if (!string.IsNullOrEmpty(cardInfo.strRuleText))
            {
                if (KeywordInfo.IsHaveKeyword(cardInfo.strRuleText) || cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)
                {
                    // The card moves -130 on x before the tips are anchored to it.
                    NewCard.transform.localPosition = new Vector3(-130, 0, 0);
                    TipsManager.Instance.ShowCardTips(cardInfo, NewCard.gameObject, new Vector3(1, 1, 1), true, new Vector2(0, 30f));
                }
            }
        }
    }
}

/// <summary>
/// UT构建脚本
/// </summary>

public interface ITemplateCardView
{
    /// <summary>
    /// Exposes the back button and its label to TemplateCardView without tying it to the bind
    /// class.
    /// </summary>
    UIButton m_BackIcon { get; }
    UILabel m_BackIconText { get; }
}
public class TemplateCardView_Bind : TemplateBase, ITemplateCardView
{

    /// <summary>
    /// 关联数据
    /// </summary>

    [BindTarget("BackIcon")]
    public UIButton m_BackIcon
    {
        get
        {
            // The field is filled on first read. The test compares the C# reference with null, so
            // once set, the field is returned as it is.
            if (object.Equals(null, _m_BackIcon))
                _m_BackIcon = transform.FindChild("BackIcon").GetComponent<UIButton>();
            return _m_BackIcon;
        }
    }
    private UIButton _m_BackIcon;

    [BindTarget("BackIcon/Text")]
    public UILabel m_BackIconText
    {
        get
        {
            // Same lazy lookup as m_BackIcon, on the BackIcon/Text child.
            if (object.Equals(null, _m_BackIconText))
                _m_BackIconText = transform.FindChild("BackIcon/Text").GetComponent<UILabel>();
            return _m_BackIconText;
        }
    }
    private UILabel _m_BackIconText;

    public TemplateCardView_Bind()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

}
