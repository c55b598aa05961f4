/*
 * One row of the server list, bound to an injected ServerInfoData. It shows the server's name and
 * state from LoginServerData, highlights itself when it is the current server, and selects that
 * server on click.
 */
using UnityEngine;
using TCG;

public class TemplateServerChose : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/LoginUI/TemplateLoginServer";

    [InjectData]
    ServerInfoData serverData;

    public TemplateServerChose()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        LoginServerData loginData = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();

        MGUtility.GetCompt<UILabel>(gameObject, "SeverNameLab").text = loginData.GetServerName(serverData);
        MGUtility.GetCompt<UILabel>(gameObject, "ServerTypeLab").text = loginData.GetServerState(serverData);

        RespondButtonClick((GameObject go) =>
        {
            // Clicks on the empty entry, the already current server or a FULL server do nothing.
            if (serverData == ServerInfoData.EMPTY || serverData == loginData.CurrServerInfo || serverData.weight.Value == (int)ServerInfoData.ServerStatus.FULL)  //已满
            {
                return;
            }
            loginData.SelectServer(serverData);
        });
    }

    void OnEnable()
    {
        LoginServerData loginData = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
        // Rechecked on every enable, so the highlight follows the current server each time the row
        // is shown.
        MGUtility.GetObj(gameObject, "HighLight").SetActive(loginData.IsCurrent(serverData));
    }
}
