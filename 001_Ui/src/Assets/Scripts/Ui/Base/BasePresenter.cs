/*
 * Keeps one view reference between AttachView and DetachView. GetUiResolution forwards to that
 * view, so it needs one attached first.
 */
using Utils.Subscriber;

namespace Assets.Scripts.Ui.Base {
    public class BasePresenter<T> : Presenter<T> where T : BaseViewContract {
        private T view;

        public void AttachView(T view) {
            this.view = view;
        }

        public void DetachView() {
            view = default(T);
        }

        public bool isViewAttached() {
            return view != null;
        }

        public T GetView() {
            return view; 
        }

        public IRxHttpResolution GetUiResolution() {
            return view.GetUiResolution();
        }
    }
}
