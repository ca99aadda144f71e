/*
 * Presenter contract that attaches a view of type H and detaches it.
 */
namespace Assets.Scripts.Ui.Base
{
    public interface Presenter<H>
    {
        void AttachView(H view);
        void DetachView();
    }
}
