using UnityEngine;

/// <summary>
/// MGUtility's child lookups called on the parent object itself (go.GetCompt&lt;T&gt;(path),
/// go.GetObj(path)).
/// </summary>
public static class GameObjectExtension
{
    public static T GetCompt<T>(this GameObject parent, string childPath) where T : Component
    {
        return MGUtility.GetCompt<T>(parent, childPath);
    }

    public static GameObject GetObj(this GameObject parent, string childPath)
    {
        return MGUtility.GetObj(parent, childPath);
    }
}
