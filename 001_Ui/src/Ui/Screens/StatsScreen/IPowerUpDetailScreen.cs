using Assets.Scripts.Ui.Base;

namespace Ui.Screens.StatsScreen
{
    /// <summary>
    /// View contract of the popup that explains a power-up stat.
    /// </summary>
    public interface IPowerUpDetailScreen : BaseViewContract
    {
    }
}
