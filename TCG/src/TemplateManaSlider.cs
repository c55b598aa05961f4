/*
 * A mana-curve slider row. OnSafeAwake caches the two child labels and the slider on this object,
 * and SetCostCurve then writes the slider value, the count as text and the name, so it must run
 * after OnSafeAwake.
 */
using UnityEngine;

public class TemplateManaSlider : TemplateBase {

    // UI
    UILabel m_labCostNum;          // 코스트 종류의 수
    UILabel m_labName;             // 코스트 이름
    UISlider m_sliderCurve;        // 마나곡선
    GameObject m_obj;

    public TemplateManaSlider()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;

        m_labCostNum = MGUtility.GetCompt<UILabel>(m_obj, "CostNum");
        m_labName = MGUtility.GetCompt<UILabel>(m_obj, "CostName");
        m_sliderCurve = GetComponent<UISlider>();

    }

    public void SetCostCurve(float value ,int strCostNum ,string strCostName)
    {
        m_sliderCurve.value = value;
        m_labCostNum.text = strCostNum.ToString();
        m_labName.text = strCostName;
    }


}
