using System;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests.Support
{
    /// <summary>
    /// Steps the engine's frame loop as a test needs: a fixed step, and a short real pause only
    /// where a reply from another thread (HTTP) is awaited.
    /// </summary>
    public static class Frames
    {
        public const float Step = 0.1f;

        public static void Run(float seconds)
        {
            // A short real pause a frame lets replies from other threads (HTTP) come in meanwhile.
            for (var t = 0f; t < seconds; t += Step)
            {
                Thread.Sleep(1);
                EngineLoop.RunFrame(Step);
            }
        }

        public static void Until(Func<bool> condition, float maxEngineSeconds = 60f, int realPauseMs = 2, Func<string> describe = null)
        {
            for (var t = 0f; t < maxEngineSeconds; t += Step)
            {
                if (condition()) return;
                if (realPauseMs > 0) Thread.Sleep(realPauseMs);
                EngineLoop.RunFrame(Step);
            }
            Assert.True(condition(), "condition not met within " + maxEngineSeconds + "s of engine time"
                + (describe == null ? "" : ": " + describe()));
        }
    }
}
