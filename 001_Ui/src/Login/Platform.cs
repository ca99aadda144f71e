/*
 * Lists login platforms with explicit values 0 to 2, so each name keeps its number if members are
 * reordered.
 */
namespace Login
{
    public enum Platform
    {
        ANDROID = 0,
        IOS = 1,
        UNITY = 2
    }
}
