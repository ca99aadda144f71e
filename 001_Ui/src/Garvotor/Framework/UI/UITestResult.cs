namespace Garvotor.Framework.UI
{
    /// <summary>
    /// The outcome of one UI test, as the UITestRunner reports it: "Suite.Test", and the reason
    /// when it failed.
    /// </summary>
    public class UITestResult
    {
        public string Name;
        public bool Passed;
        public string Reason;

        public override string ToString()
        {
            return Passed ? "PASS " + Name : "FAIL " + Name + ": " + Reason;
        }
    }
}
