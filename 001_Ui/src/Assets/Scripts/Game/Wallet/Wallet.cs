using Assets.Scripts.Domain.Repository;

namespace Assets.Scripts.Game.Wallet
{
    /// <summary>
    /// What the player's coins allow in a match.
    /// </summary>
    public static class Wallet
    {
        public static bool CanPay(IPlayerRepository playerRepository, int coins)
        {
            return playerRepository.Get().PlayerProfile.Coins >= coins;
        }
    }
}
