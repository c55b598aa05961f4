/*
 * Panel for a vitality change: Awake caches its labels and the next-value group, and SetVitalityUp
 * fills them in one of two modes.
 */
using UnityEngine;

public class VitalityUp : MonoBehaviour
{
    private UILabel m_labCurAP;
    private UILabel m_labBefAP;
    private UILabel m_labType;
    private UILabel m_labUnlock;
    private GameObject m_objCurAtt;

    private GameObject m_obj;

    private void Awake()
    {
        m_obj = gameObject;
        m_labCurAP = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/NextWidget/APNext");
        m_labBefAP = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/APNow");
        m_labType = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/Label2");
        m_labUnlock = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/UnlockLab");
        m_objCurAtt = MGUtility.GetObj(m_obj, "MainWidget/NextWidget");
    }

    /// <summary>
    /// Awake must have run first. With isVitality true, it shows the before and current values.
    /// Otherwise it hides the next-value group, shows strBef in the unlock label and blanks both
    /// value labels. strType always goes to the type label.
    /// </summary>
    public void SetVitalityUp(string strType, string strBef, string strCur, bool isVitality = true)
    {
        if (isVitality)
        {
            m_objCurAtt.SetActive(true);
            m_labUnlock.gameObject.SetActive(false);
            m_labCurAP.text = strCur;
            m_labBefAP.text = strBef;
        }
        else
        {
            m_objCurAtt.SetActive(false);
            m_labUnlock.gameObject.SetActive(true);
            m_labUnlock.text = strBef;
            m_labCurAP.text = string.Empty;
            m_labBefAP.text = string.Empty;
        }

        m_labType.text = strType;
    }
}
