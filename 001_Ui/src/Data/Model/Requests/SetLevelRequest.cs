/*
 * Serializable request body carrying a wins count as an integer.
 */
using System;

namespace Data.Model.Requests
{
    [Serializable]
    public class SetLevelRequest
    {
        public int wins;
    }
}
