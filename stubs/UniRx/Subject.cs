// Stand-in for the UniRx reactive library: the observer list behind every stream, and subscriptions that stop notifications once disposed.
using System;
using System.Collections.Generic;

namespace UniRx
{
    /// <summary>
    /// Holds the observers of one source and pushes values to them. A disposed subscription gets
    /// nothing more, even when it is disposed while a value is being pushed.
    /// </summary>
    internal sealed class Subject<T> : IObservable<T>, IObserver<T>
    {
        sealed class Subscription : IDisposable
        {
            public IObserver<T> observer;
            public Subject<T> owner;

            public void Dispose()
            {
                if (owner == null)
                    return;
                owner.subscriptions.Remove(this);
                owner = null;
            }
        }

        readonly List<Subscription> subscriptions = new List<Subscription>();
        bool stopped;

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (observer == null)
                throw new ArgumentNullException("observer");
            if (stopped)
            {
                observer.OnCompleted();
                return new ActionDisposable(null);
            }
            var s = new Subscription { observer = observer, owner = this };
            subscriptions.Add(s);
            return s;
        }

        public void OnNext(T value)
        {
            if (stopped)
                return;
            foreach (var s in subscriptions.ToArray())
            {
                if (s.owner != null)
                    s.observer.OnNext(value);
            }
        }

        public void OnError(Exception error)
        {
            if (stopped)
                return;
            stopped = true;
            foreach (var s in subscriptions.ToArray())
            {
                if (s.owner != null)
                    s.observer.OnError(error);
            }
            subscriptions.Clear();
        }

        public void OnCompleted()
        {
            if (stopped)
                return;
            stopped = true;
            foreach (var s in subscriptions.ToArray())
            {
                if (s.owner != null)
                    s.observer.OnCompleted();
            }
            subscriptions.Clear();
        }
    }

    /// <summary>An observer made of delegates; errors are rethrown when no handler is given.</summary>
    internal sealed class ActionObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        readonly Action<Exception> onError;
        readonly Action onCompleted;

        public ActionObserver(Action<T> onNext, Action<Exception> onError = null, Action onCompleted = null)
        {
            this.onNext = onNext;
            this.onError = onError;
            this.onCompleted = onCompleted;
        }

        public void OnNext(T value)
        {
            if (onNext != null)
                onNext(value);
        }

        public void OnError(Exception error)
        {
            if (onError != null)
                onError(error);
            else
                throw error;
        }

        public void OnCompleted()
        {
            if (onCompleted != null)
                onCompleted();
        }
    }

    /// <summary>A stream whose subscribe is a delegate.</summary>
    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> subscribe;

        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe)
        {
            this.subscribe = subscribe;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return subscribe(observer) ?? new ActionDisposable(null);
        }
    }

    /// <summary>Runs its action on the first Dispose only.</summary>
    internal sealed class ActionDisposable : IDisposable
    {
        Action dispose;

        public ActionDisposable(Action dispose)
        {
            this.dispose = dispose;
        }

        public void Dispose()
        {
            var d = dispose;
            dispose = null;
            if (d != null)
                d();
        }
    }
}
