// Stand-in for the UniRx reactive library: reactive commands (Execute sends its parameter to the subscribers while CanExecute is true).
using System;

namespace UniRx
{
    public interface IReactiveCommand<T> : IObservable<T>
    {
        IReadOnlyReactiveProperty<bool> CanExecute { get; }

        bool Execute(T parameter);
    }

    public class ReactiveCommand<T> : IReactiveCommand<T>, IDisposable
    {
        readonly Subject<T> subject = new Subject<T>();
        readonly ReactiveProperty<bool> canExecute;
        IDisposable canExecuteSubscription;

        /// <summary>A command that can always run.</summary>
        public ReactiveCommand() : this(null, true)
        {
        }

        /// <summary>CanExecute follows the source; it is initialValue until the source sends.</summary>
        public ReactiveCommand(IObservable<bool> canExecuteSource, bool initialValue = true)
        {
            canExecute = new ReactiveProperty<bool>(initialValue);
            if (canExecuteSource != null)
                canExecuteSubscription = canExecuteSource.Subscribe(new ActionObserver<bool>(b => canExecute.Value = b));
        }

        public IReadOnlyReactiveProperty<bool> CanExecute
        {
            get { return canExecute; }
        }

        /// <summary>Runs the subscribers with the parameter; does nothing and returns false while disabled.</summary>
        public bool Execute(T parameter)
        {
            if (!canExecute.Value)
                return false;
            subject.OnNext(parameter);
            return true;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return subject.Subscribe(observer);
        }

        public void Dispose()
        {
            if (canExecuteSubscription != null)
            {
                canExecuteSubscription.Dispose();
                canExecuteSubscription = null;
            }
            canExecute.Value = false;
            subject.OnCompleted();
        }
    }
}
