/*
 * Builds a buff from a BuffConfig row. It stores a name key that is translated on read, the
 * trigger and end conditions, and up to three effect entries taken from the A, B and C column
 * groups. Each entry carries the effect ID, the target, the SE ID and five numeric parameters.
 */
using tcgData;





public class BuffInfo
{
    public int nID;
    private string _buffName;
    public string strName { get { return MultiLanguageMgr.Instance.GetStr(_buffName); } }
    public int nTriggerCondition;
    public int nEndCondition;
    /// <summary>
    /// Holds boxed BuffEffectStruct values in A, B, C order, so readers must unbox them as that
    /// struct.
    /// </summary>
    public System.Collections.ArrayList arrListBuffEffect;

    public void Parse(BuffConfig sData)
    {
        this.nID = sData.ID;
        this._buffName = sData.Name;
        this.nTriggerCondition = sData.TriggerEffect;
        this.nEndCondition = sData.EndCondition;
        nEndCondition = sData.EndCondition;
        //处理BufState数据
        arrListBuffEffect = new System.Collections.ArrayList();
        SetBuffEffectData(arrListBuffEffect, sData.EffectA, sData.TargetA, sData.EffectAData1, sData.EffectAData2, sData.EffectAData3, sData.EffectAData4, sData.EffectAData5, sData.EffectASE_ID);
        SetBuffEffectData(arrListBuffEffect, sData.EffectB, sData.TargetB, sData.EffectBData1, sData.EffectBData2, sData.EffectBData3, sData.EffectBData4, sData.EffectBData5, sData.EffectBSE_ID);
        SetBuffEffectData(arrListBuffEffect, sData.EffectC, sData.TargetC, sData.EffectCData1, sData.EffectCData2, sData.EffectCData3, sData.EffectCData4, sData.EffectCData5, sData.EffectCSE_ID);
    }

    /// <summary>
    /// 为BuffState的效果添加一个效果数据
    /// </summary>
    /// <param name="arr">BuffState的效果数据链表</param>
    /// <param name="id">BuffEffect 默认-1表示无效</param>
    /// <param name="target">效果目标</param>
    /// <param name="param1">影响产生BuffEffect的参数</param>
    /// <param name="param2">影响产生BuffEffect的参数</param>
    /// <param name="param3">影响产生BuffEffect的参数</param>
    /// <param name="param4">影响产生BuffEffect的参数</param>
    /// <param name="param5">影响产生BuffEffect的参数</param>
    private void SetBuffEffectData(System.Collections.ArrayList arr, int id, int target, int param1, int param2, int param3, int param4, int param5, int nSEID)
    {
        // Only negative IDs are skipped, and 0 counts as an effect. For example, EffectA = -1 with
        // EffectB = 5 gives one entry at index 0, which comes from group B.
        if (id < 0)
        {
            return;
        }
        BuffEffectStruct sBuffEffect;
        sBuffEffect.nBuffEffectID = id;
        sBuffEffect.nTarget = target;
        sBuffEffect.nEffectSEID = nSEID;
        sBuffEffect.arrListBuffParam = new System.Collections.ArrayList();
        // All five parameters are always added, zeros included, so each parameter keeps a fixed
        // position from 0 to 4.
        sBuffEffect.arrListBuffParam.Add(param1);
        sBuffEffect.arrListBuffParam.Add(param2);
        sBuffEffect.arrListBuffParam.Add(param3);
        sBuffEffect.arrListBuffParam.Add(param4);
        sBuffEffect.arrListBuffParam.Add(param5);
        // The struct is boxed into the ArrayList, so later changes to the local copy would not
        // reach the list.
        arr.Add(sBuffEffect);
    }
}
