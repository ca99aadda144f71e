/*
 * Writes log messages to standard output. Each message is prefixed with a severity of INFO,
 * WARNING or ERROR in parentheses, and tagged overloads add the tag in brackets. Exceptions are
 * printed without a severity prefix.
 */
using System;

namespace Garvotor.Logger
{
    public class ConsoleLogger : ILogStrategy
    {
        private const string InfoTag = "INFO";

        private const string WarningTag = "WARNING";

        private const string ErrorTag = "ERROR";

        public void Log(object message)
        {
            Write(InfoTag, message);
        }

        public void Log(string tag, object message)
        {
            WriteWithTag(InfoTag, tag, message);
        }

        /// <summary>
        /// string.Format throws FormatException when the format references more arguments than are
        /// passed.
        /// </summary>
        public void LogFormat(string format, params object[] arguments)
        {
            Write(InfoTag, string.Format(format, arguments));
        }

        public void Warning(object message)
        {
            Write(WarningTag, message);
        }

        public void Warning(string tag, object message)
        {
            WriteWithTag(WarningTag, tag, message);
        }

        public void WarningFormat(string format, params object[] arguments)
        {
            Write(WarningTag, string.Format(format, arguments));
        }

        public void Error(object message)
        {
            Write(ErrorTag, message);
        }

        public void Error(string tag, object message)
        {
            WriteWithTag(ErrorTag, tag, message);
        }

        public void ErrorFormat(string format, params object[] arguments)
        {
            Write(ErrorTag, string.Format(format, arguments));
        }

        public void Exception(Exception exception)
        {
            // Prints the type, message and stack trace as given by Exception.ToString.
            Console.WriteLine(exception);
        }

        private void Write(string severity, object message)
        {
            // Warning("low disk") prints "(WARNING) low disk". A null message prints as empty
            // text.
            Console.WriteLine("({0}) {1}", severity, message);
        }

        private void WriteWithTag(string severity, string tag, object message)
        {
            // Error("Net", "timeout") prints "(ERROR) [Net]: timeout".
            Console.WriteLine("({0}) [{1}]: {2}", severity, tag, message);
        }
    }
}
