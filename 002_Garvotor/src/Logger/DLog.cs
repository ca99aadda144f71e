/*
 * A static entry point that forwards every log call to one shared ILogStrategy, so the output
 * target can be swapped at runtime without touching callers. Console output is the default until
 * SetLogStrategy replaces it.
 */
using System;

namespace Garvotor.Logger
{
    public static class DLog
    {
        /// <summary>
        /// Never null, because both the initializer and SetLogStrategy always set a strategy.
        /// </summary>
        private static ILogStrategy _logStrategy = new ConsoleLogger();

        public static void SetLogStrategy(ILogStrategy logStrategy)
        {
            // Passing null installs VoidLogStrategy, which silences all logging instead of causing
            // a NullReferenceException on the next call.
            if (logStrategy == null) logStrategy = new VoidLogStrategy();
            _logStrategy = logStrategy;
        }

        public static void Info(object message)
        {
            _logStrategy.Log(message);
        }

        public static void Info(string tag, object message)
        {
            _logStrategy.Log(tag, message);
        }

        /// <summary>
        /// Formatting is left to the strategy, so whether a malformed format throws depends on
        /// which strategy is installed.
        /// </summary>
        public static void InfoFormat(string format, params object[] arguments)
        {
            _logStrategy.LogFormat(format, arguments);
        }

        public static void Warning(object message)
        {
            _logStrategy.Warning(message);
        }

        public static void Warning(string tag, object message)
        {
            _logStrategy.Warning(tag, message);
        }

        public static void WarningFormat(string format, params object[] arguments)
        {
            _logStrategy.WarningFormat(format, arguments);
        }

        public static void Error(object message)
        {
            _logStrategy.Error(message);
        }

        public static void Error(string tag, object message)
        {
            _logStrategy.Error(tag, message);
        }

        public static void ErrorFormat(string format, params object[] arguments)
        {
            _logStrategy.ErrorFormat(format, arguments);
        }

        public static void Exception(Exception exception)
        {
            _logStrategy.Exception(exception);
        }
    }
}
