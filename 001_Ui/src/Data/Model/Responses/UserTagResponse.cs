/*
 * Serializable response carrying a single tag string.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class UserTagResponse
    {
        public string tag;
    }
}
