// Stand-in for the UI library (NGUI): UICamera, the event camera of the UI. Clicks come from the player as engine messages, so no ray ever hits a widget here.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
    static readonly List<UICamera> list = new List<UICamera>();

    /// <summary>The camera of the last event or raycast.</summary>
    public static Camera currentCamera;
    /// <summary>The ray of the last event or raycast.</summary>
    public static Ray currentRay;
    /// <summary>Whether the pointer is over a widget: nothing is drawn, so never.</summary>
    public static bool isOverUI { get { return false; } }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    /// <summary>
    /// Casts the screen position through the UI's camera, filling currentCamera and currentRay.
    /// Returns whether a widget was hit: nothing is drawn, so none is.
    /// </summary>
    public static bool Raycast(Vector3 inPos)
    {
        foreach (UICamera uc in list)
        {
            if (uc == null || !uc.enabled || !uc.gameObject.activeInHierarchy) continue;
            Camera cam = uc.GetComponent<Camera>();
            if (cam == null || !cam.enabled) continue;
            currentCamera = cam;
            currentRay = cam.ScreenPointToRay(inPos);
            return false;
        }
        return false;
    }
}
