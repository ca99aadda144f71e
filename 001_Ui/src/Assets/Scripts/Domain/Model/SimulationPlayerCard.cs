/*
 * Pairs a card code with a level, both fixed at construction and neither validated.
 */
namespace Assets.Scripts.Domain.Model
{
    public class SimulationPlayerCard
    {
        public SimulationPlayerCard(string code, int level)
        {
            Code = code;
            Level = level;
        }

        public string Code { get; private set; }
        public int Level { get; private set; }
    }
}
