/*
 * Extension accessor that finds the UIGrid on the "Grid" child once, stores it in the instance's
 * componentCache, and returns the cached object on later calls.
 */
using UnityEngine;
using System;

public static class TemplateSmallTalkUI_ComExt
{
	private const string m_MsgGrid_PATH = "Grid";
	public static UIGrid m_MsgGrid(this TemplateSmallTalkUI mono)
	{
		UnityEngine.Object ret = null;
		mono.componentCache.TryGetValue("m_MsgGrid", out ret);
		if (object.Equals(null, ret)){
			ret = mono.transform.FindChild(m_MsgGrid_PATH).GetComponent<UIGrid>();
			mono.componentCache["m_MsgGrid"] = ret;
		}
		return (UIGrid)ret;
	}
}
