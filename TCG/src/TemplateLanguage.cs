/*
 * Runs a language picker with Korean, Chinese and English toggles. Turning a toggle on only
 * records the choice in _target. The OK button applies it by setting the global language and
 * logging out, and the back button replaces this window with the settings window.
 */
using UnityEngine;
using System.Collections;

public class TemplateLanguage : TemplateBase
{
    private const string SET_WINDOW_PATH = "Prefab/UI/TemplateUI/TemplateSetWindow";

    private UIToggle _enTog;
    private UIToggle _cnTog;
    private UIToggle _krTog;

    private string _target;



    public TemplateLanguage()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

    protected override void OnSafeAwake()
    {
        // _target starts as the current language, so pressing OK without a change is ignored.
        _target = Globals.Instance.Language;

        _enTog = MGUtility.GetCompt<UIToggle>(gameObject, "MainWiget/Menu/Grid/EN");
        _cnTog = MGUtility.GetCompt<UIToggle>(gameObject, "MainWiget/Menu/Grid/CN");
        _krTog = MGUtility.GetCompt<UIToggle>(gameObject, "MainWiget/Menu/Grid/KR");
    }

    protected override void OnSafeStart()
    {
        // onChange also fires when a toggle turns off, so each handler checks value and only the
        // toggle that is now on updates _target.
        EventDelegate.Add(_krTog.onChange,OnToggleChangedKR); 
        EventDelegate.Add(_cnTog.onChange,OnToggleChangedCN); 
        EventDelegate.Add(_enTog.onChange,OnToggleChangedEN); 

        RespondButtonClick("MainWiget/BackBtn", Close);
        RespondButtonClick("MainWiget/OkButton", Logout);

        // KR, ZH_CN and EN each have a handler.
        _krTog.startsActive = Globals.Instance.Language.Equals("KR"); 
        _cnTog.startsActive = Globals.Instance.Language.Equals("ZH_CN"); 
        _enTog.startsActive = Globals.Instance.Language.Equals("EN"); 


        MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/TitleFram/Label").text = MessageManager.Instance.GetMessageInfo(2967); 
        MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/KR/Label").text = MessageManager.Instance.GetMessageInfo(2968); 
        MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/CN/Label").text = "中文"; 
        MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/OkButton/Label").text = MessageManager.Instance.GetMessageInfo(604); 
    }

    private void OnToggleChangedKR()
    {
        if (_krTog.value)
        {
            SetLanguage("KR");
        }
    }

    private void OnToggleChangedCN()
    {
        if (_cnTog.value)
        {
            SetLanguage("ZH_CN");
        }
    }

    private void OnToggleChangedEN()
    {
        if (_enTog.value)
        {
            SetLanguage("EN");
        }
    }

    private void SetLanguage(string lan)
    {
        _target = lan;
    }

    private void Close(GameObject go)
    {
        // This window is destroyed first, then the settings window is created from its prefab and
        // attached under /UI Root.
        Singleton<GameDataManager>.Instance.DestroyObject(this.gameObject);
        
        GameObject temp = (GameObject)Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(SET_WINDOW_PATH));
        Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), temp);
    }

    private void Logout(GameObject go)
    {
        // Picking the language already in use only logs a warning.
        if (_target == Globals.Instance.Language)
        {
            Debug.LogWarning("same to target");
            return;
        }

        // The coroutine runs on this component, so destroying the window during the wait stops it
        // before logout.
        StartCoroutine(ReLoginSwitchLanguage());
    }

    private IEnumerator ReLoginSwitchLanguage()
    {
        // The language is stored before the half-second wait, so it is already set when
        // Logout(false) runs.
        Globals.Instance.SetLanguage(_target);

        yield return new WaitForSeconds(0.5f);

        // we make it re-login here
        Globals.Instance.Logout(false);
    }
}
