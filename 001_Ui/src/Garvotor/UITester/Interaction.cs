using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Garvotor.UITester
{
    /// <summary>
    /// Fakes the player's taps. A tap goes to the target's GameObject as a finger's would: a Button
    /// runs onClick when active and interactable, a Toggle or ToggleView flips. A tap on an inactive
    /// object does nothing; a missing target fails the test.
    /// </summary>
    public static class Interaction
    {
        public static void FakePress(Component target)
        {
            if (target == null) throw new UITestFailure("FakePress got no object to press");
            UiInput.Click(target.gameObject);
        }

        public static void FakeToggle(Toggle toggle)
        {
            FakePress(toggle);
        }
    }
}
