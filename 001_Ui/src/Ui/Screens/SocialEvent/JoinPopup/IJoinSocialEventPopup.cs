using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Assets.Scripts.Ui.Screens.SocialEvent;

namespace Ui.Screens.SocialEvent.JoinPopup
{
    /// <summary>
    /// Pop-up shown on joining a team event: it is given the player's team and the event length.
    /// </summary>
    public interface IJoinSocialEventPopup : BaseViewContract, IDataSettableUIScreen<SocialEventStartData>
    {
    }
}
