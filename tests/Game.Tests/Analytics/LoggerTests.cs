/*
 * Checks that DLog sends Info, Warning and Error lines through a ConsoleLogger to Console.Out in
 * its tagged format, and that a null strategy writes nothing. Captured swaps Console.Out for a
 * StringWriter only for the duration of one call.
 */
using System;
using System.IO;
using Garvotor.Logger;
using Xunit;

namespace Game.Tests.Analytics
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, so no other test in it swaps the
    /// process-wide Console.Out while this test captures it.
    /// </summary>
    [Collection("Console")]
    public class LoggerTests
    {
        private static string Captured(Action log)
        {
            var original = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try { log(); }
            finally { Console.SetOut(original); }
            return writer.ToString();
        }

        [Fact]
        public void DLogWritesThroughItsStrategyAndANullStrategyDiscardsEverything()
        {
            try
            {
                DLog.SetLogStrategy(new ConsoleLogger());
                var written = Captured(() =>
                {
                    DLog.Info("Splash", "loaded");
                    DLog.WarningFormat("{0} of {1}", 1, 3);
                    DLog.Error("boom");
                });
                // Newlines are normalized so the expected text also matches on Windows, where
                // WriteLine ends lines with "\r\n".
                Assert.Equal("(INFO) [Splash]: loaded\n(WARNING) 1 of 3\n(ERROR) boom\n",
                    written.Replace("\r\n", "\n"));

                DLog.SetLogStrategy(null);
                Assert.Equal("", Captured(() =>
                {
                    DLog.Info("hidden");
                    DLog.Exception(new InvalidOperationException("hidden"));
                }));
            }
            finally
            {
                // Restores a ConsoleLogger even when an assertion fails, so later tests do not run
                // with the null strategy left in place.
                DLog.SetLogStrategy(new ConsoleLogger());
            }
        }
    }
}
