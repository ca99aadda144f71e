/*
 * Adapts ILogStrategy to a Unity ILogger by mapping each severity to the matching LogType. Plain
 * and tagged info use Log, warnings use LogType.Warning or LogWarning, errors use LogType.Error or
 * LogError, and exceptions go to LogException.
 */
using System;
using UnityEngine;

namespace Garvotor.Logger
{
    public class UnityLogStrategy : ILogStrategy
    {
        private readonly ILogger _logger;

        public UnityLogStrategy(ILogger logger)
        {
            _logger = logger;
        }

        public void Log(object message)
        {
            _logger.Log(message);
        }

        public void Log(string tag, object message)
        {
            // Resolves to ILogger.Log(string tag, object message), which logs at LogType.Log with
            // the tag attached.
            _logger.Log(tag, message);
        }

        public void LogFormat(string format, params object[] arguments)
        {
            // Formatting happens inside the Unity logger, so the arguments are passed through
            // unformatted.
            _logger.LogFormat(LogType.Log, format, arguments);
        }

        public void Warning(object message)
        {
            _logger.Log(LogType.Warning, message);
        }

        public void Warning(string tag, object message)
        {
            _logger.LogWarning(tag, message);
        }

        public void WarningFormat(string format, params object[] arguments)
        {
            _logger.LogFormat(LogType.Warning, format, arguments);
        }

        public void Error(object message)
        {
            _logger.Log(LogType.Error, message);
        }

        public void Error(string tag, object message)
        {
            _logger.LogError(tag, message);
        }

        public void ErrorFormat(string format, params object[] arguments)
        {
            _logger.LogFormat(LogType.Error, format, arguments);
        }

        public void Exception(Exception exception)
        {
            _logger.LogException(exception);
        }
    }
}
