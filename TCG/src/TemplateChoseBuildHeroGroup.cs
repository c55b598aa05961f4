/*
 * Builds a scrollable grid of hero cards for starting a new deck. OnSafeAwake caches the grid,
 * loads the card prefab, wires both close targets and then fills the grid through
 * SetBuildHeroGroupInfo. Each static hero row except ID 100 becomes a card, greyed unless the
 * player's favor info lists that hero. Clicking a card sends its hero ID to CreateNewDeck, which
 * opens the recommended deck for owned heroes or jumps to the gallery layout otherwise, and
 * destroys this template in both cases.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateChoseBuildHeroGroup : TemplateBase
{
    private UIGrid m_gridChoseBuildHeroGroup;
    /// <summary>
    /// Holds the loaded prefab itself; every hero card is instantiated from it.
    /// </summary>
    private GameObject GroupListPath;
    private GameObject m_back;
    private GameObject m_btnReturn;
    private GameObject m_obj;

    public TemplateChoseBuildHeroGroup()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    { }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_gridChoseBuildHeroGroup = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/Scroll View/Grid");
        // Must be loaded before SetBuildHeroGroupInfo runs at the end of this method, because
        // every card is instantiated from it.
        GroupListPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateGroupList");

        m_btnReturn = MGUtility.GetObj(m_obj, "MainWidget/BackButton");
        m_back = MGUtility.GetObj(m_obj, "MainWidget/Background");
        m_btnReturn.SetActive(false);
        m_btnReturn.SetActive(true);

        RespondButtonClick(m_btnReturn, OnClickCloseChHero);
        RespondButtonClick(m_back, OnClickCloseChHero);

        SetBuildHeroGroupInfo();
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Title/TitleLab").text = MessageManager.Instance.GetMessageInfo(193);
    }

    public void SetBuildHeroGroupInfo()
    {
        List<HeroIdInfo> ltHeroInfo = StaticData.GetDataList<HeroIdInfo>(StaticData.DataType.DT_HeroIdInfo);
        foreach (HeroIdInfo heroInfo in ltHeroInfo)
        {
            if (heroInfo.ID == 100)
            {
                continue;
            }
            GameObject tempItem = Instantiate(GroupListPath) as GameObject;
            // Each card object is named after its hero ID, e.g. hero 7 gives a child named "7".
            tempItem.transform.name = heroInfo.ID.ToString();
            GroupBaseCard script = tempItem.GetComponent<GroupBaseCard>();
            script.SetHeoBaseCard(heroInfo.ID);
            m_gridChoseBuildHeroGroup.AddChild(tempItem.transform);
            tempItem.transform.localScale = Vector3.one;

            // Greyed cards stay clickable; CreateNewDeck sends them to the gallery branch instead
            // of opening a deck.
            if (Globals.Instance.m_favorInfo.AllHeroId.Contains(heroInfo.ID))
            {
                script.SetGroupGray(false);
            }
            else
            {
                script.SetGroupGray(true);
            }

        }

        // Handlers are attached in a second pass over every grid child, and heroid is read from
        // the card when it is clicked, not when the card is built.
        foreach (Transform _obj in m_gridChoseBuildHeroGroup.GetChildList())
        {
            GameObject go = _obj.gameObject;
            UIEventListener.Get(go).onClick = (GameObject obj) =>
            {
                CreateNewDeck(go.GetComponent<GroupBaseCard>().heroid);
            };
        }

        //教学修改
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 32, true))
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 51);
        }
    }

    private void OnClickCloseChHero(GameObject obj)
    {
        DestroyImmediate(gameObject);
    }

    //创建牌组
    private void CreateNewDeck(int heroidstat)
    {
        // Hero 100 passes this check even though the grid never shows it, so calling with 100
        // opens its recommended deck directly.
        if (Globals.Instance.m_favorInfo.AllHeroId.Contains(heroidstat) || heroidstat == 100)
        {

            // The FindUI result is used without a null check, so LayoutArrayCard must already be
            // open.
            LayoutArrayCard control = Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>();
            control.OpenRecommendDeck(heroidstat);
            // The template is destroyed only after the hero ID has been handed to the deck layout.
            DestroyImmediate(m_obj);

            //教学修改
            if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 32, true))
            {
                EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 52);
            }

        }
        else
        {
            //如果没有拥有该英雄 先跳转到英雄图鉴 
            Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutGalUI);
            DestroyImmediate(m_obj);
        }



    }

    private void OnClickHeroGroup(GameObject obj)
    {
        DestroyImmediate(gameObject);
    }
}
