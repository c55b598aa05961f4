/*
 * Shows a level-up popup. On awake it caches localized strings and UI widgets and wires both the
 * background and the OK button to close the popup. SetData writes the new and previous level into
 * the global user data and finds the new level's config entry. It then fills the level labels and
 * adds one grid row per unlocked item, and restarts the popup's animator. SetData depends on the
 * widgets cached on awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateLevelUp : TemplateBase {
	
	const string	LEVEL_ATT_PATH	= "Prefab/UI/TemplateUI/AfterBattleUI/TemplateLevelUpAtt";
	UILabel m_labCurLv;
	UILabel m_labBefLv;
	UIGrid	m_gridLevelAtt;
	GameObject m_objBlackBg;
	GameObject m_btnOK;
	GameObject m_obj;
	string CUR_VIRTILITY = string.Empty;
	string VIRTILITY_UP = string.Empty;
	string UNLOCK = string.Empty;
	int nLastVitalityNum=0;
	int nLastVitalityUp=0;
	
	public TemplateLevelUp() : base(UIDefine.UI_DEPTH.TEMPLATE){}
	
	protected override void OnSafeAwake() {
		CUR_VIRTILITY =  MessageManager.Instance.GetMessageInfo(300);
		VIRTILITY_UP = MessageManager.Instance.GetMessageInfo(301);
		UNLOCK = MessageManager.Instance.GetMessageInfo(302);
        m_obj = gameObject;
	    m_objBlackBg = MGUtility.GetObj(m_obj, "BackGround/BlackBG");
	    m_btnOK = MGUtility.GetObj(m_obj, "MainWidget/OKBtn");
	    m_labCurLv = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/LevelUPWidget/LevelNext");

	    m_labBefLv = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/LevelUPWidget/LevelNow");
	    m_gridLevelAtt = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/LabPanel/OtherLabGrid");

	    RespondButtonClick(m_objBlackBg, OnCloseClick);
	    RespondButtonClick(m_btnOK, OnCloseClick);
		MGUtility.GetCompt<UILabel>(gameObject ,"MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(604);
		MGUtility.GetCompt< UILabel > (gameObject, "MainWidget/LevelUPWidget/Label1").text = MessageManager.Instance.GetMessageInfo(2948) + ":";

    }
	
	/// <summary>
	/// The levels are copied into the global user data first because SetComponetInfo reads the
	/// labels from there, not from lvUpData.
	/// </summary>
	public void SetData(UserLVData lvUpData)
	{

		Globals.Instance.m_userData.m_nLv = lvUpData.m_nLv;
		Globals.Instance.m_userData.m_nLastLv = lvUpData.m_nLastLv;
		LevelInfo curLvInfo = null;
		LevelInfo lastLvInfo = null;
		List<LevelInfo> listInfo = StaticData.GetDataList<LevelInfo> (StaticData.DataType.DT_Level_Config);
		if (listInfo != null) {
						curLvInfo = listInfo.Find (_info => _info.m_nLevel == lvUpData.m_nLv);
						lastLvInfo = listInfo.Find (_info => _info.m_nLevel == lvUpData.m_nLastLv);
				}
		SetComponetInfo(curLvInfo);
		// Once the labels are filled, the last level is made equal to the current one, so the
		// global data no longer records a pending level change.
		Globals.Instance.m_userData.m_nLastLv = Globals.Instance.m_userData.m_nLv;
		
		Animator animatl = m_obj.GetComponent<Animator>();
		if(animatl)
		{
		        animatl.enabled = true;
	        // Rebind resets the animator so the popup's animation replays from the start on each
	        // SetData call.
	        animatl.Rebind();
		}
				
		
	}
	
	public void SetComponetInfo(LevelInfo data){ 
		m_labCurLv.text = Globals.Instance.m_userData.m_nLv.ToString();
		m_labBefLv.text = Globals.Instance.m_userData.m_nLastLv.ToString();
		// Row names use nCount + 1, so the first unlocked row is named TemplateLevelUpAtt2, the
		// second TemplateLevelUpAtt3.
		int nCount = 1;
		 
		for (int i=0; i<data.m_listUnLock.Count; i++)
			AddAttComponet(UNLOCK, data.m_listUnLock[i], string.Empty, false, ref nCount);
	}
	
	/// <summary>
	/// Instantiates the row prefab, parents it under the grid, and hands the texts to its
	/// VitalityUp component. nCount advances only when instantiation succeeds.
	/// </summary>
	void AddAttComponet(string strName, string nLastValue,string nValue, bool isVitality, ref int nCount){
		GameObject obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(LEVEL_ATT_PATH)) as GameObject;
		if (obj == null)
			return ;
		Singleton< UIManager >.Instance.Attach( m_gridLevelAtt.gameObject, obj );
		obj.name = "TemplateLevelUpAtt" + (nCount + 1);
		VitalityUp vitalityUp = obj.GetComponent<VitalityUp>();
		if (vitalityUp != null)
		{
			vitalityUp.SetVitalityUp(strName, nLastValue, nValue,isVitality);
			// Rows are configured but left inactive.
			vitalityUp.gameObject.SetActive(false);
		}
		nCount++;
    }
}
