/*
 * Data-less flag marking a game entity as the skip-question power-up.
 */
using Entitas;

namespace Game.PowerUp.SkipQuestion
{
    [Game]
    public class SkipQuestionPowerUpComponent : IComponent
    {
    }
}
