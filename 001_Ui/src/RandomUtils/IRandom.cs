/*
 * Random source that returns an int for a min and max range and a float value.
 */
namespace RandomUtils
{
    public interface IRandom
    {
        int Range(int min, int max);
        float Value();
    }
}
