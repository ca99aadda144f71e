using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Garvotor.Framework.UI;
using Ui.Base;
using UnityEngine;

namespace Garvotor.UITester
{
    /// <summary>
    /// Runs the [UITest] methods of this assembly while the game runs, stepping the current test
    /// once a frame from Update. Suites run in name order, their tests in written order. A yielded
    /// Condition is waited for (its timeout fails the test), a yielded IEnumerable or IEnumerator
    /// runs inline, anything else waits a frame; an exception or failed Assert fails the test.
    /// Every test starts from the splash (it waits for the splash, then the main screen), so
    /// before each test but the first the game is restarted.
    /// </summary>
    public class UITestRunner : MonoBehaviour
    {
        /// <summary>
        /// Comma-separated suite class names (or "Suite.Test") to run; empty runs every suite.
        /// </summary>
        public string Filter;

        public bool RestartBetweenTests = true;

        /// <summary>
        /// How the game is restarted between tests; when null, the game's own restart
        /// (UiManager.Restart: screens closed, back to the splash).
        /// </summary>
        public System.Action RestartGame;

        public readonly List<UITestResult> Results = new List<UITestResult>();
        public int PassedCount { get; private set; }
        public int FailedCount { get; private set; }
        public bool Finished { get; private set; }
        public event System.Action<UITestRunner> OnFinished;

        private Queue<MethodInfo> _tests;
        private MethodInfo _test;
        private readonly Stack<IEnumerator> _steps = new Stack<IEnumerator>();
        private Condition _waitingFor;
        private bool _anyStarted;

        private void Update()
        {
            if (Finished) return;
            if (_tests == null) _tests = new Queue<MethodInfo>(FindTests());
            try
            {
                if (_test == null) StartNext();
                else Step();
            }
            catch (System.Exception e)
            {
                End(Reason(e));
            }
        }

        /// <summary>
        /// Sets up the next test; its first step runs on the next frame, after the restart.
        /// </summary>
        private void StartNext()
        {
            if (_tests.Count == 0)
            {
                Finish();
                return;
            }
            _test = _tests.Dequeue();
            string invalid = Invalid(_test);
            if (invalid != null)
            {
                End(invalid);
                return;
            }
            if (_anyStarted && RestartBetweenTests) Restart();
            _anyStarted = true;
            object suite = _test.IsStatic ? null : System.Activator.CreateInstance(_test.DeclaringType);
            _steps.Push(((IEnumerable) _test.Invoke(suite, null)).GetEnumerator());
        }

        private void Step()
        {
            if (_waitingFor != null)
            {
                if (!_waitingFor.CanProceed())
                {
                    string failure = _waitingFor.Failure();
                    if (failure != null) End(failure);
                    return;
                }
                _waitingFor = null;
            }
            while (_steps.Count > 0)
            {
                IEnumerator top = _steps.Peek();
                if (!top.MoveNext())
                {
                    _steps.Pop();
                    continue;
                }
                object step = top.Current;
                if (step is Condition)
                {
                    _waitingFor = (Condition) step;
                    return;
                }
                if (step is IEnumerable && !(step is string)) _steps.Push(((IEnumerable) step).GetEnumerator());
                else if (step is IEnumerator) _steps.Push((IEnumerator) step);
                else return;
            }
            End(null);
        }

        private void Restart()
        {
            if (RestartGame != null)
            {
                RestartGame();
                return;
            }
            var uiManager = FindObjectOfType<UiManager>();
            if (uiManager != null) uiManager.Restart();
        }

        /// <summary>
        /// Records the current test as passed (no reason) or failed.
        /// </summary>
        private void End(string failure)
        {
            if (_test == null) return;
            var result = new UITestResult
            {
                Name = _test.DeclaringType.Name + "." + _test.Name,
                Passed = failure == null,
                Reason = failure == null ? null : failure.Replace("\r", " ").Replace("\n", " ")
            };
            Results.Add(result);
            if (result.Passed) PassedCount++;
            else FailedCount++;
            System.Console.WriteLine(result);
            _test = null;
            _steps.Clear();
            _waitingFor = null;
        }

        private void Finish()
        {
            Finished = true;
            System.Console.WriteLine(PassedCount + " passed, " + FailedCount + " failed");
            if (OnFinished != null) OnFinished(this);
        }

        private IEnumerable<MethodInfo> FindTests()
        {
            System.Type[] types;
            try
            {
                types = typeof(UITestRunner).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance
                                     | BindingFlags.Static | BindingFlags.DeclaredOnly;
            return types.OrderBy(t => t.FullName, System.StringComparer.Ordinal)
                .SelectMany(t => t.GetMethods(all)
                    .Where(m => m.IsDefined(typeof(UITestAttribute), false) && Selected(t, m))
                    .OrderBy(m => m.MetadataToken))
                .ToList();
        }

        private bool Selected(System.Type suite, MethodInfo test)
        {
            string[] names = (Filter ?? "").Split(',').Select(n => n.Trim()).Where(n => n.Length > 0).ToArray();
            return names.Length == 0 || names.Any(n => Same(n, suite.Name) || Same(n, suite.FullName)
                                                       || Same(n, suite.Name + "." + test.Name));
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, System.StringComparison.OrdinalIgnoreCase);
        }

        private static string Invalid(MethodInfo test)
        {
            if (!test.IsPublic || test.GetParameters().Length > 0 || test.ContainsGenericParameters
                || !typeof(IEnumerable).IsAssignableFrom(test.ReturnType))
                return "a UI test must be public, take no arguments and return IEnumerable";
            if (!test.IsStatic && (test.DeclaringType.IsAbstract || test.DeclaringType.GetConstructor(System.Type.EmptyTypes) == null))
                return "the suite needs a public parameterless constructor";
            return null;
        }

        private static string Reason(System.Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            return e is UITestFailure ? e.Message : e.GetType().Name + ": " + e.Message;
        }
    }
}
