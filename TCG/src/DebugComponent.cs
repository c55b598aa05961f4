/*
 * Shows a debug overlay: ShowLog appends to a static string, OnGUI draws it full-screen, and a
 * 50-pixel bottom-right button empties it; F1 calls Globals.
 */
using UnityEngine;

class DebugComponent : MonoBehaviour
{
    public static string text = string.Empty;
    void OnGUI()
    {
        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        GUI.Label(rect, text);

        //清除
        if (GUI.Button(new Rect(Screen.width - 50, Screen.height - 50, 50, 50), "清除"))
        {
            text = string.Empty;
        }
    }

    public static void ShowLog(string log, bool clearPrelog = false)
    {
        // Each entry is prefixed with a newline, so the text starts with an empty line.
        text += "\n" + log;
    }

    void Update()
    {
        // F1 calls JALBEBEXPayRefresh with an argument of 1.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            Globals.Instance.JALBEBEXPayRefresh(1);
        }
    }
}
