/*
 * Describes one level: its number, boss codes, question count, and an optional character and
 * power-up to unlock.
 */
using Utils;

namespace Domain.Model
{
    public class LevelDefinition
    {
        public LevelDefinition(int level, string[] bossCodes, int availableQuestions, string characterToUnlockCode, string powerUpToUnlockCode)
        {
            Level = level;
            BossCodes = bossCodes;
            AvailableQuestions = availableQuestions;
            CharacterToUnlockCode = characterToUnlockCode;
            PowerUpToUnlockCode = powerUpToUnlockCode;
        }

        public int Level { get; private set; }

        /// <summary>
        /// The array is stored as passed, so any later changes the caller makes to it show through
        /// BossCodes.
        /// </summary>
        public string[] BossCodes { get; private set; }

        public int AvailableQuestions { get; private set; }

        public string CharacterToUnlockCode { get; private set; }

        public string PowerUpToUnlockCode { get; private set; }
        
        public Maybe<string> GetCharacterToUnlockCode()
        {
            // A null or empty code yields None; any other code is wrapped in Some.
            return HasCharacterToUnlock() ?
                Maybe<string>.Some(CharacterToUnlockCode) 
              : Maybe<string>.None();
        }

        public bool HasCharacterToUnlock()
        {
            return !string.IsNullOrEmpty(CharacterToUnlockCode);
        }
    }
}
