/*
 * Shows a purchase confirmation popup for one shop item. Create instantiates the prefab and
 * returns its component. InitUIInfo must be called next, because it finds the child widgets,
 * writes the item's price text into the prompt and wires the buttons. Confirm sends a buy request
 * and closes the popup, while cancel and back only close it.
 */
using System;
using UnityEngine;
using TCG;

class MBBuyProductMsgboxComponent : TemplateBase
{
    private const string prefabPath = "Prefab/UI/TemplateUI/Purchase/NewTemplateProductDetail";

    private GameObject m_confirmBtn;
    private GameObject m_cancelBtn;
    private GameObject m_closeBtn;
    private UILabel m_content;
    private IShopCardInfo m_shopCardInfo;
    private GameObject m_productItem;

    public MBBuyProductMsgboxComponent()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    public static MBBuyProductMsgboxComponent Create()
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath);
        GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;

        // Reuses the component if the prefab already carries one and otherwise adds it, so Create
        // returns a component on the new object either way.
        MBBuyProductMsgboxComponent mbBuyPMCop = obj.GetComponent<MBBuyProductMsgboxComponent>() ?? obj.AddComponent<MBBuyProductMsgboxComponent>();
        return mbBuyPMCop;
    }

    public void InitUIInfo(IShopCardInfo productInfo, GameObject productItem)
    {
        UIPanel nguiPanel = base.gameObject.GetComponent<UIPanel>();
        // Overrides the panel depth with a fixed value instead of the template default.
        nguiPanel.depth = 333;
        m_confirmBtn = base.transform.Find("MainWidget/Confirm").gameObject;
        m_cancelBtn = base.transform.Find("MainWidget/Cancel").gameObject;
        m_closeBtn = base.transform.Find("MainWidget/BackBtn").gameObject;
        m_content = base.transform.Find("MainWidget/Descriton").GetComponent<UILabel>();
        m_shopCardInfo = productInfo;
        m_productItem = productItem;
        m_content.text = productInfo.StrRmb + "다이아를 사용하여 다이아팩을 구매하시겠습니까?";


		//按钮回调
        RespondButtonClick(m_confirmBtn, (GameObject btn) => {
            // Requests one unit of the item. The reply callback is empty, and the popup is
            // destroyed right away without waiting for the server result.
            Singleton<NetSender>.Instance.C2S_SHOP_BUY_CARD(m_shopCardInfo.ID, 1,
                (errCode) =>
                {
                }
                );
                GameObject.Destroy(base.gameObject);
        });

        RespondButtonClick(m_cancelBtn, (GameObject btn) =>
        {
            GameObject.Destroy(base.gameObject);
        });

        RespondButtonClick(m_closeBtn, (GameObject btn) =>
        {
            GameObject.Destroy(base.gameObject);
        });
    }
}
