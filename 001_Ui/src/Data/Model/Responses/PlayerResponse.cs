/*
 * Serializable player payload: roster array, current level and wallet.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class PlayerResponse
    {
        public PlayerRosterItemResponse[] roster;
        public int currentLevel;
        public WalletResponse wallet;
    }
}
