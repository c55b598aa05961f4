// Stand-in for the UI library (NGUI): TypewriterEffect, reveals its label's text a few characters per second (the label holds the whole text; only the timing is kept).
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;

    float mOffset;
    bool mActive;

    /// <summary>True while the text is still being revealed.</summary>
    public bool isActive { get { return mActive; } }

    void OnEnable() { ResetToBeginning(); }

    /// <summary>Starts revealing the text from its first character.</summary>
    public void ResetToBeginning()
    {
        mOffset = 0f;
        mActive = true;
    }

    /// <summary>Shows the whole text at once.</summary>
    public void Finish()
    {
        mActive = false;
    }

    void Update()
    {
        if (!mActive) return;
        UILabel label = GetComponent<UILabel>();
        int length = label != null ? label.text.Length : 0;
        mOffset += Time.deltaTime * Mathf.Max(1, charsPerSecond);
        if (mOffset >= length) mActive = false;
    }
}
