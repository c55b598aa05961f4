using System;
using System.Collections.Generic;

/// <summary>
/// Ties a subscription or handle to its owner's list of disposables, so disposing the list ends
/// it.
/// </summary>
public static class DisposableExtension
{
    public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
    {
        container.Add(disposable);
        return disposable;
    }
}
