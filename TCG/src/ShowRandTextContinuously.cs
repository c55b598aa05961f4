using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rolls random digits on a label, as many as the label shows, for a while, then runs the onClick
/// delegates (TemplateRankLegend shows the new score from there).
/// </summary>
public class ShowRandTextContinuously : MonoBehaviour
{
    public UILabel label;
    public float duration = 1f;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public void StartPlayRand()
    {
        StartCoroutine(PlayRand());
    }

    private IEnumerator PlayRand()
    {
        float elapsed = 0f;
        while (elapsed < duration)
        {
            if (label != null)
            {
                char[] digits = new char[Mathf.Max(label.text.Length, 1)];
                for (int i = 0; i < digits.Length; i++)
                {
                    digits[i] = (char)('0' + Random.Range(0, 10));
                }
                label.text = new string(digits);
            }
            yield return null;
            elapsed += Time.deltaTime;
        }
        EventDelegate.Execute(onClick);
    }
}
