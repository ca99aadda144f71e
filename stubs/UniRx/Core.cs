// Stand-in for UniRx: core types (observable/observer, Unit, Tuple, Notification, disposables, subjects, ReactiveProperty).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    public interface IObserver<in T>
    {
        void OnNext(T value);
        void OnError(Exception error);
        void OnCompleted();
    }

    public interface IObservable<out T>
    {
        IDisposable Subscribe(IObserver<T> observer);
    }

    public interface ISubject<T> : IObserver<T>, IObservable<T> { }

    public interface IConnectableObservable<out T> : IObservable<T>
    {
        IDisposable Connect();
    }

    public struct Unit : IEquatable<Unit>
    {
        public static Unit Default { get { return default(Unit); } }
        public bool Equals(Unit other) { return true; }
        public override bool Equals(object obj) { return obj is Unit; }
        public override int GetHashCode() { return 0; }
        public override string ToString() { return "()"; }
    }

    public abstract class TupleBase
    {
        internal abstract object[] Items { get; }

        public override bool Equals(object obj)
        {
            var other = obj as TupleBase;
            if (other == null || other.GetType() != GetType()) return false;
            object[] a = Items, b = other.Items;
            for (var i = 0; i < a.Length; i++)
                if (!Equals(a[i], b[i])) return false;
            return true;
        }

        public override int GetHashCode()
        {
            var hash = 17;
            foreach (var item in Items) hash = hash * 31 + (item == null ? 0 : item.GetHashCode());
            return hash;
        }

        public override string ToString()
        {
            return "(" + string.Join(", ", Array.ConvertAll(Items, i => i == null ? "" : i.ToString())) + ")";
        }
    }

    /// <summary>
    /// The three Tuple types are classes here, so a tuple can be null and is passed by reference.
    /// In UniRx they are structs.
    /// </summary>
    public class Tuple<T1, T2> : TupleBase
    {
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public Tuple(T1 item1, T2 item2) { Item1 = item1; Item2 = item2; }
        internal override object[] Items { get { return new object[] { Item1, Item2 }; } }
    }

    public class Tuple<T1, T2, T3> : TupleBase
    {
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public Tuple(T1 item1, T2 item2, T3 item3) { Item1 = item1; Item2 = item2; Item3 = item3; }
        internal override object[] Items { get { return new object[] { Item1, Item2, Item3 }; } }
    }

    public class Tuple<T1, T2, T3, T4> : TupleBase
    {
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public T4 Item4 { get; private set; }
        public Tuple(T1 item1, T2 item2, T3 item3, T4 item4) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; }
        internal override object[] Items { get { return new object[] { Item1, Item2, Item3, Item4 }; } }
    }

    public enum NotificationKind { OnNext, OnError, OnCompleted }

    /// <summary>One Rx event (a value, an error or the completion) held as data.</summary>
    public sealed class Notification<T>
    {
        private readonly T _value;

        internal Notification(NotificationKind kind, T value, Exception exception)
        {
            Kind = kind;
            _value = value;
            Exception = exception;
        }

        public NotificationKind Kind { get; private set; }
        public Exception Exception { get; private set; }

        public T Value
        {
            get
            {
                if (Kind == NotificationKind.OnError) throw Exception;
                if (Kind == NotificationKind.OnCompleted) throw new InvalidOperationException("No value");
                return _value;
            }
        }

        internal void Accept(IObserver<T> observer)
        {
            if (Kind == NotificationKind.OnNext) observer.OnNext(_value);
            else if (Kind == NotificationKind.OnError) observer.OnError(Exception);
            else observer.OnCompleted();
        }
    }

    public static class Notification
    {
        public static Notification<T> CreateOnNext<T>(T value)
        {
            return new Notification<T>(NotificationKind.OnNext, value, null);
        }

        public static Notification<T> CreateOnError<T>(Exception error)
        {
            if (error == null) throw new ArgumentNullException("error");
            return new Notification<T>(NotificationKind.OnError, default(T), error);
        }
    }

    public interface ICancelable : IDisposable
    {
        bool IsDisposed { get; }
    }

    internal static class Disposable
    {
        public static readonly IDisposable Empty = new ActionDisposable(null);

        public static IDisposable Create(Action dispose)
        {
            return new ActionDisposable(dispose);
        }
    }

    /// <summary>Runs its action once, on the first Dispose.</summary>
    internal sealed class ActionDisposable : ICancelable
    {
        private Action _dispose;
        public ActionDisposable(Action dispose) { _dispose = dispose; }
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            var action = _dispose;
            _dispose = null;
            if (action != null) action();
        }
    }

    /// <summary>Holds one disposable set once; disposing first disposes what is set later.</summary>
    internal sealed class SingleAssignmentDisposable : ICancelable
    {
        private IDisposable _current;
        public bool IsDisposed { get; private set; }

        public IDisposable Disposable
        {
            set
            {
                // Once disposed, a value that is set is disposed at once, as in UniRx. Before
                // that, a second value replaces the first without disposing it, where UniRx throws
                // InvalidOperationException.
                if (IsDisposed) { if (value != null) value.Dispose(); }
                else _current = value;
            }
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            var current = _current;
            _current = null;
            if (current != null) current.Dispose();
        }
    }

    /// <summary>Holds one disposable at a time: setting a new one disposes the previous one.</summary>
    internal sealed class SerialDisposable : ICancelable
    {
        private IDisposable _current;
        public bool IsDisposed { get; private set; }

        public IDisposable Disposable
        {
            set
            {
                if (IsDisposed) { if (value != null) value.Dispose(); return; }
                var old = _current;
                _current = value;
                if (old != null) old.Dispose();
            }
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            var current = _current;
            _current = null;
            if (current != null) current.Dispose();
        }
    }

    public sealed class CompositeDisposable : ICollection<IDisposable>, ICancelable
    {
        private readonly object _gate = new object();
        private readonly List<IDisposable> _items = new List<IDisposable>();

        public CompositeDisposable() { }

        public CompositeDisposable(params IDisposable[] disposables) { _items.AddRange(disposables); }

        public bool IsDisposed { get; private set; }
        public int Count { get { lock (_gate) return _items.Count; } }
        public bool IsReadOnly { get { return false; } }

        /// <summary>Once disposed, whatever is added is disposed at once.</summary>
        public void Add(IDisposable item)
        {
            // A null item is ignored here. UniRx's CompositeDisposable throws
            // ArgumentNullException for it.
            if (item == null) return;
            lock (_gate)
            {
                if (!IsDisposed) { _items.Add(item); return; }
            }
            item.Dispose();
        }

        /// <summary>A removed item is disposed.</summary>
        public bool Remove(IDisposable item)
        {
            bool removed;
            lock (_gate) removed = _items.Remove(item);
            if (removed) item.Dispose();
            return removed;
        }

        /// <summary>Disposes every item and empties the collection; it can be used again.</summary>
        public void Clear()
        {
            foreach (var item in Take()) item.Dispose();
        }

        public void Dispose()
        {
            lock (_gate) IsDisposed = true;
            Clear();
        }

        private IDisposable[] Take()
        {
            lock (_gate)
            {
                var items = _items.ToArray();
                _items.Clear();
                return items;
            }
        }

        public bool Contains(IDisposable item) { lock (_gate) return _items.Contains(item); }
        public void CopyTo(IDisposable[] array, int arrayIndex) { lock (_gate) _items.CopyTo(array, arrayIndex); }
        public IEnumerator<IDisposable> GetEnumerator() { lock (_gate) return ((IEnumerable<IDisposable>)_items.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The observer list that subjects and reactive properties share.</summary>
    internal sealed class ObserverHub<T>
    {
        private readonly object _gate = new object();
        private readonly List<IObserver<T>> _observers = new List<IObserver<T>>();
        private bool _stopped;
        private Exception _error;

        public bool IsStopped { get { return _stopped; } }

        /// <summary>After the end, a new observer gets the end at once.</summary>
        public IDisposable Add(IObserver<T> observer)
        {
            lock (_gate)
            {
                if (!_stopped)
                {
                    _observers.Add(observer);
                    return Disposable.Create(() => { lock (_gate) _observers.Remove(observer); });
                }
            }
            if (_error != null) observer.OnError(_error);
            else observer.OnCompleted();
            return Disposable.Empty;
        }

        public void Next(T value)
        {
            IObserver<T>[] observers;
            lock (_gate)
            {
                if (_stopped) return;
                observers = _observers.ToArray();
            }
            foreach (var observer in observers) observer.OnNext(value);
        }

        public void End(Exception error)
        {
            IObserver<T>[] observers;
            lock (_gate)
            {
                if (_stopped) return;
                _stopped = true;
                _error = error;
                observers = _observers.ToArray();
                _observers.Clear();
            }
            foreach (var observer in observers)
            {
                if (error != null) observer.OnError(error);
                else observer.OnCompleted();
            }
        }
    }

    public sealed class Subject<T> : ISubject<T>, IDisposable
    {
        private readonly ObserverHub<T> _hub = new ObserverHub<T>();

        public void OnNext(T value) { _hub.Next(value); }
        /// <summary>
        /// A null error becomes an ArgumentNullException that is sent to the observers, and
        /// ReplaySubject below does the same. UniRx's subjects throw that exception to the caller
        /// instead.
        /// </summary>
        public void OnError(Exception error) { _hub.End(error ?? new ArgumentNullException("error")); }
        public void OnCompleted() { _hub.End(null); }
        public IDisposable Subscribe(IObserver<T> observer) { return _hub.Add(observer); }
        /// <summary>
        /// Dispose here completes the subject, so current observers get OnCompleted and a later
        /// Subscribe gets it at once. UniRx's Subject.Dispose sends the observers nothing and makes
        /// later calls throw ObjectDisposedException.
        /// </summary>
        public void Dispose() { _hub.End(null); }
    }

    /// <summary>Keeps every value and replays them, then the end, to each new observer.</summary>
    public sealed class ReplaySubject<T> : ISubject<T>, IDisposable
    {
        private readonly ObserverHub<T> _hub = new ObserverHub<T>();
        private readonly List<T> _values = new List<T>();

        public void OnNext(T value)
        {
            if (_hub.IsStopped) return;
            lock (_values) _values.Add(value);
            _hub.Next(value);
        }

        public void OnError(Exception error) { _hub.End(error ?? new ArgumentNullException("error")); }
        public void OnCompleted() { _hub.End(null); }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            T[] values;
            lock (_values) values = _values.ToArray();
            foreach (var value in values) observer.OnNext(value);
            return _hub.Add(observer);
        }

        public void Dispose() { _hub.End(null); }
    }

    /// <summary>A value that emits itself on subscribe and then on each change (equal values are skipped).</summary>
    public class ReactiveProperty<T> : IObservable<T>, IDisposable
    {
        private readonly ObserverHub<T> _hub = new ObserverHub<T>();
        private T _value;

        public ReactiveProperty(T initialValue) { _value = initialValue; }

        public T Value
        {
            get { return _value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(_value, value)) return;
                _value = value;
                _hub.Next(value);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (_hub.IsStopped) return _hub.Add(observer);
            observer.OnNext(_value);
            return _hub.Add(observer);
        }

        public void Dispose() { _hub.End(null); }
    }

    public class IntReactiveProperty : ReactiveProperty<int>
    {
        public IntReactiveProperty(int initialValue) : base(initialValue) { }
    }
}
