/*
 * Counts gameplay events for missions: questions answered per category, bosses killed, power-ups
 * used per type, and character level-ups. Each recording method has a matching getter that reads
 * its count back as an int.
 */
namespace Mission.Domain.Service
{
    using global::Domain.Model;
    using global::Data.Model.Responses;

    public interface IMissionEventsTracker
    {
        void Clear();
        void QuestionAnswered(CategoryTypes categoryType);
        int GetQuestionsAnswered(CategoryTypes categoryType);

        void BossKilled();
        int GetBossesKilled();

        void PowerUpUsed(PowerUpType powerUp);
        int GetPowerUpsUsed(PowerUpType powerUp);

        void CharacterLeveledUp();
        int GetCharacterLevelUps();
    }
}
