/*
 * Serializable level definition: boss codes, question count, and character and power-up unlock
 * codes.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class LevelDefinitionResponse
    {
        public int level;
        public string[] bossCodes;
        public int availableQuestions;
        public string characterToUnlockCode;
        public string powerUpToUnlockCode;
    }
}
