/*
 * Renders one entry of the date and bind lists and plays its content when clicked. Create stores
 * the hero and the replay. OnSafeStart fills the title, head icon and heart bar from them and
 * greys the item while it is locked. A click on an unlocked item either plays its cutscene
 * directly or calls PlayCutscene. PlayCutscene plays the replay's cutscene when CutSceneId is
 * non-zero. When the replay has an unlock event, it then looks up the battle entry and either
 * opens TemplateGroupChooseWindow or requests the PVE battle at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[BindInterface(typeof(ITemplateFavorFunItem))]
public class TemplateFavorFunItem : TemplateBase
{
    #region Component

    /// <summary>
    /// Weak cache of found widgets by name; an entry whose target has been collected is looked up
    /// again on the next access.
    /// </summary>
    Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
    public virtual Dictionary<string, WeakReference> componentCache {
		get {
		    return _componentCache;
		}
	}

	// Component configure
    const string m_titleBg_PATH = "titleDiv";
    const string m_LabTitle_PATH = "titleDiv/Label";
    const string m_TexHeadIcon_PATH = "TexHeadIcon";
    const string m_SprHeadIcon_PATH = "SprHeadIcon";
    const string m_HeartProgress_PATH = "Heart";
    const string m_lock_PATH = "Lock";
    const string m_new_PATH = "New";
    const string m_bg_PATH = "Bg";

    public virtual UITexture m_titleBg {
	    get {
	        return searchComponent<UITexture>("m_titleBg", m_titleBg_PATH);
	    }
    }

    public virtual UILabel m_LabTitle {
	    get {
	        return searchComponent<UILabel>("m_LabTitle", m_LabTitle_PATH);
	    }
    }

    public virtual UITexture m_TexHeadIcon {
	    get {
	        return searchComponent<UITexture>("m_TexHeadIcon", m_TexHeadIcon_PATH);
	    }
    }

    public virtual UISprite m_SprHeadIcon {
	    get {
	        return searchComponent<UISprite>("m_SprHeadIcon", m_SprHeadIcon_PATH);
	    }
    }

    public virtual UIProgressBar m_HeartProgress {
	    get {
	        return searchComponent<UIProgressBar>("m_HeartProgress", m_HeartProgress_PATH);
	    }
    }

    public virtual UISprite m_lock {
	    get {
	        return searchComponent<UISprite>("m_lock", m_lock_PATH);
	    }
    }

    public virtual UISprite m_new {
	    get {
	        return searchComponent<UISprite>("m_new", m_new_PATH);
	    }
    }

    public virtual UISprite m_bg {
	    get {
	        return searchComponent<UISprite>("m_bg", m_bg_PATH);
	    }
    }

 	/// <summary>
	/// find components from dictionary "componentCache" first,if not exist then find from children and cacha them to the dictionary
	/// </summary>
	private T searchComponent<T>(string name, string path) where T : Component
	{
        
	    UnityEngine.Object comp = null;
	    WeakReference compWeakRef;
	    componentCache.TryGetValue(name, out compWeakRef);
        // object.Equals tests the C# reference, so a fresh FindChild runs only when the name is
        // missing or its weak target is null.
        if (object.Equals(null, compWeakRef) || object.Equals(null, compWeakRef.Target))
        {
            comp = transform.FindChild(path).GetComponent<T>();
            compWeakRef = new WeakReference(comp);
            componentCache[name] = compWeakRef;
        }	    
	    else
	    {
	        comp = compWeakRef.Target as T;
	    }

	    return comp as T;
	}

	private GameObject searchComponent(string name, string path)
	{
	    UnityEngine.Object go = null;
	    WeakReference goWeakRef;
	    componentCache.TryGetValue(name, out goWeakRef);
        if (object.Equals(null, goWeakRef) || object.Equals(null, goWeakRef.Target))
        {
            // Same scheme as the generic overload, but it caches the child's GameObject.
            go = transform.FindChild(path).gameObject;
            goWeakRef = new WeakReference(go);
            componentCache[name] = goWeakRef;
        }
        else
        {
            go = goWeakRef.Target as GameObject;
        }

        return go as GameObject;
	}

	#endregion

	#region Property Binding Helpers

	// Binding helpers

    private void RespondData_titleBg(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    { 
        // Each helper binds one fixed widget path to a data module field through the base
        // RespondData.
        RespondData(m_titleBg_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_LabTitle(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    { 
        RespondData(m_LabTitle_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_TexHeadIcon(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    { 
        RespondData(m_TexHeadIcon_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_SprHeadIcon(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    { 
        RespondData(m_SprHeadIcon_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_HeartProgress(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UIProgressBar> responder)
    { 
        RespondData(m_HeartProgress_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_lock(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    { 
        RespondData(m_lock_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_new(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    { 
        RespondData(m_new_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_bg(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    { 
        RespondData(m_bg_PATH, interestDataMdl, interestDataField, responder); 
    }

	#endregion

	const string PrefabPath = "Prefab/UI/TemplateUI/GALUI/TemplateFavorFunItem";

	/// <summary>
	/// Both arguments default to null, yet OnSafeStart and PlayCutscene read them without checks,
	/// so callers must supply both.
	/// </summary>
	public static TemplateFavorFunItem Create(FavorData.FavorHeroData favorHero = null,  FavorData.IDateReplable replay = null)
	{
	    var go = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject instance = Object.Instantiate(go) as GameObject;
	    var script = instance.GetComponent<TemplateFavorFunItem>();
	    if (script == null) script = instance.AddComponent<TemplateFavorFunItem>();
        script.m_StoryReplay = replay;
        script.m_favorHero = favorHero;

        return script;
	}

	#region constructor
	/// <summary>
	/// Fixes the template's UI depth layer at construction.
	/// </summary>
	public TemplateFavorFunItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	#endregion

    FavorData.FavorHeroData m_favorHero;
    FavorData.IDateReplable m_StoryReplay;
    bool isTrigger;


    protected override void OnSafeStart() {

	    // The lock marker is visible only while the replay is locked.
	    m_lock.gameObject.SetActive(!m_StoryReplay.IsUnlock);

        m_SprHeadIcon.spriteName = m_favorHero.HeadIcon;
        m_LabTitle.text = m_StoryReplay.Title;
        // Each heart adds heartFact, 0.125, to the bar value: 4 hearts give 0.5 and 8 hearts fill
        // the bar.
        m_HeartProgress.value = heartFact * m_StoryReplay.HeartCount;

        // The same locked flag greys the head icon, the heart bar sprite, the title background and
        // the background.
        bool isLock = !m_StoryReplay.IsUnlock;
        m_SprHeadIcon.Gray = isLock;
        m_HeartProgress.GetComponent<UISprite>().Gray = isLock;
        m_titleBg.Gray = isLock;
        m_bg.Gray = isLock;

        // The whole item is the click target; a click on a locked item does nothing.
        RespondButtonClick(gameObject, delegate {
            
            if (m_StoryReplay.IsUnlock) {
                // With an unlock event, the New marker is hidden, PlayCutscene runs and the four
                // widgets are set to not grey.
                if (m_StoryReplay.HasUnlockEvent) {

                    m_new.gameObject.SetActive(false);

                    PlayCutscene();
                    m_SprHeadIcon.Gray = m_bg.Gray = m_titleBg.Gray = m_HeartProgress.GetComponent<UISprite>().Gray = false;
                }
                else {
                    // Without an unlock event, the cutscene plays with no completion callback and
                    // no battle step.
                    Globals.Instance.m_cutSceneMgr.PlayCutScene(m_StoryReplay.CutSceneId, null);
                }
                               
            }
            
        });
        
    }

    /// <summary>
    /// Fraction of the heart bar per heart. Field initializers run at construction, so the value is
    /// set before OnSafeStart uses it.
    /// </summary>
    private float heartFact = .125f;

    public void PlayCutscene() {

        // The flag is copied into a local, so the completion callback uses the value from the time
        // of the call. From the click handler, this method is reached only when HasUnlockEvent is
        // true.
        bool needBattle = m_StoryReplay.HasUnlockEvent;
        // A CutSceneId of 0 skips PlayCutScene: the battle step runs at once, and with no unlock
        // event nothing happens.
        if (m_StoryReplay.CutSceneId == 0) {
            if (needBattle) {

                BattleEnterInfo bInfo;
                // Battle entries are keyed by UnlockEventID plus 1000, so event 5 reads key 1005.
                // If no entry exists, TryGetValue leaves bInfo null and nothing further happens.
                StaticData.ms_dicEnterInfo.TryGetValue(m_StoryReplay.UnlockEventID + 1000, out bInfo);
                if (bInfo != null){
                    BattleInfo pBattleInfo;
                    StaticData.ms_battleConfigListDic.TryGetValue(bInfo.nID, out pBattleInfo);
                    // An nPresetDeck of 0 opens TemplateGroupChooseWindow in PVE_READY mode with
                    // the entry's pre-story ID and battle ID; any other value sends CS_ReqPVE for
                    // that battle at once.
                    if (pBattleInfo.nPresetDeck == 0)
                    {
                        TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVE_READY, null, bInfo.nPreStroyID, bInfo.nID);
                    }
                    else
                    {
                        Singleton<NetSender>.Instance.CS_ReqPVE(-1, bInfo.nID, 0);
                    }
                }
                               
            } 
        }
        else {
            // When CutSceneId is non-zero, the same battle step runs inside the callback passed to
            // PlayCutScene instead of immediately.
            Globals.Instance.m_cutSceneMgr.PlayCutScene(m_StoryReplay.CutSceneId, delegate {
                if (needBattle) {

                    BattleEnterInfo bInfo;
                    StaticData.ms_dicEnterInfo.TryGetValue(m_StoryReplay.UnlockEventID + 1000, out bInfo);

                    if (bInfo!=null)
                    {
                        BattleInfo pBattleInfo;
                        StaticData.ms_battleConfigListDic.TryGetValue(bInfo.nID, out pBattleInfo);
                        if (pBattleInfo.nPresetDeck == 0)
                        {
                            TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVE_READY, null, bInfo.nPreStroyID, bInfo.nID);
                        }
                        else
                        {

                            Singleton<NetSender>.Instance.CS_ReqPVE(-1, bInfo.nID, 0);

                        }

                    }                    

                }

            });
        }

    }
}
