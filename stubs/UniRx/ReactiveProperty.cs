// Stand-in for the UniRx reactive library: reactive properties (a value that notifies its subscribers on subscribe and on each change).
using System;
using System.Collections.Generic;

namespace UniRx
{
    public interface IReadOnlyReactiveProperty<T> : IObservable<T>
    {
        T Value { get; }
    }

    public interface IReactiveProperty<T> : IReadOnlyReactiveProperty<T>
    {
        new T Value { get; set; }
    }

    /// <summary>
    /// A settable value. Subscribers get the current value at once, then each new value that differs
    /// from the old one.
    /// </summary>
    public class ReactiveProperty<T> : IReactiveProperty<T>, IDisposable
    {
        readonly Subject<T> subject = new Subject<T>();
        T value;
        IDisposable sourceSubscription;

        public ReactiveProperty() : this(default(T))
        {
        }

        public ReactiveProperty(T initialValue)
        {
            value = initialValue;
        }

        /// <summary>Follows the source: each value it sends becomes this property's value.</summary>
        internal ReactiveProperty(IObservable<T> source)
        {
            sourceSubscription = source.Subscribe(new ActionObserver<T>(v => Value = v));
        }

        public T Value
        {
            get { return value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value))
                    return;
                this.value = value;
                subject.OnNext(value);
            }
        }

        /// <summary>Sends the current value again to every subscriber, changed or not.</summary>
        internal void Publish()
        {
            subject.OnNext(value);
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var subscription = subject.Subscribe(observer);
            observer.OnNext(value);
            return subscription;
        }

        public void Dispose()
        {
            if (sourceSubscription != null)
            {
                sourceSubscription.Dispose();
                sourceSubscription = null;
            }
            subject.OnCompleted();
        }

        public override string ToString()
        {
            return value == null ? "(null)" : value.ToString();
        }
    }

    /// <summary>
    /// The latest value of a source. Subscribers get it at once (when there is one), then each new
    /// value that differs from the old one.
    /// </summary>
    public class ReadOnlyReactiveProperty<T> : IReadOnlyReactiveProperty<T>, IDisposable
    {
        readonly Subject<T> subject = new Subject<T>();
        T value;
        bool hasValue;
        IDisposable sourceSubscription;

        public ReadOnlyReactiveProperty(IObservable<T> source)
        {
            sourceSubscription = source.Subscribe(new ActionObserver<T>(OnSourceNext));
        }

        public ReadOnlyReactiveProperty(IObservable<T> source, T initialValue)
        {
            value = initialValue;
            hasValue = true;
            sourceSubscription = source.Subscribe(new ActionObserver<T>(OnSourceNext));
        }

        void OnSourceNext(T next)
        {
            if (hasValue && EqualityComparer<T>.Default.Equals(value, next))
                return;
            value = next;
            hasValue = true;
            subject.OnNext(next);
        }

        public T Value
        {
            get { return value; }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var subscription = subject.Subscribe(observer);
            if (hasValue)
                observer.OnNext(value);
            return subscription;
        }

        public void Dispose()
        {
            if (sourceSubscription != null)
            {
                sourceSubscription.Dispose();
                sourceSubscription = null;
            }
            subject.OnCompleted();
        }

        public override string ToString()
        {
            return value == null ? "(null)" : value.ToString();
        }
    }
}
