// Stand-in for UniRx: the main-thread dispatcher and what runs on it (frame and time operators, coroutines, AddTo, UI events).
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UniRx
{
    /// <summary>
    /// Hidden MonoBehaviour on a GameObject made on first use. Each Update it runs the actions posted
    /// from any thread, then steps the "micro coroutines" of the frame and time operators; FromCoroutine
    /// runs as an engine coroutine on it. Time is the engine's <c>Time.time</c>, never the wall clock.
    /// When its GameObject is destroyed (an engine reset), the next use makes a new one and the old
    /// work is dropped.
    /// </summary>
    public sealed class MainThreadDispatcher : MonoBehaviour
    {
        // Tolerance for float sums of frame steps (ten steps of 0.1 reach 1 second).
        private const float Epsilon = 1e-4f;
        private static MainThreadDispatcher _instance;
        private static readonly Queue<Action> Posted = new Queue<Action>();
        private static Exception _lastLogged;
        private readonly List<Micro> _routines = new List<Micro>();

        private sealed class Micro : ICancelable
        {
            public IEnumerator Routine;
            public bool IsDisposed { get; private set; }
            public void Dispose() { IsDisposed = true; }
        }

        private static MainThreadDispatcher Instance
        {
            get
            {
                if (_instance == null)
                {
                    // A destroyed dispatcher means the engine was reset: drop what the old game posted.
                    if ((object)_instance != null) lock (Posted) Posted.Clear();
                    var go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<MainThreadDispatcher>();
                }
                return _instance;
            }
        }

        /// <summary>Runs the action on the main thread in the dispatcher's next Update; callable from any thread.</summary>
        public static void Post(Action action)
        {
            lock (Posted) Posted.Enqueue(action);
        }

        internal static void EnsureCreated()
        {
            var unused = Instance;
        }

        internal static void Log(Exception e)
        {
            if (e == _lastLogged) return;
            _lastLogged = e;
            Debug.LogException(e);
        }

        /// <summary>Runs the routine up to its first yield now, then one step each Update until it ends or is disposed.</summary>
        internal static IDisposable StartMicro(IEnumerator routine)
        {
            var micro = new Micro { Routine = routine };
            if (Step(micro)) Instance._routines.Add(micro);
            return micro;
        }

        /// <summary>Runs the action in the first Update at which <paramref name="dueTime"/> has passed on the engine clock (at least one frame later).</summary>
        internal static IDisposable After(TimeSpan dueTime, Action action)
        {
            return StartMicro(Wait(dueTime, action));
        }

        internal static IDisposable Every(TimeSpan period, Action<long> tick)
        {
            return StartMicro(Periodic((float)period.TotalSeconds, tick));
        }

        internal static IDisposable Frames(int frameCount, Action action)
        {
            return StartMicro(WaitFrames(frameCount, action));
        }

        /// <summary>Runs the routine as an engine coroutine; disposing stops it. An exception from it goes to <paramref name="observer"/>.</summary>
        internal static IDisposable StartCoroutine<T>(IEnumerator routine, IObserver<T> observer)
        {
            var owner = Instance;
            Coroutine coroutine = null;
            var cancel = new ActionDisposable(() => { if (coroutine != null && owner != null) owner.StopCoroutine(coroutine); });
            coroutine = owner.StartCoroutine(Cancellable(routine, observer, cancel));
            return cancel;
        }

        private static IEnumerator Cancellable<T>(IEnumerator routine, IObserver<T> observer, ICancelable cancel)
        {
            while (!cancel.IsDisposed)
            {
                bool moved;
                try { moved = routine.MoveNext(); }
                catch (Exception e)
                {
                    if (!cancel.IsDisposed)
                    {
                        try { observer.OnError(e); }
                        catch (Exception thrown) { Log(thrown); }
                    }
                    yield break;
                }
                if (!moved || cancel.IsDisposed) yield break;
                yield return routine.Current;
            }
        }

        private static IEnumerator Wait(TimeSpan dueTime, Action action)
        {
            var at = Time.time + (float)dueTime.TotalSeconds;
            do yield return null; while (Time.time < at - Epsilon);
            action();
        }

        private static IEnumerator Periodic(float period, Action<long> tick)
        {
            var count = 0L;
            var at = Time.time + period;
            while (true)
            {
                yield return null;
                if (Time.time < at - Epsilon) continue;
                at += period;
                if (at <= Time.time) at = Time.time + period;
                tick(count++);
            }
        }

        private static IEnumerator WaitFrames(int frameCount, Action action)
        {
            for (var i = 0; i < frameCount; i++) yield return null;
            action();
        }

        private static bool Step(Micro micro)
        {
            if (micro.IsDisposed) return false;
            try { return micro.Routine.MoveNext() && !micro.IsDisposed; }
            catch (Exception e) { Log(e); return false; }
        }

        private void Update()
        {
            int count;
            lock (Posted) count = Posted.Count;
            for (var i = 0; i < count; i++)
            {
                Action action;
                lock (Posted) action = Posted.Dequeue();
                try { action(); }
                catch (Exception e) { Log(e); }
            }

            // Routines started while stepping have already made their first step: they go after these.
            var routines = _routines.ToArray();
            _routines.Clear();
            var kept = new List<Micro>();
            foreach (var micro in routines)
                if (Step(micro)) kept.Add(micro);
            _routines.InsertRange(0, kept);
        }
    }

    public interface IScheduler
    {
        IDisposable Schedule(TimeSpan dueTime, Action action);
    }

    public static class Scheduler
    {
        private static readonly IScheduler MainThread = new MainThreadScheduler();

        public static class DefaultSchedulers
        {
            private static IScheduler _timeBasedOperations;

            public static IScheduler TimeBasedOperations
            {
                get { return _timeBasedOperations ?? MainThread; }
                set { _timeBasedOperations = value; }
            }
        }

        private sealed class MainThreadScheduler : IScheduler
        {
            public IDisposable Schedule(TimeSpan dueTime, Action action) { return MainThreadDispatcher.After(dueTime, action); }
        }
    }

    public static partial class Observable
    {
        /// <summary>Emits 0 once <paramref name="dueTime"/> has passed on the engine clock, then completes.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return Make<long>(o => MainThreadDispatcher.After(dueTime, () => { o.OnNext(0L); o.OnCompleted(); }));
        }

        /// <summary>Emits 0, 1, 2... each <paramref name="period"/> on the engine clock.</summary>
        public static IObservable<long> Interval(TimeSpan period)
        {
            return Make<long>(o => MainThreadDispatcher.Every(period, o.OnNext));
        }

        /// <summary>Emits 0, 1, 2... each frame, from the next one.</summary>
        public static IObservable<long> EveryUpdate()
        {
            return Make<long>(o => MainThreadDispatcher.Every(TimeSpan.Zero, o.OnNext));
        }

        /// <summary>Emits 0, 1, 2... every <paramref name="intervalFrameCount"/> frames.</summary>
        public static IObservable<long> IntervalFrame(int intervalFrameCount)
        {
            var frames = Math.Max(1, intervalFrameCount);
            return Make<long>(o => MainThreadDispatcher.StartMicro(EveryFrames(frames, o)));
        }

        private static IEnumerator EveryFrames(int frames, IObserver<long> o)
        {
            var count = 0L;
            while (true)
            {
                for (var i = 0; i < frames; i++) yield return null;
                o.OnNext(count++);
            }
        }

        /// <summary>Passes each value and the completion on <paramref name="frameCount"/> frames later; errors at once.</summary>
        public static IObservable<T> DelayFrame<T>(this IObservable<T> source, int frameCount)
        {
            return Make<T>(o =>
            {
                var all = new CompositeDisposable();
                all.Add(source.Subscribe(Obs<T>(
                    x => all.Add(MainThreadDispatcher.Frames(frameCount, () => o.OnNext(x))),
                    o.OnError,
                    () => all.Add(MainThreadDispatcher.Frames(frameCount, o.OnCompleted)))));
                return all;
            });
        }

        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return source.Delay(dueTime, Scheduler.DefaultSchedulers.TimeBasedOperations);
        }

        /// <summary>Passes each value and the completion on <paramref name="dueTime"/> later; errors at once.</summary>
        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime, IScheduler scheduler)
        {
            return Make<T>(o =>
            {
                var all = new CompositeDisposable();
                Action<Action> later = action =>
                {
                    IDisposable handle = null;
                    handle = scheduler.Schedule(dueTime, () =>
                    {
                        if (handle != null) all.Remove(handle);
                        action();
                    });
                    all.Add(handle);
                };
                all.Add(source.Subscribe(Obs<T>(x => later(() => o.OnNext(x)), o.OnError, () => later(o.OnCompleted))));
                return all;
            });
        }

        /// <summary>Fails with TimeoutException when no value comes within <paramref name="dueTime"/> of the subscription or of the previous value.</summary>
        public static IObservable<T> Timeout<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return Make<T>(o =>
            {
                var timer = new SerialDisposable();
                Action arm = () => timer.Disposable = MainThreadDispatcher.After(dueTime, () => o.OnError(new TimeoutException()));
                arm();
                var subscription = source.Subscribe(Obs<T>(x =>
                {
                    if (o.IsStopped) return;
                    arm();
                    o.OnNext(x);
                }, o.OnError, o.OnCompleted));
                return new CompositeDisposable(timer, subscription);
            });
        }

        /// <summary>Passes a value, then ignores the values of the next <paramref name="dueTime"/>.</summary>
        public static IObservable<T> ThrottleFirst<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return Make<T>(o =>
            {
                var open = true;
                var timer = new SerialDisposable();
                var subscription = source.Subscribe(Obs<T>(x =>
                {
                    if (!open) return;
                    open = false;
                    timer.Disposable = MainThreadDispatcher.After(dueTime, () => open = true);
                    o.OnNext(x);
                }, o.OnError, o.OnCompleted));
                return new CompositeDisposable(timer, subscription);
            });
        }

        /// <summary>Delivers every event on the main thread, in the dispatcher's next Update.</summary>
        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source)
        {
            return Make<T>(o =>
            {
                MainThreadDispatcher.EnsureCreated();
                return source.Subscribe(Obs<T>(
                    x => MainThreadDispatcher.Post(() => o.OnNext(x)),
                    e => MainThreadDispatcher.Post(() => o.OnError(e)),
                    () => MainThreadDispatcher.Post(o.OnCompleted)));
            });
        }

        /// <summary>
        /// Each subscription starts the coroutine (run by the engine, first step at once) with the observer
        /// to report to; the coroutine itself calls OnNext/OnCompleted. An exception thrown by it is an error;
        /// disposing stops it.
        /// </summary>
        public static IObservable<T> FromCoroutine<T>(Func<IObserver<T>, IEnumerator> coroutine)
        {
            return Make<T>(o =>
            {
                IEnumerator routine;
                try { routine = coroutine(o); }
                catch (Exception e) { o.OnError(e); return Disposable.Empty; }
                return MainThreadDispatcher.StartCoroutine(routine, o);
            });
        }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component gameObjectComponent) where T : IDisposable
        {
            return disposable.AddTo(gameObjectComponent == null ? null : gameObjectComponent.gameObject);
        }

        /// <summary>Disposes the disposable when the GameObject is destroyed (at once if it already is).</summary>
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null)
            {
                disposable.Dispose();
                return disposable;
            }
            var trigger = gameObject.GetComponent<ObservableDestroyTrigger>();
            if (trigger == null)
            {
                trigger = gameObject.AddComponent<ObservableDestroyTrigger>();
                // A never-activated object gets no OnDestroy: watch it each frame instead.
                if (!gameObject.activeInHierarchy) MainThreadDispatcher.StartMicro(WatchDestroy(gameObject, trigger));
            }
            trigger.Add(disposable);
            return disposable;
        }

        private static IEnumerator WatchDestroy(GameObject gameObject, ObservableDestroyTrigger trigger)
        {
            while (gameObject != null) yield return null;
            trigger.DisposeAll();
        }
    }

    public static class UnityUIComponentExtensions
    {
        public static IObservable<Unit> OnClickAsObservable(this Button button)
        {
            return Observable.Make<Unit>(o =>
            {
                UnityEngine.Events.UnityAction handler = () => o.OnNext(Unit.Default);
                button.onClick.AddListener(handler);
                return Disposable.Create(() => button.onClick.RemoveListener(handler));
            });
        }
    }
}

namespace UniRx.Triggers
{
    /// <summary>Disposes what AddTo gave it when its GameObject is destroyed.</summary>
    public sealed class ObservableDestroyTrigger : MonoBehaviour
    {
        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        internal void Add(IDisposable disposable) { _disposables.Add(disposable); }

        internal void DisposeAll() { _disposables.Dispose(); }

        private void OnDestroy() { _disposables.Dispose(); }
    }
}
