/*
 * Data-less flag component registered only in the input context.
 */
using Entitas;

namespace Game.PowerUp.SkipQuestion
{
    [Input]
    public class SkipQuestionPowerUpUsed : IComponent
    {
    }
}
