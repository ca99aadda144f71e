// Stand-in for DOTween: tweens and sequences on a timeline, advanced by the engine's frames.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal float delay, duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool relative, independentUpdate, started, completed, active = true, playing = true;
        internal object target, id;
        internal Sequence parent;
        internal TweenCallback onComplete, onUpdate;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        // A destroyed Unity target (== null) stops the tween, as DOTween's safe mode does.
        internal bool TargetGone { get { var o = target as UnityEngine.Object; return !ReferenceEquals(o, null) && o == null; } }

        // Renders the tween at time t after its delay; fires OnUpdate, and OnComplete once at the end.
        internal void Render(float t)
        {
            if (!started) { started = true; Startup(); }
            bool end = t >= FullDuration;
            int loop = 0;
            float lt = 0f;
            if (end) { loop = loops - 1; lt = duration; }
            else if (duration > 0f) { loop = (int)(t / duration); lt = t - loop * duration; }
            Goto(loop, lt);
            if (onUpdate != null) onUpdate();
            if (end && !completed) { completed = true; if (onComplete != null) onComplete(); }
        }

        internal virtual void Startup() { }
        internal abstract void Goto(int loop, float lt);
        internal abstract void ResetToStart();

        internal void Kill()
        {
            active = false;
            var s = this as Sequence;
            if (s != null) foreach (var i in s.items) if (i.tween != null) i.tween.Kill();
        }

        // Jumps to the end (firing OnComplete); no effect with infinite loops.
        internal bool Complete()
        {
            if (!active || completed || loops < 0) return false;
            elapsed = delay + FullDuration;
            Render(FullDuration);
            return true;
        }

        internal void Rewind(bool includeDelay)
        {
            ResetToStart();
            elapsed = includeDelay ? 0f : delay;
            completed = false;
            playing = false;
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener() { ease = Ease.OutQuad; }
        internal abstract void SetFrom();

        internal override void Goto(int loop, float lt)
        {
            float p = duration > 0f ? lt / duration : 1f;
            // Only Yoyo is handled, so LoopType.Incremental plays like Restart here, whereas
            // DOTween adds one full change to the start and end after each loop.
            if (loopType == LoopType.Yoyo && (loop & 1) == 1) p = 1f - p;
            if (!TargetGone) Apply(EaseCurve.Eval(ease, p));
        }

        internal override void ResetToStart() { if (started && !TargetGone) Apply(0f); }
        internal abstract void Apply(float e);
    }

    internal sealed class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> get;
        readonly DOSetter<T> set;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T, T> add;
        T start, end;
        bool isFrom;

        internal TweenerCore(object target, DOGetter<T> get, DOSetter<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            this.target = target; this.get = get; this.set = set; this.end = end; this.duration = duration; this.lerp = lerp; this.add = add;
        }

        internal override void Startup()
        {
            if (isFrom) return;
            start = get();
            if (relative) end = add(start, end);
        }

        // From(): the current value becomes the end and the target jumps to the given value now.
        internal override void SetFrom()
        {
            T cur = get();
            start = relative ? add(cur, end) : end;
            end = cur;
            isFrom = true;
            set(start);
        }

        internal override void Apply(float e) { set(lerp(start, end, e)); }
    }

    public sealed class Sequence : Tween
    {
        internal sealed class Item { public float at; public Tween tween; public TweenCallback callback; public bool done; }
        internal readonly List<Item> items = new List<Item>();
        int curLoop = -1;
        internal static bool muteCallbacks;

        internal Sequence() { ease = Ease.Linear; }

        void Add(float at, Tween t, TweenCallback cb)
        {
            var item = new Item { at = at, tween = t, callback = cb };
            int i = items.Count;
            while (i > 0 && items[i - 1].at > at) i--;
            items.Insert(i, item);
            float endAt = at;
            if (t != null)
            {
                t.parent = this;
                if (t.loops < 0) t.loops = 1;
                item.at = at + t.delay;
                t.delay = 0f;
                endAt = item.at + t.FullDuration;
            }
            if (endAt > duration) duration = endAt;
        }

        public Sequence Append(Tween t) { Add(duration, t, null); return this; }
        public Sequence Insert(float atPosition, Tween t) { Add(atPosition, t, null); return this; }
        public Sequence AppendCallback(TweenCallback callback) { Add(duration, null, callback); return this; }

        internal override void Goto(int loop, float lt)
        {
            if (loop != curLoop)
            {
                if (curLoop >= 0) { Advance(duration); ResetToStart(); }
                curLoop = loop;
            }
            Advance(duration > 0f ? EaseCurve.Eval(ease, lt / duration) * duration : 0f);
        }

        // Runs every part whose start is reached, in timeline order; each callback once a loop.
        void Advance(float pos)
        {
            foreach (var i in items.ToArray())
            {
                if (i.done || pos < i.at) continue;
                if (i.tween == null) { i.done = true; if (!muteCallbacks) i.callback(); continue; }
                if (!i.tween.active) { i.done = true; continue; }
                i.tween.Render(pos - i.at);
                if (i.tween.completed) i.done = true;
            }
        }

        internal override void ResetToStart()
        {
            for (int k = items.Count - 1; k >= 0; k--)
            {
                var i = items[k];
                i.done = false;
                if (i.tween != null) { i.tween.ResetToStart(); i.tween.completed = false; }
            }
            curLoop = -1;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static Driver driver;

        sealed class Driver : UnityEngine.MonoBehaviour
        {
            void Update() { Step(UnityEngine.Time.deltaTime, UnityEngine.Time.unscaledDeltaTime); }
            void OnDestroy() { if (driver == this) KillAll(); }
        }

        internal static T Add<T>(T t) where T : Tween
        {
            if (driver == null)
            {
                // The driver object is not marked DontDestroyOnLoad as DOTween's is, so a
                // single-mode scene load destroys it; its OnDestroy then kills every tween, and
                // the next new tween makes a fresh driver.
                var go = new UnityEngine.GameObject("[DOTween]");
                driver = go.AddComponent<Driver>();
            }
            tweens.Add(t);
            return t;
        }

        public static Sequence Sequence() { return Add(new Sequence()); }

        internal static Tweener Make<T>(object target, DOGetter<T> get, DOSetter<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            return Add(new TweenerCore<T>(target, get, set, end, duration, lerp, add));
        }

        internal static Tweener Float(object target, DOGetter<float> get, DOSetter<float> set, float end, float duration)
        {
            return Make(target, get, set, end, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Float(null, getter, setter, endValue, duration);
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Make(null, getter, setter, endValue, duration, (a, b, p) => (int)Math.Round(a + (b - a) * (double)p), (a, b) => a + b);
        }

        public static Tweener To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration)
        {
            return Make(null, getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);
        }

        public static Tweener To(DOGetter<UnityEngine.Vector3> getter, DOSetter<UnityEngine.Vector3> setter, UnityEngine.Vector3 endValue, float duration)
        {
            return Make(null, getter, setter, endValue, duration, ShortcutExtensions.Lerp, ShortcutExtensions.Add);
        }

        public static Tweener ToAlpha(DOGetter<UnityEngine.Color> getter, DOSetter<UnityEngine.Color> setter, float endValue, float duration)
        {
            return Float(null, () => getter().a, a => { var c = getter(); c.a = a; setter(c); }, endValue, duration);
        }

        // Kills every tween (nothing calls it in the game; a reset between games may).
        public static void KillAll()
        {
            // Returns no count and takes no complete flag, unlike DOTween's KillAll.
            foreach (var t in tweens) t.Kill();
            tweens.Clear();
        }

        // Kills the tweens whose id or target is the given object.
        public static int Kill(object targetOrId)
        {
            // No complete flag either: DOTween's Kill can complete the tweens before killing them.
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active && t.parent == null && (Equals(t.id, targetOrId) || t.target == targetOrId)) { t.Kill(); n++; }
            return n;
        }

        internal static int Complete(object target, bool withCallbacks)
        {
            int n = 0;
            DG.Tweening.Sequence.muteCallbacks = !withCallbacks;
            try
            {
                foreach (var t in tweens.ToArray())
                    if (t.parent == null && t.target == target && t.Complete()) { n++; t.Kill(); }
            }
            finally { DG.Tweening.Sequence.muteCallbacks = false; }
            return n;
        }

        // SetUpdate(true) tweens ignore Time.timeScale. Advances the tweens that existed at the start of the step; tweens made meanwhile start next step.
        internal static void Step(float dt, float unscaledDt)
        {
            int count = tweens.Count;
            for (int k = 0; k < count && k < tweens.Count; k++)
            {
                var t = tweens[k];
                if (!t.active || t.parent != null || !t.playing) continue;
                if (t.TargetGone) { t.Kill(); continue; }
                try
                {
                    t.elapsed += t.independentUpdate ? unscaledDt : dt;
                    if (t.elapsed < t.delay) continue;
                    t.Render(t.elapsed - t.delay);
                    if (t.completed) t.Kill();
                }
                catch (Exception e)
                {
                    t.Kill();
                    UnityEngine.Debug.LogWarning("DOTween: a tween was killed by an error: " + e);
                }
            }
            tweens.RemoveAll(t => !t.active || t.parent != null);
        }
    }
}
