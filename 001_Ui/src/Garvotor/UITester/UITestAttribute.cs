using System;

namespace Garvotor.UITester
{
    /// <summary>
    /// Marks a UI test: a public method with no arguments that returns IEnumerable, on a class with
    /// a parameterless constructor. The UITestRunner steps what it yields, one step a frame.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class UITestAttribute : Attribute
    {
    }
}
