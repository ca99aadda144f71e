/*
 * Gives the key string for each user property as a getter, so reporting code names a property by
 * role and the implementing class decides the text sent.
 */
namespace Garvotor.Analytics.User
{
    /// <summary>
    /// The property-key strings that user analytics reports under.
    /// </summary>
    public interface IUserPropertyKeys
    {
        /// <summary>
        /// Getters only, with no setter: the keys are fixed by the implementation, and nothing here
        /// checks their values.
        /// </summary>
        string USERNAME { get; }
        string AGE { get; }
        string GENDER { get; }
        string EMAIL { get; }
        string IS_SOCIAL { get; }
        string IS_BUYER { get; }
        string JOIN_DATE { get; }
        string DAYS_SINCE_JOIN { get; }
        string DAYS_SINCE_INSTALL { get; }
        string REGISTRATION_TYPE { get; }
        string APPSFLYER_MEDIA_SOURCE { get; }
        string IS_PRO { get; }
        string AB_TEST_GROUP { get; }
        string TAGS { get; }
        string MOD_1000 { get; }
        string COINS_BALANCE { get; }
        string GEMS_BALANCE { get; }
        string TUTORIAL_FINISHED { get; }
        string LEVEL { get; }
        string LANGUAGE_DEVICE { get; }
        string LANGUAGE_APP { get; }
    }
}
