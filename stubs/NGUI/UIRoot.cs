// Stand-in for the UI library (NGUI): UIRoot, the top of the UI, whose virtual height scales screen pixels.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    /// <summary>The height in UI pixels that the screen is scaled to.</summary>
    public int manualHeight = 720;

    /// <summary>UI pixels per screen pixel.</summary>
    public float pixelSizeAdjustment { get { return Screen.height > 0 ? (float)manualHeight / Screen.height : 1f; } }
}
