/*
 * One entry in the alignment filter list of the deck UI. SetAlignArrayList decides the label text,
 * the value sent on click and whether the shadow marker shows. Clicking passes that value and the
 * label to LayoutArrayCard.CardFliter as an ALIGNMENT filter. Until SetAlignArrayList is called,
 * the entry holds -1 and message 1016, with the shadow on.
 */
using UnityEngine;

public class ChoseCardByAlign : TemplateBase
{
    private int         m_nAlignId;
    private int         heroid;
    private UILabel     m_label;
    private GameObject  m_shadow;
    public ChoseCardByAlign()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_label     = MGUtility.GetCompt<UILabel>(gameObject, "CampList");
        m_shadow    = MGUtility.GetObj(gameObject, "AliShadow");
        m_nAlignId  = -1;
        heroid      = -1;
        m_label.text = MessageManager.Instance.GetMessageInfo(1016);
        m_shadow.SetActive(true);
        UIEventListener.Get(gameObject).onClick = delegate(GameObject go)
        {
            OutPutAliFliter(m_nAlignId, heroid);
        };
    }

    /// <summary>
    /// With isInHero at -1 the entry is a plain alignment. Id -1 uses message 1016, id 6 is sent as
    /// -2 with message 1017, and any other id uses message 1000 plus the id, so id 3 shows message
    /// 1003. With isInHero at 0 or more, that value is kept as heroid. The default of -3 matches
    /// neither branch, so only the value is stored and the shadow stays off.
    /// </summary>
    public void SetAlignArrayList(int n_AlignId = -1,int NowAli = -2, int isInHero = -3)
    {
        m_nAlignId = n_AlignId;
        m_shadow.SetActive(false);
        if (isInHero == -1)
        {
            if (n_AlignId == -1)
            {
                if (NowAli == n_AlignId)
                {
                    m_shadow.SetActive(true);
                }
                m_label.text = MessageManager.Instance.GetMessageInfo(1016);
            }
            else if (n_AlignId == 6)
            {
                if (NowAli == -2)
                {
                    m_shadow.SetActive(true);
                }
                // This entry sends -2 instead of 6, and it is marked when NowAli is -2.
                m_nAlignId = -2;
                m_label.text = MessageManager.Instance.GetMessageInfo(1017);
            }
            else
            {
                if (n_AlignId == NowAli)
                {
                    m_shadow.SetActive(true);
                }
                m_label.text = MessageManager.Instance.GetMessageInfo((n_AlignId == 6) ? 1017 : 1000 + n_AlignId);
            }
        }
        else if (isInHero > -1)
        {
            heroid = isInHero;
            // Marked when it is the hero's own entry and NowAli is -2, or when its id equals
            // NowAli.
            if (n_AlignId == isInHero && NowAli == -2)
            {
                m_shadow.SetActive(true);
            }
            else if (n_AlignId == NowAli)
            {
                m_shadow.SetActive(true);
            }
            // Ids below 100 use message 1016 for -1, or else 1000 plus the id. Ids above 100 are
            // sent as -2 and show message 905 plus the hero id. An id of exactly 100 keeps the
            // previous text.
            if (n_AlignId < 100)
            {
                if (n_AlignId == -1)
                {
                    m_label.text = MessageManager.Instance.GetMessageInfo(1016);
                }
                else
                {
                    m_label.text = MessageManager.Instance.GetMessageInfo(1000 + n_AlignId);
                }
            }
            else if (n_AlignId > 100)
            {
                m_nAlignId = -2;
                m_label.text = MessageManager.Instance.GetMessageInfo(905 + isInHero);
            }
        }
    }

    /// <summary>
    /// The parameter m_nAlignId hides the field of the same name; the click handler passes the
    /// field in. The value -1 is labelled with message 1019 instead of the entry's own text.
    /// </summary>
    public void OutPutAliFliter(int m_nAlignId, int heroid)
    { 
        LayoutArrayCard array = Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>();
        array.CardFliter(LayoutArrayCard.FLITER_TYPE.ALIGNMENT, m_nAlignId, (m_nAlignId == -1) ? MessageManager.Instance.GetMessageInfo(1019) : m_label.text);
    }
}
