/*
 * Defines a world by its ordinal and its starting and last level. The constructor checks that all
 * three are non-negative and that the last level is not below the starting one.
 */
namespace Domain.Model
{
    public class WorldDefinition
    {
        private const string OrdinalCannotBeNegative = "Ordinal cannot be negative";
        private const string StartingLevelCannotBeNegative = "Starting level cannot be negative";
        private const string LastLevelCannotBeNegative = "Last level cannot be negative";
        private const string LastLevelMustBeGreaterOrEqualThanStartingLevel =
            "Last level must be greater or equal than starting level";

        public WorldDefinition(int ordinal, int startingLevel, int lastLevel)
        {
            // Checks run in order through Utils.Validations.CheckArgument with the message
            // constants above. A starting level of 5 with a last level of 5 passes, while 5 and 4
            // fails only the final check.
            Utils.Validations.CheckArgument(ordinal >= 0, OrdinalCannotBeNegative);
            Utils.Validations.CheckArgument(startingLevel >= 0, StartingLevelCannotBeNegative);
            Utils.Validations.CheckArgument(lastLevel >= 0, LastLevelCannotBeNegative);
            Utils.Validations.CheckArgument(lastLevel >= startingLevel, LastLevelMustBeGreaterOrEqualThanStartingLevel);

            Ordinal = ordinal;
            StartingLevel = startingLevel;
            LastLevel = lastLevel;
        }

        public int Ordinal { get; private set; }
        public int StartingLevel { get; private set; }
        public int LastLevel { get; private set; }
    }
}
