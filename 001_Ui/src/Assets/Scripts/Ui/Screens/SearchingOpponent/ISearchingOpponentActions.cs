namespace Assets.Scripts.Ui.Screens.SearchingOpponent
{
    /// <summary>
    /// Actions of the opponent search; the search starts when the view is attached.
    /// </summary>
    public interface ISearchingOpponentActions
    {
    }
}
