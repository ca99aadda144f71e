// Stand-in for UniRx: Observable factories and operators, and the Subscribe overloads.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    /// <summary>
    /// The observer that an operator's subscribe function talks to: it passes events on until the end
    /// (error or completion), then disposes the operator's upstream subscriptions.
    /// </summary>
    internal sealed class Sink<T> : IObserver<T>, IDisposable
    {
        private readonly IObserver<T> _observer;
        private IDisposable _upstream;
        private bool _disposed;

        public Sink(IObserver<T> observer) { _observer = observer; }

        public bool IsStopped { get; private set; }

        public void SetUpstream(IDisposable upstream)
        {
            if (_disposed) { if (upstream != null) upstream.Dispose(); }
            else _upstream = upstream;
        }

        public void OnNext(T value) { if (!IsStopped) _observer.OnNext(value); }

        public void OnError(Exception error)
        {
            if (IsStopped) return;
            IsStopped = true;
            try { _observer.OnError(error); } finally { Dispose(); }
        }

        public void OnCompleted()
        {
            if (IsStopped) return;
            IsStopped = true;
            try { _observer.OnCompleted(); } finally { Dispose(); }
        }

        public void Dispose()
        {
            IsStopped = true;
            if (_disposed) return;
            _disposed = true;
            var upstream = _upstream;
            _upstream = null;
            if (upstream != null) upstream.Dispose();
        }
    }

    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        private readonly Func<Sink<T>, IDisposable> _subscribe;
        public AnonymousObservable(Func<Sink<T>, IDisposable> subscribe) { _subscribe = subscribe; }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var sink = new Sink<T>(observer);
            sink.SetUpstream(_subscribe(sink));
            return sink;
        }
    }

    internal sealed class AnonymousObserver<T> : IObserver<T>
    {
        private readonly Action<T> _onNext;
        private readonly Action<Exception> _onError;
        private readonly Action _onCompleted;

        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            _onNext = onNext;
            _onError = onError;
            _onCompleted = onCompleted;
        }

        public void OnNext(T value) { _onNext(value); }
        public void OnError(Exception error) { _onError(error); }
        public void OnCompleted() { _onCompleted(); }
    }

    /// <summary>
    /// What Subscribe(...) attaches: it stops at the end, and also when its onNext throws (the exception
    /// goes on to whatever emitted the value). An error without an onError handler is thrown.
    /// </summary>
    internal sealed class Subscriber<T> : IObserver<T>
    {
        private readonly Action<T> _onNext;
        private readonly Action<Exception> _onError;
        private readonly Action _onCompleted;
        private bool _stopped;

        public Subscriber(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            _onNext = onNext;
            _onError = onError;
            _onCompleted = onCompleted;
        }

        public void OnNext(T value)
        {
            if (_stopped || _onNext == null) return;
            try { _onNext(value); }
            catch (Exception e) { _stopped = true; MainThreadDispatcher.Log(e); throw; }
        }

        public void OnError(Exception error)
        {
            if (_stopped) return;
            _stopped = true;
            if (_onError != null) { _onError(error); return; }
            MainThreadDispatcher.Log(error);
            throw error;
        }

        public void OnCompleted()
        {
            if (_stopped) return;
            _stopped = true;
            if (_onCompleted != null) _onCompleted();
        }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source)
        {
            return source.Subscribe(new Subscriber<T>(null, null, null));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new Subscriber<T>(onNext, null, null));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return source.Subscribe(new Subscriber<T>(onNext, onError, null));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return source.Subscribe(new Subscriber<T>(onNext, null, onCompleted));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return source.Subscribe(new Subscriber<T>(onNext, onError, onCompleted));
        }
    }

    public static partial class Observable
    {
        // ---- plumbing ----

        internal static IObservable<T> Make<T>(Func<Sink<T>, IDisposable> subscribe)
        {
            return new AnonymousObservable<T>(subscribe);
        }

        internal static IObserver<T> Obs<T>(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return new AnonymousObserver<T>(onNext, onError, onCompleted);
        }

        /// <summary>
        /// Subscribes to <paramref name="first"/>; when a source ends, the function made by <paramref name="makeNext"/>
        /// (per subscription) gets the error (null for completion) and whether values came, and returns the
        /// source to subscribe next, or null to pass the end on. Runs without growing the stack.
        /// </summary>
        private static IObservable<T> Chain<T>(IObservable<T> first, Func<Func<Exception, bool, IObservable<T>>> makeNext)
        {
            return Make<T>(o =>
            {
                var next = makeNext();
                var serial = new SerialDisposable();
                var current = first;
                bool running = false, pending = false, sawValue = false;
                Action<Exception> ended = null;
                Action run = () =>
                {
                    if (running) { pending = true; return; }
                    running = true;
                    do
                    {
                        pending = false;
                        sawValue = false;
                        var d = new SingleAssignmentDisposable();
                        serial.Disposable = d;
                        d.Disposable = current.Subscribe(Obs<T>(x => { sawValue = true; o.OnNext(x); }, ended, () => ended(null)));
                    } while (pending && !serial.IsDisposed);
                    running = false;
                };
                ended = error =>
                {
                    IObservable<T> following;
                    try { following = next(error, sawValue); }
                    catch (Exception e) { o.OnError(e); return; }
                    if (following != null) { current = following; run(); }
                    else if (error != null) o.OnError(error);
                    else o.OnCompleted();
                };
                run();
                return serial;
            });
        }

        private static IObservable<T> DelaySubscription<T>(IObservable<T> source, TimeSpan dueTime)
        {
            return Make<T>(o =>
            {
                var serial = new SerialDisposable();
                serial.Disposable = MainThreadDispatcher.After(dueTime, () => serial.Disposable = source.Subscribe(o));
                return serial;
            });
        }

        // ---- factories ----

        public static IObservable<T> Return<T>(T value)
        {
            return Make<T>(o => { o.OnNext(value); o.OnCompleted(); return Disposable.Empty; });
        }

        public static IObservable<T> Empty<T>()
        {
            return Make<T>(o => { o.OnCompleted(); return Disposable.Empty; });
        }

        public static IObservable<T> Defer<T>(Func<IObservable<T>> observableFactory)
        {
            return Make<T>(o =>
            {
                IObservable<T> source;
                try { source = observableFactory(); }
                catch (Exception e) { o.OnError(e); return Disposable.Empty; }
                return source.Subscribe(o);
            });
        }

        /// <summary>Emits the items one after another at subscription, then completes.</summary>
        public static IObservable<T> ToObservable<T>(this IEnumerable<T> source)
        {
            return Make<T>(o =>
            {
                try
                {
                    using (var e = source.GetEnumerator())
                        while (!o.IsStopped && e.MoveNext()) o.OnNext(e.Current);
                }
                catch (Exception e) { o.OnError(e); return Disposable.Empty; }
                o.OnCompleted();
                return Disposable.Empty;
            });
        }

        /// <summary>Emits one Unit when every source has completed (at once when there are none).</summary>
        public static IObservable<Unit> WhenAll(params IObservable<Unit>[] sources)
        {
            return Make<Unit>(o =>
            {
                var left = sources.Length;
                var all = new CompositeDisposable();
                if (left == 0) { o.OnNext(Unit.Default); o.OnCompleted(); return all; }
                foreach (var source in sources)
                    all.Add(source.Subscribe(Obs<Unit>(_ => { }, o.OnError, () =>
                    {
                        if (--left > 0) return;
                        o.OnNext(Unit.Default);
                        o.OnCompleted();
                    })));
                return all;
            });
        }

        // ---- operators ----

        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector)
        {
            return Make<TR>(o => source.Subscribe(Obs<T>(x =>
            {
                TR r;
                try { r = selector(x); }
                catch (Exception e) { o.OnError(e); return; }
                o.OnNext(r);
            }, o.OnError, o.OnCompleted)));
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Make<T>(o => source.Subscribe(Obs<T>(x =>
            {
                bool pass;
                try { pass = predicate(x); }
                catch (Exception e) { o.OnError(e); return; }
                if (pass) o.OnNext(x);
            }, o.OnError, o.OnCompleted)));
        }

        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext)
        {
            return Make<T>(o => source.Subscribe(Obs<T>(x =>
            {
                try { onNext(x); }
                catch (Exception e) { o.OnError(e); return; }
                o.OnNext(x);
            }, o.OnError, o.OnCompleted)));
        }

        public static IObservable<T> DoOnError<T>(this IObservable<T> source, Action<Exception> onError)
        {
            return Make<T>(o => source.Subscribe(Obs<T>(o.OnNext, e =>
            {
                try { onError(e); }
                catch (Exception e2) { o.OnError(e2); return; }
                o.OnError(e);
            }, o.OnCompleted)));
        }

        public static IObservable<T> DoOnCompleted<T>(this IObservable<T> source, Action onCompleted)
        {
            return Make<T>(o => source.Subscribe(Obs<T>(o.OnNext, o.OnError, () =>
            {
                try { onCompleted(); }
                catch (Exception e) { o.OnError(e); return; }
                o.OnCompleted();
            })));
        }

        public static IObservable<TA> Scan<T, TA>(this IObservable<T> source, TA seed, Func<TA, T, TA> accumulator)
        {
            return Make<TA>(o =>
            {
                var acc = seed;
                return source.Subscribe(Obs<T>(x =>
                {
                    try { acc = accumulator(acc, x); }
                    catch (Exception e) { o.OnError(e); return; }
                    o.OnNext(acc);
                }, o.OnError, o.OnCompleted));
            });
        }

        public static IObservable<T> DistinctUntilChanged<T>(this IObservable<T> source)
        {
            return Make<T>(o =>
            {
                var has = false;
                var last = default(T);
                var comparer = EqualityComparer<T>.Default;
                return source.Subscribe(Obs<T>(x =>
                {
                    if (has && comparer.Equals(last, x)) return;
                    has = true;
                    last = x;
                    o.OnNext(x);
                }, o.OnError, o.OnCompleted));
            });
        }

        public static IObservable<T> Take<T>(this IObservable<T> source, int count)
        {
            // A negative count gives an empty sequence in this stub, unlike UniRx, which throws
            // ArgumentOutOfRangeException. A count of zero gives an empty sequence in both.
            if (count <= 0) return Empty<T>();
            return Make<T>(o =>
            {
                var left = count;
                return source.Subscribe(Obs<T>(x =>
                {
                    if (left <= 0) return;
                    left--;
                    o.OnNext(x);
                    if (left == 0) o.OnCompleted();
                }, o.OnError, o.OnCompleted));
            });
        }

        public static IObservable<T> TakeWhile<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Make<T>(o => source.Subscribe(Obs<T>(x =>
            {
                bool go;
                try { go = predicate(x); }
                catch (Exception e) { o.OnError(e); return; }
                if (go) o.OnNext(x);
                else o.OnCompleted();
            }, o.OnError, o.OnCompleted)));
        }

        public static IObservable<T> StartWith<T>(this IObservable<T> source, T value)
        {
            return Make<T>(o =>
            {
                o.OnNext(value);
                return o.IsStopped ? Disposable.Empty : source.Subscribe(o);
            });
        }

        /// <summary>Emits the last value at completion; an empty source is an error.</summary>
        public static IObservable<T> Last<T>(this IObservable<T> source)
        {
            return Make<T>(o =>
            {
                var has = false;
                var last = default(T);
                return source.Subscribe(Obs<T>(x => { has = true; last = x; }, o.OnError, () =>
                {
                    if (!has) { o.OnError(new InvalidOperationException("sequence is empty")); return; }
                    o.OnNext(last);
                    o.OnCompleted();
                }));
            });
        }

        public static IObservable<T> Dematerialize<T>(this IObservable<Notification<T>> source)
        {
            return Make<T>(o => source.Subscribe(Obs<Notification<T>>(n => n.Accept(o), o.OnError, o.OnCompleted)));
        }

        /// <summary>Subscribes to every inner sequence as it comes and merges their values; completes when all are done.</summary>
        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, Func<T, IObservable<TR>> selector)
        {
            return Make<TR>(o =>
            {
                var group = new CompositeDisposable();
                var active = 1;
                Action done = () => { if (--active == 0) o.OnCompleted(); };
                var outer = new SingleAssignmentDisposable();
                group.Add(outer);
                outer.Disposable = source.Subscribe(Obs<T>(x =>
                {
                    IObservable<TR> inner;
                    try { inner = selector(x); }
                    catch (Exception e) { o.OnError(e); return; }
                    active++;
                    var d = new SingleAssignmentDisposable();
                    group.Add(d);
                    d.Disposable = inner.Subscribe(Obs<TR>(o.OnNext, o.OnError, () => { group.Remove(d); done(); }));
                }, o.OnError, done));
                return group;
            });
        }

        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, IObservable<TR> other)
        {
            return source.SelectMany(_ => other);
        }

        /// <summary>Pairs the n-th values of both; completes when a finished side has nothing left to pair.</summary>
        public static IObservable<TR> Zip<TL, TRight, TR>(this IObservable<TL> left, IObservable<TRight> right, Func<TL, TRight, TR> selector)
        {
            return Make<TR>(o =>
            {
                var lq = new Queue<TL>();
                var rq = new Queue<TRight>();
                bool leftDone = false, rightDone = false;
                Action drain = () =>
                {
                    while (lq.Count > 0 && rq.Count > 0 && !o.IsStopped)
                    {
                        TR r;
                        try { r = selector(lq.Dequeue(), rq.Dequeue()); }
                        catch (Exception e) { o.OnError(e); return; }
                        o.OnNext(r);
                    }
                    if ((leftDone && lq.Count == 0) || (rightDone && rq.Count == 0)) o.OnCompleted();
                };
                var all = new CompositeDisposable();
                all.Add(left.Subscribe(Obs<TL>(x => { lq.Enqueue(x); drain(); }, o.OnError, () => { leftDone = true; drain(); })));
                all.Add(right.Subscribe(Obs<TRight>(x => { rq.Enqueue(x); drain(); }, o.OnError, () => { rightDone = true; drain(); })));
                return all;
            });
        }

        public static IObservable<T> Concat<T>(this IObservable<T> first, params IObservable<T>[] seconds)
        {
            return Chain(first, () =>
            {
                var i = 0;
                return (error, sawValue) => error == null && i < seconds.Length ? seconds[i++] : null;
            });
        }

        /// <summary>Subscribes again each time the source completes.</summary>
        public static IObservable<T> Repeat<T>(this IObservable<T> source)
        {
            return Chain(source, () => (error, sawValue) => error == null ? source : null);
        }

        /// <summary>As Repeat, but completes when a round completes without any value.</summary>
        public static IObservable<T> RepeatSafe<T>(this IObservable<T> source)
        {
            return Chain(source, () => (error, sawValue) => error == null && sawValue ? source : null);
        }

        public static IObservable<T> OnErrorRetry<T, TException>(this IObservable<T> source, Action<TException> onError, int retryCount)
            where TException : Exception
        {
            return source.OnErrorRetry(onError, retryCount, TimeSpan.Zero);
        }

        /// <summary>
        /// On an error of type TException, calls onError and subscribes again after <paramref name="delay"/>;
        /// after retryCount subscriptions in all, the error passes on. Other errors pass on at once.
        /// </summary>
        public static IObservable<T> OnErrorRetry<T, TException>(this IObservable<T> source, Action<TException> onError, int retryCount, TimeSpan delay)
            where TException : Exception
        {
            var again = delay > TimeSpan.Zero ? DelaySubscription(source, delay) : source;
            return Chain(source, () =>
            {
                var count = 0;
                return (error, sawValue) =>
                {
                    var typed = error as TException;
                    if (typed == null) return null;
                    onError(typed);
                    return ++count < retryCount ? again : null;
                };
            });
        }

        public static IConnectableObservable<T> Publish<T>(this IObservable<T> source)
        {
            return new ConnectableObservable<T>(source);
        }

        /// <summary>One shared subscription to the source while at least one observer is subscribed.</summary>
        public static IObservable<T> Share<T>(this IObservable<T> source)
        {
            var connectable = source.Publish();
            var count = 0;
            IDisposable connection = null;
            return Make<T>(o =>
            {
                var subscription = connectable.Subscribe(o);
                if (++count == 1) connection = connectable.Connect();
                return Disposable.Create(() =>
                {
                    subscription.Dispose();
                    if (--count == 0) connection.Dispose();
                });
            });
        }

        private sealed class ConnectableObservable<T> : IConnectableObservable<T>
        {
            private readonly IObservable<T> _source;
            private readonly Subject<T> _subject = new Subject<T>();
            private IDisposable _connection;

            public ConnectableObservable(IObservable<T> source) { _source = source; }

            public IDisposable Subscribe(IObserver<T> observer) { return _subject.Subscribe(observer); }

            /// <summary>Subscribes the source once; disposing the result disconnects.</summary>
            public IDisposable Connect()
            {
                if (_connection != null) return _connection;
                var subscription = new SingleAssignmentDisposable();
                _connection = Disposable.Create(() => { subscription.Dispose(); _connection = null; });
                var connection = _connection;
                subscription.Disposable = _source.Subscribe(_subject);
                return connection;
            }
        }
    }
}
