/*
 * Drives the animators of three main-menu button groups found under the scene object
 * LayoutMainMenu, and switches which group is shown when this component is enabled. Awake caches
 * each group's GameObject and Animator. Unity runs Awake before OnEnable, so this cache is ready
 * when OnEnable picks OpenPveBtn or OpenPVPBtn from m_ObjType. Every switch goes through
 * SoundManager.PlaySFXWithAnim with the "State" parameter. It sends 0 to the groups being opened
 * and 1 to those being closed, and OnDisable sends 1 to all three.
 */
using UnityEngine;

public class TemplateMainAnimator : MonoBehaviour {

    // 위치
    public enum ObjType {
        Main = 0,       // 일반 메인메뉴일때
        Pvp,            // Pvp 메인메뉴일때
    };
	
    GameObject m_obj;
    GameObject m_mainbutton;
    GameObject m_pvpbutton;
    GameObject m_questbutton;

    Animator m_mainAni;        // 일반 메인메뉴 버튼 애니메이션
    Animator m_pvpAni;         // Pvp 메뉴버튼 에니메이션
    Animator m_questAni;       // 퀘스트 메뉴버튼 애니메이션

    /// <summary>
    /// Set outside this script. OnEnable reads it each time the object is enabled, and a value
    /// other than Main or Pvp changes no animator.
    /// </summary>
    public ObjType m_ObjType;

    private void OnAwake()
    {
    }
    
	// Use this for initialization
	void Awake () 
    {
        m_obj = GameObject.Find("LayoutMainMenu");
        
        m_mainbutton = MGUtility.GetObj(m_obj, "MainWidget/TemplateMainSelectUI");
        m_pvpbutton = MGUtility.GetObj(m_obj, "MainWidget/TemplatePVPSelectUI");
        m_questbutton = MGUtility.GetObj(m_obj, "MainWidget/QuestRefreshWidget");

        m_mainAni = MGUtility.GetCompt<Animator>(m_obj, "MainWidget/TemplateMainSelectUI");
        m_pvpAni = MGUtility.GetCompt<Animator>(m_obj, "MainWidget/TemplatePVPSelectUI");
        m_questAni = MGUtility.GetCompt<Animator>(m_obj, "MainWidget/QuestRefreshWidget");
    }

    void OnEnable()
    {
        if (m_ObjType == ObjType.Main)
        {
            OpenPveBtn();
        }
        else if (m_ObjType == ObjType.Pvp)
        {
            OpenPVPBtn();
        }
    }

    /// <summary>
    /// Sends 1 to every group whatever m_ObjType is, so the next OnEnable starts from the closed
    /// value on all three.
    /// </summary>
    void OnDisable()
    {
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_mainAni, "State", 1, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_pvpAni, "State", 1, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_questAni, "State", 1, true);
    }
    
	/// <summary>
	/// PVP 전용 메뉴버튼을 연다.
	/// </summary>
    void OpenPVPBtn()
    {
        // The main group is closed only when its object was found. The pvp and quest groups are
        // opened in both branches.
        if (m_mainbutton != null)
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_mainAni, "State", 1, true);          // false라서 0이 아님
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_pvpAni, "State", 0, true);          // true라서 0
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_questAni, "State", 0, true);          // true라서 0
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_pvpAni, "State", 0, true);          // true라서 0
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_questAni, "State", 0, true);          // true라서 0
        }
    }

	/// <summary>
	/// PVE 메뉴버튼을 연다.
	/// </summary>
    void OpenPveBtn()
    {
        // Closes whichever of the pvp and quest groups exists, then opens the main group. When
        // neither exists, only the main group is opened.
        if (m_pvpbutton != null || m_questbutton != null )
        {
            if (m_pvpbutton != null )
            {
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_pvpAni, "State", 1, true);         // false
            }
            if (m_questbutton != null )
            {
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_questAni, "State", 1, true);      // false
            }
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_mainAni, "State", 0, true);         // true
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_mainAni, "State", 0, true);         // true
        }
        
        
    }
	
	void Start () {
	
	}

    void Update () 
    {
	    
	}
}
