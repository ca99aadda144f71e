/*
 * Order values for back-press handlers: popups are 50, dialogs 100, the dock 200 and screens 300.
 */
namespace Ui.BackButton
{
    public static class BackButtonOrders
    {
        public const int GenericPopup = 50;
        public const int Dialog = 100;
        public const int Dock = 200;
        public const int Screen = 300;
    }
}
