/*
 * Stores four integer progress values (level, experience for the level, experience for the next
 * level, and health), and each setter clamps negatives to zero. The constructor assigns through
 * these public setters, so the clamp applies at construction and to every later assignment.
 */
using System;

namespace Assets.Scripts.Domain.Model
{
    public class PlayerProgress
    {
        private int _level;
        private int _playerExperiencePointForLevel;
        private int _experiencePointsForNextLevel;
        private int _health;

        public PlayerProgress(int level, int playerExperiencePointForLevel, int experiencePointsForNextLevel,
            int health)
        {
            Level = level;
            PlayerExperiencePointForLevel = playerExperiencePointForLevel;
            ExperiencePointsForNextLevel = experiencePointsForNextLevel;
            Health = health;
        }

        public int Level
        {
            get { return _level; }
            // Math.Max(0, value) turns -5 into 0 and leaves 7 as 7; there is no upper bound.
            set { _level = Math.Max(0, value); }
        }

        public int PlayerExperiencePointForLevel
        {
            get { return _playerExperiencePointForLevel; }
            set { _playerExperiencePointForLevel = Math.Max(0, value); }
        }

        public int ExperiencePointsForNextLevel
        {
            get { return _experiencePointsForNextLevel; }
            set { _experiencePointsForNextLevel = Math.Max(0, value); }
        }

        public int Health
        {
            get { return _health; }
            set { _health = Math.Max(0, value); }
        }
    }
}
