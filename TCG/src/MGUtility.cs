/*
 * Helpers that find scene objects and components by path, swap an NGUI sprite's atlas and build a
 * readable path for a GameObject. GetCompt finds the object through GetObj and logs an error when
 * it is missing. GetObjPath walks up the hierarchy and cuts the path at the first window root it
 * finds. MGLayout only stores the name passed to its constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;


/// <summary>
/// MeetingGame--工具类
/// </summary>
public class MGLayout : MonoBehaviour
{
    string strName;

    public MGLayout(string uiName)
    {
        strName = uiName;
    }

    public string Name
    {
        get { return strName; }
    }

}

/// <summary>
/// Utility--工具类
/// </summary>
public class MGUtility
{
    #region GetCompt

    /// <summary>
    /// GetCpmpt by component name.
    /// </summary>
    public static T GetCompt<T>(GameObject parent, string childPath) where T : Component
    {
        // The as-cast gives null both when the object is missing and when it has no T.
        return GetCompt(parent, childPath, typeof(T)) as T;
    }

    /// <summary>
    /// GetCpmpt by component name.
    /// </summary>
    public static Component GetCompt(GameObject parent, string childPath, Type childType)
    {
        GameObject child = GetObj(parent, childPath);
        if (child == null)
        {
            LogMgr.Log("Get Obj [" + childPath + "] is null!!!", LogType.Error);
            return null;
        }
        return child.GetComponent(childType);
    }

    /// <summary>
    /// GetObjectByPath ,if parent is  null,get object by find<Hierarchy root node/>.
    /// </summary>
    public static GameObject GetObj(GameObject parent, string childPath)
    {
        if (string.IsNullOrEmpty(childPath))
        {
            return null;
        }

        // Without a parent, the path goes to GameObject.Find and is searched from the scene root;
        // with one, it is relative to parent.
        if (parent == null) { return GameObject.Find(childPath); }

        Transform child = parent.transform.Find(childPath);
        if (child != null)
        {
            return child.gameObject;
        }
        else
        {
            return null;
        }
    }
    #endregion 

    /// <summary>
    /// 改变图集
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="atlasName"></param>
    /// <param name="spriteName"></param>
    public static void ChangeAtlas(GameObject obj, string atlasName, string spriteName)
    {
        if (obj == null)
            return;

        ChangeAtlas(obj.GetComponent<UISprite>(), atlasName, spriteName, false);
    }

    /// <summary>
    /// 改变图集
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="atlasName"></param>
    /// <param name="spriteName"></param>
    /// <param name="snap"></param>
    public static void ChangeAtlas(UISprite sprite, string atlasName, string spriteName, bool snap = false)
    {
        if (sprite == null)
            return;

		// Any missing piece (the sprite, the atlas object or its UIAtlas component) makes the call
		// return without changing the sprite.
		var obj = Singleton<GameDataManager>.Instance.LoadAtlas(atlasName);
        if (obj == null)
            return;

        var atlas = obj.GetComponent<UIAtlas>();
        if (atlas == null)
            return;

        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        if (snap)
        {
            sprite.MakePixelPerfect();
        }
    }

    public static string GetWindowName(GameObject go)
    {
        // The pattern has no end anchor and \w stops at punctuation, so "LayoutShop(Clone)" gives
        // "Shop". A bare "Layout" does not match and returns null.
        Match match = Regex.Match(go.name, @"^(Template|Layout)(\w+)");

        return match.Success ? match.Groups[2].Value : null;
    }

    public static string GetObjPath(GameObject go)
    {
        List<string> pathElements = new List<string>();
        // For Button under Panel under LayoutShop, where LayoutShop has a ViewMediator, the loop
        // collects Button, Panel and Shop, then stops; reversed, this gives "Shop/Panel/Button".
        // With no such ancestor, the raw names run all the way up to the scene root.
        while (go != null)
        {
            var viewMediator = go.GetComponent<TCG.ViewMediator>();
            if (viewMediator != null)
            {
                string windowName = GetWindowName(go);
                if (!string.IsNullOrEmpty(windowName))
                {
                    pathElements.Add(windowName);
                    break;
                }
            }

            pathElements.Add(go.name);

            go = (go.transform.parent == null) ? null : go.transform.parent.gameObject;
        }

        pathElements.Reverse();
        string result = string.Join("/", pathElements.ToArray());

        return result;
    }
}
