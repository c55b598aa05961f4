/*
 * Shows a number between two text fragments in a label that is found by name.
 */
using UnityEngine;

public class Tips : MonoBehaviour
{
    private UILabel tipsLab;

    private void Start()
    {
    }

    public void Init(int Num, string frontLab, string behindLab)
    {
        tipsLab = GameObject.Find("TipsLab").GetComponent<UILabel>();
        tipsLab.text = frontLab + Num.ToString() + behindLab;
    }
}
