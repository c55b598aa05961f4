/*
 * Name entry panel. OK validates the input with CheckWord and sends C2S_SET_USERNAME with
 * SetNameSuccess as its callback. Result code 0 initializes teaching data if needed, reports
 * player creation with the current server ID and name, and destroys the panel. A rejected name
 * grays OK and disables its collider until the input changes. A user who already has a realName
 * skips the request and takes the success path directly.
 */
using UnityEngine;

public class TemplateRandomName : TemplateBase
{
    /// <summary>
    /// 随机名字按钮
    /// </summary>
    GameObject m_objRandomBtn;

    /// <summary>
    /// 确认
    /// </summary>
    UISprite m_objOKBtn;

    /// <summary>
    /// 输入框
    /// </summary>
    UIInput m_inputName;

    GameObject m_obj;

    /// <summary>
    /// Callback handed to the name request; set to SetNameSuccess in OnSafeAwake.
    /// </summary>
    private System.Action<int> callBack;

    public TemplateRandomName() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = this.gameObject;
        m_objRandomBtn = MGUtility.GetObj(m_obj, "MainWidget/RandomBtn");
        m_objOKBtn = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/OKBtn");
        m_inputName = MGUtility.GetCompt<UIInput>(m_obj, "MainWidget/Input");
        // The random-name button is hidden at start, although its click handler is still wired
        // below.
        m_objRandomBtn.SetActive(false);

        callBack = SetNameSuccess;
        //屏蔽词
        EventDelegate.Add(m_inputName.onSubmit, ShieldWord);
        EventDelegate.Add(m_inputName.onChange, OnChangeInput);
        RespondButtonClick(m_objRandomBtn, OnClickRandomName);
        RespondButtonClick(m_objOKBtn.gameObject, OnClickFinish);
        RespondButtonClick(m_inputName.gameObject, OnClearInput);
    }

    protected override void OnSafeStart()
    {
        // Label texts come from message IDs 2700, 2701 and 2306.
        UILabel lab = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TitleLab");
        lab.text = MessageManager.Instance.GetMessageInfo(2700);

        UILabel weizhilab = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/Label");
        weizhilab.text = MessageManager.Instance.GetMessageInfo(2701);

        UILabel okabel = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/OKBtn/Label");
        okabel.text = MessageManager.Instance.GetMessageInfo(2306);
    }
    /// <summary>
    /// Keeps generating until a name passes CheckWord, so it loops as long as the generator keeps
    /// producing rejected names.
    /// </summary>
    private void OnClickRandomName(GameObject obj) {
        string radomName = Singleton<RadomNameManager>.Instance.RadomName();
        while (!Singleton<UIToolsClass>.Instance.CheckWord(radomName, UIToolsClass.ShieldType.NAME, false))
        {
            radomName = Singleton<RadomNameManager>.Instance.RadomName();
        }

        m_inputName.value = radomName;
    }

    /// <summary>
    /// 确认创建角色名字
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickFinish(GameObject obj) {
        if (!string.IsNullOrEmpty(Globals.Instance.m_userData.realName))
        {
            SetNameSuccess(0);
            return;
        }

        if (Singleton<UIToolsClass>.Instance.CheckWord(m_inputName.value, UIToolsClass.ShieldType.NAME, true))
        {
            Singleton<NetSender>.Instance.C2S_SET_USERNAME(m_inputName.value,callBack);
        }
        else
        {
            // Stays disabled until OnChangeInput re-enables it on the next edit.
            m_objOKBtn.Gray = true;
            m_objOKBtn.GetComponent<BoxCollider>().enabled = false;
        }

    }

    /// <summary>
    /// Any non-zero code does nothing, leaving the panel open for another try.
    /// </summary>
    void SetNameSuccess(int nCode)
    {
        if (nCode == 0)
        {
            if (!Singleton<TeachManager>.Instance.m_bInit)
            {
                Singleton<TeachManager>.Instance.SetMainTeachData();
            }

            string curTime = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CREATE_PLAYER_TIME);

            var loginData = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
            // The server ID comes from the login data module's current server info.
            PlatformEDG.CreatePlayer(loginData.CurrServerInfo.id.Value, Globals.Instance.m_userData.realName);

            Object.Destroy(gameObject);
        }

    }
    /// <summary>
    /// 屏蔽词
    /// </summary>
    private void ShieldWord()
    {
        Singleton<UIToolsClass>.Instance.CheckWord(m_inputName.value, UIToolsClass.ShieldType.NAME, true);
    }

    private void OnClearInput(GameObject obj)
    {
    }

    private void OnChangeInput()
    {
        m_objOKBtn.Gray = false;
        m_objOKBtn.GetComponent<BoxCollider>().enabled = true;
    }
}
