/*
 * Pairs a unit code with a level, which StatsContainer uses to build that unit's stats.
 */
namespace Ui.Screens.StatsScreen
{
    public class UnitStatInfo
    {
        public readonly string Code;
        public readonly int Level;
        public UnitStatInfo(string code, int level)
        {
            Code = code;
            Level = level;
        }
    }
}
