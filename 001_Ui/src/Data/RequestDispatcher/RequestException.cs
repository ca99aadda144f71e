/*
 * Raised by RequestDispatcher for network errors, the type its delayed retry handles.
 */
using System;

namespace Data.RequestDispatcher
{
    public class RequestException : Exception
    {
        public RequestException(string message) : base(message)
        {
        }
    }
}
