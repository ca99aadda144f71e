/*
 * Maps a mission type onto one of the tracker's counters and reports that count against the
 * objective. Each question type reads the answered count of its category, each power-up type the
 * use count of that power-up, and the remaining types boss kills or character level ups.
 */
using Data.Model.Responses;
using Domain.Model;
using Mission.Domain;
using Mission.Domain.Service;

namespace Mission.Data
{
    /// <summary>
    /// Counts the tracked events a mission type is about; progress stops at the objective.
    /// </summary>
    public class MissionTypeProgressStrategy : IMissionProgressStrategy
    {
        private readonly MissionType _type;
        private readonly int _objective;

        public MissionTypeProgressStrategy(MissionType type, int objective)
        {
            _type = type;
            _objective = objective;
        }

        public MissionProgress GetProgress(IMissionEventsTracker tracker)
        {
            // The cap keeps Progress from passing Objective: with objective 5 and 8 tracked
            // answers the result is 5 of 5, which IsCompleted still treats as done.
            return new MissionProgress(System.Math.Min(Count(tracker), _objective), _objective);
        }

        private int Count(IMissionEventsTracker tracker)
        {
            switch (_type)
            {
                case MissionType.QuestionArt: return tracker.GetQuestionsAnswered(CategoryTypes.ART);
                case MissionType.QuestionHistory: return tracker.GetQuestionsAnswered(CategoryTypes.HIS);
                case MissionType.QuestionSports: return tracker.GetQuestionsAnswered(CategoryTypes.SPO);
                case MissionType.QuestionScience: return tracker.GetQuestionsAnswered(CategoryTypes.SCI);
                case MissionType.QuestionEntertainment: return tracker.GetQuestionsAnswered(CategoryTypes.ENT);
                case MissionType.QuestionGeography: return tracker.GetQuestionsAnswered(CategoryTypes.GEO);
                case MissionType.PowerUpBomb: return tracker.GetPowerUpsUsed(PowerUpType.Bomb);
                case MissionType.PowerUpExtraTime: return tracker.GetPowerUpsUsed(PowerUpType.Extra_Time);
                case MissionType.PowerUpSecondChance: return tracker.GetPowerUpsUsed(PowerUpType.Second_Chance);
                case MissionType.PowerUpSkipQuestion: return tracker.GetPowerUpsUsed(PowerUpType.Skip_Question);
                case MissionType.BossKill: return tracker.GetBossesKilled();
                // Every type without its own case above lands here, so a MissionType with no case
                // in this switch counts character level ups.
                default: return tracker.GetCharacterLevelUps();
            }
        }
    }
}
