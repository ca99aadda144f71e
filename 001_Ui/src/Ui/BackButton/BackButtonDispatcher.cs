/*
 * Offers the press in ascending GetOrder; the first handler returning true stops it.
 */
using System.Linq;

namespace Ui.BackButton {
    public class BackButtonDispatcher {
        public bool OnBackPressed(IBackPressedHandler[] handlers) {
            return handlers.OrderBy(handler => handler.GetOrder()).Any(handler => handler.OnBackPressed());
        }
    }
}
