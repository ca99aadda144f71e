/*
 * Serializable match-start request with country, language and level number.
 */
using System;

namespace Data.Model.Requests
{
    [Serializable]
    public class StartMatchRequest
    {
        public string country;
        public string language;
        public int level;
    }
}
