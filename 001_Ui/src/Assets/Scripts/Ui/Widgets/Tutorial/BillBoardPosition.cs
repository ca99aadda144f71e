/*
 * Placements for the tutorial billboard: middle, down, up and middle right.
 */
namespace Assets.Scripts.Ui.Widgets.Tutorial
{
    public enum BillBoardPosition
    {
        InMiddle,
        InDown,
        InUp,
        InMiddleRight
    }
}
