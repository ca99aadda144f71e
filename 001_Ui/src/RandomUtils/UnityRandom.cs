namespace RandomUtils
{
    /// <summary>
    /// Unity's random: Range excludes max, Value is in [0, 1].
    /// </summary>
    public class UnityRandom : IRandom
    {
        public int Range(int min, int max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        public float Value()
        {
            return UnityEngine.Random.value;
        }
    }
}
