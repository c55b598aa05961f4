/*
 * Loads a prefab through GameDataManager, instantiates it and returns component T from the clone.
 * GetComponent returns null if the prefab lacks T.
 */
using UnityEngine;

public static class UITemplate<T>
    where T : Component
{
    public static T Create(string prefabPath)
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath);
        GameObject obj = Object.Instantiate(prefab) as GameObject;

        return obj.GetComponent<T>();
    }

    public static T CreateFromParent(string ParentPath)
    {
        // The prefab path is the folder plus T's class name.
        string prefabPath = ParentPath + "/" + typeof(T).Name;
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath);
        GameObject obj = Object.Instantiate(prefab) as GameObject;

        return obj.GetComponent<T>();
    }
}
