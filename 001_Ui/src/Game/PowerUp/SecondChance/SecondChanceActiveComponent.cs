/*
 * Unique game flag: set when second chance triggers, cleared on the next question.
 */
using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.PowerUp.SecondChance
{
    [Game]
    [Unique]
    public class SecondChanceActiveComponent : IComponent
    {
    }
}
