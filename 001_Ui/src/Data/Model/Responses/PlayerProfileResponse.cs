/*
 * Serializable profile counters: coins and match wins, losses and draws.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class PlayerProfileResponse
    {
        public int coins;
        public int matchWin;
        public int matchLoss;
        public int matchDraw;
    }
}
