/*
 * Drives one card row in a deck list. Awake caches the child labels and textures, then wires
 * input: when a LayoutArrayCard UI is open, drag, drag-end, press and click go to it; otherwise
 * press goes to a scene object named "ReplayDeckInfo" if one exists. The handlers read dcData only
 * when they fire, so SetCardData must run before the player touches the row. SetCardInGroup and
 * SetCardData are two separate ways to fill the same widgets, one from CardInGroupData and one
 * from DeckCardData.
 */
using System;
using System.Text;
using TCG;
using UnityEngine;

/// <summary>
/// 组件于创建卡牌
/// <summary>
public class CardInGroup : MonoBehaviour 
{
    public CardInGroupData  m_cardInGroupData;
    public UILabel          m_labCardNum;

    private UILabel         m_labCardName;
    private UILabel         m_labCardCost;
    private UITexture       m_sprCardIcon;
    private UITexture       m_turCardIconBg;
    private GameObject      m_obj;
    /// <summary>
    /// Deck-editing UI found during Awake; when it is null, the replay branch is taken instead.
    /// </summary>
    private LayoutArrayCard array = null;
    private ReplayDeckInfo  replayDeckInfo = null;
    /// <summary>
    /// Card currently shown by this row, set by SetCardData and read by every input handler.
    /// </summary>
    private DeckCardData    dcData;
    private Texture2D       tex;

	void Awake()
	{
        m_obj               = this.gameObject;
        m_labCardName       = MGUtility.GetCompt<UILabel>(m_obj, "CardName");
        m_labCardNum        = MGUtility.GetCompt<UILabel>(m_obj, "CardNum");
        m_labCardCost       = MGUtility.GetCompt<UILabel>(m_obj, "Mana/Cost");
        m_sprCardIcon       = MGUtility.GetCompt<UITexture>(m_obj, "CardIcon");
        m_turCardIconBg     = MGUtility.GetCompt<UITexture>(m_obj, "CarkAlignment");

        array = Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>();
        if (array != null)
        {
            UIEventListener UiListener = UIEventListener.Get(m_obj);
            UiListener.onDrag = delegate(GameObject go, Vector2 delta)
            {
                array.DragCard(m_obj, delta,dcData.cardId.Value, 2, dcData.isHave.Value);
            };
            UiListener.onDragEnd = delegate(GameObject go)
            {
                array.DragOver(m_obj, dcData.cardId.Value, 2, dcData.isHave.Value);
            };
            UiListener.onPress = delegate(GameObject go, bool State)
            {
                array.ViewSmallCard(go, dcData.cardId.Value, State, dcData.isHave.Value);
            };
            UiListener.onClick = (go) => 
            {
                // Clicking only does something for cards the player does not own. It hands the
                // card to the CardReplaceData module and pops up the replace template under the
                // deck UI.
                if (!dcData.isHave.Value)
                {
                    CardReplaceData crd = DataRepository.GlobalRepo.FetchDataModule<CardReplaceData>();
                    if (crd != null)
                    {
                        crd.SetReplaceData(dcData);
                        Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ArrayCard/RecommendDeck/TemplateCardReplace", array.gameObject);
                    }
                }
            };
        }
        else
        {
            // GameObject.Find returns null when no object has that name, so GetComponent then
            // throws. The catch ends Awake with no press handler attached.
            try
            {
                replayDeckInfo = GameObject.Find("ReplayDeckInfo").GetComponent<ReplayDeckInfo>();
            }
            catch(Exception)
            {
                return;
            }
            if (null != replayDeckInfo)
            {
                UIEventListener UiListener = UIEventListener.Get(m_obj);
                if (null == UiListener)
                {
                    gameObject.AddComponent<UIEventListener>();
                }
                UiListener.onPress = delegate(GameObject go, bool State)
                {
                    replayDeckInfo.ViewSmallCard(go, dcData.cardId.Value, State,dcData.isHave.Value);
                };
            }
        }
	}

	void Start () 
    {
	
	}

	/// <summary>
	/// Fills the entry from group data; the icon is the icon name in the "Hero/HeroCard/" folder.
	/// </summary>
	public  void    SetCardInGroup(CardInGroupData  _cardData)
	{
        m_cardInGroupData   =   _cardData;

        // The icon path is the icon name appended to "Hero/HeroCard/". The background name is
        // loaded exactly as given.
        m_sprCardIcon.mainTexture   = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Hero/HeroCard/" + m_cardInGroupData.m_strIconName); 
        m_turCardIconBg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(m_cardInGroupData.m_strIconBg);

        // Names longer than 10 bytes in Encoding.Default are passed through UIToolsClass.GetString
        // with 8 and get "..." appended. For example, a name counting 12 bytes is shortened, while
        // one counting 10 is shown whole.
        m_labCardName.text          = Encoding.Default.GetByteCount(m_cardInGroupData.m_cardInfo.strName) > 10 ? Singleton<UIToolsClass>.Instance.GetString(m_cardInGroupData.m_cardInfo.strName, 8) + "..." : m_cardInGroupData.m_cardInfo.strName;
        m_labCardNum.text           = m_cardInGroupData.m_nCardNum.ToString();
        m_labCardCost.text          = m_cardInGroupData.m_cardInfo.nCost.ToString();
	}

	public void SetCardData(DeckCardData _dcData)
	{
        dcData = _dcData;
        // The card id picks the static config entry. If that entry is null, every widget keeps
        // what it showed before.
        CardInfo cd = StaticData.ms_cardConfigDic[dcData.cardId.Value];
        if (cd != null)
        {
            m_labCardNum.text = dcData.num.Value.ToString();
            m_labCardName.text = Encoding.Default.GetByteCount(cd.strName) > 10 ? Singleton<UIToolsClass>.Instance.GetString(cd.strName, 8) + "..." : cd.strName;
            m_labCardName.color = GameDefine.GetColor(GameDefine.COLOR_TYPE.COLOR_WHITE);
            m_labCardCost.text = cd.nCost.ToString();
            // The background is chosen by alignment number; for example, alignment 3 loads
            // "Hero/Alignment/Alignment_3".
            m_turCardIconBg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/Alignment/Alignment_" + cd.nAlignment);
            m_sprCardIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Hero/HeroCard/" + cd.nSpriteName);
            m_sprCardIcon.MakePixelPerfect();

            // Replaces the white set above: the name is blue for an unowned card and white for an
            // owned one.
            m_labCardName.color = !dcData.isHave.Value ? GameDefine.GetColor(GameDefine.COLOR_TYPE.COLOR_BLUE) : GameDefine.GetColor(GameDefine.COLOR_TYPE.COLOR_WHITE);

            // The icon, background, frames and root sprite are grayed for unowned cards and
            // restored for owned ones. Because of this, reusing the row for another card resets
            // its look.
            m_sprCardIcon.Gray = !dcData.isHave.Value;
            m_turCardIconBg.Gray = !dcData.isHave.Value;
            MGUtility.GetCompt<UISprite>(m_obj, "Mana").Gray = !dcData.isHave.Value;
            MGUtility.GetCompt<UISprite>(m_obj, "NumFram").Gray = !dcData.isHave.Value;
            MGUtility.GetCompt<UISprite>(m_obj, "NameFram").Gray = !dcData.isHave.Value;
            m_obj.GetComponent<UISprite>().Gray = !dcData.isHave.Value;
        }
	}
}
