/*
 * Shows the level-up reward panel. It lists a LevelRewardModule's reward items in a grid, handles
 * the claim button, and binds the button and icon state to the module's CanRetrive and HasRetrive
 * values. OnSafeStart calls CheckAwardable first, so Awardable is refreshed before anything reads
 * it. Create opens the panel as a popup through UIManager, passing the given module, and returns
 * the panel's component.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;

public class TemplateLvReward : TemplateBase {
	private const string TemplateRewardUIPrefabPath = "Prefab/UI/TemplateUI/MailUI/TemplateMailRewardUI";
    private const string RewardItemPrefab =
		                    "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";
    /// <summary>
    /// Must be set before OnSafeStart runs, since that method dereferences it on its first line.
    /// </summary>
    private LevelRewardModule m_levelRewardModule;
    public TemplateLvReward(): base(UIDefine.UI_DEPTH.TEMPLATE)
	{

	}

    public static TemplateLvReward Create(IDataModule module)
	{
        GameObject lvRewardPrefab =
			  Singleton<GameDataManager>.Instance.LoadObject
            <GameObject>("Prefab/UI/TemplateUI/MonthSign/TemplateLvReward");
        GameObject lvObj = Singleton<UIManager>.Instance.
            Popup("Prefab/UI/TemplateUI/MonthSign/TemplateLvReward",
                  module);
        return lvObj.GetComponent<TemplateLvReward>();
    }

    protected override void OnSafeStart()
    {
        m_levelRewardModule.CheckAwardable();
        UILabel title = MGUtility.GetCompt<UILabel>(
			    gameObject, "Title/Label");
        // Message 1903 is a format string whose {0} receives the module's level.
        title.text = string.Format(
		        MessageManager.Instance.GetMessageInfo(1903),
		        m_levelRewardModule.Level);

		UIGrid rewardContent = MGUtility.GetCompt<UIGrid>(
			     gameObject, "Grid");
		// Each pair maps an item id to a count. The key builds the RewardItemData and the value
		// goes in as the third SetRewardAtt argument, so pair (5, 3) yields an item for id 5 with
		// 3.
		foreach(KeyValuePair<int, int> rewardItemPair
		        in m_levelRewardModule.Rewards )
        {
			GameObject rewardPrefabItem = Singleton<GameDataManager>.Instance
			           .LoadObject<GameObject>(RewardItemPrefab);
	        GameObject rewardItemObj =  Object.Instantiate(rewardPrefabItem)
		           as GameObject;
			TemplateRewardItem reward = rewardItemObj
		           		.GetComponent<TemplateRewardItem>();
			reward.SetRewardAtt(
						new RewardItemData(rewardItemPair.Key),
				        true,
				        rewardItemPair.Value
				        );

            // Each item is parented to the grid before its scale (0.8) and position are set, and
            // its name label is hidden. A single Reposition after the loop lays all items out.
            rewardContent.AddChild(reward.transform);
            reward.transform.localScale = Vector3.one*0.8f;
            reward.transform.localPosition = Vector3.zero;
            MGUtility.GetObj(reward.gameObject, "MainWidget/NameLab")
				     .SetActive(false);
        }
        rewardContent.Reposition();


        RespondButtonClick("getReward",
			               (GameObject btn)=>
							{
								// A click on a reward not reached or already taken does nothing; the popup only
								// shows when the server reports error code 0.
								if(m_levelRewardModule.Awardable)
								   Globals.Instance.m_AdvanceRewardMgr
		                              .GetLevelReward(
								                (int errorCode)=>
								              {
									              // Non-zero error codes are dropped. On success, the
									              // popup receives an empty title, false, and the
									              // module's whole reward dictionary.
									              if(errorCode == 0)
									              { // 成功领取
										              Singleton<UIManager>
										                       .Instance
								                               .AddPopupWindowData(
						                              UIDefine.POPUPWINDOW_TYPE
													   .REWARD_UI,
						                              new object[] 
									                        {   string.Empty,
							                                      false,
						                                m_levelRewardModule
									                               .Rewards }
								                                  );
									             }
											  }
											   );
								return;

			               	}
		        );

        RespondData<UISprite>("getReward", m_levelRewardModule, "CanRetrive",
                  (ViewHandlerArgs<UISprite> args) =>
                  {
                      // Reads CanRetrive from the module rather than from args. The button is
                      // clickable and drawn in colour only while CanRetrive is true.
                      bool open = m_levelRewardModule.CanRetrive.Value;
                      args.target.collider.enabled = open;
                      args.target.Gray = !open;
                  });

        RespondData<UIGrid>("Grid", m_levelRewardModule, "HasRetrive",
                  (ViewHandlerArgs<UIGrid> args) =>
                  {                      
                      // The label is reset to message 1901 first, and stays that way with icons
                      // untouched when CanRetrive is false. Otherwise every reward icon is greyed
                      // when HasRetrive is true, and the label switches to 1902.
                      UILabel bt = MGUtility.GetCompt<UILabel>(
					                   this.gameObject, 
					                   "getReward/Label");
		            bt.text = MessageManager.Instance.GetMessageInfo(1901);
                      if(!m_levelRewardModule.CanRetrive.Value)
                          return;
						args.target.GetChildList()
						      .ForEach((Transform child)=>
						          {
										GameObject rewardIcon 
                                              = MGUtility.GetObj(
					                              child.gameObject,
					                              "MainWidget/RewardIcon");

										rewardIcon.GetComponent<UISprite>()
										          .Gray
						                          = (bool)args.updateData.Value;
										}
							            );

                      bt.text =(bool)args.updateData.Value
                               ? MessageManager.Instance.GetMessageInfo(1902)
                               : MessageManager.Instance.GetMessageInfo(1901);
                  });

    }
}
