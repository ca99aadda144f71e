/*
 * Serializable request body carrying a match id and its result text.
 */
using System;

namespace Data.Model.Requests
{
    [Serializable]
    public class EndMatchRequest
    {
        public string matchResult;
        public string matchId;
    }
}
