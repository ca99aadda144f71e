/*
 * Serializable response carrying the resulting coin count as an integer.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class ModifyCoinsResponse
    {
        public int coins;
    }
}
