namespace Garvotor.UITester
{
    /// <summary>
    /// A wait that a UI test yields. The runner checks it once a frame and steps the test again
    /// once it can proceed; if its timeout passes first, the test fails. The clock starts at the
    /// first check, on the engine's time.
    /// </summary>
    public abstract class Condition
    {
        /// <summary>
        /// Seconds that a wait on the scene gets when the test sets no Timeout.
        /// </summary>
        public static float DefaultTimeout = 10f;

        private float _timeout = -1f;
        private bool _met;

        protected float StartTime = -1f;

        /// <summary>
        /// Sets how long this wait may take, and returns it to be yielded.
        /// </summary>
        public Condition Timeout(float seconds)
        {
            _timeout = seconds;
            return this;
        }

        /// <summary>
        /// True once the wait has been met; it stays true after that.
        /// </summary>
        public bool CanProceed()
        {
            if (StartTime < 0f) StartTime = UnityEngine.Time.time;
            if (!_met) _met = IsMet();
            return _met;
        }

        /// <summary>
        /// Why the wait can no longer pass, or null while it still may.
        /// </summary>
        internal virtual string Failure()
        {
            float limit = _timeout >= 0f ? _timeout : DefaultLimit;
            if (_met || limit < 0f || StartTime < 0f || UnityEngine.Time.time - StartTime < limit) return null;
            return "timed out after " + limit + "s waiting for " + this;
        }

        protected abstract bool IsMet();

        /// <summary>
        /// The timeout without a Timeout call; below zero, none.
        /// </summary>
        protected virtual float DefaultLimit
        {
            get { return DefaultTimeout; }
        }

        /// <summary>
        /// Both waits, one after the other: b is checked (and its clock started) only once a is
        /// met, so `screen.Timeout(10) & WaitFor.Seconds(0.5f)` waits half a second after the
        /// screen shows.
        /// </summary>
        public static Condition operator &(Condition a, Condition b)
        {
            return new Both(a, b);
        }

        /// <summary>
        /// Either wait; both are checked each frame, so each one's CanProceed tells which was met.
        /// Fails once both have timed out.
        /// </summary>
        public static Condition operator |(Condition a, Condition b)
        {
            return new Either(a, b);
        }

        private class Both : Condition
        {
            private readonly Condition _a, _b;

            public Both(Condition a, Condition b) { _a = a; _b = b; }

            protected override bool IsMet() { return _a.CanProceed() && _b.CanProceed(); }

            protected override float DefaultLimit { get { return -1f; } }

            internal override string Failure() { return base.Failure() ?? _a.Failure() ?? _b.Failure(); }

            public override string ToString() { return _a + " and then " + _b; }
        }

        private class Either : Condition
        {
            private readonly Condition _a, _b;

            public Either(Condition a, Condition b) { _a = a; _b = b; }

            protected override bool IsMet()
            {
                bool a = _a.CanProceed();
                bool b = _b.CanProceed();
                return a || b;
            }

            protected override float DefaultLimit { get { return -1f; } }

            internal override string Failure()
            {
                if (_a.Failure() != null && _b.Failure() != null) return "timed out waiting for " + this;
                return base.Failure();
            }

            public override string ToString() { return _a + " or " + _b; }
        }
    }
}
