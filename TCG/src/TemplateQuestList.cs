/*
 * Builds a scrolling list of unfinished challenge quests as TemplateQuestContant rows under a
 * grid. It closes through its Animator: a background click plays "Finish" with a sound. Update
 * then destroys the panel once the "BlackOut" state has fully played, and if the user is logged in
 * it asks the main menu to play its star animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class TemplateQuestList : TemplateBase
{
    private const string QUEST_CONTANT_PATH = "Prefab/UI/TemplateUI/QuestUI/TemplateQuestContant";
    private const string QUEST_FINSH_PATH = "Prefab/UI/TemplateUI/QuestUI/TemplateFinshQuestWindow";

    /// <summary>
    /// 任务内容父节点
    /// </summary>
    private UIGrid m_gridQuestContant;

    /// <summary>
    /// 页面背景
    /// </summary>
    private GameObject m_objBg;

    GameObject m_obj;
    UnityEngine.Animator m_questani;

    public TemplateQuestList() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_obj = this.gameObject;
        m_gridQuestContant = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/Scroll View/Grid");
        m_objBg = MGUtility.GetObj(m_obj, "MainWidget/Background");
        // The whole background acts as the close button.
        UIEventListener.Get(m_objBg).onClick = OnClickBack;
        m_questani = m_obj.GetComponent<Animator>();
    }
    private void OnClickBack(GameObject obj)
    {
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_questani, "Finish", true);
    }
    
    private void Update()
    {
        // Checks layer 0 every frame; normalizedTime reaching 1 means the state has played through
        // once.
        if(m_questani.GetCurrentAnimatorStateInfo(0).IsName("BlackOut"))
        {
            if(m_questani.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
            {
                GameObject.DestroyImmediate(this.gameObject);

                if (Globals.Instance.m_userData.IsLogin)
                {
                    // Runs after the destroy call, since DestroyImmediate removes only this panel.
                    LayoutMainMenu mainMenu = Singleton<UIManager>.Instance.FindUI<LayoutMainMenu>();
                    mainMenu.PlayStarAnimation();
                }
            }
        }
    }

    /// <summary>
    /// 任务实例化
    /// </summary>
    public void QuestContantInit(List<QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo>> listChangeQuestInfo, bool isContant = true)
    {
        // Completed quests are skipped. Names use the source index, so they can skip numbers; for
        // example, incomplete quests at 0 and 2 give TemplateQuestContant1 and
        // TemplateQuestContant3.
        for (int i = 0; i < listChangeQuestInfo.Count; i++)
        {
            if(!listChangeQuestInfo[i].IsComplete)
            {
                GameObject obj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject(QUEST_CONTANT_PATH)) as GameObject;
                obj.name = "TemplateQuestContant" + (i + 1);
                TemplateQuestContant questContant = obj.GetComponent<TemplateQuestContant>();
                questContant.SetQuestContantInfo(listChangeQuestInfo[i], isContant);
                Singleton<UIManager>.Instance.Attach(m_gridQuestContant.gameObject, obj);
            }
        }

        // Runs once after all rows are attached, so the grid lays them out together.
        m_gridQuestContant.Reposition();
    }
}
