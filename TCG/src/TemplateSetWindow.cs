/*
 * Builds an options panel with three views switched through a SimpleStateControl: the menu list,
 * the audio sliders and the game settings list. OnSafeAwake wires every button and slider, hides
 * buttons that do not apply, and loads the stored volumes into the sliders. OnSafeStart then fills
 * the labels with localized text. Slider changes go straight back to PlayerPrefsManager through
 * BGMSettingValue and SFXSettingValue, which read the live slider each time instead of caching a
 * value. Other buttons switch the view, open another window and close this one, or hand off to the
 * global logout, quit or battle-surrender calls.
 */
using UnityEngine;
 
 	public class TemplateSetWindow : TemplateBase
	{
		/// <summary>
		/// Resource path of the language selection prefab that LanguageSelect instantiates.
		/// </summary>
		private const string Language_WINDOW_PATH = "Prefab/UI/TemplateUI/TemplateLanguage";
	
	    /// <summary>
	    /// State names understood by stateCtrl: the Setting button opens STA_GameSETTING, the audio
	    /// button inside it opens STA_SETTING, and OK returns to STA_MENU.
	    /// </summary>
	    private const string STA_MENU = "menu";
	    private const string STA_SETTING = "setting";
	    private const string STA_GameSETTING = "gameSetting";
		private SimpleStateControl stateCtrl;
		/// <summary>
		/// Private constructor that places this panel at the OPTION UI depth.
		/// </summary>
		private TemplateSetWindow() : base(UIDefine.UI_DEPTH.OPTION)
		{
		}

		protected override void OnSafeAwake()
		{
			this.stateCtrl = this.GetComponent<SimpleStateControl>();
			GameObject surrender = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/SurrenderButton");
			GameObject setting = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/SettingButton");
			GameObject logOut = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/LogoutButton");
			GameObject bindAccountBtn = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/BindAccountButton");
			GameObject bindMobileBtn = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/BindMobileButton");
			GameObject exit = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/ExitButton");
			GameObject LanguageBtn = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/LanguageButton");

			UISlider BGMSlider = MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Setting/LongMusicSlider");
			UISlider SFXSlider = MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Setting/ShortMusicSlider");
			// onChange and onDragFinished both call the same save handlers, so a volume is stored
			// while dragging and again when the drag ends.
			EventDelegate.Add(BGMSlider.onChange, OnChangeBGM);
			EventDelegate.Add(SFXSlider.onChange, OnChangeSFX);
			BGMSlider.onDragFinished = OnChangeBGM;
			SFXSlider.onDragFinished = OnChangeSFX;

			// Tapping the dark backdrop does the same as the back button.
			this.RespondButtonClick("MainWiget/BlackBG", this.OnCloseClick);
			this.RespondButtonClick("MainWiget/BackBtn", this.OnCloseClick);
			this.RespondButtonClick("MainWiget/Setting/OKBtn", (obj) => this.stateCtrl.CurrentState = TemplateSetWindow.STA_MENU);
			this.RespondButtonClick(LanguageBtn, LanguageSelect);
			this.RespondButtonClick("MainWiget/GameSetting/Grid/AudioSettingButton", (obj) => this.stateCtrl.CurrentState = TemplateSetWindow.STA_SETTING);
			// Hero settings replace this window. Unity defers Destroy to the end of the frame, so
			// the rest of this handler still runs, and the new TemplateSetHomeHero is parented
			// under "/UI Root" with its scale and position reset.
			this.RespondButtonClick("MainWiget/GameSetting/Grid/HeroSettingButton", (obj) => 
			                        {
				Destroy(gameObject);
				TemplateSetHomeHero hero = TemplateSetHomeHero.Create();
				hero.transform.parent = GameObject.Find("/UI Root").transform;
				hero.transform.localScale = Vector3.one;
				hero.transform.localPosition = Vector3.zero;
			});
			
			// The restore-purchase entry is hidden unconditionally.
			GameObject purchaseBtn = MGUtility.GetObj(gameObject, "MainWiget/GameSetting/Grid/RestorePurchaseButton");
			purchaseBtn.SetActive(false);
			
			this.RespondButtonClick(setting, (obj) => this.stateCtrl.CurrentState = TemplateSetWindow.STA_GameSETTING);
			this.RespondButtonClick(surrender, this.Surrender);
			this.RespondButtonClick(exit, this.ExitGame);
			this.RespondButtonClick(logOut, this.Logout);
			this.RespondButtonClick(bindAccountBtn, this.BindAccount);
			this.RespondButtonClick(bindMobileBtn, this.BindMobile);

			// Surrender is shown only when the game status is battle and Exit only when it is not,
			// so exactly one of the two is visible.
			bool isBattle = (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE);
			
			surrender.SetActive(isBattle);
			exit.SetActive(!isBattle);
			
			// These entries stay hidden, although their click handlers are registered above.
			bindAccountBtn.SetActive(false);
			bindMobileBtn.SetActive(false);
			LanguageBtn.SetActive(false);
			
			
			// The grid is laid out again after the buttons are toggled, so hidden entries leave no
			// gaps.
			MGUtility.GetCompt<UIGrid>(gameObject, "MainWiget/Menu/Grid").Reposition();
			// The stored volumes are written into the sliders after the change handlers are
			// attached, so any change notification from this write runs through OnChangeBGM and
			// OnChangeSFX.
			this.BGMSettingValue = Singleton<PlayerPrefsManager>.Instance.GetBGMVolume();
			this.SFXSettingValue = Singleton<PlayerPrefsManager>.Instance.GetSFXVolume();
		}
		
		protected override void OnSafeStart()
		{			
			// Each label text comes from MessageManager by numeric message id, with no format
			// arguments.
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/TitleFram/Label").text = MessageManager.Instance.GetMessageInfo(2800, new string[0]);
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/SettingButton/Label").text = MessageManager.Instance.GetMessageInfo(2801, new string[0]);
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/LogoutButton/Label").text = MessageManager.Instance.GetMessageInfo(2802, new string[0]);
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/BindMobileButton/Label").text = MessageManager.Instance.GetMessageInfo(2803, new string[0]);
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/ExitButton/Label").text = MessageManager.Instance.GetMessageInfo(2804, new string[0]);
			
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/BindAccountButton/Label").text = MessageManager.Instance.GetMessageInfo(2930, new string[0]);
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/LanguageButton/Label").text = MessageManager.Instance.GetMessageInfo(2967, new string[0]);			
			
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/GameSetting/Grid/AudioSettingButton/Label").text = MessageManager.Instance.GetMessageInfo(2805, new string[0]);
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/GameSetting/Grid/HeroSettingButton/Label").text = MessageManager.Instance.GetMessageInfo(2806, new string[0]);
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Setting/LongMusicSlider/BGMLab").text = MessageManager.Instance.GetMessageInfo(2807, new string[0]);
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Setting/ShortMusicSlider/EffectLab").text = MessageManager.Instance.GetMessageInfo(2808, new string[0]);
			
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Setting/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(2306, new string[0]);
			MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/SurrenderButton/Label").text = MessageManager.Instance.GetMessageInfo(2910, new string[0]);
		}
        
		/// <summary>
		/// Opens the login/register window in its "bindmobile" state, parented to this panel. When
		/// that window finishes its action, the callback pops this panel down as well. BindAccount
		/// does the same with "bindaccount".
		/// </summary>
		private void BindMobile(GameObject go)
		{
			TemplateLoginAndRegister.InitArgs args = new TemplateLoginAndRegister.InitArgs();
			args.state = "bindmobile";
			args.OnCloseWithActionDone = () => UIManager.Instance.Popdown(this.gameObject);
			UIManager.Instance.Popup("Prefab/UI/TemplateUI/LoginUI/TemplateLoginAndRegister", this.gameObject, args);
		}
        
		private void BindAccount(GameObject go)
		{
			TemplateLoginAndRegister.InitArgs args = new TemplateLoginAndRegister.InitArgs();
			args.state = "bindaccount";
			args.OnCloseWithActionDone = () => UIManager.Instance.Popdown(this.gameObject);
			UIManager.Instance.Popup("Prefab/UI/TemplateUI/LoginUI/TemplateLoginAndRegister", this.gameObject, args);
		}
	
	
		/// <summary>
		/// Instantiates the language prefab and attaches it under "/UI Root" rather than under this
		/// panel, then pops this panel down.
		/// </summary>
		private void LanguageSelect(GameObject go)
		{
			GameObject obj = Object.Instantiate(GameDataManager.Instance.LoadObject<GameObject>(Language_WINDOW_PATH)) as GameObject;
			UIManager.Instance.Attach(GameObject.Find("/UI Root"), obj);
			UIManager.Instance.Popdown(gameObject);
		}
		private void Logout(GameObject go)
		{
            Globals.Instance.Logout(true);
		}
		/// <summary>
		/// Reports a battle loss to the server, then removes this panel at once with
		/// DestroyImmediate.
		/// </summary>
		private void Surrender(GameObject go)
		{
            NetSender.Instance.C2S_BATTLE_FAIL();
            DestroyImmediate(gameObject);
		}
		private void ExitGame(GameObject go)
		{
			Globals.Instance.Quit();
		}

		/// <summary>
		/// Saves the music volume and broadcasts it in a SOUND_FADING event, while OnChangeSFX
		/// below only saves.
		/// </summary>
		private void OnChangeBGM()
        {
            Singleton<PlayerPrefsManager>.Instance.SaveBGMVolume(BGMSettingValue);
            EventManager.SendEvent(GameEvent.EventType.SOUND_FADING, BGMSettingValue);
		}

		private void OnChangeSFX()
		{
            Singleton<PlayerPrefsManager>.Instance.SaveSFXVolume(SFXSettingValue);
		}

		/// <summary>
		/// Looks up the music slider by path on every access, so a read returns the slider's
		/// current value and a write moves the slider.
		/// </summary>
		private float BGMSettingValue
		{
			get {return MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Setting/LongMusicSlider").value;}
			set {MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Setting/LongMusicSlider").value = value;}
		}

		private float SFXSettingValue
		{
			get {return MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Setting/ShortMusicSlider").value;}
			set {MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Setting/ShortMusicSlider").value = value;}
		}
	}
