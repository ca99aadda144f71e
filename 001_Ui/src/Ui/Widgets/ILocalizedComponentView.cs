/*
 * Contract for a component that can be localized to a given Language or to its default.
 */
using Assets.Scripts.Ui.Base;
using Domain.Model;

namespace Ui.Widgets
{
    public interface ILocalizedComponentView : BaseViewContract
    {
        void Localize(Language es);
        void LocalizeDefault();
    }
}
