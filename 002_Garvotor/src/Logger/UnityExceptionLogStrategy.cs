/*
 * A log strategy that drops every message and forwards only exceptions to a Unity ILogger.
 * Installing it into DLog therefore records exceptions alone.
 */
using System;
using UnityEngine;

namespace Garvotor.Logger
{
    public class UnityExceptionLogStrategy : ILogStrategy
    {
        private readonly ILogger _logger;

        public UnityExceptionLogStrategy(ILogger logger)
        {
            // A null logger is accepted here and causes a NullReferenceException only when
            // Exception is called.
            _logger = logger;
        }

        public void Log(object message)
        {
        }

        public void Log(string tag, object message)
        {
        }

        public void LogFormat(string format, params object[] arguments)
        {
        }

        public void Warning(object message)
        {
        }

        public void Warning(string tag, object message)
        {
        }

        public void WarningFormat(string format, params object[] arguments)
        {
        }

        public void Error(object message)
        {
        }

        public void Error(string tag, object message)
        {
        }

        public void ErrorFormat(string format, params object[] arguments)
        {
        }

        public void Exception(Exception exception)
        {
            _logger.LogException(exception);
        }
    }
}
