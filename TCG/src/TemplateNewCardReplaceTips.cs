/*
 * Prompt offering to auto-replace cards from the injected replacement data. It closes itself when
 * the replaceable list is null or empty. The close button stores a user flag before closing. The
 * auto-replace button opens the replacement window beside this prompt, calls Replace, then closes
 * the prompt.
 */
using UnityEngine;

public class TemplateNewCardReplaceTips : TemplateBase
{

	public const string RES_PATH = "Prefab/UI/TemplateUI/NewCardAutoReplace/TemplateNewCardReplaceTips";
	[TCG.InjectData] private TCG.NewCardReplaceData data;

	public TemplateNewCardReplaceTips () : base(UIDefine.UI_DEPTH.TEMPLATE)
	{

	}

	protected override void OnSafeStart ()
	{
		
		// Advances the main tutorial with id 61 while the player still has that tutorial.
		if (Singleton<TeachManager>.Instance.IsHaveTeach (TeachManager.TEACH_TYPE.MAIN_TEACH)) {
			EventManager.SendEvent (GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, 
                                    new object[] {
				TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI
				 , 61 // id
			});
		}
		
		//可替换卡列表
		RespondData (data, data.replaceCardList.Name, delegate(TCG.ViewHandlerArgs<Component> go) { 
			if (data.replaceCardList.Value == null || data.replaceCardList.Value.Count == 0) {
				Singleton<UIManager>.Instance.Popdown (gameObject);
			} 
		});

		//按钮回调
		RespondButtonClick ("MainWidget/CloseBtn", (GameObject go) => { 
			// Records "1" under the CLOSE_CARD_REPLACE key before popping the prompt down.
			Globals.Instance.m_userData.SetCommonPair (UserData.COMMON_PAIR_KEY.CLOSE_CARD_REPLACE, "1", true);
			Singleton<UIManager>.Instance.Popdown (gameObject);
		});


		RespondButtonClick ("MainWidget/AutoReplaceBtn", (GameObject go) => { 

			GameObject autoReplacePop = Singleton<UIManager>.Instance.Popup (TemplateNewCardReplace.RES_PATH);
			// Replace runs only when the replacement window was created and attached to this
			// prompt's parent. The prompt closes either way.
			if (autoReplacePop != null) {
				Singleton<UIManager>.Instance.Attach (gameObject.transform.parent.gameObject, autoReplacePop);
				data.Replace ();
			}
			Singleton<UIManager>.Instance.Popdown (gameObject);
		});

		//标题
		MGUtility.GetCompt<UILabel> (gameObject, "MainWidget/FrameWidget/Title").text = MessageManager.Instance.GetMessageInfo (2957);
		MGUtility.GetCompt<UILabel> (gameObject, "MainWidget/AutoReplaceBtn/Lab").text = MessageManager.Instance.GetMessageInfo (2958);
		MGUtility.GetCompt<UILabel> (gameObject, "MainWidget/CloseBtn/Lab").text = MessageManager.Instance.GetMessageInfo (2959);



	}
}
