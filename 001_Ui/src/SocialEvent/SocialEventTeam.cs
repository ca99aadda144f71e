/*
 * Teams with implicit values: None is 0, Team1 to Team4 are 1 to 4, and Len is 5.
 */
namespace SocialEvent
{
    public enum SocialEventTeam
    {
        None,
        Team1,
        Team2,
        Team3,
        Team4,
        Len
    }
}
