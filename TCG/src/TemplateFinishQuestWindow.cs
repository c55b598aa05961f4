/*
 * Quest completion popup. OnSafeAwake caches the title, description, reward amount and reward icon
 * widgets from the prefab. SetFinshQuestInfo reads those cached labels, so it must run after
 * awake; it writes the quest name and the reward number.
 */
using UnityEngine;

public class TemplateFinishQuestWindow : TemplateBase {

    private UILabel m_labTitle;
    private UILabel m_labDes;
    private UILabel m_labMoneyNum;
    private UISprite m_sprMoneyIcon;
    private GameObject m_obj;


    public TemplateFinishQuestWindow() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
}
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_labTitle = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/QuestTitle");
        m_labDes = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/DescribeLab");
        m_labMoneyNum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/MoneyNum");
        m_sprMoneyIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/MoneyIcon");
    }


    private const string MONEY_NAME = "title_0";
    public void SetFinshQuestInfo(int num, string questname )
    {
        m_labTitle.text = questname;
        m_labMoneyNum.text = num.ToString();
    }
	
}
