/*
 * Shows a seven-day login reward panel backed by the global SevenBagMgr. OnSafeStart binds the
 * reward grid and the OK label to that manager's data, so they redraw when it updates. Both the OK
 * button and the backdrop claim any pending reward before the panel is destroyed.
 */
using UnityEngine;
using TCG;



public class TemplateSevenReward : TemplateBase
{	
	public const string RewardPath = "Prefab/UI/TemplateUI/MonthSign/TemplateBag";

	private static ViewHandlerDelegate<UILabel> biz;

    private SevenBagMgr bagmgr = new SevenBagMgr();

	public TemplateSevenReward() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	protected override void OnSafeStart()
	{
        // Replaces the field's initial instance with the shared manager, so the bindings and the
        // button checks watch the same data.
        bagmgr = Globals.Instance.m_SevenBagMgr;

		RespondData<Transform>("MainWidget/RewardGrid", bagmgr._curbag, "nId",
		                       args => 
		                       {
			// Slots are 1-based child names "1" to "7" that match the _seveninfos keys. With ten
			// entries, only slots 1 through 7 are filled.
			for (int i = 1; i < bagmgr._seveninfos.Keys.Count +1; i++)
			{
				if(i > 7)
				{
					break;
				}
				GameObject prefab = UIManager.Instance.Popup(RewardPath);
				UIManager.Instance.Attach(args.target.FindChild(i.ToString()).gameObject, prefab);
				TemplateBag tb = prefab.GetComponent<TemplateBag>();
				tb.SetInfo(bagmgr._seveninfos[i]);
			}
		});



		// The OK label switches between two messages, depending on whether an unclaimed reward
		// exists.
		RespondData<UILabel>("MainWidget/OKBtn/Label", bagmgr, "isHaveNew", 
		                     args => {
			if((bool)args.updateData.Value)
			{
                args.target.text = MessageManager.Instance.GetMessageInfo(1901,new string[0]);
			}
			else
			{
                args.target.text = MessageManager.Instance.GetMessageInfo(604,new string[0]);
			}
		});
		// If a reward is pending, OK requests it from the server before closing. Tapping the
		// backdrop does the same.
		RespondButtonClick("MainWidget/OKBtn", (go) => 
		{
			if(Globals.Instance.m_SevenBagMgr.isHaveNew.Value)
			{
				NetSender.Instance.C2S_GET_SEVEN_LOGIN_REWARD();
			}
			DestroyImmediate(gameObject);
		});

		RespondButtonClick("MainWidget/FramWidget/BlackBG", (go) => 
            {
				if(Globals.Instance.m_SevenBagMgr.isHaveNew.Value)
				{
					NetSender.Instance.C2S_GET_SEVEN_LOGIN_REWARD();
				}
				DestroyImmediate(gameObject);
			});

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label1").text = MessageManager.Instance.GetMessageInfo(4025,new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label2").text = MessageManager.Instance.GetMessageInfo(4027, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label3").text = MessageManager.Instance.GetMessageInfo(4032, new string[0]);
	}
    protected override void OnSafeDestroy()
    {
    }
}
