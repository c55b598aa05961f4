/*
 * Confirmation popup that fills its texts from message IDs when it starts and offers two buttons.
 * Cancel only closes it, while OK opens the PVE battle layout and then closes it.
 */
using UnityEngine;

public class TemplateToPVEGuide : TemplateBase
{
	public const string RES_PATH = "Prefab/UI/TemplateUI/TemplateToPVEGuide";
	public TemplateToPVEGuide()
		:base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	
	protected override void OnSafeStart()
	{
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Content").text
			= MessageManager.Instance.GetMessageInfo(906);
		
		RespondButtonClick("MainWidget/CancelBtn", go =>{
			UIManager.Instance.Popdown(gameObject);
		});
		
		RespondButtonClick("MainWidget/OKBtn", go =>{
			UIManager.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutBattlePVE, 0);
			UIManager.Instance.Popdown(gameObject);
		});
		
		InitLab();	
		
		
	}
	
	private void InitLab()
	{
		// The title gets a question mark and the second label gets an exclamation mark appended to
		// the looked-up text.
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Title").text = MessageManager.Instance.GetMessageInfo(2915) + "?";
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(2916) + "!";
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(2917);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/CancelBtn/Label").text = MessageManager.Instance.GetMessageInfo(2918);
		
	}
	
}
