/*
 * Gender options on the policy screen; none is the zero default.
 */
namespace Assets.Scripts.Ui.Screens.PolicyAndService
{
    public enum PolicyGender
    {
        none,
        male,
        female,
        other
    }
}
