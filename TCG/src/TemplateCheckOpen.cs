/*
 * Confirmation popup for opening a stair chest. The OK button sends an open request chosen by
 * m_type. Type 1 starts opening. Type 2 opens now if the player's m_nRmb exceeds cost, and
 * otherwise jumps to the shop. The popup destroys itself after OK, Back or a background click. On
 * awake and destroy, when main teaching is active, it sends a teach-state update with a different
 * value each time.
 */
using UnityEngine;

public class TemplateCheckOpen : TemplateBase {

    private GameObject m_obj;
    private GameObject m_backbtn;
    private GameObject m_background;
    private GameObject m_okbtn;
    private GameObject m_CostWidget;
    private UISprite m_icon;
    private UILabel m_cooldown;
    private UISprite m_coinicon;
    private UILabel m_numcost2;
    private UILabel m_label;
    private UILabel m_coinlab;
    private UILabel m_cardlab;
    /// <summary>
    /// Price compared with the player's RMB for type 2; reset to 0 on awake.
    /// </summary>
    private int cost;
    /// <summary>
    /// Chest ID sent with either open request; reset to -1 on awake.
    /// </summary>
    private int id;
    /// <summary>
    /// Selects the OK action: 1 starts opening, 2 opens now, and any other value only closes the
    /// popup. Reset to 0 on awake.
    /// </summary>
    private int m_type;

    
    public TemplateCheckOpen():base(UIDefine.UI_DEPTH.TEMPLATE)
    {
        
    }
    
    protected override void OnSafeAwake()
    {
        m_obj = this.gameObject;
        m_backbtn = MGUtility.GetObj(m_obj, "MainWidget/BackBtn");
        m_background = MGUtility.GetObj(m_obj, "MainWidget/FramWidget/Background");
        m_okbtn = MGUtility.GetObj(m_obj, "MainWidget/OKBtn");
        m_icon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/Icon");
        m_cooldown = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/CoolDown");
        m_coinicon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/OKBtn/CostWidget/Icon");
        m_numcost2 = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/OKBtn/CostWidget/Num2");
        m_CostWidget = MGUtility.GetObj(m_obj, "MainWidget/OKBtn/CostWidget");
        m_label = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/OKBtn/Label");
        m_coinlab = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/RewardGrid/CoinWidget/NumLab");
        m_cardlab = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/RewardGrid/CardWidget/NumLab");
        cost = 0;
        id = -1;
        m_type = 0;
		// The listeners are read from existing components rather than added, so each of these
		// objects must already carry a UIEventListener.
		UIEventListener backlistener = m_backbtn.GetComponent<UIEventListener>();
		UIEventListener background = m_background.GetComponent<UIEventListener>();
		UIEventListener oklistener = m_okbtn.GetComponent<UIEventListener>();
        backlistener.onClick = CloseWindow;
        background.onClick = CloseWindow;
        oklistener.onClick = BuyItem;

        // Reports the layout UI open to the main teaching flow, passing 56 as the state value;
        // OnSafeDestroy sends the same event with 15.
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, -1, true))
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, 
                TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 
                56);
        }
    }

    protected override void OnSafeDestroy()
    {
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, -1, true))
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, 
                TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI,
                15);
        }
    }


	
    void BuyItem(GameObject obj)
    {
        if(m_type == 1)
        {
            NetSender.Instance.C2S_STAIR_CHEST_START_OPEN(id);
        }
        if(m_type == 2)
        {
            // The comparison is strict: with cost 100 and m_nRmb 100 the open is not sent and the
            // shop opens instead.
            if(Globals.Instance.m_userData.m_nRmb > cost)
            {
                NetSender.Instance.C2S_STAIR_CHEST_OPEN(id);
            }
            else
            {
                //RMB不足
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutShopUI, 0);
            }
        }
        // Runs for every m_type, so the popup always closes after OK whether or not a request was
        // sent.
        DestroyImmediate(m_obj);
    }
    void CloseWindow(GameObject obj)
    {
        DestroyImmediate(m_obj);
    }
}
