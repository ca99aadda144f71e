/*
 * Defines a login failure exception built from a message and an inner exception, with two constant
 * messages for callers to pass in.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Assets.Scripts.Data.Exception
{
    public class LoginException : System.Exception
    {
        public const string ErrorRestClient = "REST Client error";
        public const string ErrorResponseMapping = "Response mapping error";

        public LoginException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
