/*
 * Shows a red dot with a count for one RedPointData.Type chosen in the inspector. OnSafeAwake
 * fetches the RedPointModule and hides both widgets. OnSafeStart takes the first entry in the
 * module's list whose type is not None and matches m_redPointType, then injects it into this
 * object. If redPointData is set afterwards, it listens to num and showStatus so that each change
 * redraws the dot through UpdateRedPointStatus.
 */
using UnityEngine;
using TCG;
using System.Collections.Generic;

public class TemplateRedPoint : TemplateBase
{
    public RedPointData.Type m_redPointType;
    
    UISprite m_sprRedPoint;
    UILabel m_labNum;

    [InjectData]
    private RedPointModule redPointModule;

    [InjectData]
    private RedPointData redPointData;

    public TemplateRedPoint()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        // The module is fetched directly here, while redPointData is filled only later in
        // OnSafeStart.
        redPointModule = TCG.DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();

        m_sprRedPoint = MGUtility.GetCompt<UISprite>(gameObject, "RedPoint");
        m_labNum = MGUtility.GetCompt<UILabel>(gameObject, "LabNum");
        m_sprRedPoint.gameObject.SetActive(false);
        m_labNum.gameObject.SetActive(false);
    }

    protected override void OnSafeStart()
    {
        List<RedPointData> list = redPointModule.redPointList.Value;
        // A null list leaves the dot hidden and registers no listener.
        if (list == null) return;
        foreach (var item in list)
        {
            if (item == null) continue;
            if (item.type.Value == (int)RedPointData.Type.None)             //未选中类型
                continue;
            if (item.type.Value != (int)m_redPointType)        //非当前类型
                continue;

            //通过Inject获取RedPointData
            if (redPointData == null)
            {
                // Injection runs only while redPointData is still unset.
                Singleton<DataInjector>.Instance.Inject(gameObject, item);
            }
            if (redPointData != null)
            {
                RespondData(redPointData, "num", (args1) =>
                {
                    UpdateRedPointStatus(redPointData);
                });

                RespondData(redPointData, "showStatus", (args1) =>
                {
                    UpdateRedPointStatus(redPointData);
                });
            }
            // Stops at the first matching entry even when no data was set, so later entries of the
            // same type are never used.
            break;
        }
    }

    /// <summary>
    ///刷新红点状态
    /// </summary>
    private void UpdateRedPointStatus(RedPointData data)
    {
        // Data of another type is ignored, so the dot reacts only to its own type.
        if (data.type.Value == (int)RedPointData.Type.None)             //未选中类型
            return;
        if (data.type.Value != (int)m_redPointType)        //非当前类型
            return;

        if (data.showStatus.Value == 0)              //是否显示红点    0——不显示    1——显示数量
        {
            m_sprRedPoint.gameObject.SetActive(false);
            m_labNum.gameObject.SetActive(false);
        }
        else
        {
            m_sprRedPoint.gameObject.SetActive(true);
            m_labNum.gameObject.SetActive(true);
            // E.g. num 0 shows "!", 3 shows "3", and 12 shows "9+".
            if (data.num.Value <= 0)                 //0显示感叹号，大于九显示9+， 大于0显示数量
            {
                m_labNum.text = "!";
            }
            else
            {
                if (data.num.Value > 9)
                    m_labNum.text = "9+";
                else
                    m_labNum.text = "" + data.num.Value;
            }
        }
    }

    private void RedPointFramEdit()
    {
        if (MGUtility.GetCompt<UILabel>(gameObject, "LabNum").width < 17)
        {
            MGUtility.GetCompt<UISprite>(gameObject, "RedPoint").width = 30;
        }
        else
        {
            MGUtility.GetCompt<UISprite>(gameObject, "RedPoint").width = 47;
        }
    }

}
