// Stand-in for the UniRx reactive library: Subscribe with a delegate and the stream operators the game calls (Select, Where, CombineLatest, Switch, ToReactiveProperty ...).
using System;
using System.Collections.Generic;

namespace UniRx
{
    public static class Observable
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }

        /// <summary>Publishes the property's current value again to all its subscribers, even when it has not changed.</summary>
        public static void PublishW<T>(IReactiveProperty<T> property)
        {
            var p = property as ReactiveProperty<T>;
            if (p != null)
                p.Publish();
        }

        public static IObservable<TResult> Select<T, TResult>(this IObservable<T> source, Func<T, TResult> selector)
        {
            // A selector that throws here throws back to the sender of the value, where UniRx's
            // Select catches the exception and passes it on as OnError.
            return new AnonymousObservable<TResult>(observer =>
                source.Subscribe(new ActionObserver<T>(v => observer.OnNext(selector(v)), observer.OnError, observer.OnCompleted)));
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return new AnonymousObservable<T>(observer =>
                source.Subscribe(new ActionObserver<T>(v => { if (predicate(v)) observer.OnNext(v); }, observer.OnError, observer.OnCompleted)));
        }

        /// <summary>Hides the source's own type (a property can no longer be cast back and set).</summary>
        public static IObservable<T> AsObservable<T>(this IObservable<T> source)
        {
            return new AnonymousObservable<T>(observer => source.Subscribe(observer));
        }

        /// <summary>Follows the stream sent last: subscribing to a new inner stream ends the subscription to the previous one.</summary>
        public static IObservable<T> Switch<T>(this IObservable<IObservable<T>> sources)
        {
            return new AnonymousObservable<T>(observer =>
            {
                IDisposable inner = null;
                // The outer stream's completion ends the result at once, and inner completions are
                // dropped. UniRx's Switch instead completes only once the outer stream and the
                // current inner stream have both completed.
                var outer = sources.Subscribe(new ActionObserver<IObservable<T>>(next =>
                {
                    if (inner != null)
                        inner.Dispose();
                    inner = null;
                    if (next != null)
                        inner = next.Subscribe(new ActionObserver<T>(observer.OnNext, observer.OnError));
                }, observer.OnError, observer.OnCompleted));
                return new ActionDisposable(() =>
                {
                    outer.Dispose();
                    if (inner != null)
                        inner.Dispose();
                });
            });
        }

        public static ReactiveProperty<T> ToReactiveProperty<T>(this IObservable<T> source)
        {
            return new ReactiveProperty<T>(source);
        }

        public static ReadOnlyReactiveProperty<T> ToReadOnlyReactiveProperty<T>(this IObservable<T> source)
        {
            return new ReadOnlyReactiveProperty<T>(source);
        }

        public static ReadOnlyReactiveProperty<T> ToReadOnlyReactiveProperty<T>(this IObservable<T> source, T initialValue)
        {
            return new ReadOnlyReactiveProperty<T>(source, initialValue);
        }

        /// <summary>Once both sources have sent a value, sends the selector of their latest values on each new value of either.</summary>
        public static IObservable<TResult> CombineLatest<T1, T2, TResult>(this IObservable<T1> first, IObservable<T2> second, Func<T1, T2, TResult> selector)
        {
            return Combine(v => selector((T1)v[0], (T2)v[1]), Source(first), Source(second));
        }

        public static IObservable<TResult> CombineLatest<T1, T2, T3, T4, TResult>(this IObservable<T1> first, IObservable<T2> second, IObservable<T3> third, IObservable<T4> fourth, Func<T1, T2, T3, T4, TResult> selector)
        {
            return Combine(v => selector((T1)v[0], (T2)v[1], (T3)v[2], (T4)v[3]), Source(first), Source(second), Source(third), Source(fourth));
        }

        static Func<Action<object>, Action<Exception>, IDisposable> Source<T>(IObservable<T> source)
        {
            // Completions are dropped here, so a CombineLatest in this stub never completes,
            // unlike UniRx, which completes once every source has.
            return (onNext, onError) => source.Subscribe(new ActionObserver<T>(v => onNext(v), onError));
        }

        static IObservable<TResult> Combine<TResult>(Func<object[], TResult> selector, params Func<Action<object>, Action<Exception>, IDisposable>[] sources)
        {
            return new AnonymousObservable<TResult>(observer =>
            {
                int n = sources.Length;
                var latest = new object[n];
                var has = new bool[n];
                int hasCount = 0;
                var subscriptions = new List<IDisposable>();
                for (int i = 0; i < n; i++)
                {
                    int index = i;
                    subscriptions.Add(sources[i](v =>
                    {
                        latest[index] = v;
                        if (!has[index])
                        {
                            has[index] = true;
                            hasCount++;
                        }
                        if (hasCount == n)
                            observer.OnNext(selector((object[])latest.Clone()));
                    }, observer.OnError));
                }
                return new ActionDisposable(() =>
                {
                    foreach (var s in subscriptions)
                        s.Dispose();
                });
            });
        }
    }
}
