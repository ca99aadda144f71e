/*
 * Holds an integer version number that only the constructor sets, as its setter is private.
 */
namespace Data.Client
{
    public class SimulationVersion
    {
        public SimulationVersion(int value)
        {
            Value = value;
        }

        public int Value
        {
            get;
            private set;
        }
    }
}
