/*
 * Extension helpers for UniRx sequences. Compose plugs a pipeline function into a fluent chain, as
 * RxTween does, and the other helpers wrap subscription, sharing and tuple unpacking.
 */
using System;
using UniRx;

namespace Garvotor.Utilities.Rx
{
    public static class ObservableEx
    {
        public static IObservable<B> Compose<A, B>(this IObservable<A> source, Func<IObservable<A>, IObservable<B>> pipeline)
        {
            return pipeline(source);
        }

        public static IDisposable SubscribeToCompletion<T>(this IObservable<T> observable, Action onComplete)
        {
            return observable.Subscribe(_ => { }, onComplete);
        }
        
        public static IObservable<T> ToCold<T>(this IObservable<T> observable)
        {
            var subject = new ReplaySubject<T>();

            // Subscribes at once, so the source starts running now. ReplaySubject keeps every
            // value, so each later subscriber receives the full history.
            observable.Subscribe(subject.OnNext, subject.OnError, subject.OnCompleted);

            return subject;
        }

        // This will operate as a hot observable
        public static IObservable<T> ToHot<T>(this IObservable<T> observable)
        {
            // Share connects to the source on the first subscription and shares it until all
            // subscribers leave.
            return observable.Share();
        }
        
        public static IConnectableObservable<T> ToConnectableHot<T>(this IObservable<T> observable)
        {
            // Nothing flows until Connect is called on the result.
            return observable.Publish();
        }

        public static IObservable<Tuple<A, B>> Do<A, B>(this IObservable<Tuple<A, B>> observable, Action<A, B> action)
        {
            // For Tuple(1, "a"), the action receives 1 and "a" as separate arguments.
            return observable.Do(tuple => action(tuple.Item1, tuple.Item2));
        }

        public static IObservable<Tuple<A, B, C>> Do<A, B, C>(this IObservable<Tuple<A, B, C>> observable, Action<A, B, C> action)
        {
            return observable.Do(tuple => action(tuple.Item1, tuple.Item2, tuple.Item3));
        }

        public static IObservable<Tuple<A, B, C, D>> Do<A, B, C, D>(this IObservable<Tuple<A, B, C, D>> observable, Action<A, B, C, D> action)
        {
            return observable.Do(tuple => action(tuple.Item1, tuple.Item2, tuple.Item3, tuple.Item4));
        }
    }
}
