// Stand-in for the UniRx reactive library: a list that tells its subscribers when its count changes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UniRx
{
    public interface IReactiveCollection<T> : IList<T>
    {
        IObservable<int> ObserveCountChanged(bool notifyCurrentCount = false);
    }

    public class ReactiveCollection<T> : Collection<T>, IReactiveCollection<T>
    {
        readonly Subject<int> countChanged = new Subject<int>();

        public ReactiveCollection()
        {
        }

        public ReactiveCollection(IEnumerable<T> items)
        {
            foreach (var item in items)
                Items.Add(item);
        }

        /// <summary>Sends the new count after each add, remove or clear that changes it; with
        /// notifyCurrentCount, the present count first.</summary>
        public IObservable<int> ObserveCountChanged(bool notifyCurrentCount = false)
        {
            return new AnonymousObservable<int>(observer =>
            {
                var subscription = countChanged.Subscribe(observer);
                if (notifyCurrentCount)
                    observer.OnNext(Count);
                return subscription;
            });
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            countChanged.OnNext(Count);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            countChanged.OnNext(Count);
        }

        protected override void ClearItems()
        {
            int before = Count;
            base.ClearItems();
            if (before > 0)
                countChanged.OnNext(Count);
        }
    }
}
