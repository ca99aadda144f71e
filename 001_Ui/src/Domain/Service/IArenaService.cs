/*
 * Returns the arena to play, the player's current arena, or an arena by code.
 */
using Assets.Scripts.Domain.Model;

namespace Domain.Service {
    public interface IArenaService {
        Arena GetArenaToPlay();
        Arena GetCurrentArenaForPlayer();
        Arena GetArenaByCode(string code);
    }
}
