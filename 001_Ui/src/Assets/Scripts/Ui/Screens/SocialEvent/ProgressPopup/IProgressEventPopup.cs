using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using SocialEvent;

namespace Assets.Scripts.Ui.Screens.SocialEvent.ProgressPopup
{
    /// <summary>
    /// Pop-up with the standings of a running team event: it is given the current event.
    /// </summary>
    public interface IProgressEventPopup : BaseViewContract, IDataSettableUIScreen<CurrentSocialEvent>
    {
    }
}
