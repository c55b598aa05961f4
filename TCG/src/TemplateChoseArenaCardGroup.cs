/*
 * Shows a five-card arena group for the player to pick. SetCardAtt stores the IDs, binds card
 * data, hides each configured card and starts rendering its texture. The optional callback runs
 * once all five textures have arrived, and ShowCard then reveals all five slots. Holding a card
 * opens an enlarged CardView under the arena layout, and releasing closes it. Choose sends the
 * arena request with the stored type, and rendered textures are released on destroy.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TemplateChoseArenaCardGroup : TemplateBase
{
    private GameObject m_obj;

    private TemplateCardView cardView;

    /// <summary>
    /// Guards against opening a second CardView while one is already shown; cleared on release.
    /// </summary>
    private bool isCardViewDisplayed;

    private GameObject m_btnOK;

    private List<Texture> m_listTex = new List<Texture>();

    /// <summary>
    /// The five fixed slots, one single card plus two pairs, filled in OnSafeAwake in the order
    /// SetCardAtt and ShowCard use.
    /// </summary>
    private UITexture[] m_turCard = new UITexture[5];
    private int[] m_cardID = new int[5];

    private int m_nType;


    public TemplateChoseArenaCardGroup()
        :base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_btnOK = MGUtility.GetObj(m_obj,"ChoseBtn");

        m_turCard[0] = MGUtility.GetCompt<UITexture>(m_obj, "CardGroupGrid/TemplateBaseArrayCard");
        m_turCard[1] = MGUtility.GetCompt<UITexture>(m_obj, "CardGroupGrid/TemplateTwoCards0/TemplateBaseArrayCard0");
        m_turCard[2] = MGUtility.GetCompt<UITexture>(m_obj, "CardGroupGrid/TemplateTwoCards0/TemplateBaseArrayCard1");
        m_turCard[3] = MGUtility.GetCompt<UITexture>(m_obj, "CardGroupGrid/TemplateTwoCards1/TemplateBaseArrayCard0");
        m_turCard[4] = MGUtility.GetCompt<UITexture>(m_obj, "CardGroupGrid/TemplateTwoCards1/TemplateBaseArrayCard1");


        for (int i = 0; i < 5; i++)
        {
            UIEventListener.Get(m_turCard[i].gameObject).onPress = OnPressLookCard;
        }

        RespondButtonClick(m_btnOK, OnClickChose);

		MGUtility.GetCompt<UILabel> (m_btnOK, "ChoseLab").text = MessageManager.Instance.GetMessageInfo (405);
    }
    /// <summary>
    /// state is true on press and false on release. A press opens one CardView parented to the
    /// LayoutArenaUI, so that layout must be open. The release destroys it and clears the flag.
    /// </summary>
    void OnPressLookCard(GameObject obj,bool state)
    {
        if (state)
        {
            if (isCardViewDisplayed)
            {
                return;
            }
            isCardViewDisplayed = true;

            GameObject go = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
            GameObject cardViewObj = NGUITools.AddChild(Singleton<UIManager>.Instance.FindUI<LayoutArenaUI>().gameObject, go);
            cardView = cardViewObj.GetComponent<TemplateCardView>();
            BaseArrayCard card = obj.GetComponent<BaseArrayCard>();
            cardView.DisplayCard(card.m_cardInfo.nID);
        }
        else
        {
            isCardViewDisplayed = false;
            Destroy(cardView.gameObject);
        }
    }


    protected override void OnSafeDestroy()
    {
        for (int i = 0; i < m_listTex.Count; ++i )
        {
            Prerender.ReleaseTexture(m_listTex[i]);
        }
        m_listTex.Clear();
    }

    /// <summary>
    /// listCardId needs at least five entries. An ID missing from ms_cardConfigDic is skipped: its
    /// slot is not hidden and gets no texture.
    /// </summary>
    public void SetCardAtt(int[] listCardId,int nType,System.Action funHandle = null)
    {
        m_nType = nType;
        //不在循环之中设置贴图 引入计数器
        int nCount = 0;
        for (int i = 0; i <5; i++)
        {
            m_cardID[i] = listCardId[i];
            CardInfo cardInfo = null;
            StaticData.ms_cardConfigDic.TryGetValue(listCardId[i], out cardInfo);

            if (cardInfo == null)
            {
                continue;
            }
            m_turCard[i].gameObject.SetActive(false);

            BaseArrayCard cardContainer = m_turCard[i].GetComponent<BaseArrayCard>();
            cardContainer.SetCardData(cardInfo);

            int idx = i;
            int nCardId = listCardId[idx];
            Prerender.CreateCardTex(nCardId, 256, (Texture texture) =>
            {
                // The callback can fire after the slot's UITexture is destroyed, so it stops
                // rather than touching a missing object.
                if (m_turCard[idx] == null)
                    return;
                m_turCard[idx].mainTexture = texture;
                m_turCard[idx].MakePixelPerfect();

                m_listTex.Add(texture);

                nCount++;
                if (nCount == 5)
                {
                    if (funHandle != null)
                        funHandle();
                }
            });
        }
    }

    /// <summary>
    /// Turns every slot on, including any that SetCardAtt hid and whose texture has not arrived
    /// yet.
    /// </summary>
    public void ShowCard()
    {
        for (int i = 0; i < m_turCard.Length; i++)
        {
            m_turCard[i].gameObject.SetActive(true);
        }
    }

    void OnClickChose(GameObject obj)
    {
        NetSender.Instance.CS_ARENA_INFO(2, m_nType);
    }
}
