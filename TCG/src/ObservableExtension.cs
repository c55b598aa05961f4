using System;
using UniRx;

/// <summary>
/// Subscribe helpers for reactive values, named for how the callers use them.
/// </summary>
public static class ObservableExtension
{
    /// <summary>
    /// Subscribes the handler; a reactive property publishes its current value to it at once and
    /// then every change.
    /// </summary>
    public static IDisposable SubscribePublish<T>(this IObservable<T> source, Action<T> onNext)
    {
        return source.Subscribe(onNext);
    }

    /// <summary>
    /// Subscribes the handler, like SubscribePublish.
    /// </summary>
    public static IDisposable SubscribeWith<T>(this IObservable<T> source, Action<T> onNext)
    {
        return source.Subscribe(onNext);
    }
}
