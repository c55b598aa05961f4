/*
 * Runs the card screen, which has three views chosen by deckstat: the collection (NORMAL), deck
 * editing (BUILD_GROUP) and crafting (MAKE). Every view change, filter change or page turn goes
 * through gotoCardView, gotoGroupCard or gotoMakeCard. Each of these applies the filter fields
 * through setCostAlignmentPage and slides the old page out with ClosePage. It rebuilds
 * cardViewList only when the state changes, then filters the list with filterCardView and builds
 * one six-card page with CreatePage and ShowPage. The big-card view queues crafts in makeCardNum
 * and commits them in closeOneBigCard. Card textures are cached in rebackTextureDict, and
 * OnSafeAwake must run before all of this because it looks up every object the rest uses.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A UIBase screen registered as LayoutArrayCard at LAYOUT depth. All three views share one page
/// area, and the live page is always named "pageCard". ClosePage, GroupCardAdd, GroupCardRemove,
/// UpdateCardGroupList and GetUICardObjByID find it by that name with GameObject.Find, which
/// returns the first match in the scene. The code therefore relies on only one such page being live
/// at a time.
/// </summary>
public class LayoutArrayCard : UIBase {
    /// <summary>
    /// This is read each time a craft starts. MakeThisCard instantiates a new copy of this prefab
    /// under CardObj. The copy is destroyed when the craft animation reaches END, or earlier if
    /// CloseWindow runs first.
    /// </summary>
    private GameObject MakeSpine {
        get { return Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArraySpineWidget"); }
    }

    private GameObject m_obj;
    public GameObject m_backbtn;
    public GameObject m_cardView_panel;
    public GameObject m_groupCard_panel;
    public GameObject m_makeCard_panel;
    /// <summary>
    /// These are the parent grids for each view's pages. CreatePage adds the new page to the grid
    /// that matches deckstat. With deckstat NONE it adds the page to none of them.
    /// </summary>
    UIGrid m_cardViewGrid;
    UIGrid m_groupCardGrid;
    UIGrid m_makeCardGrid;
    GameObject CardPage;
    GameObject BaseCard;
    GameObject DeckChoose;
    UILabel PageNum;
    /// <summary>
    /// This is the Grid inside the page that CreatePage built most recently. CreateCard adds tiles
    /// to it, and CheckNewCardTip and UpdateNewCardGroupList index its children. So it always
    /// refers to the newest page, never to a page still sliding out under the name "pageCard_old".
    /// </summary>
    UIGrid pagegrid;
    bool hideBtnInit = true;
    GameObject LeftArrow;
    GameObject RightArrow;
    GameObject CreatNewDeckBtn;
    UIGrid DeckGrid;
    UILabel DeckNum;
    GameObject OwnGroupCard;
    UIToggle HideInvalidBtn;
    //the deck list filter button and area object
    GameObject CostSelectBtn;
    GameObject CostSelectArea;
    GameObject AliSelectBtn;
    GameObject AliSelectArea;
    GameObject RareSelectBtn;
    GameObject RareSelectArea;
    GameObject CostFliterFrame;
    GameObject AliFliterFrame;
    GameObject RareFliterFrame;
    GameObject CostChoose;
    GameObject AliChoose;
    GameObject RareChoose;

    GameObject TouchFliter;
    //the grid for the cost ,alignment and rare button
    UIGrid AliSelGrid;
    UIGrid CostSelGrid;
    UIGrid RareSelGrid;
    //the label for cost,alignment and rare button
    UILabel CostNumShow;
    UILabel AliSelShow;
    UILabel RareSelShow;
    /// <summary>
    /// This is the page count of the filtered list. Every goto call recomputes it, and it is never
    /// below 1.
    /// </summary>
    int totalPage;
    /// <summary>
    /// This is the one-based page shown now. It takes the page argument unless that argument is
    /// -99. After the list is filtered it is clamped to totalPage, so a filter that shrinks the
    /// list never leaves it past the last page.
    /// </summary>
    int viewPage;
    /// <summary>
    /// This is the current view. It starts as NONE, so the first goto call builds its list with no
    /// slide. AfterMakeCardRefresh and the hide-invalid toggle set it back to NONE so that the next
    /// goto call rebuilds the list.
    /// </summary>
    DECK_STATE_TYPE deckstat;
    /// <summary>
    /// This is the cost filter. -1 means no filter, and 1 to 7 are the buckets that filterCardView
    /// tests: 1 means cost 1 or less, 7 means cost 7 or more, and any value in between must match
    /// exactly.
    /// </summary>
    int coststat = -1;
    GameDefine.RARE curRare = GameDefine.RARE.RARE_NONE;
    /// <summary>
    /// This is the alignment filter. -1 means none, -2 means every hero alignment (6 to 15), 0
    /// means neutral cards only, and any other value means one alignment plus the cards whose
    /// element library lists it.
    /// </summary>
    int m_AlignmentStat = -1;
    string strSearchContent = string.Empty;
    /// <summary>
    /// This is the deck slot being edited. gotoGroupCard sets it to the loaded deck's index, or to
    /// the lowest free slot for a new deck. It stays -1 when every slot was taken, and
    /// ClickDeleteGroupCard then does nothing.
    /// </summary>
    int m_GroupIndex;
    /// <summary>
    /// This is -1 outside deck editing, because gotoCardView resets it. While it is set, the deck
    /// and crafting lists include only cards whose alignment this hero may use. ClickReturn and
    /// ClickGotoMakeCard also read it to choose whether crafting returns to the deck or to the
    /// collection. Hero 100 skips the per-card checks when dragging, though the deck size limit
    /// still applies.
    /// </summary>
    int m_heroId = -1;
    /// <summary>
    /// These are the unfiltered entries of the current view, and they are rebuilt only when the
    /// view changes. filterCardView always reads this field. The paging, card-jump and big-card
    /// index calculations all work on its filtered copy, so they stay consistent with one another.
    /// </summary>
    List<CardView> cardViewList = null;
    public Dictionary<int, int> cardDict = new Dictionary<int, int>();
    public Dictionary<int, int> cardChipDict = new Dictionary<int, int>();
    /// <summary>
    /// This is the shared deck module fetched in OnSafeStart. It holds the deck being edited: its
    /// card list, name, hero and four equipment slots. The save and rename requests send these
    /// values as they stand.
    /// </summary>
    TCG.DeckDetailData deckDetailData;
    GameObject GroupCardEquipGrid;
    TemplateDeckInfo TemplateDeck;
    GameObject GroupCardHeroGrid;
    GameObject GroupCardEditPanel;
    GameObject DeleteGroupBtn;
    GameObject RenameGroupBtn;
    GameObject EquipBtn;
    GameObject Dragcard;

    //小卡片吊出来后的选择框
    GameObject ChooseWindowPth;

    GameObject DeckArea;
    GameObject OKBtn;
    GameObject SearchWidget;
    UIInput GroupCardName;
    UIInput SearchName;
    UILabel CurSearchLab;
    GameObject DragOutArea;
    bool m_isout = false;
    /// <summary>
    /// This is true while the mana curve and equipment panel covers the deck. Removing a card by
    /// drag is blocked while it is set. ClickReturn closes this panel instead of saving when it is
    /// set.
    /// </summary>
    bool isViewHero = false;
    /// <summary>
    /// This is the card shown in the crafting panel. Only ShowBigCard sets it, and
    /// RefreshViewBigCard, MakeThisCard, ReBuildCard, closeOneBigCard and OnBigCardLink all act on
    /// it.
    /// </summary>
    int makeCardId;
    /// <summary>
    /// This is the number of crafts queued for makeCardId on the client that have not been sent
    /// yet. closeOneBigCard sends them in one request and resets this to 0 only when the server
    /// accepts.
    /// </summary>
    int makeCardNum;
    /// <summary>
    /// This is the position of the shown big card in the filtered list. The left and right arrows
    /// step it with wrap-around, and CheckNewCardTip turns it into a page and slot.
    /// </summary>
    int bigViewCardIndex;
    /// <summary>
    /// This list owns every cached card texture so they can all be released together.
    /// rebackTextureDict maps each card id to the same textures for lookup. Both are emptied
    /// together in CreateCardListTex and in OnSafeDestroy.
    /// </summary>
    List<Texture> rebackTexture = new List<Texture>();
    Dictionary<int, Texture> rebackTextureDict = new Dictionary<int, Texture>();
    GameObject Equip0;
    GameObject Equip1;
    GameObject Equip2;
    GameObject Equip3;
    GameObject ShowCardView;
    GameObject CardObj;
    GameObject BigCardViewLeft;
    GameObject BigCardViewRight;
    /// <summary>
    /// This is true from a craft click until the craft animation ends or MakeThisCard rejects the
    /// craft. It blocks a second craft click and also blocks closing the view from the background
    /// while the effect plays.
    /// </summary>
    bool isCardMaking;
    UIGrid ResouceGrid;

    /// <summary>
    /// Both limits are read from global config at the end of OnSafeAwake and are 0 until then.
    /// CARD_MAX_NUM is the full deck size used by saving and by dragging. NORMAL_CARD_USE_LIMIT is
    /// the per-card copy limit for rarity below 4; rarity 4 and above is limited to 1 copy
    /// everywhere in this screen.
    /// </summary>
    int CARD_MAX_NUM = 0;
    int NORMAL_CARD_USE_LIMIT = 0;

    public LayoutArrayCard() : base(UIDefine.LAYOUT_TYPE.LayoutArrayCard, UIDefine.UI_DEPTH.LAYOUT) {
    }

    /// <summary>
    /// Fills the static labels with localized text, fetches the deck module, and opens the
    /// collection. deckstat is still NONE at this point, so gotoCardView builds its card list and
    /// the saved-deck grid and shows the first page without a slide.
    /// </summary>
    protected override void OnSafeStart() {
        MGUtility.GetCompt<UILabel>(m_cardView_panel, "MainWidget/FramWidget/Background/Label").text = MessageManager.Instance.GetMessageInfo(192);
        MGUtility.GetCompt<UILabel>(m_cardView_panel, "MainWidget/DeckNumFram/NameLabel").text = MessageManager.Instance.GetMessageInfo(1605);
        MGUtility.GetCompt<UILabel>(m_cardView_panel, "MainWidget/NewBtn/Label").text = MessageManager.Instance.GetMessageInfo(193);
        MGUtility.GetCompt<UILabel>(m_cardView_panel, "MainWidget/BuildBtn/Label").text = MessageManager.Instance.GetMessageInfo(194);
        MGUtility.GetCompt<UILabel>(m_groupCard_panel, "TemplateDeckInfo/FinishBtn/BuildName").text = MessageManager.Instance.GetMessageInfo(2306);
        MGUtility.GetCompt<UILabel>(m_groupCard_panel, "TemplateDeckInfo/EquipBtnPanel/EquipBtn/Label").text = MessageManager.Instance.GetMessageInfo(195);
        MGUtility.GetCompt<UILabel>(m_makeCard_panel, "TemplateBuildItemList/MainWidget/FramWidget/Background/Label").text = MessageManager.Instance.GetMessageInfo(196);
        MGUtility.GetCompt<UILabel>(m_makeCard_panel, "HideInvalidBtn/Label").text = MessageManager.Instance.GetMessageInfo(197);
        MGUtility.GetCompt<UILabel>(m_makeCard_panel, "BuildBtn/Label").text = MessageManager.Instance.GetMessageInfo(198);
        MGUtility.GetCompt<UILabel>(SearchWidget, "SearchBtn/Label").text = MessageManager.Instance.GetMessageInfo(837);
        MGUtility.GetCompt<UILabel>(SearchWidget, "Label").text = MessageManager.Instance.GetMessageInfo(2908);
        MGUtility.GetCompt<UILabel>(SearchWidget, "ClearBtn/Label").text = MessageManager.Instance.GetMessageInfo(2909);
        MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn/Label").text = MessageManager.Instance.GetMessageInfo(100);
        MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/ReturnBuildBtn/Label").text = MessageManager.Instance.GetMessageInfo(2919);

        deckDetailData = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>();

        gotoCardView(page: 1);
    }

    /// <summary>
    /// Removes the two event handlers registered in OnSafeAwake so they no longer run after the
    /// screen is gone. It then releases the textures this screen rendered and asks Unity and the
    /// data manager to unload cached assets.
    /// </summary>
    protected override void OnSafeDestroy() {
        EventManager.UnRegisterEvent(GameEvent.EventType.TEACH_CARDGROUP_GOTO_PAGE_BYID, OnGotoSpecifyCardPage);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_UPDATE_CARDGROUPLIST, UpdateCardGroupList);

        // The lookup is emptied before the textures are released, so no card id still maps to a
        // released texture.
        rebackTextureDict.Clear();

        Prerender.ReleaseTexture(rebackTexture);
        Resources.UnloadUnusedAssets();
        Singleton<GameDataManager>.Instance.UnloadCachedAssets();
    }

    /// <summary>
    /// Looks up every child object by hierarchy path and loads the prefabs used for pages, cards
    /// and filter entries. It then wires the button, drag and event handlers and resets the filters
    /// to their "none" values. Most other methods use these fields directly without null checks, so
    /// this must run before any view is built.
    /// </summary>
    protected override void OnSafeAwake() {
        m_obj = gameObject;
        m_backbtn = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/ReturnCardGroupBtn");
        m_cardView_panel = MGUtility.GetObj(m_obj, "TemplateAllCardViewUI");
        m_groupCard_panel = MGUtility.GetObj(m_obj, "TemplateGroupCardUI");
        m_makeCard_panel = MGUtility.GetObj(m_obj, "TemplateMakeCardUI");
        m_cardViewGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateAllCardViewUI/CardBgList/Grid");
        m_groupCardGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateGroupCardUI/CardBgList/Grid");
        m_makeCardGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateMakeCardUI/CardBgList/Grid");
        // These prefabs are loaded once here and instantiated as needed: one tile per card entry,
        // one page per goto call, and one entry per saved deck.
        BaseCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
        CardPage = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/TemplateCardPage");
        OwnGroupCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateGroupListPanel");
        HideInvalidBtn = MGUtility.GetCompt<UIToggle>(m_obj, "TemplateMakeCardUI/HideInvalidBtn");
        // NGUI fires onChange once during toggle setup. hideBtnInit swallows that first call so
        // the make view is not built before the screen has started.
        HideInvalidBtn.onChange.Add(new EventDelegate(() => {
            if (hideBtnInit) {
                hideBtnInit = false;
                return;
            }
            // Resetting to NONE makes gotoMakeCard rebuild the craftable list, so the hide-invalid
            // flag is applied again.
            deckstat = DECK_STATE_TYPE.NONE;
            var show = HideInvalidBtn.value;
            gotoMakeCard(page: 1, hideMakeInvalid: show);
        }));
        CostChoose = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/TemplateCostChoose");
        AliChoose = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/TemplateCampSelect");
        RareChoose = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/TemplateRareSelect");
        ChooseWindowPth = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/TemplateChoseBuildHeroGroup");

        PageNum = MGUtility.GetCompt<UILabel>(m_obj, "BlackFrame/PageNum");
        LeftArrow = MGUtility.GetObj(m_obj, "ArrowPanel/LeftArrow");
        RightArrow = MGUtility.GetObj(m_obj, "ArrowPanel/RightArrow");

        CreatNewDeckBtn = MGUtility.GetObj(m_obj, "TemplateAllCardViewUI/MainWidget/NewBtn");

        DeckGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateAllCardViewUI/MainWidget/ScrollViewGroup/GridGroup");
        GroupCardEquipGrid = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView");

        DeckNum = MGUtility.GetCompt<UILabel>(m_obj, "TemplateAllCardViewUI/MainWidget/DeckNumFram/Name");
        TemplateDeck = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo").GetComponent<TemplateDeckInfo>();
        GroupCardHeroGrid = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroTitle/GroupList");
        GroupCardEditPanel = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/DeckEditPanel");
        DeleteGroupBtn = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/DeckEditPanel/DeleteBtn");
        RenameGroupBtn = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/DeckEditPanel/RenameBtn");
        EquipBtn = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/EquipBtnPanel/EquipBtn");

        Dragcard = MGUtility.GetObj(m_obj, "DragCardPanel/DragCard");

        CostSelectBtn = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/CostSelect");
        CostSelectArea = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/CostWidget");
        CostSelGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateFilterUI/FilterSelPanel/CostWidget/CostGrid");
        CostFliterFrame = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/CostWidget/BackFrame");
        AliSelectBtn = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/CampSelect");
        AliSelectArea = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/AliWidget");
        AliSelGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateFilterUI/FilterSelPanel/AliWidget/AliGrid");
        AliFliterFrame = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/AliWidget/BackFrame");
        RareSelectBtn = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/RareSelect");
        RareSelectArea = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/RareWidget");
        RareSelGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateFilterUI/FilterSelPanel/RareWidget/RareGrid");
        RareFliterFrame = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/RareWidget/BackFrame");

        CostNumShow = MGUtility.GetCompt<UILabel>(m_obj, "TemplateFilterUI/FilterSelPanel/CostSelect/CostLabel");
        AliSelShow = MGUtility.GetCompt<UILabel>(m_obj, "TemplateFilterUI/FilterSelPanel/CampSelect/CampLabel");
        RareSelShow = MGUtility.GetCompt<UILabel>(m_obj, "TemplateFilterUI/FilterSelPanel/RareSelect/RareLabel");

        TouchFliter = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterPanel/TouchFliter");

        SearchWidget = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/SearchWidget");
        CurSearchLab = MGUtility.GetCompt<UILabel>(m_obj, "TemplateFilterUI/FilterSelPanel/FindBtn/SearchLab");
        SearchName = MGUtility.GetCompt<UIInput>(m_obj, "TemplateFilterUI/FilterSelPanel/SearchWidget/SearchName/Input");
        SearchName.onValidate = delegate(string text, int charIndex, char addedChar) {
            // Blocks a character that would take the text past 16 bytes in the system default
            // encoding, so multibyte characters count for more than one.
            if (System.Text.Encoding.Default.GetBytes(text.Insert(charIndex, addedChar.ToString())).Length > 16) {
                return '\0';
            }
            return addedChar;
        };

        // TouchFliter is shown only while a filter list is open, and OpenFliterList turns it on
        // together with the list. A click anywhere on it closes every list through ClearFliter.
        var touchEvent = TouchFliter.GetComponent<UIEventListener>();
        touchEvent.onClick = (GameObject go) => {
            ClearFliter();
        };
        TouchFliter.SetActive(false);

        DeckArea = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterPanel/DragWidget");
        OKBtn = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/FinishBtn");
        GroupCardName = MGUtility.GetCompt<UIInput>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/DeckEditPanel/CardGroupName/Input");
        ResouceGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateShowCardView/TemplateBuildUI/MainWidget/Grid");

        DragOutArea = MGUtility.GetObj(m_obj, "DragCardPanel/DragWidget");
        var dragEvent = DragOutArea.GetComponent<UIEventListener>();
        dragEvent.onDragOver += delegate(GameObject go) {
            m_isout = true;
        };
        dragEvent.onDragOut += delegate(GameObject go) {
            m_isout = false;
        };

        // The deck name input uses the same 16-byte limit as the search input. Returning '\0'
        // drops the typed character, and the rest of the text is kept.
        GroupCardName.onValidate = delegate(string text, int charIndex, char addedChar) {
            if (System.Text.Encoding.Default.GetBytes(text.Insert(charIndex, addedChar.ToString())).Length > 16) {
                return '\0';
            }
            return addedChar;
        };
        // Both drop areas start hidden. DragCard shows the one that matches the drag type, and
        // DragOver hides both again after every drop.
        DragOutArea.SetActive(false);
        DeckArea.SetActive(false);
        m_isout = false;
        // The four equipment frames map onto slots 0 to 3, the same indices as
        // deckDetailData.equips. A new deck fills these slots in gotoGroupCard.
        UIEventListener Skill0 = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/HeroEq/Skill0/SkillFrame").AddComponent<UIEventListener>();
        UIEventListener Skill1 = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/HeroEq/Skill1/SkillFrame").AddComponent<UIEventListener>();
        UIEventListener Skill2 = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/HeroEq/Skill2/SkillFrame").AddComponent<UIEventListener>();
        UIEventListener Skill3 = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/HeroEq/Skill3/SkillFrame").AddComponent<UIEventListener>();
        Skill0.onClick = (GameObject go) => {
            OpenEquipList(0);
        };
        Skill1.onClick = (GameObject go) => {
            OpenEquipList(1);
        };
        Skill2.onClick = (GameObject go) => {
            OpenEquipList(2);
        };
        Skill3.onClick = (GameObject go) => {
            OpenEquipList(3);
        };

        ShowCardView = MGUtility.GetObj(m_obj, "TemplateShowCardView");
        // A click on the dark background closes the big-card view. It is ignored while a craft
        // animation runs, so closeOneBigCard cannot send the queue or hide the window while the
        // effect is still playing.
        UIEventListener BlackGlass = MGUtility.GetObj(ShowCardView, "BlackGlass").AddComponent<UIEventListener>();
        BlackGlass.onClick = (GameObject go) => {
            if (isCardMaking) {
                return;
            }
            closeOneBigCard();
        };
        CardObj = MGUtility.GetObj(m_obj, "TemplateShowCardView/ShowCard");
        BigCardViewLeft = MGUtility.GetObj(m_obj, "TemplateShowCardView/MainWidget/LeftArrow");
        BigCardViewRight = MGUtility.GetObj(m_obj, "TemplateShowCardView/MainWidget/RightArrow");

        // The filters start at their "none" values. These match the default button labels set
        // further down, so the labels and the filtering agree from the first page.
        strSearchContent = string.Empty;
        deckstat = DECK_STATE_TYPE.NONE;
        coststat = -1;
        curRare = GameDefine.RARE.RARE_NONE;
        m_AlignmentStat = -1;
        m_heroId = -1;

        GroupCardEquipGrid.SetActive(false);
        GroupCardEditPanel.SetActive(false);

        // The back button and the deck's finish button both go to ClickReturn, which acts
        // according to the current view. Both build buttons go to ClickGotoMakeCard, which
        // switches into or out of crafting.
        RespondButtonClick(CreatNewDeckBtn, CreateNewDeck);
        RespondButtonClick(LeftArrow, ClickLeftBtn);
        RespondButtonClick(RightArrow, ClickRightBtn);
        RespondButtonClick(m_backbtn, ClickReturn);
        RespondButtonClick(OKBtn, ClickReturn);
        RespondButtonClick("TemplateAllCardViewUI/MainWidget/BuildBtn", ClickGotoMakeCard);
        RespondButtonClick("TemplateMakeCardUI/BuildBtn", ClickGotoMakeCard);
        // A tap on the hero card opens the panel with rename and delete.
        RespondButtonClick(GroupCardHeroGrid, (GameObject _) => {
            if (!GroupCardEditPanel.activeSelf) {
                GroupCardEditPanel.SetActive(true);
            }
        });
        RespondButtonClick("TemplateGroupCardUI/TemplateDeckInfo/DeckEditPanel/CloseBtn", (GameObject _) => {
            GroupCardEditPanel.SetActive(false);
        });
        RespondButtonClick(EquipBtn, ClickGroupCardHero);
        RespondButtonClick(DeleteGroupBtn, ClickDeleteGroupCard);
        RespondButtonClick(RenameGroupBtn, OnChangeGroupCardNameText);
        RespondButtonClick(BigCardViewLeft, ViewOneBigCardLeft);
        RespondButtonClick(BigCardViewRight, ViewOneBigCardRight);
        // Opening search first closes any open filter list. It then fills in the last search and
        // focuses the input so that search can be edited.
        RespondButtonClick(MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/FindBtn"), (GameObject _) => {
            if (!SearchWidget.activeSelf) {
                ClearFliter();
                SearchWidget.SetActive(true);
                SearchName.value = strSearchContent;
                SearchName.isSelected = true;
            }
        });
        RespondButtonClick(MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/SearchWidget/CloseBtn"), (GameObject _) => {
            SearchWidget.SetActive(false);
        });
        // Clear sends an empty string rather than null. setCostAlignmentPage takes an empty string
        // as "clear the search" and resets the search label, while null would leave the search
        // unchanged.
        RespondButtonClick(MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/SearchWidget/ClearBtn"), (GameObject _) => {
            SearchWidget.SetActive(false);
            CardFliter(FLITER_TYPE.SEARCH, -1, string.Empty);
        });
        RespondButtonClick(MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/SearchWidget/SearchBtn"), (GameObject _) => {
            SearchWidget.SetActive(false);
            CardFliter(FLITER_TYPE.SEARCH, -1, SearchName.value);
        });
        CostSelectArea.SetActive(false);
        AliSelectArea.SetActive(false);
        ShowCardView.SetActive(false);
        SearchWidget.SetActive(false);
        CurSearchLab.text = MessageManager.Instance.GetMessageInfo(181);
        CostNumShow.text = MessageManager.Instance.GetMessageInfo(1018);
        AliSelShow.text = MessageManager.Instance.GetMessageInfo(1019);
        RareSelShow.text = MessageManager.Instance.GetMessageInfo(1020);
        UIEventListener.Get(AliSelectBtn).onClick = (GameObject go) => {
            OpenFliterList(FLITER_TYPE.ALIGNMENT, deckstat);
        };
        UIEventListener.Get(CostSelectBtn).onClick = (GameObject go) => {
            OpenFliterList(FLITER_TYPE.COST, deckstat);
        };
        UIEventListener.Get(RareSelectBtn).onClick = (GameObject go) => {
            OpenFliterList(FLITER_TYPE.RARE, deckstat);
        };

        // isCardMaking is set before MakeThisCard runs, so a second click during the craft
        // animation does nothing.
        UIEventListener Making = MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn").AddComponent<UIEventListener>();
        Making.onClick = (GameObject go) => {
            if (!isCardMaking) {
                isCardMaking = true;
                MakeThisCard();
            }
        };
        // Each click removes one queued craft through ReBuildCard. Nothing has been sent to the
        // server yet.
        UIEventListener ReMaking = MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/ReturnBuildBtn").AddComponent<UIEventListener>();
        ReMaking.onClick = (GameObject go) => {
            ReBuildCard();
        };

        UIEventListener linkEvent = MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/LinkBtn").AddComponent<UIEventListener>();
        linkEvent.onClick = (GameObject go) => {
            OnBigCardLink();
        };

        // These registrations are removed again in OnSafeDestroy.
        EventManager.RegisterEvent(GameEvent.EventType.TEACH_CARDGROUP_GOTO_PAGE_BYID, OnGotoSpecifyCardPage);
        EventManager.RegisterEvent(GameEvent.EventType.UI_UPDATE_CARDGROUPLIST, UpdateCardGroupList);

        CARD_MAX_NUM = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX);
        NORMAL_CARD_USE_LIMIT = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.NORMAL_SINGLE_CARDNUM_MAX);
    }

    /// <summary>
    /// Renames the deck by saving the whole deck with the new name on the server. An empty name
    /// only closes the edit panel. A name that CheckWord rejects returns before the panel closes,
    /// so the panel stays open for another try. Confirm 179 or 180 reports the result.
    /// </summary>
    private void OnChangeGroupCardNameText(GameObject obj) {
        if (!string.IsNullOrEmpty(GroupCardName.value)) {
            if (!Singleton<UIToolsClass>.Instance.CheckWord(GroupCardName.value, UIToolsClass.ShieldType.NAME, true)) {
                return;
            }
            // Saves the whole deck with the new name to the server. The local name changes only
            // after the server accepts it.
            Singleton<NetSender>.Instance.C2S_GROUPCARD_INFO(m_GroupIndex, m_heroId, deckDetailData.cardList.Value, GroupCardName.value, deckDetailData.equips.Value, (errorCode) => {
                if (errorCode == 0) {
                    deckDetailData.groupCardName.Value = GroupCardName.value;
                    var groupbase = GroupCardHeroGrid.GetComponent<GroupBaseCard>();
                    groupbase.SetHeroName(deckDetailData.groupCardName.Value);
                    TemplateDeck.UpdateGridAndNum();
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 179, null, null);
                }
                else {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 180, null, null);
                }
            }, true);
        }
        GroupCardEditPanel.SetActive(false);
    }

    /// <summary>
    /// Acts according to the current view. From the collection it leaves the screen. In deck
    /// editing it closes the hero panel if that is open, and otherwise saves the deck. From
    /// crafting it goes back to where crafting was opened. With deckstat NONE it does nothing.
    /// </summary>
    public void ClickReturn(GameObject obj) {
        switch (deckstat) {
            case DECK_STATE_TYPE.NORMAL:
                OnUIBack();
                break;
            case DECK_STATE_TYPE.BUILD_GROUP:
                if (isViewHero) {
                    this.ClickGroupCardHero(null);
                }
                else {
                    this.ClickFinishGroupCard(null);
                }
                break;
            case DECK_STATE_TYPE.MAKE:
                // m_heroId is -1 only when crafting was opened from the collection, because
                // gotoCardView resets it. Returning through gotoGroupCard from MAKE skips the deck
                // loading step, which runs only from NORMAL. The deck being edited is therefore
                // kept across the visit to crafting.
                if (m_heroId == -1)
                    gotoCardView(page: 1);
                else
                    gotoGroupCard(page: 1);
                break;
        }
    }
    /// <summary>
    /// Switches into crafting from the collection or from the deck, and back out of crafting by the
    /// same rule as ClickReturn. When it leaves the deck, it closes the hero panel first. The kept
    /// m_heroId then limits the crafting list to cards that hero may use.
    /// </summary>
    public void ClickGotoMakeCard(GameObject obj) {
        switch (deckstat) {
            case DECK_STATE_TYPE.NORMAL:
                gotoMakeCard(page: 1);
                break;
            case DECK_STATE_TYPE.BUILD_GROUP:
                if (isViewHero) {
                    isViewHero = false;
                    GroupCardEquipGrid.SetActive(false);
                }
                gotoMakeCard(page: 1);
                break;
            case DECK_STATE_TYPE.MAKE:
                if (m_heroId == -1)
                    gotoCardView(page: 1);
                else
                    gotoGroupCard(page: 1);
                break;
        }
    }
    /// <summary>
    /// Toggles the hero panel. Opening it builds the mana curve from the owned copies in the deck.
    /// For example, 3 copies at cost 2 and 6 copies at cost 5 give maxNum 6, so bar 2 is 3*0.95/6 =
    /// 0.475 and bar 5 is 0.95. A column holding 1 copy would be 0.158 and is raised to 0.186.
    /// </summary>
    public void ClickGroupCardHero(GameObject obj) {
        if (isViewHero) {
            isViewHero = false;
            GroupCardEquipGrid.SetActive(false);
        }
        else {
            isViewHero = true;
            int maxNum = 0;
            // Mana curve buckets for costs 1 to 7. Costs are clamped, so 0 counts as 1 and costs
            // above 7 count as 7, and only owned copies are added.
            List<int> manalist = new List<int>() { 0, 0, 0, 0, 0, 0, 0 };
            for (int i = 0; i < deckDetailData.cardList.Value.Count; i++) {
                var cardinfo = deckDetailData.cardList.Value.ElementAt(i);
                if (!cardinfo.isHave.Value) {
                    continue;
                }
                int cost = StaticData.ms_cardConfigDic[cardinfo.cardId.Value].nCost;
                if (cost < 1) {
                    cost = 1;
                }
                if (cost > 7) {
                    cost = 7;
                }
                manalist[cost - 1] += cardinfo.num.Value;
            }
            for (int i = 0; i < manalist.Count; i++) {
                if (manalist[i] > maxNum) {
                    maxNum = manalist[i];
                }
            }
            for (int i = 0; i < 7; i++) {
                MGUtility.GetCompt<UILabel>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/ManaLine/Grid/" + (i + 1) + "/CostNum").text = manalist[i].ToString();
                UISlider slider = MGUtility.GetCompt<UISlider>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/ManaLine/Grid/" + (i + 1));
                if (maxNum != 0) {
                    // Bars scale to 95% of the tallest column. A non-empty column is raised to at
                    // least 0.186 so it stays visible, while an empty one stays at 0.
                    slider.value = (float)(manalist[i] * 0.95 / maxNum);
                    if (slider.value < 0.186f && slider.value != 0) {
                        slider.value = 0.186f;
                    }
                }
                else {
                    slider.value = 0;
                }
            }
            GroupCardEquipGrid.SetActive(true);
            // Advances the main tutorial when it is running.
            if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH)) {
                EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, MainTeachInfo.UI_TYPE.COMPETEUI_54);
            }
        }
    }
    /// <summary>
    /// Asks for confirmation with message 153, then deletes the deck in slot m_GroupIndex on the
    /// server. On success it closes the hero panel and returns to the collection. That rebuilds the
    /// saved-deck list, because deckstat was still BUILD_GROUP. On failure the view stays as it
    /// was.
    /// </summary>
    public void ClickDeleteGroupCard(GameObject obj) {
        GroupCardEditPanel.SetActive(false);
        if (m_GroupIndex == -1) {
            return;
        }
        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 153, () => {
            Singleton<NetSender>.Instance.C2S_GROUP_CARD_DELETE(m_GroupIndex, (errorCode) => {
                if (errorCode == 0) {
                    if (isViewHero) {
                        isViewHero = false;
                        GroupCardEquipGrid.SetActive(false);
                    }
                    gotoCardView(page: 1);
                }
            });
        });
    }

    /// <summary>
    /// Saves the whole deck, with its name, hero and equipment, to slot m_GroupIndex, and returns
    /// to the collection on success. A full deck is sent at once. A smaller deck shows message 154
    /// with CARD_MAX_NUM filled in and is sent only after the player confirms. Nothing is sent
    /// outside BUILD_GROUP.
    /// </summary>
    public void ClickFinishGroupCard(GameObject obj) {
        // A deck below CARD_MAX_NUM can still be saved after the player confirms the warning.
        int cardCountNow = deckDetailData.GetCardNum(true);
        if (cardCountNow >= CARD_MAX_NUM) {
            if (deckstat == DECK_STATE_TYPE.BUILD_GROUP) {
                Singleton<NetSender>.Instance.C2S_GROUPCARD_INFO(m_GroupIndex, m_heroId, deckDetailData.cardList.Value, deckDetailData.groupCardName.Value, deckDetailData.equips.Value, (errorCode) => {
                    if (errorCode == 0) {
                        this.gotoCardView(page: 1);
                        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH)) {
                            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, MainTeachInfo.UI_TYPE.COMPETEUI_3);
                        }
                    }
                }, true);
            }
        }
        else {
            string contentInfo = MessageManager.Instance.GetMessageInfo(154, CARD_MAX_NUM.ToString());
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, contentInfo, () => {
                if (deckstat == DECK_STATE_TYPE.BUILD_GROUP) {
                    Singleton<NetSender>.Instance.C2S_GROUPCARD_INFO(m_GroupIndex, m_heroId, deckDetailData.cardList.Value, deckDetailData.groupCardName.Value, deckDetailData.equips.Value, (errorCode) => {
                        if (errorCode == 0) {
                            this.gotoCardView(page: 1);
                            if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH)) {
                                EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, MainTeachInfo.UI_TYPE.COMPETEUI_3);
                            }
                        }
                    }, true);
                }

            });
        }
    }

    /// <summary>
    /// Clears the deck name input and focuses it so a new name can be typed.
    /// </summary>
    private void ClickRenameGroupCard(GameObject obj) {
        GroupCardName.value = string.Empty;
        GroupCardName.isSelected = true;
    }
    /// <summary>
    /// ElementInfoList is indexed by position, so Alignment must be a valid index. The hero check
    /// compares whole numbers found in strHeroID.
    /// </summary>
    private bool canUseAlignment(int heroId, int Alignment) {
        List<ElementInfo> ElementInfoList = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo);
        ElementInfo info = ElementInfoList[Alignment];
        // strHeroID is split on runs of non-digits, and whole tokens are compared. For example,
        // "3,12" gives 3 and 12, so hero 12 matches and hero 1 does not.
        return System.Text.RegularExpressions.Regex.Split(info.strHeroID, @"\D+").Contains(heroId.ToString());
    }

    /// <summary>
    /// Resetting deckstat to NONE makes the goto call rebuild its card list with the counts that
    /// include the new crafts.
    /// </summary>
    void AfterMakeCardRefresh() {
        // From MAKE this rebuilds the crafting list. From BUILD_GROUP, gotoGroupCard skips deck
        // loading because the state is NONE rather than NORMAL, so the deck in progress is kept
        // while the card counts are refreshed. In the collection it does nothing, because crafts
        // are never queued there.
        if (deckstat == DECK_STATE_TYPE.MAKE) {
            deckstat = DECK_STATE_TYPE.NONE;
            gotoMakeCard();
        }
        else if (deckstat == DECK_STATE_TYPE.BUILD_GROUP) {
            deckstat = DECK_STATE_TYPE.NONE;
            gotoGroupCard();
        }
    }

    /// <summary>
    /// Builds the crafting view. The card list is rebuilt only when coming from another state;
    /// while already in MAKE it is only refiltered and repaged. An argument of -99 means "keep the
    /// current filter value", and searchContent null means "keep the current search".
    /// </summary>
    public void gotoMakeCard(int heroId = -1, int costNum = -99, int alignment = -99, int page = -99, int rare = -99, string searchContent = null, bool hideMakeInvalid = false) {
        // Setting the toggle fires its onChange handler, which calls gotoMakeCard again. The
        // handler ignores only its first call, through hideBtnInit.
        HideInvalidBtn.value = hideMakeInvalid;
        var gotoTypeBack = -1;
        // gotoTypeBack sets the slide direction for both the old and the new page. 0 means no
        // slide (entering from NONE), 1 means slide toward the previous page, and -1 means slide
        // forward. It is 1 only when no cost or alignment change was requested and the target page
        // is lower than the current one.
        if (deckstat == DECK_STATE_TYPE.NONE) {
            gotoTypeBack = 0;
        }
        else if (deckstat == DECK_STATE_TYPE.MAKE && costNum == -99 && alignment == -99 && page < viewPage) {
            gotoTypeBack = 1;
        }
        // The filter values are applied before the list is filtered further down, so a changed
        // cost, alignment, rarity or search takes effect on this same call.
        setCostAlignmentPage(costNum, alignment, page, rare, searchContent);
        if (deckstat != DECK_STATE_TYPE.MAKE) {
            ClearFliter();
            GameObject deletepage = GameObject.Find("pageCard");
            if (deletepage != null)
                GameObject.Destroy(deletepage);
        }
        ClosePage(gotoTypeBack);
        // Deck list entries are named groupCardHero_<index>. Indices 0 to 9 are swept, so a deck
        // index of 10 or more would survive this cleanup.
        for (int i = 0; i < 10; i++) {
            GameObject deletepage = GameObject.Find("groupCardHero_" + i);
            if (deletepage != null)
                GameObject.DestroyImmediate(deletepage);
        }

        if (deckstat != DECK_STATE_TYPE.MAKE) {
            if (deckstat == DECK_STATE_TYPE.NORMAL) {
                for (int i = 0; i < 10; i++) {
                    GameObject deletepage = GameObject.Find("groupCardHero_" + i);
                    if (deletepage != null)
                        GameObject.DestroyImmediate(deletepage);
                }
            }
            // deckstat changes before CreatePage and ShowPage run. The page therefore goes into
            // the crafting grid, and ShowPage adds no drag handlers to its tiles.
            deckstat = DECK_STATE_TYPE.MAKE;
            cardViewList = new List<CardView>();

            List<CardInfo> cardList = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
            for (int i = 0; i < cardList.Count; i++) {
                CardInfo tempCard = cardList[i];
                // When crafting was opened from a deck, only cards that the deck's hero may use
                // are offered.
                if (m_heroId != -1 && !canUseAlignment(m_heroId, tempCard.nAlignment)) {
                    continue;
                }
                // A card with nMake 0 is listed only when it has a real make source. An empty
                // source, or the special value "0", hides it, and hideMakeInvalid hides every
                // nMake 0 card.
                if (tempCard.nMake == 0 && (hideMakeInvalid || 
                    string.IsNullOrEmpty(tempCard.strMakeSource) || tempCard.strMakeSource == "0")) {
                    continue;
                }
                int tempNum = Globals.Instance.m_userCardGroupData.GetCardNum(tempCard.nID);
                // Only cards the player has fewer copies of than the deck limit are offered for
                // crafting. The limit is 1 for rarity 4 and above and NORMAL_CARD_USE_LIMIT below
                // that.
                if (tempNum < (tempCard.nRare < 4 ? NORMAL_CARD_USE_LIMIT : 1)) {
                    var cardview = new CardView();
                    cardview.cardId = tempCard.nID;
                    cardview.cardNum = tempNum;
                    cardViewList.Add(cardview);
                }
            }



        }

        List<CardView> filterCardViewList = filterCardView(cardViewList);
        // Ceiling division by six, with a minimum of one page so an empty list still shows "1/1".
        // For example, 13 entries give (13+5)/6 = 3 pages and 0 entries give 1.
        totalPage = (filterCardViewList.Count + 5) / 6 < 1 ? 1 : (filterCardViewList.Count + 5) / 6;
        if (totalPage < viewPage)
            viewPage = totalPage;
        // The left arrow follows the page argument, not viewPage. Only an explicit page 1 hides
        // it, so a call that keeps the page with -99 shows it.
        if (page == 1)
            LeftArrow.SetActive(false);
        else
            LeftArrow.SetActive(true);
        if (totalPage == viewPage)
            RightArrow.SetActive(false);
        else
            RightArrow.SetActive(true);


        GameObject Page = CreatePage();
        PageNum.text = viewPage + "/" + totalPage;
        ShowPage(filterCardViewList, viewPage, Page, gotoTypeBack);
        // Fills the material bar. Each CARD_SOURCE_ITEM entry gets one slot, which shows the
        // item's icon and the number the player holds now.
        for (int i = 0; i < GameDefine.CARD_SOURCE_ITEM.Count; i++) {
            UISprite icon = MGUtility.GetCompt<UISprite>(m_obj, "TemplateMakeCardUI/TemplateBuildItemList/MainWidget/ItemGrid/" + i + "/MainWidget/PieceIcon");
            string atlas = StaticData.ms_itemInfoDic[GameDefine.CARD_SOURCE_ITEM[i]].strIcon;
            // Builds the sprite name from "0" plus the second character of the item's icon string,
            // so every icon string here must have at least two characters.
            icon.spriteName = "0" + atlas[1];
            UILabel num = MGUtility.GetCompt<UILabel>(m_obj, "TemplateMakeCardUI/TemplateBuildItemList/MainWidget/ItemGrid/" + i + "/MainWidget/PieceNum");
            num.text = Globals.Instance.m_Items.getItemNum(GameDefine.CARD_SOURCE_ITEM[i]).ToString();
            // Pressing a material icon shows its tip below it, and releasing hides the tip.
            UIEventListener.Get(icon.gameObject).onPress = delegate(GameObject obj, bool state) {
                if (state) {
                    int index = -1;
                    // The material slot index is read from the grandparent's name, which is the
                    // ItemGrid child named by number. A name that does not parse leaves index at
                    // 0.
                    int.TryParse(obj.transform.parent.transform.parent.name, out index);
                    int[] source_strID = {
                        171,
                        172,
                        173,
                        174,
                        175,
                        176,
                        177
                    };
                    // Tip text ids 171 to 177 map one to one onto material slots 0 to 6. Any other
                    // slot shows no tip.
                    if (index >= 0 && index < source_strID.Length) {
                        string content = MessageManager.Instance.GetMessageInfo(source_strID[index]);
                        TipsManager.Instance.Show(content, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
                    }
                }
                else {
                    TipsManager.Instance.Hide();

                }
            };
        }

        // Only the crafting panel is left visible.
        m_cardView_panel.SetActive(false);
        m_groupCard_panel.SetActive(false);
        m_makeCard_panel.SetActive(true);
    }
    /// <summary>
    /// Builds the deck-editing view. Coming from NORMAL, it either loads an existing deck (groupId
    /// other than -1) or prepares a new one for heroId. Paging and filter calls pass groupId -1,
    /// which is skipped because deckstat is then already BUILD_GROUP.
    /// </summary>
    public void gotoGroupCard(int groupId = -1, int costNum = -99, int alignment = -99, int page = -99, int heroId = -99, int cardId = -99,
        int rare = -99, string searchContent = null, string cardGroupName = null) {
        // The slide direction follows the same rule as in gotoMakeCard, here checked against
        // BUILD_GROUP.
        var gotoTypeBack = -1;
        if (deckstat == DECK_STATE_TYPE.NONE) {
            gotoTypeBack = 0;
        }
        else if (deckstat == DECK_STATE_TYPE.BUILD_GROUP && costNum == -99 && alignment == -99 && page < viewPage) {
            gotoTypeBack = 1;
        }
        setCostAlignmentPage(costNum, alignment, page, rare, searchContent);
        if (deckstat != DECK_STATE_TYPE.BUILD_GROUP) {
            ClearFliter();
            GameObject deletepage = GameObject.Find("pageCard");
            if (deletepage != null)
                GameObject.Destroy(deletepage);
        }
        ClosePage(gotoTypeBack);

        if (deckstat != DECK_STATE_TYPE.BUILD_GROUP) {
            if (deckstat == DECK_STATE_TYPE.NORMAL) {
                // A fresh load starts from an empty deck, so no cards or equipment from the
                // previously edited deck remain.
                deckDetailData.Clear();
                for (int i = 0; i < 10; i++) {
                    GameObject deletepage = GameObject.Find("groupCardHero_" + i);
                    if (deletepage != null) {
                        GameObject.DestroyImmediate(deletepage);
                    }
                }

                if (groupId != -1) {
                    //如果有确定的组ID优先修改这个组
                    GroupListData templistdata = Globals.Instance.m_userCardGroupData.grouplistinfo.Find(x => x.m_nCardIndex == groupId);
                    this.m_heroId = deckDetailData.heroId.Value = templistdata.m_nJobId;
                    deckDetailData.groupCardName.Value = templistdata.m_strGroupName;
                    GroupCardName.value = templistdata.m_strGroupName;
                    for (int j = 0; j < templistdata.m_listCardInfo.Count; j++) {
                        deckDetailData.AddCard(templistdata.m_listCardInfo.ElementAt(j).Key, true, templistdata.m_listCardInfo.ElementAt(j).Value);
                    }
                    for (int j = 0; j < templistdata.m_listEquipData.Count; j++) {
                        deckDetailData.equips.Value.Add(templistdata.m_listEquipData[j]);
                    }
                }
                else {
                    bool isunused;
                    GroupListData tempcardgroup;
                    // Picks the lowest unused deck slot from 1 to MAX_GROUPCARD_COUNT. If every
                    // slot is taken, groupId stays -1.
                    for (int i = 1; i <= GameDefine.MAX_GROUPCARD_COUNT; i++) {
                        isunused = true;
                        for (int j = 0; j < Globals.Instance.m_userCardGroupData.grouplistinfo.Count; j++) {
                            //找第一个没有用过的组ID,当做当前新建的ID
                            tempcardgroup = Globals.Instance.m_userCardGroupData.grouplistinfo[j];
                            if (tempcardgroup.m_nCardIndex == i) {
                                isunused = false;
                                break;
                            }
                        }
                        if (isunused) {
                            groupId = i;
                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(cardGroupName)) {
                        //新建卡组使用的时自动生成的卡组名
                        deckDetailData.groupCardName.Value = GetNewGroupName(StaticData.ms_heroDic[heroId].strHeroName);
                        GroupCardName.value = deckDetailData.groupCardName.Value;
                    }
                    else {
                        //带参数的新建卡组使用的是卡组创建界面输入的名字
                        deckDetailData.groupCardName.Value = cardGroupName;
                        GroupCardName.value = deckDetailData.groupCardName.Value;
                    }
                    // Four equipment slots, with -1 meaning empty. Each owned equip the hero may
                    // use fills the slot for its type, and a later equip of the same type replaces
                    // an earlier one.
                    deckDetailData.equips.Value = new List<int>() { -1, -1, -1, -1 };
                    for (int i = 0; i < Globals.Instance.m_Items.AllEquip.Count; i++) {
                        int itemId = Globals.Instance.m_Items.AllEquip[i];
                        EquipInfo equipinfo = StaticData.ms_equipDic[itemId];
                        if (canUseAlignment(heroId, equipinfo.nAlignment)) {
                            deckDetailData.equips.Value[equipinfo.nEquipType] = itemId;
                        }
                    }
                    // The hero id is stored both in the deck data and in m_heroId. The alignment
                    // check and the card list below read m_heroId.
                    this.m_heroId = deckDetailData.heroId.Value = heroId;
                }
                // Both branches end here, so m_GroupIndex holds either the loaded slot or the
                // chosen free slot.
                m_GroupIndex = groupId;
            }
            // Clears an alignment filter the current hero cannot use, so the new deck view does
            // not start with an empty filter result. Values of 0 or less are left alone.
            if (m_AlignmentStat > 0 && !canUseAlignment(m_heroId, m_AlignmentStat)) {
                AliSelShow.text = MessageManager.Instance.GetMessageInfo(1019);
                m_AlignmentStat = -1;
            }
            deckstat = DECK_STATE_TYPE.BUILD_GROUP;
            cardViewList = new List<CardView>();
            // The hero card shows the hero and the deck name as they are now.
            var herocard = GroupCardHeroGrid.GetComponent<GroupBaseCard>();
            herocard.SetHeoBaseCard(m_heroId, deckDetailData.groupCardName.Value);
            List<CardInfo> cardList = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
            for (int i = 0; i < cardList.Count; i++) {
                CardInfo tempCard = cardList[i];
                // Each entry must be usable by the hero, and only owned cards or free cards are
                // listed. Fragments do not appear in the deck view, so chip is always 0 here.
                if (!canUseAlignment(m_heroId, tempCard.nAlignment)) {
                    continue;
                }
                int tempNum = 0;
                // Free cards count as a full playset without being owned: 1 copy for rarity 4 and
                // above, NORMAL_CARD_USE_LIMIT otherwise.
                if (tempCard.nFree == 1) {
                    tempNum = tempCard.nRare > 3 ? 1 : NORMAL_CARD_USE_LIMIT;
                }
                else {
                    tempNum = Globals.Instance.m_userCardGroupData.GetCardNum(tempCard.nID);
                }
                if (tempNum > 0) {
                    var cardview = new CardView();
                    cardview.cardId = tempCard.nID;
                    cardview.cardNum = tempNum;
                    cardview.chip = 0;
                    cardViewList.Add(cardview);
                }
            }
            // The deck panel is set up once per entry into this view, after the deck data has been
            // loaded.
            TemplateDeck.setTemplateDeck();
        }

        List<CardView> filterCardViewList = filterCardView(cardViewList);
        // Jumps to the page that holds cardId, which the tutorial event uses. For example, index
        // 13 gives (13+6)/6 = 3. When the card is not in the filtered list, the page argument
        // stays as it was.
        if (cardId > 0) {
            for (int i = 0; i < filterCardViewList.Count; i++) {
                CardView tempCard = filterCardViewList[i];
                if (tempCard == null) {
                    continue;
                }
                if (tempCard.cardId != cardId) {
                    continue;
                }
                // Turns a zero-based list index into a one-based page number. Index 0 to 5 gives
                // page 1 and index 6 gives page 2, so this equals i/6 + 1.
                page = (i + 6) / 6;
                viewPage = page;
                break;
            }

        }
        totalPage = (filterCardViewList.Count + 5) / 6 < 1 ? 1 : (filterCardViewList.Count + 5) / 6;
        if (totalPage < viewPage)
            viewPage = totalPage;
        if (page == 1)
            LeftArrow.SetActive(false);
        else
            LeftArrow.SetActive(true);
        if (totalPage == viewPage)
            RightArrow.SetActive(false);
        else
            RightArrow.SetActive(true);

        GameObject Page = CreatePage();
        PageNum.text = viewPage + "/" + totalPage;
        ShowPage(filterCardViewList, viewPage, Page, gotoTypeBack);

        m_cardView_panel.SetActive(false);
        m_makeCard_panel.SetActive(false);
        GroupCardEquipGrid.SetActive(false);
        m_groupCard_panel.SetActive(true);
    }

    /// <summary>
    /// In deck editing, this renames the deck to a name that no saved deck uses and refreshes the
    /// hero card and deck panel. It then updates the usable marks on visible tiles whose cards are
    /// owned entries of the deck.
    /// </summary>
    public void UpdateNewCardGroupList() {
        if (deckstat == DECK_STATE_TYPE.BUILD_GROUP) {
            deckDetailData.groupCardName.Value = GetNewGroupName(deckDetailData.groupCardName.Value);
            var herocard = GroupCardHeroGrid.GetComponent<GroupBaseCard>();
            herocard.SetHeoBaseCard(deckDetailData.heroId.Value, deckDetailData.groupCardName.Value);
            TemplateDeck.setTemplateDeck();

            var trans = pagegrid.GetChildList();

            for (int i = 0; i < trans.Count; i++) {
                Transform tran = trans[i];
                for (int j = 0; j < deckDetailData.cardList.Value.Count; j++) {
                    var cardid = deckDetailData.cardList.Value.ElementAt(j);
                    if (!cardid.isHave.Value) {
                        continue;
                    }
                    if (!tran.gameObject.name.Contains(cardid.cardId.Value.ToString())) {
                        continue;
                    }
                    CheckCardCanDrag(tran.gameObject, cardid.cardId.Value);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 查找新的卡组的名字
    /// 根据已经存在的卡组查找同名卡组
    /// 没有同名卡组就返回原来的名字用来创建新卡组
    /// 如果存在同名卡组就在卡组名字后面加数字，然后在根据已经存在的卡组查找同名卡组
    /// 直至没有同名卡组
    /// </summary>
    /// <param name="strBaseName">原有的卡组名字</param>
    /// <returns>返回一个不存在的卡组名字</returns>
    private string GetNewGroupName(string strBaseName) {
        int nNum = 1;
        GroupListData groupListData = null;
        string _tempName = string.Empty;
        do {
            // Appends 2, 3, … until no deck has the name. For example, with "Mage" and "Mage2"
            // taken, the result is "Mage3".
            _tempName = nNum > 1 ? strBaseName + nNum.ToString() : strBaseName;
            groupListData = Globals.Instance.m_userCardGroupData.grouplistinfo.Find(group => group.m_strGroupName == _tempName);
            if (groupListData != null) {
                nNum++;
            }
        }
        while (groupListData != null);

        // Returns the last name tried, which is the first one that no deck uses.
        return nNum > 1 ? strBaseName + nNum.ToString() : strBaseName;
    }

    /// <summary>
    /// Applies only the arguments that differ from their "unchanged" sentinels: -99 for numbers and
    /// null for the search. An empty search string clears the search and resets its label.
    /// </summary>
    void setCostAlignmentPage(int costNum = -99, int alignment = -99, int page = -99, int rare = -99, string searchContent = null) {
        if (costNum != -99)
            this.coststat = costNum;
        if (alignment != -99)
            this.m_AlignmentStat = alignment;
        if (page != -99)
            this.viewPage = page;
        if (rare != -99)
            this.curRare = (GameDefine.RARE)rare;
        // The label shows the text in the search input. That text matches searchContent when the
        // call comes from the search button.
        if (searchContent != null) {
            strSearchContent = searchContent;
            if (string.IsNullOrEmpty(strSearchContent))
                CurSearchLab.text = MessageManager.Instance.GetMessageInfo(181);
            else
                CurSearchLab.text = SearchName.value;
        }
    }

    /// <summary>
    /// Handles the tutorial's jump to a card. In the collection and in the deck, the view is
    /// rebuilt on the page that holds the card. The deck is not reloaded, because deckstat is
    /// already BUILD_GROUP. Crafting and non-positive ids are ignored.
    /// </summary>
    void OnGotoSpecifyCardPage(object[] args) {
        int cardId = (int)args[0];
        if (cardId <= 0) {
            return;
        }
        switch (deckstat) {
            case LayoutArrayCard.DECK_STATE_TYPE.NORMAL:
                // For this event args[0] is a card id, which is passed on as cardId to locate its
                // page.
                int page = cardId;
                this.gotoCardView(page: 1, cardId: page);
                break;
            case LayoutArrayCard.DECK_STATE_TYPE.BUILD_GROUP:
                page = cardId;
                this.gotoGroupCard(groupId: m_GroupIndex, page: 1, cardId: page);
                break;
            case LayoutArrayCard.DECK_STATE_TYPE.MAKE:
                break;
        }
    }

    /// <summary>
    /// Builds the collection view. Each card may produce two entries: an owned entry with cardNum
    /// greater than 0, and a fragment entry with cardNum 0 and chip greater than 0. The deck list
    /// grid is rebuilt only when entering from another state.
    /// </summary>
    public void gotoCardView(int costNum = -99, int alignment = -99, int page = -99, int cardId = -99,
        int rare = -99, string searchContent = null) {
        var gotoTypeBack = -1;
        if (deckstat == DECK_STATE_TYPE.NONE) {
            gotoTypeBack = 0;
        }
        else if (deckstat == DECK_STATE_TYPE.NORMAL && costNum == -99 && alignment == -99 && page < viewPage) {
            gotoTypeBack = 1;
        }
        // Restores the label for the "all heroes" alignment choice (-2). It is set before the
        // filter values are applied, so it reflects the state before this call.
        if (m_AlignmentStat == -2) {
            AliSelShow.text = MessageManager.Instance.GetMessageInfo(1017);
        }
        setCostAlignmentPage(costNum, alignment, page, rare, searchContent);
        if (deckstat != DECK_STATE_TYPE.NORMAL) {
            ClearFliter();
            GameObject deletepage = GameObject.Find("pageCard");
            if (deletepage != null)
                GameObject.Destroy(deletepage);
        }
        ClosePage(gotoTypeBack);
        if (deckstat != DECK_STATE_TYPE.NORMAL) {
            deckstat = DECK_STATE_TYPE.NORMAL;
            // Clearing the hero records that crafting opened from here should return here.
            m_heroId = -1;
            cardViewList = new List<CardView>();
            List<CardInfo> cardList = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
            for (int i = 0; i < cardList.Count; i++) {
                CardInfo tempCard = cardList[i];
                int tempNum = 0;
                int tempChip = 0;
                // For example, a non-free card with 2 owned copies and 3 fragments gives two
                // tiles: one owned tile and one tile showing 3 fragments.
                if (tempCard.nFree == 1) {
                    tempNum = tempCard.nRare > 3 ? 1 : NORMAL_CARD_USE_LIMIT;
                }
                else {
                    tempNum = Globals.Instance.m_userCardGroupData.GetCardNum(tempCard.nID);
                    // Fragments are counted only for non-free cards that have a fragment item. A
                    // free card never gets a fragment entry.
                    if (tempCard.nFragmentID != 0) {
                        tempChip = Globals.Instance.m_Items.getItemNum(tempCard.nFragmentID);
                    }
                }
                if (tempNum > 0) {
                    var cardview = new CardView();
                    cardview.cardId = tempCard.nID;
                    cardview.cardNum = tempNum;
                    cardview.chip = 0;
                    cardViewList.Add(cardview);
                }
                if (tempChip > 0) {
                    var cardview = new CardView();
                    cardview.cardId = tempCard.nID;
                    cardview.cardNum = 0;
                    cardview.chip = tempChip;
                    cardViewList.Add(cardview);
                }
            }


            {
                // The loop uses DestroyImmediate, which shrinks the child list while the index
                // grows, so this pass can leave some children behind.
                for (int i = 0; i < DeckGrid.GetChildList().Count; i++) {
                    GameObject chlidden = DeckGrid.GetChild(i).gameObject;
                    GameObject.DestroyImmediate(chlidden);
                }
                // The label shows the number of saved decks over GameDefine.MAX_GROUPCARD_COUNT.
                int num = Globals.Instance.m_userCardGroupData.grouplistinfo.Count;

                DeckNum.text = num + "/" + GameDefine.MAX_GROUPCARD_COUNT;
                for (int i = 0; i < Globals.Instance.m_userCardGroupData.grouplistinfo.Count; i++) {
                    var card = Globals.Instance.m_userCardGroupData.grouplistinfo[i];
                    GameObject ob = GameObject.Instantiate(OwnGroupCard) as GameObject;
                    // Entries are named by deck slot, and the other views look for these names
                    // when they clear the list.
                    ob.transform.name = "groupCardHero_" + card.m_nCardIndex;
                    GroupBaseCard OwnBase = ob.GetComponentInChildren<GroupBaseCard>();
                    OwnBase.SetGroupBaseCard(card);
                    DeckGrid.AddChild(ob.transform);
                    UIPanel objpanel = ob.GetComponent<UIPanel>();
                    if (null != objpanel) {
                        // Each deck entry's panel sits two above the screen's depth, above the
                        // card lists at +1.
                        objpanel.depth = m_nDepth + 2;
                    }
                    UIEventListener.Get(OwnBase.gameObject).onClick = delegate(GameObject obja) {
                        // The click runs while deckstat is NORMAL, so gotoGroupCard loads this
                        // saved deck rather than only repaging.
                        gotoGroupCard(card.m_nCardIndex, page: 1);
                        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH)) {
                            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, MainTeachInfo.UI_TYPE.COMPETEUI_52);
                        }
                    };
                    ob.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
                }
                DeckGrid.Reposition();
                // Hides the new-deck button once the deck count reaches its maximum, matching the
                // "n/max" label above.
                if (Globals.Instance.m_userCardGroupData.grouplistinfo.Count >= GameDefine.MAX_GROUPCARD_COUNT) {
                    CreatNewDeckBtn.SetActive(false);
                }
                else {
                    CreatNewDeckBtn.SetActive(true);
                }
            }

        }

        List<CardView> filterCardViewList = filterCardView(cardViewList);

        if (cardId > 0) {
            for (int i = 0; i < filterCardViewList.Count; i++) {
                CardView tempCard = filterCardViewList[i];
                if (tempCard == null) {
                    continue;
                }
                if (tempCard.cardId != cardId) {
                    continue;
                }
                // Jumps to the page that holds the requested card, using the same index to page
                // mapping as i/6 + 1.
                page = (i + 6) / 6;
                viewPage = page;
                break;
            }

        }
        // Same ceiling-by-six page count as the other views: 12 entries give 2 pages and 0 entries
        // give 0, which is then raised to 1.
        totalPage = (filterCardViewList.Count + 5) / 6;
        if (totalPage < 1)
            totalPage = 1;
        if (totalPage < viewPage)
            viewPage = totalPage;
        // Here any page below 2 hides the left arrow, including the -99 that keeps the current
        // page.
        if (page < 2)
            LeftArrow.SetActive(false);
        else
            LeftArrow.SetActive(true);
        if (totalPage == viewPage || totalPage == 0)
            RightArrow.SetActive(false);
        else
            RightArrow.SetActive(true);

        GameObject Page = CreatePage();
        PageNum.text = viewPage + "/" + totalPage;
        ShowPage(filterCardViewList, viewPage, Page, gotoTypeBack);

        m_makeCard_panel.SetActive(false);
        m_groupCard_panel.SetActive(false);
        m_cardView_panel.SetActive(true);
    }

    /// <summary>
    /// Keeps at most two pages alive: the outgoing page "pageCard_old" slides out by showType*420
    /// and is destroyed when its tween ends. Any older "pageCard_old" still animating is removed at
    /// once so names stay unique.
    /// </summary>
    void ClosePage(int showType) {
        ReleaseTex();
        //一个页面表示当前退出的界面，一个表示当前进入的界面
        GameObject deletepage = GameObject.Find("pageCard_old");
        if (deletepage != null)
            GameObject.DestroyImmediate(deletepage);
        deletepage = GameObject.Find("pageCard");
        if (deletepage != null) {
            deletepage.name = "pageCard_old";

            // Slides the old page 420 units per showType step over 0.3 s, the same length as the
            // incoming page's tween.
            TweenPosition tweenPos = UITweener.Begin<TweenPosition>(deletepage, 0.3f);
            tweenPos.from = new Vector3(0, 0, 0);
            tweenPos.to = new Vector3(showType * 420, 0, 0);

            // The callback holds this page object, so it destroys this page and not a later page
            // that is retired under the same name.
            tweenPos.onFinished.Add(new EventDelegate(() => {
                if (deletepage != null)
                    GameObject.Destroy(deletepage);
            }));
        }
    }

    /// <summary>
    /// Lays out one page of up to six cards from the filtered list. Page p covers indices (p-1)*6
    /// to p*6-1; with 14 entries, page 3 takes the else branch and builds 14-12 = 2 cards. It also
    /// queues texture prerendering for the next page.
    /// </summary>
    void ShowPage(List<CardView> filterCardViewList, int page, GameObject Page, int showType) {
        List<GameObject> cardList = new List<GameObject>();
        List<int> cardListInfo = new List<int>();
        List<int> cardnum = new List<int>();
        // A full page needs page*6 entries. Otherwise the rest of the list fills a partial page.
        // An empty list builds no tiles.
        if (filterCardViewList.Count >= page * 6) {
            for (int i = 0; i < 6; i++) {
                var m_info = filterCardViewList[(page - 1) * 6 + i];
                GameObject Card = CreateCard(m_info.cardId, m_info.cardNum, m_info.chip);
                // The tile is named by card id. GroupCardAdd and GroupCardRemove parse this name
                // back to recheck each tile.
                Card.name = m_info.cardId.ToString();
                cardList.Add(Card);
                cardListInfo.Add(m_info.cardId);
                cardnum.Add(m_info.cardNum);
                BaseArrayCard baseinfo = Card.GetComponent<BaseArrayCard>();
                baseinfo.SetCardid(m_info.cardId);
                UIEventListener uiEvent = Card.GetComponent<UIEventListener>();
                // m_info and Card are declared inside the loop, so each handler keeps its own
                // card. Only the deck view adds drag handlers, and they drag as type 1, meaning
                // from the list into the deck.
                uiEvent.onClick += delegate(GameObject go) {
                    ViewOneBigCard(Card);
                };
                if (deckstat == DECK_STATE_TYPE.BUILD_GROUP) {
                    uiEvent.onDrag += delegate(GameObject obj, Vector2 delta) {
                        DragCard(Card, delta, m_info.cardId, 1, true);
                    };
                    uiEvent.onDragEnd += delegate(GameObject obj) {
                        DragOver(Card, m_info.cardId, 1, true);
                    };
                }
            }
        }
        else {
            for (int i = 0; i < filterCardViewList.Count - (page - 1) * 6; i++) {
                var m_info = filterCardViewList[(page - 1) * 6 + i];
                GameObject Card = CreateCard(m_info.cardId, m_info.cardNum, m_info.chip);
                Card.name = m_info.cardId.ToString();
                cardList.Add(Card);
                cardListInfo.Add(m_info.cardId);
                cardnum.Add(m_info.cardNum);
                BaseArrayCard baseinfo = Card.GetComponent<BaseArrayCard>();
                baseinfo.SetCardid(m_info.cardId);
                UIEventListener uiEvent = Card.GetComponent<UIEventListener>();
                uiEvent.onClick += delegate(GameObject go) {
                    ViewOneBigCard(Card);
                };
                if (deckstat == DECK_STATE_TYPE.BUILD_GROUP) {
                    uiEvent.onDrag += delegate(GameObject obj, Vector2 delta) {
                        DragCard(Card, delta, m_info.cardId, 1, true);
                    };
                    uiEvent.onDragEnd += delegate(GameObject obj) {
                        DragOver(Card, m_info.cardId, 1, true);
                    };
                }
            }
        }
        // The card textures are assigned only after every card on the page has its texture, so a
        // page shows all its cards together rather than one at a time.
        CreateCardListTex(cardList, cardListInfo, cardnum, prerenderCard);
        TweenPosition tweenPos = UITweener.Begin<TweenPosition>(Page, 0.3f);
        // The new page enters from the side opposite the one the old page leaves by (-showType*420
        // versus +showType*420). A showType of 0 means no movement.
        tweenPos.from = new Vector3(showType * 420 * (-1), 0, 0);
        tweenPos.to = new Vector3(0, 0, 0);

        // Prerenders the next page's textures 0.3 s later, after the slide tween, so turning the
        // page forward can use cached textures.
        if (page < totalPage) {
            // Only the local copy of page changes, so the page that was just built is unaffected.
            ++page;
            if (filterCardViewList.Count >= page * 6) {
                for (int i = 0; i < 6; i++) {
                    var m_info = filterCardViewList[(page - 1) * 6 + i];
                    StartCoroutine(wait(m_info.cardId));
                }
            }
            else {
                for (int i = 0; i < filterCardViewList.Count - (page - 1) * 6; i++) {
                    var m_info = filterCardViewList[(page - 1) * 6 + i];
                    StartCoroutine(wait(m_info.cardId));
                }
            }
        }
    }
    /// <summary>
    /// Waits for the 0.3 s slide before rendering one card of the next page, so the render does not
    /// run during the tween.
    /// </summary>
    IEnumerator wait(int cardId) {
        yield return new WaitForSeconds(0.3f);
        prePrerender(cardId);
    }

    /// <summary>
    /// Returns the position of the card in the current filtered list, or 0 when the card is not in
    /// it, so the big-card view then starts from the first entry.
    /// </summary>
    int getIndexByCardId(int cardId) {
        // In the collection a card can have both an owned tile and a fragment tile. The owned tile
        // comes first in the list, so its index is the one returned.
        List<CardView> filterCardViewList = filterCardView(cardViewList);
        for (int i = 0; i < filterCardViewList.Count; i++) {
            if (filterCardViewList[i].cardId == cardId) {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Steps through the filtered list with wrap-around. With an empty list the index becomes -1
    /// and the lookup fails, so this is only reachable while a card is shown.
    /// </summary>
    public void ViewOneBigCardLeft(GameObject o) {
        bigViewCardIndex--;
        List<CardView> filterCardViewList = filterCardView(cardViewList);
        if (bigViewCardIndex < 0)
            bigViewCardIndex = filterCardViewList.Count - 1;
        ShowBigCard(filterCardViewList[bigViewCardIndex].cardId);
    }
    public void ViewOneBigCardRight(GameObject o) {
        bigViewCardIndex++;
        List<CardView> filterCardViewList = filterCardView(cardViewList);
        if (bigViewCardIndex >= filterCardViewList.Count)
            bigViewCardIndex = 0;
        ShowBigCard(filterCardViewList[bigViewCardIndex].cardId);
    }
    /// <summary>
    /// Shows a preview of a card while it is pressed. The preview sits 70 units to the right of
    /// DragOutArea and is grey when the player does not have the card. When the press ends, it is
    /// hidden.
    /// </summary>
    public void ViewSmallCard(GameObject obj, int cardid, bool stat, bool bIsHaveCard) {
        if (stat) {
            if (!Dragcard.activeSelf) {
                CreateCardTex(Dragcard, cardid, () => {
                    // The texture may finish loading after the press has ended. The preview is
                    // shown only if the button is still held.
                    if (Input.GetMouseButton(0)) {
                        Dragcard.SetActive(true);
                        if (bIsHaveCard) {
                            Dragcard.GetComponent<UITexture>().Gray = false;
                        }
                        else {
                            Dragcard.GetComponent<UITexture>().Gray = true;
                        }
                    }
                });
            }
            Dragcard.transform.localPosition = new Vector3(DragOutArea.transform.localPosition.x + 70, 0, 0);
        }
        else {
            Dragcard.SetActive(false);
        }
    }

    public void ViewOneBigCard(GameObject obj) {
        BaseArrayCard baseCard = obj.GetComponent<BaseArrayCard>();
        int cardId = baseCard.GetCardid();

        // During tutorial step 32 a click only reports the card to the tutorial and does not open
        // the view.
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 32, false)) {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.ON_CLICK_CARD_BY_ARRAYCARD, cardId);
            return;
        }

        MGUtility.GetObj(ShowCardView, "ShowCard/Texture0").SetActive(false);
        MGUtility.GetObj(ShowCardView, "ShowCard/Texture1").SetActive(false);
        MGUtility.GetObj(ShowCardView, "ShowCard/Texture2").SetActive(false);
        MGUtility.GetObj(ShowCardView, "ShowCard/CardNumImage").SetActive(true);
        // The index is set here so the arrows step from the clicked card.
        bigViewCardIndex = getIndexByCardId(cardId);
        ShowBigCard(cardId);
    }

    /// <summary>
    /// Page and slot come from bigViewCardIndex, so this clears the "new" mark on the visible card
    /// only when that card lies on the page being shown.
    /// </summary>
    private void CheckNewCardTip(int cardId) {
        // For example, bigViewCardIndex 13 is on page 3 in slot 1.
        int cardPage = bigViewCardIndex / 6 + 1;
        int index = bigViewCardIndex % 6;

        // The key joins the user id and card id with no separator, so different pairs can produce
        // the same key (user 1 with card 23, and user 12 with card 3).
        if (PlayerPrefs.HasKey("newCard_" + Globals.Instance.m_userData.m_nUserID + cardId)) {
            PlayerPrefs.DeleteKey("newCard_" + Globals.Instance.m_userData.m_nUserID + cardId);

            if (viewPage == cardPage) {
                var card = pagegrid.GetChild(index);
                MGUtility.GetObj(card.gameObject, "NewTips").SetActive(false);
            }
        }
    }

    private void CheckNewCardTip(GameObject go, int cardId) {
        if (PlayerPrefs.HasKey("newCard_" + Globals.Instance.m_userData.m_nUserID + cardId)) {
            PlayerPrefs.DeleteKey("newCard_" + Globals.Instance.m_userData.m_nUserID + cardId);
            MGUtility.GetObj(go, "NewTips").SetActive(false);
        }
    }

    private void ShowBigCard(int cardId) {
        CardInfo tempCardInfo = StaticData.ms_cardConfigDic[cardId];
        if (tempCardInfo == null) {
            return;
        }
        // This is the owned count. A count of 0 hides the count badge.
        int cardNum = Globals.Instance.m_userCardGroupData.GetCardNum(cardId);
        if (cardNum == 0) {
            MGUtility.GetObj(ShowCardView, "ShowCard/CardNumImage").SetActive(false);
        }
        else {
            MGUtility.GetObj(ShowCardView, "ShowCard/CardNumImage").SetActive(true);
        }
        UILabel CardNum = MGUtility.GetCompt<UILabel>(ShowCardView, "ShowCard/CardNumImage/CardNum");
        CardNum.text = cardNum.ToString();
        MGUtility.GetObj(ShowCardView, "ShowCard/Texture0").SetActive(false);
        MGUtility.GetObj(ShowCardView, "ShowCard/Texture1").SetActive(false);
        MGUtility.GetObj(ShowCardView, "ShowCard/Texture2").SetActive(false);
        
        MGUtility.GetObj(ShowCardView, "CardTipsWidget").SetActive(false);
        // A card counts as "had" when the player owns a full playset: 1 copy for rarity 4 and
        // above, NORMAL_CARD_USE_LIMIT otherwise. Outside the collection view, a card without a
        // full playset opens the crafting or source panel.
        bool isHaveCard = cardNum >= (tempCardInfo.nRare > 3 ? 1 : NORMAL_CARD_USE_LIMIT);
        //处于组卡状态并且当前卡牌不足时显示打造按钮，其他状态显示关闭图标
        if (deckstat != DECK_STATE_TYPE.NORMAL && !isHaveCard) {
            // Outside the collection, a card without a full playset opens the crafting or source
            // panel for itself. The browse arrows are hidden so the view stays on this card.
            makeCardId = cardId;
            MGUtility.GetObj(ShowCardView, "MainWidget/LeftArrow").SetActive(false);
            MGUtility.GetObj(ShowCardView, "MainWidget/RightArrow").SetActive(false);
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/LinkBtn").SetActive(false);
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn").SetActive(false);
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/ReturnBuildBtn").SetActive(false);
            MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/SourceExplain").text = string.Empty;
            // Craftable cards (nMake 1) get the crafting panel. Other cards show where they can be
            // obtained.
            if (tempCardInfo.nMake == 1) {
                RefreshViewBigCard();
            }
            else {
                MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item1Widget").SetActive(false);
                MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item2Widget").SetActive(false);
                MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/ReturnBuildBtn").SetActive(false);

                // Texture0 is used for an owned card and Texture2 for an unowned one.
                if (cardNum > 0) {
                    CreateCardTex(MGUtility.GetObj(ShowCardView, "ShowCard/Texture0"), cardId, delegate {
                        MGUtility.GetObj(ShowCardView, "ShowCard/Texture0").SetActive(true);
                        ShowBigCardTips(tempCardInfo);
                    });
                }
                else {
                    CreateCardTex(MGUtility.GetObj(ShowCardView, "ShowCard/Texture2"), cardId, delegate {
                        MGUtility.GetObj(ShowCardView, "ShowCard/Texture2").SetActive(true);
                        ShowBigCardTips(tempCardInfo);
                    });
                    MGUtility.GetObj(ShowCardView, "ShowCard/CardNumImage").SetActive(false);
                }

                if (!string.IsNullOrEmpty(tempCardInfo.strMakeSource)) {
                    string[] sources = tempCardInfo.strMakeSource.Split(new char[] { ',' });
                    if (sources.Length > 0) {
                        int sourceType = 0;
                        // The source type is parsed only when there are at least two fields
                        // ("type,param"). A single field leaves sourceType at 0, so no link is
                        // shown.
                        if (sources.Length >= 2) {
                            int.TryParse(sources[0], out sourceType);
                        }
                        if (sourceType > 0 && sourceType < 8) {
                            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/LinkBtn").SetActive(true);
                            // Both tables are indexed by source type 1 to 7, and slot 0 is a
                            // placeholder that the range check above never reaches.
                            int[] showExtPopupStrId = { 0, 155, 156, 157, 158, 159, 160, 161 };
                            MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/LinkBtn/Label").text = MessageManager.Instance.GetMessageInfo(showExtPopupStrId[sourceType]);
                            int[] tipsId = { 0, 163, 164, 165, 166, 167, 168, 169 };
                            // Source type 2 names a stage. The special stage table is checked
                            // first and the chapter list second. If neither has the id, the
                            // generic tip for the type is shown.
                            if (sourceType == 2) {
                                int chapterid = 0;
                                if (sources.Length >= 2) {
                                    int.TryParse(sources[1], out chapterid);
                                }
                                // 先判断挑战券活动副本
                                BattleEnterInfo tempInfo = null;
                                StaticData.ms_dicEnterInfo.TryGetValue(chapterid, out tempInfo);
                                if (tempInfo == null) {
                                    // 没有挑战券活动副本，再判断普通副本
                                    ChapterInfo info = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config).Find(x => x.nChapterID == chapterid);
                                    if (info == null) {
                                        MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/SourceExplain").text = MessageManager.Instance.GetMessageInfo(tipsId[sourceType]);
                                    }
                                    else {
                                        MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/SourceExplain").text = string.Format(MessageManager.Instance.GetMessageInfo(170), info.strChapterName);
                                    }
                                }
                                else {
                                    // Red text marks a special stage the player cannot enter yet,
                                    // because of the player level or the elite stage number.
                                    // Otherwise the text is white.
                                    string colorstr = Globals.Instance.m_userData.m_nLv >= tempInfo.nUnlockLv && ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage >= tempInfo.nStageNum
                                        ? GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_WHITE) : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED);
                                    MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/SourceExplain").text = colorstr + string.Format(MessageManager.Instance.GetMessageInfo(170), tempInfo.strEnterName);
                                }
                            } else if(sourceType == 5) {
                                int heroId = 0;
                                if (sources.Length >= 2) {
                                    int.TryParse(sources[1], out heroId);
                                }
                                HeroSkinInfo heroInfo = null;
                                StaticData.ms_heroDic.TryGetValue(heroId, out heroInfo);
                                if(heroInfo == null) {
                                    MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/SourceExplain").text = MessageManager.Instance.GetMessageInfo(tipsId[sourceType]);
                                } else {
                                    MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/SourceExplain").text = string.Format(MessageManager.Instance.GetMessageInfo(178), heroInfo.strHeroName);
                                }
                            }else if(sourceType == 3) {
                                int chapterid = 0;
                                if (sources.Length >= 2) {
                                    int.TryParse(sources[1], out chapterid);
                                }
                                TCG.ShopCardInfo tempCardBag = null;
                                StaticData.ms_shopcardbagDic.TryGetValue(chapterid, out tempCardBag);
                                if (tempCardBag == null) {
                                    MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/SourceExplain").text = MessageManager.Instance.GetMessageInfo(tipsId[sourceType]);
                                }else {
                                    MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/SourceExplain").text = string.Format(MessageManager.Instance.GetMessageInfo(182), tempCardBag.Name);
                                }
                            }
                            else {
                                MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/SourceExplain").text = MessageManager.Instance.GetMessageInfo(tipsId[sourceType]);
                            }

                        }
                    }
                }
            }
        }
        else {
            // A card with a full playset, or any card in the collection, is shown without crafting
            // controls. The browse arrows appear only in the collection.
            MGUtility.GetObj(ShowCardView, "MainWidget/LeftArrow").SetActive(deckstat == DECK_STATE_TYPE.NORMAL);
            MGUtility.GetObj(ShowCardView, "MainWidget/RightArrow").SetActive(deckstat == DECK_STATE_TYPE.NORMAL);
            MGUtility.GetObj(ShowCardView, "MainWidget").SetActive(true);

            if (cardNum > 0) {
                CreateCardTex(MGUtility.GetObj(ShowCardView, "ShowCard/Texture0"), cardId, delegate {
                    MGUtility.GetObj(ShowCardView, "ShowCard/Texture0").SetActive(true);
                    ShowBigCardTips(tempCardInfo, deckstat != DECK_STATE_TYPE.NORMAL);
                });
            }
            else {
                CreateCardTex(MGUtility.GetObj(ShowCardView, "ShowCard/Texture1"), cardId, delegate {
                    MGUtility.GetObj(ShowCardView, "ShowCard/Texture1").SetActive(true);
                    ShowBigCardTips(tempCardInfo, deckstat != DECK_STATE_TYPE.NORMAL);
                });
                MGUtility.GetObj(ShowCardView, "ShowCard/CardNumImage").SetActive(false);
            }
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item1Widget").SetActive(false);
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item2Widget").SetActive(false);
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn").SetActive(false);
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/ReturnBuildBtn").SetActive(false);
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/LinkBtn").SetActive(false);
            MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/SourceExplain").text = string.Empty;
        }
        // The painter label is empty when the card has no painter.
        if (string.IsNullOrEmpty(tempCardInfo.strPainter)) {
            MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/Painter").text = string.Empty;
        }
        else {
            MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/Painter").text = string.Format(MessageManager.Instance.GetMessageInfo(162), tempCardInfo.strPainter);
        }

        MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/PropAndGender").text = GetPropAndGender(tempCardInfo);

        // The view is made visible after its content is set. The card's new mark is cleared last.
        ShowCardView.SetActive(true);
        ResouceGrid.Reposition();
        CheckNewCardTip(cardId);
    }

    /// <summary>
    /// Hides all tips, then places the card. With no keyword in the rule text, the card is centred.
    /// With keywords, the card is either moved left with the TipsManager card tip beside it
    /// (bIsRight), or centred with the keyword slots filled in order. Large-picture cards also show
    /// their rule text.
    /// </summary>
    private void ShowBigCardTips(CardInfo cardInfo, bool bIsRight = true) {
        TipsManager.Instance.Hide();
        MGUtility.GetObj(ShowCardView, "CardTipsWidget/CardDescTips").SetActive(false);
        for (int i = 1; i <= 4; i++) {
            MGUtility.GetObj(ShowCardView, "CardTipsWidget/KeyWordTips" + i).SetActive(false);
        }
        GameObject CardObj = MGUtility.GetObj(ShowCardView, "ShowCard");
        if (CardObj == null || cardInfo == null) {
            return;
        }
        if (!KeywordInfo.IsHaveKeyword(cardInfo.strRuleText)) {
            CardObj.transform.localPosition = new Vector3(0f, 170f, 0f);
        }
        else {
            if (bIsRight) {
                CardObj.transform.localPosition = new Vector3(-100f, 170f, 0f);
                TipsManager.Instance.ShowCardTips(cardInfo, CardObj, new Vector3(1f, 1f, 1f), true, new Vector2(-30f, 80f));
            }
            else {
                CardObj.transform.localPosition = new Vector3(0f, 170f, 0f);
                Dictionary<string, string> m_dicKeyWords = KeywordInfo.GetKeywordTips(cardInfo.strRuleText);
                if (m_dicKeyWords == null) {
                    return;
                }
                int index = 1;
                for (int i = 0; i < m_dicKeyWords.Keys.Count; i++) {
                    string tempKey = m_dicKeyWords.Keys.ElementAt(i);
                    MGUtility.GetCompt<UILabel>(ShowCardView, "CardTipsWidget/KeyWordTips" + index + "/MainWidget/KeyWords").text = tempKey;
                    MGUtility.GetCompt<UILabel>(ShowCardView, "CardTipsWidget/KeyWordTips" + index + "/MainWidget/Tips").text = m_dicKeyWords[tempKey];
                    MGUtility.GetObj(ShowCardView, "CardTipsWidget/KeyWordTips" + index).SetActive(true);
                    index++;
                }
                MGUtility.GetObj(ShowCardView, "CardTipsWidget").SetActive(true);
            }
        }
        // Large-picture card types show their rule text in a separate tip.
        if (cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER) {
            MGUtility.GetCompt<UILabel>(ShowCardView, "CardTipsWidget/CardDescTips/MainWidget/Tips").text = cardInfo.strRuleText;
            MGUtility.GetObj(ShowCardView, "CardTipsWidget/CardDescTips").SetActive(true);
            MGUtility.GetObj(ShowCardView, "CardTipsWidget").SetActive(true);
        }
    }

    /// <summary>
    /// Joins the alignment name and the gender with " · ". When gender returns null, it returns the
    /// alignment name alone.
    /// </summary>
    private string GetPropAndGender(CardInfo card) {
        string prop = property(card.nAlignment);
        string gendet = gender(card.nSex);

        return string.IsNullOrEmpty(gendet) ? prop : prop + " · " + gendet;
    }

    /// <summary>
    /// Returns an empty string when no element has this id.
    /// </summary>
    private string property(int nAlignment) {
        string propertyStr = string.Empty;
        List<ElementInfo> ElementInfoList = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo);
        ElementInfo element = ElementInfoList.Find(info => info.nID == nAlignment);
        if (element != null) {
            propertyStr = element.strElementName;
        }
        return propertyStr;
    }

    /// <summary>
    /// Returns null for any value other than male or female.
    /// </summary>
    private string gender(int nSex) {
        if (nSex == (int)GameDefine.SEX.SEX_MALE) {
            return MessageManager.Instance.GetMessageInfo(185);
        }
        else if (nSex == (int)GameDefine.SEX.SEX_FEMALE) {
            return MessageManager.Instance.GetMessageInfo(186);
        }
        return null;
    }

    /// <summary>
    /// Shows the crafting panel for makeCardId, taking the copies queued this session (makeCardNum)
    /// into account. The stock shown is the stock left after the queued crafts. For example, with
    /// 10 owned, 3 needed and 2 queued, it shows 4, which is still enough for one more.
    /// </summary>
    void RefreshViewBigCard() {
        // Works out the material stock and the button states from owned plus queued copies. The
        // stock shown subtracts what the queued crafts would use.
        CardInfo tempCardInfo = StaticData.ms_cardConfigDic[makeCardId];
        if (tempCardInfo == null) {
            return;
        }
        int cardNum = Globals.Instance.m_userCardGroupData.GetCardNum(makeCardId);
        int totalNum = makeCardNum + cardNum;
        MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn").SetActive(true);
        MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/ReturnBuildBtn").SetActive(makeCardNum == 0 ? false : true);

        MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item1Widget").SetActive(false);
        MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item2Widget").SetActive(false);

        bool isEnough = true;
        if (tempCardInfo.nBuild_Resource1 > 0) {
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item1Widget").SetActive(true);
            UISprite Item1 = MGUtility.GetCompt<UISprite>(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item1Widget/Item1");
            // Uses the same sprite rule as the material bar: "0" followed by the second character
            // of the item's icon string.
            string temp = "0" + (StaticData.ms_itemInfoDic[tempCardInfo.nBuild_Resource1].strIcon)[1];
            MGUtility.ChangeAtlas(Item1, "CardBuild", temp, false);
            UILabel Item1Need = MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item1Widget/Item1Need");
            int item1 = tempCardInfo.nBuild_Resource1_Num;
            Item1Need.text = item1.ToString();
            UILabel Item1Num = MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item1Widget/Item1Num");
            int item1Num = Globals.Instance.m_Items.getItemNum(tempCardInfo.nBuild_Resource1);
            Item1Num.text = (item1Num - makeCardNum * item1).ToString();
            if ((item1Num - makeCardNum * item1) < item1)
                isEnough = false;
        }
        if (tempCardInfo.nBuild_Resource2 > 0) {
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item2Widget").SetActive(true);
            UISprite Item2 = MGUtility.GetCompt<UISprite>(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item2Widget/Item2");
            string temp = "0" + (StaticData.ms_itemInfoDic[tempCardInfo.nBuild_Resource2].strIcon)[1];
            MGUtility.ChangeAtlas(Item2, "CardBuild", temp, false);
            UILabel Item2Need = MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item2Widget/Item2Need");
            int item2 = tempCardInfo.nBuild_Resource2_Num;
            Item2Need.text = item2.ToString();
            UILabel Item2Num = MGUtility.GetCompt<UILabel>(ShowCardView, "TemplateBuildUI/MainWidget/Grid/Item2Widget/Item2Num");
            int item2Num = Globals.Instance.m_Items.getItemNum(tempCardInfo.nBuild_Resource2);
            Item2Num.text = (item2Num - makeCardNum * item2).ToString();
            if ((item2Num - makeCardNum * item2) < item2)
                isEnough = false;
        }

        // Hides the craft button once owned plus queued copies reach the card's limit, so crafting
        // never queues past a full playset.
        if (totalNum >= (tempCardInfo.nRare > 3 ? 1 : NORMAL_CARD_USE_LIMIT)) {
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn").SetActive(false);
        }
        else {
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn").SetActive(true);
            MGUtility.GetCompt<UISprite>(ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn").Gray = false;
            if (!isEnough) {
                MGUtility.GetCompt<UISprite>(ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn").Gray = true;
            }
        }

        MGUtility.GetObj(ShowCardView, "ShowCard/Texture0").SetActive(false);
        MGUtility.GetObj(ShowCardView, "ShowCard/Texture1").SetActive(false);
        MGUtility.GetObj(ShowCardView, "ShowCard/Texture2").SetActive(false);
        // Texture choice: Texture0 when a copy exists or is queued, Texture2 when materials are
        // short, and Texture1 when the card can be crafted now.
        if (totalNum > 0) {
            CreateCardTex(MGUtility.GetObj(ShowCardView, "ShowCard/Texture0"), makeCardId, delegate {
                MGUtility.GetObj(ShowCardView, "ShowCard/Texture0").SetActive(true);
                ShowBigCardTips(tempCardInfo);
            });
        }
        else if (!isEnough) {
            CreateCardTex(MGUtility.GetObj(ShowCardView, "ShowCard/Texture2"), makeCardId, delegate {
                MGUtility.GetObj(ShowCardView, "ShowCard/Texture2").SetActive(true);
                ShowBigCardTips(tempCardInfo);
            });
        }
        else {
            CreateCardTex(MGUtility.GetObj(ShowCardView, "ShowCard/Texture1"), makeCardId, delegate {
                MGUtility.GetObj(ShowCardView, "ShowCard/Texture1").SetActive(true);
                ShowBigCardTips(tempCardInfo);
            });
        }
    }

    /// <summary>
    /// Queues one more copy on the client only. Materials are checked against the stock left after
    /// the copies already queued. The request is sent to the server later, in closeOneBigCard.
    /// isCardMaking must be cleared on every exit so the button works again.
    /// </summary>
    void MakeThisCard() {
        // totalNum counts owned plus queued copies before this craft.
        int cardNum = Globals.Instance.m_userCardGroupData.GetCardNum(makeCardId);
        int totalNum = makeCardNum + cardNum;
        if (totalNum >= (StaticData.ms_cardConfigDic[makeCardId].nRare > 3
            ? 1 : NORMAL_CARD_USE_LIMIT)) {
            isCardMaking = false;
            return;
        }
        //打造第一项材料
        int Item1 = StaticData.ms_cardConfigDic[makeCardId].nBuild_Resource1;
        int Item1Num = StaticData.ms_cardConfigDic[makeCardId].nBuild_Resource1_Num;
        int need1Num = Globals.Instance.m_Items.getItemNum(Item1);
        int Item2 = StaticData.ms_cardConfigDic[makeCardId].nBuild_Resource2;

        // The first material is always checked. The second is checked only when it is set
        // (non-zero).
        if ((need1Num - makeCardNum * Item1Num) < Item1Num) {
            isCardMaking = false;
            return;
        }
        //打造第二项材料
        if (Item2 != 0) {
            int Item2Num = StaticData.ms_cardConfigDic[makeCardId].nBuild_Resource2_Num;
            int need2Num = Globals.Instance.m_Items.getItemNum(Item2);
            if ((need2Num - makeCardNum * Item2Num) < Item2Num) {
                isCardMaking = false;
                return;
            }
        }

        //隐藏打造按钮
        MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn").SetActive(false);
        //隐藏取消打造按钮
        MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/ReturnBuildBtn").SetActive(false);
        //计数+1
        makeCardNum++;


        GameObject SpineObj = MGUtility.GetObj(CardObj, "SpineWidget");
        //确保没有重复的Spine
        if (SpineObj != null) {
            GameObject.DestroyImmediate(SpineObj);
        }
        // Attaches the craft effect under the card so the animation can drive it. It is destroyed
        // when the "END" state finishes.
        GameObject SpineWidget = GameObject.Instantiate(MakeSpine) as GameObject;
        SpineWidget.transform.parent = CardObj.transform;
        SpineWidget.transform.name = "SpineWidget";
        SpineWidget.transform.localPosition = Vector3.zero;
        SpineWidget.transform.localScale = Vector3.one;
        //刷新材料显示
        RefreshViewBigCard();
        //让动画生效，禁止Animator自动播放动画
        Animator ani = CardObj.GetComponent<Animator>();
        // Rebind resets the Animator to its start pose before it is enabled, so every craft plays
        // from the beginning.
        ani.Rebind();
        // 设置卡片音效
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(ani, "HaveCard", totalNum > 0 ? true : false);
        // The sound cues are bound to the animator: HaveCard by whether any copy existed before,
        // and State by the card's rarity.
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(ani, "State", StaticData.ms_cardConfigDic[makeCardId].nRare, true);
        ani.enabled = true;
        //播放动画结束后,销毁特效物体,刷新界面，更新卡片数量界面
        StartCoroutine(AnimatorTracerHelper.OnAnimationFinished(ani, "END", () => {
            GameObject.DestroyImmediate(SpineWidget);
            ani.enabled = false;
            ani.Rebind();
            //更新材料显示
            RefreshViewBigCard();
            // totalNum was taken before the increment, so totalNum+1 is the count including this
            // craft.
            MGUtility.GetCompt<UILabel>(ShowCardView, "ShowCard/CardNumImage/CardNum").text = ((totalNum+1)).ToString();
            MGUtility.GetObj(ShowCardView, "ShowCard/CardNumImage").SetActive(true);
            isCardMaking = false;
        }));
    }

    /// <summary>
    /// Removes one queued craft. Nothing has been sent to the server yet, so this changes only
    /// local state and the display.
    /// </summary>
    public void ReBuildCard() {
        //计数-1
        if (makeCardNum <= 0) {
            // With nothing queued, this only keeps the count at 0.
            makeCardNum = 0;
            return;
        }
        int cardNum = Globals.Instance.m_userCardGroupData.GetCardNum(makeCardId);
        makeCardNum--;
        RefreshViewBigCard();
        int totalNum = makeCardNum + cardNum;
        if (makeCardNum == 0) {
            MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/ReturnBuildBtn").SetActive(false);
        }
        // With no copies owned or queued, the card is shown as craftable (Texture1) without a
        // count.
        if (totalNum == 0) {
            MGUtility.GetObj(ShowCardView, "ShowCard/Texture1").SetActive(true);
            MGUtility.GetObj(ShowCardView, "ShowCard/Texture0").SetActive(false);
            MGUtility.GetObj(ShowCardView, "ShowCard/CardNumImage").SetActive(false);
        }
        MGUtility.GetCompt<UILabel>(ShowCardView, "ShowCard/CardNumImage/CardNum").text = totalNum.ToString();
        // One fewer craft is queued, so the craft button is shown again.
        MGUtility.GetObj(ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn").SetActive(true);
    }

    /// <summary>
    /// Removes any craft effect left under the card before the window is hidden.
    /// </summary>
    public void CloseWindow(GameObject obj) {
        GameObject SpineObj = MGUtility.GetObj(CardObj, "SpineWidget");
        if (SpineObj != null) {
            GameObject.DestroyImmediate(SpineObj);
        }
        obj.SetActive(false);
    }
    /// <summary>
    /// Leaving the big-card view commits all queued crafts in a single request. On failure the view
    /// stays open and the queue is kept.
    /// </summary>
    public void closeOneBigCard() {
        TipsManager.Instance.Hide();
        // The collection never queues crafts. With nothing queued, the view simply closes.
        if (deckstat == DECK_STATE_TYPE.NORMAL || makeCardNum == 0) {
            CloseWindow(ShowCardView);
        }
        else {
            // Sends the queued count in one request. On success the current view's list is rebuilt
            // with the new counts, and the window closes.
            Singleton<NetSender>.Instance.CS_MAKE_CARD_INFO(makeCardId, makeCardNum, (errorCode) => {
                if (errorCode == 0) {
                    makeCardNum = 0;
                    AfterMakeCardRefresh();
                    CloseWindow(ShowCardView);
                }
            });
        }
    }

    /// <summary>
    /// Drag from the card list (dragtype 1) or from the deck list (dragtype 2). For dragtype 1 the
    /// card follows the pointer only while the card rule allows it and the deck is below
    /// CARD_MAX_NUM. Hero id 100 skips the card rule.
    /// </summary>
    public void DragCard(GameObject obj, Vector2 vector, int cardId, int dragtype, bool bIsHave) {
        // During tutorial step 32 a drag reports the card to the tutorial. Once the tutorial
        // condition is met, the drag goes no further.
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 32, true)) {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.ON_CLICK_CARD_BY_ARRAYCARD, cardId);

            // 只在教学成功后，不显示卡牌拖拽
            if (Singleton<TeachManager>.Instance.CheckConditionByMainTeach(MainTeachInfo.TRIGGER_TYPE.ON_CLICK_UICARD_REVERSE, MainTeachInfo.TRIGGER_TYPE.ON_TEACH_UNACTIVE)) {
                return;
            }
        }

        if (dragtype == 1) {
            if (this.m_heroId != 100) //此模式无视英雄限制
            {
                int tempCanUse = CheckCardCanDrag(cardId, bIsHave);
                if (tempCanUse != 0)
                    return;
            }
            // A full deck accepts no more cards, so nothing is shown to drag.
            int cardCountNow = deckDetailData.GetCardNum(true);
            if (cardCountNow >= CARD_MAX_NUM) {
                return;
            }
            DeckArea.SetActive(true);
            if (!Dragcard.activeSelf) {
                // This relies on the page having cached this card's texture. A card whose texture
                // is not in rebackTextureDict would throw here.
                Dragcard.GetComponent<UITexture>().mainTexture = rebackTextureDict[cardId];
                Dragcard.SetActive(true);
            }
            // The dragged copy is shown at 0.586 scale, the same scale as a deck drag.
            Dragcard.transform.localScale = new Vector3(0.586f, 0.586f, 0.586f);
            // Converts the pointer to world space at z=1 with the UI camera, so the dragged copy
            // sits under the finger.
            Vector3 dragCardPos = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));

            Dragcard.transform.position = dragCardPos;
        }
        else if (dragtype == 2) {
            DragOutArea.SetActive(true);
            // m_isout is true only while the pointer is over DragOutArea, set by its onDragOver
            // and onDragOut. While it is true the list scrolling is switched off so the drag moves
            // the card, not the list.
            if (m_isout) {

                MGUtility.GetCompt<UIScrollView>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/CardInGroupList/ScrollViewCard").RestrictWithinBounds(false);
                obj.GetComponent<UIDragScrollView>().enabled = false;
                if (!Dragcard.activeSelf) {
                    CreateCardTex(Dragcard, cardId, () => {
                        Dragcard.SetActive(false);
                    });


                }
                Vector3 dragCardPos = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
                Dragcard.transform.localScale = new Vector3(0.586f, 0.586f, 0.586f);
                Dragcard.SetActive(true);
                Dragcard.transform.position = dragCardPos;
            }
            else {
                obj.GetComponent<UIDragScrollView>().enabled = true;
                // Away from the drop area, the card is moved past DragOutArea and hidden, and the
                // deck list can scroll again.
                Dragcard.transform.localPosition = new Vector3(DragOutArea.transform.localPosition.x + DragOutArea.GetComponent<UIWidget>().localSize.x + 50f, 0, 0);
                Dragcard.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets the two marks on a tile from the result of CheckCardCanDrag. CantuseImage shows for the
    /// deck limit (1), and NoCardImage shows when every owned copy is already in the deck (2). It
    /// also clears the card's new mark.
    /// </summary>
    public void CheckCardCanDrag(GameObject obj, int cardId, bool isDrag = false) {
        MGUtility.GetObj(obj, "CantuseImage").SetActive(false);
        MGUtility.GetObj(obj, "NoCardImage").SetActive(false);
        int ErrorType = CheckCardCanDrag(cardId, true);
        switch (ErrorType) {
            case -1:
            case 0:
                break;
            case 1:
                MGUtility.GetObj(obj, "CantuseImage").SetActive(true);
                break;
            case 2:
                MGUtility.GetObj(obj, "NoCardImage").SetActive(true);
                break;
        }

        CheckNewCardTip(obj, cardId);
    }

    /// <summary>
    /// Returns -1 when the config or the same-base group is missing, 1 when the deck already holds
    /// the limit of this base card, 2 when the deck holds every copy the player owns, and 0
    /// otherwise. Every variant sharing nBaseCardID counts toward one shared limit, and the limit
    /// uses the base card's rarity.
    /// </summary>
    public int CheckCardCanDrag(int cardId, bool isHave) {
        // Config is read first for the card, then for its base card, and the base card's entry
        // decides the limit.
        var cardinfo = StaticData.ms_cardConfigDic[cardId];
        if (cardinfo == null) {
            return -1;
        }
        var baseinfo = StaticData.ms_cardConfigDic[cardinfo.nBaseCardID];
        if (baseinfo == null) {
            return -1;
        }
        List<int> groupCardList = null;
        CardInfo.ms_sameBaseCardIDDic.TryGetValue(baseinfo.nID, out groupCardList);
        if (groupCardList == null) {
            return -1;
        }
        int haveNum = 0;
        int maxUseNum = 0;
        // Adds up, over every variant of the base card, the copies owned (maxUseNum) and the
        // copies in the deck (haveNum).
        for (int i = 0; i < groupCardList.Count; i++) {
            //卡牌库里解析出来的卡牌
            maxUseNum += Globals.Instance.m_userCardGroupData.GetCardNum(groupCardList[i]);
            //卡组里的卡牌
            TCG.DeckCardData tempData = deckDetailData.GetDeckCardData(groupCardList[i], true);
            if (tempData != null) {
                haveNum += tempData.num.Value;
            }
        }
        int tempCanUse = 0;
        // Example: with NORMAL_CARD_USE_LIMIT 2, one copy of variant A and one of variant B of the
        // same base card already reach the limit.
        if (haveNum >= (baseinfo.nRare < 4 ? NORMAL_CARD_USE_LIMIT : 1)) {
            tempCanUse = 1;
        }
        else if (haveNum >= maxUseNum) {
            tempCanUse = 2;
        }
        return tempCanUse;
    }


    /// <summary>
    /// Drop handling. Bounds are flattened to z=0 so overlap ignores depth differences between
    /// panels. The add rules are checked again here because the deck may have changed since the
    /// drag began.
    /// </summary>
    public void DragOver(GameObject obj, int cardId, int type, bool bIsHave) {
        // Reads the world bounds of the dragged card and of both drop areas.
        Bounds UiBounds = ((BoxCollider)Dragcard.collider).bounds;
        Bounds CardBounds = ((BoxCollider)DeckArea.collider).bounds;
        Bounds OutBounds = ((BoxCollider)DragOutArea.collider).bounds;
        UiBounds = new Bounds(new Vector3(UiBounds.center.x, UiBounds.center.y, 0), UiBounds.size);
        CardBounds = new Bounds(new Vector3(CardBounds.center.x, CardBounds.center.y, 0), CardBounds.size);
        OutBounds = new Bounds(new Vector3(OutBounds.center.x, OutBounds.center.y, 0), OutBounds.size);
        // A type 1 drop counts only when it is over DeckArea, and a type 2 drop only when it is
        // over DragOutArea.
        bool isOverlaps = UiBounds.Intersects(type == 1 ? CardBounds : OutBounds);
        if (type == 1 && isOverlaps) {

            if (this.m_heroId != 100) //此模式无视英雄限制
            {
                int tempCanUse = CheckCardCanDrag(cardId, true);
                if (tempCanUse != 0)
                    return;
            }
            int cardCountNow = deckDetailData.GetCardNum(true);
            if (cardCountNow >= CARD_MAX_NUM) {
                return;
            }
            // Each drop adds one copy.
            GroupCardAdd(obj, cardId);
        }
        if (type == 2 && isOverlaps) {
            // Removing is blocked while the hero equipment view covers the deck.
            if (!isViewHero) {
                obj.GetComponent<UIDragScrollView>().enabled = true;
                GroupCardRemove(cardId, bIsHave);
                m_isout = false;
            }
        }

        // All drag visuals are hidden after every drop, whether or not the drop changed the deck.
        DeckArea.SetActive(false);
        Dragcard.SetActive(false);
        DragOutArea.SetActive(false);

    }

    /// <summary>
    /// Cards with cardNum 0 are fragment entries and show progress as chip/nFragmentNum. For
    /// example, 5 of 20 fragments give 0.25. The MAKE view never shows this slider.
    /// </summary>
    void setCardInfo(GameObject card, int cardId, int cardNum, int chip = 0) {
        // Outside deck editing both marks are cleared. In deck editing CheckCardCanDrag sets them,
        // and it also deletes the card's new-card key, so the check below then hides NewTips.
        if (deckstat != DECK_STATE_TYPE.BUILD_GROUP) {
            MGUtility.GetObj(card, "NoCardImage").SetActive(false);
            MGUtility.GetObj(card, "CantuseImage").SetActive(false);
        }
        else {
            CheckCardCanDrag(card, cardId);
        }

        if (!PlayerPrefs.HasKey("newCard_" + Globals.Instance.m_userData.m_nUserID + cardId)) {
            MGUtility.GetObj(card, "NewTips").SetActive(false);
        }

        if (cardNum > 0 || deckstat == DECK_STATE_TYPE.MAKE) {
            MGUtility.GetObj(card, "BuildCardSlider").SetActive(false);
        }
        else {
            MGUtility.GetObj(card, "CardNumImage").SetActive(false);
            MGUtility.GetCompt<UILabel>(card, "BuildCardSlider/PieceNow").text = chip.ToString();
            MGUtility.GetCompt<UILabel>(card, "BuildCardSlider/PieceNeed").text = StaticData.ms_cardConfigDic[cardId].nFragmentNum.ToString();
            MGUtility.GetCompt<UISlider>(card, "BuildCardSlider").value = (float)chip / (float)StaticData.ms_cardConfigDic[cardId].nFragmentNum;
        }
        UILabel CardNum = MGUtility.GetCompt<UILabel>(card, "CardNumImage/CardNum");
        CardNum.text = cardNum.ToString();
    }

    /// <summary>
    /// The filters combine with AND. The argument is not read; the filter always works on
    /// cardViewList.
    /// </summary>
    List<CardView> filterCardView(List<CardView> cardView) {
        // Keeps the entries that pass every active filter, in cardViewList order.
        List<CardView> newcardView = new List<CardView>();

        for (int i = 0; i < cardViewList.Count; i++) {
            var tempCardView = cardViewList[i];

            CardInfo cardconfig = StaticData.ms_cardConfigDic[tempCardView.cardId];

            if (coststat != -1) {
                // The cost buttons act as buckets: 1 means cost 1 or less, 7 means cost 7 or more,
                // and any other value must match exactly.
                if (coststat == 1) {
                    if (cardconfig.nCost > 1) {
                        continue;
                    }
                }
                else if (coststat == 7) {
                    if (cardconfig.nCost < 7) {
                        continue;
                    }
                }
                else {
                    if (cardconfig.nCost != coststat) {
                        continue;
                    }
                }
            }
            // 传进来-2则选了全部英雄,这样阵营筛选就要选6~15号阵营（英雄卡）
            if (m_AlignmentStat == -2) {
                if (cardconfig.nAlignment < 6 ||
                    cardconfig.nAlignment > 15) {
                    continue;
                }
            }
            else if (m_AlignmentStat != -1) {
                // 筛选阵营时略过英雄卡
                if (cardconfig.nAlignment >= 6 &&
                    cardconfig.nAlignment <= 15) {
                    continue;
                }
                if (m_AlignmentStat == 0)//中立卡，只筛选中立卡，其他阵营，英雄卡，魅影卡，朋友卡都得筛选出来
                {
                    if (cardconfig.nAlignment != m_AlignmentStat) {
                        continue;
                    }
                }
                else if (cardconfig.nAlignment != m_AlignmentStat) {
                    ElementInfo element = null;
                    StaticData.ms_elementDic.TryGetValue(cardconfig.nAlignment, out element);
                    if (element != null) {
                        string[] elementArray = element.nElementLibrary.Split(new char[] { ',' });
                        bool isExists = System.Array.Exists(elementArray, info => {
                            int nNum = -1;
                            int.TryParse(info, out nNum);
                            return nNum != -1 && nNum == m_AlignmentStat;
                        });
                        if (!isExists) {
                            continue;
                        }
                    }
                }
            }

            // The rarity must match exactly.
            if (curRare != GameDefine.RARE.RARE_NONE) {
                if (cardconfig.nRare != (int)curRare) {
                    continue;
                }
            }
            // The search matches text in the card name, its rules text, or the name of either of
            // its races.
            if (!string.IsNullOrEmpty(strSearchContent)) {
                bool isExist = false;

                // Matching uses string.Contains, which is ordinal and case-sensitive.
                List<RaceInfo> tempallraceinfo = StaticData.GetDataList<RaceInfo>(StaticData.DataType.DT_RaceInfo);
                if (tempallraceinfo != null) {
                    RaceInfo tempRaceInfo = tempallraceinfo.Find(race => race.nID == cardconfig.nRace1);
                    if (tempRaceInfo != null && !string.IsNullOrEmpty(tempRaceInfo.strName) && tempRaceInfo.strName.Contains(strSearchContent)) {
                        isExist = true;
                    }


                    tempRaceInfo = tempallraceinfo.Find(race => race.nID == cardconfig.nRace2);
                    if (tempRaceInfo != null && !string.IsNullOrEmpty(tempRaceInfo.strName) && tempRaceInfo.strName.Contains(strSearchContent)) {
                        isExist = true;
                    }
                }

                if (!cardconfig.strName.Contains(strSearchContent) &&
                    !cardconfig.strRuleText.Contains(strSearchContent) &&
                    !isExist) {
                    continue;
                }
            }
            newcardView.Add(tempCardView);

        }
        return newcardView;
    }

    public GameObject CreatePage() {
        // The new page is named "pageCard", the name that ClosePage, the drag handlers and
        // GetUICardObjByID use to find it.
        GameObject Page = GameObject.Instantiate(CardPage) as GameObject;
        if (deckstat == LayoutArrayCard.DECK_STATE_TYPE.NORMAL) {
            m_cardViewGrid.AddChild(Page.transform);
        }
        else if (deckstat == LayoutArrayCard.DECK_STATE_TYPE.BUILD_GROUP) {
            m_groupCardGrid.AddChild(Page.transform);
        }
        else if (deckstat == LayoutArrayCard.DECK_STATE_TYPE.MAKE) {
            m_makeCardGrid.AddChild(Page.transform);
        }
        Page.transform.localScale = new Vector3(1f, 1f, 1f);
        pagegrid = MGUtility.GetCompt<UIGrid>(Page, "Grid");
        Page.transform.name = "pageCard";
        return Page;
    }
    void ReleaseTex() {
    }

    /// <summary>
    /// Creates a tile on the newest page. The count badge is hidden for fragment tiles, where
    /// cardnum is 0.
    /// </summary>
    public GameObject CreateCard(int id, int cardnum, int chip) {
        GameObject Card = GameObject.Instantiate(BaseCard) as GameObject;
        setCardInfo(Card, id, cardnum, chip);
        GameObject CardStateObj = MGUtility.GetObj(Card, "CardNumImage");
        CardStateObj.SetActive(cardnum == 0 ? false : true);

        pagegrid.AddChild(Card.transform);
        return Card;
    }

    /// <summary>
    /// Turns back one page in the current view. In crafting, the toggle's current value is passed
    /// on, because gotoMakeCard sets the toggle from its argument and the default false would clear
    /// it.
    /// </summary>
    public void ClickLeftBtn(GameObject obj) {
        if (viewPage <= 1) {
            return;
        }
        switch (deckstat) {
            case LayoutArrayCard.DECK_STATE_TYPE.NORMAL:
                int temppage = viewPage - 1;
                gotoCardView(page: temppage);
                break;
            case LayoutArrayCard.DECK_STATE_TYPE.BUILD_GROUP:
                temppage = viewPage - 1;
                // groupId -1 with deckstat BUILD_GROUP only repages and does not reload the deck.
                gotoGroupCard(groupId: -1, page: temppage);
                break;
            case LayoutArrayCard.DECK_STATE_TYPE.MAKE:
                temppage = viewPage - 1;
                bool hideMake = HideInvalidBtn.value;
                gotoMakeCard(hideMakeInvalid: hideMake, page: temppage);
                break;

        }
    }
    /// <summary>
    /// Turns forward one page. The guard against totalPage stops at the last page.
    /// </summary>
    public void ClickRightBtn(GameObject obj) {
        if (viewPage >= totalPage) {
            return;
        }
        switch (deckstat) {
            case LayoutArrayCard.DECK_STATE_TYPE.NORMAL:
                int temppage = viewPage + 1;
                gotoCardView(page: temppage);
                break;
            case LayoutArrayCard.DECK_STATE_TYPE.BUILD_GROUP:
                temppage = viewPage + 1;
                gotoGroupCard(groupId: -1, page: temppage);
                break;
            case LayoutArrayCard.DECK_STATE_TYPE.MAKE:
                temppage = viewPage + 1;
                bool hideMake = HideInvalidBtn.value;
                gotoMakeCard(hideMakeInvalid: hideMake, page: temppage);
                break;
        }
    }

    /// <summary>
    /// Opens the hero and deck creation window above this screen's panels; it takes depth +7 and
    /// its scroll view +8.
    /// </summary>
    public void CreateNewDeck(GameObject obj) {
        // The window is parented to this screen and placed above its panels.
        GameObject newobj = GameObject.Instantiate(ChooseWindowPth) as GameObject;
        newobj.transform.parent = m_obj.transform;
        newobj.transform.localPosition = Vector3.zero;
        newobj.transform.localScale = Vector3.one;
        newobj.GetComponent<UIPanel>().depth = m_nDepth + 7;
        MGUtility.GetCompt<UIPanel>(newobj, "MainWidget/Scroll View").depth = m_nDepth + 8;
    }

    /// <summary>
    /// Sets the hero on the recommended-deck module and prepares the card replacement data for that
    /// hero. It then opens the recommended-deck popup attached to this screen. Nothing opens when
    /// the module is missing.
    /// </summary>
    public void OpenRecommendDeck(int heroID) {
        var recDeckModule = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RecommendDeckModule>();
        if (recDeckModule != null) {
            recDeckModule.curHeroID.Value = heroID;

            TCG.CardReplaceData replaceCardData = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.CardReplaceData>();
            if (replaceCardData != null) {
                replaceCardData.SetHeroCardReplace(heroID);
            }

            GameObject recDeckUI = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ArrayCard/RecommendDeck/TemplateRecommendDeck");
            Singleton<UIManager>.Instance.Attach(gameObject, recDeckUI);
        }
    }

    public void RefreshDeck(int num) {
    }
    //打开筛选列表
    public void OpenFliterList(FLITER_TYPE fliterType, DECK_STATE_TYPE deckstat) {
        // Toggles one filter list, and TouchFliter follows it.
        switch (fliterType) {
            case FLITER_TYPE.COST:
                CostSelectArea.SetActive(!CostSelectArea.activeSelf);
                TouchFliter.SetActive(CostSelectArea.activeSelf);
                // The cost list is built on its first open and reused afterwards. The alignment
                // and rarity lists are rebuilt on every open, so they reflect the current hero and
                // selection.
                if (CostSelectArea.activeSelf && CostSelGrid.GetChildList().Count == 0) {
                    for (int i = 0; i < 8; i++) {
                        GameObject CostBox = GameObject.Instantiate(CostChoose) as GameObject;
                        Singleton<UIManager>.Instance.Attach(CostSelGrid.gameObject, CostBox);
                        CostBox.transform.name = "CostChoose" + i;
                        // Slot 0 stands for "no cost filter" (-1), and slots 1 to 7 are the cost
                        // buckets.
                        CostBox.GetComponent<ChoseCardByCost>().SetCostIndex(i == 0 ? -1 : i, coststat);
                    }
                    CostSelGrid.Reposition();
                    CostFliterFrame.GetComponent<UIWidget>().height = (int)(CostSelGrid.cellHeight * 8);
                }
                break;
            case FLITER_TYPE.ALIGNMENT:
                AliSelectArea.SetActive(!AliSelectArea.activeSelf);
                TouchFliter.SetActive(AliSelectArea.activeSelf);
                // The index does not advance, because DestroyImmediate removes the child at once
                // and the next one moves into slot 0.
                for (int i = 0; i < AliSelGrid.GetChildList().Count;) {
                    GameObject userRoot = AliSelGrid.GetChildList()[i].gameObject;
                    GameObject.DestroyImmediate(userRoot);
                }
                if (AliSelectArea.activeSelf) {
                    if (m_heroId == -1) {
                        // With no hero, 8 entries are built: index -1 (all) followed by alignments
                        // 0 to 6. This matches the frame height of 8 cells below.
                        for (int i = -1; i < 7; i++) {
                            GameObject CostBox = GameObject.Instantiate(AliChoose) as GameObject;
                            Singleton<UIManager>.Instance.Attach(AliSelGrid.gameObject, CostBox);
                            CostBox.transform.name = "CampSelect0" + (i + 1);
                            CostBox.GetComponent<ChoseCardByAlign>().SetAlignArrayList(i, m_AlignmentStat, m_heroId);
                        }
                    }
                    else if (m_heroId > -1) {
                        int minAlignNum = -1;
                        // With a hero, 5 entries are built: all, then up to three of alignments 0
                        // to 5 the hero may use, taken in ascending order through minAlignNum,
                        // then the hero's own entry. A slot with no remaining alignment is left
                        // unset.
                        for (int i = -1; i < 4; i++) {
                            GameObject CostBox = GameObject.Instantiate(AliChoose) as GameObject;
                            Singleton<UIManager>.Instance.Attach(AliSelGrid.gameObject, CostBox);
                            CostBox.transform.name = "CampSelect0" + (i + 1);
                            ChoseCardByAlign alignBox = CostBox.GetComponent<ChoseCardByAlign>();
                            if (i == -1) {
                                alignBox.SetAlignArrayList(i, m_AlignmentStat, m_heroId);
                            }
                            else if (i == 3) {
                                alignBox.SetAlignArrayList(m_heroId, m_AlignmentStat, m_heroId);
                            }
                            else {

                                for (int j = 0; j < 6; j++) {
                                    if (canUseAlignment(m_heroId, j) && minAlignNum < j) {
                                        alignBox.SetAlignArrayList(j, m_AlignmentStat, m_heroId);
                                        minAlignNum = j;
                                        break;
                                    }

                                }
                            }
                        }
                    }
                    AliSelGrid.Reposition();
                    AliFliterFrame.GetComponent<UIWidget>().height = (int)(AliSelGrid.cellHeight * (m_heroId == -1 ? 8 : 5));
                }
                break;
            case FLITER_TYPE.RARE:
                RareSelectArea.SetActive(!RareSelectArea.activeSelf);
                TouchFliter.SetActive(RareSelectArea.activeSelf);
                for (int i = 0; i < RareSelGrid.GetChildList().Count;) {
                    GameObject userRoot = RareSelGrid.GetChildList()[i].gameObject;
                    GameObject.DestroyImmediate(userRoot);

                }
                if (RareSelectArea.activeSelf) {
                    // Entries run from RARE_NONE while the value is below 6, and the frame is
                    // sized for six cells.
                    for (GameDefine.RARE i = GameDefine.RARE.RARE_NONE; (int)i < 6; i++) {
                        GameObject CostBox = GameObject.Instantiate(RareChoose) as GameObject;
                        Singleton<UIManager>.Instance.Attach(RareSelGrid.gameObject, CostBox);
                        CostBox.transform.name = "RareChoose" + (int)i;
                        CostBox.GetComponent<ChoseCardByRare>().SetSelectionArrayList(i, curRare);
                    }
                    RareSelGrid.Reposition();
                    RareFliterFrame.GetComponent<UIWidget>().height = (int)(RareSelGrid.cellHeight * 6);
                }
                break;
        }
    }
    /// <summary>
    /// Closes the open list, updates the button label, and re-enters the current view on page 1
    /// with the one changed value. The other filters keep their values through the -99 and null
    /// sentinels.
    /// </summary>
    public void CardFliter(FLITER_TYPE fliterType, int flitervalue, string name) {
        ClearFliter();
        switch (fliterType) {
            case FLITER_TYPE.COST:
                CostNumShow.text = name;
                switch (deckstat) {
                    case LayoutArrayCard.DECK_STATE_TYPE.NORMAL:
                        int p = flitervalue;
                        gotoCardView(costNum: p, page: 1);
                        break;
                    case LayoutArrayCard.DECK_STATE_TYPE.BUILD_GROUP:
                        p = flitervalue;
                        gotoGroupCard(groupId: -1, costNum: p, page: 1);
                        break;
                    case LayoutArrayCard.DECK_STATE_TYPE.MAKE:
                        p = flitervalue;
                        gotoMakeCard(costNum: p, page: 1);
                        break;
                }
                break;
            case FLITER_TYPE.ALIGNMENT:
                AliSelShow.text = name;
                switch (deckstat) {
                    case LayoutArrayCard.DECK_STATE_TYPE.NORMAL:
                        int p = flitervalue;
                        gotoCardView(alignment: p, page: 1);
                        break;
                    case LayoutArrayCard.DECK_STATE_TYPE.BUILD_GROUP:
                        p = flitervalue;
                        gotoGroupCard(groupId: -1, alignment: p, page: 1);
                        break;
                    case LayoutArrayCard.DECK_STATE_TYPE.MAKE:
                        p = flitervalue;
                        gotoMakeCard(alignment: p, page: 1);
                        break;
                }
                break;
            case FLITER_TYPE.RARE:
                RareSelShow.text = name;
                switch (deckstat) {
                    case LayoutArrayCard.DECK_STATE_TYPE.NORMAL:
                        int p = flitervalue;
                        gotoCardView(page: 1, rare: p);
                        break;
                    case LayoutArrayCard.DECK_STATE_TYPE.BUILD_GROUP:
                        p = flitervalue;
                        gotoGroupCard(groupId: -1, page: 1, rare: p);
                        break;
                    case LayoutArrayCard.DECK_STATE_TYPE.MAKE:
                        p = flitervalue;
                        gotoMakeCard(page: 1, rare: p);
                        break;
                }
                break;
            case FLITER_TYPE.SEARCH:
                switch (deckstat) {
                    case LayoutArrayCard.DECK_STATE_TYPE.NORMAL:
                        string p = name;
                        gotoCardView(page: 1, searchContent: p);
                        break;
                    case LayoutArrayCard.DECK_STATE_TYPE.BUILD_GROUP:
                        p = name;
                        gotoGroupCard(groupId: -1, page: 1, searchContent: p);
                        break;
                    case LayoutArrayCard.DECK_STATE_TYPE.MAKE:
                        p = name;
                        gotoMakeCard(page: 1, searchContent: p);
                        break;
                }
                break;

        }
    }
    /// <summary>
    /// Hides all three filter lists and the click catcher.
    /// </summary>
    public void ClearFliter() {
        //清空筛选列表
        CostSelectArea.SetActive(false);
        AliSelectArea.SetActive(false);
        RareSelectArea.SetActive(false);
        TouchFliter.SetActive(false);
    }

    /// <summary>
    /// Sets the panel order relative to m_nDepth. The card lists are lowest (+1), the filters and
    /// drag layer are higher (+5 and +6), and the big-card view is top (+9), so its modal covers
    /// everything.
    /// </summary>
    public override void ReInit() {
        //卡牌阅览界面
        UIPanel cardlistpanel = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateAllCardViewUI/CardBgList");
        cardlistpanel.depth = m_nDepth + 1;

        //翻页按钮的样式
        UIPanel arrowpanel = MGUtility.GetCompt<UIPanel>(m_obj, "ArrowPanel");
        arrowpanel.depth = m_nDepth + 2;

        UIPanel deckpanel = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateAllCardViewUI/MainWidget/ScrollViewGroup");
        deckpanel.depth = m_nDepth + 1;

        //卡组编辑界面
        UIPanel cardgrouplistpanel = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateGroupCardUI/CardBgList");
        cardgrouplistpanel.depth = m_nDepth + 1;

        //制作界面
        UIPanel cardmakepanel = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateMakeCardUI/CardBgList");
        cardmakepanel.depth = m_nDepth + 1;

        //筛选按钮界面
        UIPanel filtertoppanel = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateFilterUI/FilterSelPanel");
        filtertoppanel.depth = m_nDepth + 6;
        UIPanel fliterframepanel = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateFilterUI/FilterPanel");
        fliterframepanel.depth = m_nDepth + 5;

        //左侧编辑界面
        UIPanel deckinfopanel = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo");
        deckinfopanel.depth = m_nDepth + 3;

        //卡组编辑中的菜单界面
        UIPanel deckoperationpanel = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/DeckEditPanel");
        deckoperationpanel.depth = m_nDepth + 5;

        //拖入时参考的卡牌显示
        UIPanel ingrouppanel = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/CardInGroupList/ScrollViewCard");
        ingrouppanel.depth = m_nDepth + 4;

        UIPanel dragCardPanel = MGUtility.GetCompt<UIPanel>(m_obj, "DragCardPanel");
        dragCardPanel.depth = m_nDepth + 6;

        UIPanel showCardPanelPanel = ShowCardView.GetComponent<UIPanel>();
        showCardPanelPanel.depth = m_nDepth + 9;

        UIPanel equipPanel = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/EquipBtnPanel");
        equipPanel.depth = m_nDepth + 4;
    }

    /// <summary>
    /// Uses the cached texture when there is one. Otherwise it renders the texture and caches it,
    /// and a texture that loses a race to an entry cached meanwhile is released rather than leaked.
    /// </summary>
    private void CreateCardTex(GameObject obj, int cardId, System.Action callback = null) {
        if (rebackTextureDict.ContainsKey(cardId)) {
            obj.GetComponent<UITexture>().mainTexture = rebackTextureDict[cardId];
            obj.GetComponent<UITexture>().MakePixelPerfect();
            if (callback != null) {
                callback();
            }
        }
        else {
            // Renders the texture at size 512.
            Prerender.CreateCardTex(cardId, 512, (tex) => {
                // obj may have been destroyed while the render was pending (after a page change),
                // so the texture is then only cached.
                if (obj != null) {
                    obj.GetComponent<UITexture>().mainTexture = tex;
                    obj.GetComponent<UITexture>().MakePixelPerfect();
                    if (callback != null) {
                        callback();
                    }
                }
                if (!rebackTextureDict.ContainsKey(cardId)) {
                    rebackTexture.Add(tex);
                    rebackTextureDict[cardId] = tex;
                }
                else {
                    Prerender.ReleaseTexture(tex);
                }
            });
        }
    }

    /// <summary>
    /// Drops every cached texture before building the page. CardIndex counts finished cards, and
    /// the callbacks run only when the last of the len cards is done.
    /// </summary>
    private void CreateCardListTex(List<GameObject> objList, List<int> idList, List<int> cardnumList, System.Action<GameObject, Texture, int, int> callback = null) {
        Prerender.ReleaseTexture(rebackTexture);
        rebackTexture.Clear();

        rebackTextureDict.Clear();

        // With an empty page, len is 0 and no callback runs.
        int len = idList.Count;
        int CardIndex = 0;
        for (int i = 0; i < len; ++i) {
            var id = idList[i];
            if (rebackTextureDict.ContainsKey(id)) {
                CardIndex++;
                if (CardIndex == len) {
                    for (int j = 0; j < len; j++) {
                        if (objList[j] != null) {
                            // Each tile is scaled to 0.62 only after its texture is set.
                            callback(objList[j], rebackTextureDict[idList[j]], idList[j], cardnumList[j]);
                            objList[j].transform.localScale = new Vector3(0.62f, 0.62f, 0.7f);
                        }
                    }
                }
            }
            else {
                Prerender.CreateCardTex(id, 512, (tex) => {
                    CardIndex++;
                    if (!rebackTextureDict.ContainsKey(id)) {
                        rebackTexture.Add(tex);
                        rebackTextureDict[id] = tex;
                    }
                    else {
                        Prerender.ReleaseTexture(tex);
                    }
                    if (CardIndex == len) {
                        for (int j = 0; j < len; j++) {
                            if (objList[j] != null) {
                                callback(objList[j], rebackTextureDict[idList[j]], idList[j], cardnumList[j]);
                                objList[j].transform.localScale = new Vector3(0.62f, 0.62f, 0.7f);
                            }
                        }
                    }
                });
            }

        }
    }

    /// <summary>
    /// Owned tiles (cardnum &gt; 0) use Texture0.
    /// </summary>
    void prerenderCard(GameObject obj, Texture tex, int id, int cardnum) {
        if (cardnum > 0) {
            obj.transform.FindChild("Texture0").GetComponent<UITexture>().mainTexture = tex;
            obj.transform.FindChild("Texture0").GetComponent<UITexture>().MakePixelPerfect();
        }
        else {
            bool isDraw = false;
            var tempCard = StaticData.ms_cardConfigDic[id];
            // A card the player does not own gets the colour texture only in MAKE, when it can be
            // crafted and both materials are in stock. Otherwise it gets Texture2.
            if (tempCard != null && deckstat == LayoutArrayCard.DECK_STATE_TYPE.MAKE && tempCard.nMake == 1) {
                isDraw = true;
                if (tempCard.nBuild_Resource1 != 0 && (Globals.Instance.m_Items.getItemNum(tempCard.nBuild_Resource1) < tempCard.nBuild_Resource1_Num)) {
                    isDraw = false;
                }
                if (tempCard.nBuild_Resource2 != 0 && (Globals.Instance.m_Items.getItemNum(tempCard.nBuild_Resource2) < tempCard.nBuild_Resource2_Num)) {
                    isDraw = false;
                }
            }
            if (isDraw) {
                obj.transform.FindChild("Texture1").GetComponent<UITexture>().mainTexture = tex;
                obj.transform.FindChild("Texture1").GetComponent<UITexture>().MakePixelPerfect();
            }
            else {
                obj.transform.FindChild("Texture2").GetComponent<UITexture>().mainTexture = tex;
                obj.transform.FindChild("Texture2").GetComponent<UITexture>().MakePixelPerfect();
            }
        }
    }

    /// <summary>
    /// Caches a texture ahead of use. When two renders finish for the same card, the first one is
    /// kept, by the same rule as CreateCardTex.
    /// </summary>
    private void prePrerender(int id) {
        if (!rebackTextureDict.ContainsKey(id)) {
            Prerender.CreateCardTex(id, 512, (tex) => {
                if (!rebackTextureDict.ContainsKey(id)) {
                    rebackTexture.Add(tex);
                    rebackTextureDict[id] = tex;
                }
                else {
                    Prerender.ReleaseTexture(tex);
                }
            });
        }
    }

    /// <summary>
    /// Refreshes the usable or unusable marks on the visible page. It assumes a "pageCard" page
    /// exists.
    /// </summary>
    private void UpdateCardGroupList(object[] args) {
        // Handles UI_UPDATE_CARDGROUPLIST. It refreshes the deck panel, then the marks on visible
        // tiles whose cards are owned entries of the deck.
        TemplateDeck.UpdateGridAndNum();

        GameObject deletepage = GameObject.Find("pageCard");
        var trans = MGUtility.GetCompt<UIGrid>(deletepage, "Grid").GetChildList();
        for (int i = 0; i < trans.Count; i++) {
            Transform tran = trans[i];
            for (int j = 0; j < deckDetailData.cardList.Value.Count; j++) {
                var cardid = deckDetailData.cardList.Value.ElementAt(j);
                if (!cardid.isHave.Value) {
                    continue;
                }
                if (!tran.gameObject.name.Contains(cardid.cardId.Value.ToString())) {
                    continue;
                }
                CheckCardCanDrag(tran.gameObject, cardid.cardId.Value);
                break;
            }
        }
    }

    /// <summary>
    /// Adds one copy and refreshes the deck panel. It then rechecks every tile on the page, because
    /// variants of one base card share a limit.
    /// </summary>
    private void GroupCardAdd(GameObject obj, int cardId) {
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 32, true)) {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.ON_ADD_CARD_BY_BUILDCARD, cardId);
        }

        deckDetailData.AddCard(cardId, true, 1);

        TemplateDeck.UpdateGridAndNum();
        GameObject deletepage = GameObject.Find("pageCard");
        var trans = MGUtility.GetCompt<UIGrid>(deletepage, "Grid").GetChildList();
        for (int i = 0; i < trans.Count; i++) {
            Transform tran = trans[i];
            int key = 0;
            // Card objects are named by card id in ShowPage. A name that does not parse gives 0
            // and is skipped.
            int.TryParse(tran.gameObject.name, out key);
            if (key > 0) {
                CheckCardCanDrag(tran.gameObject, key, true);
            }
        }
    }
    /// <summary>
    /// Removes one copy and rechecks every tile, the same way as GroupCardAdd.
    /// </summary>
    private void GroupCardRemove(int cardId, bool bIsHave) {
        deckDetailData.RemoveCard(cardId, bIsHave);

        TemplateDeck.UpdateGridAndNum();
        GameObject deletepage = GameObject.Find("pageCard");
        var trans = MGUtility.GetCompt<UIGrid>(deletepage, "Grid").GetChildList();
        for (int i = 0; i < trans.Count; i++) {
            Transform tran = trans[i];
            int key = 0;
            int.TryParse(tran.gameObject.name, out key);
            if (key > 0) {
                CheckCardCanDrag(tran.gameObject, key);
            }
        }
    }

    /// <summary>
    /// equiptype is the slot index from 0 to 3 and must be in range for the deck's equips list.
    /// </summary>
    private void OpenEquipList(int equiptype) {
        // Opens the equipment list above the big-card layer (+9). It passes the hero, the slot and
        // the equipment now in that slot.
        GameObject equiplist = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/TemplateEquipList");
        if (equiplist != null) {
            Singleton<UIManager>.Instance.Attach(GroupCardEquipGrid, equiplist);
            TemplateEquipList templateEquip = equiplist.GetComponent<TemplateEquipList>();
            templateEquip.SetParentDepth(this.m_nDepth + 9);
            templateEquip.SetEquipList(m_heroId, equiptype, deckDetailData.equips.Value[equiptype]);
        }
    }
    /// <summary>
    /// Stores equipid in slot equiptype and updates that slot's name, icon, rarity frame and effect
    /// text. It then refreshes the hero card with all four slots. The name colour comes from the
    /// item's rarity cast to a colour type.
    /// </summary>
    public void ChangeEquip(int equiptype, int equipid) {
        deckDetailData.equips.Value[equiptype] = equipid;
        EquipInfo equiptrue = StaticData.ms_equipDic[equipid];
        ItemInfo iteminfo = StaticData.ms_itemInfoDic[equipid];
        GameObject equipobj = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/HeroEq");

        UILabel expInfo = MGUtility.GetCompt<UILabel>(equipobj, "Skill" + equiptype + "/SkillNameFrame/SkillName");
        expInfo.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)iteminfo.nRare) + iteminfo.strName;
        UISprite goldsprite = MGUtility.GetCompt<UISprite>(equipobj, "Skill" + equiptype + "/SkillImageFrame/SkillImage");
        MGUtility.ChangeAtlas(goldsprite, iteminfo.strAtlas, iteminfo.strIcon, false);
        UISprite raresprite = MGUtility.GetCompt<UISprite>(equipobj, "Skill" + equiptype + "/SkillImageFrame/Rare");
        raresprite.spriteName = iteminfo.nRare.ToString();
        UILabel exteffect = MGUtility.GetCompt<UILabel>(equipobj, "Skill" + equiptype + "/EffectLabel");
        exteffect.text = equiptrue.strEduipDes;
        MGUtility.GetCompt<TemplateDeckInfo>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo").RefreshHeroCard(deckDetailData.equips.Value);
    }

    /// <summary>
    /// Returns null when no page exists, when the id is negative, or when the card is not on the
    /// page.
    /// </summary>
    public GameObject GetUICardObjByID(int nCardID) {
        GameObject targetCardObj = null;
        GameObject deletepage = GameObject.Find("pageCard");
        if (deletepage == null) {
            return targetCardObj;
        }
        BaseArrayCard[] cardObjArray = deletepage.GetComponentsInChildren<BaseArrayCard>();
        if (cardObjArray == null) {
            return targetCardObj;
        }
        for (int i = 0; i < cardObjArray.Length; ++i) {
            BaseArrayCard tempBaseCard = cardObjArray[i];
            if (tempBaseCard == null) {
                continue;
            }
            // A card id of 0 returns the first card on the page, and a positive id returns the
            // matching card.
            if (nCardID == 0 || (nCardID > 0 && tempBaseCard.GetCardid() == nCardID)) {
                targetCardObj = tempBaseCard.gameObject;
                break;
            }
        }
        return targetCardObj;
    }

    /// <summary>
    /// Opens the place where the card comes from, according to the first field of strMakeSource. 1
    /// and 3 open the shop, 2 a battle chapter, 4 a rank shop item, 5 the Gal screen if it is
    /// unlocked, 6 the first top-up offer, and 7 the seven-day bag. Then it closes the big-card
    /// view through closeOneBigCard, which also sends any queued crafts.
    /// </summary>
    private void OnBigCardLink() {
        CardInfo tempCardInfo = StaticData.ms_cardConfigDic[makeCardId];
        if(tempCardInfo == null) {
            return;
        }

        // "0" is a reserved value meaning no make source, the same as an empty string.
        if(string.IsNullOrEmpty(tempCardInfo.strMakeSource) || tempCardInfo.strMakeSource == "0") {   // "0"  为特殊值
            return;
        }

        string[] sources = tempCardInfo.strMakeSource.Split(new char[] { ',' });
        if (sources.Length == 0) {
            return;
        }

        switch (sources[0]) {
            case "1":
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutShopUI);
                break;
            case "2":
                int chapter = 0;
                if (sources.Length >= 2) {
                    int.TryParse(sources[1], out chapter);
                }
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutBattlePVE, chapter);
                break;
            case "3":
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutShopUI);
                break;
            case "4":
                int nPackID = 0;
                if (sources.Length >= 2) {
                    int.TryParse(sources[1], out nPackID);
                }
                if(nPackID > 0) {
                    TemplateRankShop.nTargetItemID = nPackID;
                    GameObject cardPackObj = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ShopUI/TemplateRankShop");
                    Singleton<UIManager>.Instance.Attach(gameObject, cardPackObj);
                }  
                break;
            case "5":
                int gal = 0;
                if (sources.Length >= 2) {
                    int.TryParse(sources[1], out gal);
                }
                // CheckLock returns true while the screen is still locked, and error 1045 is shown
                // in that case.
                bool isGalLocked = UnlockManager.CheckLock(UnlockManager.UnlockType.GAL);
                if (!isGalLocked) {
                    Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutGalUI, gal);
                } else {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1045);
                }
                break;
            case "6":
                var first_topup_module = Globals.Instance.m_AdvanceRewardMgr.FirstTopUpModule;
                if (!first_topup_module.hasDeposit.Value || !first_topup_module.hasFirstDeposit.Value) {
                    Globals.Instance.m_AdvertiseMgr.CreateAdvertiseFirstTopUpUI();
                } else {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1046);
                }
                break;
            case "7":
                if (!Globals.Instance.m_SevenBagMgr.isSevenBagOver.Value) {
                    Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.Seven_Bag, true, false);
                } else {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1047);
                }
                break;
            default:
                break;
        }

        closeOneBigCard();
    }

    /// <summary>
    /// One tile of the card list. When cardNum is 0, the tile is a fragment tile and chip holds the
    /// fragment count.
    /// </summary>
    class CardView {
        public int cardId;
        public int cardNum;
        public int chip;
    }

    /// <summary>
    /// Selects which filter OpenFliterList and CardFliter act on. Neither switch has a case for
    /// NONE.
    /// </summary>
    public enum FLITER_TYPE {
        NONE = 0,
        COST,
        ALIGNMENT,
        RARE,
        SEARCH
    }

    /// <summary>
    /// NONE only means "rebuild on next entry". The three screens are NORMAL (collection),
    /// BUILD_GROUP (deck edit) and MAKE (crafting).
    /// </summary>
    public enum DECK_STATE_TYPE {
        NONE = 0,
        NORMAL,
        BUILD_GROUP,
        MAKE
    }
}
