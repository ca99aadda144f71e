/*
 * Seven tutor expression variants for tutorial widgets, numbered one to seven.
 */
namespace Assets.Scripts.Ui.Widgets.Tutorial
{
    public enum TutorExpression
    {
        RockyTuto1,
        RockyTuto2,
        RockyTuto3,
        RockyTuto4,
        RockyTuto5,
        RockyTuto6,
        RockyTuto7
    }
}
