/*
 * Serializable response carrying a crown quantity as an integer.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class PlayerCrownResponse
    {
        public int quantityCrowns;
    }
}
