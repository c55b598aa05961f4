/*
 * A guild chat entry that posts a challenge and shows the poster's rank. The uid binding picks the
 * buttons: the poster sees Cancel and a note, everyone else sees Battle. Battle opens the group
 * choose window in GUILD_PVP mode, then sends the chosen group id with the poster's uid as a
 * challenge. The stair binding looks up a StairInfo from the stair config list and uses it to set
 * the avatar frame, the level sprite or the score label. Fixed button texts are set from message
 * ids after the bindings are registered.
 */
using TCG;
using UnityEngine;


public class TemplateGuildChatVSItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatVSItem";

    [InjectData]
    GuildInteractiveData interactiveData;

    public TemplateGuildChatVSItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {

        RespondButtonClick("BattleButton", (go) =>
        {
            // The chosen group id arrives in this callback, and only then is the challenge request
            // sent.
            TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.GUILD_PVP, (groupCardId) =>
            {
                // The challenge goes to the poster's uid, and the reply callback does nothing.
                Singleton<NetSender>.Instance.C2S_GUILD_CHALLENGE(groupCardId,interactiveData.uid.Value, (err) =>
                {
                });
            }, -1, -1);
        });
        RespondButtonClick("CancelButton", (go) =>
        {
            // The cancel request carries no target and no reply handler.
            Singleton<NetSender>.Instance.C2S_GUILD_CANCEL_CHALLENGE(null);
        });
        RespondData<UILabel>("TitleText", interactiveData, interactiveData.username.Name,
              (args) =>
              {
                  args.target.text = string.Format(MessageManager.Instance.GetMessageInfo(820) , args.updateData.Value); 
              });
        RespondData<UILabel>("VSWord/Text", interactiveData, interactiveData.chat.Name,
             (args) =>
             {
                 args.target.text = args.updateData.Value as string;
             });
        RespondData(interactiveData, interactiveData.uid.Name,
            (args) =>
            {
                // The entry counts as the viewer's own post when the poster uid equals the
                // logged-in user id, so Battle and Cancel are never both visible.
                bool self = interactiveData.uid.Value == Globals.Instance.m_userData.m_nUserID;
                MGUtility.GetObj(gameObject, "BattleButton").SetActive(!self);
                MGUtility.GetObj(gameObject, "CancelButton").SetActive(self);
                MGUtility.GetObj(gameObject, "Label").SetActive(self);
            });
        // The handler reruns when stair changes, but it also reads stairScore, which decides which
        // branch runs.
        RespondData(interactiveData, interactiveData.stair.Name,
            (args) =>
            {
                var list = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);
                StairInfo info = null;
                UILabel stairScore = MGUtility.GetCompt<UILabel>(gameObject, "AvatarImage/StairScore");

                // A positive score selects the config with ID 0 and shows the number. Otherwise
                // the config whose ID equals stair is used and the score label is hidden. Example:
                // stair 3 with stairScore 0 uses config 3, and the Level sprite is named after its
                // RankNum.
                if(interactiveData.stairScore.Value>0)
                {
                    info = list.Find(_info => _info.ID == 0);
                    stairScore.gameObject.SetActive(true);
                    stairScore.text = interactiveData.stairScore.Value.ToString();
                }
                else
                {
                    info = list.Find(_info => _info.ID == interactiveData.stair.Value);
                    stairScore.gameObject.SetActive(false);
                }
                // When no config matches, neither sprite is touched.
                if (info!=null)
                {
                    UISprite bgSpr = MGUtility.GetCompt<UISprite>(gameObject, "AvatarImage");
                    if (bgSpr != null)
                    {
                        bgSpr.spriteName = info.StairRank;
                    }
                    UISprite stairSpr = MGUtility.GetCompt<UISprite>(gameObject, "AvatarImage/Level");
                    if (stairSpr!=null)
                    {
                        // In score mode the numeric level sprite is hidden, because the score
                        // label shows the rank instead.
                        if (interactiveData.stairScore.Value > 0)
                        {
                            stairSpr.gameObject.SetActive(false);
                        }
                        else
                        {
                            stairSpr.spriteName = info.RankNum.ToString();
                        }
                    }
                }
                   
            });


        MGUtility.GetCompt<UILabel>(gameObject, "Label").text = MessageManager.Instance.GetMessageInfo(2952);
        MGUtility.GetCompt<UILabel>(gameObject, "CancelButton/Label").text = MessageManager.Instance.GetMessageInfo(2953);
        MGUtility.GetCompt<UILabel>(gameObject, "BattleButton/Label2").text = MessageManager.Instance.GetMessageInfo(2963);
        MGUtility.GetCompt<UILabel>(gameObject, "BattleButton/Label").text = MessageManager.Instance.GetMessageInfo(2962);

    }
}
