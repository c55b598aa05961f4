/*
 * Shows the incoming card next to the owned card it replaces, driven by an injected replacement
 * data object. OnSafeStart registers handlers that run when either card id becomes positive: each
 * hides the OK button, clears that side's grid and adds one card. Card textures are rendered
 * asynchronously and cached per id. Once two textures have arrived, a coroutine shows both grids
 * and brings back the OK button. OnSafeDestroy releases every cached texture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TemplateNewCardReplace : TemplateBase
{

	public const string RES_PATH = "Prefab/UI/TemplateUI/NewCardAutoReplace/TemplateNewCardReplace";
	[TCG.InjectData] private TCG.NewCardReplaceData data;

	private TemplateCardView cardView;
	private int createTexCount = 0;

	public TemplateNewCardReplace () : base(UIDefine.UI_DEPTH.TEMPLATE)
	{

	}

	protected override void OnSafeStart ()
	{

		// Advances the main tutorial with id 62 while the player still has that tutorial.
		if (Singleton<TeachManager>.Instance.IsHaveTeach (TeachManager.TEACH_TYPE.MAIN_TEACH)) {
			EventManager.SendEvent (GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, 
                                    new object[] {
				TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI
				 , 62  // id
			});
		}


		//按钮回调
		RespondButtonClick ("MainWidget/OkBtn", (GameObject go) => { 
			// The popup closes only when Replace returns false; when it returns true, the popup
			// stays open.
			if (!data.Replace ()) {
				Singleton<UIManager>.Instance.Popdown (gameObject);
			}
		});

		RespondData (data, data.replaceCardID.Name, delegate(TCG.ViewHandlerArgs<Component> go) { 
			if (data.replaceCardID.Value > 0) {
				MGUtility.GetObj (gameObject, "MainWidget/OkBtn").SetActive (false);
				RemoveGridChild (MGUtility.GetCompt<UIGrid> (gameObject, "MainWidget/ReplaceGrid1"));
				SetGridCard (MGUtility.GetCompt<UIGrid> (gameObject, "MainWidget/ReplaceGrid1"), data.replaceCardID.Value, data.beReplaceCardNum.Value);
			}
		});
		//已有该卡片
		RespondData (data, data.beReplaceCardID.Name, delegate(TCG.ViewHandlerArgs<Component> go) { 
			if (data.beReplaceCardID.Value > 0) {
				MGUtility.GetObj (gameObject, "MainWidget/OkBtn").SetActive (false);
				RemoveGridChild (MGUtility.GetCompt<UIGrid> (gameObject, "MainWidget/ReplaceGrid2"));
				SetGridCard (MGUtility.GetCompt<UIGrid> (gameObject, "MainWidget/ReplaceGrid2"), data.beReplaceCardID.Value, data.beReplaceCardNum.Value);
			}
		});

		//标题
		MGUtility.GetCompt<UILabel> (gameObject, "MainWidget/FrameWidget/Title").text = MessageManager.Instance.GetMessageInfo (2923);
		//描述
		MGUtility.GetCompt<UILabel> (gameObject, "MainWidget/FrameWidget/Label").text = MessageManager.Instance.GetMessageInfo (2924);
		//按钮文字
		MGUtility.GetCompt<UILabel> (gameObject, "MainWidget/OkBtn/Lab").text = MessageManager.Instance.GetMessageInfo (604);

	}
	
	protected override void OnSafeDestroy ()
	{
		// Returns every cached card texture to Prerender, then asks Unity to unload assets that
		// are no longer referenced.
		foreach (KeyValuePair<int,Texture> item in rebackTextureDict)
		{
			Prerender.ReleaseTexture(item.Value);
		}
		rebackTextureDict.Clear();
		Resources.UnloadUnusedAssets();
	}

	//按下显示卡片
	private void OnPressLookCard (GameObject obj, bool state)
	{
		// The guard keeps a second press from stacking another view. Release destroys the view and
		// clears the field for the next press.
		if (state) {
			if (cardView != null)
				return;
			GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject> ("Prefab/UI/TemplateUI/ShopUI/CardView");
			GameObject obj1 = NGUITools.AddChild (gameObject, prefab);
			cardView = obj1.GetComponent<TemplateCardView> ();
			BaseArrayCard arrayCard = obj.GetComponent<BaseArrayCard> ();
			cardView.DisplayCard (arrayCard.GetCardid ());
		} else {
			Destroy (cardView.gameObject);
			cardView = null;
		}
	}

	//设置card，每次只设置一张卡片
	private void SetGridCard (UIGrid grid, int nCardID, int nNum)
	{
		GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject> ("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
		GameObject obj = Instantiate (prefab) as GameObject;
		// The card stays inactive, with its overlays hidden, until StartShowGrid enables it after
		// the textures are ready.
		obj.SetActive (false);
		UIEventListener.Get (obj).onPress = OnPressLookCard;		
		MGUtility.GetObj (obj, "NoCardImage").SetActive (false);
		MGUtility.GetObj (obj, "CantuseImage").SetActive (false);
		MGUtility.GetObj (obj, "NewTips").SetActive (false);
		MGUtility.GetObj (obj, "BuildCardSlider").SetActive (false);
		BaseArrayCard bAC = obj.GetComponent<BaseArrayCard> ();
		bAC.SetCardid (nCardID);
		MGUtility.GetObj (obj, "CardNumImage").SetActive (false);
		CreateCardTex (obj, nCardID, CreateCardTexOver);
		grid.AddChild (obj.transform);
	}

	Dictionary<int, Texture> rebackTextureDict = new Dictionary<int, Texture>();
	private void CreateCardTex (GameObject obj, int nCardID, System.Action<GameObject, Texture> callback = null)
	{
		// A cached texture is handed back at once. Otherwise a 512 render is requested. If another
		// request for the same id finished first, this copy is released and the cached one is
		// used, so the dictionary holds one texture per id for OnSafeDestroy to free.
		if (rebackTextureDict.ContainsKey(nCardID))
		{
			callback(obj, rebackTextureDict[nCardID]);
		}
		else
		{
			Prerender.CreateCardTex(nCardID, 512, (Texture tex) =>
			{
				if(!rebackTextureDict.ContainsKey(nCardID))
				{
					rebackTextureDict[nCardID] =  tex;
				}
				else
				{
					Prerender.ReleaseTexture(tex);
				}
				callback(obj,rebackTextureDict[nCardID]);
			});
		}
	}

	//回调函数
	private void CreateCardTexOver (GameObject obj, Texture tex)
	{
		((obj.transform.FindChild ("Texture0")).GetComponent ("UITexture") as UITexture).mainTexture = tex;
		((obj.transform.FindChild ("Texture0")).GetComponent ("UITexture") as UITexture).MakePixelPerfect ();
		((obj.transform.FindChild ("Texture0")).GetComponent ("UITexture") as UITexture).Gray = false;
		createTexCount++;
		// Counts finished textures across both grids. The first completion makes 1; the second
		// makes 2, which resets the count and starts the reveal. A cached texture counts
		// immediately.
		if (createTexCount >= 2) {
			createTexCount = 0;
			StartCoroutine (StartShowGrid ());
		}
	}
	 
	//开始显示grid，双方卡片都创建完成之后执行
	private IEnumerator StartShowGrid ()
	{
		// Waits one frame, then shows both grids' cards at 0.8 scale and re-enables the OK button
		// that the data handlers hid.
		yield return null;
		UIGrid grid1 = MGUtility.GetCompt<UIGrid> (gameObject, "MainWidget/ReplaceGrid1");
		if (grid1 != null) {
			ShowGridCard (grid1);
		}

		UIGrid grid2 = MGUtility.GetCompt<UIGrid> (gameObject, "MainWidget/ReplaceGrid2");
		if (grid2 != null) {
			ShowGridCard (grid2);
		}
		MGUtility.GetObj (gameObject, "MainWidget/OkBtn").SetActive (true);
	}

	//显示grid
	private void ShowGridCard(UIGrid grid)
	{
		foreach (Transform child in grid.GetChildList())
		{
			child.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			child.gameObject.SetActive(true);
		}
	}
	//移除grid的所有子节点
	private void RemoveGridChild(UIGrid grid)
	{
		// DestroyImmediate removes the child now, so childCount shrinks on each pass. A deferred
		// Destroy would leave the count unchanged and the loop would not end.
		while (grid.transform.childCount > 0)
		{
			DestroyImmediate(grid.transform.GetChild(0).gameObject);
		}
	}
}
