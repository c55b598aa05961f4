/*
 * Extension methods give TemplateChooseFriendMailUI cached access to its back button and choose
 * grid. Each one checks the instance's componentCache by name and, on a miss, finds the child at a
 * fixed path and stores it.
 */
using UnityEngine;

public static class TemplateChooseFriendMailUI_ComExt
{
	private const string m_BackBtn_PATH = "MainWidget/BackPanel/BackBtn";
	public static GameObject m_BackBtn(this TemplateChooseFriendMailUI mono)
	{
		Object obj = null;
		mono.componentCache.TryGetValue("m_BackBtn", out obj);
		
		if(null == (object)obj)
		{
			obj = mono.transform.FindChild(m_BackBtn_PATH).gameObject;
			mono.componentCache["m_BackBtn"] = obj;
		}
		
		return (GameObject)obj;
	}

	private const string m_ChooseGird_PATH = "MainWidget/FriendChooseScrollView/ChooseGrid";
	public static UIGrid m_ChooseGird(this TemplateChooseFriendMailUI mono)
	{
		Object obj = null;
		mono.componentCache.TryGetValue("m_ChooseGird", out obj);
		
		if(null == (object)obj)
		{
			// Stores the UIGrid component on that child, not the GameObject.
			obj = mono.transform.FindChild(m_ChooseGird_PATH).GetComponent<UIGrid>();
			mono.componentCache["m_ChooseGird"] = obj;
		}
		
		return (UIGrid)obj;
	}

}
