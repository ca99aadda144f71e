/*
 * A log strategy whose members all do nothing. DLog installs it when SetLogStrategy receives null,
 * so every logging call stays valid while producing no output, and no format string is evaluated.
 */
using System;

namespace Garvotor.Logger
{
    public class VoidLogStrategy : ILogStrategy
    {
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
        }
    }
}
