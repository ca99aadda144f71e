/*
 * Unit action states: walk, idle, fight, fight tower and dead.
 */
namespace Assets.Scripts.Game.Unit {
    public enum Action {
        Walk, Idle, Fight, FightTower, Dead
    }
}
