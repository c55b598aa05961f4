/*
 * Shows a card in chapter UI as a fanned stack of textures. Create instantiates the prefab and
 * stores the card id, copy count and render size that OnSafeStart later reads. OnSafeStart clones
 * the base texture once per extra copy, gives every texture a collider and a press-to-preview
 * handler, and asks Prerender for a rendered card texture. When that texture arrives, it is
 * applied and cropped on every copy, kept in m_cachedTex, and the parent grid is told to
 * reposition. OnSafeDestroy hands every cached texture back to Prerender.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TCG;

public class TemplateChapterBaseArrayCard : TemplateBase
{
    /// <summary>
    /// 卡牌图片需要实际显示的比例X开始.
    /// </summary>
    private const float card_UV_X = 0.18F;
    /// <summary>
    /// 卡牌需要显示的比例
    /// </summary>
    private const float card_UV_Width = 0.66f;
    private const string TemplateChapterBaseArrayCardPath = "Prefab/UI/TemplateUI/PVEPrefab/TemplateChapterBaseArrayCard";

    private GameObject m_objCardView = null;
    private int cardId { get; set; }
    private int num { get; set; }
    private int cardSize { get; set; }

    private GameObject ZoomedCard = null;
    /// <summary>
    /// Holds the base texture and all its clones, so the prerender callback can update each one.
    /// </summary>
    private List<Transform> allCardText = new List<Transform>();
    /// <summary>
    /// prerender创建的卡牌
    /// </summary>
    private readonly List<Texture> m_cachedTex = new List<Texture>();

    public TemplateChapterBaseArrayCard()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
        cardId = 0;
    }

    /// <summary>
    /// Reuses the prefab's script or adds one, then stores the values. OnSafeStart reads a UIPanel
    /// and a UIGrid among the card's parents, so the card must sit under both before it starts.
    /// </summary>
    public static TemplateChapterBaseArrayCard Create(int cardId = 0, int num = 1, int CardSize = 256,
        bool isZoomable = false, float zoomFact = 1, float zoomDuring = 1)
    {
        GameObject cardPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateChapterBaseArrayCardPath);
        GameObject NewCard = Instantiate(cardPrefab) as GameObject;
        TemplateChapterBaseArrayCard script = NewCard.GetComponent<TemplateChapterBaseArrayCard>();
        if (script == null) script = NewCard.AddComponent<TemplateChapterBaseArrayCard>();
        script.cardId = cardId;
        script.num = num;
        script.cardSize = CardSize;
        return script;
    }

    protected void DestoryZoomedCard()
    {
        if (ZoomedCard != null)
        {
            UnityEngine.Object.Destroy(ZoomedCard);
            ZoomedCard = null;
        }
    }

    protected override void OnSafeStart()
    {
        UIPanel ParentPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        // The card's own panel draws one depth above the enclosing panel.
        GetComponent<UIPanel>().depth = ParentPanel.depth + 1;
        UITexture cardTex = transform.FindChild("Texture").GetComponent<UITexture>();
        // With more than one copy the front texture tilts 3.1 degrees. A single card stays
        // straight.
        cardTex.transform.localRotation = Quaternion.Euler(0, 0, num > 1 ? 3.1f : 0f);
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
        allCardText.Add(cardTex.transform);

        // For num 3 this adds two clones, rotated -5.3 and -10.6 degrees, each one depth above the
        // base. num 0 or 1 adds none.
        for (int i = 1; i < num; i++)
        {
           
            const float RotateRate = -5.3f;
            GameObject addCardTmp = (GameObject)GameObject.Instantiate(cardTex.gameObject);
            addCardTmp.transform.parent = this.gameObject.transform;
            addCardTmp.transform.localPosition = new Vector3(0, 0, 0);
            addCardTmp.transform.localScale = Vector3.one;
            addCardTmp.transform.localRotation = Quaternion.Euler(0, 0, RotateRate * i);
            addCardTmp.GetComponent<UITexture>().depth = cardTex.depth + 1;
            allCardText.Add(addCardTmp.transform);
        }

        foreach (Transform tf in allCardText)
        {
            // A collider is added only where none exists. The clones copy whatever collider the
            // base had when they were made.
            if (tf.GetComponent<BoxCollider>() == null)
            {
                NGUITools.AddWidgetCollider(tf.gameObject);
            }

            UIEventListener.Get(tf.gameObject).onPress = delegate(GameObject tex, bool state)
            {
                // The config is looked up on every press, so an unknown cardId makes the press do
                // nothing. m_objCardView is shared by all copies, so only one preview exists at a
                // time.
                CardInfo curCardInfo = null;
                StaticData.ms_cardConfigDic.TryGetValue(cardId, out curCardInfo);
                if (curCardInfo == null)
                {
                    return;
                }
                if (state)
                {
                    if (m_objCardView != null)
                    {
                        return;
                    }
                    GameObject m_CardViewPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
                    m_objCardView = NGUITools.AddChild(GameObject.Find("/UI Root"), m_CardViewPath);
                    TemplateCardView cardView = m_objCardView.GetComponent<TemplateCardView>();
                    cardView.DisplayCard(curCardInfo.nID);
                }
                else
                {
                    Singleton<GameDataManager>.Instance.DestroyObject(m_objCardView);
                    m_objCardView = null;
                }
            };
        }

        // Prerender
        Prerender.CreateCardTex(cardId, cardSize, (tex) =>
        {
            cardTex.mainTexture = tex;
            cardTex.MakePixelPerfect();

            // Kept so that OnSafeDestroy can release it through Prerender.
            m_cachedTex.Add(tex);

            foreach (Transform tf in allCardText)
            {
                UITexture backTexture = tf.GetComponent<UITexture>();
                backTexture.mainTexture = tex;
                backTexture.MakePixelPerfect();
                // Each texture shows only the band from 0.18 to 0.84 of the source width. For
                // example, a 256-wide texture gives a widget width of RoundToInt(256 * 0.66) = 169
                // at full height.
                backTexture.width = Mathf.RoundToInt(tex.width * card_UV_Width);
                backTexture.height = tex.height;
                backTexture.uvRect = new Rect(card_UV_X, 0, card_UV_Width, 1);
            }

            UIGrid tCardExGrid = NGUITools.FindInParents<UIGrid>(transform);
            // The nearest parent grid lays itself out again once the card's real size is known.
            tCardExGrid.repositionNow = true;
        }, null, cardMatEnum.SmallCost);
    }

    private void ReleaseCachedTex()
    {
        // Each texture is released through Prerender.ReleaseTexture and the list is emptied, so a
        // second call releases nothing.
        m_cachedTex.ForEach(Prerender.ReleaseTexture);
        m_cachedTex.Clear();
    }

    protected override void OnSafeDestroy()
    {
        ReleaseCachedTex();
    }
}
