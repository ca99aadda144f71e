/*
 * Signature of handlers notified with the updated UserInfo of a user.
 */
namespace Garvotor.Analytics.User
{
    public delegate void UserUpdateEvent(UserInfo userInfo);
}
