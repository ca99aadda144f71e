/*
 * Named averaging reset intervals as integers, with Never set to int.MaxValue.
 */
namespace Entitas.Unity.VisualDebugging {

    public enum AvgResetInterval {
        Always = 1,
        VeryFast = 30,
        Fast = 60,
        Normal = 120,
        Slow = 300,
        Never = int.MaxValue
    }
}
