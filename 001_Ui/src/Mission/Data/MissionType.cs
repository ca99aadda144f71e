/*
 * Mission kinds with explicit values: 0 to 5 are question categories, 6 to 9 power-up uses, 10
 * boss kills and 11 character level-ups. These groups match the counters that
 * IMissionEventsTracker exposes.
 */
namespace Mission.Data
{
    public enum MissionType
    {
        QuestionArt = 0,
        QuestionHistory = 1,
        QuestionSports = 2,
        QuestionScience = 3,
        QuestionEntertainment = 4,
        QuestionGeography = 5,
        PowerUpBomb = 6,
        PowerUpExtraTime = 7,
        PowerUpSecondChance = 8,
        PowerUpSkipQuestion = 9,
        BossKill = 10,
        CharacterLevelUp = 11
    }
}
