/*
 * Confirmation dialog for spending money, either to buy elite stage attempts or to refresh the
 * team shop. SetCheckUIInfo fills the message text, item icon and amount for the chosen
 * CheckUIType. OK sends the matching request. Back or the UI_TEAM_CLOSE_CHECK_UI event destroys
 * the dialog. The event handler is registered in OnSafeAwake and removed in OnSafeDestroy, so it
 * is only live while the dialog exists.
 */
using UnityEngine;

public class TemplateCheckUI : TemplateBase
{
    private UILabel m_labItemNum;
    private UILabel m_labContant;
    private UISprite m_sprItemIcon;
    private GameObject m_objBackBtn;
    private GameObject m_objOKBtn;

    private GameObject m_obj;
    private string m_strContant;
        
    /// <summary>
    /// Chosen by SetCheckUIInfo; it picks both the message shown and the request
    /// OnClickConfirmSender sends.
    /// </summary>
    public CheckUIType m_checkUIType;
    private int m_nItemId;
    /// <summary>
    /// Sent with the elite-count purchase; not used for the shop refresh.
    /// </summary>
    private int m_nTypeID;

    private TemplateCheckUI()
        : base(UIDefine.UI_DEPTH.CONFIRM)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_labContant = MGUtility.GetCompt<UILabel>(m_obj,"MainWidget/Background/Contant");
        m_labItemNum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ItemWidget/ItemNeedNum");
        m_sprItemIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/ItemIcon");
        m_objBackBtn = MGUtility.GetObj(m_obj, "MainWidget/BackBtn");
        m_objOKBtn = MGUtility.GetObj(m_obj,"MainWidget/OKBtn");
        RespondButtonClick(m_objBackBtn, delegate(GameObject obj)
        {
            DestroyImmediate(gameObject);
        });
        RespondButtonClick(m_objOKBtn, OnClickConfirmSender);

        EventManager.RegisterEvent(GameEvent.EventType.UI_TEAM_CLOSE_CHECK_UI, OnCloseGameobject);
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_TEAM_CLOSE_CHECK_UI, OnCloseGameobject);
    }

    void OnCloseGameobject(object[] args)
    {
        DestroyImmediate(gameObject);
    }


    /// <summary>
    /// nMoney is both inserted into the message and shown as the item count. nId only selects the
    /// icon through RewardItemData.
    /// </summary>
    public void SetCheckUIInfo(CheckUIType uiType, int nTypeId,int nId, int nMoney)
    {
        m_checkUIType = uiType;
        m_nItemId = nId;
        m_nTypeID = nTypeId;
        switch (uiType)
        {
            case CheckUIType.BuyEliteStage:
                m_strContant = string.Format(MessageManager.Instance.GetMessageInfo(1103), nMoney);
                break;
            case CheckUIType.RefreshTeamShop:
                m_strContant = string.Format(MessageManager.Instance.GetMessageInfo(1102), nMoney);
                break;
            // For any other type m_strContant keeps its previous value, which is null on the first
            // call.
            default:
            	break;
        }
        m_labContant.text = m_strContant;
        RewardItemData rewardData = new RewardItemData(m_nItemId);
        m_sprItemIcon.spriteName = rewardData.strIcon;
        m_labItemNum.text = nMoney.ToString();
    }

    /// <summary>
    /// OK only sends the request; the dialog stays open until Back or the close event destroys it.
    /// </summary>
    void OnClickConfirmSender(GameObject obj)
    {
        switch (m_checkUIType)
        {
            case CheckUIType.BuyEliteStage:
                NetSender.Instance.CS_BUY_ELITE_COUNT(m_nTypeID);
                break;
            
            case CheckUIType.RefreshTeamShop:
                NetSender.Instance.C2S_TEAM_SHOP_REFRESH();
                break;
            default:
            	break;
        }

    }
}
