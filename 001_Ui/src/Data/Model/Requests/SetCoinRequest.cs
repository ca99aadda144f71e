/*
 * Serializable request body carrying a coin count as an integer.
 */
using System;

namespace Data.Model.Requests
{
    [Serializable]
    public class SetCoinRequest
    {
        public int coins;
    }
}
