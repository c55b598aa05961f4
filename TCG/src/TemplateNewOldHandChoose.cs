/*
 * Pop-up that asks whether the player is new or experienced and records the answer through
 * TeachManager.SetNewOldPlayer. OnSafeStart fills every label from message IDs, hides CheckWidget
 * and wires four buttons. The new-player button records true and destroys the pop-up, while the
 * experienced-player button swaps MainWidget for CheckWidget. On that second page YesBtn records
 * false and NoSkipdBtn records true, and each then destroys the pop-up. So false is recorded only
 * after the experienced choice and its confirmation.
 */
using UnityEngine;

/// <summary>
/// 新手帮助弹框
/// </summary>
public class TemplateNewOldHandChoose : TemplateBase
{
    /// <summary>
    /// Public prefab path, which nothing in this class reads.
    /// </summary>
    public const string RES_PATH = "Prefab/UI/TemplateUI/TemplateNewOldHandChoose";


    public TemplateNewOldHandChoose() : base(UIDefine.UI_DEPTH.TEMPLATE) { }
    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TitleLabel").text = MessageManager.Instance.GetMessageInfo(2998);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/NewHandBtn/Label").text = MessageManager.Instance.GetMessageInfo(2999);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/OldHandBtn/Label").text = MessageManager.Instance.GetMessageInfo(3000);
        MGUtility.GetCompt<UILabel>(gameObject, "CheckWidget/TitleLabel").text = MessageManager.Instance.GetMessageInfo(2998);
        MGUtility.GetCompt<UILabel>(gameObject, "CheckWidget/LabelDes").text = MessageManager.Instance.GetMessageInfo(3001);
        MGUtility.GetCompt<UILabel>(gameObject, "CheckWidget/Label1").text = MessageManager.Instance.GetMessageInfo(3002);
        MGUtility.GetCompt<UILabel>(gameObject, "CheckWidget/Label2").text = MessageManager.Instance.GetMessageInfo(3003);
        MGUtility.GetCompt<UILabel>(gameObject, "CheckWidget/Label3").text = MessageManager.Instance.GetMessageInfo(3004);
        MGUtility.GetCompt<UILabel>(gameObject, "CheckWidget/NoSkipdBtn/Label").text = MessageManager.Instance.GetMessageInfo(3005);
        MGUtility.GetCompt<UILabel>(gameObject, "CheckWidget/YesBtn/Label").text = MessageManager.Instance.GetMessageInfo(3006);

        // Hidden so that only MainWidget shows until the experienced-player button is pressed.
        MGUtility.GetObj(gameObject, "CheckWidget").SetActive(false);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/NewHandBtn"), delegate(GameObject obj)
        {
            Singleton<TeachManager>.Instance.SetNewOldPlayer(true);
            Singleton<GameDataManager>.Instance.DestroyObject(gameObject);
        });
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/OldHandBtn"), delegate(GameObject obj)
        {
            MGUtility.GetObj(gameObject, "MainWidget").SetActive(false);
            MGUtility.GetObj(gameObject, "CheckWidget").SetActive(true);
        });
        RespondButtonClick(MGUtility.GetObj(gameObject, "CheckWidget/YesBtn"), delegate(GameObject obj)
        {
            Singleton<TeachManager>.Instance.SetNewOldPlayer(false);
            Singleton<GameDataManager>.Instance.DestroyObject(gameObject);
        });
        // Declining on the check page gives the same result as choosing new player.
        RespondButtonClick(MGUtility.GetObj(gameObject, "CheckWidget/NoSkipdBtn"), delegate(GameObject obj)
        {
            Singleton<TeachManager>.Instance.SetNewOldPlayer(true);
            Singleton<GameDataManager>.Instance.DestroyObject(gameObject);
        });
    }
}
