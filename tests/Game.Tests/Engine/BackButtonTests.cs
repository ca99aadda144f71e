/*
 * Checks how BackButtonBehaviour passes the Escape key to the IBackPressedHandler components under
 * its GameObject. Handlers are asked in ascending GetOrder, asking stops at the first handler that
 * returns true, and handlers on inactive objects are not asked. Each Handler writes its name to a
 * shared list when asked, so the list records the order in which they were asked.
 */
using System.Collections.Generic;
using Game.Tests.Support;
using Ui.BackButton;
using UnityEngine;
using Xunit;

namespace Game.Tests.Engine
{
    public class BackButtonTests
    {
        public class Handler : MonoBehaviour, IBackPressedHandler
        {
            /// <summary>
            /// Static, so it is shared by every Handler and outlives a test; the test clears it
            /// before pressing the key and again between frames.
            /// </summary>
            public static readonly List<string> Asked = new List<string>();
            public int Order;
            public bool Answer;
            public int GetOrder() { return Order; }
            public bool OnBackPressed() { Asked.Add(name); return Answer; }
        }

        private static void Add(GameObject parent, string name, int order, bool answer)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            var handler = go.AddComponent<Handler>();
            handler.Order = order;
            handler.Answer = answer;
        }

        [Fact]
        public void TheLowestOrderThatAnswersTrueTakesTheBackKey()
        {
            EngineLoop.Reset();
            Handler.Asked.Clear();
            var root = new GameObject("Root");
            root.AddComponent<BackButtonBehaviour>();
            var canvas = new GameObject("Canvas");
            canvas.transform.SetParent(root.transform);
            // Hidden has the lowest order but is inactive, so it is skipped. GenericPopup (50) is
            // asked and declines. Popup (100) accepts, which stops the walk, so Dock and Screen
            // are never asked.
            Add(canvas, "Screen", 300, true);
            Add(canvas, "Dock", 200, false);
            Add(canvas, "Popup", 100, true);
            Add(canvas, "GenericPopup", 50, false);
            Add(root, "Hidden", 10, true);
            root.transform.Find("Hidden").gameObject.SetActive(false);
            Frames.Run(0.2f);

            Input.PressKey(KeyCode.Escape);
            EngineLoop.RunFrame(Frames.Step);

            Assert.Equal(new[] { "GenericPopup", "Popup" }, Handler.Asked);
            Handler.Asked.Clear();
            // A further frame without a new press asks no one, so one press is handled exactly
            // once.
            EngineLoop.RunFrame(Frames.Step);
            Assert.Empty(Handler.Asked);
        }
    }
}
