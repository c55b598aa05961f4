/*
 * Scrolling notice banner. SetNoticeContent sets the label text and starts OnShowNotify, which
 * waits one frame so the label width is current. It then derives start and end positions from the
 * screen width, waits the configured delay and tweens the label across. When the tween finishes it
 * sets UIManager's m_bIsNoticePlayEnd to true and destroys this object. OnDisable also sets that
 * flag if it is still false.
 */
using UnityEngine;
using System.Collections;

public class TemplateNotice : TemplateBase {

    UILabel m_labNoticeContent;

    //레이블 시작과 끝 포지션
    Vector3 vecStart = new Vector3(450.0f, 0.0f, 0.0f);
    Vector3 vecEnd = new Vector3(-900.0f, 0.0f, 0.0f); 

    float m_fDelayTime;
    float m_fDelta = 90.0f;        // 1초당 움직이는 픽셀수


    public TemplateNotice()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_labNoticeContent = MGUtility.GetCompt<UILabel>(gameObject ,"MainWidget/NoticeLab");
        m_labNoticeContent.text = string.Empty;
        m_fDelayTime = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_NOTICE_DELAY_TIME);      // 딜레이 타임 받기

    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (Singleton<UIManager>.Instance.m_bIsNoticePlayEnd == false)
        {
            Singleton<UIManager>.Instance.m_bIsNoticePlayEnd = true;
            StopCoroutine(OnShowNotify(string.Empty));
        }
    }

    public void SetNoticeContent(string strNotice)
    {
        m_labNoticeContent.text = strNotice;
        StartCoroutine(OnShowNotify(strNotice));
    }

    IEnumerator OnShowNotify(string strMessages)
    {
        m_labNoticeContent.gameObject.SetActive(false);

        // 코루틴에서는 실행의 마지막 부분부터 이전 프레임에서 실행되어 위젯의 사이즈가 갱신되지 않는 현상 발생
        // 그래서 한프레임을 쉰다.
        yield return null;
        float contentWidth = m_labNoticeContent.GetComponent<UIWidget>().width;
            
        // The label starts half a screen width to the right and ends one label width beyond half a
        // screen to the left. A 1200-pixel screen and a 300-pixel label give x from 600 to -900,
        // which is 1500 pixels and takes 1500 / 90 ≈ 16.7 seconds.
        vecStart.x = NGUITools.screenSize.x * 0.5f;
        vecEnd.x = -(contentWidth + NGUITools.screenSize.x * 0.5f);
        float fTime = (contentWidth + NGUITools.screenSize.x) / m_fDelta;

        //  한프레임 쉰 다음에 보여줌
        m_labNoticeContent.gameObject.SetActive(true);
        yield return new WaitForSeconds(m_fDelayTime);

        TweenPosition tp = TweenPosition.Begin(m_labNoticeContent.gameObject, fTime, vecEnd);
        gameObject.SetActive(true);
        tp.from = vecStart;
        tp.onFinished.Add(new EventDelegate(() =>
        {
            Singleton<UIManager>.Instance.m_bIsNoticePlayEnd = true;
            Destroy(gameObject);
        }));
    }


}
