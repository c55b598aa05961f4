/*
 * Base for UI templates that set their UIPanel depth when enabled and restore it when disabled.
 * OnEnable adds to UIManager's shared template count and, for the TEMPLATE type, places the panel
 * one above a set parent depth or offsets the base by that count; OnDisable reverses both.
 */
using UnityEngine;
using System.Collections;

public class TemplateBase : TCG.ViewMediator
{
	public const string RES_PATH = "Prefab/UI/TemplateUI/";

	[HideInInspector]
	public UIDefine.UI_DEPTH	m_templateDepthType;
	[HideInInspector]
	public int					m_nDepth;
	[HideInInspector]
	public int					m_nParentDepth;	// 层级较高的父级 TemplateBase 对象的m_nDepth; 
	private bool				m_bEnableState;

	public TemplateBase(UIDefine.UI_DEPTH depth = UIDefine.UI_DEPTH.TEMPLATE)
	{
        m_templateDepthType = depth;
		m_bEnableState      = false;
    }

	//default opera
	public virtual void SetVisible(bool v)
	{
		gameObject.SetActive(v);
	}

	public virtual void ReInit() { }

	void OnEnable()
	{
		// m_bEnableState stops a second count; ReInit still runs on every enable.
		if (!m_bEnableState)
		{
			Singleton<UIManager>.Instance.m_nTemplateCount ++;
			m_nDepth = (int)m_templateDepthType;
			if (m_templateDepthType == UIDefine.UI_DEPTH.TEMPLATE)
			{
				if (m_nParentDepth != 0)
				{
					m_nDepth = m_nParentDepth + 1;
				}
				else
				{
					// With a count of 3 after this enable, depth becomes the TEMPLATE value plus
					// 3.
					m_nDepth += Singleton<UIManager>.Instance.m_nTemplateCount;
				}
			}
			SetDepth(m_nDepth);
			m_bEnableState = true;
		}

		ReInit();
	}

	protected virtual void OnDisable()
	{
		if (m_bEnableState)
		{
			// Every enabled template was counted, whatever its depth type. Clamped so the count
			// never drops below zero.
			Singleton<UIManager>.Instance.m_nTemplateCount = 
				Singleton<UIManager>.Instance.m_nTemplateCount - 1 < 0 ? 0 : Singleton<UIManager>.Instance.m_nTemplateCount - 1;
			// Back to the type's base depth, with no sort queued.
			SetDepth((int)m_templateDepthType, false);
		}
		m_bEnableState = false;
	}

	public void SetParentDepth(int nPDepth)
	{
		m_nParentDepth = nPDepth;
		m_nDepth = m_nParentDepth + 1;
		SetDepth(m_nDepth);
	}

	//section: depth
	public void SetDepth(int nDepth, bool bIsSort = true)
	{
		if (gameObject == null) return;
		UIPanel panel = gameObject.GetComponent<UIPanel>();
		if (panel != null)
		{		
			panel.depth = nDepth;
		}

		if (bIsSort)
			StartCoroutine(SortDepth());
    }

	private IEnumerator SortDepth()
	{
		// After one frame, sorts using the stored m_nDepth, not the argument.
		yield return null;
		Singleton<UIManager>.Instance.PlaneDepthSort(gameObject, m_nDepth);
	}

	//模版关闭方法
	public virtual void Close()
	{
		Destroy(gameObject);
	}
}
