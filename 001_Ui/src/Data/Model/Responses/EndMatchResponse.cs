/*
 * Serializable end-of-match response wrapping a single PlayerResponse.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class EndMatchResponse
    {
        public PlayerResponse playerResponse;
    }
}
