/*
 * Shows one deck in a deck list. SetGroupName stores the group data and shows the group's name.
 * SetGroupId instead stores an index and shows that number, so whichever method is called last
 * decides the label.
 */
using UnityEngine;

/// <summary>
/// 组件于一组卡牌
/// <summary>
public class ChoseGroup : MonoBehaviour 
{
    public GroupListData m_groupCardData;
    [HideInInspector]
    public  int               m_nCardIndex;

    private UILabel           m_labName;
    private GameObject        m_obj;                        //this object

	void Awake()
	{
        m_obj           = this.gameObject;
        m_labName       = MGUtility.GetCompt<UILabel>(m_obj, "Label");
	}

	void Start () 
    {

	}

    public void SetGroupName(GroupListData _groupdata) 
    {
        m_groupCardData     = _groupdata;
		m_labName.text      = m_groupCardData.m_strGroupName;
    }

    public void SetGroupId(int nCardIndex)
    {
        m_nCardIndex        = nCardIndex;
        m_labName.text      = m_nCardIndex.ToString();
    }
}
