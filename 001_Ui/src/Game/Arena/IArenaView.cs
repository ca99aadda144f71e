/*
 * View contract that shows the player's hero and the opponent's hero by name.
 */
namespace Game.Arena
{
    public interface IArenaView
    {
        void SetPlayerHero(string heroName);
        void SetOpponentHero(string heroName);
    }
}
