// Stand-in for the UI library (NGUI): NGUITools, helpers to add children from prefabs, find components up the tree, activate, destroy.
using UnityEngine;

public static class NGUITools
{
    /// <summary>The screen's size in pixels.</summary>
    public static Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }

    /// <summary>Instantiates <paramref name="prefab"/> under <paramref name="parent"/> with local position, rotation and scale reset and the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
        if (prefab != null) go.name = prefab.name;
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    /// <summary>The first T on the object or above it, or null.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
            foreach (T c in t.GetComponents<T>()) return c;
        return null;
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        return trans != null ? FindInParents<T>(trans.gameObject) : null;
    }

    /// <summary>The object carrying the UIRoot above <paramref name="go"/>, or else its topmost parent.</summary>
    public static GameObject GetRoot(GameObject go)
    {
        if (go == null) return null;
        UIRoot root = FindInParents<UIRoot>(go);
        if (root != null) return root.gameObject;
        Transform t = go.transform;
        while (t.parent != null) t = t.parent;
        return t.gameObject;
    }

    /// <summary>Gives the object a box collider covering its widget, so that it can be clicked.</summary>
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null) return null;
        BoxCollider box = null;
        foreach (BoxCollider b in go.GetComponents<BoxCollider>()) { box = b; break; }
        if (box == null) box = go.AddComponent<BoxCollider>();
        UIWidget w = null;
        foreach (UIWidget c in go.GetComponents<UIWidget>()) { w = c; break; }
        if (w != null)
        {
            Vector3[] c = w.localCorners;
            box.center = (c[0] + c[2]) * 0.5f;
            box.size = new Vector3(c[2].x - c[0].x, c[2].y - c[0].y, 0f);
        }
        return box;
    }

    /// <summary>Takes the object out of its parent and destroys it.</summary>
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    /// <summary>The first enabled camera that draws the layer, or null.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (Camera cam in Object.FindObjectsOfType<Camera>())
            if (cam.enabled && (cam.cullingMask & mask) != 0) return cam;
        return null;
    }
}
