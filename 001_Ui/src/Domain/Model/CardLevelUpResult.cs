/*
 * Wraps the player progress returned after a card level-up, stored without validation.
 */
using Assets.Scripts.Domain.Model;

namespace Domain.Model
{
    public class CardLevelUpResult
    {
        public CardLevelUpResult(PlayerProgress playerProgress)
        {
            PlayerProgress = playerProgress;
        }
        
        public PlayerProgress PlayerProgress { get; private set; }
    }
}
