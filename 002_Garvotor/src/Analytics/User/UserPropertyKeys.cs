/*
 * Supplies the fixed string keys that name user properties, as instance getters implementing
 * IUserPropertyKeys. Each getter returns the same lowercase snake_case literal on every call.
 * Properties uses the default string comparer, so lookups are case-sensitive: a property stored
 * under "Username" is not found with USERNAME. Changing a literal changes the key under which that
 * property is stored and looked up.
 */
namespace Garvotor.Analytics.User
{
    public class UserPropertyKeys: IUserPropertyKeys
    {
        /// <summary>
        /// The keys are plain strings, so they can be passed straight to UserInfo.UpdateProperty or
        /// Properties.ContainsKey.
        /// </summary>
        public string USERNAME
        {
            get { return "username"; }
        }

        public string AGE
        {
            get { return "age"; }
        }

        public string GENDER
        {
            get { return "gender"; }
        }

        public string EMAIL
        {
            get { return "email"; }
        }

        public string IS_SOCIAL
        {
            get { return "is_social"; }
        }

        public string IS_BUYER
        {
            get { return "is_buyer"; }
        }

        public string JOIN_DATE
        {
            get { return "join_date"; }
        }

        public string DAYS_SINCE_JOIN
        {
            get { return "days_since_join"; }
        }

        public string DAYS_SINCE_INSTALL
        {
            get { return "days_since_install"; }
        }

        public string REGISTRATION_TYPE
        {
            get { return "registration_type"; }
        }

        public string APPSFLYER_MEDIA_SOURCE
        {
            get { return "appsflyer_media_source"; }
        }

        public string IS_PRO
        {
            get { return "is_pro"; }
        }

        public string AB_TEST_GROUP
        {
            get { return "ab_test_group"; }
        }

        public string TAGS
        {
            get { return "tags"; }
        }

        public string MOD_1000
        {
            get { return "mod_1000"; }
        }

        public string COINS_BALANCE
        {
            get { return "coins_balance"; }
        }

        public string GEMS_BALANCE
        {
            get { return "gems_balance"; }
        }

        public string TUTORIAL_FINISHED
        {
            get { return "tutorial_finished"; }
        }

        public string LEVEL
        {
            get { return "level"; }
        }

        public string LANGUAGE_DEVICE
        {
            get { return "language_device"; }
        }

        public string LANGUAGE_APP
        {
            get { return "language_app"; }
        }

        /// <summary>
        /// Returns the keys typed as the interface. Each call creates a new instance, but every
        /// instance returns identical strings.
        /// </summary>
        public static IUserPropertyKeys New()
        {
            return new UserPropertyKeys();
        }
    }
}
