/*
 * Notification kinds with implicit values in declared order, from 0 for ReEngagement1 to 11 for
 * SocialEventEnded; inserting a member anywhere but the end shifts every later value.
 */
namespace Notification
{
    public enum NotificationType
    {
        ReEngagement1,
        ReEngagement3,
        ReEngagement7,
        DailyReward,
        ReEngagement3Hours,
        ReEngagement12Hours,
        MissionFailed,
        MissionHalfTime,
        MissionAvailable,
        SocialEventFirstNotication,
        SocialEventSecondNotication,
        SocialEventEnded
    }
}
