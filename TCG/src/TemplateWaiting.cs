/*
 * Keeps at most one waiting overlay. Showing creates it once under /UI Root and then updates its
 * label and background, and hiding destroys it. A lock request keeps the overlay and its
 * input-blocking background until UnLock runs, either when called directly or fLockTime seconds
 * later through a coroutine started on Globals.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TemplateWaiting : Singleton<TemplateWaiting>
{
	private GameObject m_objWaitng;
	private bool m_bIsLockScreen;

	public TemplateWaiting()
	{
	}

	void Awake()
	{
		m_objWaitng 		= null;
		m_bIsLockScreen 	= false;
	}

	void Start () 
	{		
	}
	
	public void OnShowWaiting(bool isShow = true, string strContent = "",bool isHideBg = true,  bool bIsLockScreen = false, float fLockTime = 0.0f)
	{
		if(isShow)
		{
			if (m_objWaitng == null) 
			{
				// 初訪時創建
				m_objWaitng = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateWaiting")) as GameObject;
				UIManager.Instance.Attach(GameObject.Find("/UI Root"), m_objWaitng);
				UIPanel panel = m_objWaitng.GetComponent<UIPanel>();
				if(panel != null)
				{
					panel.depth = 340;
				}
				MGUtility.GetCompt<UILabel>(m_objWaitng,"MainWidget/Label").text = string.Empty;
			}
			
			if (m_objWaitng != null) 
			{
				if(!string.IsNullOrEmpty(strContent))	
					MGUtility.GetCompt<UILabel>(m_objWaitng, "MainWidget/Label").text = strContent;
				
				// Only the first lock request starts the timer. While locked, calls can still
				// change the label but not the background, and hide requests do nothing.
				if(bIsLockScreen && !m_bIsLockScreen)
				{
					m_bIsLockScreen = bIsLockScreen;
					Globals.Instance.StartCoroutine(DelayUnLock(fLockTime));
					MGUtility.GetObj(m_objWaitng,"MainWidget/Background").SetActive(true);
					MGUtility.GetCompt<BoxCollider>(m_objWaitng,"MainWidget/Background").enabled = true;
				}
				if(!m_bIsLockScreen)
				{
					MGUtility.GetObj(m_objWaitng, "MainWidget/Background").SetActive(!isHideBg);
				}
				
			}
		}
		else
		{
			if(!m_bIsLockScreen)
			{
				if(m_objWaitng != null) 
					DestroyImmediate(m_objWaitng);
				m_objWaitng = null;
			}
		}
	}
	
	IEnumerator DelayUnLock(float second)
	{
		yield return new WaitForSeconds(second);
		UnLock();
	}
	
	public void UnLock()
	{
		// Does nothing when not locked, so an overlay shown without a lock is left for a hide call
		// to remove.
		if(m_bIsLockScreen)
		{
			m_bIsLockScreen = false;
			if(m_objWaitng != null) 
				DestroyImmediate(m_objWaitng);
			m_objWaitng = null;
		}
	}
}
