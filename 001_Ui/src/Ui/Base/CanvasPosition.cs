/*
 * Two canvas layers: Main is 0 and Top is 1.
 */
namespace Ui.Base
{
    public enum CanvasPosition
    {
        Main,
        Top
    }
}
