using UnityEngine;

public static class NativeUtil
{
#if UNITY_ANDROID

    private const string AndroidClassName = "com.unity3d.player.UnityPlayer";

    /// <summary>
    /// 执行Native方法，固定无返回值
    /// </summary>
    /// <param name="fnName"></param>
    /// <param name="args"></param>
    public static void Call(string fnName, params object[] args)
    {
        using (AndroidJavaClass jo = new AndroidJavaClass(AndroidClassName))
        using (AndroidJavaObject activity = jo.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            activity.Call(fnName, args);
        }
    }

    /// <summary>
    /// 执行Native方法，并返回
    /// </summary>
    /// <param name="fnName"></param>
    /// <param name="args"></param>
    public static T Call<T>(string fnName, params object[] args)
    {
        using (AndroidJavaClass jo = new AndroidJavaClass(AndroidClassName))
        using (AndroidJavaObject activity = jo.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            return activity.Call<T>(fnName, args);
        }
    }

#endif
}
