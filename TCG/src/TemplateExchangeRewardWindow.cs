/*
 * Lets the player type a reward exchange code, send it to the server and then see what was
 * received. Each edit keeps a space-free copy of the text in strExchange and rewrites the field
 * through GetNewlineString. Submit and OK both send that copy. When UI_SHOW_EXCHANGE_REWARD
 * arrives with a reward list, a TemplateExchangeRewardItems popup is opened under the UI root and
 * filled.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TemplateExchangeRewardWindow : TemplateBase
{
    private const string REWARD_PATH = "Prefab/UI/TemplateUI/TemplateExChangeReward";
    #region UI引用

    private UIInput m_inputExchange;
    private GameObject m_objBack;
    private GameObject m_objOKBtn;

    #endregion

    private string strExchange = string.Empty;

    private string strOriginalExchange;

    GameObject m_obj;

    #region OnAwake
    public TemplateExchangeRewardWindow()
        : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;

        m_inputExchange = MGUtility.GetCompt<UIInput>(m_obj, "ExchangeInput");
        m_objBack = MGUtility.GetObj(m_obj, "BackBtn");
        m_objOKBtn = MGUtility.GetObj(m_obj, "OKBtn");

        EventDelegate.Add(m_inputExchange.onSubmit, OnSendExchange);
        EventDelegate.Add(m_inputExchange.onChange, OnChangeExchangeText);
        RespondButtonClick(m_objOKBtn, (obj) => 
        { 
            OnSendExchange(); 
        });
        RespondButtonClick(m_objBack, (obj) => 
        { 
            DestroyImmediate(gameObject);
        });

        // The registration is added to Disposable, which ties the listener to this window's
        // lifetime.
        EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_EXCHANGE_REWARD, OnShowExchageReward).AddTo(Disposable);
    }

    #endregion

    #region 输入事件

    /// <summary>
    /// 换行统一
    /// </summary>
    void OnChangeExchangeText()
    {
        // Char code 32 is the space, so strExchange becomes the input with every space removed;
        // e.g. "AB CD" gives "ABCD". Spaces the rewrite puts in the field are stripped again on
        // the next change, so they never reach strExchange.
        strExchange = string.Empty;
        for (int i = 0; i < m_inputExchange.value.ToCharArray().Length; i++)
        {
            if (Convert.ToInt32(m_inputExchange.value.ToCharArray()[i]) == 32)
                continue;
            
            strExchange += m_inputExchange.value.ToCharArray()[i];
        }
        m_inputExchange.value = Singleton<UIToolsClass>.Instance.GetNewlineString(strExchange,
            5, " ");

        Debug.Log("m_inputExchange2:" + m_inputExchange.value);
        
    }

    /// <summary>
    /// 发送兑奖码
    /// </summary>
    void OnSendExchange()
    {
        LogMgr.Log(m_inputExchange.value, LogType.Log);
        // strExchange is sent instead of the displayed value, so spaces shown in the field are not
        // part of the code.
        Singleton<NetSender>.Instance.C2S_EXCHANGE_REWARD(strExchange);
    }

    /// <summary>
    /// 显示兑奖界面
    /// </summary>
    /// <param name="args"></param>
    void OnShowExchageReward(object[] args)
    {
        // Events whose first argument is missing or is not a List<RewardObjectData> are ignored.
        if (args == null || args.Length == 0)
            return;
        List<RewardObjectData> rewardList = args[0] as List<RewardObjectData>;
        if (rewardList == null)
            return;

        GameObject window = Singleton<UIManager>.Instance.Popup(REWARD_PATH);
        if (window != null)
        {
            // The popup is attached under the scene's /UI Root object before its rewards are
            // filled in.
            Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), window);
            TemplateExchangeRewardItems rewardItems = window.GetComponent<TemplateExchangeRewardItems>();
            rewardItems.SetRewardInfo(rewardList);
        }
    }

    #endregion
}
