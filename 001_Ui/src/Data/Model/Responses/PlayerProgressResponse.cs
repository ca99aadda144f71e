/*
 * Serializable progress record for level, experience and health, with every field marked Obsolete.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class PlayerProgressResponse
    {
        [Obsolete]
        public int level;
        [Obsolete]
        public int playerExperiencePointForLevel;
        [Obsolete]
        public int experiencePointsForNextLevel;
        [Obsolete]
        public int health;
    }
}
