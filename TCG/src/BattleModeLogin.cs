/*
 * Shows one battle zone entry: Awake caches the child label named "Label", and SetBattleMode
 * stores the zone data and writes its name there.
 */
using UnityEngine;

/// <summary>
/// 选择登陆账号界面
/// <summary>
public class BattleModeLogin : MonoBehaviour
{
    [HideInInspector]
    public BattleModeData   m_battleData;               //战区信息
    [HideInInspector]
    public UILabel          m_labBattleName;            //战区名字      
	
    private GameObject      m_obj;                  //this object        

    void Awake()
    {
        m_obj = gameObject;
        m_labBattleName= MGUtility.GetCompt<UILabel>(m_obj, "Label");
    }
	
	public  void    SetBattleMode(BattleModeData _data)
	{
        m_battleData    = _data;
        // Needs Awake to have run first, because the label is looked up there.
        m_labBattleName.text    = m_battleData.m_strBattleName;
	}
}
