using System;

namespace Garvotor.Logger
{
    /// <summary>
    /// Where DLog sends its messages: one method per severity, each with a plain, a tagged and a
    /// formatted form.
    /// </summary>
    public interface ILogStrategy
    {
        void Log(object message);
        void Log(string tag, object message);
        void LogFormat(string format, params object[] arguments);
        void Warning(object message);
        void Warning(string tag, object message);
        void WarningFormat(string format, params object[] arguments);
        void Error(object message);
        void Error(string tag, object message);
        void ErrorFormat(string format, params object[] arguments);
        void Exception(Exception exception);
    }
}
