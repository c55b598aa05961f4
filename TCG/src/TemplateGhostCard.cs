/*
 * Shows a card thumbnail whose texture is rendered by Prerender and cropped to a central vertical
 * strip. When zoomable, pressing it opens a full CardView and releasing closes it. Create
 * instantiates the prefab, adds the component if missing and stores all settings. OnSafeStart
 * reads those settings, so Create must set them before it runs. Once the texture arrives it is
 * cached for release in OnSafeDestroy, and the nearest parent UIGrid is told to reposition.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateGhostCard : TemplateBase
{
    /// <summary>
    /// The UV crop keeps the horizontal band from 0.18 to 0.84 of the texture width.
    /// </summary>
    const float card_UV_X = 0.18f;
    const float card_UV_Width = 0.66f;
    const string TemplateChapterBaseArrayCardPath = "Prefab/UI/TemplateUI/Common/TemplateGhostCard";

    public bool               IsZoomed    { get; private set; }
    public bool               IsZoomable   { get; private set; }
    public float              ZoomFact    { get; private set; }
    public float              ZoomDuring  { get; private set; }

    int cardId {get;set;}
    int num {get;set;}
    int cardSize {get;set;}
    Transform parentPanel{get;set;}

    GameObject ZoomedCard = null;

    /// <summary>
    /// Holds every transform that receives the texture and the press handler; OnSafeStart adds only
    /// this card's own transform.
    /// </summary>
    List<Transform> allCardText = new List<Transform>();

    readonly List<Texture> m_cachedTex =
        new List<Texture>();


    public TemplateGhostCard():base(UIDefine.UI_DEPTH.TEMPLATE)
    {
        ZoomFact   = 1;
        cardId     = 0;
    }   

      public static TemplateGhostCard Create(int cardId = 0, int num = 1, int CardSize = 256,bool isZoomable = false,float zoomFact = 1,float zoomDuring = 1,Transform parentPnl = null)
    {        

        GameObject templateObj = Singleton<GameDataManager>.Instance.LoadObject(TemplateChapterBaseArrayCardPath) as GameObject;
        GameObject obj = GameObject.Instantiate(templateObj) as GameObject;
        TemplateGhostCard com = obj.GetComponent<TemplateGhostCard>();
        if (com == null) com = obj.AddComponent<TemplateGhostCard>();
        com.cardId     = cardId; 
        com.ZoomFact   = zoomFact;
        com.IsZoomable = isZoomable;
        com.ZoomDuring = zoomDuring;
        com.num = num;
        com.cardSize = CardSize;
        com.parentPanel = parentPnl;
        return com;
    }

    protected void DestoryZoomedCard()
    {
        if (ZoomedCard != null)
        {
            GameObject.Destroy(ZoomedCard);
            ZoomedCard = null;
        }
    }

     protected override void OnSafeStart()
    {
        UITexture cardTex = GetComponent<UITexture>();

        // A stack of more than one copy is tilted by 3.1 degrees around z.
        cardTex.transform.localRotation = Quaternion.Euler(0,0,num > 1?3.1f:0);
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;

        allCardText.Add(cardTex.transform);


        foreach (Transform cardTransform in allCardText)
        {
            if ( IsZoomable )
            {
                if (cardTransform.GetComponent<BoxCollider>() == null)
                {
                    NGUITools.AddWidgetCollider(cardTransform.gameObject);
                }

                // Pressing creates the zoomed view only once, guarded by IsZoomed; releasing
                // clears the flag and destroys the view.
                UIEventListener.Get(cardTransform.gameObject).onPress = (tex, state)=>
                {
                    if (state)
                    {
                        if ( IsZoomed == true ) return;
                        IsZoomed = true;

                        GameObject cardView = Singleton<GameDataManager>.Instance.LoadObject("Prefab/UI/TemplateUI/ShopUI/CardView") as GameObject;
                        // The view is attached three levels above this card, so the card needs at
                        // least three ancestors.
                        ZoomedCard = NGUITools.AddChild(gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject, cardView);

                        TemplateCardView templateCardView = ZoomedCard.GetComponent<TemplateCardView>();
                        // The view is drawn two depth steps above this template.
                        templateCardView.SetParentDepth(this.m_nDepth +2);
                        templateCardView.DisplayCard(cardId);
                    }
                    else
                    {
                        IsZoomed = false;
                        if (ZoomedCard != null)
                        {
                            GameObject.Destroy(ZoomedCard.gameObject);
                        }
                    }
                };
            }
        }

        Prerender.CreateCardTex(cardId, cardSize, (tex) => {
            cardTex.mainTexture = tex;
            cardTex.MakePixelPerfect();
            m_cachedTex.Add(tex);

            foreach (Transform cardTransform in allCardText)
            {
                UITexture iconText = cardTransform.GetComponent<UITexture>();
                iconText.mainTexture = tex;
                iconText.MakePixelPerfect();
                // The width keeps 66% of the texture, so a 256-wide texture gives 169, while the
                // full height is kept.
                iconText.width = Mathf.RoundToInt(tex.width * card_UV_Width);
                iconText.height = tex.height;
                iconText.uvRect = new Rect(card_UV_X, 0, card_UV_Width, 1);
            }

            // The parent grid is repositioned only after the new size is known, because the
            // texture arrives asynchronously.
            UIGrid _packGrid = NGUITools.FindInParents<UIGrid>(this.transform);
            _packGrid.repositionNow = true;

        });
    }

    /// <summary>
    /// Releases every texture cached from rendering and empties the list.
    /// </summary>
    private void ReleaseCachedTex()
    {
        m_cachedTex.ForEach((tex) => {
            Prerender.ReleaseTexture(tex);
        });

        m_cachedTex.Clear();
    }

    protected override void OnSafeDestroy(){
        ReleaseCachedTex();
    }

    

}
