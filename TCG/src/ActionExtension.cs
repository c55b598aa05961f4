using System;

/// <summary>
/// Action拓展方法，定义用途可能比较特殊
/// </summary>
public static class ActionExtension
{
    public static void TryRaise<T>(this Action<T> handle, T value)
    {
        if (handle != null)
        {
            handle(value);
        }
    }

    /// <summary>
    /// 根据条件选择性地触发回调（如：数据与当前数据不相等时）
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="handle"></param>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void TryRaise<T>(this Action<T> handle, ref T obj, T value)
    {
        // Only raises when the value actually changes. obj must not be null, because Equals is
        // called on it.
        if (obj.Equals(value) == false)
        {
            obj = value;

            if (handle != null)
            {
                handle(obj);
            }
        }
    }
}
