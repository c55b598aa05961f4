/*
 * Shows the result of a guild challenge: win, lose or draw icons and two player names. Everything
 * is worked out from winner, uid and oppUid in the injected data. It is read directly in
 * OnSafeStart rather than bound with RespondData.
 */
using TCG;
using UnityEngine;

public class TemplateGuildChatVSResultItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatVSResultItem";

    [InjectData]
    GuildInteractiveData interactiveData;

    public TemplateGuildChatVSResultItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        // Win and Lose icons both show for a decided match; only DrawIcon shows on a draw.
        MGUtility.GetObj(gameObject, "WinIcon").SetActive(!isDraw);
        MGUtility.GetObj(gameObject, "LoseIcon").SetActive(!isDraw);
        MGUtility.GetObj(gameObject, "DrawIcon").SetActive(isDraw);

        MGUtility.GetCompt<UILabel>(gameObject, "WinnerNameText").text = winnerName;
        MGUtility.GetCompt<UILabel>(gameObject, "LoserNameText").text = loserName;
    }

    string winnerName
    {
        get
        {
            // On a draw the names keep their order: the poster as the first name and the opponent
            // as the second.
            if (isDraw)
            {
                return interactiveData.username.Value;
            }

            // A winner equal to oppUid means the opponent won; the only other non-draw case is
            // winner equal to uid.
            if(interactiveData.winner.Value == interactiveData.oppUid.Value)
            {
                return interactiveData.oppUsername.Value;
            }
          
            return interactiveData.username.Value;
        }
    }

    string loserName
    {
        get
        {
            if (isDraw)
            {
                return interactiveData.oppUsername.Value;
            }

            if (interactiveData.winner.Value == interactiveData.oppUid.Value)
            {
                return interactiveData.username.Value;
               
            }
            return interactiveData.oppUsername.Value;
           
        }
    }

    bool isDraw
    {
        get
        {
            // Any winner value matching neither player counts as a draw. Example: uid 5, oppUid 7
            // and winner 0 gives a draw.
            return interactiveData.winner.Value != interactiveData.uid.Value && interactiveData.winner.Value != interactiveData.oppUid.Value;
        }
            
    }
}
